/*
 * Builds the one predefined table style as a stylesheet parsed from markup, and paints table style
 * elements range by range. Each public drawer picks an element type, whether it shows, its row and
 * column span, a stripe mode and fill or border, then hands them to XLSDrawTableElement. That
 * method fetches the element's differential format with GetTableDxf, turns its fill into a brush
 * or its border sides into pens, and asks XLSXRangeRect for each band's pixel rectangle. Stripe
 * bands step by two, so the first and second stripes interleave by starting one row or column
 * apart.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

// The built-in table styles a workbook names without defining them: each is a stylesheet holding the style and
// the differential formats its elements point at.
internal static class PredefinedTableStyles
{
	/// <summary>
	/// The markup must carry the SpreadsheetML main namespace for the Stylesheet constructor to
	/// read its children as the SDK's typed elements.
	/// </summary>
	const string Ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

	/// <summary>
	/// One stylesheet per built-in style, here TableStyleMedium2: its elements point by dxfId into
	/// the five dxfs in order (0 whole table, 1 header row, 2 total row, 3 first and last column, 4
	/// first row stripe); it defines no second stripe or column stripe elements.
	/// </summary>
	internal static readonly Stylesheet[] predefinedStylesheet = {
		new Stylesheet("<styleSheet xmlns=\"" + Ns + "\"><dxfs count=\"5\">" +
			"<dxf><font><color theme=\"1\"/></font><border><left style=\"thin\"><color theme=\"4\" tint=\"0.4\"/></left><right style=\"thin\"><color theme=\"4\" tint=\"0.4\"/></right><top style=\"thin\"><color theme=\"4\" tint=\"0.4\"/></top><bottom style=\"thin\"><color theme=\"4\" tint=\"0.4\"/></bottom><horizontal style=\"thin\"><color theme=\"4\" tint=\"0.4\"/></horizontal></border></dxf>" +
			"<dxf><font><b/><color theme=\"0\"/></font><fill><patternFill patternType=\"solid\"><fgColor theme=\"4\"/><bgColor theme=\"4\"/></patternFill></fill></dxf>" +
			"<dxf><font><b/><color theme=\"1\"/></font><border><top style=\"double\"><color theme=\"4\"/></top></border></dxf>" +
			"<dxf><font><b/><color theme=\"1\"/></font></dxf>" +
			"<dxf><fill><patternFill patternType=\"solid\"><fgColor theme=\"4\" tint=\"0.8\"/><bgColor theme=\"4\" tint=\"0.8\"/></patternFill></fill></dxf>" +
			"</dxfs><tableStyles count=\"1\"><tableStyle name=\"TableStyleMedium2\" pivot=\"0\" count=\"6\">" +
			"<tableStyleElement type=\"wholeTable\" dxfId=\"0\"/><tableStyleElement type=\"headerRow\" dxfId=\"1\"/>" +
			"<tableStyleElement type=\"totalRow\" dxfId=\"2\"/><tableStyleElement type=\"firstColumn\" dxfId=\"3\"/>" +
			"<tableStyleElement type=\"lastColumn\" dxfId=\"3\"/><tableStyleElement type=\"firstRowStripe\" dxfId=\"4\"/>" +
			"</tableStyle></tableStyles></styleSheet>"),
	};
}

// The table drawers XLSDrawSheetTables calls: each paints the fill or the borders of one table style element over
// the cells it covers (stripes every other row or column of the body).
internal partial class Module1
{
	/// <summary>
	/// How XLSDrawTableElement walks its range: None paints it as one block, Rows one row per band,
	/// Columns one column per band.
	/// </summary>
	enum TableStripe { None, Rows, Columns }

	/// <summary>
	/// The top-left corner comes from the first cell and the size reaches to the far edges of the
	/// last cell; the result is then moved by the sheet's mapping offsets into page coordinates.
	/// </summary>
	unsafe static void XLSXRangeRect(Xlsx Xlsx, MyWorksheet MySheet, uint uRowFirst, int nColFirst, uint uRowLast, int nColLast, _XLSXRECT* prc)
	{
		_XLSXRECT last;
		GetDimensionsByRowCol(Xlsx, MySheet, (int)uRowFirst, (short)nColFirst, prc);
		GetDimensionsByRowCol(Xlsx, MySheet, (int)uRowLast, (short)nColLast, &last);
		// Example: first cell at x 100, last cell at x 228 with width 64 gives a width of 228 + 64
		// - 100 = 192.
		prc->width = last.x + last.width - prc->x;
		prc->height = last.y + last.height - prc->y;
		// The offsets are added only after width and height, which are taken from the unshifted
		// positions of both cells.
		prc->x += MySheet.xMappingOffset;
		prc->y += MySheet.yMappingOffset;
	}

	// One border side as a line: its style, colour and width (medium 2, thick and double 3).
	unsafe static void XLSDrawBorderLine(Xlsx Xlsx, ltdrw.Engine* engineDispatch, BorderPropertiesType Side, double x1, double y1, double x2, double y2)
	{
		// A missing side, a side with no style or a side styled none draws nothing, and no pen is
		// made.
		if (Side == null || Side.Style == null || Side.Style.Value == BorderStyleValues.None)
		{
			return;
		}
		BorderStyleValues style = Side.Style.Value;
		// Thick and double are 3 pixels wide, the four medium styles 2, every other style 1.
		int width = style == BorderStyleValues.Thick || style == BorderStyleValues.Double ? 3 : (style == BorderStyleValues.Medium || style == BorderStyleValues.MediumDashed || style == BorderStyleValues.MediumDashDot || style == BorderStyleValues.MediumDashDotDot) ? 2 : 1;
		// The pen is made for this one line and freed right after drawing it.
		ltdrw.Pen* pen = null;
		SetDrawPen(engineDispatch, (uint)PenStyleFromBorderStyle(style), ParseXlsxColor(Xlsx, Side.Color), width, &pen);
		AddDrawLine(engineDispatch, pen, x1, y1, x2, y2);
		FreeDrawPen(engineDispatch, pen, &pen);
	}

	/// <summary>
	/// Returns 1 in every case: also when the element is hidden, its range is empty, no format is
	/// found or the format lacks the part asked for, since each of these simply draws nothing.
	/// </summary>
	unsafe static int XLSDrawTableElement(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject TableObject, TableStyleValues Type, bool bShow, uint uRowFirst, uint uRowLast, int nColFirst, int nColLast, TableStripe Stripe, bool bBorder)
	{
		// A range with its first row or column past its last, such as a totals range when there
		// are no totals rows, skips the lookup just as a hidden element does.
		DifferentialFormat dxf = bShow && uRowFirst <= uRowLast && nColFirst <= nColLast ? GetTableDxf(Xlsx, (Table)TableObject.Element, Type) : null;
		// The cast gives both branches one type so the conditional compiles; only the part asked
		// for, border or fill, has to exist.
		if (dxf == null || (bBorder ? (OpenXmlElement)dxf.Border : dxf.Fill) == null)
		{
			return 1;
		}
		ltdrw.Brush* brush = null;
		if (!bBorder)
		{
			_MYXLSXBRUSH myBrush = default(_MYXLSXBRUSH);
			// The style starts as none (1), so a fill that ConvertFillToBrush does not set to
			// solid or hatched is skipped before any brush is made.
			myBrush.nStyle = 1;
			ConvertFillToBrush(Xlsx, dxf.Fill, &myBrush);
			if (myBrush.nStyle == 1)
			{
				return 1;
			}
			SetDrawBrush(engineDispatch, (uint)myBrush.nStyle, myBrush.clrColor, (uint)myBrush.nHatch, &brush);
		}
		// With no stripe the step is so large that the loop runs once over the whole range.
		// Example: body rows 3..8 striped by rows give bands 3, 5, 7 for the first stripe and,
		// starting one later, 4, 6, 8 for the second.
		int nStep = Stripe == TableStripe.None ? int.MaxValue : 2;
		// The counter is a long so uint rows and int columns share it, and adding int.MaxValue
		// after the single pass cannot overflow.
		for (long band = Stripe == TableStripe.Columns ? nColFirst : uRowFirst; band <= (Stripe == TableStripe.Columns ? nColLast : (long)uRowLast); band += nStep)
		{
			// Striped by rows, a band is one row across all columns; by columns, one column down
			// all rows; unstriped, the whole range.
			uint r1 = Stripe == TableStripe.Rows ? (uint)band : uRowFirst;
			uint r2 = Stripe == TableStripe.Rows ? (uint)band : uRowLast;
			int c1 = Stripe == TableStripe.Columns ? (int)band : nColFirst;
			int c2 = Stripe == TableStripe.Columns ? (int)band : nColLast;
			_XLSXRECT rc;
			XLSXRangeRect(Xlsx, MySheet, r1, c1, r2, c2, &rc);
			if (!bBorder)
			{
				// No pen is passed, so only the brush fills the band.
				AddDrawRectangle(engineDispatch, null, brush, rc.x, rc.y, rc.width, rc.height);
				continue;
			}
			Border border = dxf.Border;
			// The outer sides are drawn around each band's rectangle, so every stripe row or
			// column gets its own outline.
			XLSDrawBorderLine(Xlsx, engineDispatch, border.TopBorder, rc.x, rc.y, rc.x + rc.width, rc.y);
			XLSDrawBorderLine(Xlsx, engineDispatch, border.BottomBorder, rc.x, rc.y + rc.height, rc.x + rc.width, rc.y + rc.height);
			XLSDrawBorderLine(Xlsx, engineDispatch, border.LeftBorder, rc.x, rc.y, rc.x, rc.y + rc.height);
			XLSDrawBorderLine(Xlsx, engineDispatch, border.RightBorder, rc.x + rc.width, rc.y, rc.x + rc.width, rc.y + rc.height);
			// Inner horizontal lines sit under each row but the last, found by adding row heights
			// from the top; vertical lines likewise from column widths. A band one row high or one
			// column wide draws none of that direction.
			double y = rc.y;
			for (uint r = r1; r < r2; r++)
			{
				y += GetRowHeight(Xlsx, MySheet, r);
				XLSDrawBorderLine(Xlsx, engineDispatch, border.HorizontalBorder, rc.x, y, rc.x + rc.width, y);
			}
			double x = rc.x;
			for (int c = c1; c < c2; c++)
			{
				x += GetColumnWidth(Xlsx, MySheet, (uint)c);
				XLSDrawBorderLine(Xlsx, engineDispatch, border.VerticalBorder, x, rc.y, x, rc.y + rc.height);
			}
		}
		// Only the fill path makes a brush, and it is freed once after all bands.
		if (brush != null)
		{
			FreeDrawBrush(engineDispatch, brush, &brush);
		}
		return 1;
	}

	/// <summary>
	/// A table that does not state its header row count is taken to have one header row.
	/// </summary>
	static uint TableHeaderRows(MyXlsxObject TableObject)
	{
		Table table = (Table)TableObject.Element;
		return table.HeaderRowCount != null ? table.HeaderRowCount.Value : 1u;
	}

	/// <summary>
	/// A table that does not state its totals row count is taken to have none.
	/// </summary>
	static uint TableTotalsRows(MyXlsxObject TableObject)
	{
		Table table = (Table)TableObject.Element;
		return table.TotalsRowCount != null ? table.TotalsRowCount.Value : 0u;
	}

	/// <summary>
	/// Reads one show attribute of the table's style info; a missing style info or a missing
	/// attribute counts as not shown.
	/// </summary>
	static bool TableShows(MyXlsxObject TableObject, Func<TableStyleInfo, BooleanValue> flag)
	{
		TableStyleInfo info = ((Table)TableObject.Element).TableStyleInfo;
		return info != null && flag(info) != null && flag(info).Value;
	}

	// The body rows: between the header rows and the totals rows.
	static uint BodyFirst(MyXlsxObject t) { return t.CellBounds.RowFirst + TableHeaderRows(t); }

	/// <summary>
	/// Example: a table over rows 2..10 with one header and one totals row has body rows 3..9.
	/// </summary>
	static uint BodyLast(MyXlsxObject t) { return t.CellBounds.RowLast - TableTotalsRows(t); }

	/// <summary>
	/// The whole-table fill is always requested; whether anything is painted depends only on the
	/// format found.
	/// </summary>
	internal unsafe static int XLSDrawWholeTableBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.WholeTable, true, T.CellBounds.RowFirst, T.CellBounds.RowLast, T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.None, false);
	}

	/// <summary>
	/// Column stripes cover only the body rows; the first stripe starts at the table's first
	/// column.
	/// </summary>
	internal unsafe static int XLSDrawFirstColumnStripesBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.FirstColumnStripe, TableShows(T, i => i.ShowColumnStripes), BodyFirst(T), BodyLast(T), T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.Columns, false);
	}

	/// <summary>
	/// Starting one column later, the second stripes fall in the gaps the first stripes leave with
	/// their step of 2.
	/// </summary>
	internal unsafe static int XLSDrawSecondColumnStripesBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.SecondColumnStripe, TableShows(T, i => i.ShowColumnStripes), BodyFirst(T), BodyLast(T), T.CellBounds.ColFirst + 1, T.CellBounds.ColLast, TableStripe.Columns, false);
	}

	/// <summary>
	/// Row stripes span all table columns but only body rows; the first stripe starts at the first
	/// body row.
	/// </summary>
	internal unsafe static int XLSDrawFirstRowStripesBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.FirstRowStripe, TableShows(T, i => i.ShowRowStripes), BodyFirst(T), BodyLast(T), T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.Rows, false);
	}

	/// <summary>
	/// Starting one body row later, the second row stripes alternate with the first.
	/// </summary>
	internal unsafe static int XLSDrawSecondRowStripesBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.SecondRowStripe, TableShows(T, i => i.ShowRowStripes), BodyFirst(T) + 1, BodyLast(T), T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.Rows, false);
	}

	/// <summary>
	/// The first column covers every table row, header and totals included, in its one column.
	/// </summary>
	internal unsafe static int XLSDrawFirstColumnBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.FirstColumn, TableShows(T, i => i.ShowFirstColumn), T.CellBounds.RowFirst, T.CellBounds.RowLast, T.CellBounds.ColFirst, T.CellBounds.ColFirst, TableStripe.None, false);
	}

	/// <summary>
	/// The last column likewise covers every table row in the table's last column.
	/// </summary>
	internal unsafe static int XLSDrawLastColumnBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.LastColumn, TableShows(T, i => i.ShowLastColumn), T.CellBounds.RowFirst, T.CellBounds.RowLast, T.CellBounds.ColLast, T.CellBounds.ColLast, TableStripe.None, false);
	}

	/// <summary>
	/// Header rows run from the table's first row to the row before the body; with zero header rows
	/// the element is not shown.
	/// </summary>
	internal unsafe static int XLSDrawTableHeaderBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.HeaderRow, TableHeaderRows(T) != 0, T.CellBounds.RowFirst, BodyFirst(T) - 1, T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.None, false);
	}

	/// <summary>
	/// Totals rows run from the row after the body to the table's last row; with none the element
	/// is not shown.
	/// </summary>
	internal unsafe static int XLSDrawTableTotalsRowBackground(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.TotalRow, TableTotalsRows(T) != 0, BodyLast(T) + 1, T.CellBounds.RowLast, T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.None, false);
	}

	/// <summary>
	/// Same range as the whole-table fill, drawn with the format's border sides instead of its
	/// fill.
	/// </summary>
	internal unsafe static int XLSDrawWholeTableBorder(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.WholeTable, true, T.CellBounds.RowFirst, T.CellBounds.RowLast, T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.None, true);
	}

	internal unsafe static int XLSDrawFirstRowStripesBorder(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.FirstRowStripe, TableShows(T, i => i.ShowRowStripes), BodyFirst(T), BodyLast(T), T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.Rows, true);
	}

	internal unsafe static int XLSDrawSecondRowStripesBorder(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.SecondRowStripe, TableShows(T, i => i.ShowRowStripes), BodyFirst(T) + 1, BodyLast(T), T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.Rows, true);
	}

	internal unsafe static int XLSDrawTableHeaderBorder(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.HeaderRow, TableHeaderRows(T) != 0, T.CellBounds.RowFirst, BodyFirst(T) - 1, T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.None, true);
	}

	internal unsafe static int XLSDrawTableTotalsRowBorder(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, MyXlsxObject T)
	{
		return XLSDrawTableElement(Xlsx, MySheet, engineDispatch, T, TableStyleValues.TotalRow, TableTotalsRows(T) != 0, BodyLast(T) + 1, T.CellBounds.RowLast, T.CellBounds.ColFirst, T.CellBounds.ColLast, TableStripe.None, true);
	}
}
