using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using Xdr = DocumentFormat.OpenXml.Drawing.Spreadsheet;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by DomainUnload through Interlocked.Exchange. Only the caller that sees the old
	/// value 0 runs the unload work, so a second unload notification does nothing;
	/// ResetUninitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int Uninitialized;

	/// <summary>
	/// The Progress.State fields in this group record how far each initialization stage got; the
	/// matching Reset* methods return each one to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedVtables;

	[FixedAddressValueType]
	internal static bool IsDefaultDomain;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedNative;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so an unload notification that arrives before
	/// initialization has set it skips the teardown path entirely.
	/// </summary>
	[FixedAddressValueType]
	internal static int Initialized;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedPerProcess;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedPerAppDomain;

	/// <summary>
	/// Capacity, in entries, of the per-domain exit list; _initatexit_app_domain sets it to 32 for
	/// a 128-byte buffer.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the per-domain exit list, kept in the form returned by _encode_pointer.
	/// _initatexit_app_domain stores the same value here and in the end pointer, which marks the
	/// list as empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Holds a GCHandle as a raw pointer. GetAtExitLockHandle turns it back into a GCHandle with
	/// GCHandle.FromIntPtr, and a null pointer means no lock has been created yet.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* AtExitLock;

	/// <summary>
	/// Counts AllocGlobalLock/AddRefAtExitLock calls not yet matched by DeallocGlobalLock; the lock
	/// is destroyed when the count drops to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int AtExitLockRefCount;

	/// <summary>
	/// Every import in this block sets PreserveSig = true and SuppressUnmanagedCodeSecurity, so
	/// native results come back as raw ints or pointers with no exception translation. Callers in
	/// this class check those values themselves; for example, SetImageEffects treats a negative
	/// result as failure and returns it at once.
	/// </summary>
	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ii(string p0, Exception p1);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ii(string p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ij();

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ik(Exception p0, Exception p1);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void il(EventHandler p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscat_s(char* p0, uint p1, char* p2);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcsncat_s(char* p0, uint p1, char* p2, uint p3);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* wcstok_s(char* p0, char* p1, char** p2);

	/// <summary>
	/// Called in this class with value 0 and the full size of the target structure (28, 32 or 92
	/// bytes) before any field of that structure is written.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void L_MemorySet(void* p0, int p1, uint p2);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* wcsstr(char* p0, char* p1);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* L_MemoryCopy(void* p0, void* p1, uint p2);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double _wtof(char* p0);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDateFormatW(uint p0, uint p1, _SYSTEMTIME* p2, char* p3, char* p4, int p5);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wcsicmp(char* p0, char* p1);

	[DllImport("msvcr120.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* io(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void L_LocalFree(void* p0, int p1, char* p2);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* L_LocalRealloc(void* p0, uint p1, int p2, char* p3);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteFileW(char* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_Drw_Destroy(ltdrw.Engine* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern ltdrw.EngineType L_Drw_GetDefaultEngine();

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_Drw_Create(ltdrw.EngineType p0, ltdrw.Engine** p1);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDrawTextExtent(ltdrw.Engine* p0, char* p1, int p2, tagLOGFONTW* p3, tagSIZE* p4);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* L_LocalAllocInit(uint p0, uint p1, int p2, char* p3);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDrawABCWidths(ltdrw.Engine* p0, uint p1, uint p2, tagLOGFONTW* p3, ltdrw.CharWidthInfo* p4, int p5);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDrawTextMetrics(ltdrw.Engine* p0, tagLOGFONTW* p1, ltdrw.FontMetrics* p2);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetSysColor(int p0);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int L_GetScreenDpiX();

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ltdrw.GraphicsPath* CreateDrawPath(ltdrw.Engine* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawClipPath(ltdrw.Engine* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawImage(ltdrw.Engine* p0, _BITMAPHANDLE* p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawPen(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Pen** p2);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_FlipBitmap(_BITMAPHANDLE* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawEllipse(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_ContBrightIntBitmap(_BITMAPHANDLE* p0, int p1, int p2, int p3, uint p4);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawBezierToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, int p3);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StrokeAndFillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2, ltdrw.Brush* p3);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawFont(ltdrw.Engine* p0, int p1, int* p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawArc(ltdrw.Engine* p0, ltdrw.Pen* p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawArcToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_ReverseBitmap(_BITMAPHANDLE* p0);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void L_FreeBitmap(_BITMAPHANDLE* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SetDrawClipPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, DRAWCOMBINEMODE p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawPie(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_SizeBitmap(_BITMAPHANDLE* p0, int p1, int p2, uint p3);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDrawStringPath(ltdrw.Engine* p0, tagLOGFONTW* p1, char* p2, int p3, int p4, int p5, DRAWTEXTALIGN p6, DRAWTEXTALIGN p7, int p8, _DRAWSTRINGPATH* p9);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StrokeDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawPolyDrawToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, byte* p3, int p4, int p5);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void L_Matrix_Translate(L_MATRIX* p0, double p1, double p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawPolygonToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, int p3);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EndEngine(ltdrw.Engine* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1, uint p2, int p3, uint p4, uint p5, uint p6, uint p7);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitEngine(ltdrw.Engine* p0);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawBrush(ltdrw.Engine* p0, ltdrw.Brush* p1, ltdrw.Brush** p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawEllipseToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3, int p4, int p5);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int L_IsSupportLocked(uint p0);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_GrayScaleBitmap(_BITMAPHANDLE* p0, int p1);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDrawClipRgn(ltdrw.Engine* p0, double p1, double p2, double p3, double p4);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Brush* p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawPolyLine(ltdrw.Engine* p0, ltdrw.Pen* p1, L_POINTD* p2, int p3);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawLineToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3, int p4, int p5, int p6);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawPolygon(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, L_POINTD* p3, int p4, int p5);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawClipRgn(ltdrw.Engine* p0, int p1);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawText(ltdrw.Engine* p0, char* p1, int p2, tagLOGFONTW* p3, double p4, double p5, double p6, double p7, uint p8, uint p9, ltdrw.Alignment p10);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawMovetoToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ltdrw.Pen* SetDrawPen(ltdrw.Engine* p0, uint p1, uint p2, int p3, ltdrw.Pen** p4);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDrawFont(ltdrw.Engine* p0, tagLOGFONTW* p1, int* p2);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_FillBitmap(_BITMAPHANDLE* p0, uint p1);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawRoundRect(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6, double p7, double p8);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_Drw_FromBitmap(ltdrw.EngineType p0, ltdrw.Engine** p1, _BITMAPHANDLE* p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawRectangle(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawLine(ltdrw.Engine* p0, ltdrw.Pen* p1, double p2, double p3, double p4, double p5);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ltdrw.Brush* SetDrawBrush(ltdrw.Engine* p0, uint p1, uint p2, uint p3, ltdrw.Brush** p4);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawPolyDraw(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, L_POINTD* p3, byte* p4, int p5, int p6);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EndDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_AutoBinaryBitmap(_BITMAPHANDLE* p0, uint p1);

	/// <summary>
	/// Returns true when __native_dllmain_reason still holds uint.MaxValue, or when
	/// __native_vcclrit_reason holds anything other than uint.MaxValue. Otherwise it returns true
	/// only if the recorded dllmain reason is neither 1 nor 0, so reasons 0 and 1 are the only ones
	/// reported as unsafe.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		bool flag;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			int num = 0;
			flag = (byte)num != 0;
		}
		else
		{
			int num = 1;
			flag = (byte)num != 0;
		}
		if (!flag)
		{
			return true;
		}
		bool flag2;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			int num2 = 0;
			flag2 = (byte)num2 != 0;
		}
		else
		{
			int num2 = 1;
			flag2 = (byte)num2 != 0;
		}
		if (flag2)
		{
			return true;
		}
		bool flag3;
		if ((byte)((__native_dllmain_reason == 1) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0)
		{
			int num3 = 1;
			flag3 = (byte)num3 != 0;
		}
		else
		{
			int num3 = 0;
			flag3 = (byte)num3 != 0;
		}
		return flag3;
	}

	/// <summary>
	/// Ignores its cookie and always returns 0; the GC.KeepAlive call changes no state.
	/// </summary>
	internal unsafe static int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when per-process setup exists but has not yet run in the default domain, or when native
	/// setup exists, has not run, and __native_startup_state is still 0. The per-process test is
	/// checked first, so it decides the result whenever it holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		bool flag;
		if (HasPerProcess() && !DefaultDomainInitializedPerProcess)
		{
			int num = 1;
			flag = (byte)num != 0;
		}
		else if (HasNative() && !DefaultDomainInitializedNative && 0 == (int)__native_startup_state)
		{
			int num2 = 1;
			flag = (byte)num2 != 0;
		}
		else
		{
			int num3 = 0;
			flag = (byte)num3 != 0;
		}
		return flag;
	}

	/// <summary>
	/// These Reset* methods each return one static flag to its starting value: 0, false or
	/// NotStarted.
	/// </summary>
	internal static void ResetInitialized()
	{
		Initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		Uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		IsDefaultDomain = false;
	}

	internal static void ResetInitializedPerProcess()
	{
		InitializedPerProcess = CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetInitializedNative()
	{
		InitializedNative = CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetInitializedPerAppDomain()
	{
		InitializedPerAppDomain = CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetInitializedVtables()
	{
		InitializedVtables = CrtImplementationDetails.Progress.State.NotStarted;
	}

	/// <summary>
	/// The failure message is stored before InitializeDefaultDomain runs. If that call throws,
	/// Initialize's catch blocks read the message back from the same GcRootString, so the reported
	/// text names the stage that was running.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* t)
	{
		SetGcRootString((GcRootString*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomain();
	}

	/// <summary>
	/// Same pattern as InitializeDefaultAppDomain: the stored message is replaced first, then a
	/// DomainUnload EventHandler is passed to il.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* t)
	{
		SetGcRootString((GcRootString*)t, "The C++ module failed to load during registration for the unload events.\n");
		il(new EventHandler(DomainUnload));
	}

	internal static void UninitializeAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback before clearing DefaultDomainInitializedPerProcess. _cexit runs only
	/// when native startup was done from the static-constructor path; afterwards
	/// __native_startup_state returns to __uninitialized and that path flag is cleared. The return
	/// value is always 0.
	/// </summary>
	internal unsafe static int UninitializeDefaultDomainCallback(void* cookie)
	{
		_exit_callback();
		DefaultDomainInitializedPerProcess = false;
		if (DefaultDomainInitializedNativeFromCctor)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			DefaultDomainInitializedNativeFromCctor = false;
		}
		DefaultDomainInitializedNative = false;
		return 0;
	}

	/// <summary>
	/// Runs at most once per module: Initialized must be nonzero and this call must win the 0→1
	/// exchange on Uninitialized. It decrements AllDomainsCount, runs _app_exit_callback, and tears
	/// down the default domain only when the count reached 0. Example: with two domains loaded, the
	/// first unload drops the count to 1 and only runs its own exit callback.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (Initialized != 0 && Interlocked.Exchange(ref Module1.Uninitialized, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref Module1.AllDomainsCount) == 0;
			_app_exit_callback();
			if (flag)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the AllDomainsCount increment made by Initialize, uninitializes this domain and, if
	/// the count reached 0, the default domain as well. An exception thrown during that teardown is
	/// passed to ik together with the exception that caused the cleanup, so the first failure is
	/// handed on with the second.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(CrtImplementationDetails.LanguageSupport* t, Exception innerException)
	{
		try
		{
			int num = Interlocked.Decrement(ref Module1.AllDomainsCount);
			bool flag;
			if (num == 0)
			{
				int num2 = 1;
				flag = (byte)num2 != 0;
			}
			else
			{
				int num2 = 0;
				flag = (byte)num2 != 0;
			}
			UninitializeAppDomain();
			if (flag)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception ex)
		{
			Exception ex2 = ex;
			ik(innerException, ex2);
		}
		catch
		{
			ik(innerException, null);
		}
	}

	/// <summary>
	/// The increment of AllDomainsCount and the setting of flag sit in the finally block of an
	/// empty try inside a constrained region, so the two happen together and a thread abort cannot
	/// separate them. Because the catch blocks call Cleanup only when flag is true, the count stays
	/// balanced even when the failure happens before the increment. The message left in the
	/// GcRootString by the last stage to run is passed to ii with the exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Initialize(CrtImplementationDetails.LanguageSupport* t)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetGcRootString((GcRootString*)t, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.AllDomainsCount);
				flag = true;
			}
			InitializeCore(t);
		}
		catch (Exception ex)
		{
			Exception ex2 = ex;
			if (flag)
			{
				Cleanup(t, ex2);
			}
			ii(GetGcRootString((GcRootString*)t), ex2);
		}
		catch
		{
			// A thrown object that is not an Exception ends up here; cleanup follows the same rule
			// and a null exception is passed on.
			if (flag)
			{
				Cleanup(t, null);
			}
			ii(GetGcRootString((GcRootString*)t), (Exception)null);
		}
	}

	internal unsafe static CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		ConstructGcRootString((GcRootString*)t);
		return t;
	}

	internal unsafe static void DestructLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		DestructGcRootString((GcRootString*)t);
	}

	/// <summary>
	/// Allocates a GCHandle with no target and writes the handle value, as an int, into the first
	/// four bytes at t. SetGcRootString and GetGcRootString read those same four bytes back, and
	/// DestructGcRootString frees the handle and zeroes them, so this call must come first.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GcRootString* ConstructGcRootString(GcRootString* t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)t = intPtr.ToInt32();
		return t;
	}

	[DebuggerStepThrough]
	internal unsafe static void DestructGcRootString(GcRootString* t)
	{
		IntPtr intPtr = new IntPtr(*(int*)t);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Only the handle's target changes; the handle value stored at t stays the same, and the
	/// previous string is no longer referenced through it.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GcRootString* SetGcRootString(GcRootString* t, string value)
	{
		IntPtr intPtr = new IntPtr(*(int*)t);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = value;
		return t;
	}

	internal unsafe static string GetGcRootString(GcRootString* t)
	{
		IntPtr intPtr = new IntPtr(*(int*)t);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns the lock handle boxed as a ValueType, or null when AtExitLock has not been set, so
	/// callers can test the result for null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetAtExitLockHandle()
	{
		if (AtExitLock != null)
		{
			IntPtr intPtr = new IntPtr(AtExitLock);
			return (ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAtExitLockInitialized()
	{
		bool flag;
		if (GetAtExitLock() == null)
		{
			int num = 0;
			flag = (byte)num != 0;
		}
		else
		{
			int num = 1;
			flag = (byte)num != 0;
		}
		return flag;
	}

	/// <summary>
	/// The first call, made when no lock exists, creates a new object, stores it through
	/// SetAtExitLock and starts the count at 0 before the increment, which leaves
	/// AtExitLockRefCount at 1. Later calls only increment the count.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void AddRefAtExitLock()
	{
		if (!IsAtExitLockInitialized())
		{
			object obj = new object();
			AtExitLock = null;
			SetAtExitLock(obj);
			AtExitLockRefCount = 0;
		}
		AtExitLockRefCount++;
	}

	/// <summary>
	/// Takes a reference and then reports whether the lock exists; the _initatexit_* callers
	/// compare this result with true.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocGlobalLock()
	{
		AddRefAtExitLock();
		return IsAtExitLockInitialized();
	}

	/// <summary>
	/// Each call must match one earlier AllocGlobalLock. When the count reaches 0 the lock is
	/// destroyed, and the next AllocGlobalLock creates a new one.
	/// </summary>
	[DebuggerStepThrough]
	internal static void DeallocGlobalLock()
	{
		AtExitLockRefCount--;
		if (AtExitLockRefCount == 0)
		{
			DestructAtExitLock();
		}
	}

	/// <summary>
	/// Only when the global lock is available does it allocate a 128-byte unmanaged block for 32
	/// entries and store the encoded address in both the begin and end pointers, marking the list
	/// empty. It returns 1 in that case and 0 when the lock could not be obtained.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int num = 0;
		if (AllocGlobalLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			num = 1;
		}
		return num;
	}

	/// <summary>
	/// Does the same setup for the per-domain list, but returns 1 even when the lock was not
	/// obtained and the list was left untouched.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (AllocGlobalLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the function-pointer value as a metadata token of this module: the value is cast to
	/// int, resolved through the module handle, and the method's native entry point is returned as
	/// a new function pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		IntPtr intPtr = default(IntPtr);
		RuntimeMethodHandle runtimeMethodHandle = default(RuntimeMethodHandle);
		ModuleHandle moduleHandle = GetThisModuleHandle();
		runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		intPtr = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)intPtr.ToPointer();
	}

	/// <summary>
	/// Forwards directly to io with the same two arguments.
	/// </summary>
	internal unsafe static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return Module1.io(_Str, _Ch);
	}

	/// <summary>
	/// Finds a denominator by adding dValue to a running sum until the sum's fractional part is
	/// within 0.01 of a whole number; the numerator is that sum rounded. Example 0.25: the sums are
	/// 0.5, 0.75 and 1.0, the count reaches 4 with fraction 0, giving 1/4. Example 0.333: the sums
	/// are 0.666 and 0.999, and the loop ends because 0.999 is not below 0.99, giving (int)(0.999 +
	/// 0.5) = 1 over 3.
	/// </summary>
	internal unsafe static void ConvertDecimalToFraction(double dValue, int* pnNumerator, int* pnDenominator)
	{
		int num = 1;
		double num2 = dValue;
		double num3 = dValue - (int)dValue;
		// A fractional part of 0.01 or less, which includes whole numbers and negative inputs,
		// skips the search and gives the rounded value over 1; for example, 3.0 gives 3/1.
		if (num3 > 0.01)
		{
			while (num3 < 0.99)
			{
				num2 += dValue;
				num3 = num2 - (int)num2;
				num++;
				if (num3 <= 0.01)
				{
					break;
				}
			}
		}
		*pnNumerator = (int)(num2 + 0.5);
		*pnDenominator = num;
	}

	/// <summary>
	/// Splits a spreadsheet serial date into year, month, day, hour, minute and second in
	/// *pDateTime. The whole part is the day serial and the fraction is the time of day. In the
	/// 1900 system the %4 test counts 1900 as a leap year, so serial 366 is day 366 of 1900 and
	/// serial 367 is 1901-01-01. Any nDateMode other than 0 or 1 keeps the 1900 base.
	/// </summary>
	internal unsafe static void CalculateDateTimeValue(double dValue, int nDateMode, _XLSDATETIME* pDateTime)
	{
		int num = 1900;
		L_MemorySet(pDateTime, 0, 28u);
		if (nDateMode == 0)
		{
			num = 1900;
		}
		else if (nDateMode == 1)
		{
			num = 1904;
			// The 1904 system's day 0 is 1/1/1904; the 1900 system's day 1 is 1/1/1900.
			dValue += 1.0;
		}
		int num3;
		int num4;
		int num5;
		int num2 = (int)dValue;
		// Whole years before the day's year: four-year cycles of 1461 days, each starting with its leap year.
		int num6 = (num2 - 1) * 4 / 1461;
		// Worked example, serial 367 in the 1900 system: num6 = 366*4/1461 = 1, num3 = 367 - 1/4 -
		// 1 = 366, the year becomes 1901, and num9 = (1900 - 1901)*365 + 366 = 1, which is January
		// 1. The num6 / 4 term takes off one extra day for each full four-year cycle.
		if (num6 >= 0)
		{
			num3 = num2 - num6 / 4 - 1;
		}
		else
		{
			num3 = num2;
		}
		int num7 = num3;
		// A negative count (serial 0 gives -1) is clamped to 0, so the day-of-year arithmetic
		// never starts below zero.
		if (num3 < 0)
		{
			num7 = 0;
		}
		double num8 = dValue - (double)num2;
		num4 = num + num6;
		pDateTime->year = num4;
		// num9 becomes the 1-based day of the year: the days counted from the base year, minus 365
		// for each whole year already passed, plus one when the target year is divisible by 4.
		int num9 = (num - num4) * 365 + num7;
		if (num4 % 4 == 0)
		{
			num9 = num9 + 1;
		}
		// A day of the year equal to 0 means the serial is the last day of the previous year. The
		// year steps back by one and the day becomes that year's length, 365 or 366 by the same %4
		// rule.
		if (num9 == 0 && 0 < num4)
		{
			num5 = num4 - 1;
			pDateTime->year = num5;
			int num10;
			if (num5 % 4 != 0)
			{
				num10 = 365;
			}
			else
			{
				num10 = 366;
			}
			num9 = num10;
		}
		num5 = pDateTime->year;
		pDateTime->month = GetMonthFromDays(num5, num9);
		pDateTime->day = GetDayOfMonth(num5, num9);
		// The time of day is the fraction scaled to whole seconds with rounding. Example: 0.75
		// gives 64800 s, which is hour 18, minute 0, second 0.
		num9 = (int)(num8 * 86400.0 + 0.5);
		pDateTime->second = num9 - num9 / 60 * 60;
		num5 = num9 / 3600;
		pDateTime->hour = num5;
		pDateTime->minute = (num9 - num5 * 3600) / 60;
	}

	/// <summary>
	/// Raises _X to an integer power by square-and-multiply: for each set bit of |_Y|, the result
	/// is multiplied by the current square of _X. Example 3^5: bits 101 give 3, then the squares 9
	/// and 81, and 3*81 = 243. A negative _Y returns the reciprocal, and _Y = 0 returns 1.
	/// </summary>
	internal static float pow(float _X, int _Y)
	{
		uint num;
		if (_Y >= 0)
		{
			num = (uint)_Y;
		}
		else
		{
			num = (uint)(-_Y);
		}
		float result = 1f;
		while (true)
		{
			if ((num & 1) != 0)
			{
				result = (float)((double)result * (double)_X);
			}
			num >>= 1;
			if (num == 0)
			{
				break;
			}
			double num2 = _X;
			_X = (float)(num2 * num2);
		}
		float result2;
		if (_Y < 0)
		{
			result2 = (float)(1.0 / (double)result);
		}
		else
		{
			result2 = (float)(double)result;
		}
		return result2;
	}

	/// <summary>
	/// Flags 1 and 2 size the page from the option's inch dimensions times the resolution, rounded;
	/// for example, 8.5 in at 96 dpi gives 816 px. Any other flag sizes the page to the sheet's
	/// extent and then enforces at least 8.5 x 11 inches at the X and Y resolutions, so a small
	/// sheet at 96 dpi becomes 816 x 1056.
	/// </summary>
	internal unsafe static void GetPageDimensions(Xlsx Xlsx, MyXlsxRect prcSheetDimensions, int* pnWidth, int* pnHeight)
	{
		XlsxOptions options = Xlsx.Options;
		uint uFlags = options.uFlags;
		switch (uFlags)
		{
		case 1u:
		case 2u:
		{
			*pnWidth = (int)(options.uXResolution * options.dPageWidth + 0.5);
			options = Xlsx.Options;
			*pnHeight = (int)(options.uYResolution * options.dPageHeight + 0.5);
			break;
		}
		// The extent is Width minus Left and Height minus Top, each rounded to the nearest pixel.
		default:
		{
			*pnWidth = (int)(prcSheetDimensions.Width - prcSheetDimensions.Left + 0.5);
			*pnHeight = (int)(prcSheetDimensions.Height - prcSheetDimensions.Top + 0.5);
			double uXResolution = Xlsx.Options.uXResolution;
			if ((double)(*pnWidth) / uXResolution < 8.5)
			{
				*pnWidth = (int)(uXResolution * 8.5);
			}
			uint uYResolution = Xlsx.Options.uYResolution;
			if ((double)(*pnHeight) / (double)uYResolution < 11.0)
			{
				*pnHeight = (int)uYResolution * 11;
			}
			break;
		}
		}
	}

	/// <summary>
	/// Returns 1 when the Open XML SDK can open the file read-only as a spreadsheet package, 0 when
	/// opening throws for any reason, and -9 when Open returns null. The package is closed again
	/// straight away, so nothing stays open after the check.
	/// </summary>
	internal unsafe static int IsXlsxFile(char* pszFileName)
	{
		try
		{
			SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Open(new string(pszFileName), false);
			if (spreadsheetDocument == null)
			{
				return -9;
			}
			((OpenXmlPackage)spreadsheetDocument).Close();
		}
		catch (Exception)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Copies core package properties into fixed slots of the native _METADATA block. The slots
	/// start at byte offsets 4, 260, 516 and so on, 256 bytes (128 UTF-16 characters) apart, and
	/// each value is cut to 127 characters so the terminating zero fits. A missing property leaves
	/// its slot untouched. Returns 1 after closing the package, or -9 when Open returns null;
	/// exceptions thrown by Open are not caught here.
	/// </summary>
	internal unsafe static int GetMetadata(_METADATA* pMetadata, string fileName)
	{
		bool flag = true;
		SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Open(fileName, false);
		if (null != spreadsheetDocument)
		{
			System.IO.Packaging.PackageProperties packageProperties = ((OpenXmlPackage)spreadsheetDocument).PackageProperties;
			if (null != packageProperties)
			{
				int num;
				if (null != packageProperties.Title)
				{
					if (packageProperties.Title.Length < 127)
					{
						num = packageProperties.Title.Length;
					}
					else
					{
						num = 127;
					}
					// Title goes into the slot at byte 4; each following slot, 256 bytes further
					// on, takes Subject, Creator, Keywords, Revision, LastModifiedBy, Created and
					// Modified in turn.
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 4), packageProperties.Title, num);
				}
				int num2;
				if (null != packageProperties.Subject)
				{
					if (packageProperties.Subject.Length < 127)
					{
						num2 = packageProperties.Subject.Length;
					}
					else
					{
						num2 = 127;
					}
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 260), packageProperties.Subject, num2);
				}
				int num3;
				if (null != packageProperties.Creator)
				{
					if (packageProperties.Creator.Length < 127)
					{
						num3 = packageProperties.Creator.Length;
					}
					else
					{
						num3 = 127;
					}
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 516), packageProperties.Creator, num3);
				}
				int num4;
				if (null != packageProperties.Keywords)
				{
					if (packageProperties.Keywords.Length < 127)
					{
						num4 = packageProperties.Keywords.Length;
					}
					else
					{
						num4 = 127;
					}
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 772), packageProperties.Keywords, num4);
				}
				int num5;
				if (null != packageProperties.Revision)
				{
					if (packageProperties.Revision.Length < 127)
					{
						num5 = packageProperties.Revision.Length;
					}
					else
					{
						num5 = 127;
					}
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 1028), packageProperties.Revision, num5);
				}
				int num6;
				if (null != packageProperties.LastModifiedBy)
				{
					if (packageProperties.LastModifiedBy.Length < 127)
					{
						num6 = packageProperties.LastModifiedBy.Length;
					}
					else
					{
						num6 = 127;
					}
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 1284), packageProperties.LastModifiedBy, num6);
				}
				// Created and Modified are converted to local time and formatted with
				// DateTime.ToString(), so their text follows the current culture and the local
				// time zone.
				DateTime? created = packageProperties.Created;
				if (flag == created.HasValue)
				{
					DateTime? created2 = packageProperties.Created;
					DateTime value = created2.Value;
					DateTime dateTime = value.ToLocalTime();
					string text = dateTime.ToString();
					int num7;
					if (text.Length < 127)
					{
						num7 = text.Length;
					}
					else
					{
						num7 = 127;
					}
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 1540), text, num7);
				}
				DateTime? modified = packageProperties.Modified;
				if (flag == modified.HasValue)
				{
					DateTime? modified2 = packageProperties.Modified;
					DateTime value2 = modified2.Value;
					DateTime dateTime2 = value2.ToLocalTime();
					string text2 = dateTime2.ToString();
					int num8;
					if (text2.Length < 127)
					{
						num8 = text2.Length;
					}
					else
					{
						num8 = 127;
					}
					Module1.CopyStringToCharacter((char*)((byte*)pMetadata + 1796), text2, num8);
				}
			}
			((OpenXmlPackage)spreadsheetDocument).Close();
			return 1;
		}
		return -9;
	}

	/// <summary>
	/// Copies the caller's options field by field into the managed XlsxOptions. A null pointer
	/// installs defaults instead: flags 0, page 1, resolution 96 x 96, no size mode, page height
	/// 8.5 and page width 11.
	/// </summary>
	internal unsafe static void FillXlsxOptions(XlsxOptions DestOptions, _XLSXOPTIONS* pSrcOptions)
	{
		if (pSrcOptions != null)
		{
			DestOptions.dPageHeight = pSrcOptions->dPageHeight;
			DestOptions.dPageWidth = pSrcOptions->dPageWidth;
			DestOptions.uFlags = (uint)pSrcOptions->uFlags;
			DestOptions.uPageNumber = (uint)pSrcOptions->uPageNumber;
			DestOptions.uXResolution = (uint)pSrcOptions->uXResolution;
			DestOptions.uYResolution = (uint)pSrcOptions->uYResolution;
			DestOptions.uSizeMode = (RASTERIZEDOC_SIZEMODE)pSrcOptions->uSizeMode;
			return;
		}
		DestOptions.dPageHeight = 8.5;
		DestOptions.dPageWidth = 11.0;
		DestOptions.uFlags = 0u;
		DestOptions.uPageNumber = 1u;
		DestOptions.uXResolution = 96u;
		DestOptions.uYResolution = 96u;
		DestOptions.uSizeMode = RASTERIZEDOC_SIZEMODE.RASTERIZEDOC_SIZEMODE_NONE;
	}

	/// <summary>
	/// Decides what to parse from Options.uFlags. Flag 2 hands off to ParseMultiPageWorksheets and
	/// passes on any result other than 1. When bFromInfo is set with flag 1, only the sheet count
	/// is stored. Otherwise one sheet is parsed into Xlsx.MySheet: the requested page if it lies
	/// within 1..count, else page 1, while nFirstPage keeps the requested number. Example: page 5
	/// of a 3-sheet workbook parses sheet 1 with nFirstPage 5.
	/// </summary>
	internal static int XLSXParseAllSheets(Xlsx Xlsx)
	{
		int num = (int)Xlsx.Options.uPageNumber;
		uint uFlags = Xlsx.Options.uFlags;
		if (uFlags == 2u)
		{
			int result = ParseMultiPageWorksheets(Xlsx);
			if (result != 1)
			{
				return result;
			}
		}
		else if (Xlsx.bFromInfo != 0)
		{
			if (uFlags == 1u)
			{
				Xlsx.nTotalPages = GetSheetsCount(Xlsx);
			}
			else
			{
				int num2 = num;
				int sheetsCount = GetSheetsCount(Xlsx);
				Xlsx.nTotalPages = sheetsCount;
				if (num < 1 || num > sheetsCount)
				{
					num2 = 1;
				}
				MyWorksheet myWorksheet = XLSXParseWorksheet(Xlsx, num2);
				Xlsx.MySheet = myWorksheet;
				myWorksheet.nFirstPage = num;
			}
		}
		else
		{
			int num3 = num;
			int sheetsCount2 = GetSheetsCount(Xlsx);
			Xlsx.nTotalPages = sheetsCount2;
			if (num < 1 || num > sheetsCount2)
			{
				num3 = 1;
			}
			MyWorksheet myWorksheet2 = XLSXParseWorksheet(Xlsx, num3);
			Xlsx.MySheet = myWorksheet2;
			myWorksheet2.nFirstPage = num;
		}
		return 1;
	}

	/// <summary>
	/// Page numbers count only visible sheets (no state, or state Visible), or every sheet when
	/// bShowHidden is 1. Example with sheets A visible, B hidden, C visible and bShowHidden 0: page
	/// 2 returns C. The matched Sheet's relationship id is resolved to its WorksheetPart, and the
	/// result is null when the page lies beyond the last counted sheet.
	/// </summary>
	internal static Worksheet GetWorksheetByPage(Xlsx Xlsx, int nPageNumber)
	{
		Sheets sheets = Xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets;
		int num = 1;
		Sheet sheet = sheets.GetFirstChild<Sheet>();
		if (sheet != null)
		{
			do
			{
				if (nPageNumber == num && (sheet.State == null || sheet.State.Value == SheetStateValues.Visible || Xlsx.bShowHidden == 1))
				{
					return ((WorksheetPart)((OpenXmlPartContainer)Xlsx.XlsxDoc.WorkbookPart).GetPartById((string)sheet.Id)).Worksheet;
				}
				if (sheet.State == null || sheet.State.Value == SheetStateValues.Visible || Xlsx.bShowHidden == 1)
				{
					num++;
				}
				sheet = (Sheet)sheet.NextSibling();
			}
			while (sheet != null);
		}
		return null;
	}

	/// <summary>
	/// With bShowHidden 1 the count is every child of Sheets. Otherwise only visible sheets are
	/// counted, using the same test as GetWorksheetByPage, so counts and page numbers agree.
	/// </summary>
	internal static int GetSheetsCount(Xlsx Xlsx)
	{
		int num = 0;
		if (Xlsx.bShowHidden == 1)
		{
			return Xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets.ChildElements.Count;
		}
		Sheet sheet = Xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets.GetFirstChild<Sheet>();
		if (sheet != null)
		{
			do
			{
				if (sheet.State == null || sheet.State.Value == SheetStateValues.Visible || Xlsx.bShowHidden == 1)
				{
					num++;
				}
				sheet = (Sheet)sheet.NextSibling();
			}
			while (sheet != null);
		}
		return num;
	}

	/// <summary>
	/// Fills three lists on MySheet (cells that are not invisible, anchored shapes, and tables) and
	/// two ranges: CellsBounds covers non-empty cells, and TotalSheetBounds covers cells, shapes
	/// and tables together. Rows and columns are 1-based. When nothing at all is found,
	/// TotalSheetBounds stays all zero, and CalculateSheetDimensions treats that as an empty sheet.
	/// </summary>
	internal static void CalculateSheetBounds(Xlsx Xlsx, MyWorksheet MySheet)
	{
		int cellsFound = 0;
		uint rowFirst = 0u;
		uint rowLast = 0u;
		ushort colFirst = 0;
		ushort colLast = 0;
		uint cellsRowFirst = 0u;
		uint cellsRowLast = 0u;
		ushort cellsColFirst = 0;
		ushort cellsColLast = 0;
		SheetData sheetData = MySheet.WrkSheet.GetFirstChild<SheetData>();
		if (sheetData != null)
		{
			Row row = sheetData.GetFirstChild<Row>();
			while (row != null)
			{
				// Hidden rows are skipped entirely, so they neither count toward the bounds nor
				// enter the list, unless bShowHidden is set.
				if (row.Hidden != null && row.Hidden.Value && Xlsx.bShowHidden == 0)
				{
					row = (Row)row.NextSibling();
					continue;
				}
				Cell cell = row.GetFirstChild<Cell>();
				// The first visible row that has any cell seeds the cell range from its first
				// cell, even if that cell is empty; after that, only non-empty cells widen the
				// range.
				if (cellsFound == 0 && cell != null)
				{
					cellsColFirst = GetColIndex(cell.CellReference);
					cellsColLast = cellsColFirst;
					cellsRowFirst = (ushort)(uint)row.RowIndex;
					cellsRowLast = cellsRowFirst;
					cellsFound = 1;
				}
				while (cell != null)
				{
					MyXlsxObject myXlsxObject = new MyXlsxObject();
					myXlsxObject.Element = cell;
					myXlsxObject.ShapeType = XLSXSHAPETYPE.Cell;
					myXlsxObject.uRow = (uint)row.RowIndex;
					myXlsxObject.uCol = GetColIndex(cell.CellReference);
					if (IsEmptyCell(cell) == 0)
					{
						if (cellsRowLast < (uint)row.RowIndex)
						{
							cellsRowLast = (ushort)(uint)row.RowIndex;
						}
						if (cellsColLast < myXlsxObject.uCol)
						{
							cellsColLast = myXlsxObject.uCol;
						}
						if (cellsRowFirst > (uint)row.RowIndex)
						{
							cellsRowFirst = (ushort)(uint)row.RowIndex;
						}
						if (cellsColFirst > myXlsxObject.uCol)
						{
							cellsColFirst = myXlsxObject.uCol;
						}
					}
					// Every cell that IsInvisibleCell does not reject goes into SortedCells. This
					// includes empty cells that carry a border or a fill.
					if (IsInvisibleCell(Xlsx, cell) == 0)
					{
						MySheet.SortedCells.Add(myXlsxObject);
					}
					cell = (Cell)cell.NextSibling();
				}
				row = (Row)row.NextSibling();
			}
			// CompareCells puts the list in row-major order: by row, then by column within a row.
			MySheet.SortedCells.Sort(CompareCells);
			MySheet.MySheetBounds.CellsBounds.RowFirst = cellsRowFirst;
			MySheet.MySheetBounds.CellsBounds.RowLast = cellsRowLast;
			MySheet.MySheetBounds.CellsBounds.ColFirst = cellsColFirst;
			MySheet.MySheetBounds.CellsBounds.ColLast = cellsColLast;
			// The cell range becomes the starting total range only when at least one cell was
			// seen; otherwise the first shape seeds it below.
			if (cellsFound != 0)
			{
				rowLast = cellsRowLast;
				rowFirst = cellsRowFirst;
				colLast = cellsColLast;
				colFirst = cellsColFirst;
			}
		}
		// Drawings are read from the worksheet's DrawingsPart: all two-cell anchors first, then
		// all one-cell anchors. Both kinds go into SortedShapes in document order and are not
		// sorted afterwards.
		if (MySheet.WrkSheet.WorksheetPart.DrawingsPart != null && MySheet.WrkSheet.WorksheetPart.DrawingsPart.WorksheetDrawing != null)
		{
			Xdr.WorksheetDrawing worksheetDrawing = MySheet.WrkSheet.WorksheetPart.DrawingsPart.WorksheetDrawing;
			Xdr.TwoCellAnchor twoCellAnchor = worksheetDrawing.GetFirstChild<Xdr.TwoCellAnchor>();
			int firstShape = 1;
			while (twoCellAnchor != null)
			{
				// Drawing markers are 0-based, so each is increased by 1 to match the 1-based row
				// and column numbers used for cells. Example: a FromMarker at row 0, column 2
				// covers row 1, column 3.
				ushort anchorRowFirst = (ushort)(Convert.ToUInt16(twoCellAnchor.FromMarker.RowId.InnerText) + 1u);
				ushort anchorColFirst = (ushort)(Convert.ToUInt16(twoCellAnchor.FromMarker.ColumnId.InnerText) + 1u);
				ushort anchorRowLast = (ushort)(Convert.ToUInt16(twoCellAnchor.ToMarker.RowId.InnerText) + 1u);
				ushort anchorColLast = (ushort)(Convert.ToUInt16(twoCellAnchor.ToMarker.ColumnId.InnerText) + 1u);
				MyXlsxObject myXlsxObject2 = new MyXlsxObject();
				myXlsxObject2.Element = twoCellAnchor;
				myXlsxObject2.ShapeType = XLSXSHAPETYPE.Shape;
				MyCellBounds myCellBounds = new MyCellBounds();
				myXlsxObject2.CellBounds = myCellBounds;
				myCellBounds.RowFirst = anchorRowFirst;
				myXlsxObject2.CellBounds.ColFirst = anchorColFirst;
				myXlsxObject2.CellBounds.RowLast = anchorRowLast;
				myXlsxObject2.CellBounds.ColLast = anchorColLast;
				MySheet.SortedShapes.Add(myXlsxObject2);
				// The first shape sets the total range outright when no cell was found; every
				// later shape only widens it.
				if (firstShape != 0 && cellsFound == 0)
				{
					rowFirst = anchorRowFirst;
					colFirst = anchorColFirst;
					rowLast = anchorRowLast;
					colLast = anchorColLast;
					firstShape = 0;
				}
				else
				{
					if (anchorRowFirst < rowFirst)
					{
						rowFirst = anchorRowFirst;
					}
					if (anchorColFirst < colFirst)
					{
						colFirst = anchorColFirst;
					}
					if (anchorRowLast > rowLast)
					{
						rowLast = anchorRowLast;
					}
					if (anchorColLast > colLast)
					{
						colLast = anchorColLast;
					}
				}
				twoCellAnchor = twoCellAnchor.NextSibling<Xdr.TwoCellAnchor>();
			}
			Xdr.OneCellAnchor oneCellAnchor = worksheetDrawing.GetFirstChild<Xdr.OneCellAnchor>();
			while (oneCellAnchor != null)
			{
				ushort anchorRowFirst2 = (ushort)(Convert.ToUInt16(oneCellAnchor.FromMarker.RowId.InnerText) + 1u);
				ushort anchorColFirst2 = (ushort)(Convert.ToUInt16(oneCellAnchor.FromMarker.ColumnId.InnerText) + 1u);
				// A one-cell anchor has no end marker, so its last row and column are estimated.
				// The extent in EMUs (914,400 per inch) is converted to pixels at the option
				// resolution, divided by the size of the anchor's first row or column, and added
				// to that row or column. Example: Cy 914400 at 96 dpi is 96 px; with 20 px rows
				// starting at row 3, the last row is (int)(96/20 + 3 + 0.5) = 8.
				double num10 = (int)((long)oneCellAnchor.Extent.Cy * (long)(ulong)Xlsx.Options.uYResolution / 914400.0 + 0.5);
				ushort num11 = (ushort)((uint)(num10 / GetRowHeight(Xlsx, Xlsx.MySheet, anchorRowFirst2) + (double)anchorRowFirst2 + 0.5) & 0xFFFFu);
				double num12 = (int)((long)oneCellAnchor.Extent.Cx * (long)(ulong)Xlsx.Options.uXResolution / 914400.0 + 0.5);
				ushort num13 = (ushort)((uint)(num12 / GetColumnWidth(Xlsx, Xlsx.MySheet, anchorColFirst2) + (double)anchorColFirst2 + 0.5) & 0xFFFFu);
				MyXlsxObject myXlsxObject3 = new MyXlsxObject();
				myXlsxObject3.Element = oneCellAnchor;
				myXlsxObject3.ShapeType = XLSXSHAPETYPE.Shape;
				MyCellBounds myCellBounds2 = new MyCellBounds();
				myXlsxObject3.CellBounds = myCellBounds2;
				myCellBounds2.RowFirst = anchorRowFirst2;
				myXlsxObject3.CellBounds.ColFirst = anchorColFirst2;
				// One-cell shapes record only their first row and column in CellBounds; the
				// estimated end serves only to widen the sheet range.
				MySheet.SortedShapes.Add(myXlsxObject3);
				if (firstShape != 0 && cellsFound == 0)
				{
					rowFirst = anchorRowFirst2;
					colFirst = anchorColFirst2;
					rowLast = num11;
					colLast = num13;
					firstShape = 0;
				}
				else
				{
					if (anchorRowFirst2 < rowFirst)
					{
						rowFirst = anchorRowFirst2;
					}
					if (anchorColFirst2 < colFirst)
					{
						colFirst = anchorColFirst2;
					}
					if (num11 > rowLast)
					{
						rowLast = num11;
					}
					if (num13 > colLast)
					{
						colLast = num13;
					}
				}
				oneCellAnchor = oneCellAnchor.NextSibling<Xdr.OneCellAnchor>();
			}
		}
		TableParts tableParts = MySheet.WrkSheet.GetFirstChild<TableParts>();
		if (tableParts != null)
		{
			TablePart tablePart = tableParts.GetFirstChild<TablePart>();
			while (tablePart != null)
			{
				// Each TablePart's id resolves to a TableDefinitionPart, and the table's ref, such
				// as "B2:E10", becomes its CellBounds. The top-left cell of that range is also the
				// table's sort key in SortedTables.
				Table table = ((TableDefinitionPart)((OpenXmlPartContainer)MySheet.WrkSheet.WorksheetPart).GetPartById((string)tablePart.Id)).Table;
				MyCellBounds cellBounds = GetCellBounds(table.Reference.Value);
				MyXlsxObject value = new MyXlsxObject
				{
					Element = table,
					ShapeType = XLSXSHAPETYPE.Table,
					uRow = cellBounds.RowFirst,
					uCol = cellBounds.ColFirst,
					CellBounds = cellBounds
				};
				MySheet.SortedTables.Add(value);
				ushort rowFirst2 = (ushort)cellBounds.RowFirst;
				ushort rowLast3 = (ushort)cellBounds.RowLast;
				ushort colFirst2 = cellBounds.ColFirst;
				ushort colLast3 = cellBounds.ColLast;
				if (rowFirst2 < rowFirst)
				{
					rowFirst = rowFirst2;
				}
				if (colFirst2 < colFirst)
				{
					colFirst = colFirst2;
				}
				if (rowLast3 > rowLast)
				{
					rowLast = rowLast3;
				}
				if (colLast3 > colLast)
				{
					colLast = colLast3;
				}
				tablePart = (TablePart)tablePart.NextSibling();
			}
			MySheet.SortedTables.Sort(CompareCells);
		}
		MySheet.MySheetBounds.TotalSheetBounds.RowFirst = rowFirst;
		MySheet.MySheetBounds.TotalSheetBounds.RowLast = rowLast;
		MySheet.MySheetBounds.TotalSheetBounds.ColFirst = colFirst;
		MySheet.MySheetBounds.TotalSheetBounds.ColLast = colLast;
	}

	/// <summary>
	/// An all-zero TotalSheetBounds counts as an empty sheet and gets the size of row 0 and column
	/// 0 from GetRowHeight and GetColumnWidth. Otherwise the heights of rows RowFirst..RowLast and
	/// the widths of columns ColFirst..ColLast, both inclusive, are added onto rcSheetSize; three
	/// rows of 20 px add 60.
	/// </summary>
	internal static void CalculateSheetDimensions(Xlsx Xlsx, MyWorksheet MySheet)
	{
		MyCellBounds totalSheetBounds = MySheet.MySheetBounds.TotalSheetBounds;
		int num = (int)totalSheetBounds.RowFirst;
		if (num == 0 && totalSheetBounds.RowLast == 0 && totalSheetBounds.ColFirst == 0 && totalSheetBounds.ColLast == 0)
		{
			MySheet.rcSheetSize.Height = GetRowHeight(Xlsx, MySheet, 0u);
			MySheet.rcSheetSize.Width = GetColumnWidth(Xlsx, MySheet, 0u);
		}
		else
		{
			int num2 = num;
			if (num2 <= (int)totalSheetBounds.RowLast)
			{
				MyXlsxRect sheetSize = MySheet.rcSheetSize;
				do
				{
					double num3 = GetRowHeight(Xlsx, MySheet, (uint)num2) + sheetSize.Height;
					sheetSize = MySheet.rcSheetSize;
					sheetSize.Height = num3;
					num2++;
				}
				while (num2 <= (int)MySheet.MySheetBounds.TotalSheetBounds.RowLast);
			}
			totalSheetBounds = MySheet.MySheetBounds.TotalSheetBounds;
			num = totalSheetBounds.ColFirst;
			if (num <= totalSheetBounds.ColLast)
			{
				MyXlsxRect sheetSize = MySheet.rcSheetSize;
				do
				{
					double num4 = GetColumnWidth(Xlsx, MySheet, (uint)num) + sheetSize.Width;
					sheetSize = MySheet.rcSheetSize;
					sheetSize.Width = num4;
					num++;
				}
				while (num <= MySheet.MySheetBounds.TotalSheetBounds.ColLast);
			}
			// Cell text positions recorded in xCellTextMin and xCellTextMax can move the
			// rectangle's Left further left or raise its Width, so text running past the grid is
			// included.
			double xCellTextMin = MySheet.xCellTextMin;
			MyXlsxRect sheetSize2 = MySheet.rcSheetSize;
			if (xCellTextMin < sheetSize2.Left)
			{
				sheetSize2.Left = xCellTextMin;
			}
			double xCellTextMax = MySheet.xCellTextMax;
			if (xCellTextMax > sheetSize2.Width)
			{
				sheetSize2.Width = xCellTextMax;
			}
			sheetSize2.Width += 0.0;
			sheetSize2.Height += 0.0;
		}
	}

	/// <summary>
	/// Skips the column letters up to the first character that parses as a digit, then converts the
	/// rest; "AB12" gives 12. Values above 65535 are capped there so the result fits a ushort.
	/// </summary>
	internal static ushort GetRowIndex(string CellReference)
	{
		int num = 0;
		char c = (char)(sbyte)CellReference[0];
		while (!int.TryParse(Convert.ToString(c), out var _))
		{
			num++;
			c = (char)(sbyte)CellReference[num];
		}
		uint num2 = Convert.ToUInt32(CellReference.Substring(num));
		if (num2 > 65535)
		{
			num2 = 65535u;
		}
		return Convert.ToUInt16(num2);
	}

	/// <summary>
	/// Reads the letters before the first digit as a base-26 number with A (or a) = 1, starting
	/// from the rightmost letter. Example "AB12": B contributes 2 * 26^0 = 2, A contributes 1 *
	/// 26^1 = 26, for a total of 28. A reference that starts with a digit has no letters and yields
	/// 0.
	/// </summary>
	internal static ushort GetColIndex(string CellReference)
	{
		sbyte b = (sbyte)CellReference[0];
		int num = 0;
		if (!char.IsDigit((char)b))
		{
			do
			{
				num++;
				b = (sbyte)CellReference[num];
			}
			while (!char.IsDigit((char)b));
		}
		string text = CellReference.Substring(0, num);
		ushort num2 = 0;
		int result = 0;
		if (0 < text.Length)
		{
			int num3 = -1;
			do
			{
				b = (sbyte)text[text.Length + num3];
				// Uppercase letters are offset from 64 and lowercase letters from 96, so 'C' and
				// 'c' both give 3.
				int num4 = ((b < 97) ? (b - 64) : (b - 96));
				num2 = (ushort)(((uint)(Math.Pow(26.0, result) * (double)(ushort)num4) & 0xFFFFu) + num2);
				result++;
				num3--;
			}
			while (result < text.Length);
		}
		return num2;
	}

	/// <summary>
	/// Splits a "first:last" range at the colon and parses both ends; for example, "B2:D5" yields
	/// rows 2..5 and columns 2..4.
	/// </summary>
	internal static MyCellBounds GetCellBounds(string ReferenceRange)
	{
		MyCellBounds myCellBounds = new MyCellBounds();
		int num = ReferenceRange.IndexOf(":");
		string cellReference = ReferenceRange.Substring(0, num);
		string cellReference2 = ReferenceRange.Substring(num + 1);
		myCellBounds.RowFirst = GetRowIndex(cellReference);
		myCellBounds.ColFirst = GetColIndex(cellReference);
		myCellBounds.RowLast = GetRowIndex(cellReference2);
		myCellBounds.ColLast = GetColIndex(cellReference2);
		return myCellBounds;
	}

	/// <summary>
	/// Row-major ordering for List.Sort: the lower row comes first, and within a row the lower
	/// column comes first. An equal row and column compare as 0.
	/// </summary>
	internal static int CompareCells(MyXlsxObject Obj1, MyXlsxObject Obj2)
	{
		uint uRow = Obj1.uRow;
		uint uRow2 = Obj2.uRow;
		if (uRow > uRow2)
		{
			return 1;
		}
		if (uRow == uRow2 && Obj1.uCol > Obj2.uCol)
		{
			return 1;
		}
		if (uRow < uRow2)
		{
			return -1;
		}
		if (uRow == uRow2 && Obj1.uCol < Obj2.uCol)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Finds the row by RowIndex with a linear scan and converts its height from points to pixels
	/// at uYResolution, rounded to a whole pixel: 15 pt at 96 dpi gives (int)(15*96/72 + 0.5) = 20.
	/// A row without ht uses dDefRowHeight, a hidden row counts as 0 unless bShowHidden is 1, and a
	/// row missing from SheetData also gets the default height.
	/// </summary>
	internal static double GetRowHeight(Xlsx Xlsx, MyWorksheet MySheet, uint uRowIndex)
	{
		bool flag = true;
		Row row = MySheet.WrkSheet.GetFirstChild<SheetData>().GetFirstChild<Row>();
		if (row != null)
		{
			do
			{
				if (uRowIndex == (uint)row.RowIndex)
				{
					double num = ((row.Hidden != null && ((BooleanValue)row.Hidden).Value == flag && Xlsx.bShowHidden != 1) ? 0.0 : ((double)((row.Height != null) ? row.Height : ((DoubleValue)MySheet.dDefRowHeight))));
					return (int)(Xlsx.Options.uYResolution * num / 72.0 + 0.5);
				}
				row = (Row)row.NextSibling();
			}
			while (row != null);
		}
		return (int)(Xlsx.Options.uYResolution * MySheet.dDefRowHeight / 72.0 + 0.5);
	}

	/// <summary>
	/// Fills a native LOGFONTW (92 bytes, with the face name at byte 28) from a spreadsheet Font.
	/// The height is negative, which in LOGFONT terms means character height, in pixels: 11 pt at
	/// 96 dpi gives -(int)(14.67 + 0.5) = -15. Bold, italic, strike and underline are decided by
	/// whether the element is present, not by its val, and the charset defaults to 1.
	/// </summary>
	internal unsafe static void ConvertToLogFont(Xlsx Xlsx, Font TempFont, tagLOGFONTW* pLogFont)
	{
		L_MemorySet(pLogFont, 0, 92u);
		pLogFont->lfHeight = -(int)((double)TempFont.FontSize.Val * Xlsx.Options.uYResolution / 72.0 + 0.5);
		pLogFont->lfWidth = 0;
		int num = ((TempFont.Bold != null) ? 700 : 400);
		pLogFont->lfWeight = (int)num;
		Int32Value val;
		if (TempFont.FontCharSet != null)
		{
			val = TempFont.FontCharSet.Val;
		}
		else
		{
			val = 1;
		}
		pLogFont->lfCharSet = (byte)(int)val;
		pLogFont->lfItalic = ((TempFont.Italic == null) ? ((byte)0) : ((byte)1));
		pLogFont->lfStrikeOut = ((TempFont.Strike == null) ? ((byte)0) : ((byte)1));
		pLogFont->lfUnderline = ((TempFont.Underline == null) ? ((byte)0) : ((byte)1));
		pLogFont->lfPitchAndFamily = (byte)((TempFont.FontFamilyNumbering != null) ? ((int)TempFont.FontFamilyNumbering.Val) : 0);
		// The face name is cut to 31 characters so the zero terminator still fits in the
		// 32-character field.
		int length = Math.Min(TempFont.FontName.Val.Value.Length, 31);
		string value = TempFont.FontName.Val.Value;
		int num2 = 0;
		if (0 < length)
		{
			do
			{
				*(char*)(num2 * 2 + (byte*)((byte*)pLogFont + 28)) = value[num2];
				num2++;
			}
			while (num2 < length);
		}
		*(short*)(num2 * 2 + (byte*)((byte*)pLogFont + 28)) = 0;
	}

	/// <summary>
	/// Adds one MyMergedCell per mergeCell ref, such as "A1:C2", in document order; a sheet without
	/// mergeCells adds nothing.
	/// </summary>
	internal static void GetMergedCells(Xlsx Xlsx, MyWorksheet MySheet)
	{
		MergeCells mergeCells = MySheet.WrkSheet.GetFirstChild<MergeCells>();
		if (mergeCells == null)
		{
			return;
		}
		MergeCell mergeCell = mergeCells.GetFirstChild<MergeCell>();
		if (mergeCell != null)
		{
			do
			{
				MyMergedCell myMergedCell = new MyMergedCell();
				myMergedCell.MergeCellsRef = GetCellBounds(mergeCell.Reference.InnerText);
				MySheet.MyMergedCells.Add(myMergedCell);
				mergeCell = (MergeCell)mergeCell.NextSibling();
			}
			while (mergeCell != null);
		}
	}

	/// <summary>
	/// A cell counts as empty when it has no v element or that element has no text; styling alone
	/// does not make it non-empty.
	/// </summary>
	internal static byte IsEmptyCell(Cell TempCell)
	{
		if (TempCell.CellValue == null || TempCell.CellValue.InnerText == null)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// A cell with a value is always visible. A cell without a value is visible only if its
	/// CellFormat applies a border with at least one styled side, or a fill with a gradient, a
	/// non-None pattern, or a foreground or background color. A missing format (GetCellXF returned
	/// null) makes the cell invisible, and absent applyBorder or applyFill attributes count as
	/// applied.
	/// </summary>
	internal static byte IsInvisibleCell(Xlsx Xlsx, Cell TempCell)
	{
		if (TempCell.CellValue != null && TempCell.CellValue.InnerText != null)
		{
			return 0;
		}
		CellFormat cellXF = GetCellXF(Xlsx, TempCell);
		if (cellXF == null)
		{
			return 1;
		}
		if (cellXF.BorderId != null && (cellXF.ApplyBorder == null || cellXF.ApplyBorder.Value))
		{
			Border border = (Border)Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Borders.ChildElements[(int)cellXF.BorderId.Value];
			if (border.TopBorder != null && border.TopBorder.Style != null && border.TopBorder.Style.Value != BorderStyleValues.None)
			{
				return 0;
			}
			if (border.LeftBorder != null && border.LeftBorder.Style != null && border.LeftBorder.Style.Value != BorderStyleValues.None)
			{
				return 0;
			}
			if (border.RightBorder != null && border.RightBorder.Style != null && border.RightBorder.Style.Value != BorderStyleValues.None)
			{
				return 0;
			}
			if (border.BottomBorder != null && border.BottomBorder.Style != null && border.BottomBorder.Style.Value != BorderStyleValues.None)
			{
				return 0;
			}
		}
		if (cellXF.FillId != null && (cellXF.ApplyFill == null || cellXF.ApplyFill.Value))
		{
			Fill fill = (Fill)Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Fills.ChildElements[(int)cellXF.FillId.Value];
			if (fill.GradientFill != null)
			{
				return 0;
			}
			if (fill.PatternFill != null)
			{
				if (fill.PatternFill.PatternType != null && fill.PatternFill.PatternType.Value != PatternValues.None)
				{
					return 0;
				}
				if (fill.PatternFill.ForegroundColor != null || fill.PatternFill.BackgroundColor != null)
				{
					return 0;
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Links the cell to the first merged range that contains it. While that range is still marked
	/// all-empty, the cell's fHeight and fWidth grow by every other row and column in the range.
	/// The first cell that carries a value still gets the full span and then clears bAllEmpty, so
	/// later cells in the range keep their own size. Example: B2 in merge B2:C3 adds row 3's height
	/// and column C's width. A cell in no range gets bMerged 0.
	/// </summary>
	internal static void UpdateMergeCellDimensions(Xlsx Xlsx, MyWorksheet MySheet, MyXlsxObject CellObject)
	{
		MyMergedCell myMergedCell = null;
		for (int index = 0; index < MySheet.MyMergedCells.Count; index++)
		{
			MyCellBounds mergeCellsRef = MySheet.MyMergedCells[index].MergeCellsRef;
			uint uRow = CellObject.uRow;
			ushort uCol = CellObject.uCol;
			if (uRow >= mergeCellsRef.RowFirst && uRow <= mergeCellsRef.RowLast && uCol >= mergeCellsRef.ColFirst && uCol <= mergeCellsRef.ColLast)
			{
				myMergedCell = MySheet.MyMergedCells[index];
				break;
			}
		}
		if (myMergedCell == null)
		{
			CellObject.bMerged = 0;
			return;
		}
		// The style of a cell in the range's last column is kept as nRightStyleIndex; for example,
		// C2 or C3 in B2:C3.
		if (CellObject.uCol == myMergedCell.MergeCellsRef.ColLast)
		{
			if (((Cell)CellObject.Element).StyleIndex != null)
			{
				myMergedCell.nRightStyleIndex = (int)((Cell)CellObject.Element).StyleIndex.Value;
			}
		}
		if (myMergedCell.bAllEmpty == 1)
		{
			int row = (int)myMergedCell.MergeCellsRef.RowFirst;
			while (row <= (int)myMergedCell.MergeCellsRef.RowLast)
			{
				if ((int)CellObject.uRow != row)
				{
					CellObject.fHeight = (float)((double)(float)GetRowHeight(Xlsx, MySheet, (uint)row) + (double)CellObject.fHeight);
				}
				row++;
			}
			int col = myMergedCell.MergeCellsRef.ColFirst;
			while (col <= myMergedCell.MergeCellsRef.ColLast)
			{
				if (CellObject.uCol != col)
				{
					CellObject.fWidth = (float)((double)(float)GetColumnWidth(Xlsx, MySheet, (uint)col) + (double)CellObject.fWidth);
				}
				col++;
			}
			Cell cell = (Cell)CellObject.Element;
			if (cell.CellValue != null && cell.CellValue.InnerText != null)
			{
				myMergedCell.bAllEmpty = 0;
			}
		}
		CellObject.bMerged = 1;
		CellObject.MyMergeCell = myMergedCell;
	}

	/// <summary>
	/// Extends the cell's fWidth across the following cells in the same row for as long as each one
	/// is empty and its format's horizontal alignment is centerContinuous; the first cell that does
	/// not match ends the walk. Example: A1 with text, followed by B1 and C1 empty with
	/// centerContinuous, gains the widths of columns B and C.
	/// </summary>
	internal static void UpdateContinuousCellDimensions(Xlsx Xlsx, MyWorksheet MySheet, MyXlsxObject CellObject)
	{
		Cell nextCell = ((Cell)CellObject.Element).NextSibling<Cell>();
		if (nextCell != null)
		{
			do
			{
				CellFormat cellXF = GetCellXF(Xlsx, nextCell);
				if ((nextCell.CellValue != null && nextCell.CellValue.InnerText != null) || cellXF.Alignment == null || cellXF.Alignment.Horizontal == null || cellXF.Alignment.Horizontal.Value != HorizontalAlignmentValues.CenterContinuous)
				{
					break;
				}
				CellObject.fWidth = (float)((double)(float)GetColumnWidth(Xlsx, MySheet, GetColIndex(nextCell.CellReference)) + (double)CellObject.fWidth);
				nextCell = nextCell.NextSibling<Cell>();
			}
			while (nextCell != null);
		}
	}

	/// <summary>
	/// The cell's s attribute indexes cellXfs directly; cells without it fall back to the current
	/// sheet's DefaultCellXf.
	/// </summary>
	internal static CellFormat GetCellXF(Xlsx Xlsx, Cell TempCell)
	{
		Stylesheet stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
		if (TempCell.StyleIndex != null)
		{
			return (CellFormat)stylesheet.CellFormats.ChildElements[(int)TempCell.StyleIndex.Value];
		}
		return Xlsx.MySheet.DefaultCellXf;
	}

	/// <summary>
	/// An indent counts only when applyAlignment is present and true. Otherwise, or when no indent
	/// is given, the result is 0.
	/// </summary>
	internal static uint GetCellIndent(Xlsx Xlsx, CellFormat CellXf)
	{
		bool flag = true;
		if (CellXf.ApplyAlignment != null && ((BooleanValue)CellXf.ApplyAlignment).Value == flag)
		{
			UInt32Value val;
			if (CellXf.Alignment != null && CellXf.Alignment.Indent != null)
			{
				val = CellXf.Alignment.Indent;
			}
			else
			{
				val = 0u;
			}
			return val.Value;
		}
		return 0u;
	}

	/// <summary>
	/// Uses the same applyAlignment gate, then reports wrapping whenever the alignment carries a
	/// wrapText attribute.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCellWrapped(Xlsx Xlsx, CellFormat CellXf)
	{
		bool flag = true;
		if (CellXf.ApplyAlignment != null && ((BooleanValue)CellXf.ApplyAlignment).Value == flag)
		{
			bool flag2;
			if (CellXf.Alignment != null && CellXf.Alignment.WrapText != null)
			{
				int num = 1;
				flag2 = (byte)num != 0;
			}
			else
			{
				int num = 0;
				flag2 = (byte)num != 0;
			}
			return flag2;
		}
		return false;
	}

	/// <summary>
	/// Custom numFmts are searched first, but only when applyNumberFormat is absent or true. The
	/// built-in table in MySheet.DefaultCellFormats is searched next regardless of that attribute,
	/// and an id found in neither gives "General". Example: numFmtId 14 with no custom entry
	/// returns "M/d/yyyy", while id 30 has no built-in entry and returns "General".
	/// </summary>
	internal static string GetCellFormatString(Xlsx Xlsx, Cell TempCell)
	{
		Stylesheet stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
		CellFormat cellXF = GetCellXF(Xlsx, TempCell);
		if ((cellXF.ApplyNumberFormat == null || cellXF.ApplyNumberFormat.Value) && stylesheet.NumberingFormats != null)
		{
			NumberingFormat numberingFormat = (NumberingFormat)stylesheet.NumberingFormats.FirstChild;
			if (numberingFormat != null)
			{
				do
				{
					if ((uint)cellXF.NumberFormatId == (uint)numberingFormat.NumberFormatId)
					{
						return numberingFormat.FormatCode.Value;
					}
					numberingFormat = (NumberingFormat)numberingFormat.NextSibling();
				}
				while (numberingFormat != null);
			}
		}
		int num = 0;
		if (0 < Xlsx.MySheet.DefaultCellFormats.Count)
		{
			do
			{
				if ((int)(uint)cellXF.NumberFormatId == Xlsx.MySheet.DefaultCellFormats[num].FormatIndex)
				{
					return Xlsx.MySheet.DefaultCellFormats[num].FormatString;
				}
				num++;
			}
			while (num < Xlsx.MySheet.DefaultCellFormats.Count);
		}
		return "General";
	}

	/// <summary>
	/// Built-in number formats keyed by id cover 0–22 and 37–49. Ids 23–36 have no entry, so
	/// GetCellFormatString returns "General" for them.
	/// </summary>
	internal static List<MyCellFormat> CellFormatsInit()
	{
		List<MyCellFormat> list = new List<MyCellFormat>();
		list.Add(new MyCellFormat(0, "General"));
		list.Add(new MyCellFormat(1, "0"));
		list.Add(new MyCellFormat(2, "0.00"));
		list.Add(new MyCellFormat(3, "#,##0"));
		list.Add(new MyCellFormat(4, "#,##0.00"));
		list.Add(new MyCellFormat(5, "($#,##0_);($#,##0)"));
		list.Add(new MyCellFormat(6, "($#,##0_);[Red]($#,##0)"));
		list.Add(new MyCellFormat(7, "($#,##0.00);($#,##0.00)"));
		list.Add(new MyCellFormat(8, "($#,##0.00_);[Red]($#,##0.00)"));
		list.Add(new MyCellFormat(9, "0%"));
		list.Add(new MyCellFormat(10, "0.00%"));
		list.Add(new MyCellFormat(11, "0.00E+00"));
		list.Add(new MyCellFormat(12, "# ?/?"));
		list.Add(new MyCellFormat(13, "# ??"));
		list.Add(new MyCellFormat(14, "M/d/yyyy"));
		list.Add(new MyCellFormat(15, "d-mmm-yy"));
		list.Add(new MyCellFormat(16, "d-mmm"));
		list.Add(new MyCellFormat(17, "mmm-yy"));
		list.Add(new MyCellFormat(18, "h:mm AM/PM"));
		list.Add(new MyCellFormat(19, "h:mm:ss AM/PM"));
		list.Add(new MyCellFormat(20, "H:mm"));
		list.Add(new MyCellFormat(21, "H:mm:ss"));
		list.Add(new MyCellFormat(22, "M/d/yyyy H:mm"));
		list.Add(new MyCellFormat(37, "(#,##0_);(#,##0)"));
		list.Add(new MyCellFormat(38, "(#,##0_);[Red](#,##0)"));
		list.Add(new MyCellFormat(39, "(#,##0.00_);(#,##0.00)"));
		list.Add(new MyCellFormat(40, "(#,##0.00_);[Red](#,##0.00)"));
		list.Add(new MyCellFormat(41, "_(*#,##0_);_(*(#,##0);_(* \"-\"_);_(@_)"));
		list.Add(new MyCellFormat(42, "_($*#,##0_);_($*(#,##0);_($* \"-\"_);_(@_)"));
		list.Add(new MyCellFormat(43, "_(*#,##0.00_);_(*(#,##0.00);_(*\"-\"??_);_(@_)"));
		list.Add(new MyCellFormat(44, "_($*#,##0.00_);_($*(#,##0.00);_($*\"-\"??_);_(@_)"));
		list.Add(new MyCellFormat(45, "mm:ss"));
		list.Add(new MyCellFormat(46, "[h]:mm:ss"));
		list.Add(new MyCellFormat(47, "mm:ss.0"));
		list.Add(new MyCellFormat(48, "##0.0E+0"));
		list.Add(new MyCellFormat(49, "@"));
		return list;
	}

	/// <summary>
	/// The page spans x from -xMappingOffset to nPageWidth - xMappingOffset with both edges
	/// included, and likewise for y. Example: xMappingOffset 100 and width 800 accept x from -100
	/// to 700.
	/// </summary>
	internal unsafe static int IsPointInsidePage(Xlsx Xlsx, tagPOINT* pPoint)
	{
		MyWorksheet mySheet = Xlsx.MySheet;
		int result = -mySheet.xMappingOffset;
		int num = -mySheet.yMappingOffset;
		int num2 = pPoint->x;
		if (num2 >= result && num2 <= mySheet.nPageWidth + result)
		{
			int num3 = pPoint->y;
			if (num3 >= num && num3 <= mySheet.nPageHeight + num)
			{
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// First runs a strict overlap test between the object's box and the page box. When that fails,
	/// the inclusive point tests still accept an object whose top-left or bottom-right corner lies
	/// on the page. Example with the page at x -100..700: an object whose right edge is exactly
	/// -100 fails the overlap test but passes through its corner.
	/// </summary>
	internal unsafe static int IsObjectInsidePage(Xlsx Xlsx, tagPOINT* pTopLeft, tagPOINT* pBottomRight)
	{
		MyWorksheet mySheet = Xlsx.MySheet;
		int num = -mySheet.xMappingOffset;
		int num2 = -mySheet.yMappingOffset;
		int result;
		if (pTopLeft->x < mySheet.nPageWidth + num && pBottomRight->x > num && pTopLeft->y < mySheet.nPageHeight + num2 && pBottomRight->y > num2)
		{
			result = 1;
		}
		else if (IsPointInsidePage(Xlsx, pTopLeft) == 0 && IsPointInsidePage(Xlsx, pBottomRight) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Evaluates only formulas that contain TODAY(). The result is the current local date and time
	/// as an OLE Automation date, plus the digits after the first '+' and minus the digits after
	/// the first '-'. Example: "TODAY()+7" gives now plus 7 days, and "TODAY()-30" gives now minus
	/// 30. Any other formula gives 0.
	/// </summary>
	internal static double GetCellFormulaValue(string strFormula)
	{
		double result = 0.0;
		if (strFormula.Contains("TODAY()"))
		{
			result = DateTime.Now.ToOADate();
			int signIndex = strFormula.IndexOf("+");
			int digitsEnd = signIndex + 1;
			// The sign must not be the last character. The loop collects the run of digits after
			// it and stops at the end of the string; a sign followed by a non-digit adds or
			// subtracts 0.
			if (signIndex != -1 && signIndex < strFormula.Length - 1)
			{
				if (digitsEnd < strFormula.Length)
				{
					while (char.IsDigit(strFormula[digitsEnd]))
					{
						digitsEnd++;
						if (digitsEnd >= strFormula.Length)
						{
							break;
						}
					}
				}
				result = ((digitsEnd > signIndex + 1) ? Convert.ToDouble(strFormula.Substring(signIndex + 1, digitsEnd - signIndex - 1)) : 0.0) + result;
			}
			signIndex = strFormula.IndexOf("-");
			digitsEnd = signIndex + 1;
			if (signIndex != -1 && signIndex < strFormula.Length - 1)
			{
				if (digitsEnd < strFormula.Length)
				{
					while (char.IsDigit(strFormula[digitsEnd]))
					{
						digitsEnd++;
						if (digitsEnd >= strFormula.Length)
						{
							break;
						}
					}
				}
				result -= ((digitsEnd > signIndex + 1) ? Convert.ToDouble(strFormula.Substring(signIndex + 1, digitsEnd - signIndex - 1)) : 0.0);
			}
		}
		return result;
	}

	/// <summary>
	/// For shared-string cells the value is an index into the shared string table, and the item's
	/// InnerText, which joins the text of all its runs, is returned. Other cells return their raw
	/// value text, so numbers and dates come back unformatted. A cell without a value returns the
	/// empty string.
	/// </summary>
	internal static string GetCellTextValue(Xlsx Xlsx, MyXlsxObject CellObject)
	{
		Cell cell = (Cell)CellObject.Element;
		CellFormat cellXF = GetCellXF(Xlsx, cell);
		if (cell.CellValue != null)
		{
			if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
			{
				int index = Convert.ToInt32(cell.CellValue.Text);
				return ((SharedStringItem)Xlsx.XlsxDoc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements[index]).InnerText;
			}
			return cell.CellValue.InnerText;
		}
		return "";
	}

	/// <summary>
	/// Returns a deep copy of the cell's font, so callers can change it without touching the
	/// stylesheet. A size or name missing from that font is taken from font 0. For a cell that uses
	/// font 0 inside a table, the table style's header-row dxf font applies on the table's first
	/// row and its whole-table dxf font applies elsewhere, overriding color, bold, italic, strike
	/// and underline. A cell with no fontId starts from font 0 and takes only the table's color.
	/// </summary>
	internal static Font GetCellFont(Xlsx Xlsx, MyWorksheet MySheet, MyXlsxObject CellObject)
	{
		Stylesheet stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
		DifferentialFormat differentialFormat = null;
		Font font = null;
		CellFormat cellXF = GetCellXF(Xlsx, (Cell)CellObject.Element);
		if (cellXF.FontId != null)
		{
			Font font2 = (Font)((Font)stylesheet.Fonts.ChildElements[(int)cellXF.FontId.Value]).CloneNode(deep: true);
			if (font2.FontSize == null)
			{
				Font font3 = (Font)((Font)stylesheet.Fonts.ChildElements[0]).CloneNode(deep: true);
				if (font3.FontSize != null)
				{
					font2.FontSize = (FontSize)font3.FontSize.CloneNode(deep: true);
				}
			}
			if (font2.FontName == null)
			{
				Font font4 = (Font)((Font)stylesheet.Fonts.ChildElements[0]).CloneNode(deep: true);
				if (font4.FontName != null)
				{
					font2.FontName = (FontName)font4.FontName.CloneNode(deep: true);
				}
			}
			// Table styling applies only when the cell uses font 0, so an explicit cell font takes
			// precedence over the table style.
			if (cellXF.FontId.Value == 0u && MySheet.SortedTables.Count > 0)
			{
				MyXlsxObject myXlsxObject = null;
				for (int num = 0; num < MySheet.SortedTables.Count; num++)
				{
					MyCellBounds cellBounds = MySheet.SortedTables[num].CellBounds;
					ushort uCol = CellObject.uCol;
					uint uRow = CellObject.uRow;
					if (uCol >= cellBounds.ColFirst && uCol <= cellBounds.ColLast && uRow >= cellBounds.RowFirst && uRow <= cellBounds.RowLast)
					{
						myXlsxObject = MySheet.SortedTables[num];
						break;
					}
				}
				if (myXlsxObject != null)
				{
					Table table = (Table)myXlsxObject.Element;
					if (CellObject.uRow == myXlsxObject.CellBounds.RowFirst)
					{
						differentialFormat = GetTableDxf(Xlsx, table, TableStyleValues.HeaderRow);
						if (differentialFormat != null)
						{
							font = differentialFormat.GetFirstChild<Font>();
						}
					}
					// If the header row has no dxf, or its dxf has no font, the whole-table
					// element is used instead.
					if (differentialFormat == null || font == null)
					{
						differentialFormat = GetTableDxf(Xlsx, table, TableStyleValues.WholeTable);
						font = ((differentialFormat != null) ? differentialFormat.GetFirstChild<Font>() : null);
					}
					if (font != null)
					{
						if (font.Color != null)
						{
							font2.Color = (Color)font.Color.CloneNode(deep: true);
						}
						if (font.Bold != null)
						{
							font2.Bold = (Bold)font.Bold.CloneNode(deep: true);
						}
						if (font.Italic != null)
						{
							font2.Italic = (Italic)font.Italic.CloneNode(deep: true);
						}
						if (font.Strike != null)
						{
							font2.Strike = (Strike)font.Strike.CloneNode(deep: true);
						}
						if (font.Underline != null)
						{
							font2.Underline = (Underline)font.Underline.CloneNode(deep: true);
						}
					}
				}
			}
			return (Font)font2.CloneNode(deep: true);
		}
		Font font5 = (Font)((Font)stylesheet.Fonts.FirstChild).CloneNode(deep: true);
		if (MySheet.SortedTables.Count > 0 && MySheet.SortedTables.Count > 0)
		{
			MyXlsxObject myXlsxObject2 = null;
			for (int num2 = 0; num2 < MySheet.SortedTables.Count; num2++)
			{
				MyCellBounds cellBounds2 = MySheet.SortedTables[num2].CellBounds;
				ushort uCol2 = CellObject.uCol;
				uint uRow2 = CellObject.uRow;
				if (uCol2 >= cellBounds2.ColFirst && uCol2 <= cellBounds2.ColLast && uRow2 >= cellBounds2.RowFirst && uRow2 <= cellBounds2.RowLast)
				{
					myXlsxObject2 = MySheet.SortedTables[num2];
					break;
				}
			}
			if (myXlsxObject2 != null)
			{
				Table table2 = (Table)myXlsxObject2.Element;
				if (CellObject.uRow == myXlsxObject2.CellBounds.RowFirst)
				{
					differentialFormat = GetTableDxf(Xlsx, table2, TableStyleValues.HeaderRow);
					if (differentialFormat != null)
					{
						font = differentialFormat.GetFirstChild<Font>();
					}
				}
				if (differentialFormat == null || font == null)
				{
					differentialFormat = GetTableDxf(Xlsx, table2, TableStyleValues.WholeTable);
					font = ((differentialFormat != null) ? differentialFormat.GetFirstChild<Font>() : null);
				}
				if (font != null && font.Color != null)
				{
					font5.Color = (Color)font.Color.CloneNode(deep: true);
				}
			}
		}
		return (Font)font5.CloneNode(deep: true);
	}

	/// <summary>
	/// Performs the same conversion as ConvertToLogFont into the managed MyLogFont. Here, though,
	/// bold, italic and strike honor a val of false, and underline honors val none, so &lt;b
	/// val="0"/&gt; gives weight 400. The face name is kept whole; the 31-character cut happens in
	/// MyLogFontToLogFont.
	/// </summary>
	internal static void ConvertToMyLogFont(Xlsx Xlsx, Font TempFont, MyLogFont pMyLogFont)
	{
		pMyLogFont.lfHeight = -(int)((double)TempFont.FontSize.Val * Xlsx.Options.uYResolution / 72.0 + 0.5);
		pMyLogFont.lfWidth = 0;
		pMyLogFont.lfWeight = ((TempFont.Bold != null && (TempFont.Bold.Val == null || TempFont.Bold.Val.Value)) ? 700 : 400);
		Int32Value val;
		if (TempFont.FontCharSet != null)
		{
			val = TempFont.FontCharSet.Val;
		}
		else
		{
			val = 1;
		}
		pMyLogFont.lfCharSet = (byte)(int)val;
		pMyLogFont.lfItalic = (byte)((TempFont.Italic != null && (TempFont.Italic.Val == null || TempFont.Italic.Val.Value)) ? 1 : 0);
		pMyLogFont.lfStrikeOut = (byte)((TempFont.Strike != null && (TempFont.Strike.Val == null || TempFont.Strike.Val.Value)) ? 1 : 0);
		pMyLogFont.lfUnderline = (byte)((TempFont.Underline != null && (TempFont.Underline.Val == null || TempFont.Underline.Val.Value != UnderlineValues.None)) ? 1 : 0);
		pMyLogFont.lfPitchAndFamily = (byte)((TempFont.FontFamilyNumbering != null) ? ((int)TempFont.FontFamilyNumbering.Val) : 0);
		pMyLogFont.lfFaceName = TempFont.FontName.Val.Value;
	}

	/// <summary>
	/// Copies a MyLogFont field by field into a native LOGFONTW and cuts the face name to 31
	/// characters plus the zero terminator at byte 28.
	/// </summary>
	internal unsafe static void MyLogFontToLogFont(Xlsx Xlsx, MyLogFont pMyLogFont, tagLOGFONTW* pLogFont)
	{
		L_MemorySet(pLogFont, 0, 92u);
		pLogFont->lfHeight = pMyLogFont.lfHeight;
		pLogFont->lfWidth = pMyLogFont.lfWidth;
		pLogFont->lfWeight = pMyLogFont.lfWeight;
		pLogFont->lfCharSet = pMyLogFont.lfCharSet;
		pLogFont->lfItalic = pMyLogFont.lfItalic;
		pLogFont->lfStrikeOut = pMyLogFont.lfStrikeOut;
		pLogFont->lfUnderline = pMyLogFont.lfUnderline;
		pLogFont->lfPitchAndFamily = pMyLogFont.lfPitchAndFamily;
		int length = Math.Min(pMyLogFont.lfFaceName.Length, 31);
		string lfFaceName = pMyLogFont.lfFaceName;
		int num = 0;
		if (0 < length)
		{
			do
			{
				*(char*)(num * 2 + (byte*)((byte*)pLogFont + 28)) = lfFaceName[num];
				num++;
			}
			while (num < length);
		}
		*(short*)(num * 2 + (byte*)((byte*)pLogFont + 28)) = 0;
	}

	/// <summary>
	/// Writes length UTF-16 characters of StrSource followed by a zero. The destination must
	/// therefore hold length + 1 characters, and length must not exceed StrSource.Length.
	/// </summary>
	internal unsafe static void CopyStringToWideCharacter(char* pwszDest, string StrSource, int length)
	{
		int num = 0;
		if (0 < length)
		{
			do
			{
				*(char*)(num * 2 + (long)(ulong)(nuint)(nint)pwszDest) = StrSource[num];
				num++;
			}
			while (num < length);
		}
		*(short*)(num * 2 + (long)(ulong)(nuint)(nint)pwszDest) = 0;
	}

	/// <summary>
	/// Also writes 2-byte characters plus a terminator. GetMetadata's cap of 127 characters fits
	/// that terminator into each 128-character slot.
	/// </summary>
	internal unsafe static void CopyStringToCharacter(char* pszDest, string StrSource, int length)
	{
		int num = 0;
		if (0 < length)
		{
			do
			{
				*(char*)(num * 2 + (long)(ulong)(nuint)(nint)pszDest) = StrSource[num];
				num++;
			}
			while (num < length);
		}
		*(short*)(num * 2 + (long)(ulong)(nuint)(nint)pszDest) = 0;
	}

	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	/// <summary>
	/// A gradient fill becomes a solid brush (style 0) in the color of its first gradient stop, and
	/// a pattern fill goes through SpreadSheetPatternToBrush. A fill with neither leaves the brush
	/// as it was.
	/// </summary>
	internal unsafe static void ConvertFillToBrush(Xlsx Xlsx, Fill Filling, _MYXLSXBRUSH* pMyXlsxBrush)
	{
		if (Filling.GradientFill != null)
		{
			pMyXlsxBrush->nStyle = 0;
			pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, Filling.GradientFill.GetFirstChild<GradientStop>().Color);
		}
		else if (Filling.PatternFill != null)
		{
			SpreadSheetPatternToBrush(Xlsx, Filling.PatternFill, pMyXlsxBrush);
		}
	}

	/// <summary>
	/// Checks the color kinds in a fixed order: HSL, preset, hex RGB, percentage RGB, scheme,
	/// system. The first one present wins, and a color with none of them returns the sheet's
	/// background color. Hex values are reordered so red lands in the low byte under a 0xFF top
	/// byte; for example, "FF8000" gives 0xFF0080FF.
	/// </summary>
	internal static uint ParseDrawingXlsxColor(Xlsx Xlsx, A.ColorType ClrType)
	{
		if (ClrType.HslColor != null)
		{
			return FromHSLA(Int32Value.ToInt32(ClrType.HslColor.HueValue), Int32Value.ToInt32(ClrType.HslColor.SatValue), Int32Value.ToInt32(ClrType.HslColor.LumValue), 1.0);
		}
		if (ClrType.PresetColor != null)
		{
			return RgbFromPreset(ClrType.PresetColor);
		}
		if (ClrType.RgbColorModelHex != null)
		{
			uint num = (uint)int.Parse((string)ClrType.RgbColorModelHex.Val, NumberStyles.AllowHexSpecifier);
			return (((byte)num | 0xFFFFFF00u) << 8 | (byte)((ushort)num >> 8)) << 8 | (byte)(num >> 16);
		}
		if (ClrType.RgbColorModelPercentage != null)
		{
			return RgbFromSCRGB(ClrType.RgbColorModelPercentage);
		}
		if (ClrType.SchemeColor != null)
		{
			return ParseSchemeColor(Xlsx, ClrType.SchemeColor);
		}
		if (ClrType.SystemColor != null)
		{
			return GetSysColor(Convert.ToInt32(ClrType.SystemColor.Val));
		}
		return Xlsx.MySheet.clBackColor;
	}

	/// <summary>
	/// Maps a spreadsheet theme index to a child of the theme's color scheme, with indices 0 and 1
	/// exchanged and 2 and 3 exchanged; index 4 and above map unchanged. Example: theme 0 reads
	/// child 1, and theme 2 reads child 3. Without a color scheme the sheet's background color is
	/// returned.
	/// </summary>
	internal static uint GetThemeColor(Xlsx Xlsx, int nThemeIndex)
	{
		int index = 0;
		A.Theme value = Xlsx.XlsxDoc.WorkbookPart.ThemePart.Theme;
		if (value.ThemeElements.ColorScheme != null)
		{
			switch (nThemeIndex)
			{
			default:
				index = nThemeIndex;
				break;
			case 1:
				index = 0;
				break;
			case 0:
				index = 1;
				break;
			case 3:
				index = 2;
				break;
			case 2:
				index = 3;
				break;
			}
			return ParseXlsxColor2(Xlsx, (A.Color2Type)value.ThemeElements.ColorScheme.ChildElements[index]);
		}
		return Xlsx.MySheet.clBackColor;
	}

	/// <summary>
	/// Groups border styles into pen style numbers. Thin, medium, thick and double share 0; dashed
	/// and medium dashed give 1; dotted gives 2; the dash-dot family gives 3; hair and the
	/// dash-dot-dot family give 4; every other style gives 5.
	/// </summary>
	internal static int PenStyleFromBorderStyle(BorderStyleValues CellBorderStyle)
	{
		switch (CellBorderStyle)
		{
		case BorderStyleValues.Thin:
		case BorderStyleValues.Medium:
		case BorderStyleValues.Thick:
		case BorderStyleValues.Double:
			return 0;
		case BorderStyleValues.Dashed:
		case BorderStyleValues.MediumDashed:
			return 1;
		case BorderStyleValues.Dotted:
			return 2;
		case BorderStyleValues.Hair:
		case BorderStyleValues.DashDotDot:
		case BorderStyleValues.MediumDashDotDot:
			return 4;
		case BorderStyleValues.DashDot:
		case BorderStyleValues.MediumDashDot:
		case BorderStyleValues.SlantDashDot:
			return 3;
		default:
			return 5;
		}
	}

	/// <summary>
	/// Draws each table in a fixed order: all background layers first (whole table, first and
	/// second column stripes, first and second row stripes, first column, last column, header row,
	/// totals row), then the border layers. Any step that returns something other than 1 stops
	/// everything and that code is returned; with no tables the result is 1.
	/// </summary>
	internal unsafe static int XLSDrawSheetTables(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch)
	{
		if (MySheet.SortedTables.Count > 0)
		{
			for (int num = 0; num < MySheet.SortedTables.Count; num++)
			{
				MyXlsxObject myXlsxObject = MySheet.SortedTables[num];
				_ = (Table)myXlsxObject.Element;
				int result = XLSDrawWholeTableBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawFirstColumnStripesBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawSecondColumnStripesBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawFirstRowStripesBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawSecondRowStripesBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawFirstColumnBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawLastColumnBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawTableHeaderBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawTableTotalsRowBackground(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawWholeTableBorder(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawFirstRowStripesBorder(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawSecondRowStripesBorder(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawTableHeaderBorder(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
				result = XLSDrawTableTotalsRowBorder(Xlsx, MySheet, engineDispatch, myXlsxObject);
				if (1 != result)
				{
					return result;
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Computes a cell's rectangle in pixels relative to the sheet's first row and column. y sums
	/// the heights of rows from RowFirst up to, but not including, nRowIndex, and x sums column
	/// widths the same way. The size is that one cell's height and width. Example: RowFirst 1 and
	/// 20 px rows put row 4 at y = 60.
	/// </summary>
	internal unsafe static void GetDimensionsByRowCol(Xlsx Xlsx, MyWorksheet MySheet, int nRowIndex, short nColIndex, _XLSXRECT* prcDimensions)
	{
		L_MemorySet(prcDimensions, 0, 32u);
		int num = (int)MySheet.MySheetBounds.TotalSheetBounds.RowFirst;
		if (num < nRowIndex)
		{
			do
			{
				prcDimensions->y = GetRowHeight(Xlsx, MySheet, (uint)num) + prcDimensions->y;
				num++;
			}
			while (num < nRowIndex);
		}
		num = MySheet.MySheetBounds.TotalSheetBounds.ColFirst;
		int num2 = nColIndex;
		if (num < num2)
		{
			do
			{
				prcDimensions->x = GetColumnWidth(Xlsx, MySheet, (uint)num) + prcDimensions->x;
				num++;
			}
			while (num < num2);
		}
		prcDimensions->height = GetRowHeight(Xlsx, MySheet, (uint)nRowIndex);
		prcDimensions->width = GetColumnWidth(Xlsx, MySheet, (uint)nColIndex);
	}

	/// <summary>
	/// Computes the rectangle of a two-cell anchored drawing. The origin is the top-left of its
	/// from cell plus the from offsets. The size spans the from..to rows and columns, minus the
	/// last cell's full size and the from offset, plus the to offset. Offsets are in EMUs (914,400
	/// per inch) and are converted to pixels at the option resolution.
	/// </summary>
	internal unsafe static void GetDimensionsByRowCol(Xlsx Xlsx, MyWorksheet MySheet, Xdr.TwoCellAnchor TwoCell, _XLSXRECT* prcDimensions)
	{
		L_MemorySet(prcDimensions, 0, 32u);
		short num = (short)(Convert.ToInt16(TwoCell.FromMarker.RowId.Text) + 1);
		short num2 = (short)(Convert.ToInt16(TwoCell.FromMarker.ColumnId.Text) + 1);
		short num3 = (short)(Convert.ToInt16(TwoCell.ToMarker.RowId.Text) + 1);
		short num4 = (short)(Convert.ToInt16(TwoCell.ToMarker.ColumnId.Text) + 1);
		double num5 = (int)((uint)(Convert.ToInt32(TwoCell.FromMarker.ColumnOffset.InnerText) * (int)Xlsx.Options.uXResolution) / 914400.0 + 0.5);
		double num6 = (int)((uint)(Convert.ToInt32(TwoCell.ToMarker.ColumnOffset.InnerText) * (int)Xlsx.Options.uXResolution) / 914400.0 + 0.5);
		double num7 = (int)((uint)(Convert.ToInt32(TwoCell.FromMarker.RowOffset.InnerText) * (int)Xlsx.Options.uYResolution) / 914400.0 + 0.5);
		double num8 = (int)((uint)(Convert.ToInt32(TwoCell.ToMarker.RowOffset.InnerText) * (int)Xlsx.Options.uYResolution) / 914400.0 + 0.5);
		int num9 = (int)MySheet.MySheetBounds.TotalSheetBounds.RowFirst;
		int num10 = num;
		if (num9 < num10)
		{
			do
			{
				prcDimensions->y = GetRowHeight(Xlsx, MySheet, (uint)num9) + prcDimensions->y;
				num9++;
			}
			while (num9 < num10);
		}
		num9 = MySheet.MySheetBounds.TotalSheetBounds.ColFirst;
		int num11 = num2;
		if (num9 < num11)
		{
			do
			{
				prcDimensions->x = GetColumnWidth(Xlsx, MySheet, (uint)num9) + prcDimensions->x;
				num9++;
			}
			while (num9 < num11);
		}
		num9 = num;
		int num12 = num3;
		if (num9 <= num12)
		{
			do
			{
				prcDimensions->height = GetRowHeight(Xlsx, MySheet, (uint)num9) + prcDimensions->height;
				num9++;
			}
			while (num9 <= num12);
		}
		num9 = num2;
		int num13 = num4;
		if (num9 <= num13)
		{
			do
			{
				prcDimensions->width = GetColumnWidth(Xlsx, MySheet, (uint)num9) + prcDimensions->width;
				num9++;
			}
			while (num9 <= num13);
		}
		// Example: rows 2..4 at 20 px sum to 60. With a from offset of 5 px and a to offset of 10
		// px, the height is 60 - (20 + 5 - 10) = 45, which is two full rows less 5 plus 10.
		prcDimensions->height = prcDimensions->height - (GetRowHeight(Xlsx, MySheet, (uint)num3) + num7 - num8);
		prcDimensions->width = prcDimensions->width - (GetColumnWidth(Xlsx, MySheet, (uint)num4) + num5 - num6);
		prcDimensions->x = prcDimensions->x + num5;
		prcDimensions->y = num7 + prcDimensions->y;
	}

	/// <summary>
	/// Computes only the top-left of a one-cell anchor: the from cell's position relative to the
	/// sheet's first row and column, plus its column and row offsets in pixels. The width and
	/// height fields are not written.
	/// </summary>
	internal unsafe static void GetPositionByRowCol(Xlsx Xlsx, MyWorksheet MySheet, Xdr.OneCellAnchor OneCell, _XLSXRECT* prcDimensions)
	{
		L_MemorySet(prcDimensions, 0, 32u);
		short num = (short)(Convert.ToInt16(OneCell.FromMarker.RowId.Text) + 1);
		short num2 = (short)(Convert.ToInt16(OneCell.FromMarker.ColumnId.Text) + 1);
		double num3 = (int)((uint)(Convert.ToInt32(OneCell.FromMarker.ColumnOffset.InnerText) * (int)Xlsx.Options.uXResolution) / 914400.0 + 0.5);
		double num4 = (int)((uint)(Convert.ToInt32(OneCell.FromMarker.RowOffset.InnerText) * (int)Xlsx.Options.uYResolution) / 914400.0 + 0.5);
		int num5 = (int)MySheet.MySheetBounds.TotalSheetBounds.RowFirst;
		int num6 = num;
		if (num5 < num6)
		{
			do
			{
				prcDimensions->y = GetRowHeight(Xlsx, MySheet, (uint)num5) + prcDimensions->y;
				num5++;
			}
			while (num5 < num6);
		}
		num5 = MySheet.MySheetBounds.TotalSheetBounds.ColFirst;
		int num7 = num2;
		if (num5 < num7)
		{
			do
			{
				prcDimensions->x = GetColumnWidth(Xlsx, MySheet, (uint)num5) + prcDimensions->x;
				num5++;
			}
			while (num5 < num7);
		}
		prcDimensions->x = prcDimensions->x + num3;
		prcDimensions->y = prcDimensions->y + num4;
	}

	/// <summary>
	/// Finds the table's style by name among the workbook's tableStyles. If found, it returns the
	/// dxf referenced by the element of the requested type, or null when the style has no such
	/// element. Only when the workbook has no style of that name are the PredefinedTableStyles
	/// stylesheets searched, each one matched by its first style's name. Returns null when the
	/// table names no style or nothing matches.
	/// </summary>
	internal static DifferentialFormat GetTableDxf(Xlsx Xlsx, Table SheetTable, TableStyleValues tableStyleValue)
	{
		Stylesheet stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
		DifferentialFormat result = null;
		if (SheetTable.TableStyleInfo != null && SheetTable.TableStyleInfo.Name != null)
		{
			TableStyle tableStyle = (TableStyle)stylesheet.TableStyles.FirstChild;
			while (tableStyle != null && SheetTable.TableStyleInfo.Name.InnerText != tableStyle.Name.InnerText)
			{
				tableStyle = (TableStyle)tableStyle.NextSibling();
			}
			if (tableStyle != null)
			{
				TableStyleElement tableStyleElement = tableStyle.GetFirstChild<TableStyleElement>();
				while (tableStyleElement != null && tableStyleElement.Type.Value != tableStyleValue)
				{
					tableStyleElement = (TableStyleElement)tableStyleElement.NextSibling();
				}
				if (tableStyleElement != null)
				{
					result = (DifferentialFormat)stylesheet.DifferentialFormats.ChildElements[(int)UInt32Value.ToUInt32(tableStyleElement.FormatId)];
				}
				return result;
			}
			for (int num = 0; num < PredefinedTableStyles.predefinedStylesheet.Length; num++)
			{
				TableStyle tableStyle2 = (TableStyle)PredefinedTableStyles.predefinedStylesheet[num].TableStyles.FirstChild;
				if (tableStyle2 != null && SheetTable.TableStyleInfo.Name.InnerText == tableStyle2.Name.InnerText)
				{
					TableStyleElement tableStyleElement2 = tableStyle2.GetFirstChild<TableStyleElement>();
					while (tableStyleElement2 != null && tableStyleElement2.Type.Value != tableStyleValue)
					{
						tableStyleElement2 = (TableStyleElement)tableStyleElement2.NextSibling();
					}
					if (tableStyleElement2 != null)
					{
						result = (DifferentialFormat)PredefinedTableStyles.predefinedStylesheet[num].DifferentialFormats.ChildElements[(int)UInt32Value.ToUInt32(tableStyleElement2.FormatId)];
					}
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Draws every anchored drawing in SortedShapes, one element per anchor, chosen in the order
	/// shape, connection shape, group, picture. The transform state on Xlsx (scale, accumulated
	/// offsets and rotation, parent origin and center) is reset before each anchor, so a group's
	/// transform does not carry over into the next drawing. The loop stops at the first drawing
	/// call that fails.
	/// </summary>
	internal unsafe static int XLSXDrawSheetODraw(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch)
	{
		Xdr.Shape value = null;
		Xdr.Picture value2 = null;
		Xdr.ConnectionShape value3 = null;
		Xdr.GroupShape value4 = null;
		if (MySheet.SortedShapes.Count > 0)
		{
			for (int num = 0; num < MySheet.SortedShapes.Count; num++)
			{
				Xlsx.dScaleFactorX = 1.0;
				Xlsx.dScaleFactorY = 1.0;
				Xlsx.dAccumOffsetY = 0.0;
				Xlsx.dAccumOffsetX = 0.0;
				Xlsx.dAccumRotation = 0.0;
				Xlsx.ParentOrigin.x = 0L;
				Xlsx.ParentOrigin.y = 0L;
				Xlsx.ParentCenter.x = 0L;
				Xlsx.ParentCenter.y = 0L;
				OpenXmlElement element = MySheet.SortedShapes[num].Element;
				Xdr.TwoCellAnchor twoCellAnchor = element as Xdr.TwoCellAnchor;
				Xdr.OneCellAnchor oneCellAnchor = element as Xdr.OneCellAnchor;
				if (twoCellAnchor != null)
				{
					value = twoCellAnchor.GetFirstChild<Xdr.Shape>();
					value2 = twoCellAnchor.GetFirstChild<Xdr.Picture>();
					value3 = twoCellAnchor.GetFirstChild<Xdr.ConnectionShape>();
					value4 = twoCellAnchor.GetFirstChild<Xdr.GroupShape>();
				}
				else if (oneCellAnchor != null)
				{
					value = oneCellAnchor.GetFirstChild<Xdr.Shape>();
					value2 = oneCellAnchor.GetFirstChild<Xdr.Picture>();
					value3 = oneCellAnchor.GetFirstChild<Xdr.ConnectionShape>();
					value4 = oneCellAnchor.GetFirstChild<Xdr.GroupShape>();
				}
				// A shape and a connection shape both go through XLSXDrawSPContainerODraw; a
				// picture counts as failed only when XLSXDrawImage returns a negative result.
				if (value != null)
				{
					if (XLSXDrawSPContainerODraw(Xlsx, MySheet, engineDispatch, value) != 1)
					{
						return 1;
					}
				}
				else if (value3 != null)
				{
					if (XLSXDrawSPContainerODraw(Xlsx, MySheet, engineDispatch, value3) != 1)
					{
						return 1;
					}
				}
				else if (value4 != null)
				{
					if (XLSXDrawSPGRContainerODraw(Xlsx, MySheet, engineDispatch, value4) != 1)
					{
						return 1;
					}
				}
				else if (value2 != null && XLSXDrawImage(Xlsx, engineDispatch, value2) < 0)
				{
					return 1;
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Turns a DrawingML preset pattern into a hatched brush (style 2) with foreground and
	/// background colors and a hatch index. Horizontal patterns and trellis give 0, vertical
	/// patterns 1, upward diagonals 2, downward diagonals 3, grids and cross 4, and diagonal cross
	/// 5; every other preset falls back to 0.
	/// </summary>
	internal unsafe static void DrawingPatternToBrush(Xlsx Xlsx, A.PatternFill PatFill, _MYXLSXBRUSH* pMyXlsxBrush)
	{
		pMyXlsxBrush->clrBack = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.BackgroundColor>());
		switch (PatFill.Preset.Value)
		{
		case A.PresetPatternValues.LightHorizontal:
		case A.PresetPatternValues.DarkHorizontal:
		case A.PresetPatternValues.Trellis:
			pMyXlsxBrush->nStyle = 2;
			pMyXlsxBrush->clrColor = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.ForegroundColor>());
			pMyXlsxBrush->nHatch = 0;
			break;
		case A.PresetPatternValues.LightVertical:
		case A.PresetPatternValues.DarkVertical:
		case A.PresetPatternValues.DashedVertical:
			pMyXlsxBrush->nStyle = 2;
			pMyXlsxBrush->clrColor = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.ForegroundColor>());
			pMyXlsxBrush->nHatch = 1;
			break;
		case A.PresetPatternValues.Cross:
		case A.PresetPatternValues.SmallGrid:
		case A.PresetPatternValues.LargeGrid:
		case A.PresetPatternValues.DotGrid:
			pMyXlsxBrush->nStyle = 2;
			pMyXlsxBrush->clrColor = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.ForegroundColor>());
			pMyXlsxBrush->nHatch = 4;
			break;
		case A.PresetPatternValues.LightDownwardDiagonal:
		case A.PresetPatternValues.DarkDownwardDiagonal:
		case A.PresetPatternValues.DashedDownwardDiagonal:
			pMyXlsxBrush->nStyle = 2;
			pMyXlsxBrush->clrColor = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.ForegroundColor>());
			pMyXlsxBrush->nHatch = 3;
			break;
		case A.PresetPatternValues.LightUpwardDiagonal:
		case A.PresetPatternValues.DarkUpwardDiagonal:
		case A.PresetPatternValues.DashedUpwardDiagonal:
			pMyXlsxBrush->nStyle = 2;
			pMyXlsxBrush->clrColor = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.ForegroundColor>());
			pMyXlsxBrush->nHatch = 2;
			break;
		case A.PresetPatternValues.DiagonalCross:
			pMyXlsxBrush->nStyle = 2;
			pMyXlsxBrush->clrColor = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.ForegroundColor>());
			pMyXlsxBrush->nHatch = 5;
			break;
		default:
			pMyXlsxBrush->nStyle = 2;
			pMyXlsxBrush->clrColor = ParseDrawingXlsxColor(Xlsx, PatFill.GetFirstChild<A.ForegroundColor>());
			pMyXlsxBrush->nHatch = 0;
			break;
		}
	}

	/// <summary>
	/// Without a patternType, the fill is solid in the foreground color, else in the background
	/// color, else there is no brush (style 1). A solid pattern uses the foreground color, and none
	/// gives style 1 with color 0. Other patterns become hatched brushes with a background color
	/// and a hatch index; a pattern not listed in the switch sets only clrBack and leaves the style
	/// and color as they were.
	/// </summary>
	internal unsafe static void SpreadSheetPatternToBrush(Xlsx Xlsx, PatternFill PatFill, _MYXLSXBRUSH* pMyXlsxBrush)
	{
		if (PatFill.PatternType == null)
		{
			if (PatFill.ForegroundColor != null)
			{
				pMyXlsxBrush->nStyle = 0;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.ForegroundColor);
			}
			else if (PatFill.BackgroundColor != null)
			{
				pMyXlsxBrush->nStyle = 0;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.BackgroundColor);
			}
			else
			{
				pMyXlsxBrush->nStyle = 1;
			}
		}
		else if (PatFill.PatternType.Value == PatternValues.Solid)
		{
			pMyXlsxBrush->nStyle = 0;
			pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<ForegroundColor>());
		}
		else if (PatFill.PatternType.Value == PatternValues.None)
		{
			pMyXlsxBrush->nStyle = 1;
			pMyXlsxBrush->clrColor = 0;
		}
		else
		{
			pMyXlsxBrush->clrBack = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<BackgroundColor>());
			switch (PatFill.PatternType.Value)
			{
			case PatternValues.MediumGray:
			case PatternValues.DarkGrid:
			case PatternValues.LightGrid:
				pMyXlsxBrush->nStyle = 2;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<ForegroundColor>());
				pMyXlsxBrush->nHatch = 4;
				break;
			case PatternValues.DarkGray:
			case PatternValues.LightGray:
			case PatternValues.DarkVertical:
			case PatternValues.LightVertical:
			case PatternValues.Gray0625:
				pMyXlsxBrush->nStyle = 2;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<ForegroundColor>());
				pMyXlsxBrush->nHatch = 1;
				break;
			case PatternValues.DarkHorizontal:
			case PatternValues.DarkTrellis:
			case PatternValues.LightHorizontal:
				pMyXlsxBrush->nStyle = 2;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<ForegroundColor>());
				pMyXlsxBrush->nHatch = 0;
				break;
			case PatternValues.DarkDown:
			case PatternValues.LightDown:
				pMyXlsxBrush->nStyle = 2;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<ForegroundColor>());
				pMyXlsxBrush->nHatch = 3;
				break;
			case PatternValues.DarkUp:
			case PatternValues.LightUp:
			case PatternValues.Gray125:
				pMyXlsxBrush->nStyle = 2;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<ForegroundColor>());
				pMyXlsxBrush->nHatch = 2;
				break;
			case PatternValues.LightTrellis:
				pMyXlsxBrush->nStyle = 2;
				pMyXlsxBrush->clrColor = ParseXlsxColor(Xlsx, PatFill.GetFirstChild<ForegroundColor>());
				pMyXlsxBrush->nHatch = 5;
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Chooses the shape's fill in priority order: an explicit noFill, then solid, pattern and
	/// gradient fills, then the style's fillRef (only with a preset geometry that is not an arc).
	/// Anything else gives no brush (style 1).
	/// </summary>
	internal unsafe static void ShapeFillToBrush(Xlsx Xlsx, OpenXmlCompositeElement Sp, _MYXLSXBRUSH* pMyXlsxBrush)
	{
		Xdr.ShapeProperties firstChild = Sp.GetFirstChild<Xdr.ShapeProperties>();
		A.SolidFill solidFill = firstChild.GetFirstChild<A.SolidFill>();
		A.GradientFill gradientFill = firstChild.GetFirstChild<A.GradientFill>();
		A.PatternFill patternFill = firstChild.GetFirstChild<A.PatternFill>();
		A.NoFill noFill = firstChild.GetFirstChild<A.NoFill>();
		Xdr.ShapeStyle firstChild2 = Sp.GetFirstChild<Xdr.ShapeStyle>();
		A.PresetGeometry presetGeometry = firstChild.GetFirstChild<A.PresetGeometry>();
		if (noFill != null)
		{
			pMyXlsxBrush->nStyle = 1;
		}
		else if (solidFill != null)
		{
			ParseSolidFill(Xlsx, solidFill, pMyXlsxBrush);
		}
		else if (patternFill != null)
		{
			DrawingPatternToBrush(Xlsx, patternFill, pMyXlsxBrush);
		}
		else if (gradientFill != null)
		{
			ParseGradientFill(Xlsx, gradientFill, pMyXlsxBrush);
		}
		else if (firstChild2 != null && firstChild2.FillReference != null && presetGeometry != null && presetGeometry.Preset.Value != A.ShapeTypeValues.Arc)
		{
			ParseFillReference(Xlsx, firstChild2.FillReference, pMyXlsxBrush);
		}
		else
		{
			pMyXlsxBrush->nStyle = 1;
		}
	}

	/// <summary>
	/// Sets a solid brush (style 0) first; when none of the six color kinds is present, the color
	/// is left unchanged. Hex colors get the same red-in-low-byte order as in
	/// ParseDrawingXlsxColor.
	/// </summary>
	internal unsafe static void ParseSolidFill(Xlsx Xlsx, A.SolidFill SolidFilling, _MYXLSXBRUSH* pMyXlsxBrush)
	{
		pMyXlsxBrush->nStyle = 0;
		if (SolidFilling.HslColor != null)
		{
			pMyXlsxBrush->clrColor = FromHSLA(Int32Value.ToInt32(SolidFilling.HslColor.HueValue), Int32Value.ToInt32(SolidFilling.HslColor.SatValue), Int32Value.ToInt32(SolidFilling.HslColor.LumValue), 1.0);
		}
		else if (SolidFilling.PresetColor != null)
		{
			pMyXlsxBrush->clrColor = RgbFromPreset(SolidFilling.PresetColor);
		}
		else if (SolidFilling.RgbColorModelHex != null)
		{
			uint num = (uint)int.Parse(SolidFilling.RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
			pMyXlsxBrush->clrColor = ((((byte)num | 0xFFFFFF00u) << 8 | (byte)((ushort)num >> 8)) << 8 | (byte)(num >> 16));
		}
		else if (SolidFilling.RgbColorModelPercentage != null)
		{
			pMyXlsxBrush->clrColor = RgbFromSCRGB(SolidFilling.RgbColorModelPercentage);
		}
		else if (SolidFilling.SchemeColor != null)
		{
			pMyXlsxBrush->clrColor = ParseSchemeColor(Xlsx, SolidFilling.SchemeColor);
		}
		else if (SolidFilling.SystemColor != null)
		{
			pMyXlsxBrush->clrColor = GetSysColor(Convert.ToInt32(SolidFilling.SystemColor.Val));
		}
	}

	/// <summary>
	/// Makes a solid brush from the color of a style-matrix fillRef, checking the color kinds in
	/// the same order as ParseSolidFill. With no color child, only the style is set.
	/// </summary>
	internal unsafe static void ParseFillReference(Xlsx Xlsx, A.FillReference FillRef, _MYXLSXBRUSH* pMyXlsxBrush)
	{
		pMyXlsxBrush->nStyle = 0;
		if (FillRef.HslColor != null)
		{
			pMyXlsxBrush->clrColor = FromHSLA(Int32Value.ToInt32(((A.StyleMatrixReferenceType)FillRef).HslColor.HueValue), Int32Value.ToInt32(((A.StyleMatrixReferenceType)FillRef).HslColor.SatValue), Int32Value.ToInt32(((A.StyleMatrixReferenceType)FillRef).HslColor.LumValue), 1.0);
		}
		else if (FillRef.PresetColor != null)
		{
			pMyXlsxBrush->clrColor = RgbFromPreset(((A.StyleMatrixReferenceType)FillRef).PresetColor);
		}
		else if (FillRef.RgbColorModelHex != null)
		{
			pMyXlsxBrush->clrColor = (uint)int.Parse(((A.StyleMatrixReferenceType)FillRef).RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
		}
		else if (FillRef.RgbColorModelPercentage != null)
		{
			pMyXlsxBrush->clrColor = RgbFromSCRGB(((A.StyleMatrixReferenceType)FillRef).RgbColorModelPercentage);
		}
		else if (FillRef.SchemeColor != null)
		{
			pMyXlsxBrush->clrColor = ParseSchemeColor(Xlsx, ((A.StyleMatrixReferenceType)FillRef).SchemeColor);
		}
		else if (FillRef.SystemColor != null)
		{
			pMyXlsxBrush->clrColor = GetSysColor(Convert.ToInt32(((A.StyleMatrixReferenceType)FillRef).SystemColor.Val));
		}
	}

	/// <summary>
	/// Returns the color of a lnRef, checking the kinds in the same order; with no color child it
	/// returns GetSysColor(8).
	/// </summary>
	internal static uint ParseLineReference(Xlsx Xlsx, A.LineReference LineRef)
	{
		if (LineRef.HslColor != null)
		{
			return FromHSLA(Int32Value.ToInt32(((A.StyleMatrixReferenceType)LineRef).HslColor.HueValue), Int32Value.ToInt32(((A.StyleMatrixReferenceType)LineRef).HslColor.SatValue), Int32Value.ToInt32(((A.StyleMatrixReferenceType)LineRef).HslColor.LumValue), 1.0);
		}
		if (LineRef.PresetColor != null)
		{
			return RgbFromPreset(((A.StyleMatrixReferenceType)LineRef).PresetColor);
		}
		if (LineRef.RgbColorModelHex != null)
		{
			return (uint)int.Parse(((A.StyleMatrixReferenceType)LineRef).RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
		}
		if (LineRef.RgbColorModelPercentage != null)
		{
			return RgbFromSCRGB(((A.StyleMatrixReferenceType)LineRef).RgbColorModelPercentage);
		}
		if (LineRef.SchemeColor != null)
		{
			return ParseSchemeColor(Xlsx, ((A.StyleMatrixReferenceType)LineRef).SchemeColor);
		}
		if (LineRef.SystemColor != null)
		{
			return GetSysColor(Convert.ToInt32(((A.StyleMatrixReferenceType)LineRef).SystemColor.Val));
		}
		return GetSysColor(8);
	}

	/// <summary>
	/// A gradient becomes a solid brush in the color of its first stop; with no stops the brush
	/// gets style 1.
	/// </summary>
	internal unsafe static void ParseGradientFill(Xlsx Xlsx, A.GradientFill GradFilling, _MYXLSXBRUSH* pMyXlsxBrush)
	{
		A.GradientStop firstChild = GradFilling.GradientStopList.GetFirstChild<A.GradientStop>();
		if (firstChild != null)
		{
			pMyXlsxBrush->nStyle = 0;
			if (firstChild.HslColor != null)
			{
				pMyXlsxBrush->clrColor = FromHSLA(Int32Value.ToInt32(firstChild.HslColor.HueValue), Int32Value.ToInt32(firstChild.HslColor.SatValue), Int32Value.ToInt32(firstChild.HslColor.LumValue), 1.0);
			}
			else if (firstChild.PresetColor != null)
			{
				pMyXlsxBrush->clrColor = RgbFromPreset(firstChild.PresetColor);
			}
			else if (firstChild.RgbColorModelHex != null)
			{
				pMyXlsxBrush->clrColor = (uint)int.Parse(firstChild.RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
			}
			else if (firstChild.RgbColorModelPercentage != null)
			{
				pMyXlsxBrush->clrColor = RgbFromSCRGB(firstChild.RgbColorModelPercentage);
			}
			else if (firstChild.SchemeColor != null)
			{
				pMyXlsxBrush->clrColor = ParseSchemeColor(Xlsx, firstChild.SchemeColor);
			}
			else if (firstChild.SystemColor != null)
			{
				pMyXlsxBrush->clrColor = GetSysColor(Convert.ToInt32(firstChild.SystemColor.Val));
			}
		}
		else
		{
			pMyXlsxBrush->nStyle = 1;
		}
	}

	/// <summary>
	/// Converts HSL to RGB, working on H, S and L as fractions of 1. num5 is the largest channel
	/// and num7 the smallest, and H*6 selects one of six hue sectors in which one channel moves
	/// between them. The result has red in the low byte and 0xFF in the top byte. Example H 0, S 1,
	/// L 0.5: max 1, min 0, sector 0 gives red 1, green 0, blue 0, so 0xFF0000FF.
	/// </summary>
	internal static uint FromHSLA(double H, double S, double L, double A)
	{
		double num = L;
		double num2 = L;
		double num3 = L;
		double num5;
		if (L <= 0.5)
		{
			num5 = (S + 1.0) * L;
		}
		else
		{
			num5 = S + L - S * L;
		}
		// When num5 is 0 (L of 0), all three channels stay equal to L.
		if (num5 > 0.0)
		{
			double num7 = L + L - num5;
			H *= 6.0;
			int num8 = (int)H;
			double num10 = (num5 - num7) / num5 * num5 * (H - (double)num8);
			double num11 = num10 + num7;
			double num12 = num5 - num10;
			switch (num8)
			{
			case 0:
				num = num5;
				num2 = num11;
				num3 = num7;
				break;
			case 1:
				num = num12;
				num2 = num5;
				num3 = num7;
				break;
			case 2:
				num = num7;
				num2 = num5;
				num3 = num11;
				break;
			case 3:
				num = num7;
				num2 = num12;
				num3 = num5;
				break;
			case 4:
				num = num11;
				num2 = num7;
				num3 = num5;
				break;
			case 5:
				num = num5;
				num2 = num7;
				num3 = num12;
				break;
			}
		}
		uint num13 = ((byte)((uint)(num3 * 255.0) & 0xFFu) | 0xFFFFFF00u) << 8;
		uint num14 = ((byte)((uint)(num2 * 255.0) & 0xFFu) | num13) << 8;
		return (byte)((uint)(num * 255.0) & 0xFFu) | num14;
	}

	/// <summary>
	/// Splits a color with red in the low byte into H, S and L fractions. L is the mean of the
	/// largest and smallest channels. S divides their difference by their sum when L ≤ 0.5, and by
	/// 2 - max - min otherwise. H depends on which channel is largest and which smallest, divided
	/// by 6. Example 0x00FF00 (green): max 1, min 0, L 0.5, S 1, green largest with blue smallest
	/// gives 1 + 1 = 2, so H = 1/3. A gray input leaves H and S at 0.
	/// </summary>
	internal unsafe static void RGB2HSL(uint rgb, double* pH, double* pS, double* pL)
	{
		double num = (byte)rgb / 255.0;
		double num2 = (byte)((ushort)rgb >> 8) / 255.0;
		double num3 = (byte)(rgb >> 16) / 255.0;
		*pH = 0.0;
		*pS = 0.0;
		*pL = 0.0;
		double num4 = ((num > num2) ? num : num2);
		double num5 = ((num4 > num3) ? num4 : num3);
		double num6 = ((num < num2) ? num : num2);
		double num7 = ((num6 < num3) ? num6 : num3);
		double num8 = num7 + num5;
		double num9 = num8 * 0.5;
		*pL = num9;
		if (!(num9 <= 0.0))
		{
			double num10 = num5 - num7;
			*pS = num10;
			if (num10 > 0.0)
			{
				double num12;
				if (*pL <= 0.5)
				{
					num12 = num8;
				}
				else
				{
					num12 = 2.0 - num5 - num7;
				}
				*pS = num10 / num12;
				double num13 = (num5 - num) / num10;
				double num14 = (num5 - num2) / num10;
				double num15 = (num5 - num3) / num10;
				double num16;
				if (num == num5)
				{
					if (num2 == num7)
					{
						num16 = num15 + 5.0;
					}
					else
					{
						num16 = 1.0 - num14;
					}
				}
				else if (num2 == num5)
				{
					if (num3 == num7)
					{
						num16 = num13 + 1.0;
					}
					else
					{
						num16 = 3.0 - num15;
					}
				}
				else
				{
					if (num == num7)
					{
						num16 = num14 + 3.0;
					}
					else
					{
						num16 = 5.0 - num13;
					}
				}
				*pH = num16;
				*pH = *pH / 6.0;
			}
		}
	}

	/// <summary>
	/// Percentage components are in thousandths of a percent (100000 = 100%) and scale to 0..255
	/// with truncation, so 50000 gives 127. The result is packed with red in the low byte and 0xFF
	/// on top.
	/// </summary>
	internal static uint RgbFromSCRGB(A.RgbColorModelPercentage pSCRGB)
	{
		int num = Int32Value.ToInt32(pSCRGB.RedPortion) * 255 / 100000;
		int num2 = Int32Value.ToInt32(pSCRGB.GreenPortion) * 255 / 100000;
		return (((byte)(Int32Value.ToInt32(pSCRGB.BluePortion) * 255 / 100000) | 0xFFFFFF00u) << 8 | (byte)num2) << 8 | (byte)num;
	}

	/// <summary>
	/// Reads one theme color-scheme entry, checking HSL, preset, hex, percentage and system in that
	/// order. Hex is reordered to put red in the low byte, and a system color is taken from its
	/// lastClr hex value. An entry with none of these gives 4278190080 (0xFF000000).
	/// </summary>
	internal static uint ParseXlsxColor2(Xlsx Xlsx, A.Color2Type Clr2Type)
	{
		if (Clr2Type.HslColor != null)
		{
			return FromHSLA(Int32Value.ToInt32(Clr2Type.HslColor.HueValue), Int32Value.ToInt32(Clr2Type.HslColor.SatValue), Int32Value.ToInt32(Clr2Type.HslColor.LumValue), 1.0);
		}
		if (Clr2Type.PresetColor != null)
		{
			return RgbFromPreset(Clr2Type.PresetColor);
		}
		if (Clr2Type.RgbColorModelHex != null)
		{
			uint num = (uint)int.Parse(Clr2Type.RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
			return (((byte)num | 0xFFFFFF00u) << 8 | (byte)((ushort)num >> 8)) << 8 | (byte)(num >> 16);
		}
		if (Clr2Type.RgbColorModelPercentage != null)
		{
			return RgbFromSCRGB(Clr2Type.RgbColorModelPercentage);
		}
		if (Clr2Type.SystemColor != null)
		{
			uint num2 = ((byte)(int.Parse(Clr2Type.SystemColor.LastColor.InnerText, NumberStyles.AllowHexSpecifier) >> 16) | 0xFFFFFF00u) << 8;
			uint num3 = ((byte)((ushort)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, NumberStyles.AllowHexSpecifier) >> 8) | num2) << 8;
			return (byte)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, NumberStyles.AllowHexSpecifier) | num3;
		}
		return 4278190080u;
	}

	/// <summary>
	/// Builds a row-major 3 x 3 matrix that rotates about the shape's center (cx, cy). The angle,
	/// in degrees, is the float at byte 132 of _MYSHAPE and is converted with ×3.142857/180. The
	/// translation terms (1 - cos)·cx + sin·cy and (1 - cos)·cy - sin·cx map the center onto
	/// itself. A zero angle leaves the identity.
	/// </summary>
	internal unsafe static void BuildRotationMatrix(_MYSHAPE* pMyShape, double* Matrix)
	{
		Matrix[0] = 1.0;
		Matrix[1] = 0.0;
		Matrix[2] = 0.0;
		Matrix[3] = 0.0;
		Matrix[4] = 1.0;
		Matrix[5] = 0.0;
		Matrix[6] = 0.0;
		Matrix[7] = 0.0;
		Matrix[8] = 1.0;
		double num = pMyShape->width * 0.5 + pMyShape->x;
		double num2 = pMyShape->height * 0.5 + pMyShape->y;
		if (*(float*)((byte*)pMyShape + 132) != 0f)
		{
			double num3 = (float)(*(float*)((byte*)pMyShape + 132) * 3.142857 / 180.0);
			double num4 = Math.Cos(num3);
			double num5 = Matrix[0] = num4;
			double num6 = Math.Sin(num3);
			Matrix[1] = 0.0 - num6;
			double num7 = 1.0 - num4;
			Matrix[2] = num7 * num + num6 * num2 + 0.0;
			Matrix[3] = num6 + 0.0;
			Matrix[4] = num5;
			Matrix[5] = num7 * num2 - num6 * num + 0.0;
		}
	}

	/// <summary>
	/// Builds a mirror matrix about the shape's center: bFlipV maps y to 2·cy - y, and bFlipH maps
	/// x to 2·cx - x. Example: x 10 and width 100 give cx 60, so 10 and 110 swap places. With
	/// neither flag set, the matrix stays the identity.
	/// </summary>
	internal unsafe static void BuildFlippingMatrix(_MYSHAPE* pMyShape, double* Matrix)
	{
		Matrix[0] = 1.0;
		Matrix[1] = 0.0;
		Matrix[2] = 0.0;
		Matrix[3] = 0.0;
		Matrix[4] = 1.0;
		Matrix[5] = 0.0;
		Matrix[6] = 0.0;
		Matrix[7] = 0.0;
		Matrix[8] = 1.0;
		double num = pMyShape->width * 0.5 + pMyShape->x;
		if (pMyShape->bFlipV != 0)
		{
			double num2 = (pMyShape->height * 0.5 + pMyShape->y) * 2.0;
			Matrix[4] = -1.0;
			Matrix[5] = num2 + 0.0;
		}
		if (pMyShape->bFlipH != 0)
		{
			Matrix[0] = -1.0;
			Matrix[2] = num * 2.0 + 0.0;
		}
	}

	/// <summary>
	/// Applies a picture's blip effects to the bitmap in this order: luminance (brightness and
	/// contrast), grayscale, then bi-level. Brightness and contrast in -100000..100000 are mapped
	/// to -1000..1000; for example, 50000 gives 150000*2000/200000 - 1000 = 500. A negative status
	/// from the first two stages is returned at once; otherwise the last status, starting at 1, is
	/// returned.
	/// </summary>
	internal unsafe static int SetImageEffects(Xdr.Picture Pict, _BITMAPHANDLE* pBitmap)
	{
		int num2 = 1;
		int num3 = 0;
		A.LuminanceEffect luminanceEffect = Pict.BlipFill.Blip.GetFirstChild<A.LuminanceEffect>();
		A.Grayscale grayscale = Pict.BlipFill.Blip.GetFirstChild<A.Grayscale>();
		A.BiLevel biLevel = Pict.BlipFill.Blip.GetFirstChild<A.BiLevel>();
		int num = 0;
		int num4 = 0;
		if (luminanceEffect != null)
		{
			if (luminanceEffect.Brightness != null)
			{
				num3 = (Int32Value.ToInt32(luminanceEffect.Brightness) + 100000) * 2000 / 200000 - 1000;
				num4 = 1;
			}
			if (luminanceEffect.Contrast != null)
			{
				num = (Int32Value.ToInt32(luminanceEffect.Contrast) + 100000) * 2000 / 200000 - 1000;
			}
			// The brightness/contrast call runs when either value is given; a missing value is
			// passed as 0.
			if (luminanceEffect.Contrast != null || num4 != 0)
			{
				num2 = L_ContBrightIntBitmap(pBitmap, num, num3, 0, 0u);
				if (num2 < 0)
				{
					return num2;
				}
			}
		}
		if (grayscale != null)
		{
			num2 = L_GrayScaleBitmap(pBitmap, 8);
			if (num2 < 0)
			{
				return num2;
			}
		}
		// The bi-level step runs only when L_IsSupportLocked(0) returns 0; otherwise the earlier
		// status is returned unchanged.
		if (biLevel != null && L_IsSupportLocked(0u) == 0)
		{
			num2 = L_AutoBinaryBitmap(pBitmap, 0u);
		}
		return num2;
	}

	/// <summary>
	/// Handles only shape-guide formulas of the form "val N"; for example, "val 50000" returns
	/// 50000. Any other operator returns -1.
	/// </summary>
	internal unsafe static int GetFormulaValue(Xlsx Xlsx, _MYSHAPE* pMyShape, string FormulaString)
	{
		char[] separator = new char[1] { ' ' };
		string[] array = FormulaString.Split(separator);
		if (array[0] == "val")
		{
			int returnValue = Convert.ToInt32(array[1]);
			return returnValue;
		}
		return -1;
	}

	/// <summary>
	/// Adjusts an angle for an ellipse with radii xRadius and yRadius. Whole turns are removed
	/// first (num2 keeps them). Then θ' = atan(xRadius/yRadius · tan θ) is placed back into θ's
	/// quadrant and the turns are restored. Angles of 0, 90, 180 or 270 return the input unchanged.
	/// Example with xRadius 2, yRadius 1: 45° gives atan 2 ≈ 63.4°, and 135° gives atan(-2) ≈
	/// -63.4, +90 = 26.6, +90 for the quadrant ≈ 116.6.
	/// </summary>
	internal static double FixEllipticalArcAngle(double xRadius, double yRadius, double dAngle)
	{
		double num = dAngle;
		double num2 = 0.0;
		if (dAngle < 0.0)
		{
			while (true)
			{
				num += 360.0;
				num2 -= 360.0;
				if (num >= 0.0)
				{
					break;
				}
			}
		}
		if (num >= 360.0)
		{
			do
			{
				num -= 360.0;
				num2 += 360.0;
			}
			while (num >= 360.0);
		}
		if (Math.Abs(num) > 0.0001 && Math.Abs(num - 90.0) > 0.0001 && Math.Abs(num - 180.0) > 0.0001 && Math.Abs(num - 270.0) > 0.0001)
		{
			double num3 = num;
			float num4 = (float)Math.Tan((double)(float)(num * 3.142857 / 180.0));
			num = (float)(Math.Atan(xRadius / yRadius * num4) * 180.0 / 3.142857);
			if (num < 0.0)
			{
				num += 90.0;
			}
			if (num3 > 270.0)
			{
				num += 270.0;
			}
			else if (num3 > 180.0)
			{
				num += 180.0;
			}
			else if (num3 > 90.0)
			{
				num += 90.0;
			}
			num = num2 + num;
		}
		else
		{
			num = dAngle;
		}
		return num;
	}

	/// <summary>
	/// Maps a path x from a coordinate space nPathWidth wide onto the shape's box. Example: 10800
	/// in a 21600-wide path, on a shape at x 100 with width 200, gives 200. The result is truncated
	/// toward zero.
	/// </summary>
	internal unsafe static int MapPathXCoordinate(int xValue, _MYSHAPE* pObject, int nPathWidth)
	{
		return (int)((double)(float)xValue / (double)(float)nPathWidth * pObject->width + pObject->x);
	}

	/// <summary>
	/// Applies the same mapping to y, using nPathHeight and the shape's height and y.
	/// </summary>
	internal unsafe static int MapPathYCoordinate(int yValue, _MYSHAPE* pObject, int nPathHeight)
	{
		return (int)((double)(float)yValue / (double)(float)nPathHeight * pObject->height + pObject->y);
	}
}
