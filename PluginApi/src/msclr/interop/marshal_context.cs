/*
 * Keeps a list of objects and, on Dispose, disposes each IDisposable entry in list order.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		private void Cleanup()
		{
			// Clean up in Dispose order
			foreach (object obj in _clean_up_list)
			{
				// Entries that are null or not IDisposable fail the cast and are skipped.
				IDisposable disObj = obj as IDisposable;
				if (disObj != null)
					disObj.Dispose();
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dispose IDisposable members
				this.Cleanup();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
