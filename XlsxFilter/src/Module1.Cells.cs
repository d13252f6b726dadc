/*
 * Turns cell values into the text a sheet shows and puts each cell on the page in two passes over
 * MySheet.SortedCells. XLSXSizeSheetCells must run first: it stores each cell's fWidth and
 * fHeight, widened for merged and centre-across cells. XLSXDrawSheetCells reads those sizes back
 * and draws fill, then borders, then text. Both passes take the text from XLSXCellText, which
 * formats numbers through XLSXFormatNumber, and both place it through XLSXCellAlignment.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

// The cells of a sheet: fill, borders and text, each cell in its place on the page.
internal partial class Module1
{
	// A number as its number format shows it: dates and times, fractions, or a numeric format.
	internal unsafe static string XLSXFormatNumber(Xlsx Xlsx, double dValue, string Format)
	{
		// General prints up to ten decimals and drops trailing zeros, so 2.50 gives "2.5" and 1/3
		// gives "0.3333333333".
		if (Format == "General")
		{
			return dValue.ToString("0.##########", CultureInfo.InvariantCulture);
		}
		// Only the first section is kept. Bracketed parts such as colours or locales are removed,
		// and so are "_x" padding and "*x" fill, so "[Red]#,##0_);(#,##0)" becomes "#,##0".
		string format = Regex.Replace(Format.Split(';')[0], "\\[[^\\]]*\\]|_.|\\*.", "");
		// A format counts as a date or time when it has a date or time letter but no digit
		// placeholder, so "0.00" and "#,##0" go on to the numeric branches.
		if (format.IndexOfAny("dmyhs".ToCharArray()) >= 0 && format.IndexOfAny("0#?".ToCharArray()) < 0)
		{
			_XLSDATETIME dt;
			BooleanValue date1904 = Xlsx.XlsxDoc.WorkbookPart.Workbook.WorkbookProperties?.Date1904;
			// The workbook's 1904 flag picks the date system and is passed as 1 or 0.
			CalculateDateTimeValue(dValue, date1904 != null && date1904.Value ? 1 : 0, &dt);
			// Example: "d/m/yyyy h:mm" becomes "d/M/yyyy H:mm" for DateTime.ToString. With "h:mm
			// AM/PM" the hour stays h and AM/PM becomes tt.
			bool ampm = format.Contains("AM/PM");
			// m is minutes next to a colon, months elsewhere; hours are 24-hour without AM/PM.
			string netFormat = Regex.Replace(format.Replace("AM/PM", "tt"), "m+|h+", m =>
				m.Value[0] == 'h' ? (ampm ? m.Value : m.Value.ToUpper())
				: (m.Index > 0 && format[m.Index - 1] == ':') || (m.Index + m.Length < format.Length && format[m.Index + m.Length] == ':') ? m.Value : m.Value.ToUpper());
			// DateTime rejects day 0, so a serial whose day comes back as 0 is shown as day 1.
			return new DateTime(dt.year, dt.month, Math.Max(1, dt.day), dt.hour, dt.minute, dt.second).ToString(netFormat, CultureInfo.InvariantCulture);
		}
		if (format.Contains("?/?"))
		{
			int numerator, denominator;
			// The whole part keeps the sign and the fraction uses the absolute remainder. If 0.75
			// comes back as 3/4, then 2.75 gives "2 3/4", -2.75 gives "-2 3/4" and 0.75 gives
			// "3/4". A numerator of 0 prints only the whole number.
			double whole = Math.Truncate(dValue);
			ConvertDecimalToFraction(Math.Abs(dValue - whole), &numerator, &denominator);
			return numerator == 0 ? whole.ToString(CultureInfo.InvariantCulture) : (whole != 0 ? whole + " " : "") + numerator + "/" + denominator;
		}
		// An empty section or the text format "@" prints the plain value. Anything else is handed
		// to .NET as a custom format, so "0.00" turns 3.14159 into "3.14".
		return format.Length == 0 || format == "@" ? dValue.ToString(CultureInfo.InvariantCulture) : dValue.ToString(format, CultureInfo.InvariantCulture);
	}

	// The text a cell shows: shared or plain strings, formula results, numbers in their format.
	static string XLSXCellText(Xlsx Xlsx, MyXlsxObject CellObject, out bool bNumber)
	{
		Cell cell = (Cell)CellObject.Element;
		string text = GetCellTextValue(Xlsx, CellObject);
		bNumber = false;
		// A TODAY() formula with no cached value is evaluated here so that it still shows a value,
		// and that value then goes through the number formatting below.
		if (cell.CellValue == null && cell.CellFormula != null && cell.CellFormula.Text.Contains("TODAY()"))
		{
			text = GetCellFormulaValue(cell.CellFormula.Text).ToString(CultureInfo.InvariantCulture);
		}
		else if (cell.CellValue == null && cell.InlineString != null)
		{
			// Inline strings are returned as stored and are never number-formatted, so bNumber
			// stays false.
			return cell.InlineString.InnerText;
		}
		// Only cells with no type or with the number type are parsed, so shared strings that hold
		// digits stay text.
		if ((cell.DataType == null || cell.DataType.Value == CellValues.Number) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
		{
			bNumber = true;
			return XLSXFormatNumber(Xlsx, value, GetCellFormatString(Xlsx, cell));
		}
		if (cell.DataType != null && cell.DataType.Value == CellValues.Boolean)
		{
			return text == "1" ? "TRUE" : "FALSE";
		}
		return text;
	}

	unsafe static void XLSXDrawCellBorders(Xlsx Xlsx, ltdrw.Engine* engineDispatch, MyXlsxObject CellObject, CellFormat CellXf, _XLSXRECT* prc)
	{
		Stylesheet stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
		// A missing border id, or applyBorder set to false, draws no border. An applyBorder that
		// is left out counts as applied.
		if (CellXf.BorderId == null || (CellXf.ApplyBorder != null && !CellXf.ApplyBorder.Value))
		{
			return;
		}
		Border border = (Border)stylesheet.Borders.ChildElements[(int)CellXf.BorderId.Value];
		// A merged area takes its right border from the cell in its last column.
		Border right = border;
		if (CellObject.bMerged != 0 && CellObject.MyMergeCell.nRightStyleIndex != 0)
		{
			// nRightStyleIndex indexes CellFormats, and that format's border id then indexes
			// Borders. A missing id falls back to border 0, and an index of 0 keeps the cell's own
			// border.
			CellFormat rightXf = (CellFormat)stylesheet.CellFormats.ChildElements[CellObject.MyMergeCell.nRightStyleIndex];
			right = (Border)stylesheet.Borders.ChildElements[(int)(rightXf.BorderId?.Value ?? 0u)];
		}
		double x = prc->x, y = prc->y, x2 = prc->x + prc->width, y2 = prc->y + prc->height;
		XLSDrawBorderLine(Xlsx, engineDispatch, border.TopBorder, x, y, x2, y);
		XLSDrawBorderLine(Xlsx, engineDispatch, border.BottomBorder, x, y2, x2, y2);
		XLSDrawBorderLine(Xlsx, engineDispatch, border.LeftBorder, x, y, x, y2);
		XLSDrawBorderLine(Xlsx, engineDispatch, right.RightBorder, x2, y, x2, y2);
	}

	// The horizontal alignment of a cell's text: centred, right (numbers under General) or left.
	static ltdrw.Alignment XLSXCellAlignment(CellFormat CellXf, bool bNumber)
	{
		HorizontalAlignmentValues horizontal = CellXf.Alignment?.Horizontal?.Value ?? HorizontalAlignmentValues.General;
		// CenterContinuous is drawn like Center. Fill, Justify and the other values fall to Left.
		return horizontal == HorizontalAlignmentValues.Center || horizontal == HorizontalAlignmentValues.CenterContinuous ? ltdrw.Alignment.Center
			: horizontal == HorizontalAlignmentValues.Right || (horizontal == HorizontalAlignmentValues.General && bNumber) ? ltdrw.Alignment.Right : ltdrw.Alignment.Left;
	}

	// Sizes first (between CalculateSheetBounds and CalculateSheetDimensions): a merged area spans its rows and
	// columns, a centre-across cell the empty cells after it. A text that is not wrapped runs past its cell's sides as
	// far as GetDrawTextExtent measures it: xCellTextMin and xCellTextMax take the sheet's leftmost and rightmost text.
	internal unsafe static void XLSXSizeSheetCells(Xlsx Xlsx, MyWorksheet MySheet)
	{
		ltdrw.Engine* engine = null;
		L_Drw_Create(L_Drw_GetDefaultEngine(), &engine);
		_XLSXRECT rc;
		foreach (MyXlsxObject cellObject in MySheet.SortedCells)
		{
			GetDimensionsByRowCol(Xlsx, MySheet, (int)cellObject.uRow, (short)cellObject.uCol, &rc);
			cellObject.fWidth = (float)rc.width;
			cellObject.fHeight = (float)rc.height;
			UpdateMergeCellDimensions(Xlsx, MySheet, cellObject);
			if (cellObject.bMerged == 0)
			{
				UpdateContinuousCellDimensions(Xlsx, MySheet, cellObject);
			}
			CellFormat cellXf = GetCellXF(Xlsx, (Cell)cellObject.Element);
			string text = XLSXCellText(Xlsx, cellObject, out bool bNumber);
			if (text.Length == 0 || IsCellWrapped(Xlsx, cellXf))
			{
				continue;
			}
			tagLOGFONTW logFont;
			tagSIZE size;
			ConvertToLogFont(Xlsx, GetCellFont(Xlsx, MySheet, cellObject), &logFont);
			fixed (char* pText = text)
			{
				GetDrawTextExtent(engine, pText, text.Length, &logFont, &size);
			}
			ltdrw.Alignment alignment = XLSXCellAlignment(cellXf, bNumber);
			// Example: a cell at x 100 that is 64 wide, holding centred text 100 wide, gives text
			// from 100 + (64 - 100) / 2 = 82 to 182, so the text sticks out 18 on each side.
			double x = rc.x + (alignment == ltdrw.Alignment.Right ? cellObject.fWidth - size.cx : alignment == ltdrw.Alignment.Center ? (cellObject.fWidth - size.cx) / 2.0 : 0.0);
			MySheet.xCellTextMin = Math.Min(MySheet.xCellTextMin, x);
			MySheet.xCellTextMax = Math.Max(MySheet.xCellTextMax, x + size.cx);
		}
		L_Drw_Destroy(engine);
	}

	internal unsafe static int XLSXDrawSheetCells(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch)
	{
		Stylesheet stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
		_XLSXRECT rc;
		foreach (MyXlsxObject cellObject in MySheet.SortedCells)
		{
			MyCellBounds merge = cellObject.bMerged != 0 ? cellObject.MyMergeCell.MergeCellsRef : null;
			// Only the top-left cell of a merged area is drawn, and the other cells lie under its
			// widened rectangle.
			if (merge != null && (cellObject.uRow != merge.RowFirst || cellObject.uCol != merge.ColFirst))
			{
				continue;
			}
			GetDimensionsByRowCol(Xlsx, MySheet, (int)cellObject.uRow, (short)cellObject.uCol, &rc);
			rc.width = cellObject.fWidth;
			rc.height = cellObject.fHeight;
			// IsObjectInsidePage takes sheet coordinates; the cell is then moved onto the page.
			tagPOINT topLeft = new tagPOINT { x = (int)rc.x, y = (int)rc.y };
			tagPOINT bottomRight = new tagPOINT { x = (int)(rc.x + rc.width), y = (int)(rc.y + rc.height) };
			if (IsObjectInsidePage(Xlsx, &topLeft, &bottomRight) == 0)
			{
				continue;
			}
			rc.x += MySheet.xMappingOffset;
			rc.y += MySheet.yMappingOffset;
			Cell cell = (Cell)cellObject.Element;
			CellFormat cellXf = GetCellXF(Xlsx, cell);
			if (cellXf.FillId != null && (cellXf.ApplyFill == null || cellXf.ApplyFill.Value))
			{
				_MYXLSXBRUSH myBrush = default(_MYXLSXBRUSH);
				// nStyle starts at 1, and a fill that leaves it at 1 draws no rectangle. Each
				// brush is made and freed for its own cell.
				myBrush.nStyle = 1;
				ConvertFillToBrush(Xlsx, (Fill)stylesheet.Fills.ChildElements[(int)cellXf.FillId.Value], &myBrush);
				if (myBrush.nStyle != 1)
				{
					ltdrw.Brush* brush = null;
					SetDrawBrush(engineDispatch, (uint)myBrush.nStyle, myBrush.clrColor, (uint)myBrush.nHatch, &brush);
					AddDrawRectangle(engineDispatch, null, brush, rc.x, rc.y, rc.width, rc.height);
					FreeDrawBrush(engineDispatch, brush, &brush);
				}
			}
			XLSXDrawCellBorders(Xlsx, engineDispatch, cellObject, cellXf, &rc);
			string text = XLSXCellText(Xlsx, cellObject, out bool bNumber);
			if (text.Length == 0)
			{
				continue;
			}
			Font font = GetCellFont(Xlsx, MySheet, cellObject);
			tagLOGFONTW logFont;
			ConvertToLogFont(Xlsx, font, &logFont);
			VerticalAlignmentValues vertical = cellXf.Alignment?.Vertical?.Value ?? VerticalAlignmentValues.Bottom;
			ltdrw.Alignment alignment = XLSXCellAlignment(cellXf, bNumber);
			alignment |= vertical == VerticalAlignmentValues.Top ? ltdrw.Alignment.Top : vertical == VerticalAlignmentValues.Center ? ltdrw.Alignment.Middle : ltdrw.Alignment.Bottom;
			if (IsCellWrapped(Xlsx, cellXf))
			{
				alignment |= ltdrw.Alignment.WordBreak;
			}
			// An indent level is three characters of the maximum digit width.
			double indent = GetCellIndent(Xlsx, cellXf) * 21 * Xlsx.Options.uXResolution / 96.0;
			fixed (char* pText = text)
			{
				AddDrawText(engineDispatch, pText, text.Length, &logFont, rc.x + indent, rc.y, rc.width - indent, rc.height, ParseXlsxColor(Xlsx, font.Color), 0u, alignment);
			}
		}
		return 1;
	}
}
