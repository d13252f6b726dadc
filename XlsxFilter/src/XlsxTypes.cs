// The .xlsx filter's own state: the open workbook, its options, the parsed sheet and the objects drawn on it,
// and the native blocks the loader passes in (options, metadata).
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

/// <summary>
/// Kind of object a MyXlsxObject holds: a cell, a drawing shape or a table.
/// </summary>
internal enum XLSXSHAPETYPE
{
	Cell,
	Shape,
	Table,
}

/// <summary>
/// Page width times the X resolution (and height times Y), rounded, gives a page's size in pixels;
/// uPageNumber counts from 1 across all sheets in order.
/// </summary>
internal class XlsxOptions
{
	internal double dPageWidth;
	internal double dPageHeight;
	internal uint uFlags;
	internal uint uPageNumber;
	internal uint uXResolution;
	internal uint uYResolution;
	internal RASTERIZEDOC_SIZEMODE uSizeMode;
}

internal struct XlsxPoint
{
	internal long x;
	internal long y;
}

/// <summary>
/// State for one open workbook, shared by parsing and drawing; MySheet is the sheet whose page is
/// being drawn.
/// </summary>
internal class Xlsx
{
	internal SpreadsheetDocument XlsxDoc;
	internal XlsxOptions Options = new XlsxOptions();
	internal MyWorksheet MySheet;
	internal int bFromInfo;
	/// <summary>
	/// Set to 1, hidden columns keep their width in GetColumnWidth instead of collapsing to 0.
	/// </summary>
	internal int bShowHidden;
	/// <summary>
	/// Sum of the pages of all sheets, set by ParseMultiPageWorksheets.
	/// </summary>
	internal int nTotalPages;
	internal double dScaleFactorX = 1.0;
	internal double dScaleFactorY = 1.0;
	internal double dAccumOffsetX;
	internal double dAccumOffsetY;
	internal double dAccumRotation;
	internal XlsxPoint ParentOrigin;
	internal XlsxPoint ParentCenter;
}

/// <summary>
/// An inclusive cell range; columns are 16-bit values.
/// </summary>
internal class MyCellBounds
{
	internal uint RowFirst;
	internal uint RowLast;
	internal ushort ColFirst;
	internal ushort ColLast;
}

internal class MySheetBounds
{
	internal MyCellBounds CellsBounds = new MyCellBounds();
	internal MyCellBounds TotalSheetBounds = new MyCellBounds();
}

internal class MyXlsxRect
{
	internal double Left;
	internal double Top;
	internal double Width;
	internal double Height;
}

internal class MyCellFormat
{
	internal int FormatIndex;
	internal string FormatString;

	internal MyCellFormat(int formatIndex, string formatString)
	{
		FormatIndex = formatIndex;
		FormatString = formatString;
	}
}

/// <summary>
/// A merged range; bAllEmpty starts at 1, an int flag like the other b fields.
/// </summary>
internal class MyMergedCell
{
	internal MyCellBounds MergeCellsRef;
	internal int nRightStyleIndex;
	internal int bAllEmpty = 1;
}

/// <summary>
/// One drawable item: a cell keeps uRow and uCol, a table keeps CellBounds, and the table drawers
/// cast Element to Table.
/// </summary>
internal class MyXlsxObject
{
	internal OpenXmlElement Element;
	internal XLSXSHAPETYPE ShapeType;
	internal uint uRow;
	internal ushort uCol;
	internal MyCellBounds CellBounds;
	internal float fWidth;
	internal float fHeight;
	internal int bMerged;
	internal MyMergedCell MyMergeCell;
}

internal class MyLogFont
{
	internal int lfHeight;
	internal int lfWidth;
	internal int lfWeight;
	internal byte lfCharSet;
	internal byte lfItalic;
	internal byte lfStrikeOut;
	internal byte lfUnderline;
	internal byte lfPitchAndFamily;
	internal string lfFaceName;
}

