/*
 * Calls Module1 of the xlsx-aliased assembly with pointers to its option, bitmap and date structs.
 * Most tests use the sample workbook, written once on first use. Book writes a minimal one-sheet
 * workbook from row, merge and anchor XML, and Shape builds an anchor for it. Draw runs
 * GetFileInfo and then GetXlsxImage with TOOLKIT_TRACE naming a trace file. It returns the
 * reported size and page count followed by the recorded drawing calls, which the asserts match as
 * text. The remaining tests call the cell-reference, width, date and colour helpers directly.
 */
extern alias xlsx;
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;
using M = xlsx::Module1;

// The .xlsx filter on the sample workbook (examples/XlsxSample.cs): the loader's calls, then cell references,
// column widths, dates, colours and pages; on workbooks built here: multi-page placement, custom geometry, wide text.
// The drawing trace (TOOLKIT_TRACE) is process-wide: one collection.
[Collection("TOOLKIT_TRACE")]
public unsafe class XlsxTests
{
	static readonly Lazy<string> Sample = new Lazy<string>(() =>
	{
		string path = Path.Combine(Path.GetTempPath(), "xlsx-tests-" + Guid.NewGuid().ToString("N") + ".xlsx");
		XlsxSample.Write(path);
		return path;
	});

	/// <summary>
	/// At 96 dpi the default 3 x 2 inch page is 288 x 192 px; a flags value of 2 asks for the
	/// multi-page layout.
	/// </summary>
	static xlsx::_XLSXOPTIONS Options(int page, int flags = 0) =>
		new xlsx::_XLSXOPTIONS { uPageNumber = page, uXResolution = 96, uYResolution = 96, uFlags = flags, dPageWidth = 3, dPageHeight = 2 };

	/// <summary>
	/// Every root element string includes the SpreadsheetML namespace so the SDK parses it as the
	/// typed element.
	/// </summary>
	const string Ns = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"";

