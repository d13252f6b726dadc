// Stand-in for the C++ runtime's managed start-up types (the mixed-mode CRT's CrtImplementationDetails namespace and
// its gcroot string): only the members the modules' start-up code names.
using System;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
	public static partial class Progress
	{
		public enum State
		{
			NotStarted = 0,
			Uninitialized = NotStarted,
			Started = 1,
			Finished = 2,
		}
	}

	// Holds the message shown when loading fails; the start-up code reaches it as a GcRootString*.
	[StructLayout(LayoutKind.Sequential)]
	public partial struct LanguageSupport
	{
		public GcRootString _errorMessage;
	}

	public class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message) : base(message) { }
		public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
	}

	// A second failure while cleaning up after the first: both are kept.
	public class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		public Exception NestedException { get; }
		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException) { NestedException = nestedException; }
	}

	// Runs the registered handlers when the domain unloads or the process exits.
	public partial class ModuleUninitializer
	{
		public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
		public void AddHandler(EventHandler handler)
		{
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}
	}

	// The type whose Module is this assembly's module.
	public partial class ThisModule { }
}

// gcroot<String^>: a GCHandle kept in unmanaged memory.
[StructLayout(LayoutKind.Sequential)]
public partial struct GcRootString
{
	public IntPtr _handle;
}

public enum __enative_startup_state
{
	__uninitialized = 0,
	__initializing = 1,
	__initialized = 2,
}

// The same start-up types as the .docx filter's start-up code names them (namespace CrtSupport).
namespace CrtSupport
{
	public static partial class Progress
	{
		public enum State
		{
			Uninitialized = 0,
			Started = 1,
			Finished = 2,
		}
	}

	// Holds the GCHandle of the load-failure message in its first int.
	[StructLayout(LayoutKind.Sequential)]
	public partial struct LanguageSupport
	{
		public GcRootString _errorMessage;
	}

	public partial class ThisModule { }
}
