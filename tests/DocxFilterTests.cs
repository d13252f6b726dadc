/*
 * Tests the .docx filter through the docx assembly's exported calls, reading drawing results back
 * from a trace file. Drawing tests point the TOOLKIT_TRACE environment variable at a temporary
 * file, draw into a bitmap, then clear the variable and parse each logged AddDrawText line. The
 * class is in an xUnit collection, so its tests do not run in parallel while they share that
 * process-wide variable. Page tests build small A4 documents with the Open XML SDK and assert
 * where text lands.
 */
extern alias docx;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using M = docx::Module1;
using BITMAPHANDLE = docx::_BITMAPHANDLE;
using PAGEINFO = docx::_PAGEINFO;
using METADATA = docx::_METADATA;

// The .docx filter on the sample document (examples/DocxSample.cs): the loader's calls, then the rules the
// layout rests on: measures, numbering labels, border merging and line heights; then the page rules on A4
// documents built here, asserted on the drawing trace of each page.
[Collection("TOOLKIT_TRACE")]
public unsafe class DocxFilterTests
{
	/// <summary>
	/// The sample is written once per process, on first use, and shared by the first three tests;
	/// its temp file is never deleted.
	/// </summary>
	static readonly Lazy<string> Sample = new Lazy<string>(() =>
	{
		// A GUID in the name keeps concurrent or repeated runs from colliding on one file.
		string path = Path.Combine(Path.GetTempPath(), "docx-tests-" + Guid.NewGuid().ToString("N") + ".docx");
		DocxSample.Write(path);
		return path;
	});

	[Fact]
	public void GetMetadata_ReadsTitleAndAuthor()
	{
		// The Title and Author buffers are read with new string, which stops at the first null
		// character.
		METADATA metadata = default(METADATA);
		Assert.Equal(1, M.GetMetadata(&metadata, Sample.Value));
		Assert.Equal("Quarterly report", new string(metadata.Title));
		Assert.Equal("Sample writer", new string(metadata.Author));
	}

	[Fact]
	public void GetDocxPageInfo_CountsPagesAndLetterSize()
	{
		PAGEINFO info = default(PAGEINFO);
		fixed (char* name = Sample.Value)
			Assert.Equal(1, M.GetDocxPageInfo(name, &info, 96));
		// 816 x 1056 is 8.5 x 11 inches at the 96 dpi passed in.
		Assert.Equal(2, info.nPageCount);
		Assert.Equal(816, info.nPageWidth);
		Assert.Equal(1056, info.nPageHeight);
	}

	[Fact]
	public void DrawDocxPage_DrawsHeadingListHeaderAndRejectsMissingPage()
	{
		string trace = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("TOOLKIT_TRACE", trace);
		PAGEINFO info = default(PAGEINFO);
		BITMAPHANDLE bitmap = default(BITMAPHANDLE);
		// The bitmap is 816 x 1056, the sample's page size at 96 dpi, so drawn coordinates match
		// the page.
		Assert.Equal(1, M.L_CreateBitmap(&bitmap, (uint) sizeof(BITMAPHANDLE), 0U, 816U, 1056U, 24U, 1U, null, 1U, null, 0U));
		bitmap.XResolution = 96;
		fixed (char* name = Sample.Value)
		{
			Assert.Equal(1, M.DrawDocxPage(name, &info, &bitmap, 2));
			// The sample has two pages, so page 3 must fail with -9 rather than draw.
			Assert.Equal(-9, M.DrawDocxPage(name, &info, &bitmap, 3));
		}
		M.L_FreeBitmap(&bitmap);
		// Clearing the variable before reading stops later drawing from appending to a file that
		// is about to be deleted.
		Environment.SetEnvironmentVariable("TOOLKIT_TRACE", null);
		string[] lines = File.ReadAllLines(trace);
		File.Delete(trace);
		// Page 2: its heading at the top of the body, the list item numbered on from page 1 (4.), the header's PAGE field.
		Assert.Contains(lines, l => l.StartsWith("AddDrawText \"Second \" 96.0,112.0"));
		Assert.Contains(lines, l => l.StartsWith("AddDrawText \"4.\" 120.0,"));
		Assert.Contains(lines, l => l.StartsWith("AddDrawText \"2\" ") && l.Contains(",48.0 "));
	}

	[Fact]
	public void Measures_ConvertUnitsAtPageDpi()
	{
		docx::DocXFilter.DocxInfo info = new docx::DocXFilter.DocxInfo { pageDPI = 96 };
		// 2.54 cm is one inch, so 96 px at 96 dpi; 12 pt is 12/72 inch, so 16 px.
		Assert.Equal(96.0, M.MeasureToPixels(info, "2.54cm"), 6);
		Assert.Equal(16.0, M.MeasureToPixels(info, "12pt"), 6);
		Assert.Equal(100.0, M.MeasureToPixels(info, "65536f"), 6);
		// 27 is one past the 26 letters, so the expected label is "aa".
		Assert.Equal("aa", M.ToAlphabeticNumber(27, false));
	}