	// A one-sheet workbook: the sheet's rows, merged ranges and drawing anchors, in one Calibri 11 style.
	static string Book(string rows, string anchors = null, string merges = "")
	{
		string path = Path.Combine(Path.GetTempPath(), "xlsx-tests-" + Guid.NewGuid().ToString("N") + ".xlsx");
		// Disposing the document saves and closes the package before any filter call opens it.
		using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
		{
			WorkbookPart book = doc.AddWorkbookPart();
			book.Workbook = new Workbook("<workbook " + Ns + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"S\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
			WorksheetPart sheet = book.AddNewPart<WorksheetPart>("rId1");
			// Exactly one font, fill, border and cell format are defined, so cells with no style
			// attribute fall back to format 0, which is Calibri 11.
			book.AddNewPart<WorkbookStylesPart>("rId2").Stylesheet = new Stylesheet("<styleSheet " + Ns + "><fonts count=\"1\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts>" +
				"<fills count=\"1\"><fill><patternFill patternType=\"none\"/></fill></fills><borders count=\"1\"><border/></borders>" +
				"<cellXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellXfs></styleSheet>");
			// mergeCells goes after sheetData and drawing goes last, the order the schema
			// requires. The drawing element is written only when anchors are given, and it points
			// at the drawing part added next.
			sheet.Worksheet = new Worksheet("<worksheet " + Ns + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheetData>" + rows + "</sheetData>" + merges +
				(anchors != null ? "<drawing r:id=\"rId1\"/>" : "") + "</worksheet>");
			if (anchors != null)
				sheet.AddNewPart<DrawingsPart>("rId1").WorksheetDrawing = new DocumentFormat.OpenXml.Drawing.Spreadsheet.WorksheetDrawing("<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" " +
					"xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" + anchors + "</xdr:wsDr>");
		}
		return path;
	}

	// A shape anchored from (col1, row1) to (col2, row2), zero-based, with a green fill and a black outline.
	static string Shape(int col1, int row1, int col2, int row2, string geometry) =>
		"<xdr:twoCellAnchor><xdr:from><xdr:col>" + col1 + "</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>" + row1 + "</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from>" +
		"<xdr:to><xdr:col>" + col2 + "</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>" + row2 + "</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:to>" +
		"<xdr:sp macro=\"\" textlink=\"\"><xdr:nvSpPr><xdr:cNvPr id=\"2\" name=\"S\"/><xdr:cNvSpPr/></xdr:nvSpPr><xdr:spPr>" + geometry +
		"<a:solidFill><a:srgbClr val=\"00B050\"/></a:solidFill><a:ln w=\"12700\"><a:solidFill><a:srgbClr val=\"000000\"/></a:solidFill></a:ln></xdr:spPr></xdr:sp><xdr:clientData/></xdr:twoCellAnchor>";

	// The loader's calls: GetFileInfo, then GetXlsxImage on a bitmap of the size it gave; the drawing trace.
	static string Draw(string file, xlsx::_XLSXOPTIONS options)
	{
		int width, height, pages;
		string trace = file + ".trace.txt";
		// A trace left from an earlier run would otherwise be read back; File.Delete does nothing
		// when the file is absent.
		File.Delete(trace);
		// The variable is process-wide, which is why these tests share a collection with the pptx
		// tests.
		Environment.SetEnvironmentVariable("TOOLKIT_TRACE", trace);
		fixed (char* name = file)
		{
			Assert.Equal(1, M.GetFileInfo(name, &options, &width, &height, &pages));
			// The bitmap takes the size GetFileInfo reported, at 3 bytes per pixel with no row
			// padding.
			xlsx::_BITMAPHANDLE bitmap = new xlsx::_BITMAPHANDLE { Width = width, Height = height, BitsPerPixel = 24, BytesPerLine = width * 3, ViewPerspective = 1, Order = 1 };
			// The pixel buffer is pinned only for the GetXlsxImage call; Addr does not stay valid
			// after the block.
			fixed (byte* addr = new byte[width * 3 * height])
			{
				bitmap.Addr = addr;
				Assert.Equal(1, M.GetXlsxImage(name, &options, &bitmap));
			}
		}
		Environment.SetEnvironmentVariable("TOOLKIT_TRACE", null);
		// Putting the GetFileInfo line first lets one Contains check the page size and page count
		// together with the drawing calls.
		return "GetFileInfo " + width + "x" + height + " pages " + pages + "\n" + File.ReadAllText(trace);
	}

	[Fact]
	public void IsXlsxFile_TellsWorkbooksFromOtherFiles()
	{
		string other = Path.GetTempFileName();
		fixed (char* name = Sample.Value) Assert.Equal(1, M.IsXlsxFile(name));
		// The temp file is empty, so it is not a package.
		fixed (char* name = other) Assert.Equal(0, M.IsXlsxFile(name));
	}

	[Fact]
	public void GetMetadata_CopiesPackageProperties()
	{
		xlsx::_METADATA metadata;
		Assert.Equal(1, M.GetMetadata(&metadata, Sample.Value));
		Assert.Equal("Quarterly report", new string(metadata.szTitle));
		Assert.Equal("Sample writer", new string(metadata.szAuthor));
	}

	[Fact]
	public void GetFileInfo_CountsSheetsAndGivesAtLeastALetterPage()
	{
		xlsx::_XLSXOPTIONS options = Options(1);
		int width, height, pages;
		fixed (char* name = Sample.Value) Assert.Equal(1, M.GetFileInfo(name, &options, &width, &height, &pages));
		// Two sheets give two pages, and 816 x 1056 is 8.5 x 11 inches at 96 dpi.
		Assert.Equal(new[] { 2, 816, 1056 }, new[] { pages, width, height });
	}

	[Fact]
	public void GetXlsxImage_DrawsCellsTableShapeAndPictureWhereTheSheetPutsThem()
	{
		string text = Draw(Sample.Value, Options(1));
		Assert.Contains("AddDrawText \"Quarterly report\" 0.0,0.0 392.0x28.0", text);
		// The header fill 0xFFC47244 is the same value ParseXlsxColor returns for theme colour 4.
		Assert.Contains("AddDrawRectangle 0.0,48.0 392.0x20.0 pen(none) brush(style=0 color=0xFFC47244", text);
		Assert.Contains("AddDrawText \"3/15/2023\" 140.0,148.0", text);
		Assert.Contains("AddDrawText \"1,234.50\"", text);
		Assert.Contains("AddDrawRoundRect 456.0,28.0 160.0x130.0", text);
		Assert.Contains("AddDrawImage 648,28 48x30", text);
	}

	[Fact]
	public void CellReferences_GiveColumnAndRowNumbers()
	{
		// Column letters count from A = 1, so AB is 26 + 2 = 28; the digits give row 12.
		Assert.Equal(28, M.GetColIndex("AB12"));
		Assert.Equal(12, M.GetRowIndex("AB12"));
		xlsx::MyCellBounds bounds = M.GetCellBounds("B3:D6");
		// B3:D6 covers rows 3 to 6 and columns 2 to 4.
		Assert.Equal(new uint[] { 3, 2, 6, 4 }, new uint[] { bounds.RowFirst, bounds.ColFirst, bounds.RowLast, bounds.ColLast });
	}

	[Fact]
	public void ColumnWidths_AreCharactersOfSevenPixelsPlusPadding()
	{
		xlsx::Xlsx x = new xlsx::Xlsx();
		x.Options.uXResolution = 96;
		xlsx::MyWorksheet sheet = new xlsx::MyWorksheet { dDefColWidth = 9.140625 };
		sheet.WrkSheet = new Worksheet(new Columns(new Column { Min = 2, Max = 3, Width = 20 }, new Column { Min = 4, Max = 4, Width = 5, Hidden = true }));
		// Column 1 has no entry and uses the default 9.140625 characters, which gives 64 px.
		// Columns 2 and 3 share one 20-character entry, which gives 140 px. Column 4 is hidden, so
		// it is 0 px whatever its width.
		Assert.Equal(new double[] { 64, 140, 140, 0 }, new[] { M.GetColumnWidth(x, sheet, 1), M.GetColumnWidth(x, sheet, 2), M.GetColumnWidth(x, sheet, 3), M.GetColumnWidth(x, sheet, 4) });
		x.Options.uXResolution = 192;
		// Doubling the resolution doubles 140 px to 280 px.
		Assert.Equal(280, M.GetColumnWidth(x, sheet, 2));
	}

	/// <summary>
	/// Each case gives a serial value, the date system (0 for 1900, 1 for 1904), and then the
	/// expected year, month, day and hour.
	/// </summary>
	[Theory]
	[InlineData(45000.75, 0, 2023, 3, 15, 18)]
	[InlineData(45292, 0, 2024, 1, 1, 0)]
	[InlineData(45351, 0, 2024, 2, 29, 0)]
	[InlineData(45657, 0, 2024, 12, 31, 0)]
	[InlineData(61, 0, 1900, 3, 1, 0)]
	[InlineData(367, 0, 1901, 1, 1, 0)]
	[InlineData(43831, 0, 2020, 1, 1, 0)]
	[InlineData(44190, 0, 2020, 12, 25, 0)]
	[InlineData(45640, 0, 2024, 12, 14, 0)]
	[InlineData(0, 1, 1904, 1, 1, 0)]
	[InlineData(1461.5, 1, 1908, 1, 1, 12)]
	public void Dates_AreExcelSerialDays(double value, int mode, int year, int month, int day, int hour)
	{
		xlsx::_XLSDATETIME dt;
		// In the 1900 system serial 1 is 1 Jan 1900 and 1900 counts 366 days, so 61 is 1 March and
		// 367 is 1 Jan 1901. In the 1904 system 0 is 1 Jan 1904, so 1461.5 is four years (366 + 3
		// x 365) plus half a day. The fraction .75 gives hour 18.
		M.CalculateDateTimeValue(value, mode, &dt);
		Assert.Equal(new[] { year, month, day, hour }, new[] { dt.year, dt.month, dt.day, dt.hour });
	}

	[Fact]
	public void Colours_FromRgbIndexThemeTintAndPreset()
	{
		xlsx::Xlsx x = new xlsx::Xlsx { XlsxDoc = SpreadsheetDocument.Open(Sample.Value, false) };
		// ARGB FF336699 keeps its alpha in the top byte and swaps red and blue, giving 0xFF996633.
		Assert.Equal(0xFF996633u, M.ParseXlsxColor(x, new Color { Rgb = "FF336699" }));
		Assert.Equal(0xFF0000FFu, M.ParseXlsxColor(x, new Color { Indexed = 10 }));
		Assert.Equal(0xFFC47244u, M.ParseXlsxColor(x, new Color { Theme = 4 }));
		// Tint 0.8 moves theme colour 4 from 0xFFC47244 toward white, giving 0xFFF3E2D9.
		Assert.Equal(0xFFF3E2D9u, M.ParseXlsxColor(x, new Color { Theme = 4, Tint = 0.8 }));
		// Preset colours come back in the same byte order, with alpha in the top byte and red in
		// the low byte.
		Assert.Equal(0xFF8B0000u, M.RgbFromPreset(new DocumentFormat.OpenXml.Drawing.PresetColor { Val = DocumentFormat.OpenXml.Drawing.PresetColorValues.DarkBlue }));
		x.XlsxDoc.Close();
	}

	[Fact]
	public void MultiPage_CutsEachSheetIntoPagesOfTheOptionsSize()
	{
		xlsx::_XLSXOPTIONS options = Options(1, 2);
		int width, height, pages;
		fixed (char* name = Sample.Value) Assert.Equal(1, M.GetFileInfo(name, &options, &width, &height, &pages));
		// Report: 776 x 208 px on 288 x 192 pages is 3 across, 2 down; Notes fits on one.
		Assert.Equal(new[] { 7, 288, 192 }, new[] { pages, width, height });
	}

	[Fact]
	public void MultiPage_DrawsEachObjectOnThePageThatHoldsIt()
	{
		string file = Book("<row r=\"1\"><c r=\"A1\" t=\"str\"><v>Top</v></c></row><row r=\"60\"><c r=\"A60\" t=\"str\"><v>Row sixty</v></c></row>",
			Shape(1, 39, 3, 42, "<a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom>"));
		// 4 x 3 inch pages of 384 x 288 px; rows of 20 px: row 60 (y 1180) is on page 5, the shape (y 780) on page 3.
		xlsx::_XLSXOPTIONS options = Options(3, 2);
		options.dPageWidth = 4;
		options.dPageHeight = 3;
		string page3 = Draw(file, options);
		// The second Draw runs GetFileInfo again with the same options, changing only the page
		// number.
		options.uPageNumber = 5;
		string page5 = Draw(file, options);
		Assert.Contains("GetFileInfo 384x288 pages 5", page3);
		// Column A is 64 px wide, so the shape starts at x 64 and spans two columns, 128 px. Its
		// top at y 780, less two 288-px pages, is 204, and three 20-px rows make it 60 tall.
		Assert.Contains("AddDrawRectangle 64.0,204.0 128.0x60.0", page3);
		Assert.DoesNotContain("Row sixty", page3);
		// Row 60's top at y 1180, less four 288-px pages, is 28.
		Assert.Contains("AddDrawText \"Row sixty\" 0.0,28.0", page5);
		Assert.DoesNotContain("AddDrawRectangle", page5);
	}

	[Fact]
	public void CustomGeometry_DrawsItsPathsNotARectangle()
	{
		// On 64,20 128x100 px: a triangle, and an unfilled quarter ellipse from the right middle down to the bottom middle.
		string file = Book("<row r=\"1\"><c r=\"A1\" t=\"str\"><v>Shapes</v></c></row>", Shape(1, 1, 3, 6,
			"<a:custGeom><a:avLst/><a:gdLst><a:gd name=\"half\" fmla=\"val 50\"/></a:gdLst><a:ahLst/><a:cxnLst/><a:rect l=\"0\" t=\"0\" r=\"r\" b=\"b\"/><a:pathLst>" +
			"<a:path w=\"100\" h=\"100\"><a:moveTo><a:pt x=\"50\" y=\"0\"/></a:moveTo><a:lnTo><a:pt x=\"100\" y=\"100\"/></a:lnTo><a:lnTo><a:pt x=\"0\" y=\"100\"/></a:lnTo><a:close/></a:path>" +
			"<a:path w=\"100\" h=\"100\" fill=\"none\"><a:moveTo><a:pt x=\"100\" y=\"half\"/></a:moveTo><a:arcTo wR=\"half\" hR=\"half\" stAng=\"0\" swAng=\"5400000\"/></a:path></a:pathLst></a:custGeom>"));
		string trace = Draw(file, Options(1));
		// Path units of 100 x 100 are scaled onto 128 x 100 px at 64,20, so (50,0) becomes 128,20,
		// (100,100) becomes 192,120 and (0,100) becomes 64,120. The green 00B050 fill appears
		// byte-swapped.
		Assert.Contains("PathPolyDraw n=3 128.0,20.0 192.0,120.0 64.0,120.0 \nStrokeAndFillDrawPath pen(style=0 color=0xFF000000 width=1) brush(style=0 color=0xFF50B000", trace);
		// The 90-degree arc (swAng is in 60000ths of a degree) runs from the right middle, 192,70,
		// to the bottom middle, 128,120; it has no fill, so the brush is none.
		Assert.Contains("PathPolyDraw n=4 192.0,70.0 192.0,97.6 163.3,120.0 128.0,120.0 \nStrokeAndFillDrawPath pen(style=0 color=0xFF000000 width=1) brush(none)", trace);
		Assert.DoesNotContain("AddDrawRectangle", trace);
	}

	[Fact]
	public void TextPastTheLastColumn_WidensThePage()
	{
		// 120 characters of the stand-in's 7.5 px (half the 15 px font height) from A1: 900 px, past the 816 px of 8.5 inches.
		string file = Book("<row r=\"1\"><c r=\"A1\" t=\"str\"><v>" + new string('x', 120) + "</v></c></row>");
		// Only the width grows; the height stays at the 1056 px letter height.
		Assert.Contains("GetFileInfo 900x1056 pages 1", Draw(file, Options(1)));
	}

	[Fact]
	public void MergedRangeEndingInAnUnstyledCell_IsDrawn_AndTodayPlusOrMinusACellAddsNothing()
	{
		string file = Book("<row r=\"1\"><c r=\"A1\" t=\"str\"><v>Merged</v></c><c r=\"B1\" t=\"str\"><v>Covered</v></c></row>",
			merges: "<mergeCells count=\"1\"><mergeCell ref=\"A1:B1\"/></mergeCells>");
		string trace = Draw(file, Options(1));
		// The merged text spans both 64-px columns, 128 px, and B1's own text is not drawn.
		Assert.Contains("AddDrawText \"Merged\" 0.0,0.0 128.0x20.0", trace);
		Assert.DoesNotContain("Covered", trace);
		// ToOADate counts days on the same serial scale, so flooring both sides compares whole
		// days; the two cell terms add nothing.
		Assert.Equal(Math.Floor(DateTime.Now.ToOADate()), Math.Floor(M.GetCellFormulaValue("TODAY()+A3-B3")));
	}
}
