/*
 * Lets native callers probe, measure and render slides of PowerPoint .pptx packages through the
 * Open XML SDK, with P/Invoke bindings to GDI, GDI+, the C runtime and the Ltkrnu.dll imaging
 * functions. IsPptxFile, FixSdkOpenProb and CheckPpxPackages test a file or rewrite it.
 * GetFileInfo reports the slide count and pixel size, and GetPptxImage loads one slide, collects
 * its placeholders and draws it through RenderPptxSlide onto a DC made on the caller's bitmap.
 * Geometry, fills, colours and text styles are resolved from the slide, layout, master and theme
 * parts into native rectangle, brush and run structures, and every EMU length is scaled by the
 * resolutions held in Pptx.Options. The remaining members hold the module's startup and teardown
 * state, the GC handle that carries the load-failure message, and the app-domain cookie reference
 * count.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using System.Windows;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml;
using ColorType = DocumentFormat.OpenXml.Drawing.ColorType;
using ConnectionShape = DocumentFormat.OpenXml.Presentation.ConnectionShape;
using GroupShape = DocumentFormat.OpenXml.Presentation.GroupShape;
using HslColor = DocumentFormat.OpenXml.Drawing.HslColor;
using GroupShapeProperties = DocumentFormat.OpenXml.Presentation.GroupShapeProperties;
using ListStyle = DocumentFormat.OpenXml.Drawing.ListStyle;
using Picture = DocumentFormat.OpenXml.Presentation.Picture;
using Shape = DocumentFormat.OpenXml.Presentation.Shape;
using ShapeProperties = DocumentFormat.OpenXml.Presentation.ShapeProperties;
using ShapeStyle = DocumentFormat.OpenXml.Presentation.ShapeStyle;
using TextListStyleType = DocumentFormat.OpenXml.Presentation.TextListStyleType;

partial class Module1
{
 /// <summary>
 /// FixedAddressValueType keeps each of these statics at one address for the field's lifetime, so
 /// native code can hold pointers into them. UninitializeStarted is flipped from 0 to 1 by
 /// Interlocked.Exchange in DomainUnload, which lets the unload work run only once until
 /// ResetUninitializeStarted sets it back to 0.
 /// </summary>
 [FixedAddressValueType]
 internal static int UninitializeStarted;

 /// <summary>
 /// This field and the other e.Progress.State fields below are each set back to
 /// e.Progress.State.Uninitialized by their matching Reset method.
 /// </summary>
 [FixedAddressValueType]
 internal static e.Progress.State InitializedVtables;

 /// <summary>
 /// Cleared to false by ResetIsDefaultDomain.
 /// </summary>
 [FixedAddressValueType]
 internal static bool IsDefaultDomain;

 [FixedAddressValueType]
 internal static e.Progress.State InitializedNative;

 /// <summary>
 /// DomainUnload does nothing while this is 0; ResetDomainInitialized sets it back to 0.
 /// </summary>
 [FixedAddressValueType]
 internal static int DomainInitialized;

 [FixedAddressValueType]
 internal static e.Progress.State InitializedPerProcess;

 [FixedAddressValueType]
 internal static e.Progress.State InitializedPerAppDomain;

 /// <summary>
 /// Set to 32 by _initatexit_app_domain, together with the begin and end pointers below.
 /// </summary>
 [FixedAddressValueType]
 internal static uint __exit_list_size_app_domain;

 /// <summary>
 /// Holds an EncodePointer-encoded address of a 128-byte block from Marshal.AllocHGlobal;
 /// _initatexit_app_domain sets the end pointer equal to it, so begin and end start out the same.
 /// </summary>
 [FixedAddressValueType]
 internal unsafe static delegate*<void>* __onexitbegin_app_domain;

 [FixedAddressValueType]
 internal unsafe static delegate*<void>* __onexitend_app_domain;

 /// <summary>
 /// A GCHandle kept in raw pointer form; null means no cookie, and GetAppDomainCookie then returns
 /// null. ResetAppDomainCookie sets it back to null.
 /// </summary>
 [FixedAddressValueType]
 internal unsafe static void* AppDomainCookie;

 /// <summary>
 /// Raised by AddAppDomainCookieRef and lowered by ReleaseAppDomainCookieRef; when it reaches 0 on
 /// release, hk is called. A fresh cookie resets it to 0 before the first increment.
 /// </summary>
 [FixedAddressValueType]
 internal static int AppDomainCookieRefCount;

 /// <summary>
 /// DecodePointer and EncodePointer are kernel32 routines that undo each other. The exit-list
 /// pointers set in _initatexit_m and _initatexit_app_domain are stored in encoded form, so any
 /// code reading them must decode them before use.
 /// </summary>
 [SecurityCritical]
 [SuppressUnmanagedCodeSecurity]
 [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, EntryPoint = "DecodePointer")]
 public unsafe static extern void* DecodePointer(void* Ptr);

 [SecurityCritical]
 [SuppressUnmanagedCodeSecurity]
 [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
 public unsafe static extern void* _encoded_null();

 [SecurityCritical]
 [SuppressUnmanagedCodeSecurity]
 [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, EntryPoint = "EncodePointer")]
 public unsafe static extern void* EncodePointer(void* Ptr);

 /// <summary>
 /// The Ltkrnu.dll bindings use StdCall. Several of them end with an int and a char* after their
 /// main arguments; FreeGraphics fills that slot of L_ResourceRemove with its caller's line number
 /// and file name.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void L_LocalFree(void* p0, int p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void L_MemorySet(void* p0, int p1, uint p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void* L_LocalRealloc(void* p0, uint p1, int p2, char* p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void* L_MemoryCopy(void* p0, void* p1, uint p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern void* @new(uint p0);

 /// <summary>
 /// Deletes a file given a wide-character path and returns nonzero on success. FixSdkOpenProb and
 /// FreePptxResources call it.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int DeleteFileW(char* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal static extern int __CxxQueryExceptionSize();

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern int __CxxDetectRethrow(void* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void L_ResourceRemove(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern void delete(void* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint GetTempPathW(uint p0, char* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal static unsafe extern int __CxxExceptionFilter
(void* p0, void* p1, int p2, void* p3);

 /// <summary>
 /// EntryPoint binds the C runtime's wcsstr under the name NativeWcsstr, which leaves the name
 /// wcsstr free for the managed wrapper below that forwards to it.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "wcsstr", CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern char* NativeWcsstr(char* p0, char* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void* L_LocalAlloc(uint p0, uint p1, int p2, char* p3);

 /// <summary>
 /// Returns a system colour as a COLORREF, red in the low byte, for a colour index. RenderPptxSlide
 /// and the colour parsers use it for system-colour entries.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint GetSysColor(int p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void L_ResourceAdd(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

 /// <summary>
 /// GdiplusStartup writes a token through p0, and that same token is what GdiplusShutdown takes.
 /// Any GDI+ call has to come between the two.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdiplusStartup(uint* p0, Gdiplus.GdiplusStartupInput* p1, 
Gdiplus.GdiplusStartupOutput* p2);

 /// <summary>
 /// CreatePen reaches GDI+ through this binding and passes the colour as one ARGB uint.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipCreatePen1(uint p0, float p1, 
Gdiplus.Unit p2, Gdiplus.GpPen** p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipGetImageWidth(Gdiplus.GpImage* p0, uint* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipImageRotateFlip(Gdiplus.GpImage* p0, 
Gdiplus.RotateFlipType p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipCloneImage(Gdiplus.GpImage* p0, Gdiplus.GpImage** p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipRestoreGraphics(Gdiplus.GpGraphics* p0, uint p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipCreateLineBrushI(Gdiplus.Point* 
p0, Gdiplus.Point* p1, uint p2, uint p3, Gdiplus.WrapMode p4, Gdiplus.GpLineGradient** p5);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipCreateFromHDC(HDC__* p0, 
Gdiplus.GpGraphics** p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipFillRectangle(Gdiplus.GpGraphics* 
p0, Gdiplus.GpBrush* p1, float p2, float p3, float p4, float p5);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipDrawRectangle(Gdiplus.GpGraphics* 
p0, Gdiplus.GpPen* p1, float p2, float p3, float p4, float p5);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipCreateImageAttributes(
Gdiplus.GpImageAttributes** p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipDisposeImage(Gdiplus.GpImage* p0);

 /// <summary>
 /// GdipAlloc and GdipFree form the GDI+ allocator pair. GdiplusDelete and FreeGraphics release
 /// wrapper memory through GdipFree.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void* GdipAlloc(uint p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipSaveGraphics(Gdiplus.GpGraphics* 
p0, uint* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipDisposeImageAttributes(
Gdiplus.GpImageAttributes* p0);

 /// <summary>
 /// Takes an ARGB array, a matching array of blend positions and their count.
 /// SetLinearGradientPresetBlend is the caller.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipSetLinePresetBlend(
Gdiplus.GpLineGradient* p0, uint* p1, float* p2, int p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipLoadImageFromFile(char* p0, 
Gdiplus.GpImage** p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipDrawImageRectI(Gdiplus.GpGraphics* 
p0, Gdiplus.GpImage* p1, int p2, int p3, int p4, int p5);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipDeleteGraphics(Gdiplus.GpGraphics* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipGetImageHeight(Gdiplus.GpImage* p0, uint* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipSetImageAttributesColorMatrix(
Gdiplus.GpImageAttributes* p0, Gdiplus.ColorAdjustType p1, int p2, Gdiplus.ColorMatrix* p3, Gdiplus.ColorMatrix* p4, Gdiplus.ColorMatrixFlags p5);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipCloneBrush(Gdiplus.GpBrush* p0, 
Gdiplus.GpBrush** p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipDeletePen(Gdiplus.GpPen* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void GdipFree(void* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern Gdiplus.Status GdipDeleteBrush(Gdiplus.GpBrush* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdiplus.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal static extern void GdiplusShutdown(uint p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int CloseFigure(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int BeginPath(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int StrokePath(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint L_RedirectedWrite(L_HFILE__* p0, byte* p1, uint p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int 
p4, HDC__* p5, int p6, int p7, uint p8);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int GetPath(HDC__* p0, tagPOINT* p1, byte* p2, int 
p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int Arc(HDC__* p0, int p1, int p2, int p3, int p4, 
int p5, int p6, int p7, int p8);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_CreateBitmap(_BITMAPHANDLE* p0, uint p1, uint 
p2, uint p3, uint p4, uint p5, uint p6, tagRGBQUAD* p7, uint p8, byte* p9, uint p10);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_FlipBitmap(_BITMAPHANDLE* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HRGN__* L_WinCreateRectRgnIndirect(tagRECT* p0, int 
p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_DeleteLeadDC(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int Pie(HDC__* p0, int p1, int p2, int p3, int p4, 
int p5, int p6, int p7, int p8);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern int wcscat_s(char* p0, uint p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_RedirectedClose(L_HFILE__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int LineTo(HDC__* p0, int p1, int p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_ContBrightIntBitmap(_BITMAPHANDLE* p0, int p1, 
int p2, int p3, uint p4);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint SetTextColor(HDC__* p0, uint p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int Polygon(HDC__* p0, tagPOINT* p1, int p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int AbortPath(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint SetBkColor(HDC__* p0, uint p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_CopyBitmapRect(_BITMAPHANDLE* p0, _BITMAPHANDLE* 
p1, uint p2, int p3, int p4, uint p5, uint p6);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_ReverseBitmap(_BITMAPHANDLE* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void L_FreeBitmap(_BITMAPHANDLE* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern L_HFILE__* L_RedirectedOpen(char* p0, int p1, int p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_SizeBitmap(_BITMAPHANDLE* p0, int p1, int p2, 
uint p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal static extern int L_GetScreenDpiY();

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_WinDeleteDC(HDC__* p0, int p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_SetBitmapNewPalette(_BITMAPHANDLE* p0, 
tagRGBQUAD* p1, int p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int SetBkMode(HDC__* p0, int p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void* SelectObject(HDC__* p0, void* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_GetBitmapAlpha(_BITMAPHANDLE* p0, _BITMAPHANDLE* 
p1, uint p2);

 /// <summary>
 /// RenderPptxSlide pairs L_CreateLeadDC with L_DeleteLeadDC, so each DC made on a bitmap is
 /// deleted after drawing.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HDC__* L_CreateLeadDC(_BITMAPHANDLE* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void* L_LocalAllocInit(uint p0, uint p1, int p2, char* 
p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int SelectClipRgn(HDC__* p0, HRGN__* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int PolyDraw(HDC__* p0, tagPOINT* p1, byte* p2, int 
p3);

 /// <summary>
 /// SetImageEffects applies the bi-level conversion only when this call returns 0 for argument 0.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_IsSupportLocked(uint p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_GrayScaleBitmap(_BITMAPHANDLE* p0, int p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HBRUSH__* L_WinCreateBrushIndirect(tagLOGBRUSH* p0, 
int p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int Rectangle(HDC__* p0, int p1, int p2, int p3, int 
p4);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int Ellipse(HDC__* p0, int p1, int p2, int p3, int 
p4);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HINSTANCE__* LoadLibraryW(char* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int EndPath(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint RealizePalette(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int SetPolyFillMode(HDC__* p0, int p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HDC__* L_WinGetDC(HWND__* p0, int p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint GetBkColor(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HPALETTE__* SelectPalette(HDC__* p0, HPALETTE__* p1, 
int p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int PolyBezierTo(HDC__* p0, tagPOINT* p1, uint p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HPEN__* L_WinExtCreatePen(uint p0, uint p1, 
tagLOGBRUSH* p2, uint p3, uint* p4, int p5, char* p6);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern double modf(double p0, double* p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int Polyline(HDC__* p0, tagPOINT* p1, int p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int FillPath(HDC__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_FillBitmap(_BITMAPHANDLE* p0, uint p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int FreeLibrary(HINSTANCE__* p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int ArcTo(HDC__* p0, int p1, int p2, int p3, int 
p4, int p5, int p6, int p7, int p8);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern HFONT__* L_WinCreateFontIndirectW(tagLOGFONTW* p0, int 
p1, char* p2);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int RoundRect(HDC__* p0, int p1, int p2, int p3, 
int p4, int p5, int p6);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_CopyBitmapData(_BITMAPHANDLE* p0, _BITMAPHANDLE* 
p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int TextOutW(HDC__* p0, int p1, int p2, char* p3, 
int p4);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal static extern int L_GetScreenDpiX();

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern uint GetTempFileNameW(char* p0, char* p1, uint p2, 
char* p3);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int StrokeAndFillPath(HDC__* p0);

 /// <summary>
 /// The char argument is marshalled as an unsigned 16-bit value to match the C runtime's
 /// wide-character parameter.
 /// </summary>
 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "wcschr", CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern char* NativeWcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char 
p1);

 /// <summary>
 /// Passes both pointers straight through to the C runtime wcsstr. The result points into _Str at
 /// the first match, or is null when _SubStr does not occur.
 /// </summary>
 internal unsafe static char* wcsstr(char* _Str, char* _SubStr)
 {
  return Module1.NativeWcsstr(_Str, _SubStr);
 }

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_WinDeleteObject(void* p0, int p1, char* p2);

 /// <summary>
 /// Releases memory through GdipFree, so the pointer has to come from GdipAlloc.
 /// </summary>
 internal unsafe static void GdiplusDelete(void* in_pVoid)
 {
  Module1.GdipFree(in_pVoid);
 }

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("Ltkrnu.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern int L_AutoBinaryBitmap(_BITMAPHANDLE* p0, uint p1);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
 internal unsafe static extern void* _getFiberPtrId();

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal static extern void _amsg_exit(int p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
 internal unsafe static extern void __security_init_cookie();

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("KERNEL32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
 internal unsafe static extern void Sleep(uint p0);

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern void _cexit();

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern void terminate();

 [SuppressUnmanagedCodeSecurity]
 [MethodImpl(MethodImplOptions.Unmanaged)]
 [DllImport("MSVCR100.dll", ExactSpelling = false, PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
 internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

 /// <summary>
 /// Forwards to the C runtime wcschr. The result points at the first _Ch in _Str, or is null when
 /// _Ch is absent.
 /// </summary>
 internal unsafe static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
 {
  return Module1.NativeWcschr(_Str, _Ch);
 }

 /// <summary>
 /// Writes an opaque ARGB value into the first four bytes of color. r | -256 sets every bit above
 /// the low byte, and the two 8-bit shifts push all of them out except 0xFF at the top. For r 0x12,
 /// g 0x34 and b 0x56 the stored value is 0xFF123456.
 /// </summary>
 internal unsafe static Gdiplus.Color* CreateColor(Gdiplus.Color* color, byte r, byte g, byte b)
 {
  *(int*) color = ((r | -256) << 8 | g) << 8 | b;
  return color;
 }

 /// <summary>
 /// Same packing with an explicit alpha in the top byte. For alpha 0x80, r 0x12, g 0x34 and b 0x56
 /// the result is 0x80123456.
 /// </summary>
 internal unsafe static Gdiplus.Color* CreateColor(Gdiplus.Color* color, byte alpha, byte r, byte 
g, byte b)
 {
  *(int*) color = ((alpha << 8 | r) << 8 | g) << 8 | b;
  return color;
 }

 /// <summary>
 /// The native handle is read from the first pointer-sized field of the wrapper. Only that handle
 /// is disposed; the wrapper's own memory is left alone.
 /// </summary>
 internal unsafe static void DisposeImageAttributes(Gdiplus.ImageAttributes* imageAttributes)
 {
  Module1.GdipDisposeImageAttributes(*(Gdiplus.GpImageAttributes**) imageAttributes);
 }

 /// <summary>
 /// Copies count colours into a C-runtime array of count * 4 bytes and hands it to GDI+ with the
 /// gradient handle read at byte offset 4 of the brush. Any failure status is written at offset 8,
 /// the same layout RotateFlipImage uses for images. A count of 0 or less, or null colours, gives
 /// InvalidParameter. An allocation failure gives OutOfMemory. For count 3 the array takes 12
 /// bytes.
 /// </summary>
 internal unsafe static Gdiplus.Status SetLinearGradientPresetBlend(Gdiplus.LinearGradientBrush* brush, 
Gdiplus.Color* presetColors, float* blendPositions, int count)
 {
  if (count > 0 && presetColors != null)
  {
   uint* argbs = (uint*) Module1.@new((uint) (count << 2));
   if (argbs != null)
   {
    for (int i = 0; i < count; i++)
    {
     // Each Gdiplus.Color is read as one uint, which assumes the struct holds just its packed ARGB
     // value.
     argbs[i] = ((uint*) presetColors)[i];
    }
    Gdiplus.Status status = Module1.GdipSetLinePresetBlend(*(Gdiplus.GpLineGradient**) ((nint) brush + 4), argbs, blendPositions, count);
    Gdiplus.Status result;
    // The status slot at offset 8 is written only on failure, so a successful call leaves any
    // earlier error stored there.
    if (status != Gdiplus.Status.Ok)
    {
     *(int*) ((nint) brush + 8) = (int) status;
     result = status;
    }
    else
    {
     result = Gdiplus.Status.Ok;
    }
    // The temporary array is freed on both the success and the failure path before returning.
    Module1.delete(argbs);
    return result;
   }
   *(int*) ((nint) brush + 8) = (int) Gdiplus.Status.OutOfMemory;
   return Gdiplus.Status.OutOfMemory;
  }
  *(int*) ((nint) brush + 8) = (int) Gdiplus.Status.InvalidParameter;
  return Gdiplus.Status.InvalidParameter;
 }

 /// <summary>
 /// Zeroes the handle slot at offset 0 first, so it holds 0 unless GdipCreatePen1 writes a pen
 /// there. The call's status goes to offset 4. The pen width is in world units.
 /// </summary>
 internal unsafe static Gdiplus.Pen* CreatePen(Gdiplus.Pen* pen, Gdiplus.Color* color, 
float width)
 {
  *(int*) pen = 0;
  uint argb = (uint) *(int*) color;
  *(int*) ((nint) pen + 4) = (int) Module1.GdipCreatePen1(argb, width, 
Gdiplus.Unit.UnitWorld, (Gdiplus.GpPen**) pen);
  return pen;
 }

 /// <summary>
 /// Deletes only the native graphics object held at offset 0. Unlike FreeGraphics, it neither frees
 /// the wrapper nor touches resource tracking.
 /// </summary>
 internal unsafe static void DeleteGraphics(Gdiplus.Graphics* graphics)
 {
  Module1.GdipDeleteGraphics(*(Gdiplus.GpGraphics**) graphics);
 }

 /// <summary>
 /// The image handle is read at byte offset 4. Offset 8 receives the status only when the call
 /// fails, and that status is also returned.
 /// </summary>
 internal unsafe static Gdiplus.Status RotateFlipImage(Gdiplus.Image* image, Gdiplus.RotateFlipType 
rotateFlipType)
 {
  Gdiplus.Status result;
  Gdiplus.Status status = Module1.GdipImageRotateFlip(*(Gdiplus.GpImage**) ((nint) image + 4), rotateFlipType);
  if (status != Gdiplus.Status.Ok)
  {
   *(int*) ((nint) image + 8) = (int) status;
   result = status;
  }
  else
  {
   result = Gdiplus.Status.Ok;
  }
  return result;
 }

 /// <summary>
 /// Returns 1 when the Open XML SDK can open the path read-only, and 0 when Open throws for any
 /// reason. A null pointer becomes an empty string, whose Open throws, so it also yields 0. The
 /// document is closed before 1 is returned.
 /// </summary>
 internal unsafe static int IsPptxFile(char* pszFileName)
 {
  PresentationDocument document = null;
  try
  {
   document = PresentationDocument.Open(new string(pszFileName), false);
  }
  catch (Exception)
  {
   return 0;
  }
  document.Close();
  return 1;
 }

 /// <summary>
 /// Loads the whole file into memory, opens it there as a package and removes the part named by
 /// PptxOfficeResource.PrinterBinPart together with its printer relationship. The result goes back
 /// to disk only when CheckIfTempFile reports a temp file. The method returns 1 only after such a
 /// rewrite, when IsPptxFile reopens the file; every other path returns 0.
 /// </summary>
 internal unsafe static int FixSdkOpenProb(char* pszFileName)
 {
  int nRet = 0;
  MemoryStream memoryStream = new MemoryStream();
  string fileName = new string(pszFileName);
  // The file is opened for read and write. It is closed in the finally block on every path, and
  // also early in the rewrite branch.
  FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite);
  try
  {
  BinaryReader reader = new BinaryReader(fileStream);
  reader.BaseStream.Position = 0L;
  // The length is cast to int, so only files that fit in an int-sized byte array can be read.
  byte[] bytes = reader.ReadBytes((int) fileStream.Length);
  memoryStream.Write(bytes, 0, (int) fileStream.Length);
  // The package is opened on the memory copy, so part deletions change only memoryStream until the
  // file is written back.
  Package package = Package.Open(memoryStream, FileMode.Open, FileAccess.ReadWrite);
  if (package != null)
  {
   Uri printerBinUri = new Uri(PptxOfficeResource.PrinterBinPart, UriKind.Relative);
   bool hasPrinterBin = package.PartExists(printerBinUri);
   if (hasPrinterBin)
   {
    Uri printerPartUri = new Uri(PptxOfficeResource.PrinterPart, UriKind.RelativeOrAbsolute);
    PackagePart printerPart = package.GetPart(printerPartUri);
    PackageRelationship relationship = null;
    // The loop keeps only the last relationship of the printer type, so when there are several,
    // only that last one is removed below.
    IEnumerator<PackageRelationship> enumerator = printerPart.GetRelationshipsByType(
PptxOfficeResource.PrinterRelationshipType).GetEnumerator();
    try
    {
     while (enumerator.MoveNext())
     {
      relationship = enumerator.Current;
     }
    }
    finally
    {
     if (enumerator != null)
     {
      enumerator.Dispose();
     }
    }
    // A printer part without the expected relationship ends processing with 0 and leaves the file
    // on disk unchanged.
    if (relationship == null)
    {
     package.Close();
     return 0;
    }
    // The relationship is removed before the part it refers to, so no relationship is left
    // pointing at a deleted part.
    printerPart.DeleteRelationship(relationship.Id);
    package.DeletePart(printerBinUri);
   }
   package.Close();
   // Package.Close on the line above writes the edited package into memoryStream; it has to run
   // before ToArray reads the bytes back.
   if (CheckIfTempFile(pszFileName) != 0)
   {
    // The read/write handle is closed before DeleteFileW; otherwise the open handle would block
    // the delete.
    fileStream.Close();
    Module1.DeleteFileW(pszFileName);
    // FileMode.Create makes a new file at the same path, and the seek to 0 plus the full-length
    // write copy the edited package into it.
    FileStream outStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
    outStream.Seek(0L, SeekOrigin.Begin);
    outStream.Write(memoryStream.ToArray(), 0, (int) memoryStream.Length);
    outStream.Close();
    // The rewritten file is reopened as a check. A result other than 1 is returned at once; a 1
    // falls through to the same return below.
    nRet = Module1.IsPptxFile(pszFileName);
    if (1 != nRet)
    {
     return nRet;
    }
   }
  }
  return nRet;
  }
  finally
  {
   fileStream.Close();
  }
 }

 /// <summary>
 /// Opens the file read-only and returns -9 when that fails. Otherwise it reports the slide count,
 /// the pixel width and height of the slide size, and 24 bits per pixel when pnBitsPerPixel is
 /// non-null. pnWidth, pnHeight and pnTotalPages have to be valid pointers. Any exception while
 /// reading closes the document and gives -9.
 /// </summary>
 internal unsafe static int GetFileInfo(_INFODISPATCH* pDispatch, char* 
pszFileName, _PPTXOPTIONS* pLoadOptions, int* pnWidth, int* pnHeight, int* 
pnTotalPages, int* pnBitsPerPixel)
 {
  Pptx pptx = new Pptx();
  try
  {
   pptx.PptxDoc = PresentationDocument.Open(new string(pszFileName), false);
  }
  catch (Exception)
  {
   return -9;
  }
  // Marks this Pptx as used for file information and keeps the caller's dispatch pointer on it.
  pptx.bFromInfo = 1;
  pptx.pInfoDispatch = pDispatch;
  int nRet;
  try
  {
   // A null pLoadOptions makes FillPptxOptions pick 96 dpi on both axes.
   PptxOptions options = pptx.Options;
   Module1.FillPptxOptions(options, pLoadOptions);
   // The slide count is the number of children of SlideIdList. A size is EMUs times dpi over
   // 914400, truncated: a 9144000 by 6858000 slide at 96 dpi reports 960 by 720 pixels.
   PresentationDocument document = pptx.PptxDoc;
   *pnTotalPages = document.PresentationPart.Presentation.SlideIdList.ChildElements.Count;
   *pnWidth = (int) ((long) (int) document.PresentationPart.Presentation.
SlideSize.Cx * (long) (int) options.uXResolution / 914400.0);
   *pnHeight = (int) ((long) (int) document.PresentationPart.Presentation.
SlideSize.Cy * (long) (int) options.uYResolution / 914400.0);
   if (pnBitsPerPixel != null){
    *pnBitsPerPixel = 24;
   }
   document.Close();
   nRet = 1;
  }
  catch (Exception)
  {
   pptx.PptxDoc.Close();
   nRet = -9;
  }
  return nRet;
 }

 /// <summary>
 /// Opens the file read-only, returns -9 when it cannot be opened, then selects one slide and the
 /// first slide master, works out the pixel size, collects placeholders and renders into
 /// pOutBitmap. Any exception while doing so closes the document and gives -9. Otherwise the result
 /// of RenderPptxSlide is passed through.
 /// </summary>
 internal unsafe static int GetPptxImage(_LOADDISPATCH* pDispatch, char* pszFileName, 
_PPTXOPTIONS* pLoadOptions, _BITMAPHANDLE* pOutBitmap, int bPaintDC)
 {
  Pptx pptx = new Pptx();
  try
  {
   pptx.PptxDoc = PresentationDocument.Open(new string(pszFileName), false);
  }
  catch (Exception)
  {
   return -9;
  }
  pptx.bFromInfo = 0;
  pptx.pLoadDispatch = pDispatch;
  int nRet;
  try
  {
   Module1.FillPptxOptions(pptx.Options, pLoadOptions);
   // The first int of *pLoadOptions is read directly as a 1-based slide number, so 1 selects
   // SlideIdList child 0. pLoadOptions therefore has to be non-null here, and an index out of
   // range throws and is reported as -9.
   pptx.MyPptxSlide.PptxSlidePart = (SlidePart) pptx.PptxDoc.PresentationPart.
GetPartById((string) ((SlideId) pptx.PptxDoc.PresentationPart.Presentation.SlideIdList.
ChildElements[*(int*) pLoadOptions - 1]).RelationshipId);
   // Only the first entry of SlideMasterIdList is used as the master, whatever slide is chosen.
   pptx.MyPptxSlide.PptxSlideMasterPart = (SlideMasterPart) pptx.PptxDoc.
PresentationPart.GetPartById((string) ((SlideMasterId) pptx.PptxDoc.PresentationPart.
Presentation.SlideMasterIdList.FirstChild).RelationshipId);
   // Pixel size is worked out as in GetFileInfo: a 9144000-EMU width at 150 dpi gives 1500 pixels.
   pptx.MyPptxSlide.nWidth = (int) ((long) (int) pptx.PptxDoc.PresentationPart.Presentation.
SlideSize.Cx * (long) (int) pptx.Options.uXResolution / 914400.0);
   pptx.MyPptxSlide.nHeight = (int) ((long) (int) pptx.PptxDoc.PresentationPart.
Presentation.SlideSize.Cy * (long) (int) pptx.Options.uYResolution / 914400.0);
   // Placeholders are collected before RenderPptxSlide runs, using the slide, master and size set
   // just above.
   Module1.FillSlidePlaceholders(pptx, pptx.MyPptxSlide);
   nRet = Module1.RenderPptxSlide(pptx, pOutBitmap, bPaintDC);
   pptx.PptxDoc.Close();
  }
  catch (Exception)
  {
   pptx.PptxDoc.Close();
   nRet = -9;
  }
  return nRet;
 }

 /// <summary>
 /// Copies page number and resolutions from the native options, casting each int to uint, so a
 /// negative value wraps (-1 becomes 4294967295). With no options the defaults are page 1 at 96 by
 /// 96 dpi.
 /// </summary>
 internal unsafe static void FillPptxOptions(PptxOptions DestOptions, _PPTXOPTIONS* 
pSrcOptions)
 {
  if (pSrcOptions != null)
  {
   DestOptions.uPageNumber = (uint) pSrcOptions->nPageNumber;
   DestOptions.uXResolution = (uint) pSrcOptions->nXResolution;
   DestOptions.uYResolution = (uint) pSrcOptions->nYResolution;
  }
  else
  {
   DestOptions.uPageNumber = 1U;
   DestOptions.uXResolution = 96U;
   DestOptions.uYResolution = 96U;
  }
 }

 /// <summary>
 /// Returns 1 in every case, including a null pointer and a failed delete. It calls DeleteFileW
 /// only when bTempFile is nonzero.
 /// </summary>
 internal unsafe static int FreePptxResources(_MYFLTDATA* pFltData)
 {
  if (pFltData == null)
  {
   return 1;
  }
  if (pFltData->bTempFile != 0)
  {
   Module1.DeleteFileW((char*) pFltData);
  }
  return 1;
 }

 /// <summary>
 /// Opens the package read-only with read sharing and looks only at the first package relationship
 /// of PptxOfficeResource.DocumentRelationshipType. It returns 1 when that target part can be
 /// opened as a stream, and 0 when there is no such relationship. Errors while resolving or opening
 /// the part propagate to the caller.
 /// </summary>
 internal unsafe static int CheckPpxPackages(char* pszFileName)
 {
  Package package = Package.Open(new string(pszFileName), FileMode.Open, 
FileAccess.Read, FileShare.Read);
  if (package == null)
  {
   return 0;
  }
  XmlTextReader reader = null;
  IEnumerator<PackageRelationship> enumerator = package.GetRelationshipsByType(
PptxOfficeResource.DocumentRelationshipType).GetEnumerator();
  try
  {
   if (enumerator.MoveNext())
   {
    PackageRelationship relationship = enumerator.Current;
    // Resolving against "/" turns a package-relative target such as "ppt/presentation.xml" into
    // the part name "/ppt/presentation.xml".
    Uri partUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri);
    reader = new XmlTextReader(package.GetPart(partUri).GetStream());
   }
  }
  finally
  {
   if (enumerator != null)
   {
    enumerator.Dispose();
   }
  }
  // When no reader was made, the package is both closed and disposed before 0 is returned,
  // matching the cleanup on the success path.
  if (reader == null)
  {
   package.Close();
   ((IDisposable) package).Dispose();
   return 0;
  }
  ((IDisposable) reader).Dispose();
  package.Close();
  ((IDisposable) package).Dispose();
  return 1;
 }

 /// <summary>
 /// Forwards to L_MemorySet with count passed through unchanged.
 /// </summary>
 internal unsafe static void MemorySetChars(char* dest, int c, uint count)
 {
  Module1.L_MemorySet(dest, c, count);
 }

 /// <summary>
 /// A null graphics pointer is ignored. Otherwise the tracking entry is removed, the native
 /// graphics at offset 0 is deleted, and the wrapper is freed with GdipFree. The handle has to be
 /// read before the wrapper memory is freed, which is why this order is kept. The wrapper must come
 /// from GdipAlloc.
 /// </summary>
 internal unsafe static void FreeGraphics(int line, char* fileName, Gdiplus.Graphics* graphics)
 {
  if (graphics != null)
  {
   Module1.L_ResourceRemove(RESOURCE_TYPE.RESOURCE_GRAPHICS, graphics, line, fileName);
   Module1.GdipDeleteGraphics(*(Gdiplus.GpGraphics**) graphics);
   Module1.GdipFree(graphics);
  }
 }

 /// <summary>
 /// Math.Abs throws OverflowException for int.MinValue, since +2147483648 has no int form.
 /// </summary>
 internal static int abs(int _X)
 {
  return System.Math.Abs(_X);
 }

 /// <summary>
 /// Computes in double and rounds the result to float; the angle is in radians.
 /// </summary>
 internal static float cos(float _X)
 {
  return (float) System.Math.Cos((double) _X);
 }

 /// <summary>
 /// Same double-to-float rounding as cos, in radians.
 /// </summary>
 internal static float sin(float _X)
 {
  return (float) System.Math.Sin((double) _X);
 }

 /// <summary>
 /// Optionally clears the bitmap to the system window colour (GetSysColor index 5) when bit 0 of
 /// the bitmap's Flags is set, then draws every object through a DC made on the bitmap.
 /// </summary>
 internal unsafe static int RenderPptxSlide(Pptx Pptx, _BITMAPHANDLE* pOutBitmap, int 
bPaintDC)
 {
  int nRet;
  if ((pOutBitmap->Flags & 1) != 0)
  {
   // A fill result other than 1 is returned before any DC exists, so nothing needs releasing on
   // that path.
   nRet = Module1.L_FillBitmap(pOutBitmap, Module1.GetSysColor(5));
   if (nRet != 1)
   {
    return nRet;
   }
  }
  // The DC draws directly into the bitmap's pixels. A null DC is reported as -1.
  HDC__* hDC = Module1.L_CreateLeadDC(pOutBitmap);
  if (hDC == null)
  {
   return -1;
  }
  nRet = Module1.RenderAllObjects(Pptx, hDC);
  // Results below 1 count as errors; the DC is deleted on both the error and the success path
  // before nRet is returned.
  if (nRet < 1)
  {
   Module1.L_DeleteLeadDC(hDC);
   return nRet;
  }
  Module1.L_DeleteLeadDC(hDC);
  return nRet;
 }

 /// <summary>
 /// Converts the shape's transform offset and extents from EMUs to pixels: the long value times
 /// dpi, divided by 914400.0, with no rounding. At 96 dpi an X offset of 457200 becomes Left 48.0.
 /// Transform2D, its Offset and its Extents have to be present.
 /// </summary>
 internal unsafe static void GetShapeDimensions(Pptx Pptx, _PPTXRECT2* 
rcDimensions, ShapeProperties SpProperties)
 {
  rcDimensions->Top = (long) 
SpProperties.Transform2D.Offset.Y * 
(int) Pptx.Options.uYResolution / 914400.0;
  rcDimensions->Left = (long) SpProperties.Transform2D.Offset.X * (int) Pptx.Options.uXResolution / 914400.0;
  rcDimensions->Width = (long) 
SpProperties.Transform2D.Extents.Cx * 
(int) Pptx.Options.uXResolution / 914400.0;
  rcDimensions->Height = (long) 
SpProperties.Transform2D.Extents.Cy * 
(int) Pptx.Options.uYResolution / 914400.0;
 }

 /// <summary>
 /// Maps a child rectangle from the group's child coordinate space onto the group's placed
 /// rectangle. With child offset 0 and extent 100, and group top 50 and height 200, a child top of
 /// 25 becomes (25 - 0) / 100 * 200 + 50 = 100, and a height of 10 becomes 20. The rectangles hold
 /// doubles, so a zero child extent gives infinity or NaN rather than an exception.
 /// </summary>
 internal unsafe static void GetGroupShapeDimensions(_PPTXRECT2* 
rcDimensions, PptxManagedRect GrpSpDimensions, PptxManagedRect 
GrpSpChDimensions)
 {
  rcDimensions->Top = (rcDimensions->Top - 
GrpSpChDimensions.Top) / GrpSpChDimensions.Height * GrpSpDimensions.Height + GrpSpDimensions.Top;
  rcDimensions->Left = (rcDimensions->Left - GrpSpChDimensions.Left) / 
GrpSpChDimensions.Width * GrpSpDimensions.Width + GrpSpDimensions.Left;
  rcDimensions->Width = rcDimensions->Width / GrpSpChDimensions.Width * 
GrpSpDimensions.Width;
  rcDimensions->Height = rcDimensions->Height / GrpSpChDimensions.Height * 
GrpSpDimensions.Height;
 }

 /// <summary>
 /// Fills both rectangles in pixels and returns 1 only for a GroupShape on a non-layout pass whose
 /// transform has both a child offset and child extents. Every other case returns 0 and leaves both
 /// rectangles unchanged.
 /// </summary>
 internal static int GetGrpDimensions(Pptx Pptx, OpenXmlElement Element, 
PptxManagedRect GrpSpDimensions, PptxManagedRect GrpSpChDimensions, int bIsLayout)
 {
  if (Element is GroupShape && bIsLayout == 0)
  {
   GroupShapeProperties groupProperties = Element.GetFirstChild<GroupShapeProperties>();
   if (groupProperties.TransformGroup.ChildOffset != null && groupProperties.TransformGroup.
ChildExtents != null)
   {
    GrpSpDimensions.Top = (long) groupProperties.
TransformGroup.Offset.Y * (int) Pptx.Options.uYResolution / 914400.0;
    GrpSpDimensions.Left = (long) groupProperties.
TransformGroup.Offset.X * (int) Pptx.Options.uXResolution / 914400.0;
    GrpSpDimensions.Width = (long) groupProperties.
TransformGroup.Extents.Cx * (int) Pptx.Options.uXResolution / 914400.0;
    GrpSpDimensions.Height = (long) groupProperties.
TransformGroup.Extents.Cy * (int) Pptx.Options.uYResolution / 914400.0;
    // The child offset and extents are read as raw attribute text and parsed with Convert.ToInt64,
    // then scaled exactly like the group offset above; a 914400 child extent at 96 dpi becomes
    // 96.0.
    GrpSpChDimensions.Top = Convert.ToInt64(groupProperties.
TransformGroup.ChildOffset.GetAttribute("y", "").Value)
 * (int) Pptx.Options.uYResolution / 914400.0;
    GrpSpChDimensions.Left = Convert.ToInt64(groupProperties.
TransformGroup.ChildOffset.GetAttribute("x", "").Value)
 * (int) Pptx.Options.uXResolution / 914400.0;
    GrpSpChDimensions.Width = Convert.ToInt64(groupProperties.
TransformGroup.ChildExtents.GetAttribute("cx", "").Value) * (int) Pptx.Options.uXResolution / 914400.0;
    GrpSpChDimensions.Height = Convert.ToInt64(groupProperties.
TransformGroup.ChildExtents.GetAttribute("cy", "").Value) * (int) Pptx.Options.uYResolution / 914400.0;
    return 1;
   }
  }
  return 0;
 }

 /// <summary>
 /// Picks the part matching Pptx.CurrentPart: the slide master, the slide's layout, or, for any
 /// other value, the slide itself.
 /// </summary>
 internal static OpenXmlPart GetCurrentPart(Pptx Pptx)
 {
  _PPTXCURRENTPART currentPart = Pptx.CurrentPart;
  if (currentPart == _PPTXCURRENTPART.PPTX_PART_SLIDEMASTER)
  {
   return (OpenXmlPart) Pptx.MyPptxSlide.PptxSlideMasterPart;
  }
  if (currentPart == _PPTXCURRENTPART.PPTX_PART_SLIDELAYOUT)
  {
   return (OpenXmlPart) Pptx.MyPptxSlide.PptxSlidePart.SlideLayoutPart;
  }
  return (OpenXmlPart) Pptx.MyPptxSlide.PptxSlidePart;
 }

 /// <summary>
 /// Sets the shape rectangle (rc.Left, rc.Top, rc.Width and rc.Height) from the
 /// matching placeholder in the layout or master. Fixed fractions of the slide are used when no
 /// size was found there.
 /// </summary>
 internal unsafe static void GetPlaceholderDefaultSize(Pptx Pptx, 
_MYSHAPE* pMyShape)
 {
  MySlide PptxSlide;
  MyPlaceholder placeholder = null;
  // A placeholder with a type is sized in the switch below; placeholder types without a case
  // there, Header among them, leave rc unchanged.
  if (Pptx.CurrentPlaceholder.Type != null)
  {
   switch ((PlaceholderValues) Pptx.CurrentPlaceholder.Type)
   {
   case PlaceholderValues.Title:
    PptxSlide = Pptx.MyPptxSlide;
    placeholder = PptxSlide.Placeholders.PhTitle;
    if (placeholder != null && placeholder.bSizeFound != 0)
    {
     pMyShape->rc.Left = placeholder.Left;
     pMyShape->rc.Top = placeholder.Top;
     pMyShape->rc.Width = placeholder.Width;
     pMyShape->rc.Height = placeholder.Height;
    }
    else
    {
     // Fallback as fractions of the slide: at 960 by 720 pixels this gives Left 51.84, Width
     // 856.32, Top 29.52 and Height 123.84.
     pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.054;
     pMyShape->rc.Width = (double) PptxSlide.nWidth * 0.892;
     pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.041;
     pMyShape->rc.Height = (double) 
PptxSlide.nHeight * 0.172;
    }
    break;
   case PlaceholderValues.Body:
    PptxSlide = Pptx.MyPptxSlide;
    placeholder = PptxSlide.Placeholders.PhBody;
    if (placeholder != null && placeholder.bSizeFound != 0)
    {
     pMyShape->rc.Left = placeholder.Left;
     pMyShape->rc.Top = placeholder.Top;
     pMyShape->rc.Width = placeholder.Width;
     pMyShape->rc.Height = placeholder.Height;
    }
    else
    {
     // Same horizontal span as the title, lower and taller: at 720 pixels high, Top is 173.52 and
     // Height is 489.6.
     pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.054;
     pMyShape->rc.Width = (double) PptxSlide.nWidth * 0.892;
     pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.241;
     pMyShape->rc.Height = (double) 
PptxSlide.nHeight * 0.68;
    }
    break;
   case PlaceholderValues.CenteredTitle:
    PptxSlide = Pptx.MyPptxSlide;
    placeholder = PptxSlide.Placeholders.PhCenterTitle;
    if (placeholder != null && placeholder.bSizeFound != 0)
    {
     pMyShape->rc.Left = placeholder.Left;
     pMyShape->rc.Top = placeholder.Top;
     pMyShape->rc.Width = placeholder.Width;
     pMyShape->rc.Height = placeholder.Height;
    }
    else
    {
     pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.075;
     pMyShape->rc.Width = (double) PptxSlide.nWidth * 0.85;
     pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.31;
     pMyShape->rc.Height = (double) 
PptxSlide.nHeight * 0.22;
    }
    break;
   case PlaceholderValues.SubTitle:
    PptxSlide = Pptx.MyPptxSlide;
    placeholder = PptxSlide.Placeholders.PhSubTitle;
    if (placeholder != null && placeholder.bSizeFound != 0)
    {
     pMyShape->rc.Left = placeholder.Left;
     pMyShape->rc.Top = placeholder.Top;
     pMyShape->rc.Width = placeholder.Width;
     pMyShape->rc.Height = placeholder.Height;
    }
    else
    {
     pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.15;
     pMyShape->rc.Width = (double) PptxSlide.nWidth * 0.7;
     pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.56;
     pMyShape->rc.Height = (double) 
PptxSlide.nHeight * 0.26;
    }
    break;
   // Only Left and Top scale with the slide here; the 87 by 40 box is fixed in pixels at any
   // resolution.
   case PlaceholderValues.DateAndTime:
    PptxSlide = Pptx.MyPptxSlide;
    pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.05;
    pMyShape->rc.Width = 87.0;
    pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.926;
    pMyShape->rc.Height = 40.0;
    break;
   case PlaceholderValues.SlideNumber:
    // A quarter-size slide number gets a box scaled to the slide. Any other size gets a fixed 35
    // by 40 box placed 91.6 % across, at 879.36 on a 960-pixel-wide slide.
    if (Pptx.CurrentPlaceholder.Size != null && (PlaceholderSizeValues) Pptx.CurrentPlaceholder.
Size == PlaceholderSizeValues.Quarter)
    {
     PptxSlide = Pptx.MyPptxSlide;
     pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.48;
     pMyShape->rc.Width = (double) PptxSlide.nWidth * 0.32;
     pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.926;
     pMyShape->rc.Height = (double) 
PptxSlide.nHeight * 0.05;
    }
    else
    {
     PptxSlide = Pptx.MyPptxSlide;
     pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.916;
     pMyShape->rc.Width = 35.0;
     pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.926;
     pMyShape->rc.Height = 40.0;
    }
    break;
   case PlaceholderValues.Footer:
    PptxSlide = Pptx.MyPptxSlide;
    // Footer boxes are likewise fixed at 110 by 40 pixels, with only their position scaled.
    pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.442;
    pMyShape->rc.Width = 110.0;
    pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.926;
    pMyShape->rc.Height = 40.0;
    break;
   }
   return;
  }
  // An untyped placeholder is matched by index against phOthers. The loop does not stop at a hit,
  // so the last entry with an equal index wins, and entries or a current placeholder without an
  // index never match.
  int i = 0;
  if (0 < Pptx.MyPptxSlide.Placeholders.phOthers.Count)
  {
   do
   {
    if (Pptx.MyPptxSlide.Placeholders.phOthers[i].Placeholder.Index != null && Pptx.
CurrentPlaceholder.Index != null && (uint) Pptx.MyPptxSlide.Placeholders.phOthers[i].Placeholder.Index == 
(uint) Pptx.CurrentPlaceholder.Index)
    {
     placeholder = Pptx.MyPptxSlide.Placeholders.phOthers[i];
    }
    i++;
   }
   while (i < Pptx.MyPptxSlide.Placeholders.phOthers.Count);
  }
  // An untyped placeholder with no sized match gets the same fallback box as a body placeholder.
  if (placeholder != null && placeholder.bSizeFound != 0)
  {
   pMyShape->rc.Left = placeholder.Left;
   pMyShape->rc.Top = placeholder.Top;
   pMyShape->rc.Width = placeholder.Width;
   pMyShape->rc.Height = placeholder.Height;
  }
  else
  {
   PptxSlide = Pptx.MyPptxSlide;
   pMyShape->rc.Left = (double) PptxSlide.nWidth * 0.054;
   pMyShape->rc.Width = (double) PptxSlide.nWidth * 0.892;
   pMyShape->rc.Top = (double) 
PptxSlide.nHeight * 0.241;
   pMyShape->rc.Height = (double) 
PptxSlide.nHeight * 0.68;
  }
 }

 /// <summary>
 /// Applies the picture's luminance, grayscale and bi-level effects to the bitmap in that order. A
 /// negative result from the first two steps is returned at once. Otherwise the last call's result
 /// is returned, or 1 when no effect is present.
 /// </summary>
 internal unsafe static int SetImageEffects(Picture Pict, _BITMAPHANDLE* 
pBitmap)
 {
  int nRet = 1;
  int bHasBrightness = 0;
  LuminanceEffect luminanceEffect = Pict.BlipFill.Blip.GetFirstChild<LuminanceEffect>();
  Grayscale grayscale = Pict.BlipFill.Blip.GetFirstChild<Grayscale>();
  BiLevel biLevel = Pict.BlipFill.Blip.GetFirstChild<BiLevel>();

  int nContrast = 0;
  int nBrightness = 0;
  if (luminanceEffect != null)
  {
   if (luminanceEffect.Brightness != null)
   {
    // Maps the attribute range -100000..100000 onto -1000..1000 in integer arithmetic: 20000 gives
    // 120000 * 2000 / 200000 - 1000 = 200.
    nBrightness = (luminanceEffect.Brightness.Value + 100000) * 2000 
/ 200000 - 1000;
    bHasBrightness = 1;
   }
   if (luminanceEffect.Contrast != null)
   {
    // Contrast uses the same mapping; a missing contrast or brightness stays 0 in the call below.
    nContrast = (luminanceEffect.Contrast.Value + 100000) * 2000 
/ 200000 - 1000;
   }
   // The adjustment runs when either value is present; a luminance element with neither attribute
   // is skipped.
   if (luminanceEffect.Contrast != null || bHasBrightness != 0)
   {
    nRet = Module1.L_ContBrightIntBitmap(pBitmap, nContrast, nBrightness, 0, 0u);
    if (nRet < 0)
    {
     return nRet;
    }
   }
  }
  if (grayscale != null)
  {
   // Converts the bitmap to 8-bit grayscale.
   nRet = Module1.L_GrayScaleBitmap(pBitmap, 8);
   if (nRet < 0)
   {
    return nRet;
   }
  }
  // The bi-level conversion runs only while L_IsSupportLocked(0) returns 0; otherwise the effect
  // is skipped without an error.
  if (biLevel != null && Module1.L_IsSupportLocked(0u) == 0)
  {
   nRet = Module1.L_AutoBinaryBitmap(pBitmap, 0u);
  }
  return nRet;
 }

 /// <summary>
 /// Turns an angle measured on a circle into the matching parametric angle on an ellipse with the
 /// given radii, keeping whole turns. Angles on the axes (0, 90, 180 or 270 after normalising) are
 /// returned unchanged. For radii 2 and 1, 45 degrees becomes atan(2 * tan 45) = 63.43, and -315
 /// degrees becomes 63.43 - 360 = -296.57.
 /// </summary>
 internal static double FixEllipticalArcAngle(double xRadius, double yRadius, 
double dAngle)
 {
  double dNormalized = dAngle;
  double dTurns = 0.0;
  // The two loops bring the angle into [0, 360) and record the whole turns removed in dTurns,
  // added back at the end.
  while (dNormalized < 0.0)
  {
   dNormalized += 360.0;
   dTurns -= 360.0;
  }
  while (dNormalized >= 360.0)
  {
   dNormalized -= 360.0;
   dTurns += 360.0;
  }
  if (System.Math.Abs(dNormalized) > 0.0001 && System.Math.Abs(dNormalized - 90.0) 
> 0.0001 && System.Math.Abs(dNormalized - 180.0) > 0.0001 && System.Math.
Abs(dNormalized - 270.0) > 0.0001)
  {
   double dOriginal = dNormalized;
   // The float casts round the tangent and the result to single precision. The same constant is
   // used for the conversion in both directions, so they undo each other.
   float fTangent = (float) System.Math.Tan((double) (float) (dNormalized * 3.142857 / 180.0));
   dNormalized = (float) (System.Math.Atan(xRadius / yRadius * fTangent) * 180.0 / 3.142857);
   // Atan returns values in (-90, 90). A negative result is lifted by 90 here and then shifted by
   // quadrant below, so for instance 135 degrees ends up in (90, 180).
   if (dNormalized < 0.0)
   {
    dNormalized += 90.0;
   }
   if (dOriginal > 270.0)
   {
    dNormalized += 270.0;
   }
   else if (dOriginal > 180.0)
   {
    dNormalized += 180.0;
   }
   else if (dOriginal > 90.0)
   {
    dNormalized += 90.0;
   }
   // Adds the whole turns removed during normalising, so -315 comes back near -296.57 rather than
   // 63.43.
   dNormalized += dTurns;
  }
  else
  {
   dNormalized = dAngle;
  }
  return dNormalized;
 }

 /// <summary>
 /// Scales a point from the custom geometry path's own width onto the shape's pixel left (rc.Left)
 /// and width (rc.Width). Example: x 50 on a path 100 wide, for a shape at left 10 and width
 /// 200, gives 50 / 100 * 200 + 10 = 110. A zero path width gives an unbounded result before the
 /// cast.
 /// </summary>
 internal unsafe static int MapPathXCoordinate(int xValue, _MYSHAPE* 
pObject, int nPathWidth)
 {
  return (int) ((double)(float) xValue / (double) (float) nPathWidth * 
pObject->rc.Width + pObject->rc.Left);
 }

 /// <summary>
 /// Same mapping on the vertical axis, using rc.Top and rc.Height.
 /// </summary>
 internal unsafe static int MapPathYCoordinate(int yValue, _MYSHAPE* pObject, int 
nPathHeight)
 {
  return (int) ((double)(float) yValue / (double) (float) nPathHeight * 
pObject->rc.Height + pObject->rc.Top);
 }

 /// <summary>
 /// Handles only formulas of the form "val N" and returns N. Any other first word gives -1, so "val
 /// -1" and an unsupported formula look alike. A bare "val" throws IndexOutOfRangeException, and a
 /// non-numeric N throws FormatException.
 /// </summary>
 internal unsafe static int GetFormulaValue(Pptx Pptx, _MYSHAPE* 
pMyShape, string FormulaString)
 {
  string[] parts = FormulaString.Split(' ');
  if (parts[0] == "val")
  {
   return Convert.ToInt32(parts[1]);
  }
  return -1;
 }

 /// <summary>
 /// Sets the brush from the group's own properties. The order of precedence is no fill, solid,
 /// pattern, gradient, then a style fill reference when a non-arc preset geometry is present. With
 /// none of these, the brush is white with style 0 rather than unfilled.
 /// </summary>
 internal unsafe static void GroupShapeFillToBrush(Pptx Pptx, GroupShapeProperties 
grpSpPr, _MYPPTXBRUSH* pMyPptxBrush)
 {
  SolidFill solidFilling = grpSpPr.GetFirstChild<SolidFill>();
  GradientFill gradFilling = grpSpPr.GetFirstChild<GradientFill>();
  PatternFill patFill = grpSpPr.GetFirstChild<PatternFill>();
  NoFill noFill = grpSpPr.GetFirstChild<NoFill>();
  ShapeStyle shapeStyle = grpSpPr.GetFirstChild<ShapeStyle>();
  PresetGeometry presetGeometry = grpSpPr.GetFirstChild<PresetGeometry>();
  // Brush fields: clBackColor, nStyle (1 is written for no fill, 2 for a pattern, 0 otherwise),
  // clColor, nHatch, bFromStyle (set when the colour came from a style reference), bGradient.
  if (noFill != null)
  {
   pMyPptxBrush->nStyle = 1;
  }
  else if (solidFilling != null)
  {
   Module1.ParseSolidFill(Pptx, solidFilling, pMyPptxBrush);
  }
  else if (patFill != null)
  {
   Module1.DrawingPatternToBrush(Pptx, patFill, pMyPptxBrush);
  }
  else if (gradFilling != null)
  {
   Module1.ParseGradientFill(Pptx, gradFilling, pMyPptxBrush);
  }
  else if (shapeStyle != null && shapeStyle.FillReference != null && 
presetGeometry != null && (ShapeTypeValues) presetGeometry.Preset != ShapeTypeValues.Arc)
  {
   // Reached only when there is no explicit fill, and an arc preset is excluded from taking a fill
   // from the style.
   Module1.ParseFillReference(Pptx, shapeStyle.FillReference, pMyPptxBrush);
  }
  else
  {
   // 16777215 is 0x00FFFFFF, all three colour bytes at 255.
   pMyPptxBrush->clColor = 16777215;
   pMyPptxBrush->nStyle = 0;
  }
 }

 /// <summary>
 /// Uses the same precedence as the group version, but a group-fill marker with a parent group
 /// hands the work to GroupShapeFillToBrush first. Also, a connector with no fill source ends up
 /// unfilled (style 1) instead of white.
 /// </summary>
 internal unsafe static void ConnectionShapeFillToBrush(Pptx Pptx, ConnectionShape 
Sp, _MYPPTXBRUSH* pMyPptxBrush, GroupShapeProperties grpSpPr)
 {
  ShapeProperties shapeProperties = Sp.GetFirstChild<ShapeProperties>();
  
  SolidFill solidFilling = shapeProperties.GetFirstChild<SolidFill>();
  GradientFill gradFilling = shapeProperties.GetFirstChild<GradientFill>();
  PatternFill patFill = shapeProperties.GetFirstChild<PatternFill>();
  NoFill noFill = shapeProperties.GetFirstChild<NoFill>();
  ShapeStyle shapeStyle = Sp.GetFirstChild<ShapeStyle>();
  PresetGeometry presetGeometry = shapeProperties.GetFirstChild<PresetGeometry>();
  // grpSpPr is null outside a group, so in that case a group-fill marker is ignored and the checks
  // below run instead.
  if (shapeProperties.GetFirstChild<GroupFill>() != null && grpSpPr != null)
  {
   Module1.GroupShapeFillToBrush(Pptx, grpSpPr, pMyPptxBrush);
  }
  else if (noFill != null)
  {
   pMyPptxBrush->nStyle = 1;
  }
  else if (solidFilling != null)
  {
   Module1.ParseSolidFill(Pptx, solidFilling, pMyPptxBrush);
  }
  else if (patFill != null)
  {
   Module1.DrawingPatternToBrush(Pptx, patFill, pMyPptxBrush);
  }
  else if (gradFilling != null)
  {
   Module1.ParseGradientFill(Pptx, gradFilling, pMyPptxBrush);
  }
  else if (shapeStyle != null && shapeStyle.FillReference != null 
&& presetGeometry != null && (ShapeTypeValues) presetGeometry.Preset != ShapeTypeValues.Arc)
  {
   // A connector needs a preset geometry to use a style fill; one with custom geometry falls
   // through to no fill.
   Module1.ParseFillReference(Pptx, shapeStyle.FillReference, pMyPptxBrush);
  }
  else
  {
   pMyPptxBrush->nStyle = 1;
  }
 }

 /// <summary>
 /// As for connection shapes, but a shape with no preset geometry may still take its fill from the
 /// style, and bFromStyle is set in that case.
 /// </summary>
 internal unsafe static void ShapeFillToBrush(Pptx Pptx, Shape Sp, _MYPPTXBRUSH* 
pMyPptxBrush, GroupShapeProperties grpSpPr)
 {
  ShapeProperties shapeProperties = Sp.GetFirstChild<ShapeProperties>();

  SolidFill solidFilling = shapeProperties.GetFirstChild<SolidFill>();
  GradientFill gradFilling = shapeProperties.GetFirstChild<GradientFill>();
  PatternFill patFill = shapeProperties.GetFirstChild<PatternFill>();
  NoFill noFill = shapeProperties.GetFirstChild<NoFill>();
  ShapeStyle shapeStyle = Sp.GetFirstChild<ShapeStyle>();
  PresetGeometry presetGeometry = shapeProperties.GetFirstChild<PresetGeometry>();
  // As for connectors, a group-fill marker defers to the enclosing group when there is one.
  if (shapeProperties.GetFirstChild<GroupFill>() != null && grpSpPr != null)
  {
   Module1.GroupShapeFillToBrush(Pptx, grpSpPr, pMyPptxBrush);
  }
  else if (noFill != null)
  {
   pMyPptxBrush->nStyle = 1;
  }
  else if (solidFilling != null)
  {
   Module1.ParseSolidFill(Pptx, solidFilling, pMyPptxBrush);
  }
  else if (patFill != null)
  {
   Module1.DrawingPatternToBrush(Pptx, patFill, pMyPptxBrush);
  }
  else if (gradFilling != null)
  {
   Module1.ParseGradientFill(Pptx, gradFilling, pMyPptxBrush);
  }
  else if (shapeStyle != null && shapeStyle.FillReference != null 
&& (presetGeometry == null || (ShapeTypeValues) presetGeometry.Preset != ShapeTypeValues.Arc))
  {
   // bFromStyle marks this colour as coming from the style, after ParseFillReference has set the
   // style and colour.
   Module1.ParseFillReference(Pptx, shapeStyle.FillReference, pMyPptxBrush);
   pMyPptxBrush->bFromStyle = 1;
  }
  else
  {
   pMyPptxBrush->nStyle = 1;
  }
 }

 /// <summary>
 /// Sets the brush style and colour from a style fill reference. Index 0 or 1000 means no fill.
 /// Indexes 1 to 999 look up the theme's fill style list, 1-based, and set bGradient when that
 /// entry is a gradient. The colour comes from the first colour child found, in the same order as
 /// the other colour parsers.
 /// </summary>
 internal unsafe static void ParseFillReference(Pptx Pptx, FillReference FillRef, 
_MYPPTXBRUSH* pMyPptxBrush)
 {
  // Starts as solid; only index 0 or 1000 changes this to no fill. An index above 1000 matches
  // neither branch and leaves only the solid default.
  pMyPptxBrush->nStyle = 0;
  if (FillRef.Index != null)
  {
   if ((uint) FillRef.Index != 0U && (uint) FillRef.Index != 1000U)
   {
    if ((uint) FillRef.Index > 0U && (uint) FillRef.Index < 1000U && 
Pptx.PptxDoc.PresentationPart.ThemePart.Theme.ThemeElements.FormatScheme.FillStyleList != null)
    {
     OpenXmlElement fillStyle = Pptx.PptxDoc.PresentationPart.
ThemePart.Theme.ThemeElements.FormatScheme.FillStyleList.GetFirstChild<OpenXmlElement>();
     // The walk counts siblings from 1 and stops on the match; an index past the end of the list
     // leaves fillStyle null, so no gradient is flagged.
     uint nIndex = 0U;
     while (fillStyle != null)
     {
      nIndex++;
      if (nIndex == (uint) FillRef.Index)
      {
       break;
      }
      fillStyle = fillStyle.NextSibling();
     }
     if (fillStyle is GradientFill)
     {
      pMyPptxBrush->bGradient = 1;
     }
    }
   }
   else
   {
    pMyPptxBrush->nStyle = 1;
   }
  }
  if (FillRef.HslColor != null)
  {
   pMyPptxBrush->clColor = 
Module1.FromHSLA(FillRef.HslColor.HueValue.Value, FillRef.
HslColor.SatValue.Value, FillRef.HslColor.LumValue.Value, 1.0);
  }
  else if (FillRef.PresetColor != null)
  {
   pMyPptxBrush->clColor = 
Module1.RgbFromPreset(FillRef.PresetColor);
  }
  else if (FillRef.RgbColorModelHex != null)
  {
   // The hex value is stored as parsed, without the byte swap that ParseDrawingPptxColor applies,
   // so "FF0000" becomes 0x00FF0000 here.
   pMyPptxBrush->clColor = (uint) int.Parse(
FillRef.RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
  }
  else if (FillRef.RgbColorModelPercentage != null)
  {
   pMyPptxBrush->clColor = 
Module1.RgbFromSCRGB(FillRef.RgbColorModelPercentage);
  }
  else if (FillRef.SchemeColor != null)
  {
   pMyPptxBrush->clColor = 
Module1.ParseSchemeColor(Pptx, FillRef.SchemeColor, FillRef.SchemeColor);
  }
  else if (FillRef.SystemColor != null)
  {
   // The enum value of the system colour is used directly as the GetSysColor index.
   pMyPptxBrush->clColor = 
Module1.GetSysColor(Convert.ToInt32((object) FillRef.SystemColor.Val));
  }
 }

 /// <summary>
 /// Swaps the low and third bytes of *rgb, clears the top byte, and sets *AlphaVal from an Alpha
 /// child when there is one. 0x00112233 becomes 0x00332211. A null element returns 1 and changes
 /// neither value.
 /// </summary>
 internal unsafe static int UpdateColorValues(OpenXmlElement element, 
uint* rgb, byte* AlphaVal)
 {
  if (null == element)
  {
   return 1;
  }
  // The local names are read as blue from byte 0, green from byte 1 and red from byte 2; the
  // write-back puts byte 0 into byte 2 and byte 2 into byte 0.
  uint color = *rgb;
  byte blue = (byte) color;
  byte red = *(byte*) ((nint) rgb + 2);
  byte green = (byte) ((ushort) color >> 8);
  Alpha alpha = element.GetFirstChild<Alpha>();
  // Alpha is scaled from 0..100000 to 0..255 and truncated: 50000 gives 127 and 100000 gives 255.
  if (alpha != null)
  {
   *AlphaVal = (byte) ((int) (uint) (alpha.Val.Value / 100000.0 * 255.0) & 255);
  }
  *(int*) rgb = (blue << 8 | green) << 8 | red;
  return 1;
 }

 /// <summary>
 /// Only the first gradient stop's colour is used, so the gradient is represented by that single
 /// colour plus the bGradient flag. An empty stop list sets no fill.
 /// </summary>
 internal unsafe static void ParseGradientFill(Pptx Pptx, GradientFill 
GradFilling, _MYPPTXBRUSH* pMyPptxBrush)
 {
  // bGradient is set even when the stop list is empty and the brush ends up unfilled.
  pMyPptxBrush->bGradient = 1;
  GradientStop gradientStop = GradFilling.GradientStopList.GetFirstChild<GradientStop>();
  if (gradientStop != null)
  {
   pMyPptxBrush->nStyle = 0;
   if (gradientStop.HslColor != null)
   {
    pMyPptxBrush->clColor = 
Module1.FromHSLA(gradientStop.HslColor.HueValue.Value, gradientStop.
HslColor.SatValue.Value, gradientStop.HslColor.LumValue.Value, 1.0);
    return;
   }
   if (gradientStop.PresetColor != null)
   {
    pMyPptxBrush->clColor = 
Module1.RgbFromPreset(gradientStop.PresetColor);
    return;
   }
   if (gradientStop.RgbColorModelHex != null)
   {
    uint value = (uint) int.Parse(gradientStop.RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
    // Reorders hex RRGGBB into 0x00BBGGRR: "FF8000" gives ((0x80 | 0x00 << 8) << 8) | 0xFF =
    // 0x0080FF.
    pMyPptxBrush->clColor = (uint) (((byte) ((ushort) value >> 8) | 
(byte) value << 8) << 8 | (byte) (value >> 16));
    return;
   }
   if (gradientStop.RgbColorModelPercentage != null)
   {
    pMyPptxBrush->clColor = 
Module1.RgbFromSCRGB(gradientStop.RgbColorModelPercentage);
    return;
   }
   if (gradientStop.SchemeColor != null)
   {
    pMyPptxBrush->clColor = 
Module1.ParseSchemeColor(Pptx, gradientStop.SchemeColor, gradientStop.SchemeColor);
    return;
   }
   if (gradientStop.SystemColor != null)
   {
    pMyPptxBrush->clColor = 
Module1.GetSysColor(Convert.ToInt32((object) gradientStop.SystemColor.Val));
   }
  }
  else
  {
   pMyPptxBrush->nStyle = 1;
  }
 }

 /// <summary>
 /// Maps preset patterns onto six hatch indices, 0 to 5. Patterns not listed fall back to index 0.
 /// The background colour always goes to clBackColor and the foreground to clColor.
 /// </summary>
 internal unsafe static void DrawingPatternToBrush(Pptx Pptx, PatternFill 
PatFill, _MYPPTXBRUSH* pMyPptxBrush)
 {
  // The background colour is parsed before the switch, so it is set for every preset, listed or
  // not.
  pMyPptxBrush->clBackColor = Module1.ParseDrawingPptxColor
(Pptx, PatFill.GetFirstChild<BackgroundColor>());
  switch ((PresetPatternValues) PatFill.Preset)
  {
  case PresetPatternValues.LightHorizontal:
  case PresetPatternValues.DarkHorizontal:
  case PresetPatternValues.Trellis:
   pMyPptxBrush->nStyle = 2;
   pMyPptxBrush->clColor = 
Module1.ParseDrawingPptxColor(Pptx, PatFill.GetFirstChild<ForegroundColor>());
   pMyPptxBrush->nHatch = 0;
   break;
  case PresetPatternValues.LightVertical:
  case PresetPatternValues.DarkVertical:
  case PresetPatternValues.DashedVertical:
   pMyPptxBrush->nStyle = 2;
   pMyPptxBrush->clColor = 
Module1.ParseDrawingPptxColor(Pptx, PatFill.GetFirstChild<ForegroundColor>());
   pMyPptxBrush->nHatch = 1;
   break;
  case PresetPatternValues.Cross:
  case PresetPatternValues.SmallGrid:
  case PresetPatternValues.LargeGrid:
  case PresetPatternValues.DotGrid:
   pMyPptxBrush->nStyle = 2;
   pMyPptxBrush->clColor = 
Module1.ParseDrawingPptxColor(Pptx, PatFill.GetFirstChild<ForegroundColor>());
   pMyPptxBrush->nHatch = 4;
   break;
  case PresetPatternValues.LightDownwardDiagonal:
  case PresetPatternValues.DarkDownwardDiagonal:
  case PresetPatternValues.DashedDownwardDiagonal:
   pMyPptxBrush->nStyle = 2;
   pMyPptxBrush->clColor = 
Module1.ParseDrawingPptxColor(Pptx, PatFill.GetFirstChild<ForegroundColor>());
   pMyPptxBrush->nHatch = 3;
   break;
  case PresetPatternValues.LightUpwardDiagonal:
  case PresetPatternValues.DarkUpwardDiagonal:
  case PresetPatternValues.DashedUpwardDiagonal:
   pMyPptxBrush->nStyle = 2;
   pMyPptxBrush->clColor = 
Module1.ParseDrawingPptxColor(Pptx, PatFill.GetFirstChild<ForegroundColor>());
   pMyPptxBrush->nHatch = 2;
   break;
  case PresetPatternValues.DiagonalCross:
   pMyPptxBrush->nStyle = 2;
   pMyPptxBrush->clColor = 
Module1.ParseDrawingPptxColor(Pptx, PatFill.GetFirstChild<ForegroundColor>());
   pMyPptxBrush->nHatch = 5;
   break;
  // Any preset not listed above is drawn as hatch 0, the same as the horizontal patterns.
  default:
   pMyPptxBrush->nStyle = 2;
   pMyPptxBrush->clColor = 
Module1.ParseDrawingPptxColor(Pptx, PatFill.GetFirstChild<ForegroundColor>());
   pMyPptxBrush->nHatch = 0;
   break;
  }
 }

 /// <summary>
 /// Returns the first colour child found, in the order HSL, preset, hex, scRGB, scheme, system, as
 /// a value with red in the low byte. With none of them it returns the slide's background colour.
 /// </summary>
 internal static uint ParseDrawingPptxColor(Pptx Pptx, ColorType ClrType)
 {
  if (ClrType.HslColor != null)
  {
   return Module1.FromHSLA(ClrType.HslColor.HueValue.Value, ClrType.
HslColor.SatValue.Value, ClrType.HslColor.LumValue.Value, 1.0);
  }
  if (ClrType.PresetColor != null)
  {
   return Module1.RgbFromPreset(ClrType.PresetColor);
  }
  if (ClrType.RgbColorModelHex != null)
  {
   uint value = (uint) int.Parse(ClrType.RgbColorModelHex.Val.Value, NumberStyles.AllowHexSpecifier);
   // Same RRGGBB to 0x00BBGGRR reordering as ParseGradientFill: "00FF00" stays 0x00FF00 and
   // "0000FF" becomes 0xFF0000.
   return ((byte) ((ushort) value >> 8) | (uint) (byte) value << 8) 
<< 8 | (byte) (value >> 16);
  }
  if (ClrType.RgbColorModelPercentage != null)
  {
   return RgbFromSCRGB(ClrType.RgbColorModelPercentage);
  }
  if (ClrType.SchemeColor != null)
  {
   return Module1.ParseSchemeColor(Pptx, ClrType.SchemeColor, ClrType.SchemeColor);
  }
  if (ClrType.SystemColor != null)
  {
   return Module1.GetSysColor(Convert.ToInt32((object) ClrType.SystemColor.Val));
  }
  // With no colour child, the slide's own background colour is returned.
  return Pptx.MyPptxSlide.clBackColor;
 }

 /// <summary>
 /// Sets a solid brush from the first colour child found, in the same precedence as
 /// ParseDrawingPptxColor. If no colour child is present, clColor keeps whatever it held before.
 /// </summary>
 internal unsafe static void ParseSolidFill(Pptx Pptx, OpenXmlCompositeElement 
SolidFilling, _MYPPTXBRUSH* pMyPptxBrush)
 {
  // Solid style is set before any colour is found, so a solid fill without a recognised colour
  // child is drawn solid in the previous clColor.
  pMyPptxBrush->nStyle = 0;
  HslColor hslColor = SolidFilling.GetFirstChild<HslColor>();
 
  if (hslColor != null)
  {
   pMyPptxBrush->clColor = 
Module1.FromHSLA(hslColor.HueValue.Value, hslColor.SatValue.Value, hslColor.LumValue.Value, 1.0);
  }
  else
  {
   PresetColor presetColor = SolidFilling.GetFirstChild<PresetColor>();
   if (presetColor != null)
   {
    pMyPptxBrush->clColor = 
Module1.RgbFromPreset(presetColor);
   }
   else
   {
    RgbColorModelHex rgbColorModelHex = SolidFilling.GetFirstChild<RgbColorModelHex>();
    if (rgbColorModelHex != null)
    {
     uint value = (uint) int.Parse(rgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
     // Hex RRGGBB is reordered to 0x00BBGGRR, as in ParseDrawingPptxColor.
     pMyPptxBrush->clColor = (uint) (((byte) 
((ushort) value >> 8) | (byte) value << 8) << 8 | (byte) (value >> 16));
    }
    else
    {
     RgbColorModelPercentage rgbColorModelPercentage = SolidFilling.
GetFirstChild<RgbColorModelPercentage>();
     if (rgbColorModelPercentage != null)
     {
      pMyPptxBrush->clColor 
= Module1.RgbFromSCRGB(rgbColorModelPercentage);
     }
     else
     {
      SchemeColor schemeColor = SolidFilling.GetFirstChild<SchemeColor>();
      if (schemeColor != null)
      {
       pMyPptxBrush->clColor 
= Module1.ParseSchemeColor(Pptx, schemeColor, schemeColor);
      }
      else
      {
       SystemColor systemColor = SolidFilling.GetFirstChild<SystemColor>();
       if (systemColor != null)
       {
        // The system colour enum value is converted to int and used as the GetSysColor index.
        int value2 = Convert.ToInt32((object) systemColor.Val.Value);
        pMyPptxBrush->clColor 
= Module1.GetSysColor(value2);
       }
      }
     }
    }
   }
  }
 }

 /// <summary>
 /// Converts hue, saturation and lightness, each on a 0..255 scale, to a colour with red in the low
 /// byte; A is not used. H 0, S 255 and L 127.5 give pure red, 0x0000FF. With S 0 every channel
 /// equals L, for instance 0x808080 for L 128.5.
 /// </summary>
 internal static uint FromHSLA(double H, double S, double L, double A)
 {
  H /= 255.0;
  S /= 255.0;
  L /= 255.0;
  double dMax;
  // dMax is the brightest channel value: (S + 1) * L at or below half lightness, and S + L - S * L
  // above it.
  if (L <= 0.5)
  {
   dMax = (S + 1.0) * L;
  }
  else
  {
   dMax = S + L - S * L;
  }
  double dRed = L;
  double dGreen = L;
  double dBlue = L;
  // At zero lightness dMax is 0, and all three channels stay 0, giving black.
  if (dMax > 0.0)
  {
   // dMin mirrors dMax around L, so L is halfway between the brightest and darkest channels.
   double dMin = L + L - dMax;
   H *= 6.0;
   int nSector = (int) H;
   // This reduces to (dMax - dMin) times the fractional part of the hue sector, the amount the
   // changing channel has moved within its sector.
   double dDelta = (dMax - dMin) / dMax * dMax * (H - (double) nSector);
   double dRising = dDelta + dMin;
   double dFalling = dMax - dDelta;
   // The six sectors assign max, min and the rising or falling value to the three channels. An H
   // of 255 gives sector 6, which has no case, so that hue leaves all channels at L (grey).
   switch (nSector)
   {
   case 0:
    dRed = dMax;
    dGreen = dRising;
    dBlue = dMin;
    break;
   case 1:
    dRed = dFalling;
    dGreen = dMax;
    dBlue = dMin;
    break;
   case 2:
    dRed = dMin;
    dGreen = dMax;
    dBlue = dRising;
    break;
   case 3:
    dRed = dMin;
    dGreen = dFalling;
    dBlue = dMax;
    break;
   case 4:
    dRed = dRising;
    dGreen = dMin;
    dBlue = dMax;
    break;
   case 5:
    dRed = dMax;
    dGreen = dMin;
    dBlue = dFalling;
    break;
   }
  }
  // Each channel is scaled to 0..255, truncated and masked, then packed as blue << 16 | green << 8
  // | red.
  return ((((uint) (dBlue * 255.0) & 255U) << 8 | ((uint) (dGreen * 255.0) & 255U)) << 8) | ((uint) (dRed * 255.0) & 255U);
 }

 /// <summary>
 /// Scales each percentage channel, 0..100000, to 0..255 in integer arithmetic and packs red into
 /// the low byte: 50000 red gives 127, that is 0x00007F. A portion above 100000 wraps through the
 /// byte cast, for instance 200000 gives 510, stored as 254.
 /// </summary>
 internal static uint RgbFromSCRGB(RgbColorModelPercentage pSCRGB)
 {
  int nRed = pSCRGB.RedPortion.Value * 255 / 100000;
  int nGreen = pSCRGB.GreenPortion.Value * 255 / 100000;
  int nBlue = pSCRGB.BluePortion.Value * 255 / 100000;
  return ((uint) (byte) nBlue << 8 | (byte) nGreen) << 8 | (byte) nRed;
 }

 /// <summary>
 /// Resolves background, text, accent and hyperlink slots through the first slide master's colour
 /// map, for instance bg1 mapped to "lt1" gives Light1. PhColor uses the style's scheme colour when
 /// one is given. Dark and light slots, and any value without a case, are returned unchanged.
 /// </summary>
 internal static SchemeColorValues GetMappedColorValue(Pptx Pptx, SchemeColor 
SchemColor, SchemeColor StyleSchemeColor)
 {
  SchemeColorValues value = SchemColor.Val;
  switch ((SchemeColorValues) SchemColor.Val)
  {
  case SchemeColorValues.Background1:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Background1.InnerText);
   break;
  case SchemeColorValues.Text1:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Text1.InnerText);
   break;
  case SchemeColorValues.Background2:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Background2.InnerText);
   break;
  case SchemeColorValues.Text2:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Text2.InnerText);
   break;
  case SchemeColorValues.Accent1:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Accent1.InnerText);
   break;
  case SchemeColorValues.Accent2:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Accent2.InnerText);
   break;
  case SchemeColorValues.Accent3:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Accent3.InnerText);
   break;
  case SchemeColorValues.Accent4:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Accent4.InnerText);
   break;
  case SchemeColorValues.Accent5:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Accent5.InnerText);
   break;
  case SchemeColorValues.Accent6:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Accent6.InnerText);
   break;
  case SchemeColorValues.Hyperlink:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.Hyperlink.InnerText);
   break;
  case SchemeColorValues.FollowedHyperlink:
   value = Module1.GetColorValueFromString(Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.ColorMap.FollowedHyperlink.InnerText);
   break;
  // StyleSchemeColor lets a placeholder colour take the style's scheme value; without it PhColor
  // is returned as is.
  case SchemeColorValues.PhColor:
   value = ((StyleSchemeColor == null) ? (SchemeColorValues) SchemColor.
Val : (SchemeColorValues) StyleSchemeColor.Val);
   break;
  case SchemeColorValues.Dark1:
   value = SchemColor.Val;
   break;
  case SchemeColorValues.Light1:
   value = SchemColor.Val;
   break;
  case SchemeColorValues.Dark2:
   value = SchemColor.Val;
   break;
  case SchemeColorValues.Light2:
   value = SchemColor.Val;
   break;
  }
  return value;
 }

 /// <summary>
 /// Turns a colour-map string into a scheme value. "dk1" and any unrecognised string fall back to
 /// Text1.
 /// </summary>
 internal static SchemeColorValues GetColorValueFromString(string StrColor)
 {
  SchemeColorValues result = SchemeColorValues.Text1;
  if (StrColor == "bg1")
  {
   result = SchemeColorValues.Background1;
  }
  else if (StrColor == "tx1")
  {
   result = SchemeColorValues.Text1;
  }
  else if (StrColor == "lt1")
  {
   result = SchemeColorValues.Light1;
  }
  else if (StrColor == "bg2")
  {
   result = SchemeColorValues.Background2;
  }
  else if (StrColor == "dk2")
  {
   result = SchemeColorValues.Dark2;
  }
  else if (StrColor == "tx2")
  {
   result = SchemeColorValues.Text2;
  }
  else if (StrColor == "lt2")
  {
   result = SchemeColorValues.Light2;
  }
  else if (StrColor == "accent1")
  {
   result = SchemeColorValues.Accent1;
  }
  else if (StrColor == "accent2")
  {
   result = SchemeColorValues.Accent2;
  }
  else if (StrColor == "accent3")
  {
   result = SchemeColorValues.Accent3;
  }
  else if (StrColor == "accent4")
  {
   result = SchemeColorValues.Accent4;
  }
  else if (StrColor == "accent5")
  {
   result = SchemeColorValues.Accent5;
  }
  else if (StrColor == "accent6")
  {
   result = SchemeColorValues.Accent6;
  }
  else if (StrColor == "hlink")
  {
   result = SchemeColorValues.Hyperlink;
  }
  else if (StrColor == "folHlink")
  {
   result = SchemeColorValues.FollowedHyperlink;
  }
  return result;
 }

 /// <summary>
 /// Splits a colour with red in the low byte into hue, saturation and lightness, each in 0..1.
 /// Black returns 0, 0, 0, and a grey has saturation 0 and hue 0. Pure red 0x0000FF gives L 0.5, S
 /// 1 and H 6 / 6 = 1.0, not 0.
 /// </summary>
 internal unsafe static void RGB2HSL(uint rgb, double* pH, double* pS, double* pL)
 {
  double dRed = (byte) rgb / 255.0;
  double dGreen = (byte) ((ushort) rgb >> 8) / 255.0;
  double dBlue = (byte) (rgb >> 16) / 255.0;

  *pH = 0.0;
  *pS = 0.0;
  *pL = 0.0;

  double dMaxRedGreen = (dRed > dGreen) ? dRed : dGreen;
  double dMax = (dMaxRedGreen > dBlue) ? dMaxRedGreen : dBlue;
  double dMinRedGreen = (dRed < dGreen) ? dRed : dGreen;
  double dMin = (dMinRedGreen < dBlue) ? dMinRedGreen : dBlue;

  // Lightness is the mean of the largest and smallest channel: for 0x00FF80 (red 0x80, green 0xFF)
  // it is (0.502 + 0) / 2 + 0.5, about 0.5.
  double dSum = dMin + dMax;
  double dLightness = dSum * 0.5;

  *pL = dLightness;
  if (!(dLightness <= 0.0))
  {
   double dDelta = dMax - dMin;
   *pS = dDelta;
   if (dDelta > 0.0)
   {
    // The saturation divisor is max + min at or below half lightness and 2 - max - min above it,
    // so S stays within 0..1.
    double dDivisor = (*pL <= 0.5) ? dSum : (2.0 - dMax - dMin);
    
    *pS = dDelta / dDivisor;
    double dRedDist = (dMax - dRed) / dDelta;
    double dGreenDist = (dMax - dGreen) / dDelta;
    double dBlueDist = (dMax - dBlue) / dDelta;
    // The hue starts as a sector value in 0..6, chosen by which channel is largest and which is
    // smallest, and is then divided by 6.
    if (dRed == dMax)
    {
     *pH = (dGreen == dMin) ? (dBlueDist + 5.0) : (1.0 - dGreenDist);
    }
    else if (dGreen == dMax)
    {
     *pH = (dBlue == dMin) ? (dRedDist + 1.0) : (3.0 - dBlueDist);
    }
    else
    {
     *pH = (dRed == dMin) ? (dGreenDist + 3.0) : (5.0 - dRedDist);
    }
    *pH = *pH / 6.0;
   }
  }
 }

 /// <summary>
 /// Same colour order as ParsePptxColor but without a scheme-colour branch. The hex value is
 /// returned without byte swapping, and a system colour is read from its LastColor hex text rather
 /// than from GetSysColor.
 /// </summary>
 internal static uint ParsePptxColor2(Pptx Pptx, Color2Type Clr2Type)
 {
  if (Clr2Type.HslColor != null)
  {
   return Module1.FromHSLA(Clr2Type.HslColor.HueValue.Value, 
Clr2Type.HslColor.SatValue.Value, Clr2Type.HslColor.LumValue.Value, 1.0);
  }
  if (Clr2Type.PresetColor != null)
  {
   return Module1.RgbFromPreset(Clr2Type.PresetColor);
  }
  if (Clr2Type.RgbColorModelHex != null)
  {
   // No reordering here: "FF8000" is returned as 0x00FF8000.
   return (uint) int.Parse(Clr2Type.RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
  }
  if (Clr2Type.RgbColorModelPercentage != null)
  {
   return RgbFromSCRGB(Clr2Type.RgbColorModelPercentage);
  }
  if (Clr2Type.SystemColor != null)
  {
   return (uint) int.Parse(Clr2Type.SystemColor.LastColor.InnerText, NumberStyles.AllowHexSpecifier);
  }
  // With no colour child, the slide's background colour is returned.
  return Pptx.MyPptxSlide.clBackColor;
 }

 /// <summary>
 /// Same branches and byte order as ParseDrawingPptxColor, including the background-colour
 /// fallback.
 /// </summary>
 internal static uint ParsePptxColor(Pptx Pptx, ColorType ClrType)
 {
  if (ClrType.HslColor != null)
  {
   return Module1.FromHSLA(ClrType.HslColor.HueValue.Value, ClrType.
HslColor.SatValue.Value, ClrType.HslColor.LumValue.Value, 1.0);
  }
  if (ClrType.PresetColor != null)
  {
   return Module1.RgbFromPreset(ClrType.PresetColor);
  }
  if (ClrType.RgbColorModelHex != null)
  {
   uint value = (uint) int.Parse(ClrType.RgbColorModelHex.Val.Value, NumberStyles.AllowHexSpecifier);
   return ((byte) ((ushort) value >> 8) | (uint) (byte) value << 8) 
<< 8 | (byte) (value >> 16);
  }
  if (ClrType.RgbColorModelPercentage != null)
  {
   return RgbFromSCRGB(ClrType.RgbColorModelPercentage);
  }
  if (ClrType.SchemeColor != null)
  {
   return Module1.ParseSchemeColor(Pptx, ClrType.SchemeColor, ClrType.SchemeColor);
  }
  if (ClrType.SystemColor != null)
  {
   return Module1.GetSysColor(Convert.ToInt32((object) ClrType.SystemColor.Val));
  }
  return Pptx.MyPptxSlide.clBackColor;
 }

 /// <summary>
 /// Builds the inherited run properties for the current paragraph level from up to three layers,
 /// all applied through GetMyRunProperties into the same pMyRunProp in this order: the
 /// presentation's default text style (non-placeholders only), then a master text style, then the
 /// layout shape's list style for typed placeholders. Levels 1 to 9 pick the matching LevelN entry.
 /// </summary>
 internal unsafe static void GetUpperRunStyles(Pptx Pptx, HDC__* hDc, 
_MYRUNPROPERTIES* pMyRunProp)
 {
  TextParagraphPropertiesType paragraphProperties = null;
  ListStyle listStyle = null;
  TextListStyleType textListStyleType = null;

  Presentation presentation = Pptx.PptxDoc.PresentationPart.Presentation;
  // The structure is zeroed first, for 132 bytes, so a value that no layer sets stays 0.
  Module1.L_MemorySet((void*) pMyRunProp, 0, 132U);

  // Only non-placeholders read the presentation defaults. A SubTitle placeholder instead has -32
  // written into the first int of the run structure before the master layer.
  if (Pptx.bIsPlaceholder == 0)
  {
   if (presentation.DefaultTextStyle != null)
   {
    // Paragraph levels are 1-based, so level 1 selects case 0.
    switch ((int) Pptx.nCurrentParagraphLevel - 1)
    {
    case 0:
     paragraphProperties = presentation.DefaultTextStyle.Level1ParagraphProperties;
     break;
    case 1:
     paragraphProperties = presentation.DefaultTextStyle.Level2ParagraphProperties;
     break;
    case 2:
     paragraphProperties = presentation.DefaultTextStyle.Level3ParagraphProperties;
     break;
    case 3:
     paragraphProperties = presentation.DefaultTextStyle.Level4ParagraphProperties;
     break;
    case 4:
     paragraphProperties = presentation.DefaultTextStyle.Level5ParagraphProperties;
     break;
    case 5:
     paragraphProperties = presentation.DefaultTextStyle.Level6ParagraphProperties;
     break;
    case 6:
     paragraphProperties = presentation.DefaultTextStyle.Level7ParagraphProperties;
     break;
    case 7:
     paragraphProperties = presentation.DefaultTextStyle.Level8ParagraphProperties;
     break;
    case 8:
     paragraphProperties = presentation.DefaultTextStyle.Level9ParagraphProperties;
     break;
    }
    DefaultRunProperties defaultRunProperties = paragraphProperties.GetFirstChild<DefaultRunProperties>();
    if (defaultRunProperties != null)
    {
     Module1.GetMyRunProperties(Pptx, hDc, defaultRunProperties, pMyRunProp);
    }
   }
  }
  else if (Pptx.CurrentPlaceholder.Type != null && (PlaceholderValues) Pptx.CurrentPlaceholder.
Type == PlaceholderValues.SubTitle)
  {
   *(int*) pMyRunProp = -32;
  }
  if (Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.TextStyles != null)
  {
   // Title and centered-title placeholders use the master title style. Untyped, Body and SubTitle
   // placeholders use the body style. Non-placeholders use the other style. Any remaining
   // placeholder type gets no master layer.
   if (Pptx.bIsPlaceholder != 0 && 
Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.TextStyles.TitleStyle
 != null && Pptx.CurrentPlaceholder.Type != null && 
((PlaceholderValues) Pptx.CurrentPlaceholder.Type == PlaceholderValues.Title || 
(PlaceholderValues) Pptx.CurrentPlaceholder.Type == PlaceholderValues.CenteredTitle))
   {
    textListStyleType = Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.
TextStyles.TitleStyle;
   }
   else if (Pptx.bIsPlaceholder != 0 && (Pptx.CurrentPlaceholder.Type 
== null || (PlaceholderValues) Pptx.CurrentPlaceholder.Type == PlaceholderValues.Body || (PlaceholderValues) Pptx.
CurrentPlaceholder.Type == PlaceholderValues.SubTitle) && Pptx.MyPptxSlide.
PptxSlideMasterPart.SlideMaster.TextStyles.BodyStyle != null)
   {
    textListStyleType = Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.TextStyles.BodyStyle;
   }
   else if (Pptx.bIsPlaceholder == 0 && Pptx.MyPptxSlide.PptxSlideMasterPart.
SlideMaster.TextStyles.OtherStyle != null)
   {
    textListStyleType = Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.TextStyles.OtherStyle;
   }

   // The same level-to-entry mapping as above is used on the chosen master style.
   if (textListStyleType != null)
   {
    switch ((int) Pptx.nCurrentParagraphLevel - 1)
    {
    case 0:
     paragraphProperties = textListStyleType.Level1ParagraphProperties;
     break;
    case 1:
     paragraphProperties = textListStyleType.Level2ParagraphProperties;
     break;
    case 2:
     paragraphProperties = textListStyleType.Level3ParagraphProperties;
     break;
    case 3:
     paragraphProperties = textListStyleType.Level4ParagraphProperties;
     break;
    case 4:
     paragraphProperties = textListStyleType.Level5ParagraphProperties;
     break;
    case 5:
     paragraphProperties = textListStyleType.Level6ParagraphProperties;
     break;
    case 6:
     paragraphProperties = textListStyleType.Level7ParagraphProperties;
     break;
    case 7:
     paragraphProperties = textListStyleType.Level8ParagraphProperties;
     break;
    case 8:
     paragraphProperties = textListStyleType.Level9ParagraphProperties;
     break;
    }
    DefaultRunProperties masterRunProperties = paragraphProperties.GetFirstChild<DefaultRunProperties>();
    if (masterRunProperties != null)
    {
     Module1.GetMyRunProperties(Pptx, hDc, masterRunProperties, pMyRunProp);
    }
   }
  }
  // The layout layer comes from the placeholder's LayoutShape list style, for the seven types with
  // a case below. A slide-number placeholder gets no layout layer.
  if (Pptx.bIsPlaceholder != 0 && Pptx.CurrentPlaceholder.Type != null)
  {
   switch ((PlaceholderValues) Pptx.CurrentPlaceholder.Type)
   {
   case PlaceholderValues.Title:
    MyPlaceholder phTitle = Pptx.MyPptxSlide.Placeholders.PhTitle;
    
    if (phTitle.LayoutShape != null && phTitle.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhTitle.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhTitle.LayoutShape.
TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.Body:
    MyPlaceholder phBody = Pptx.MyPptxSlide.Placeholders.PhBody;
    if (phBody.LayoutShape != null && phBody.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhBody.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhBody.LayoutShape.TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.CenteredTitle:
    MyPlaceholder phCenterTitle = Pptx.MyPptxSlide.Placeholders.PhCenterTitle;
    
    if (phCenterTitle.LayoutShape != null && phCenterTitle.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhCenterTitle.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhCenterTitle.LayoutShape.
TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.SubTitle:
    MyPlaceholder phSubTitle = Pptx.MyPptxSlide.Placeholders.PhSubTitle;
    
    if (phSubTitle.LayoutShape != null && phSubTitle.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhSubTitle.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhSubTitle.LayoutShape.
TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.DateAndTime:
    MyPlaceholder phDateTime = Pptx.MyPptxSlide.Placeholders.PhDateTime;
    
    if (phDateTime.LayoutShape != null && phDateTime.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhDateTime.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhDateTime.LayoutShape.
TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.SlideNumber:
    break;
   case PlaceholderValues.Footer:
    MyPlaceholder phFooter = Pptx.MyPptxSlide.Placeholders.PhFooter;
    if (phFooter.LayoutShape != null && phFooter.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhFooter.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhFooter.LayoutShape.
TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.Header:
    MyPlaceholder phHeader = Pptx.MyPptxSlide.Placeholders.phHeader;
    
    if (phHeader.LayoutShape != null && phHeader.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.phHeader.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.phHeader.LayoutShape.
TextBody.ListStyle;
    }
    break;
   }
   // Unlike the master layer, missing level properties are checked for null here before their run
   // properties are read.
   if (listStyle != null)
   {
    switch ((int) Pptx.nCurrentParagraphLevel - 1)
    {
    case 0:
     paragraphProperties = listStyle.Level1ParagraphProperties;
     break;
    case 1:
     paragraphProperties = listStyle.Level2ParagraphProperties;
     break;
    case 2:
     paragraphProperties = listStyle.Level3ParagraphProperties;
     break;
    case 3:
     paragraphProperties = listStyle.Level4ParagraphProperties;
     break;
    case 4:
     paragraphProperties = listStyle.Level5ParagraphProperties;
     break;
    case 5:
     paragraphProperties = listStyle.Level6ParagraphProperties;
     break;
    case 6:
     paragraphProperties = listStyle.Level7ParagraphProperties;
     break;
    case 7:
     paragraphProperties = listStyle.Level8ParagraphProperties;
     break;
    case 8:
     paragraphProperties = listStyle.Level9ParagraphProperties;
     break;
    }
    if (paragraphProperties != null)
    {
     DefaultRunProperties layoutRunProperties = paragraphProperties.GetFirstChild<DefaultRunProperties>();
     
     if (layoutRunProperties != null)
     {
      Module1.GetMyRunProperties(Pptx, hDc, layoutRunProperties, pMyRunProp);
     }
    }
   }
  }
 }

 /// <summary>
 /// Merges inherited paragraph properties for the current level into MyParagProp, with later layers
 /// overwriting earlier ones: presentation defaults for non-placeholders, then the master title or
 /// body style, then the layout list style for typed placeholders. MergeParagProp ignores a null
 /// layer, so missing levels are simply skipped.
 /// </summary>
 internal unsafe static void GetUpperParagraphStyles(Pptx Pptx, HDC__* hDc, 
MyParagraphProperties MyParagProp)
 {
  TextParagraphPropertiesType paragraphProperties = null;
  ListStyle listStyle = null;
  TextListStyleType textListStyleType = null;
  
  Presentation presentation = Pptx.PptxDoc.PresentationPart.Presentation;
  if (Pptx.bIsPlaceholder == 0 && presentation.DefaultTextStyle != 
null)
  {
   switch ((int) Pptx.nCurrentParagraphLevel - 1)
   {
   case 0:
    paragraphProperties = presentation.DefaultTextStyle.Level1ParagraphProperties;
    break;
   case 1:
    paragraphProperties = presentation.DefaultTextStyle.Level2ParagraphProperties;
    break;
   case 2:
    paragraphProperties = presentation.DefaultTextStyle.Level3ParagraphProperties;
    break;
   case 3:
    paragraphProperties = presentation.DefaultTextStyle.Level4ParagraphProperties;
    break;
   case 4:
    paragraphProperties = presentation.DefaultTextStyle.Level5ParagraphProperties;
    break;
   case 5:
    paragraphProperties = presentation.DefaultTextStyle.Level6ParagraphProperties;
    break;
   case 6:
    paragraphProperties = presentation.DefaultTextStyle.Level7ParagraphProperties;
    break;
   case 7:
    paragraphProperties = presentation.DefaultTextStyle.Level8ParagraphProperties;
    break;
   case 8:
    paragraphProperties = presentation.DefaultTextStyle.Level9ParagraphProperties;
    break;
   }
   Module1.MergeParagProp(MyParagProp, paragraphProperties);
  }
  if (Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.TextStyles != 
null)
  {
   // Title and centered-title placeholders take the master title style, as in GetUpperRunStyles.
   if (Pptx.bIsPlaceholder != 0 && 
Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.TextStyles.TitleStyle
 != null && Pptx.CurrentPlaceholder.Type != null && 
((PlaceholderValues) Pptx.CurrentPlaceholder.Type == PlaceholderValues.Title || 
(PlaceholderValues) Pptx.CurrentPlaceholder.Type == PlaceholderValues.CenteredTitle))
   {
    textListStyleType = Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.
TextStyles.TitleStyle;
   }
   else if (!(Pptx.bIsPlaceholder == 0 || 
Pptx.CurrentPlaceholder.Type != null && (PlaceholderValues) Pptx.CurrentPlaceholder.Type != 
PlaceholderValues.Body || Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.
TextStyles.BodyStyle == null))
   {
    // Reached only for a placeholder whose type is null or Body when a body style exists. Unlike
    // the run-style lookup, SubTitle placeholders are not sent to the body style, and
    // non-placeholders get no master layer.
    textListStyleType = Pptx.MyPptxSlide.PptxSlideMasterPart.SlideMaster.TextStyles.BodyStyle;
   }
   if (textListStyleType != null)
   {
    switch ((int) Pptx.nCurrentParagraphLevel - 1)
    {
    case 0:
     paragraphProperties = textListStyleType.Level1ParagraphProperties;
     break;
    case 1:
     paragraphProperties = textListStyleType.Level2ParagraphProperties;
     break;
    case 2:
     paragraphProperties = textListStyleType.Level3ParagraphProperties;
     break;
    case 3:
     paragraphProperties = textListStyleType.Level4ParagraphProperties;
     break;
    case 4:
     paragraphProperties = textListStyleType.Level5ParagraphProperties;
     break;
    case 5:
     paragraphProperties = textListStyleType.Level6ParagraphProperties;
     break;
    case 6:
     paragraphProperties = textListStyleType.Level7ParagraphProperties;
     break;
    case 7:
     paragraphProperties = textListStyleType.Level8ParagraphProperties;
     break;
    case 8:
     paragraphProperties = textListStyleType.Level9ParagraphProperties;
     break;
    }
    Module1.MergeParagProp(MyParagProp, paragraphProperties);
   }
  }
  // The layout layer is picked by placeholder type in the same way as GetUpperRunStyles, and slide
  // numbers again get none.
  if (Pptx.bIsPlaceholder != 0 && Pptx.CurrentPlaceholder.Type != null)
  {
   switch ((PlaceholderValues) Pptx.CurrentPlaceholder.Type)
   {
   case PlaceholderValues.Title:
    MyPlaceholder phTitle = Pptx.MyPptxSlide.Placeholders.PhTitle;
    
    if (phTitle.LayoutShape != null && phTitle.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhTitle.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhTitle.LayoutShape.
TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.Body:
    MyPlaceholder phBody = Pptx.MyPptxSlide.Placeholders.PhBody;
    if (phBody.LayoutShape != null && phBody.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhBody.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhBody.LayoutShape.TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.CenteredTitle:
    MyPlaceholder phCenterTitle = Pptx.MyPptxSlide.Placeholders.PhCenterTitle;
    
    if (phCenterTitle.LayoutShape != null && phCenterTitle.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhCenterTitle.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhCenterTitle.LayoutShape.
TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.SubTitle:
    MyPlaceholder phSubTitle = Pptx.MyPptxSlide.Placeholders.PhSubTitle;
    
    if (phSubTitle.LayoutShape != null && phSubTitle.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhSubTitle.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhSubTitle.LayoutShape.TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.DateAndTime:
    MyPlaceholder phDateTime = Pptx.MyPptxSlide.Placeholders.PhDateTime;
    
    if (phDateTime.LayoutShape != null && phDateTime.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhDateTime.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhDateTime.LayoutShape.TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.SlideNumber:
    break;
   case PlaceholderValues.Footer:
    MyPlaceholder phFooter = Pptx.MyPptxSlide.Placeholders.PhFooter;
    if (phFooter.LayoutShape != null && phFooter.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.PhFooter.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.PhFooter.LayoutShape.TextBody.ListStyle;
    }
    break;
   case PlaceholderValues.Header:
    MyPlaceholder phHeader = Pptx.MyPptxSlide.Placeholders.phHeader;
    
    if (phHeader.LayoutShape != null && phHeader.LayoutShape.TextBody != null && 
Pptx.MyPptxSlide.Placeholders.phHeader.LayoutShape.TextBody.ListStyle != null)
    {
     listStyle = Pptx.MyPptxSlide.Placeholders.phHeader.LayoutShape.
TextBody.ListStyle;
    }
    break;
   }
   if (listStyle != null)
   {
    switch ((int) Pptx.nCurrentParagraphLevel - 1)
    {
    case 0:
     paragraphProperties = listStyle.Level1ParagraphProperties;
     break;
    case 1:
     paragraphProperties = listStyle.Level2ParagraphProperties;
     break;
    case 2:
     paragraphProperties = listStyle.Level3ParagraphProperties;
     break;
    case 3:
     paragraphProperties = listStyle.Level4ParagraphProperties;
     break;
    case 4:
     paragraphProperties = listStyle.Level5ParagraphProperties;
     break;
    case 5:
     paragraphProperties = listStyle.Level6ParagraphProperties;
     break;
    case 6:
     paragraphProperties = listStyle.Level7ParagraphProperties;
     break;
    case 7:
     paragraphProperties = listStyle.Level8ParagraphProperties;
     break;
    case 8:
     paragraphProperties = listStyle.Level9ParagraphProperties;
     break;
    }
    Module1.MergeParagProp(MyParagProp, paragraphProperties);
   }
  }
 }

 /// <summary>
 /// Copies every attribute and bullet child present in SrcPfProp over MyPfProp, so calling it for
 /// successive layers leaves the last layer's value for each field. A null source changes nothing,
 /// and attributes absent from the source keep their earlier values.
 /// </summary>
 internal static void MergeParagProp(MyParagraphProperties MyPfProp, 
TextParagraphPropertiesType SrcPfProp)
 {
  if (SrcPfProp != null)
  {
   if (SrcPfProp.Alignment != null)
   {
    // Alignment and FontAlignment are assigned as the same objects, while the other attributes
    // below are cloned, so later edits to those through MyPfProp do not reach the source element.
    MyPfProp.ParagProp.Alignment = SrcPfProp.Alignment;
   }
   if (SrcPfProp.DefaultTabSize != null)
   {
    MyPfProp.ParagProp.DefaultTabSize = (Int32Value) SrcPfProp.DefaultTabSize.Clone();
   }
   if (SrcPfProp.EastAsianLineBreak != null)
   {
    MyPfProp.ParagProp.EastAsianLineBreak = (BooleanValue) SrcPfProp.EastAsianLineBreak.Clone();
   }
   if (SrcPfProp.FontAlignment != null)
   {
    MyPfProp.ParagProp.FontAlignment = SrcPfProp.FontAlignment;
   }
   if (SrcPfProp.Height != null)
   {
    MyPfProp.ParagProp.Height = (BooleanValue) SrcPfProp.Height.Clone();
   }
   if (SrcPfProp.Indent != null)
   {
    MyPfProp.ParagProp.Indent = (Int32Value) SrcPfProp.Indent.Clone();
   }
   if (SrcPfProp.LatinLineBreak != null)
   {
    MyPfProp.ParagProp.LatinLineBreak = (BooleanValue) SrcPfProp.LatinLineBreak.Clone();
   }
   if (SrcPfProp.LeftMargin != null)
   {
    MyPfProp.ParagProp.LeftMargin = (Int32Value) SrcPfProp.LeftMargin.Clone();
   }
   if (SrcPfProp.Level != null)
   {
    MyPfProp.ParagProp.Level = (Int32Value) SrcPfProp.Level.Clone();
   }
   if (SrcPfProp.LineSpacing != null)
   {
    MyPfProp.ParagProp.LineSpacing = (LineSpacing) SrcPfProp.LineSpacing.Clone();
   }
   if (SrcPfProp.RightMargin != null)
   {
    MyPfProp.ParagProp.RightMargin = (Int32Value) SrcPfProp.RightMargin.Clone();
   }
   if (SrcPfProp.RightToLeft != null)
   {
    MyPfProp.ParagProp.RightToLeft = (BooleanValue) SrcPfProp.RightToLeft.Clone();
   }
   if (SrcPfProp.SpaceAfter != null)
   {
    MyPfProp.ParagProp.SpaceAfter = (SpaceAfter) SrcPfProp.SpaceAfter.Clone();
   }
   if (SrcPfProp.SpaceBefore != null)
   {
    MyPfProp.ParagProp.SpaceBefore = (SpaceBefore) SrcPfProp.SpaceBefore.Clone();
   }
   
   // Bullet children are kept by reference to the source elements, not copied.
   NoBullet noBullet = SrcPfProp.GetFirstChild<NoBullet>();
   
   CharacterBullet characterBullet = SrcPfProp.GetFirstChild<CharacterBullet>();
   
   BulletFont bulletFont = SrcPfProp.GetFirstChild<BulletFont>();
   
   BulletFontText bulletFontText = SrcPfProp.GetFirstChild<BulletFontText>();
   
   BulletColor bulletColor = SrcPfProp.GetFirstChild<BulletColor>();
   
   BulletColorText bulletColorText = SrcPfProp.GetFirstChild<BulletColorText>();
   
   BulletSizePoints bulletSizePoints = SrcPfProp.GetFirstChild<BulletSizePoints>();

   BulletSizePercentage bulletSizePercentage = SrcPfProp.GetFirstChild<BulletSizePercentage>();

   AutoNumberedBullet autoNumberedBullet = SrcPfProp.GetFirstChild<AutoNumberedBullet>();

   // A NoBullet from a later layer is stored beside any bullet fields set earlier; none of them
   // are cleared, and ParagraphHasBullet checks NoBullet first.
   if (noBullet != null)
   {
    MyPfProp.NoBullet = noBullet;
   }
   if (characterBullet != null)
   {
    MyPfProp.CharacterBullet = characterBullet;
   }
   if (bulletFont != null)
   {
    MyPfProp.BulletFont = bulletFont;
   }
   if (bulletFontText != null)
   {
    MyPfProp.BulletFontText = bulletFontText;
   }
   if (bulletColor != null)
   {
    MyPfProp.BulletColor = bulletColor;
   }
   if (bulletColorText != null)
   {
    MyPfProp.BulletColorText = bulletColorText;
   }
   if (bulletSizePoints != null)
   {
    MyPfProp.BulletSizePoints = bulletSizePoints;
   }
   if (bulletSizePercentage != null)
   {
    MyPfProp.BulletSizePercentage = bulletSizePercentage;
   }
   if (autoNumberedBullet != null)
   {
    MyPfProp.BulletAutoNum = autoNumberedBullet;
   }
  }
 }

 /// <summary>
 /// Passes the border's outline to OutlineToLogPen, or null when there is no border element.
 /// </summary>
 internal static tagLOGPEN GetTableBorderLogPen(Pptx Pptx, ThemeableLineStyleType 
TblBorder)
 {
  Outline outline;
  if (TblBorder != null)
  {
   outline = TblBorder.Outline;
  }
  else
  {
   outline = null;
  }
  return Module1.OutlineToLogPen(Pptx, outline);
 }

 /// <summary>
 /// Returns 1 when the merged properties hold no NoBullet and have a character bullet, bullet font,
 /// font text, colour or colour text. A size or auto-number entry on its own does not count, and
 /// null properties give 0.
 /// </summary>
 internal static int ParagraphHasBullet(MyParagraphProperties MyParagProperties)
 {
  int result;
  if (MyParagProperties != null && MyParagProperties.NoBullet == null 
&& (MyParagProperties.CharacterBullet != null || MyParagProperties.BulletFont != null || MyParagProperties.BulletFontText != null || MyParagProperties.BulletColor != null || MyParagProperties.BulletColorText != null))
  {
   result = 1;
  }
  else
  {
   result = 0;
  }
  return result;
 }

 /// <summary>
 /// Builds a bitmask of the style regions a cell falls in: first row 64, last row 256, first column
 /// 32, last column 128, even or odd row 2 or 8, even or odd column 1 or 4, and the four corners
 /// 1024, 512, 4096 and 2048. In a 3 by 3 table cell (0, 0) gives 1123, and a 1 by 1 table sets all
 /// ten region bits, 8163.
 /// </summary>
 internal static uint GetAppliedFlags(TableCell TblCell, int nRow, 
int nCol, int nTotalRows, int nTotalCols)
 {
  uint flags = 0U;

  // Plain assignment rather than |=, since flags is still 0 at this point.
  if (nRow == 0){
   flags = 64U;
  }

  if (nRow == nTotalRows - 1)
  {
   flags |= 256U;
  }
  if (nCol == 0)
  {
   flags |= 32U;
  }
  if (nCol == nTotalCols - 1)
  {
   flags |= 128U;
  }
  // Row and column parity count from 0, so the first row is even (2) and the second odd (8).
  if (nRow % 2 == 0)
  {
   flags |= 2U;
  }
  else
  {
   flags |= 8U;
  }
  if (nCol % 2 == 0)
  {
   flags |= 1U;
  }
  else
  {
   flags |= 4U;
  }
  // Corner flags: top-right 512, top-left 1024, bottom-left 4096, bottom-right 2048.
  if (nRow == 0 && nCol == nTotalCols - 1)
  {
   flags |= 512U;
  }
  if (nRow == 0 && nCol == 0)
  {
   flags |= 1024U;
  }
  if (nCol == 0 && nRow == nTotalRows - 1)
  {
   flags |= 4096U;
  }
  if (nCol == nTotalCols - 1 && nRow == nTotalRows - 1)
  {
   flags |= 2048U;
  }
  return flags;
 }

 /// <summary>
 /// Writes 0 for a Shape or 1 for a ConnectionShape and returns 1. Any other element returns 0 and
 /// leaves *ElementType unchanged.
 /// </summary>
 internal unsafe static int IsShapeOrConncetionShape(OpenXmlElement Element, 
_PPTX_ELEMENT_TYPE* ElementType)
 {
  if (Element is Shape)
  {
   *(int*) ElementType = 0;
   return 1;
  }
  if (Element is ConnectionShape)
  {
   *(int*) ElementType = 1;
   return 1;
  }
  return 0;
 }

 /// <summary>
 /// Copies the string's UTF-16 units and appends a terminating zero, so pwszDest must hold at least
 /// Length + 1 chars. An empty string writes just the terminator.
 /// </summary>
 internal unsafe static void CopyStringToWideCharacter(char* pwszDest, string 
StrSource)
    {
        int i = 0;
        if (0 < StrSource.Length)
        {
            do
            {
                pwszDest[i] = StrSource[i];
                i = i + 1;
            }
            while (i < StrSource.Length);
        }
        pwszDest[i] = '\0';
    }

 /// <summary>
 /// Collects the text of every run in each shape's text body on the part into Pptx.AllRunTexts, in
 /// document order. It visits only sp elements directly under spTree, so shapes nested in groups
 /// are not visited, and the list grows on each call.
 /// </summary>
 internal static void FixSpaceRuns(Pptx Pptx, OpenXmlPart 
part)
    {
       // The parsed tree is cached as an annotation on the part, so later calls for the same part
       // reuse it instead of parsing the stream again.
       System.Xml.Linq.XDocument document = part.Annotation<System.Xml.Linq.XDocument>();
       if (document == null)
       {
           document = System.Xml.Linq.XDocument.Load(System.Xml.XmlReader.Create(new System.IO.StreamReader(part.GetStream())));
           part.AddAnnotation((object)document);
       }
       // Elements are matched by local name only, so any namespace prefix is accepted.
       if (document.Root.FirstNode is System.Xml.Linq.XElement)
       {
           System.Xml.Linq.XElement slideData = (System.Xml.Linq.XElement) document.Root.FirstNode;
           while (slideData != null && slideData.Name.LocalName != "cSld")
           {
               slideData = (System.Xml.Linq.XElement) slideData.NextNode;
           }
           if (slideData == null)
           {
               return;
           }
           System.Xml.Linq.XElement shapeTree = (System.Xml.Linq.XElement) slideData.FirstNode;
           while (shapeTree != null && shapeTree.Name.LocalName != "spTree")
           {
               shapeTree = (System.Xml.Linq.XElement) shapeTree.NextNode;
           }
           if (shapeTree == null)
           {
               return;
           }
           // Only direct children named sp are searched; other shape kinds are skipped by the
           // continue below.
           for (System.Xml.Linq.XElement shape = (System.Xml.Linq.XElement) shapeTree.FirstNode; shape != null; shape = (System.Xml.Linq.XElement) shape.NextNode)
           {
               if (shape.Name.LocalName != "sp")
               {
                   continue;
               }
               // A shape without a txBody child adds nothing.
               System.Xml.Linq.XElement textBody = (System.Xml.Linq.XElement) shape.FirstNode;
               while (textBody != null && textBody.Name.LocalName != "txBody")
               {
                   textBody = (System.Xml.Linq.XElement) textBody.NextNode;
               }
               if (textBody == null)
               {
                   continue;
               }
               for (System.Xml.Linq.XElement paragraph = (System.Xml.Linq.XElement) textBody.FirstNode; paragraph != null; paragraph = (System.Xml.Linq.XElement) paragraph.NextNode)
               {
                   if (paragraph.Name.LocalName != "p")
                   {
                       continue;
                   }
                   // Only r elements add text; line breaks and fields inside a paragraph are
                   // skipped. XElement.Value joins all descendant text of the run.
                   for (System.Xml.Linq.XElement run = (System.Xml.Linq.XElement) paragraph.FirstNode; run != null; run = (System.Xml.Linq.XElement) run.NextNode)
                   {
                       if (run.Name.LocalName == "r")
                       {
                           Pptx.AllRunTexts.Add(run.Value);
                       }
                   }
               }
           }
       }
    }

 /// <summary>
 /// Forwards to L_MemorySet with the count unchanged.
 /// </summary>
 internal unsafe static void MemorySetBitmap(_BITMAPHANDLE* dest, int c, uint count)
 {
  Module1.L_MemorySet((void*) dest, c, count);
 }

 internal unsafe static void MemorySetTextBox(_MYPPTXTEXTBOX* dest, int c, uint count)
 {
  Module1.L_MemorySet((void*) dest, c, count);
 }

 /// <summary>
 /// Forwards to L_MemoryCopy with the count unchanged.
 /// </summary>
 internal unsafe static void MemoryCopyChars(char* dest, char* src, uint count)
    {
        Module1.L_MemoryCopy((void*) dest, (void*) src, count);
    }

 /// <summary>
 /// Returns true when __native_dllmain_reason equals uint.MaxValue, or when __native_vcclrit_reason
 /// is anything but uint.MaxValue. Otherwise it returns false only when __native_dllmain_reason is
 /// 0 or 1.
 /// </summary>
 [return: MarshalAs(UnmanagedType.U1)]
 internal static bool IsSafeForManagedCode()
 {
  if (Module1.__native_dllmain_reason == uint.MaxValue)
  {
   return true;
  }
  if (Module1.__native_vcclrit_reason != uint.MaxValue)
  {
   return true;
  }
  return Module1.__native_dllmain_reason != 1U && Module1.__native_dllmain_reason != 0U;
 }

 /// <summary>
 /// Always throws, keeping the original load failure and the later one as separate inner
 /// exceptions.
 /// </summary>
 internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
 {
  throw new e.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", 
innerException, nestedException);
 }

 /// <summary>
 /// Always throws e.ModuleLoadException with the given message; the overload below adds an inner
 /// exception.
 /// </summary>
 internal static void ThrowModuleLoadException(string errorMessage)
 {
  throw new e.ModuleLoadException(errorMessage);
 }

 internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
 {
  throw new e.ModuleLoadException(errorMessage, innerException);
 }

 /// <summary>
 /// InitializeUninitializer passes DomainUnload here.
 /// </summary>
 internal static void RegisterModuleUninitializer(EventHandler handler)
 {
  e.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
 }

 /// <summary>
 /// Reads the native layout field by field: a uint at offset 0, ushorts at offsets 4 and 6, then
 /// the eight single bytes at offsets 8 to 15.
 /// </summary>
 [SecuritySafeCritical]
 internal unsafe static Guid FromGUID(_GUID* guid)
 {
  return new Guid(*(uint*) guid, *(ushort*) 
(checked((nint) unchecked((long) guid + 4L))), *(ushort*) (checked((nint) unchecked((long) guid + 6L))), *(byte*) 
(checked((nint) unchecked((long) guid + 8L))), *(byte*) (checked((nint) unchecked(
(long) guid + 9L))), *(byte*) (checked((nint) unchecked((long) guid + 10L))), 
*(byte*) (checked((nint) unchecked((long) guid + 11L))), *(byte*) (checked((nint) 
unchecked((long) guid + 12L))), *(byte*) (checked((nint) unchecked((long) guid + 
13L))), *(byte*) (checked((nint) unchecked((long) guid + 14L))), *(byte*) (
checked((nint) unchecked((long) guid + 15L))));
 }

 /// <summary>
 /// Returns 0 whatever the cookie is.
 /// </summary>
 [SecuritySafeCritical]
 internal unsafe static int DoNothing(void* cookie)
 {
  GC.KeepAlive(int.MaxValue);
  return 0;
 }

 /// <summary>
 /// True when ga returns true while eh is false, or when gb returns true while ej is false and
 /// __native_startup_state is still __uninitialized.
 /// </summary>
 [SecuritySafeCritical]
 [return: MarshalAs(UnmanagedType.U1)]
 internal static bool NeedsInitialization()
 {
  return (Module1.ga() && !Module1.eh) || (Module1.gb() && !Module1.
ej && Module1.__native_startup_state == __enative_startup_state.
__uninitialized);
 }

 [return: MarshalAs(UnmanagedType.U1)]
 internal static bool NeedsUninitialization()
 {
  return Module1.ei;
 }

 /// <summary>
 /// These Reset methods each put one state field back to its starting value of 0, false or
 /// Uninitialized.
 /// </summary>
 internal static void ResetDomainInitialized()
 {
  Module1.DomainInitialized = 0;
 }

 internal static void ResetUninitializeStarted()
 {
  Module1.UninitializeStarted = 0;
 }

 internal static void ResetIsDefaultDomain()
 {
  Module1.IsDefaultDomain = false;
 }

 internal static void ResetInitializedPerProcess()
 {
  Module1.InitializedPerProcess = e.Progress.State.Uninitialized;
 }

 internal static void ResetInitializedNative()
 {
  Module1.InitializedNative = e.Progress.State.Uninitialized;
 }

 internal static void ResetInitializedPerAppDomain()
 {
  Module1.InitializedPerAppDomain = e.Progress.State.Uninitialized;
 }

 internal static void ResetInitializedVtables()
 {
  Module1.InitializedVtables = e.Progress.State.Uninitialized;
 }

 /// <summary>
 /// Stores the default-domain failure message in the root handle, then calls ge.
 /// </summary>
 [SecurityCritical]
 internal unsafe static void InitializeDefaultAppDomain(e.LanguageSupport* languageSupport)
 {
  Module1.AssignRoot((az*) languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
  Module1.ge();
 }

 /// <summary>
 /// Stores the registration failure message, then registers DomainUnload as the uninitialiser
 /// handler.
 /// </summary>
 [DebuggerStepThrough]
 [SecurityCritical]
 internal unsafe static void InitializeUninitializer(e.LanguageSupport* languageSupport)
 {
  Module1.AssignRoot((az*) languageSupport, "The C++ module failed to load during registration for the unload events.\n");
  Module1.RegisterModuleUninitializer(new EventHandler(Module1.DomainUnload));
 }

 /// <summary>
 /// Delegates entirely to _app_exit_callback.
 /// </summary>
 [SecurityCritical]
 internal static void UninitializeAppDomain()
 {
  Module1._app_exit_callback();
 }

 /// <summary>
 /// Runs _exit_callback first and clears eh. When en is set, it also runs _cexit, then resets
 /// __native_startup_state to __uninitialized and clears en, in that order. ej is cleared in every
 /// case, and 0 is always returned.
 /// </summary>
 [SecurityCritical]
 internal unsafe static int UninitializeDefaultDomain(void* cookie)
 {
  Module1._exit_callback();
  Module1.eh = false;
  if (Module1.en)
  {
   Module1._cexit();
   Module1.__native_startup_state = __enative_startup_state.__uninitialized;
   Module1.en = false;
  }
  Module1.ej = false;
  return 0;
 }

 [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
 [PrePrepareMethod]
 [SecurityCritical]
 internal static void DomainUnload(object source, EventArgs arguments)
 {
  // Runs only for an initialised domain, and only for the first caller: Interlocked.Exchange
  // returns the previous value, so a second unload event sees 1 and does nothing.
  if (Module1.DomainInitialized != 0 && Interlocked.Exchange(ref Module1.UninitializeStarted, 1) == 0)
  {
   // The decrement result is taken before UninitializeAppDomain runs, and gv is called afterwards
   // only when ek dropped to 0.
   bool lastDomain = Interlocked.Decrement(ref Module1.ek) == 0;
   Module1.UninitializeAppDomain();
   if (lastDomain)
   {
    Module1.gv();
   }
  }
 }

 /// <summary>
 /// Undoes the increment made in InitializeLanguageSupport. An exception here is rethrown as a
 /// nested load exception that also carries innerException.
 /// </summary>
 [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
 [DebuggerStepThrough]
 [SecurityCritical]
 internal unsafe static void Cleanup(e.LanguageSupport* languageSupport, Exception innerException)
 {
  try
  {
   bool lastDomain = Interlocked.Decrement(ref Module1.ek) == 0;
   Module1.UninitializeAppDomain();
   if (lastDomain)
   {
    Module1.gv();
   }
  }
  catch (Exception nestedException)
  {
   Module1.ThrowNestedModuleLoadException(innerException, nestedException);
  }
 }

 /// <summary>
 /// Allocates the root's GC handle and returns the same pointer for chaining.
 /// </summary>
 [SecurityCritical]
 internal unsafe static e.LanguageSupport* ConstructLanguageSupport(e.LanguageSupport* languageSupport)
 {
  Module1.ConstructRoot((az*) languageSupport);
  return languageSupport;
 }

 /// <summary>
 /// Frees the root's GC handle and zeroes the slot.
 /// </summary>
 [SecurityCritical]
 internal unsafe static void DestructLanguageSupport(e.LanguageSupport* languageSupport)
 {
  Module1.DestructRoot((az*) languageSupport);
 }

 /// <summary>
 /// Stores a generic load-failure message, raises ek inside a constrained region, then calls gs. On
 /// failure, ek is lowered again through Cleanup only if it was raised, and the message held by the
 /// root at that moment is thrown as a ModuleLoadException.
 /// </summary>
 [DebuggerStepThrough]
 [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
 [SecurityCritical]
 internal unsafe static void InitializeLanguageSupport(e.LanguageSupport* languageSupport)
 {
  bool incremented = false;
  RuntimeHelpers.PrepareConstrainedRegions();
  try
  {
   Module1.AssignRoot((az*) languageSupport, "The C++ module failed to load.\n");
   // The increment sits in a finally block of a constrained region, so the increment and the
   // incremented flag are not separated by an asynchronous exception.
   RuntimeHelpers.PrepareConstrainedRegions();
   try
   {
   }
   finally
   {
    Interlocked.Increment(ref Module1.ek);
    incremented = true;
   }
   Module1.gs(languageSupport);
  }
  catch (Exception innerException)
  {
   // Cleanup can itself throw a nested load exception; in that case the ModuleLoadException below
   // is not reached.
   if (incremented)
   {
    Module1.Cleanup(languageSupport, innerException);
   }
   Module1.ThrowModuleLoadException(Module1.RootToString((az*) languageSupport), innerException);
  }
 }

 /// <summary>
 /// Stores a new GCHandle with a null target in the first pointer-sized slot of root. AssignRoot,
 /// RootToString and DestructRoot all read that slot, so this has to run first.
 /// </summary>
 [SecuritySafeCritical]
 [DebuggerStepThrough]
 internal unsafe static az* ConstructRoot(az* root)
 {
  *(IntPtr*) root = (IntPtr) GCHandle.Alloc(null);
  return root;
 }

 /// <summary>
 /// After Free the slot is zeroed, so the handle must not be used again until ConstructRoot runs.
 /// </summary>
 [DebuggerStepThrough]
 [SecurityCritical]
 internal unsafe static void DestructRoot(az* root)
 {
  GCHandle handle = (GCHandle) (*(IntPtr*) root);
  handle.Free();
  *(IntPtr*) root = IntPtr.Zero;
 }

 /// <summary>
 /// Replaces the handle's target with value; the previous message is simply dropped.
 /// </summary>
 [SecurityCritical]
 [DebuggerStepThrough]
 internal unsafe static az* AssignRoot(az* root, 
string value)
 {
  GCHandle handle = (GCHandle) (*(IntPtr*) root);
  handle.Target = value;
  return root;
 }

 /// <summary>
 /// Returns the current target cast to string, null before any AssignRoot.
 /// </summary>
 [SecuritySafeCritical]
 internal unsafe static string RootToString(az* root)
 {
  GCHandle handle = (GCHandle) (*(IntPtr*) root);
  return (string) handle.Target;
 }

 /// <summary>
 /// Rebuilds the GCHandle from the stored pointer and returns it boxed, or null when no cookie is
 /// set.
 /// </summary>
 [DebuggerStepThrough]
 [SecurityCritical]
 internal unsafe static ValueType GetAppDomainCookie()
 {
  if (Module1.AppDomainCookie != null)
  {
   return (ValueType) GCHandle.FromIntPtr(new IntPtr(Module1.AppDomainCookie));
  }
  return null;
 }

 /// <summary>
 /// Sets the cookie pointer to null before passing value to hi.
 /// </summary>
 [SecurityCritical]
 [DebuggerStepThrough]
 internal unsafe static void ResetAppDomainCookie(object value)
 {
  Module1.AppDomainCookie = null;
  Module1.hi(value);
 }

 /// <summary>
 /// True whenever hj returns a non-null value.
 /// </summary>
 [DebuggerStepThrough]
 [SecuritySafeCritical]
 [return: MarshalAs(UnmanagedType.U1)]
 internal static bool HasAppDomainCookie()
 {
  bool result;
  if (Module1.hj() == null)
  {
   result = false;
  }
  else
  {
   result = true;
  }
  return result;
 }

 /// <summary>
 /// The first reference, when no cookie exists, creates a new cookie object and resets the count to
 /// 0, so after that call the count is 1.
 /// </summary>
 [SecurityCritical]
 [DebuggerStepThrough]
 internal static void AddAppDomainCookieRef()
 {
  if (!Module1.HasAppDomainCookie())
  {
   Module1.ResetAppDomainCookie(new object());
   Module1.AppDomainCookieRefCount = 0;
  }
  Module1.AppDomainCookieRefCount = Module1.AppDomainCookieRefCount + 1;
 }

 /// <summary>
 /// The count is lowered without a lower bound check; hk runs exactly when it reaches 0.
 /// </summary>
 [SecurityCritical]
 [DebuggerStepThrough]
 internal static void ReleaseAppDomainCookieRef()
 {
  Module1.AppDomainCookieRefCount = Module1.AppDomainCookieRefCount - 1;
  if (Module1.AppDomainCookieRefCount == 0)
  {
   Module1.hk();
  }
 }

 /// <summary>
 /// Adds a reference, then reports whether a cookie exists afterwards.
 /// </summary>
 [SecurityCritical]
 [DebuggerStepThrough]
 [return: MarshalAs(UnmanagedType.U1)]
 internal static bool AcquireAppDomainCookie()
 {
  Module1.AddAppDomainCookieRef();
  return Module1.HasAppDomainCookie();
 }

 [SecurityCritical]
 [DebuggerStepThrough]
 internal static void ReleaseAppDomainCookie()
 {
  Module1.ReleaseAppDomainCookieRef();
 }

 /// <summary>
 /// With a cookie, allocates a 128-byte block, stores its encoded address in both es and et, sets
 /// er to 32 and returns 1. Without a cookie, none of these change and 0 is returned.
 /// </summary>
 [DebuggerStepThrough]
 [SecurityCritical]
 internal unsafe static int _initatexit_m()
 {
  int result = 0;
  if (Module1.AcquireAppDomainCookie() == true)
  {
   IntPtr intPtr = Marshal.AllocHGlobal(128);
   delegate*<void>* ptr = (delegate*<void>*) Module1.EncodePointer(intPtr.ToPointer());
   Module1.es = ptr;
   Module1.et = Module1.es;
   Module1.er = 32U;
   result = 1;
  }
  return result;
 }

 /// <summary>
 /// Sets up the app-domain list in the same way as _initatexit_m, but returns 1 even when no cookie
 /// could be acquired and nothing was allocated.
 /// </summary>
 [SecurityCritical]
 [DebuggerStepThrough]
 internal unsafe static int _initatexit_app_domain()
 {
  if (Module1.AcquireAppDomainCookie() == true)
  {
   IntPtr intPtr = Marshal.AllocHGlobal(128);
   delegate*<void>* ptr = (delegate*<void>*) Module1.EncodePointer(intPtr.ToPointer());
   Module1.__onexitbegin_app_domain = ptr;
   Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
   Module1.__exit_list_size_app_domain = 32U;
  }
  return 1;
 }

 /// <summary>
 /// Returns the handle of the module that defines e.ThisModule.
 /// </summary>
 [DebuggerStepThrough]
 internal static ModuleHandle GetThisModuleHandle()
 {
  return typeof(e.ThisModule).Module.ModuleHandle;
 }

 /// <summary>
 /// Treats the pointer value as a metadata token, resolves it as a method in this module, and
 /// returns that method's native entry point.
 /// </summary>
 [SecurityCritical]
 [DebuggerStepThrough]
 internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
 {
  return (delegate*<void*>) Module1.GetThisModuleHandle().ResolveMethodHandle((int) (void*) methodToken).
GetFunctionPointer().ToPointer();
 }
}