	[Fact]
	public void Numbering_LabelUsesParentCountersAndLevelFormat()
	{
		// Level counters are set to 3 and 2, with the level's start at 1, and the two asserts
		// differ only in the number format.
		docx::DocXFilter.DocxLevel[] levels = { new docx::DocXFilter.DocxLevel { curNum = 3 }, new docx::DocXFilter.DocxLevel { curNum = 2 } };
		docx::DocXFilter.DocxLvl lvl = new docx::DocXFilter.DocxLvl { text = "%1.%2.", start = 1 };
		Assert.Equal("2.2.", M.ry(levels, 1, lvl));
		lvl.numFrm = DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues.LowerRoman;
		Assert.Equal("ii.ii.", M.ry(levels, 1, lvl));
	}

	[Fact]
	public void Borders_TableEdgesOnOuterSidesInsideBordersBetweenCells()
	{
		docx::DocXFilter.DocxTableBorder table = new docx::DocXFilter.DocxTableBorder { haveBorders = true };
		// Only top and inside-horizontal borders are set, with distinct colors 1 and 2, so each
		// result shows which border a cell's top edge took.
		table.top.haveBorder = table.insideHor.haveBorder = true;
		table.top.color = 1U;
		table.insideHor.color = 2U;
		docx::DocXFilter.DocxCellHeight first = new docx::DocXFilter.DocxCellHeight(), second = new docx::DocXFilter.DocxCellHeight();
		// The first cell is marked as the first row and the second is not.
		first.rowFlags.firstRow = true;
		M.xo(first, table, first.borders);
		M.xo(second, table, second.borders);
		Assert.Equal(1U, first.borders.top.color);
		Assert.Equal(2U, second.borders.top.color);
	}

	[Fact]
	public void LineHeights_AutoScalesTextExactForcesAtLeastIsMinimum()
	{
		docx::DocXFilter.DocxInfo info = new docx::DocXFilter.DocxInfo { pageDPI = 96 };
		docx::DocXFilter.DocxPrgPr prgPr = new docx::DocXFilter.DocxPrgPr();
		docx::DocXFilter.DocxPrgLinePr line = new docx::DocXFilter.DocxPrgLinePr { textHeight = 20, lineHeight = 24 };
		// In auto mode, 360 is 240ths of a line, so 1.5 lines; 34 is the 24 px line height plus
		// half the 20 px text height, and that extra 10 px is also expected in lineSpacing.
		prgPr.spacing.line = 360;
		Assert.Equal(34.0, M.GetLineHeight(info, prgPr, line), 6);
		Assert.Equal(10.0, line.lineSpacing, 6);
		prgPr.spacing.lineRule = DocumentFormat.OpenXml.Wordprocessing.LineSpacingRuleValues.Exact;
		// With an exact rule, 240 twips is 12 pt, so 16 px at 96 dpi, even though the line is 24
		// px.
		prgPr.spacing.line = 240;
		Assert.Equal(16.0, M.GetLineHeight(info, prgPr, line), 6);
		prgPr.spacing.lineRule = DocumentFormat.OpenXml.Wordprocessing.LineSpacingRuleValues.AtLeast;
		// At least 16 px gives the larger value, the 24 px line height.
		Assert.Equal(24.0, M.GetLineHeight(info, prgPr, line), 6);
	}

	// A4 at 96 dpi with 1-inch margins: the body runs from y 96 to 1122.53 - 96.
	const double BodyBottom = 16838 / 15.0 - 96;

