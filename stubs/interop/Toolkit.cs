// Stand-in for the imaging toolkit's kernel header types: the bitmap handle, the save options and the redirected file
// handle. The layout of _BITMAPHANDLE is the one the native stand-in (stubs/native/stub.h, StubBitmap) uses; the modules
// read Flags at offset 36.

public unsafe partial struct _BITMAPHANDLE
{
	public uint uStructSize;    // 0
	public int Width;           // 4
	public int Height;          // 8
	public int BitsPerPixel;    // 12
	public int BytesPerLine;    // 16
	public int XResolution;     // 20
	public int YResolution;     // 24
	public int ViewPerspective; // 28: 1 top-left, 4 bottom-left
	public int Order;           // 32: 0 RGB, 1 BGR, 2 gray
	public uint Flags;          // 36
	public uint MemoryType;     // 40
	public uint nColors;        // 44
	public byte* Addr;          // 48
	public ulong Size;          // 56
	public void* pPalette;      // 64: nColors tagRGBQUADs
}

public partial struct _SAVEFILEOPTION { public uint uStructSize; public uint Flags; public int PageNumber; public int Passes; }

// Opaque redirected-file handle.
public partial struct L_HFILE__ { public int unused; }

// Kinds of objects the kernel's resource tracker (L_ResourceAdd/L_ResourceRemove) records.
public enum RESOURCE_TYPE { RESOURCE_GRAPHICS = 1, RSRC_TYPE_GRAPHICS_TABLE = 2 }
