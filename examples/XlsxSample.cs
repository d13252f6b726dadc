/*
 * Builds the sample workbook with the Open XML SDK, one part at a time, and fills most parts by
 * parsing hand-written XML strings rather than building element objects. The parts are tied
 * together only by matching ids: each AddNewPart id must equal an r:id or r:embed in its parent's
 * XML, each style number passed to C is an index into cellXfs, and each shared-string number is an
 * index into the strings array. Changing one side of any of these pairs without the other breaks
 * the link.
 */
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using Xdr = DocumentFormat.OpenXml.Drawing.Spreadsheet;

// Writes the sample workbook for the `xlsx` example and the tests. Sheet "Report": a title merged over A1:D1, a
// table A3:D6 (TableStyleMedium2, row stripes), a bordered date B8 (45000 = 3/15/2023), a filled and bordered cell
// A9 beside a number in #,##0.00, red text A10, columns A 20 and B-D 12 characters wide, and a rounded rectangle
// (accent2, text "Note") anchored from F2 to H8, a 48 x 30 px picture at I2 (grey scale, flipped). Sheet "Notes":
// text and a number.
static class XlsxSample
{
	/// <summary>
	/// Every root string is parsed as its own fragment, so each one must declare the SpreadsheetML
	/// namespace and bind the r prefix used by r:id attributes.
	/// </summary>
	const string Ns = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
	/// <summary>
	/// Binds the DrawingML prefix a, which is used by the theme and by the sheet drawing.
	/// </summary>
	const string NsA = "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"";

	/// <summary>
	/// Builds one colour slot of the theme; for example, Hex("accent2", "ED7D31") gives
	/// &lt;a:accent2&gt;&lt;a:srgbClr val="ED7D31"/&gt;&lt;/a:accent2&gt;.
	/// </summary>
	static string Hex(string name, string rgb) { return "<a:" + name + "><a:srgbClr val=\"" + rgb + "\"/></a:" + name + ">"; }

	// s: shared string index; v: number; st: style.
	static string C(string r, int st, string v, bool s = false) { return "<c r=\"" + r + "\" s=\"" + st + "\"" + (s ? " t=\"s\"" : "") + "><v>" + v + "</v></c>"; }

