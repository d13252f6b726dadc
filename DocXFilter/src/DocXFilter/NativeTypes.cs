using System.Runtime.InteropServices;

// The blocks the loader hands the filter by pointer and the drawing tables of the module. They sit in the
// global namespace because the module names them there (global::TableProperties, unqualified pointers).

/// <summary>Page information block: the loader keeps it between calls.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct _PAGEINFO
{
	public int nPageCount;
	public int nPageWidth;
	public int nPageHeight;
	public int nPageNumber;
	/// <summary>GCHandle (as an int) of the abstract numbering array built for an earlier page, or 0.</summary>
	public int docxAbstractNum;
}

/// <summary>Metadata block: a flag int, then eight 128-char fields 256 bytes apart (GetMetadata's offsets).</summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal unsafe struct _METADATA
{
	public int nFlags;
	public fixed char Title[128];
	public fixed char Subject[128];
	public fixed char Author[128];
	public fixed char Keywords[128];
	public fixed char Revision[128];
	public fixed char LastModifiedBy[128];
	public fixed char Created[128];
	public fixed char Modified[128];
}

/// <summary>Filter data: a count at offset 536 and 88-byte entries from 652, each led by a GCHandle (FreeManagedData).</summary>
[StructLayout(LayoutKind.Sequential, Size = 652 + 88 * 64)]
internal struct _MYDATA
{
}

[StructLayout(LayoutKind.Sequential)]
internal struct _VECTORPOINT
{
	public double x;
	public double y;
	public double z;
}

[StructLayout(LayoutKind.Sequential)]
internal struct _DOCXARCPOINT
{
	public double x;
	public double y;
}

[StructLayout(LayoutKind.Sequential)]
internal struct TableBorderAttritbutes
{
	public int haveBorder;
	public uint color;
	public int space;
	public int width;
	public int type;
}

[StructLayout(LayoutKind.Sequential)]
internal struct CellProperties
{
	public double x;
	public double y;
	public double width;
	public double height;
	public TableBorderAttritbutes top;
	public TableBorderAttritbutes left;
	public TableBorderAttritbutes bottom;
	public TableBorderAttritbutes right;
	public uint backColor;
	public int haveBackColor;
}

[StructLayout(LayoutKind.Sequential)]
internal struct TableProperties
{
	public double indent;
	public double leftMargin;
	public double rightMargin;
	public double width;
	public double height;
	public double yPos;
	public int layoutType;
	public int alignType;
	public int textDirection;
}

/// <summary>A drawn table: the int at offset 88 is its drawing-mode flag (EnableDrawingMode).</summary>
[StructLayout(LayoutKind.Explicit, Size = 96)]
internal struct GraphicsTable
{
	[FieldOffset(0)] public TableProperties props;
	[FieldOffset(88)] public int drawingMode;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct GraphicsCell
{
	public GraphicsTable* parentTable;
	public int visited;
	public CellProperties props;
}

/// <summary>Relationship types the module looks for in a package.</summary>
internal static class DocxOfficeResource
{
	internal const string DocumentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
}
