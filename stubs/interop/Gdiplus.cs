// Stands in for the GDI+ flat API's C++ wrapper types (gdiplus.h: Gdiplus::Color, Pen, Image, ...) and its
// enums, as the modules name them. The functions themselves are the real libgdiplus (Mono maps gdiplus.dll to it).
// The wrapper classes are only reached through pointers and byte offsets, so they carry a size and no fields.
using System.Runtime.InteropServices;

namespace Gdiplus
{
	public enum Status
	{
		Ok, GenericError, InvalidParameter, OutOfMemory, ObjectBusy, InsufficientBuffer, NotImplemented,
		Win32Error, WrongState, Aborted, FileNotFound, ValueOverflow, AccessDenied, UnknownImageFormat,
		FontFamilyNotFound, FontStyleNotFound, NotTrueTypeFont, UnsupportedGdiplusVersion,
		GdiplusNotInitialized, PropertyNotFound, PropertyNotSupported, ProfileNotFound
	}

	public enum Unit { UnitWorld, UnitDisplay, UnitPixel, UnitPoint, UnitInch, UnitDocument, UnitMillimeter }

	public enum WrapMode { WrapModeTile, WrapModeTileFlipX, WrapModeTileFlipY, WrapModeTileFlipXY, WrapModeClamp }

	public enum RotateFlipType
	{
		RotateNoneFlipNone, Rotate90FlipNone, Rotate180FlipNone, Rotate270FlipNone,
		RotateNoneFlipX, Rotate90FlipX, Rotate180FlipX, Rotate270FlipX
	}

	public enum ColorAdjustType { ColorAdjustTypeDefault, ColorAdjustTypeBitmap, ColorAdjustTypeBrush, ColorAdjustTypePen, ColorAdjustTypeText }

	public enum ColorMatrixFlags { ColorMatrixFlagsDefault, ColorMatrixFlagsSkipGrays, ColorMatrixFlagsAltGray }

	public unsafe partial struct GdiplusStartupInput
	{
		public uint GdiplusVersion;
		public void* DebugEventCallback;
		public int SuppressBackgroundThread;
		public int SuppressExternalCodecs;
	}

	public unsafe partial struct GdiplusStartupOutput
	{
		public void* NotificationHook;
		public void* NotificationUnhook;
	}

	public partial struct Point { public int X, Y; }

	[StructLayout(LayoutKind.Sequential, Size = 4)] public partial struct Color { }
	[StructLayout(LayoutKind.Sequential, Size = 100)] public partial struct ColorMatrix { }

	// Wrapper objects: a native pointer and the last status (Image and Graphics-derived classes also a vtable).
	[StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct Pen { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct Graphics { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] public partial struct Image { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] public partial struct LinearGradientBrush { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct ImageAttributes { }

	// Flat-API handles, opaque.
	public partial struct GpGraphics { }
	public partial struct GpPen { }
	public partial struct GpBrush { }
	public partial struct GpImage { }
	public partial struct GpLineGradient { }
	public partial struct GpImageAttributes { }
}
