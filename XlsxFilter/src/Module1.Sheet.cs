using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

// Parsing a worksheet: its defaults and merged cells; splitting sheets into pages; column widths; dates.
internal partial class Module1
{
	internal static MyWorksheet XLSXParseWorksheet(Xlsx Xlsx, int nPageNumber)
	{
		MyWorksheet MySheet = new MyWorksheet();
		MySheet.WrkSheet = GetWorksheetByPage(Xlsx, nPageNumber);
		MySheet.DefaultCellXf = (CellFormat)Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.FirstChild;
		MySheet.DefaultCellFormats = CellFormatsInit();
		MySheet.clBackColor = 0xFFFFFFFFu;
		SheetFormatProperties format = MySheet.WrkSheet.GetFirstChild<SheetFormatProperties>();
		MySheet.dDefRowHeight = format?.DefaultRowHeight?.Value ?? 15.0;
		// The default width is the base width in characters plus 5 pixels of padding, rounded up to 8 pixels,
		// in 1/256 characters (8 characters: 64 pixels).
		double baseWidth = format?.BaseColumnWidth?.Value ?? 8u;
		MySheet.dDefColWidth = format?.DefaultColumnWidth?.Value ?? Math.Truncate(Math.Ceiling((baseWidth * 7.0 + 5.0) / 8.0) * 8.0 / 7.0 * 256.0) / 256.0;
		GetMergedCells(Xlsx, MySheet);
		return MySheet;
	}

	// Each sheet is cut into pages of the options' page size, down then across; the page asked for (or page 1)
	// becomes Xlsx.MySheet, its mapping offsets moving that page's part of the sheet to the bitmap's origin.
	internal static int ParseMultiPageWorksheets(Xlsx Xlsx)
	{
		XlsxOptions options = Xlsx.Options;
		int nPageWidth = (int)(options.uXResolution * options.dPageWidth + 0.5);
		int nPageHeight = (int)(options.uYResolution * options.dPageHeight + 0.5);
		int nPage = (int)options.uPageNumber;
		int nTotal = 0;
		MyWorksheet first = null;
		MyWorksheet chosen = null;
		int nSheets = GetSheetsCount(Xlsx);
		for (int i = 1; i <= nSheets; i++)
		{
			MyWorksheet MySheet = XLSXParseWorksheet(Xlsx, i);
			Xlsx.MySheet = MySheet;
			CalculateSheetBounds(Xlsx, MySheet);
			XLSXSizeSheetCells(Xlsx, MySheet);
			CalculateSheetDimensions(Xlsx, MySheet);
			int nAcross = Math.Max(1, (int)Math.Ceiling(MySheet.rcSheetSize.Width / nPageWidth));
			int nDown = Math.Max(1, (int)Math.Ceiling(MySheet.rcSheetSize.Height / nPageHeight));
			MySheet.nFirstPage = nTotal + 1;
			if (nPage > nTotal && nPage <= nTotal + nAcross * nDown)
			{
				int k = nPage - nTotal - 1;
				MySheet.xMappingOffset = -(k / nDown) * nPageWidth;
				MySheet.yMappingOffset = -(k % nDown) * nPageHeight;
				chosen = MySheet;
			}
			first = first ?? MySheet;
			nTotal += nAcross * nDown;
		}
		Xlsx.nTotalPages = nTotal;
		Xlsx.MySheet = chosen ?? first;
		return Xlsx.MySheet != null ? 1 : -9;
	}

	// Width in pixels of a column: its width in characters of the maximum digit width (7 pixels at 96 dpi).
	internal static double GetColumnWidth(Xlsx Xlsx, MyWorksheet MySheet, uint uColIndex)
	{
		double width = MySheet.dDefColWidth;
		Columns columns = MySheet.WrkSheet.GetFirstChild<Columns>();
		for (Column column = columns?.GetFirstChild<Column>(); column != null; column = column.NextSibling<Column>())
		{
			if (uColIndex >= column.Min.Value && uColIndex <= column.Max.Value)
			{
				if (column.Hidden != null && column.Hidden.Value && Xlsx.bShowHidden != 1)
				{
					return 0.0;
				}
				if (column.Width != null)
				{
					width = column.Width.Value;
				}
				break;
			}
		}
		double pixels = Math.Truncate((256.0 * width + Math.Truncate(128.0 / 7.0)) / 256.0 * 7.0);
		return (int)(Xlsx.Options.uXResolution * pixels / 96.0 + 0.5);
	}

	// Days in a month, with every fourth year a leap year as CalculateDateTimeValue counts them.
	static int GetDaysInMonth(int nYear, int nMonth)
	{
		if (nMonth == 2)
		{
			return nYear % 4 == 0 ? 29 : 28;
		}
		return nMonth == 4 || nMonth == 6 || nMonth == 9 || nMonth == 11 ? 30 : 31;
	}

	// Month (1-12) of the nDays-th day (from 1) of the year.
	internal static int GetMonthFromDays(int nYear, int nDays)
	{
		int month = 1;
		while (month < 12 && nDays > GetDaysInMonth(nYear, month))
		{
			nDays -= GetDaysInMonth(nYear, month);
			month++;
		}
		return month;
	}

	internal static int GetDayOfMonth(int nYear, int nDays)
	{
		for (int month = 1; month < 12 && nDays > GetDaysInMonth(nYear, month); month++)
		{
			nDays -= GetDaysInMonth(nYear, month);
		}
		return nDays;
	}
}
