extern alias xlsx;
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;
using M = xlsx::Module1;

// The .xlsx filter on the sample workbook (examples/XlsxSample.cs): the loader's calls, then cell references,
// column widths, dates, colours and pages. The drawing trace (TOOLKIT_TRACE) is process-wide: one collection.
[Collection("TOOLKIT_TRACE")]
public unsafe class XlsxTests
{
	static readonly Lazy<string> Sample = new Lazy<string>(() =>
	{
		string path = Path.Combine(Path.GetTempPath(), "xlsx-tests-" + Guid.NewGuid().ToString("N") + ".xlsx");
		XlsxSample.Write(path);
		return path;
	});

	static xlsx::_XLSXOPTIONS Options(int page, int flags = 0) =>
		new xlsx::_XLSXOPTIONS { uPageNumber = page, uXResolution = 96, uYResolution = 96, uFlags = flags, dPageWidth = 3, dPageHeight = 2 };

	[Fact]
	public void IsXlsxFile_TellsWorkbooksFromOtherFiles()
	{
		string other = Path.GetTempFileName();
		fixed (char* name = Sample.Value) Assert.Equal(1, M.IsXlsxFile(name));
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
		Assert.Equal(new[] { 2, 816, 1056 }, new[] { pages, width, height });
	}

	[Fact]
	public void GetXlsxImage_DrawsCellsTableShapeAndPictureWhereTheSheetPutsThem()
	{
		string trace = Sample.Value + ".trace.txt";
		xlsx::_XLSXOPTIONS options = Options(1);
		xlsx::_BITMAPHANDLE bitmap = new xlsx::_BITMAPHANDLE { Width = 816, Height = 1056, BitsPerPixel = 24, BytesPerLine = 816 * 3, ViewPerspective = 1, Order = 1 };
		byte[] pixels = new byte[816 * 3 * 1056];
		Environment.SetEnvironmentVariable("TOOLKIT_TRACE", trace);
		fixed (byte* addr = pixels)
		fixed (char* name = Sample.Value)
		{
			bitmap.Addr = addr;
			Assert.Equal(1, M.GetXlsxImage(name, &options, &bitmap));
		}
		Environment.SetEnvironmentVariable("TOOLKIT_TRACE", null);
		string text = File.ReadAllText(trace);
		Assert.Contains("AddDrawText \"Quarterly report\" 0.0,0.0 392.0x28.0", text);
		Assert.Contains("AddDrawRectangle 0.0,48.0 392.0x20.0 pen(none) brush(style=0 color=0xFFC47244", text);
		Assert.Contains("AddDrawText \"3/15/2023\" 140.0,148.0", text);
		Assert.Contains("AddDrawText \"1,234.50\"", text);
		Assert.Contains("AddDrawRoundRect 456.0,28.0 160.0x130.0", text);
		Assert.Contains("AddDrawImage 648,28 48x30", text);
	}

	[Fact]
	public void CellReferences_GiveColumnAndRowNumbers()
	{
		Assert.Equal(28, M.GetColIndex("AB12"));
		Assert.Equal(12, M.GetRowIndex("AB12"));
		xlsx::MyCellBounds bounds = M.GetCellBounds("B3:D6");
		Assert.Equal(new uint[] { 3, 2, 6, 4 }, new uint[] { bounds.RowFirst, bounds.ColFirst, bounds.RowLast, bounds.ColLast });
	}

	[Fact]
	public void ColumnWidths_AreCharactersOfSevenPixelsPlusPadding()
	{
		xlsx::Xlsx x = new xlsx::Xlsx();
		x.Options.uXResolution = 96;
		xlsx::MyWorksheet sheet = new xlsx::MyWorksheet { dDefColWidth = 9.140625 };
		sheet.WrkSheet = new Worksheet(new Columns(new Column { Min = 2, Max = 3, Width = 20 }, new Column { Min = 4, Max = 4, Width = 5, Hidden = true }));
		Assert.Equal(new double[] { 64, 140, 140, 0 }, new[] { M.GetColumnWidth(x, sheet, 1), M.GetColumnWidth(x, sheet, 2), M.GetColumnWidth(x, sheet, 3), M.GetColumnWidth(x, sheet, 4) });
		x.Options.uXResolution = 192;
		Assert.Equal(280, M.GetColumnWidth(x, sheet, 2));
	}

	[Theory]
	[InlineData(45000.75, 2023, 3, 15, 18)]
	[InlineData(45292, 2024, 1, 1, 0)]
	[InlineData(45351, 2024, 2, 29, 0)]
	[InlineData(45657, 2024, 12, 31, 0)]
	public void Dates_AreExcelSerialDays(double value, int year, int month, int day, int hour)
	{
		xlsx::_XLSDATETIME dt;
		M.CalculateDateTimeValue(value, 0, &dt);
		Assert.Equal(new[] { year, month, day, hour }, new[] { dt.year, dt.month, dt.day, dt.hour });
	}

	[Fact]
	public void Colours_FromRgbIndexThemeTintAndPreset()
	{
		xlsx::Xlsx x = new xlsx::Xlsx { XlsxDoc = SpreadsheetDocument.Open(Sample.Value, false) };
		Assert.Equal(0xFF996633u, M.ParseXlsxColor(x, new Color { Rgb = "FF336699" }));
		Assert.Equal(0xFF0000FFu, M.ParseXlsxColor(x, new Color { Indexed = 10 }));
		Assert.Equal(0xFFC47244u, M.ParseXlsxColor(x, new Color { Theme = 4 }));
		Assert.Equal(0xFFF3E2D9u, M.ParseXlsxColor(x, new Color { Theme = 4, Tint = 0.8 }));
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
}