/// <summary>
/// One parsed sheet; nFirstPage is its first page number across the workbook and the mapping
/// offsets are the non-positive pixel shifts that bring its chosen page to the origin.
/// </summary>
internal class MyWorksheet
{
	internal Worksheet WrkSheet;
	internal int nFirstPage;
	internal List<MyXlsxObject> SortedCells = new List<MyXlsxObject>();
	internal List<MyXlsxObject> SortedShapes = new List<MyXlsxObject>();
	internal List<MyXlsxObject> SortedTables = new List<MyXlsxObject>();
	internal List<MyMergedCell> MyMergedCells = new List<MyMergedCell>();
	internal List<MyCellFormat> DefaultCellFormats;
	internal CellFormat DefaultCellXf;
	internal MySheetBounds MySheetBounds = new MySheetBounds();
	internal MyXlsxRect rcSheetSize = new MyXlsxRect();
	internal double dDefRowHeight;
	internal double dDefColWidth;
	internal double xCellTextMin;
	internal double xCellTextMax;
	internal uint clBackColor;
	internal int xMappingOffset;
	internal int yMappingOffset;
	internal int nPageWidth;
	internal int nPageHeight;
}

// The loader's options block (RASTERIZEDOC-style page size, resolution, page and size mode).
[StructLayout(LayoutKind.Explicit, Size = 48)]
internal struct _XLSXOPTIONS
{
	/// <summary>
	/// The int at 0 is followed by 4 unused bytes so the first double sits 8-aligned at 8; the
	/// explicit offsets and the size of 48 fix the layout.
	/// </summary>
	[FieldOffset(0)] internal int uStructSize;
	[FieldOffset(8)] internal double dPageWidth;
	[FieldOffset(16)] internal double dPageHeight;
	[FieldOffset(24)] internal int uPageNumber;
	[FieldOffset(28)] internal int uXResolution;
	[FieldOffset(32)] internal int uYResolution;
	[FieldOffset(36)] internal int uFlags;
	[FieldOffset(40)] internal int uSizeMode;
}

// The document properties GetMetadata fills: 128 UTF-16 characters each.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _METADATA
{
	/// <summary>
	/// Each text field is an inline buffer of 128 UTF-16 characters, so the struct takes 4 + 8 ×
	/// 256 = 2052 bytes.
	/// </summary>
	internal int uStructSize;
	internal fixed char szTitle[128];
	internal fixed char szSubject[128];
	internal fixed char szAuthor[128];
	internal fixed char szKeywords[128];
	internal fixed char szRevision[128];
	internal fixed char szLastModifiedBy[128];
	internal fixed char szCreated[128];
	internal fixed char szModified[128];
}

[StructLayout(LayoutKind.Sequential)]
internal struct _XLSXRECT
{
	/// <summary>
	/// Pixel rectangle as XLSXRangeRect fills it: top-left corner, then size.
	/// </summary>
	internal double x;
	internal double y;
	internal double width;
	internal double height;
}

[StructLayout(LayoutKind.Sequential)]
internal struct _XLSDATETIME
{
	internal int year;
	internal int month;
	internal int day;
	internal int hour;
	internal int minute;
	internal int second;
	internal int millisecond;
}

// A fill as the engine's brush takes it: back colour, style (0 solid, 1 none, 2 hatched), colour, hatch style.
[StructLayout(LayoutKind.Sequential)]
internal struct _MYXLSXBRUSH
{
	internal uint clrBack;
	/// <summary>
	/// Style 1 is what XLSDrawTableElement treats as no fill.
	/// </summary>
	internal int nStyle;
	internal uint clrColor;
	internal int nHatch;
}

// A drawing shape: outline, fill, bounds (pixels), rotation and flips.
[StructLayout(LayoutKind.Explicit, Size = 144)]
internal struct _MYSHAPE
{
	[FieldOffset(0)] internal int nShapeType;
	[FieldOffset(4)] internal uint clrLine;
	[FieldOffset(8)] internal int nLineWidth;
	[FieldOffset(12)] internal int bNoLine;
	/// <summary>
	/// The brush takes four 4-byte fields, 16 bytes from offset 16, ending where x starts at 32.
	/// </summary>
	[FieldOffset(16)] internal _MYXLSXBRUSH Brush;
	[FieldOffset(32)] internal double x;
	[FieldOffset(40)] internal double y;
	[FieldOffset(48)] internal double width;
	[FieldOffset(56)] internal double height;
	/// <summary>
	/// Bytes 64 to 131 have no field here but stay inside the 144-byte size, so fRotation lands at
	/// 132.
	/// </summary>
	[FieldOffset(132)] internal float fRotation;
	[FieldOffset(136)] internal int bFlipH;
	[FieldOffset(140)] internal int bFlipV;
}