	static string Document(params OpenXmlElement[] blocks)
	{
		// The GUID keeps each test's document file separate.
		string path = Path.Combine(Path.GetTempPath(), "docx-tests-" + Guid.NewGuid().ToString("N") + ".docx");
		// Disposing the document saves the package. The section properties come last in the body:
		// A4 is 11906 x 16838 twips, and margins of 1440 twips are one inch, 96 px, at 15 twips
		// per pixel. No theme part is added.
		using (WordprocessingDocument doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
			doc.AddMainDocumentPart().Document = new Document(new Body(blocks.Append(new SectionProperties(new PageSize { Width = 11906U, Height = 16838U },
				new PageMargin { Top = 1440, Bottom = 1440, Left = 1440U, Right = 1440U, Header = 708U, Footer = 708U })).ToArray()));
		return path;
	}

	static Paragraph Para(string text, params OpenXmlElement[] properties)
	{
		// Preserve keeps leading and trailing spaces, such as in "Before ", which XML would
		// otherwise drop.
		return new Paragraph(new ParagraphProperties(properties), new Run(new Text(text) { Space = SpaceProcessingModeValues.Preserve }));
	}

	static string Words(string tag, int count)
	{
		// For example, Words("w", 3) gives "w1 w2 w3".
		return string.Join(" ", Enumerable.Range(1, count).Select(i => tag + i));
	}

	// The loader's calls: GetDocxPageInfo, then DrawDocxPage for each page; answers each page's trace.
	static string[][] DrawPages(string path)
	{
		PAGEINFO info = default(PAGEINFO);
		string[][] pages;
		fixed (char* name = path)
		{
			// Page numbers passed to DrawDocxPage run from 1 to the page count reported here.
			Assert.Equal(1, M.GetDocxPageInfo(name, &info, 96));
			pages = new string[info.nPageCount][];
			for (int page = 1; page <= info.nPageCount; page++)
			{
				string trace = Path.GetTempFileName();
				// Each page gets its own trace file and its own bitmap, so each trace holds only
				// that page's drawing.
				Environment.SetEnvironmentVariable("TOOLKIT_TRACE", trace);
				BITMAPHANDLE bitmap = default(BITMAPHANDLE);
				M.L_CreateBitmap(&bitmap, (uint) sizeof(BITMAPHANDLE), 0U, (uint) info.nPageWidth, (uint) info.nPageHeight, 24U, 1U, null, 1U, null, 0U);
				bitmap.XResolution = 96;
				PAGEINFO drawn = default(PAGEINFO);
				Assert.Equal(1, M.DrawDocxPage(name, &drawn, &bitmap, page));
				M.L_FreeBitmap(&bitmap);
				Environment.SetEnvironmentVariable("TOOLKIT_TRACE", null);
				pages[page - 1] = File.ReadAllLines(trace);
				File.Delete(trace);
			}
		}
		return pages;
	}

	// The words a page's trace draws: text, left, top and height.
	static (string text, double x, double y, double height)[] Texts(string[] trace)
	{
		// Matches lines of the form AddDrawText "text" x,y WxH; the width is skipped and lines of
		// other kinds are dropped.
		return trace.Select(l => Regex.Match(l, @"^AddDrawText ""(.*)"" ([\d.]+),([\d.]+) [\d.]+x([\d.]+)")).Where(m => m.Success)
			.Select(m => (m.Groups[1].Value, double.Parse(m.Groups[2].Value), double.Parse(m.Groups[3].Value), double.Parse(m.Groups[4].Value))).ToArray();
	}

	[Fact]
	public void LongParagraph_FillsThePageAndGoesOnAtTheTopOfTheNext()
	{
		// Nine short paragraphs push the start of a 1500-word paragraph down the first page, so
		// the paragraph must split across pages.
		string[][] pages = DrawPages(Document(Enumerable.Range(1, 9).Select(i => Para("Intro " + i)).Append(Para(Words("w", 1500))).ToArray()));
		Assert.Equal(2, pages.Length);
		Assert.All(pages.SelectMany(Texts), t => Assert.True(t.y + t.height <= BodyBottom, t.text + " ends at " + (t.y + t.height)));
		// Page 1 must be filled to within 40 px of the body bottom, not broken early.
		Assert.True(Texts(pages[0]).Max(t => t.y) > BodyBottom - 40);
		// Page 2's first text is the paragraph's continuation, starting at the 96 px top margin.
		Assert.Equal(96.0, Texts(pages[1])[0].y);
		Assert.Contains(Texts(pages[1]), t => t.text == "w1500");
	}

	static Table Rows(int count, params OpenXmlElement[] properties)
	{
		// Two 2000-twip grid columns; row N holds "rowN" and "cellN", so row order can be read
		// from the trace.
		return new Table(new OpenXmlElement[] { new TableProperties(properties), new TableGrid(new GridColumn { Width = "2000" }, new GridColumn { Width = "2000" }) }
			.Concat(Enumerable.Range(1, count).Select(i => new TableRow(new TableCell(Para("row" + i)), new TableCell(Para("cell" + i))))));
	}

	[Fact]
	public void LongTable_GoesOnRowByRowAcrossPages()
	{
		// Twenty-nine intro paragraphs leave part of page 1 for the table, so it must split
		// between rows.
		string[][] pages = DrawPages(Document(Enumerable.Range(1, 29).Select(i => (OpenXmlElement) Para("Intro " + i)).Append(Rows(70)).ToArray()));
		Assert.Equal(2, pages.Length);
		Assert.All(pages.SelectMany(Texts), t => Assert.True(t.y + t.height <= BodyBottom, t.text + " ends at " + (t.y + t.height)));
		Assert.Contains(Texts(pages[0]), t => t.text == "row1");
		Assert.True(Texts(pages[0]).Max(t => t.y) > BodyBottom - 40);
		// Page 2 starts with a row's text, so the table carries on with no intro text repeated.
		Assert.Equal("row", Texts(pages[1])[0].text.Substring(0, 3));
		Assert.Contains(Texts(pages[1]), t => t.text == "row70");
	}

	[Fact]
	public void PageBreaks_StartTheNextPage()
	{
		string[][] pages = DrawPages(Document(Para("First"),
			new Paragraph(new Run(new Text("Before "), new Break { Type = BreakValues.Page }, new Text("after"), new Break(), new Text("below"))),
			Para("Chapter", new PageBreakBefore())));
		Assert.Equal(3, pages.Length);
		Assert.Equal(new[] { "First", "Before " }, Texts(pages[0]).Select(t => t.text));
		Assert.Equal(new[] { ("after", 96.0), ("below", 109.0) }, Texts(pages[1]).Select(t => (t.text, t.y)));
		Assert.Equal(new[] { ("Chapter", 96.0) }, Texts(pages[2]).Select(t => (t.text, t.y)));
	}

	[Fact]
	public void KeepNextHeading_GoesToTheNextPageWithItsParagraph()
	{
		// 71 lines of 13 px fill the body; the heading would be the 71st, its paragraph the 72nd.
		string[][] pages = DrawPages(Document(Enumerable.Range(1, 70).Select(i => Para("Line" + i)).Append(Para("Heading", new KeepNext())).Append(Para("Under")).ToArray()));
		// Line70 must be the last text on page 1, with nothing of the kept pair left behind.
		Assert.Equal("Line70", Texts(pages[0]).Last().text);
		Assert.Equal(new[] { ("Heading", 96.0), ("Under", 109.0) }, Texts(pages[1]).Select(t => (t.text, t.y)));
	}

	[Fact]
	public void CentredTable_IsDrawnInTheMiddleOfTheBody()
	{
		// Two columns of 2000 twips (266.67 px) in a body of 601.73 px from x 96: left edge 96 + 167.53,
		// the first cell's text 7.2 px (the default cell margin) right of it.
		string[] page = DrawPages(Document(Rows(1, new TableJustification { Val = TableRowAlignmentValues.Center })))[0];
		// The third argument compares to one decimal place.
		Assert.Equal(263.5 + 7.2, Texts(page).Single(t => t.text == "row1").x, 1);
	}

	[Fact]
	public void BottomAlignedCell_IsDrawnOnTheRowsLastLine()
	{
		// The right cell's three paragraphs make the row three lines tall; the left cell has one
		// line and is bottom-aligned.
		Table table = new Table(new TableGrid(new GridColumn { Width = "2000" }, new GridColumn { Width = "2000" }),
			new TableRow(new TableCell(new TableCellProperties(new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Bottom }), Para("bottom")),
				new TableCell(Para("line1"), Para("line2"), Para("line3"))));
		var texts = Texts(DrawPages(Document(table))[0]);
		Assert.Equal(texts.Single(t => t.text == "line3").y, texts.Single(t => t.text == "bottom").y);
	}

