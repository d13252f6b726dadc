// Stand-in for the imaging toolkit's drawing-engine header (ltdrw): the engine, pen, brush and path handles the
// modules hold by pointer, the structs its metric and path calls fill, and its enums. Layouts match stubs/native/ltdrw.c.
using System.Runtime.InteropServices;

namespace ltdrw
{
	public partial struct Engine { }

	public partial struct Pen { }

	public partial struct Brush { }

	public partial struct GraphicsPath { }

	public enum EngineType
	{
		Default = 0,
		Gdi = 1,
		GdiPlus = 2,
	}

	[StructLayout(LayoutKind.Sequential)]
	public partial struct FontMetrics
	{
		public double Height;
		public double Ascent;
		public double Descent;
		public double InternalLeading;
		public double ExternalLeading;
		public double AveCharWidth;
		public double MaxCharWidth;
	}

	[StructLayout(LayoutKind.Sequential)]
	public partial struct CharWidthInfo
	{
		public double A;
		public double B;
		public double C;
	}

	public enum Alignment
	{
		Left = 0,
		Center = 1,
		Right = 2,
		Top = 0,
		Middle = 4,
		Bottom = 8,
		WordBreak = 16,
	}
}

[StructLayout(LayoutKind.Sequential)]
public partial struct L_POINTD
{
	public double x;
	public double y;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct L_MATRIX
{
	public double m11, m12, m21, m22, dx, dy;
}

public enum DRAWTEXTALIGN
{
	DRAWTEXTALIGN_NEAR = 0,
	DRAWTEXTALIGN_CENTER = 1,
	DRAWTEXTALIGN_FAR = 2,
}

public enum DRAWCOMBINEMODE
{
	DRAWCOMBINEMODE_REPLACE = 0,
	DRAWCOMBINEMODE_INTERSECT = 1,
	DRAWCOMBINEMODE_UNION = 2,
	DRAWCOMBINEMODE_XOR = 3,
	DRAWCOMBINEMODE_EXCLUDE = 4,
	DRAWCOMBINEMODE_COMPLEMENT = 5,
}

// A text outline that GetDrawStringPath makes and AddDrawStringPath draws: points with their PT_* types.
[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct _DRAWSTRINGPATH
{
	public L_POINTD* pPoints;
	public byte* pTypes;
	public int nCount;
}

public enum RASTERIZEDOC_SIZEMODE
{
	RASTERIZEDOC_SIZEMODE_NONE = 0,
	RASTERIZEDOC_SIZEMODE_FIT = 1,
	RASTERIZEDOC_SIZEMODE_FIT_ALWAYS = 2,
	RASTERIZEDOC_SIZEMODE_FIT_WIDTH = 3,
	RASTERIZEDOC_SIZEMODE_STRETCH = 4,
}
