using System.Runtime.InteropServices;

internal static class Module1
{
	// Frees a native buffer handed out by the msclr marshalling helpers.
	internal unsafe static void ze(void* p)
	{
		Marshal.FreeHGlobal((System.IntPtr)p);
	}
}
