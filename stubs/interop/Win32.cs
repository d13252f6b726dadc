// Stand-in for the Windows SDK declarations (windef.h, wingdi.h, minwinbase.h) that the modules use: structs with the
// SDK's field layout and the opaque handle types (H*__). Members are added as the code reads them (types are partial).
using System;

public partial struct tagPOINT { public int x; public int y; }
public partial struct tagSIZE { public int cx; public int cy; }
public partial struct tagRECT { public int left; public int top; public int right; public int bottom; }
public partial struct tagRGBQUAD { public byte rgbBlue; public byte rgbGreen; public byte rgbRed; public byte rgbReserved; }
public partial struct tagLOGPEN { public uint lopnStyle; public tagPOINT lopnWidth; public uint lopnColor; }
// lbHatch is a ULONG_PTR: 8 bytes on 64 bits.
public partial struct tagLOGBRUSH { public uint lbStyle; public uint lbColor; public UIntPtr lbHatch; }

public unsafe partial struct tagLOGFONTA
{
	public int lfHeight; public int lfWidth; public int lfEscapement; public int lfOrientation; public int lfWeight;
	public byte lfItalic; public byte lfUnderline; public byte lfStrikeOut; public byte lfCharSet;
	public byte lfOutPrecision; public byte lfClipPrecision; public byte lfQuality; public byte lfPitchAndFamily;
	public fixed sbyte lfFaceName[32];
}

public unsafe partial struct tagLOGFONTW
{
	public int lfHeight; public int lfWidth; public int lfEscapement; public int lfOrientation; public int lfWeight;
	public byte lfItalic; public byte lfUnderline; public byte lfStrikeOut; public byte lfCharSet;
	public byte lfOutPrecision; public byte lfClipPrecision; public byte lfQuality; public byte lfPitchAndFamily;
	public fixed char lfFaceName[32];
}

public partial struct tagTEXTMETRICA
{
	public int tmHeight; public int tmAscent; public int tmDescent; public int tmInternalLeading; public int tmExternalLeading;
	public int tmAveCharWidth; public int tmMaxCharWidth; public int tmWeight; public int tmOverhang;
	public int tmDigitizedAspectX; public int tmDigitizedAspectY;
	public byte tmFirstChar; public byte tmLastChar; public byte tmDefaultChar; public byte tmBreakChar;
	public byte tmItalic; public byte tmUnderlined; public byte tmStruckOut; public byte tmPitchAndFamily; public byte tmCharSet;
}

public partial struct _SYSTEMTIME
{
	public ushort wYear; public ushort wMonth; public ushort wDayOfWeek; public ushort wDay;
	public ushort wHour; public ushort wMinute; public ushort wSecond; public ushort wMilliseconds;
}

// Opaque handles: only ever used through pointers.
public partial struct HDC__ { public int unused; }
public partial struct HWND__ { public int unused; }
public partial struct HFONT__ { public int unused; }
public partial struct HBRUSH__ { public int unused; }
public partial struct HPEN__ { public int unused; }
public partial struct HRGN__ { public int unused; }
public partial struct HPALETTE__ { public int unused; }
public partial struct HINSTANCE__ { public int unused; }

public unsafe partial struct _GUID { public uint Data1; public ushort Data2; public ushort Data3; public fixed byte Data4[8]; }
public unsafe partial struct _EXCEPTION_POINTERS { public void* ExceptionRecord; public void* ContextRecord; }
