using System;
using System.Runtime.InteropServices;

// The module's start-up state and the start-up functions the C++ runtime code above names (ga, gb, ge, gs, gv,
// hi, hj, hk): a managed-only build has no native or per-process initializers to run.
partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;

	// eh: default domain ran its per-process initializers; ej: ... its native ones; en: native start-up was done
	// from the module constructor; ei: the default domain was entered; ek: domains initialized.
	internal static bool eh, ej, en, ei;
	internal static int ek;

	// The module exit list (size, encoded begin and end).
	internal static uint er;
	internal unsafe static delegate*<void>* es;
	internal unsafe static delegate*<void>* et;

	// HasPerProcess, HasNative: this assembly has no per-process or native initializers.
	internal static bool ga() { return false; }
	internal static bool gb() { return false; }

	// Initializes the default domain once.
	internal static void ge()
	{
		if (NeedsInitialization())
		{
			eh = ga();
			ej = gb();
		}
		ei = true;
	}

	// InitializeCore: default domain, then the unload registration; the domain is initialized afterwards.
	internal unsafe static void gs(e.LanguageSupport* languageSupport)
	{
		IsDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		if (IsDefaultDomain)
		{
			InitializeDefaultAppDomain(languageSupport);
		}
		InitializeUninitializer(languageSupport);
		DomainInitialized = 1;
	}

	// Uninitializes the default domain when it was entered.
	internal unsafe static void gv()
	{
		if (NeedsUninitialization())
		{
			UninitializeDefaultDomain(null);
			ei = false;
		}
	}

	// The app-domain cookie object: set, get, destroy.
	internal unsafe static void hi(object value)
	{
		AppDomainCookie = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static object hj()
	{
		ValueType handle = GetAppDomainCookie();
		return handle == null ? null : ((GCHandle) handle).Target;
	}

	internal unsafe static void hk()
	{
		ValueType handle = GetAppDomainCookie();
		if (handle != null)
		{
			((GCHandle) handle).Free();
			AppDomainCookie = null;
		}
	}

	// Runs the module exit list, last registered first.
	internal unsafe static void _exit_callback()
	{
		RunExitList(es, et);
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
		delegate*<void>* begin = (delegate*<void>*) DecodePointer(encodedBegin);
		for (delegate*<void>* p = (delegate*<void>*) DecodePointer(encodedEnd) - 1; p >= begin; p--)
		{
			if (*p != null)
			{
				(*p)();
			}
		}
	}
}
