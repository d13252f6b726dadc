using System;
using System.Runtime.InteropServices;
using System.Security;
using CrtSupport;

// The module's start-up state and the start-up steps its entry code calls (the mixed-mode runtime's
// per-module part): which initialisation has run, the at-exit lists and the app-domain object.
internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	// br/bt: per-process and native initialisation done; bx: the native exit must also run _cexit.
	internal static bool br;
	internal static bool bt;
	internal static bool bx;
	internal static bool be;
	// bj: module initialised; az: exit already handled; bu: domains still to see process exit.
	internal static int bj;
	internal static int az;
	internal static int bu;
	internal static Progress.State bm;
	internal static Progress.State bh;
	internal static Progress.State bp;
	internal static Progress.State bc;
	// cf: GCHandle of the app-domain object; cg: its reference count.
	internal unsafe static void* cf;
	internal static int cg;
	internal unsafe static delegate*<void>* cd;
	internal unsafe static delegate*<void>* ce;
	internal static uint cc;
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;
	internal unsafe static delegate*<void>* __onexitend_app_domain;
	internal static uint __exit_list_size_app_domain;

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double ceil(double p0);

	[DllImport("ltkrn.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void L_MemorySet(void* p0, int p1, uint p2);

	[DllImport("ltkrn.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_ResourceAdd(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteFileW(char* p0);

	/// <summary>The module has per-process initialisers (there are none in this build).</summary>
	internal static bool jg()
	{
		return false;
	}

	/// <summary>The module has native initialisers (there are none in this build).</summary>
	internal static bool jh()
	{
		return false;
	}

	/// <summary>Initialises the default domain: marks native and per-process start-up as done.</summary>
	internal static void jj()
	{
		__native_startup_state = __enative_startup_state.__initialized;
		br = true;
		bt = true;
	}

	/// <summary>Runs the start-up steps in order; each sets the failure text first (see InitializeModule).</summary>
	internal unsafe static void jx(LanguageSupport* pLpImpl)
	{
		bm = Progress.State.Started;
		if (ShouldInitialize())
		{
			ReportDefaultDomainInitFailure(pLpImpl);
		}
		bm = Progress.State.Finished;
		bh = Progress.State.Started;
		_initatexit_app_domain();
		bh = Progress.State.Finished;
		RegisterUnloadHandler(pLpImpl);
		bj = 1;
	}

	/// <summary>Process exit for the last domain: runs the native exit list.</summary>
	internal unsafe static void ka()
	{
		NativeExitCallback(null);
	}

	internal unsafe static void km(object value)
	{
		cf = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal unsafe static object kn()
	{
		if (cf == null)
		{
			return null;
		}
		return GCHandle.FromIntPtr(new IntPtr(cf)).Target;
	}

	internal unsafe static void ko()
	{
		if (cf != null)
		{
			GCHandle.FromIntPtr(new IntPtr(cf)).Free();
			cf = null;
		}
	}

	/// <summary>Load failure: the message current at the time, with the exception that caused it.</summary>
	internal static void yv(string message, Exception inner)
	{
		throw new TypeLoadException(message, inner);
	}

	/// <summary>Cleanup after a failed load failed as well.</summary>
	internal static void yx(Exception loadException, Exception cleanupException)
	{
		throw new TypeLoadException("The C++ module failed to load and the cleanup after it failed too.\n", cleanupException ?? loadException);
	}

	internal static void yy(EventHandler handler)
	{
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}

	/// <summary>Runs an at-exit list from its last entry back to its first, then frees it.</summary>
	internal unsafe static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
	{
		if (begin == null)
		{
			return;
		}
		delegate*<void>* first = (delegate*<void>*)_decode_pointer(begin);
		delegate*<void>* last = end == begin ? first : (delegate*<void>*)_decode_pointer(end);
		while (--last >= first)
		{
			if (*last != null)
			{
				(*last)();
			}
		}
		Marshal.FreeHGlobal(new IntPtr(first));
		begin = null;
		end = null;
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	internal unsafe static void _exit_callback()
	{
		RunExitList(ref cd, ref ce);
	}

	/// <summary>Leaving drawing mode: the table's cells are no longer being visited.</summary>
	internal unsafe static void zc(GraphicsTable* a)
	{
		a->props.height = 0.0;
	}
}