	/// <summary>
	/// The file at path is created and filled inside one using block; it is written out when the
	/// document is disposed.
	/// </summary>
	public static void Write(string path)
	{
		// Parts added below are saved when this block disposes the document, so the file is not
		// complete before the block ends.
		using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
		{
			doc.PackageProperties.Title = "Quarterly report";
			// Creator is the core property that holds the author.
			doc.PackageProperties.Creator = "Sample writer";
			doc.PackageProperties.Subject = "Sales";
			doc.PackageProperties.Keywords = "xlsx, sample";
			WorkbookPart book = doc.AddWorkbookPart();
			// The sheet r:id values rId1 and rId2 must equal the ids given to AddNewPart on the
			// next two lines.
			book.Workbook = new Workbook("<workbook " + Ns + "><sheets><sheet name=\"Report\" sheetId=\"1\" r:id=\"rId1\"/><sheet name=\"Notes\" sheetId=\"2\" r:id=\"rId2\"/></sheets></workbook>");
			WorksheetPart report = book.AddNewPart<WorksheetPart>("rId1");
			WorksheetPart notes = book.AddNewPart<WorksheetPart>("rId2");
			// Each count attribute must equal the number of child elements. The first two fills
			// (none, gray125) are the reserved ones, and custom number formats start at 164, above
			// the built-in ids. Index of each cellXfs entry, which is the st argument of C: 0
			// plain; 1 bold 14 pt centred (A1); 2 thin border with a medium bottom in theme colour
			// 4, which is accent1 4472C4 (A8); 3 yellow fill with that border (A9); 4 built-in
			// date format 14 with border (B8); 5 format 164 (B9, so 1234.5 shows as 1,234.50); 6
			// red font (A10).
			book.AddNewPart<WorkbookStylesPart>("rId3").Stylesheet = new Stylesheet("<styleSheet " + Ns + ">" +
				"<numFmts count=\"1\"><numFmt numFmtId=\"164\" formatCode=\"#,##0.00\"/></numFmts>" +
				"<fonts count=\"3\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font><font><b/><sz val=\"14\"/><name val=\"Calibri\"/></font>" +
				"<font><sz val=\"11\"/><color rgb=\"FFFF0000\"/><name val=\"Calibri\"/></font></fonts>" +
				"<fills count=\"3\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill>" +
				"<fill><patternFill patternType=\"solid\"><fgColor rgb=\"FFFFFF00\"/><bgColor indexed=\"64\"/></patternFill></fill></fills>" +
				"<borders count=\"2\"><border><left/><right/><top/><bottom/><diagonal/></border>" +
				"<border><left style=\"thin\"><color indexed=\"64\"/></left><right style=\"thin\"><color indexed=\"64\"/></right>" +
				"<top style=\"thin\"><color indexed=\"64\"/></top><bottom style=\"medium\"><color theme=\"4\"/></bottom><diagonal/></border></borders>" +
				"<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs><cellXfs count=\"7\">" +
				"<xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/>" +
				"<xf numFmtId=\"0\" fontId=\"1\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\" applyAlignment=\"1\"><alignment horizontal=\"center\"/></xf>" +
				"<xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"1\" xfId=\"0\" applyBorder=\"1\"/>" +
				"<xf numFmtId=\"0\" fontId=\"0\" fillId=\"2\" borderId=\"1\" xfId=\"0\" applyFill=\"1\" applyBorder=\"1\"/>" +
				"<xf numFmtId=\"14\" fontId=\"0\" fillId=\"0\" borderId=\"1\" xfId=\"0\" applyNumberFormat=\"1\" applyBorder=\"1\"/>" +
				"<xf numFmtId=\"164\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/>" +
				"<xf numFmtId=\"0\" fontId=\"2\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\"/></cellXfs>" +
				"<cellStyles count=\"1\"><cellStyle name=\"Normal\" xfId=\"0\" builtinId=\"0\"/></cellStyles><dxfs count=\"0\"/>" +
				"<tableStyles count=\"0\" defaultTableStyle=\"TableStyleMedium2\"/></styleSheet>");
			// Position in this array is the shared-string index, so "8" in row 8 is "Date" and
			// "11" on the Notes sheet is "Second sheet"; inserting a string shifts every later
			// index. The text is pasted into the XML unescaped, so entries must contain no & or <.
			string[] strings = { "Quarterly report", "Region", "Q1", "Q2", "Total", "North", "South", "West", "Date", "Filled", "Warning", "Second sheet" };
			book.AddNewPart<SharedStringTablePart>("rId4").SharedStringTable = new SharedStringTable("<sst " + Ns + ">" +
				string.Concat(System.Array.ConvertAll(strings, s => "<si><t>" + s + "</t></si>")) + "</sst>");
			// The shape's accent2 fill and the border's theme colour 4 both resolve through this
			// colour scheme. The fill, line, effect and background style lists each hold three
			// entries, the minimum the schema allows.
			book.AddNewPart<ThemePart>("rId5").Theme = new A.Theme("<a:theme " + NsA + " name=\"Sample\"><a:themeElements><a:clrScheme name=\"Sample\">" +
				"<a:dk1><a:sysClr val=\"windowText\" lastClr=\"000000\"/></a:dk1><a:lt1><a:sysClr val=\"window\" lastClr=\"FFFFFF\"/></a:lt1>" +
				Hex("dk2", "44546A") + Hex("lt2", "E7E6E6") + Hex("accent1", "4472C4") + Hex("accent2", "ED7D31") + Hex("accent3", "A5A5A5") +
				Hex("accent4", "FFC000") + Hex("accent5", "5B9BD5") + Hex("accent6", "70AD47") + Hex("hlink", "0563C1") + Hex("folHlink", "954F72") +
				"</a:clrScheme><a:fontScheme name=\"Sample\"><a:majorFont><a:latin typeface=\"Calibri Light\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:majorFont>" +
				"<a:minorFont><a:latin typeface=\"Calibri\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:minorFont></a:fontScheme>" +
				"<a:fmtScheme name=\"Sample\"><a:fillStyleLst><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:fillStyleLst>" +
				"<a:lnStyleLst><a:ln w=\"6350\"><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln><a:ln w=\"12700\"><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln><a:ln w=\"19050\"><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln></a:lnStyleLst>" +
				"<a:effectStyleLst><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle></a:effectStyleLst>" +
				"<a:bgFillStyleLst><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:bgFillStyleLst>" +
				"</a:fmtScheme></a:themeElements></a:theme>");

			// The children must stay in schema order: sheetFormatPr, cols, sheetData, mergeCells,
			// drawing, tableParts. Rows must ascend; rows 2 and 7 are simply left out. The D
			// totals are stored values, not formulas (D4: 1200 + 1350.5 = 2550.5), so editing B or
			// C means updating D by hand.
			report.Worksheet = new Worksheet("<worksheet " + Ns + "><sheetFormatPr defaultRowHeight=\"15\"/>" +
				"<cols><col min=\"1\" max=\"1\" width=\"20\" customWidth=\"1\"/><col min=\"2\" max=\"4\" width=\"12\" customWidth=\"1\"/></cols><sheetData>" +
				"<row r=\"1\" ht=\"21\" customHeight=\"1\">" + C("A1", 1, "0", true) + "</row>" +
				"<row r=\"3\">" + C("A3", 0, "1", true) + C("B3", 0, "2", true) + C("C3", 0, "3", true) + C("D3", 0, "4", true) + "</row>" +
				"<row r=\"4\">" + C("A4", 0, "5", true) + C("B4", 0, "1200") + C("C4", 0, "1350.5") + C("D4", 0, "2550.5") + "</row>" +
				"<row r=\"5\">" + C("A5", 0, "6", true) + C("B5", 0, "980") + C("C5", 0, "1010") + C("D5", 0, "1990") + "</row>" +
				"<row r=\"6\">" + C("A6", 0, "7", true) + C("B6", 0, "1500") + C("C6", 0, "1420") + C("D6", 0, "2920") + "</row>" +
				"<row r=\"8\">" + C("A8", 2, "8", true) + C("B8", 4, "45000") + "</row>" +
				"<row r=\"9\">" + C("A9", 3, "9", true) + C("B9", 5, "1234.5") + "</row>" +
				"<row r=\"10\">" + C("A10", 6, "10", true) + "</row>" +
				"</sheetData><mergeCells count=\"1\"><mergeCell ref=\"A1:D1\"/></mergeCells>" +
				"<drawing r:id=\"rId1\"/><tableParts count=\"1\"><tablePart r:id=\"rId2\"/></tableParts></worksheet>");
			// This rId1 belongs to the Report sheet's own relationships, so it does not clash with
			// the workbook's rId1; it must match the <drawing r:id> above, as rId2 below must
			// match the tablePart.
			DrawingsPart drawing = report.AddNewPart<DrawingsPart>("rId1");
			// Anchor cells are zero-based, so col 5 row 1 is F2. Offsets and sizes are in EMU, at
			// 9525 per pixel at 96 dpi: colOff 304800 is 32 px, rowOff 95250 is 10 px, and the
			// shape's 1524000 x 1238250 is 160 x 130 px. The picture's 457200 x 285750 is 48 x 30
			// px, and its r:embed rId1 refers to the image part added below in the drawing's
			// relationships.
			drawing.WorksheetDrawing = new Xdr.WorksheetDrawing("<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" " + NsA + ">" +
				"<xdr:twoCellAnchor><xdr:from><xdr:col>5</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>1</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from>" +
				"<xdr:to><xdr:col>7</xdr:col><xdr:colOff>304800</xdr:colOff><xdr:row>7</xdr:row><xdr:rowOff>95250</xdr:rowOff></xdr:to>" +
				"<xdr:sp macro=\"\" textlink=\"\"><xdr:nvSpPr><xdr:cNvPr id=\"2\" name=\"Note\"/><xdr:cNvSpPr/></xdr:nvSpPr>" +
				"<xdr:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"1524000\" cy=\"1238250\"/></a:xfrm><a:prstGeom prst=\"roundRect\"><a:avLst/></a:prstGeom>" +
				"<a:solidFill><a:schemeClr val=\"accent2\"/></a:solidFill><a:ln w=\"12700\"><a:solidFill><a:srgbClr val=\"000000\"/></a:solidFill></a:ln></xdr:spPr>" +
				"<xdr:txBody><a:bodyPr anchor=\"ctr\"/><a:lstStyle/><a:p><a:pPr algn=\"ctr\"/><a:r><a:rPr lang=\"en-US\" sz=\"1400\" b=\"1\"/><a:t>Note</a:t></a:r></a:p></xdr:txBody>" +
				"</xdr:sp><xdr:clientData/></xdr:twoCellAnchor>" +
				"<xdr:oneCellAnchor><xdr:from><xdr:col>8</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>1</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from><xdr:ext cx=\"457200\" cy=\"285750\"/>" +
				"<xdr:pic><xdr:nvPicPr><xdr:cNvPr id=\"3\" name=\"Logo\"/><xdr:cNvPicPr/></xdr:nvPicPr><xdr:blipFill><a:blip xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:embed=\"rId1\"><a:grayscl/></a:blip><a:stretch><a:fillRect/></a:stretch></xdr:blipFill>" +
				"<xdr:spPr><a:xfrm flipH=\"1\"><a:off x=\"0\" y=\"0\"/><a:ext cx=\"457200\" cy=\"285750\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></xdr:spPr></xdr:pic><xdr:clientData/></xdr:oneCellAnchor></xdr:wsDr>");
			// The 40 x 25 source is stretched to the 48 x 30 anchor. The left half is steel blue
			// and the right half orange, so after flipH the orange half is drawn on the left, and
			// grayscl turns both halves grey.
			using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(40, 25))
			using (MemoryStream png = new MemoryStream())
			{
				for (int x = 0; x < 40; x++)
					for (int y = 0; y < 25; y++)
						picture.SetPixel(x, y, x < 20 ? System.Drawing.Color.SteelBlue : System.Drawing.Color.Orange);
				picture.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				// Save leaves the stream at its end, and FeedData reads from the current position,
				// so without this rewind the image part would be empty.
				png.Position = 0;
				// The id must equal the r:embed of the picture in the drawing XML.
				drawing.AddImagePart(ImagePartType.Png, "rId1").FeedData(png);
			}
			// The ref covers header row 3 and data rows 4 to 6. The tableColumn names must equal
			// the header texts in A3:D3, and the table id must be unique in the workbook.
			report.AddNewPart<TableDefinitionPart>("rId2").Table = new Table("<table " + Ns + " id=\"1\" name=\"Sales\" displayName=\"Sales\" ref=\"A3:D6\">" +
				"<autoFilter ref=\"A3:D6\"/><tableColumns count=\"4\"><tableColumn id=\"1\" name=\"Region\"/><tableColumn id=\"2\" name=\"Q1\"/>" +
				"<tableColumn id=\"3\" name=\"Q2\"/><tableColumn id=\"4\" name=\"Total\"/></tableColumns>" +
				"<tableStyleInfo name=\"TableStyleMedium2\" showFirstColumn=\"0\" showLastColumn=\"0\" showRowStripes=\"1\" showColumnStripes=\"0\"/></table>");
			// A1 is shared string 11 and A2 the number 42, both in the plain style 0.
			notes.Worksheet = new Worksheet("<worksheet " + Ns + "><sheetData><row r=\"1\">" + C("A1", 0, "11", true) + "</row><row r=\"2\">" + C("A2", 0, "42") + "</row></sheetData></worksheet>");
		}
	}
}