	[Fact]
	public void SmartTag_RunsInsideAreDrawn()
	{
		// w:smartTag is built as an unknown element in the main namespace, wrapping a run that
		// must still be drawn in reading order.
		OpenXmlUnknownElement smartTag = new OpenXmlUnknownElement("w", "smartTag", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		smartTag.Append(new Run(new Text("Tagged ") { Space = SpaceProcessingModeValues.Preserve }));
		string[] page = DrawPages(Document(new Paragraph(new Run(new Text("Before ") { Space = SpaceProcessingModeValues.Preserve }), smartTag, new Run(new Text("after")))))[0];
		Assert.Equal(new[] { "Before ", "Tagged ", "after" }, Texts(page).Select(t => t.text));
	}

	[Fact]
	public void TextBeforeAPageBreakRun_AndThemeShadingWithoutATheme_AreDrawn()
	{
		// Text2 is a theme color, and Document adds no theme part, so the fill has no theme to
		// resolve against.
		Table shaded = new Table(new TableGrid(new GridColumn { Width = "2000" }),
			new TableRow(new TableCell(new TableCellProperties(new Shading { Val = ShadingPatternValues.Clear, ThemeFill = ThemeColorValues.Text2 }), Para("Shaded"))));
		// The page break sits in its own run after the text run; "Ends" must still be drawn on
		// page 1.
		string[][] pages = DrawPages(Document(new Paragraph(new Run(new Text("Ends")), new Run(new Break { Type = BreakValues.Page })), shaded));
		Assert.Equal(new[] { "Ends" }, Texts(pages[0]).Select(t => t.text));
		Assert.Equal(new[] { "Shaded" }, Texts(pages[1]).Select(t => t.text));
	}
}
