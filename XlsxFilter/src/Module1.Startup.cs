using System;
using System.Runtime.InteropServices;

// The module's start-up state and the start-up functions the C++ runtime code in Module1.cs names:
// a managed-only build has no native or per-process initializers to run.
internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static bool DefaultDomainInitializedPerProcess;
	internal static bool DefaultDomainInitializedNative;
	internal static bool DefaultDomainInitializedNativeFromCctor;
	internal static int AllDomainsCount;

	// The module exit list (size, encoded begin and end).
	internal static uint __exit_list_size;
	internal unsafe static delegate*<void>* __onexitbegin_m;
	internal unsafe static delegate*<void>* __onexitend_m;

	internal static bool HasPerProcess() { return false; }

	internal static bool HasNative() { return false; }

	internal static void InitializeDefaultDomain()
	{
		if (NeedsInitialization())
		{
			DefaultDomainInitializedPerProcess = HasPerProcess();
			DefaultDomainInitializedNative = HasNative();
		}
	}

	// Default domain, then the unload registration; the domain is initialized afterwards.
	internal unsafe static void InitializeCore(CrtImplementationDetails.LanguageSupport* t)
	{
		IsDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		if (IsDefaultDomain)
		{
			InitializeDefaultAppDomain(t);
		}
		InitializeUninitializer(t);
		Initialized = 1;
	}

	internal unsafe static void UninitializeDefaultDomain()
	{
		if (DefaultDomainInitializedPerProcess || DefaultDomainInitializedNative)
		{
			UninitializeDefaultDomainCallback(null);
		}
	}

	internal static object GetAtExitLock()
	{
		ValueType handle = GetAtExitLockHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	internal unsafe static void SetAtExitLock(object value)
	{
		AtExitLock = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal unsafe static void DestructAtExitLock()
	{
		ValueType handle = GetAtExitLockHandle();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			AtExitLock = null;
		}
	}

	// Runs an exit list, last registered first.
	internal unsafe static void _exit_callback()
	{
		RunExitList(__onexitbegin_m, __onexitend_m);
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(__onexitbegin_app_domain, __onexitend_app_domain);
	}

	unsafe static void RunExitList(delegate*<void>* encodedBegin, delegate*<void>* encodedEnd)
	{
		if (encodedBegin == null)
		{
			return;
		}
		delegate*<void>* begin = (delegate*<void>*)_decode_pointer(encodedBegin);
		for (delegate*<void>* p = (delegate*<void>*)_decode_pointer(encodedEnd) - 1; p >= begin; p--)
		{
			if (*p != null)
			{
				(*p)();
			}
		}
	}
}
