/*
 * Turns a Word package into page images. The loader's two entry calls open the file, LoadDocx
 * reads styles, fonts, sections and numbering, and LayoutDocument walks the body once through
 * LayoutBlocks, LayoutBlock, LayoutParagraph and LayoutTable, with NewPage starting a page
 * whenever a block overflows. Each paragraph is first measured by ob and drawn only when place is
 * set. Each table is measured row by row in MeasureRow before DrawTable places its cells, shading
 * and borders. All of this shares one DocxInfo: controls.yPos is the running position below the
 * body top, docxPrgLinePr carries the previous paragraph's spacing into the next, and NewPage sets
 * flags.isRender to whether the new page is the one asked for, so one pass both counts pages and
 * draws a page. Headers and footers are drawn afterwards by DrawHeaderFooter, and pictures of the
 * current part reach the drawing engine through DrawPicture.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocXFilter;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using V = DocumentFormat.OpenXml.Vml;

// Blocks (paragraphs, tables, content controls) laid out down the page and over pages, sections,
// headers and footers, pictures, and the loader's entry functions.
internal partial class Module1
{
	/// <summary>
	/// Answers the engine type that the entry calls hand to L_Drw_Create and L_Drw_FromBitmap.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public static extern ltdrw.EngineType L_Drw_GetDefaultEngine();

	/// <summary>
	/// Creates a drawing engine into *p1; GetDocxPageInfo uses this one, with no bitmap behind it.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_Drw_Create(ltdrw.EngineType p0, ltdrw.Engine** p1);

	/// <summary>
	/// Creates an engine that draws onto the bitmap p2; DrawDocxPage treats any answer other than 1
	/// as failure.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_Drw_FromBitmap(ltdrw.EngineType p0, ltdrw.Engine** p1, _BITMAPHANDLE* p2);

	/// <summary>
	/// Each engine made by the two calls above is destroyed here, in the entry calls' finally
	/// blocks.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_Drw_Destroy(ltdrw.Engine* p0);

	/// <summary>
	/// As DrawPicture calls it: the engine and bitmap, then the destination x, y, width and height,
	/// then the source left, top, width and height in the bitmap's pixels.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawImage(ltdrw.Engine* p0, _BITMAPHANDLE* p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9);

	/// <summary>
	/// DrawPicture passes the struct size, the width, the height, 32 bits per pixel, a pointer to
	/// the locked pixel rows and their byte count; an answer of 1 means the bitmap was made.
	/// </summary>
	[DllImport("ltkrn.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_CreateBitmap(_BITMAPHANDLE* p0, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, void* p7, uint p8, byte* p9, uint p10);

	/// <summary>
	/// Frees a bitmap made by L_CreateBitmap once AddDrawImage has been called with it.
	/// </summary>
	[DllImport("ltkrn.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void L_FreeBitmap(_BITMAPHANDLE* p0);

	/// <summary>
	/// DrawDocxPage fills the loader's bitmap with 0xFFFFFF before any drawing, so areas no block
	/// touches keep that colour.
	/// </summary>
	[DllImport("ltkrn.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int L_FillBitmap(_BITMAPHANDLE* p0, uint p1);

	/// <summary>
	/// Measuring pass over one paragraph: lays its text into lines of width and answers their
	/// summed height. Spacing before and after (half-points) is left in the line list in pixels.
	/// </summary>
	internal static double ob(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, double width, bool isParent, int childFirst, int childLast)
	{
		DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
		DocxFlags flags = docxInfo.flags;
		// lines is the single shared list in docxInfo and every paragraph reuses it, so it is set
		// up for width and its counters are cleared first.
		InitParagraphLines(lines, lines, width);
		lines.charCount = 0;
		lines.curr = null;
		// docxInfo.pieces is shared by every paragraph (pl and qp append to it through AddPiece),
		// so it is emptied before tj gathers this paragraph's pieces.
		docxInfo.pieces.Clear();
		docxInfo.fieldChar.state = 0;
		// isRender is saved and forced off while getPrgLinePr is on, so tj only gathers lines
		// here: pp returns before drawing in this state and qp draws no absolute picture. The
		// saved value is put back right after.
		bool isRender = flags.isRender;
		flags.isRender = false;
		flags.getPrgLinePr = true;
		tj(docxInfo, element, docxPrgShapes, isParent, childFirst, childLast, null);
		flags.getPrgLinePr = false;
		flags.isRender = isRender;
		DocxPrgPr prgPr = docxInfo.docxPrgPr;
		// The conversion is value / 2 / 72 × DPI, so spacing.before 240 at 96 DPI gives 240 / 2 /
		// 72 × 96 = 160 pixels. These curr* values are what LayoutParagraph compares with the
		// prev* values.
		lines.currPrgSpacingBefore = prgPr.spacing.before / 2.0 / 72.0 * docxInfo.pageDPI;
		lines.currPrgSpacingAfter = prgPr.spacing.after / 2.0 / 72.0 * docxInfo.pageDPI;
		lines.currPrgStyle = prgPr.pStyle;
		lines.currPrgContextualSpacing = prgPr.contextualSpacing;
		double height = 0.0;
		// The height is the sum of GetLineHeight over the lines tj produced, and each line keeps
		// its own height for drawing; an empty list gives 0.
		for (DocxPrgLinePr line = lines.first; line != null; line = line.next)
		{
			line.lineHeight = GetLineHeight(docxInfo, prgPr, line);
			height += line.lineHeight;
		}
		return height;
	}

	/// <summary>Height of a header's or footer's content (measured, not drawn).</summary>
	internal static double rq(DocxInfo docxInfo, OpenXmlElement element)
	{
		double maxWidth;
		// Measured across the logical page width with place and breakPages both off; the answer
		// includes the last block's spacing after, which LayoutBlocks adds at its end.
		return LayoutBlocks(docxInfo, element, docxInfo.controls.pageLogicalWidth, false, false, out maxWidth);
	}

	/// <summary>
	/// Content of a content control from element through its siblings in [childFirst, childLast):
	/// paragraphs and tables as blocks, runs as text. With a block record, each child's height goes
	/// into its contents.
	/// </summary>
	internal static int sw(DocxInfo docxInfo, OpenXmlElement element, DocxSdtContentBlock sdtContentBlock, DocxPrgShapes docxPrgShapes, bool isParent, bool isParentfirst, int childFirst, int childLast)
	{
		double maxWidth;
		// index is numbered from childFirst, so contents[index] matches the child's position in
		// the content; the walk also stops early when the siblings run out before childLast.
		for (int index = childFirst; element != null && index < childLast; index++, element = element.NextSibling())
		{
			// A run goes straight to te with its first child and the working run properties; it
			// adds no block and is not counted.
			if (IsRun(element))
			{
				te(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxPrgShapes, docxInfo.docxRunPr);
				continue;
			}
			if (!IsParagraph(element) && !IsTable(element) && !IsSdtBlock(element))
			{
				continue;
			}
			// Without a block record the content is placed; with one it is only measured.
			// breakPages is off either way, so content here never starts a page.
			double height = LayoutBlock(docxInfo, element, docxInfo.controls.pageLogicalWidth, sdtContentBlock == null, false, out maxWidth);
			// A height is stored only in a slot the record already has; an index past
			// contents.Length is laid out but not recorded.
			if (sdtContentBlock != null && index < sdtContentBlock.contents.Length)
			{
				sdtContentBlock.contents[index] = new DocxSdtContHeight();
				sdtContentBlock.contents[index].height = height;
			}
			if (isParent)
			{
				docxInfo.childElementsCount++;
			}
		}
		// The last block's spacing after is kept in sdtLastSpaceAfter; the answer is always 1.
		docxInfo.sdtLastSpaceAfter = docxInfo.docxPrgLinePr.currPrgSpacingAfter;
		return 1;
	}

	/// <summary>
	/// Lays out element and its following siblings down from the current position and answers the
	/// height used. place draws (the drawing pass, where numbering moves on); breakPages starts a new
	/// page for a block that does not fit and at page breaks and section ends.
	/// </summary>
	internal static double LayoutBlocks(DocxInfo docxInfo, OpenXmlElement first, double width, bool place, bool breakPages, out double maxWidth)
	{
		DocxControls controls = docxInfo.controls;
		// startY lets the method answer the height it used as the change in controls.yPos.
		double startY = controls.yPos;
		maxWidth = 0.0;
		InitParagraphLines(docxInfo.docxPrgLinePr, null, width);
		// Paragraph borders of the blocks, so that equal borders of neighbouring paragraphs make one box.
		DocxParagraphBorderList borders = new DocxParagraphBorderList();
		if (first != null && place)
		{
			// nx runs only when drawing and gets the whole range of the parent's children;
			// borders.currElement then moves with each sibling in the loop so every paragraph
			// finds its own entry.
			nx(docxInfo, first, 0, first.Parent.ChildElements.Count + 1, borders);
		}
		// Siblings that are neither paragraph, table nor content block pass through LayoutBlock
		// without moving yPos.
		for (OpenXmlElement element = first; element != null; element = element.NextSibling(), borders.currElement++)
		{
			double blockWidth;
			LayoutBlock(docxInfo, element, width, place, breakPages, out blockWidth, borders);
			if (breakPages)
			{
				// This counts every element walked with breakPages on, which includes the children
				// of content blocks in the body, since LayoutBlock passes breakPages on to them.
				docxInfo.parentElementsCount++;
			}
			maxWidth = Math.Max(maxWidth, blockWidth);
			// The flag is raised while a paragraph is laid out and is cleared here first, so the
			// following block does not end the section a second time.
			if (breakPages && docxInfo.flags.getNextSectPr)
			{
				// A paragraph that ends a section: the next section starts on a new page.
				docxInfo.flags.getNextSectPr = false;
				// In the last section there is no next one, so nothing changes and the body goes
				// on.
				if (docxInfo.curSectPr.next != null)
				{
					docxInfo.curSectPr = docxInfo.curSectPr.next;
					// secFirstPageNum is curPageNum + 2 taken before NewPage, the same rule as the
					// start value 2 that LayoutDocument sets while curPageNum is 0.
					docxInfo.secFirstPageNum = docxInfo.curPageNum + 2;
					NewPage(docxInfo);
				}
			}
		}
		// The last block's spacing after is added once after the loop, so the height answered
		// includes it; between paragraphs it is part of LayoutParagraph's gap instead.
		controls.yPos += docxInfo.docxPrgLinePr.currPrgSpacingAfter;
		return controls.yPos - startY;
	}

	internal static double LayoutBlock(DocxInfo docxInfo, OpenXmlElement element, double width, bool place, bool breakPages, out double maxWidth, DocxParagraphBorderList borders = null)
	{
		maxWidth = 0.0;
		double startY = docxInfo.controls.yPos;
		if (IsParagraph(element))
		{
			Paragraph paragraph = (Paragraph)element;
			// When IsPageBreakParagraph answers 1 and pages are being broken, a new page starts
			// and the paragraph itself is not laid out; the answer is 0 whatever NewPage did to
			// yPos.
			if (breakPages && IsPageBreakParagraph(paragraph) == 1)
			{
				NewPage(docxInfo);
				return 0.0;
			}
			maxWidth = LayoutParagraph(docxInfo, paragraph, width, place, breakPages, borders);
		}
		else if (IsTable(element))
		{
			maxWidth = LayoutTable(docxInfo, (Table)element, width, place, breakPages);
		}
		else if (IsSdtBlock(element) && ((SdtBlock)element).SdtContentBlock != null)
		{
			// A content block with no content falls through and answers 0; with content, its
			// children are laid out as blocks with the same place and breakPages.
			LayoutBlocks(docxInfo, ((SdtBlock)element).SdtContentBlock.GetFirstChild<OpenXmlElement>(), width, place, breakPages, out maxWidth);
		}
		// The height is taken as the change in controls.yPos across the block.
		return docxInfo.controls.yPos - startY;
	}

	/// <summary>
	/// One paragraph: measured (ob), moved to a new page if its first line does not fit, spaced from
	/// the one before as qi spaces them, then drawn (tj) when place is set; in the body its lines go
	/// on over pages (yp). Answers its widest line.
	/// </summary>
	internal static double LayoutParagraph(DocxInfo docxInfo, Paragraph paragraph, double width, bool place, bool breakPages, DocxParagraphBorderList borders)
	{
		DocxControls controls = docxInfo.controls;
		DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
		DocxPrgShapes shapes = new DocxPrgShapes();
		int count = paragraph.ChildElements.Count;
		// In the body this is the information pass, where si ends the page before a pageBreakBefore paragraph.
		docxInfo.flags.isInfo = breakPages;
		// ob runs over all the paragraph's children and replaces the curr* spacing and style
		// values, so from here the prev* values describe the paragraph before.
		lines.prgHeight = ob(docxInfo, paragraph.GetFirstChild<OpenXmlElement>(), shapes, width, false, 0, count);
		docxInfo.flags.isInfo = false;
		bool sameStyle = lines.prevPrgStyle != null && lines.currPrgStyle != null && lines.prevPrgStyle == lines.currPrgStyle;
		// Traced: previous after 10 and this before 16 with different styles and no contextual
		// spacing gives 10 + (16 − 10) = 16, the larger of the two. Same style with contextual
		// spacing on the previous paragraph gives 0. Same style without it gives 10, because the
		// before spacing is only added for different styles.
		double gap = lines.prevPrgContextualSpacing && sameStyle ? 0.0 : lines.prevPrgSpacingAfter;
		if (!lines.prevPrgContextualSpacing && !sameStyle && lines.currPrgSpacingBefore > lines.prevPrgSpacingAfter)
		{
			gap += lines.currPrgSpacingBefore - lines.prevPrgSpacingAfter;
		}
		bool keep = false;
		// keepNext is tested only in the body pass, below the page top, when a sibling follows and
		// nKeepNextCounter is 0.
		if (breakPages && docxInfo.keepNext.bKeepNextFlag == 1 && docxInfo.keepNext.nKeepNextCounter == 0 && controls.yPos > 0.0 && paragraph.NextSibling() != null)
		{
			// keepNext as sp records it, before the paragraph after this one is read: this one goes to the
			// next page unless the next block's first line (a table: all of it) fits below it. The next
			// block is measured, then this paragraph again.
			double yPos = controls.yPos;
			double height = lines.prgHeight;
			double nextWidth;
			// The trial measure of the next block moves yPos and overwrites the shared line list,
			// which is why both are put back on the lines below.
			LayoutBlock(docxInfo, paragraph.NextSibling(), width, false, false, out nextWidth);
			// The test uses yPos and lines as the trial left them, with height holding this
			// paragraph's own height from before it; when the sum passes pageLogicalHeight the
			// paragraph is moved.
			keep = controls.yPos - (lines.first != null ? lines.prgHeight - lines.first.lineHeight : 0.0) + gap + height > controls.pageLogicalHeight;
			controls.yPos = yPos;
			// ob runs again so the line list and the curr* values are this paragraph's once more
			// before the page test and drawing.
			lines.prgHeight = ob(docxInfo, paragraph.GetFirstChild<OpenXmlElement>(), shapes, width, false, 0, count);
		}
		if (breakPages && (docxInfo.curPageNum > docxInfo.pageSections.Count || keep || controls.yPos > 0.0 && controls.yPos + gap + lines.first.lineHeight > controls.pageLogicalHeight))
		{
			NewPage(docxInfo);
			// On a fresh page the gap is dropped, so the paragraph starts at the body top.
			gap = 0.0;
		}
		controls.yPos += gap;
		double widest = 0.0;
		for (DocxPrgLinePr line = lines.first; line != null; line = line.next)
		{
			// Each line counts as curPos + (prgWidth − lineWidth); the largest is answered, and
			// MeasureRow adds the cell margins to it.
			widest = Math.Max(widest, line.curPos + (lines.prgWidth - line.lineWidth));
		}
		if (place)
		{
			// A paragraph reached without a border list, as when LayoutBlock is called without
			// one, gets its own list covering only itself.
			if (borders == null || borders.prgBdrs == null)
			{
				borders = new DocxParagraphBorderList();
				nx(docxInfo, paragraph, 0, 1, borders);
			}
			// The line cursor goes back to the first measured line so tj draws along the lines ob
			// made; breakLines carries breakPages to tj for this call only.
			lines.nextIndex = 0;
			lines.curr = lines.first;
			controls.isFirstLine = true;
			controls.xPos = 0.0;
			docxInfo.fieldChar.state = 0;
			controls.TextType = DocxTextType.DOCX_TEXT_PARAGRAPH;
			docxInfo.breakLines = breakPages;
			tj(docxInfo, paragraph.GetFirstChild<OpenXmlElement>(), shapes, false, 0, count, borders);
			docxInfo.breakLines = false;
			controls.TextType = DocxTextType.DOCX_TEXT_NORMAL;
		}
		// Afterwards the working run and paragraph properties go back to the defaults, so the next
		// block starts from them and not from this paragraph's direct formatting.
		nh(docxInfo, DocxCurrentPosition.DOCX_CURRENT_POSITION_CONTENT);
		CopyRunProperties(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
		CopyParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
		return widest;
	}

	/// <summary>
	/// Ends the page: the next page of the current section starts at the top of its body (the page si
	/// already counted, if it ended the page), with an entry for the page after it in docxPageElements.
	/// </summary>
	internal static void NewPage(DocxInfo docxInfo)
	{
		// Pages are numbered from 1, and curPageNum is the number of pages in pageSections plus
		// one: the first call gives 1 and an array of length 2, with index 0 keeping the entry
		// LayoutDocument put there.
		docxInfo.curPageNum = docxInfo.pageSections.Count + 1;
		Array.Resize(ref docxInfo.docxPageElements, docxInfo.curPageNum + 1);
		docxInfo.docxPageElements[docxInfo.curPageNum] = new DocxPageElements();
		// The section is added after the number is chosen, so pageSections[n − 1] is the section
		// of page n, which is what DrawHeaderFooter reads.
		docxInfo.pageSections.Add(docxInfo.curSectPr);
		vn(docxInfo, docxInfo.curPageNum);
		// yStartPos, the section's headerHeight, is the body-top offset that DrawTable and pp add
		// to their positions.
		docxInfo.controls.yStartPos = docxInfo.curSectPr.headerHeight;
		nh(docxInfo, DocxCurrentPosition.Beginning);
		// Drawing is on only for the page asked for; renderPage 0 never matches, since pages start
		// at 1.
		docxInfo.flags.isRender = docxInfo.curPageNum == docxInfo.renderPage;
	}

	/// <summary>
	/// A table: rows measured (xp), then drawn when place is set: shading, cell content (vertically
	/// aligned) and borders; in the body it goes on over pages row by row.
	/// </summary>
	internal static double LayoutTable(DocxInfo docxInfo, Table table, double width, bool place, bool breakPages)
	{
		DocxControls controls = docxInfo.controls;
		DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
		// The spacing after of the paragraph before goes above the table here, since
		// LayoutParagraph adds it only as part of the gap to a following paragraph.
		controls.yPos += lines.currPrgSpacingAfter;
		InitParagraphLines(lines, null, width);
		DocxTblPr tblPr = new DocxTblPr();
		InitTableProperties(tblPr);
		// The default left and right cell margins are 108 twips: at 96 DPI that is 96 × 108 / 1440
		// = 7.2 pixels. Table or cell settings read later can replace them.
		tblPr.defCellMargin.left = tblPr.defCellMargin.right = docxInfo.pageDPI * 108.0 / 1440.0;
		DocxTableHeight tableHeight = new DocxTableHeight();
		OpenXmlElement first = table.GetFirstChild<OpenXmlElement>();
		// xp measures the rows before anything is drawn; its answer is the table's height, and
		// tableHeight keeps every row and cell for drawing.
		double height = xp(docxInfo, tableHeight, tblPr, first, 0.0, false, 0, table.ChildElements.Count, 0, -1);
		double top = controls.yPos;
		if (place)
		{
			// DrawTable may start pages and then answers a top above the new page's top (for
			// example −100), so adding the full height below lands yPos under the last row.
			top = DrawTable(docxInfo, tableHeight, tblPr, table, top, breakPages);
		}
		controls.yPos = top + height;
		// The line list is set up again after the cells have used it.
		InitParagraphLines(lines, null, width);
		// The width answered is the table width plus its indent.
		return tableHeight.tableWidth + tblPr.tableIndent;
	}

	/// <summary>
	/// Draws the rows from top, placed across the width after the table's justification (wu); with
	/// breakPages a row that does not fit below the ones before it starts the next page. Answers the
	/// table's top as the rows were placed (above a new page's top).
	/// </summary>
	internal unsafe static double DrawTable(DocxInfo docxInfo, DocxTableHeight tableHeight, DocxTblPr tblPr, Table table, double top, bool breakPages)
	{
		DocxControls controls = docxInfo.controls;
		DocxSectPr sectPr = docxInfo.curSectPr;
		double xPrgPos = controls.xPrgPos;
		JustificationValues justification;
		// xd stores the justification in lower case, so the parse ignores case; anything that does
		// not parse, null included, gives Left.
		docxInfo.docxPrgPr.justification = Enum.TryParse(tblPr.tableJustification, true, out justification) ? justification : JustificationValues.Left;
		tableHeight.xTableStartPos = xPrgPos;
		global::TableProperties drawTblPr;
		wu(docxInfo, &drawTblPr, tblPr, tableHeight);
		// xBase is read from controls.xTablePos after wu has run with the justification just set.
		double xBase = controls.xTablePos;
		DocxPrgPr prgPrDefault = docxInfo.docxPrgPrDefault;
		DocxRunPr runPrDefault = docxInfo.docxRunPrDefault;
		int r = 0;
		double rowTop = 0.0;
		// r walks tableHeight.rows in the order MeasureRow filled them, one per TableRow.
		foreach (TableRow row in table.Elements<TableRow>())
		{
			DocxRowHeight rowHeight = tableHeight.rows[r++];
			// A row moves when it is not at the page top and its bottom would pass
			// pageLogicalHeight: top 900, rowTop 100, row 80 and height 1000 give 1080, so NewPage
			// runs and top becomes −100, which puts this row at 0.
			if (breakPages && top + rowTop > 0.0 && top + rowTop + rowHeight.rowHeight > controls.pageLogicalHeight)
			{
				NewPage(docxInfo);
				top = -rowTop;
			}
			rowTop += rowHeight.rowHeight;
			int c = 0;
			foreach (OpenXmlElement cellElement in row.ChildElements)
			{
				// Cells past cellsCount, and row children that are not cells such as row
				// properties, are skipped without moving c.
				if (!(cellElement is TableCell) || c >= rowHeight.cellsCount)
				{
					continue;
				}
				DocxCellHeight cell = rowHeight.cells[c++];
				// x adds the left margin, the current column's x, the table's base and the cell's
				// offset; y adds the body top yStartPos.
				double x = sectPr.marginLeft + sectPr.columns.curPosX + xBase + cell.xCellPos;
				double y = controls.yStartPos + top + cell.yCellPos;
				if (cell.haveShading)
				{
					oi(docxInfo, cell.shadingColor, x, y, cell.cellWidth, rowHeight.rowHeight);
				}
				// spare is the row height inside the cell's top and bottom margins;
				// GetCellVerticalOffset places the content within it from align and contentHeight.
				double spare = rowHeight.rowHeight - cell.margin.top - cell.margin.bottom;
				controls.yPos = top + cell.yCellPos + cell.margin.top + GetCellVerticalOffset(cell.align, spare, cell.contentHeight);
				controls.xPrgPos = xBase + cell.xCellPos + cell.margin.left;
				// Each cell draws with the defaults MeasureRow kept for it, falling back to the
				// table's, and they are restored after the cell so the next cell starts clean.
				docxInfo.docxPrgPrDefault = cell.prgPrDefault ?? prgPrDefault;
				docxInfo.docxRunPrDefault = cell.runPrDefault ?? runPrDefault;
				CopyParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
				CopyRunProperties(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
				double maxWidth;
				// Content is drawn inside the margins with breakPages off, so a cell never breaks
				// over pages itself.
				LayoutBlocks(docxInfo, cellElement.GetFirstChild<OpenXmlElement>(), cell.cellWidth - cell.margin.left - cell.margin.right, true, false, out maxWidth);
				docxInfo.docxPrgPrDefault = prgPrDefault;
				docxInfo.docxRunPrDefault = runPrDefault;
				CopyParagraphProperties(docxInfo.docxPrgPr, prgPrDefault);
				CopyRunProperties(docxInfo.docxRunPr, runPrDefault);
				// Borders are drawn only on the rendered page and only when an engine exists, each
				// side as its own line.
				if (docxInfo.flags.isRender && docxInfo.engineDispatch != null)
				{
					DrawCellBorder(docxInfo, cell.borders.top, x, y, x + cell.cellWidth, y);
					DrawCellBorder(docxInfo, cell.borders.bottom, x, y + rowHeight.rowHeight, x + cell.cellWidth, y + rowHeight.rowHeight);
					DrawCellBorder(docxInfo, cell.borders.left, x, y, x, y + rowHeight.rowHeight);
					DrawCellBorder(docxInfo, cell.borders.right, x + cell.cellWidth, y, x + cell.cellWidth, y + rowHeight.rowHeight);
				}
			}
		}
		// xPrgPos is restored because every cell moved it.
		controls.xPrgPos = xPrgPos;
		return top;
	}

	/// <summary>One cell side as the drawing table takes it (wt): nothing for a missing or nil border.</summary>
	internal unsafe static void DrawCellBorder(DocxInfo docxInfo, DocxTableBorderValues border, double x1, double y1, double x2, double y2)
	{
		TableBorderAttritbutes attributes = new TableBorderAttritbutes();
		// wt fills the attributes from the border values; haveBorder 0 or type 5 returns here
		// before any pen is made.
		wt(&attributes, border);
		if (attributes.haveBorder == 0 || attributes.type == 5)
		{
			return;
		}
		ltdrw.Pen* pen = null;
		// A pen is made for each side and freed right after its line, so no pen outlives the call.
		SetDrawPen(docxInfo.engineDispatch, (uint)attributes.type, attributes.color, attributes.width, &pen);
		AddDrawLine(docxInfo.engineDispatch, pen, x1, y1, x2, y2);
		FreeDrawPen(docxInfo.engineDispatch, pen, &pen);
	}

	/// <summary>
	/// Measures the rows of a table from parent (its first child) on: table properties and grid,
	/// then each row's cells with their widths from the grid, their own properties, the style's
	/// bands and the height of their content; a row is as high as its highest cell, or its own
	/// height where that is exact or larger.
	/// </summary>
	internal static int xn(DocxInfo docxInfo, DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, OpenXmlElement parent, bool isParent, int childFirst, int childLast, int rowFirst, int rowlast)
	{
		// Rows are counted first so the array can be sized; a TableRow past that count is skipped.
		int rowsCount = xm(parent, childFirst, childLast);
		docxTableHeight.rows = new DocxRowHeight[rowsCount];
		docxTableHeight.rowsCount = rowsCount;
		int r = 0;
		// The walk goes from parent over its siblings in document order, so each row's widths use
		// whatever grid and properties came before it.
		for (OpenXmlElement element = parent; element != null; element = element.NextSibling())
		{
			if (element is DocumentFormat.OpenXml.Wordprocessing.TableProperties)
			{
				// xc and then xd both read the table's properties from their first child.
				xc(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxTblPr);
				xd(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxTblPr, 0);
			}
			else if (element is TableGrid)
			{
				wx(docxInfo, element, docxTblPr);
			}
			else if (element is TableRow && r < rowsCount)
			{
				MeasureRow(docxInfo, docxTableHeight, docxTblPr, (TableRow)element, r++);
			}
		}
		return 1;
	}

	internal static void MeasureRow(DocxInfo docxInfo, DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, TableRow tableRow, int r)
	{
		DocxRowHeight row = new DocxRowHeight();
		docxTableHeight.rows[r] = row;
		// docxTblPr is shared by all rows, so the row height, its rule and gridBefore are reset
		// for each row before xe reads the row's own properties.
		docxTblPr.row.height.value = 0.0;
		docxTblPr.row.height.rule = HeightRuleValues.Auto;
		docxTblPr.row.gridBefore = 0;
		if (tableRow.TableRowProperties != null)
		{
			xe(docxInfo, tableRow.TableRowProperties.GetFirstChild<OpenXmlElement>(), docxTblPr);
		}
		int cellsCount = xi(tableRow.GetFirstChild<OpenXmlElement>());
		row.cells = new DocxCellHeight[cellsCount];
		row.cellsCount = cellsCount;
		// band is rowBandSize, at least 1, and the first row is left out when tableLook.firstRow
		// is set. With band 1 and a first row, r 0 gives bandRow −1 (no band), r 1 band1Hor and r
		// 2 band2Hor; with band 2, rows 1–2 are band1 and rows 3–4 band2.
		int band = Math.Max(1, docxTblPr.rowBandSize);
		int bandRow = r - (docxTblPr.tableLook.firstRow ? 1 : 0);
		row.rowFlags.firstRow = r == 0;
		row.rowFlags.lastRow = r == docxTableHeight.rowsCount - 1;
		row.rowFlags.band1Hor = bandRow >= 0 && bandRow / band % 2 == 0;
		row.rowFlags.band2Hor = bandRow >= 0 && bandRow / band % 2 == 1;
		// gridSpanIndex starts at gridBefore, so a row that skips grid columns starts its cells
		// further along the grid.
		docxTblPr.cell.gridSpanIndex = (int)docxTblPr.row.gridBefore;
		DocxPrgPr prgPrDefault = docxInfo.docxPrgPrDefault;
		DocxRunPr runPrDefault = docxInfo.docxRunPrDefault;
		int c = 0;
		foreach (TableCell tableCell in tableRow.Elements<TableCell>())
		{
			DocxCellHeight cell = new DocxCellHeight();
			row.cells[c] = cell;
			// −1 marks a margin the cell does not set; wy never stores a negative value, so any −1
			// left after xg means unset.
			docxTblPr.cell.cellMargin.left = docxTblPr.cell.cellMargin.right = docxTblPr.cell.cellMargin.top = docxTblPr.cell.cellMargin.bottom = -1.0;
			docxTblPr.cell.bVerMerge = false;
			if (tableCell.TableCellProperties != null)
			{
				xg(docxInfo, tableCell.TableCellProperties.GetFirstChild<OpenXmlElement>(), docxTblPr);
			}
			// The width sums span grid columns from gridSpanIndex and stops at gridColumnCount: a
			// grid of 100, 150, 200 with index 1 and span 2 gives 350. With no grid, or a sum of
			// 0, the cell's own width is used.
			int span = Math.Max(1, docxTblPr.cell.gridSpan);
			double width = 0.0;
			if (docxTblPr.gridColumnCount > 0)
			{
				for (int g = docxTblPr.cell.gridSpanIndex; g < docxTblPr.cell.gridSpanIndex + span && g < docxTblPr.gridColumnCount; g++)
				{
					width += docxTblPr.gridColumn[g];
				}
			}
			cell.cellWidth = width > 0.0 ? width : docxTblPr.cell.width;
			cell.cellFlags.firstCol = c == 0;
			cell.cellFlags.lastCol = c == cellsCount - 1;
			// Vertical bands alternate with the cell index, with no band size, unlike the rows.
			cell.cellFlags.band1Ver = c % 2 == 0;
			cell.cellFlags.band2Ver = c % 2 == 1;
			cell.cellFlags.nwCell = r == 0 && c == 0;
			cell.cellFlags.neCell = r == 0 && c == cellsCount - 1;
			cell.rowFlags.firstRow = row.rowFlags.firstRow;
			cell.rowFlags.lastRow = row.rowFlags.lastRow;
			// Margins the cell does not set come from the table's defaults.
			DocxCellMargin own = docxTblPr.cell.cellMargin;
			DocxCellMargin def = docxTblPr.defCellMargin;
			cell.margin.left = own.left >= 0.0 ? own.left : def.left;
			cell.margin.right = own.right >= 0.0 ? own.right : def.right;
			cell.margin.top = own.top >= 0.0 ? own.top : def.top;
			cell.margin.bottom = own.bottom >= 0.0 ? own.bottom : def.bottom;
			cell.haveShading = docxTblPr.cell.haveShading;
			cell.shadingColor = docxTblPr.cell.shadingBackgroundColor;
			cell.align = docxTblPr.cell.align;
			// The style's bands change the defaults for this cell's text only.
			docxInfo.docxPrgPrDefault = new DocxPrgPr();
			InitParagraphProperties(docxInfo.docxPrgPrDefault, prgPrDefault.prgStyleMax);
			CopyParagraphProperties(docxInfo.docxPrgPrDefault, prgPrDefault);
			docxInfo.docxRunPrDefault = new DocxRunPr();
			CopyRunProperties(docxInfo.docxRunPrDefault, runPrDefault);
			xj(docxInfo, docxTableHeight, docxTblPr, r, c);
			// xj's inside borders would rank above the table's outer edges in xo; the cell keeps only its own sides.
			ClearTableBorders(cell.borders);
			CopyTableBorders(cell.borders, docxTblPr.cell.borders);
			cell.prgPrDefault = docxInfo.docxPrgPrDefault;
			cell.runPrDefault = docxInfo.docxRunPrDefault;
			CopyParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
			CopyRunProperties(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
			// yPos is saved and restored around the measure, so measuring a cell does not move the
			// table.
			double yPos = docxInfo.controls.yPos;
			double maxWidth;
			cell.contentHeight = LayoutBlocks(docxInfo, tableCell.GetFirstChild<OpenXmlElement>(), cell.cellWidth - cell.margin.left - cell.margin.right, false, false, out maxWidth);
			docxInfo.controls.yPos = yPos;
			// cellMaxContentWidth is the widest line plus the horizontal margins.
			cell.cellMaxContentWidth = maxWidth + cell.margin.left + cell.margin.right;
			// A cell that continues a vertical merge counts 0 height, so only the restarting cell
			// raises its row.
			cell.cellHeight = docxTblPr.cell.bVerMerge && docxTblPr.cell.verMergedCell != MergedCellValues.Restart ? 0.0 : cell.contentHeight + cell.margin.top + cell.margin.bottom;
			docxInfo.docxPrgPrDefault = prgPrDefault;
			docxInfo.docxRunPrDefault = runPrDefault;
			CopyParagraphProperties(docxInfo.docxPrgPr, prgPrDefault);
			CopyRunProperties(docxInfo.docxRunPr, runPrDefault);
			row.rowHeight = Math.Max(row.rowHeight, cell.cellHeight);
			ResetTableCell(docxTblPr);
			c++;
		}
		// An exact height replaces the measured one; any other rule makes the value a minimum, so
		// content 40 with a value of 60 gives 60 and with 30 gives 40. A row with no height keeps
		// its reset value of 0 and so the measured height.
		if (docxTblPr.row.height.rule == HeightRuleValues.Exact)
		{
			row.rowHeight = docxTblPr.row.height.value;
		}
		else
		{
			row.rowHeight = Math.Max(row.rowHeight, docxTblPr.row.height.value);
		}
	}

	/// <summary>
	/// Table properties from element and its siblings: style (applied through we), width, indent,
	/// borders, default cell margins, layout, look, justification and band sizes.
	/// </summary>
	internal static int xd(DocxInfo docxInfo, OpenXmlElement element, DocxTblPr docxTblPr, int fromStyle)
	{
		for (; element != null; element = element.NextSibling())
		{
			// A table style is applied when it is met, so direct settings that come after it in
			// the element override the style's.
			if (xr(element))
			{
				TableStyle tableStyle = (TableStyle)element;
				if (tableStyle.Val != null)
				{
					docxTblPr.tblSyleID = tableStyle.Val.Value;
					DocxStyle style = wb(docxInfo, tableStyle.Val.Value);
					if (style != null)
					{
						we(docxInfo, style, docxTblPr, null, null);
					}
				}
			}
			else if (xw(element))
			{
				TableWidth tableWidth = (TableWidth)element;
				if (tableWidth.Type != null && tableWidth.Width != null)
				{
					// For Pct, 5000 means the full logical width, so 2500 on a 624-pixel width
					// gives 312; other types go through TableWidthToPixels.
					int value = ParseRoundedInt(tableWidth.Width.Value);
					docxTblPr.tableWidth = tableWidth.Type.Value == TableWidthUnitValues.Pct
						? docxInfo.controls.pageLogicalWidth * value / 5000.0
						: TableWidthToPixels(docxInfo, tableWidth.Type.Value, value);
				}
			}
			else if (element is TableIndentation)
			{
				wz(docxInfo, element, docxTblPr);
			}
			else if (element is TableBorders)
			{
				xa(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxTblPr.tableBorder);
			}
			else if (element is TableCellMarginDefault)
			{
				wy(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxTblPr.defCellMargin);
			}
			else if (xu(element))
			{
				TableLayout layout = (TableLayout)element;
				if (layout.Type != null)
				{
					docxTblPr.tableLayout = layout.Type.Value;
				}
			}
			else if (element is TableLook)
			{
				xb(docxInfo, element, docxTblPr.tableLook);
			}
			else if (element is TableJustification)
			{
				if (((TableJustification)element).Val != null)
				{
					// The justification is stored as lower-case text, the form DrawTable parses
					// back.
					docxTblPr.tableJustification = ((TableJustification)element).Val.Value.ToString().ToLower();
				}
			}
			else if (xs(element))
			{
				if (((TableStyleRowBandSize)element).Val != null)
				{
					docxTblPr.rowBandSize = ((TableStyleRowBandSize)element).Val.Value;
				}
			}
			else if (xt(element))
			{
				if (((TableStyleColumnBandSize)element).Val != null)
				{
					docxTblPr.colBandSize = ((TableStyleColumnBandSize)element).Val.Value;
				}
			}
		}
		return 1;
	}

	/// <summary>Cell margins (table defaults or one cell's) from element and its siblings, in pixels.</summary>
	internal static int wy(DocxInfo docxInfo, OpenXmlElement element, DocxCellMargin docxCellMargin)
	{
		for (; element != null; element = element.NextSibling())
		{
			// −1 means nothing readable; such children are skipped and the margin keeps its
			// earlier value.
			double value = -1.0;
			TableWidthType widthType = element as TableWidthType;
			TableWidthDxaNilType dxaType = element as TableWidthDxaNilType;
			if (widthType != null && widthType.Type != null && widthType.Width != null)
			{
				value = TableWidthToPixels(docxInfo, widthType.Type.Value, ParseRoundedInt(widthType.Width.Value));
			}
			else if (dxaType != null && dxaType.Width != null)
			{
				// Dxa widths are twips, so 108 at 96 DPI gives 7.2 pixels; a nil type gives 0
				// whatever the width.
				value = dxaType.Type != null && dxaType.Type.Value == TableWidthValues.Nil ? 0.0 : docxInfo.pageDPI * (dxaType.Width.Value / 1440.0);
			}
			if (value < 0.0)
			{
				continue;
			}
			if (element is TopMargin)
			{
				docxCellMargin.top = value;
			}
			else if (element is BottomMargin)
			{
				docxCellMargin.bottom = value;
			}
			else if (element is LeftMargin || element is StartMargin || element is TableCellLeftMargin)
			{
				docxCellMargin.left = value;
			}
			else if (element is RightMargin || element is EndMargin || element is TableCellRightMargin)
			{
				docxCellMargin.right = value;
			}
		}
		return 1;
	}

	/// <summary>
	/// Section properties: page size and margins (twips to pixels), page numbering, header and
	/// footer references, section type, title page, gutter side and columns.
	/// </summary>
	internal static int vk(DocxInfo docxInfo, SectionProperties element, DocxSectPr docxSectPr, int isLast)
	{
		// scale turns twips into pixels: DPI / 1440, so 1440 twips is one inch.
		double scale = docxInfo.pageDPI / 1440.0;
		// Defaults before reading: 12240 × 15840 twips (8.5 × 11 inches), which is 816 × 1056
		// pixels at 96 DPI, one-inch margins (96 pixels) and half-inch header and footer distances
		// (48).
		docxSectPr.pageWidth = 12240 * scale;
		docxSectPr.pageHeight = 15840 * scale;
		docxSectPr.marginTop = docxSectPr.marginBottom = docxSectPr.marginLeft = docxSectPr.marginRight = 1440 * scale;
		docxSectPr.marginHeader = docxSectPr.marginFooter = 720 * scale;
		docxSectPr.numberStart = 1;
		docxSectPr.numberFormat = NumberFormatValues.Decimal;
		docxSectPr.widthScaleFactor = 1.0;
		Columns columns = null;
		for (OpenXmlElement child = element.GetFirstChild<OpenXmlElement>(); child != null; child = child.NextSibling())
		{
			if (child is PageSize)
			{
				PageSize size = (PageSize)child;
				if (size.Width != null)
				{
					docxSectPr.pageWidth = size.Width.Value * scale;
				}
				if (size.Height != null)
				{
					docxSectPr.pageHeight = size.Height.Value * scale;
				}
				if (size.Orient != null)
				{
					docxSectPr.pageOrient = size.Orient.Value;
				}
			}
			else if (child is PageMargin)
			{
				PageMargin margin = (PageMargin)child;
				if (margin.Top != null)
				{
					// Top and bottom margins are taken as absolute values; left and right are used
					// as given.
					docxSectPr.marginTop = Math.Abs(margin.Top.Value) * scale;
				}
				if (margin.Bottom != null)
				{
					docxSectPr.marginBottom = Math.Abs(margin.Bottom.Value) * scale;
				}
				if (margin.Left != null)
				{
					docxSectPr.marginLeft = margin.Left.Value * scale;
				}
				if (margin.Right != null)
				{
					docxSectPr.marginRight = margin.Right.Value * scale;
				}
				if (margin.Header != null)
				{
					docxSectPr.marginHeader = margin.Header.Value * scale;
				}
				if (margin.Footer != null)
				{
					docxSectPr.marginFooter = margin.Footer.Value * scale;
				}
				if (margin.Gutter != null)
				{
					docxSectPr.marginGutter = margin.Gutter.Value * scale;
				}
			}
			else if (child is PageNumberType)
			{
				PageNumberType numberType = (PageNumberType)child;
				if (numberType.Start != null)
				{
					docxSectPr.numberStart = numberType.Start.Value;
				}
				if (numberType.Format != null)
				{
					docxSectPr.numberFormat = numberType.Format.Value;
				}
			}
			else if (child is HeaderReference || child is FooterReference)
			{
				HeaderFooterReferenceType reference = (HeaderFooterReferenceType)child;
				DocxHeaderFooter refs = child is HeaderReference ? docxSectPr.headerRef : docxSectPr.footerRef;
				// A reference without a type counts as default; first and even go to their own
				// slots, and a later reference of the same type replaces the earlier id.
				HeaderFooterValues type = reference.Type != null ? reference.Type.Value : HeaderFooterValues.Default;
				DocxHeaderFooterRef target = type == HeaderFooterValues.First ? refs.first : (type == HeaderFooterValues.Even ? refs.even : refs.@default);
				target.id = reference.Id != null ? reference.Id.Value : null;
				docxSectPr.haveHeaderFooter = true;
			}
			else if (vp(child))
			{
				if (((SectionType)child).Val != null)
				{
					docxSectPr.sectionType = ((SectionType)child).Val.Value;
				}
			}
			else if (vr(child))
			{
				docxSectPr.titlePage = GetOnOffValue(docxSectPr.titlePage, ((TitlePage)child).Val);
			}
			else if (vq(child))
			{
				docxSectPr.gutterOnRight = GetOnOffValue(docxSectPr.gutterOnRight, ((GutterOnRight)child).Val);
			}
			else if (vs(child))
			{
				// Columns are only collected here and handed to vj after all children, as null
				// when the section has none.
				columns = (Columns)child;
			}
		}
		vj(docxInfo, columns, docxSectPr);
		return 1;
	}

	/// <summary>One font of the font table.</summary>
	internal static int rm(DocxInfo docxInfo, Font font, DocxFont docxFont)
	{
		// A font without a name gets an empty name; the other fields keep their earlier values
		// when absent.
		docxFont.name = font.Name != null ? font.Name.Value : "";
		if (font.AltName != null && font.AltName.Val != null)
		{
			docxFont.altName = font.AltName.Val.Value;
		}
		if (font.Panose1Number != null && font.Panose1Number.Val != null)
		{
			docxFont.panose1 = HexStringToBytes(font.Panose1Number.Val.Value);
		}
		if (font.FontCharSet != null && font.FontCharSet.Val != null)
		{
			// The charset text is parsed as hex and cut to a byte.
			docxFont.charSet = (byte)ParseHexInt(font.FontCharSet.Val.Value);
		}
		if (font.FontFamily != null && font.FontFamily.Val != null)
		{
			docxFont.fontFamily = (byte)font.FontFamily.Val.Value;
		}
		if (font.Pitch != null && font.Pitch.Val != null)
		{
			docxFont.pitch = (byte)font.Pitch.Val.Value;
		}
		// Embedded font ids are null when the font has no such entry.
		docxFont.pszEmbedRegularFont = font.EmbedRegularFont != null ? font.EmbedRegularFont.Id : null;
		docxFont.pszEmbedBoldFont = font.EmbedBoldFont != null ? font.EmbedBoldFont.Id : null;
		docxFont.pszEmbedItalicFont = font.EmbedItalicFont != null ? font.EmbedItalicFont.Id : null;
		docxFont.pszEmbedBoldItalicFont = font.EmbedBoldItalicFont != null ? font.EmbedBoldItalicFont.Id : null;
		return 1;
	}

	/// <summary>Keeps a VML shape type by its id, for the shapes that name it.</summary>
	internal static void qm(DocxInfo docxInfo, OpenXmlElement element)
	{
		V.Shapetype shapeType = (V.Shapetype)element;
		if (shapeType.Id != null)
		{
			// A later shape type with the same id replaces the earlier one.
			docxInfo.shapeTypes[shapeType.Id.Value] = element;
		}
	}

	/// <summary>The picture in a graphic's data: its relationship id and crop.</summary>
	internal static int ph(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing docxDrawing)
	{
		// Every picture among the siblings is read, so a later one overwrites the picId and crop
		// of an earlier one.
		for (; element != null; element = element.NextSibling())
		{
			PIC.Picture picture = element as PIC.Picture;
			if (picture == null || picture.BlipFill == null)
			{
				continue;
			}
			if (picture.BlipFill.Blip != null && picture.BlipFill.Blip.Embed != null)
			{
				docxDrawing.picId = picture.BlipFill.Blip.Embed.Value;
			}
			A.SourceRectangle crop = picture.BlipFill.SourceRectangle;
			if (crop != null)
			{
				docxDrawing.cropped = true;
				// Crop edges are in units of 1/100000 of the image: 25000 becomes 0.25, and a
				// missing edge is 0.
				docxDrawing.srcRect.left = crop.Left != null ? crop.Left.Value / 100000f : 0f;
				docxDrawing.srcRect.top = crop.Top != null ? crop.Top.Value / 100000f : 0f;
				docxDrawing.srcRect.right = crop.Right != null ? crop.Right.Value / 100000f : 0f;
				docxDrawing.srcRect.bottom = crop.Bottom != null ? crop.Bottom.Value / 100000f : 0f;
			}
		}
		return 1;
	}

	/// <summary>An inline drawing: its extent and picture, placed in the line like a character.</summary>
	internal static int pl(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing docxDrawing, DocxPrgShapes docxPrgShapes)
	{
		for (OpenXmlElement child = element.GetFirstChild<OpenXmlElement>(); child != null; child = child.NextSibling())
		{
			if (child is DW.Extent)
			{
				ow(docxInfo, child, docxDrawing);
			}
			else if (child is A.Graphic)
			{
				pi(docxInfo, child, docxDrawing);
			}
		}
		// The drawing joins the line as a picture piece with the extent's width and height, so the
		// lines treat it like a character of that size.
		DocxPiece piece = AddPiece(docxInfo, DocxPieceKind.Picture, null, docxInfo.docxRunPr);
		piece.width = docxDrawing.width;
		piece.height = docxDrawing.height;
		piece.drawing = docxDrawing;
		return 1;
	}

	/// <summary>
	/// An anchored drawing: placed from its anchor (page, margin, column or paragraph) by offset or
	/// alignment, out of the text's flow, and drawn in the drawing pass.
	/// </summary>
	internal static int pp(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing docxDrawing, DocxPrgShapes docxPrgShapes)
	{
		DW.Anchor anchor = (DW.Anchor)element;
		string hAlign = null;
		for (OpenXmlElement child = anchor.GetFirstChild<OpenXmlElement>(); child != null; child = child.NextSibling())
		{
			if (child is DW.SimplePosition)
			{
				DW.SimplePosition simple = (DW.SimplePosition)child;
				// Positions are EMUs turned into pixels at the page DPI through EmuToPixels.
				docxDrawing.xSimple = simple.X != null ? EmuToPixels(docxInfo.pageDPI, simple.X.Value) : 0.0;
				docxDrawing.ySimple = simple.Y != null ? EmuToPixels(docxInfo.pageDPI, simple.Y.Value) : 0.0;
			}
			else if (child is DW.HorizontalPosition)
			{
				DW.HorizontalPosition position = (DW.HorizontalPosition)child;
				if (position.RelativeFrom != null)
				{
					docxDrawing.hPosType = position.RelativeFrom.Value;
				}
				if (position.PositionOffset != null)
				{
					// An offset wins over an alignment; only the horizontal alignment is kept, and
					// only center and right change x below.
					docxDrawing.x = EmuToPixels(docxInfo.pageDPI, ParseRoundedInt(position.PositionOffset.Text));
				}
				else if (position.HorizontalAlignment != null)
				{
					hAlign = position.HorizontalAlignment.Text;
				}
			}
			else if (child is DW.VerticalPosition)
			{
				DW.VerticalPosition position = (DW.VerticalPosition)child;
				if (position.RelativeFrom != null)
				{
					docxDrawing.vPosType = position.RelativeFrom.Value;
				}
				if (position.PositionOffset != null)
				{
					docxDrawing.y = EmuToPixels(docxInfo.pageDPI, ParseRoundedInt(position.PositionOffset.Text));
				}
			}
			else if (child is DW.Extent)
			{
				ow(docxInfo, child, docxDrawing);
			}
			else if (child is DW.WrapSquare && ((DW.WrapSquare)child).WrapText != null)
			{
				docxDrawing.anchorWrapText = ((DW.WrapSquare)child).WrapText.Value;
			}
			else if (child is A.Graphic)
			{
				pi(docxInfo, child, docxDrawing);
			}
		}
		// An anchored drawing adds no piece to the line; in the measure pass or off the rendered
		// page it ends here, so it takes no room in the text.
		if (docxInfo.flags.getPrgLinePr || !docxInfo.flags.isRender)
		{
			return 1;
		}
		DocxSectPr sectPr = docxInfo.curSectPr;
		// A page-relative drawing measures from the page's left edge over the full page width;
		// every other anchor uses the margin plus the column's x and the logical width. Centring a
		// 200-pixel drawing on a 624-pixel area gives left + 212.
		double left = docxDrawing.hPosType == DW.HorizontalRelativePositionValues.Page ? 0.0 : sectPr.marginLeft + sectPr.columns.curPosX;
		double areaWidth = docxDrawing.hPosType == DW.HorizontalRelativePositionValues.Page ? sectPr.pageWidth : docxInfo.controls.pageLogicalWidth;
		double x = left + docxDrawing.x;
		if (hAlign == "center")
		{
			x = left + (areaWidth - docxDrawing.width) / 2.0;
		}
		else if (hAlign == "right")
		{
			x = left + areaWidth - docxDrawing.width;
		}
		// Vertically, page-relative starts at 0, margin-relative at headerHeight, and anything
		// else at the current body position yStartPos + yPos.
		double top = docxDrawing.vPosType == DW.VerticalRelativePositionValues.Page ? 0.0
			: (docxDrawing.vPosType == DW.VerticalRelativePositionValues.Margin ? sectPr.headerHeight : docxInfo.controls.yStartPos + docxInfo.controls.yPos);
		DrawPicture(docxInfo, docxDrawing, x, top + docxDrawing.y, docxDrawing.width, docxDrawing.height);
		return 1;
	}

	/// <summary>
	/// VML picture content: shapes with image data become pictures (in the line, or placed where an
	/// absolute style puts them); a shape's text box is laid out as a box.
	/// </summary>
	internal unsafe static int qp(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, bool isParent, int childFirst, int childLast)
	{
		for (int index = childFirst; element != null && index < childLast; index++, element = element.NextSibling())
		{
			// With isParent every child is counted, shape or not.
			if (isParent)
			{
				docxInfo.childElementsCount++;
			}
			if (!(element is V.Shape) && !(element is V.Rectangle))
			{
				continue;
			}
			DocxPictureStyle style = new DocxPictureStyle();
			// The style attribute, read by pr, gives size, position and visibility; a shape
			// without one keeps the values of a new DocxPictureStyle.
			OpenXmlAttribute styleAttribute = element.GetAttribute("style", "");
			if (styleAttribute.Value != null)
			{
				pr(docxInfo, docxPrgShapes, styleAttribute.Value, element, style);
			}
			if (!style.visibility)
			{
				continue;
			}
			V.ImageData image = element.GetFirstChild<V.ImageData>();
			if (image != null && image.RelationshipId != null)
			{
				DocxDrawing drawing = new DocxDrawing();
				InitDrawing(drawing);
				drawing.picId = image.RelationshipId.Value;
				drawing.width = style.width;
				drawing.height = style.height;
				// A non-absolute picture becomes a piece in the line; an absolute one is drawn at
				// once, in the render pass only, at the margin plus style left and the body
				// position plus style top.
				if (style.position != MsoPosition.Absolute)
				{
					DocxPiece piece = AddPiece(docxInfo, DocxPieceKind.Picture, null, docxInfo.docxRunPr);
					piece.width = style.width;
					piece.height = style.height;
					piece.drawing = drawing;
				}
				else if (!docxInfo.flags.getPrgLinePr && docxInfo.flags.isRender)
				{
					DocxSectPr sectPr = docxInfo.curSectPr;
					DrawPicture(docxInfo, drawing, sectPr.marginLeft + style.left + style.marginLeft, docxInfo.controls.yStartPos + docxInfo.controls.yPos + style.top + style.marginTop, style.width, style.height);
				}
			}
			V.TextBox textBox = element.GetFirstChild<V.TextBox>();
			// Text boxes are skipped while measuring; otherwise their content goes through qi at
			// the style's width.
			if (textBox != null && !docxInfo.flags.getPrgLinePr)
			{
				TextBoxContent content = textBox.GetFirstChild<TextBoxContent>();
				if (content != null && content.GetFirstChild<OpenXmlElement>() != null)
				{
					// The box is laid out with its own lines; the paragraph's own line state is kept.
					DocxPrgLinePrLinkList saved = new DocxPrgLinePrLinkList();
					CopyLines(saved, docxInfo.docxPrgLinePr);
					double yPos = docxInfo.controls.yPos;
					double xPrgPos = docxInfo.controls.xPrgPos;
					bool breakLines = docxInfo.breakLines;
					docxInfo.breakLines = false;
					docxInfo.controls.xPrgPos = style.left + style.marginLeft;
					docxInfo.controls.yPos = yPos + style.top + style.marginTop;
					docxPrgShapes.drawShapes = true;
					// zIndex is raised to at least 1 before qi gets the style.
					style.zIndex = Math.Max(style.zIndex, 1UL);
					qi(docxInfo, content.GetFirstChild<OpenXmlElement>(), docxPrgShapes, style.width, style, style.nextTextbox, null, 0);
					docxInfo.controls.yPos = yPos;
					docxInfo.controls.xPrgPos = xPrgPos;
					docxInfo.breakLines = breakLines;
					CopyLines(docxInfo.docxPrgLinePr, saved);
				}
			}
		}
		return 1;
	}

	internal static void CopyLines(DocxPrgLinePrLinkList dst, DocxPrgLinePrLinkList src)
	{
		// Only the cursor, counts and sizes are copied, not the spacing and style fields, and the
		// line nodes are shared rather than duplicated.
		dst.first = src.first;
		dst.last = src.last;
		dst.curr = src.curr;
		dst.nextIndex = src.nextIndex;
		dst.linesCount = src.linesCount;
		dst.prgWidth = src.prgWidth;
		dst.prgHeight = src.prgHeight;
		dst.charCount = src.charCount;
	}

	/// <summary>Draws the picture with relationship picId of the current part into x, y, width, height.</summary>
	internal unsafe static void DrawPicture(DocxInfo docxInfo, DocxDrawing drawing, double x, double y, double width, double height)
	{
		// Nothing is drawn without an id, an engine or a current part; the id resolves against
		// curPart, so a header's picture needs curPart set to the header part first.
		if (drawing == null || drawing.picId == null || docxInfo.engineDispatch == null || docxInfo.curPart == null)
		{
			return;
		}
		// A relationship that is not an image part draws nothing.
		ImagePart imagePart = docxInfo.curPart.GetPartById(drawing.picId) as ImagePart;
		if (imagePart == null)
		{
			return;
		}
		byte[] data;
		using (System.IO.Stream stream = imagePart.GetStream())
		using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
		{
			// The whole stream is read into bytes; an ou answer of 0 for them ends the call before
			// System.Drawing decodes them.
			stream.CopyTo(memory);
			data = memory.ToArray();
		}
		fixed (byte* p = data)
		{
			if (ou(p, data.Length) == 0)
			{
				return;
			}
		}
		using (System.IO.MemoryStream memory = new System.IO.MemoryStream(data))
		using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(memory))
		{
			// The pixels are locked as 32-bit ARGB to match the 32 bits per pixel and the stride ×
			// height byte count passed to L_CreateBitmap, and they are unlocked after that call
			// returns.
			System.Drawing.Imaging.BitmapData bits = image.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			_BITMAPHANDLE bitmap = new _BITMAPHANDLE();
			int created = L_CreateBitmap(&bitmap, (uint)sizeof(_BITMAPHANDLE), 0u, (uint)image.Width, (uint)image.Height, 32u, 1u, null, 1u, (byte*)bits.Scan0, (uint)(bits.Stride * image.Height));
			image.UnlockBits(bits);
			if (created != 1)
			{
				return;
			}
			// Crop fractions become source pixels by truncation: left 0.25 on a 400-pixel width
			// gives 100, and a right of 0.1 leaves a width of 400 − 100 − 40 = 260.
			int srcLeft = (int)(drawing.srcRect.left * image.Width);
			int srcTop = (int)(drawing.srcRect.top * image.Height);
			int srcWidth = image.Width - srcLeft - (int)(drawing.srcRect.right * image.Width);
			int srcHeight = image.Height - srcTop - (int)(drawing.srcRect.bottom * image.Height);
			// The destination coordinates are truncated to ints.
			AddDrawImage(docxInfo.engineDispatch, &bitmap, (int)x, (int)y, (int)width, (int)height, srcLeft, srcTop, srcWidth, srcHeight);
			L_FreeBitmap(&bitmap);
		}
	}

	/// <summary>Builds the section list: each paragraph that ends a section, then the body's last one.</summary>
	internal static void BuildSections(DocxInfo docxInfo)
	{
		DocxSectPrList list = docxInfo.sectPrList;
		list.first = list.last = null;
		Body body = docxInfo.docPart.Document.Body;
		// Descendants walks in document order, so paragraph-level sections come first and the
		// body's own one last; section properties under any other parent are skipped.
		foreach (SectionProperties element in body.Descendants<SectionProperties>())
		{
			if (!(element.Parent is Body) && !(element.Parent is ParagraphProperties))
			{
				continue;
			}
			DocxSectPr sectPr = new DocxSectPr();
			vk(docxInfo, element, sectPr, element.Parent is Body ? 1 : 0);
			if (list.first == null)
			{
				list.first = sectPr;
			}
			else
			{
				list.last.next = sectPr;
			}
			list.last = sectPr;
		}
		// A body with no section properties still gets one section holding vk's defaults.
		if (list.first == null)
		{
			list.first = list.last = new DocxSectPr();
			vk(docxInfo, new SectionProperties(), list.first, 1);
		}
	}

	/// <summary>
	/// Reads everything the layout needs before the body: styles and defaults, fonts, settings,
	/// sections, numbering, VML shape types and header and footer heights.
	/// </summary>
	internal unsafe static void LoadDocx(DocxInfo docxInfo, WordprocessingDocument document, double dpi, _PAGEINFO* pPageInfo)
	{
		docxInfo.wordDoc = document;
		docxInfo.docPart = document.MainDocumentPart;
		docxInfo.curPart = docxInfo.docPart;
		docxInfo.pageDPI = dpi;
		// Twelve theme colour slots and the major and minor theme fonts are in place before wa
		// runs.
		docxInfo.themeColor = new themeClr[12];
		for (int i = 0; i < 12; i++)
		{
			docxInfo.themeColor[i] = new themeClr();
		}
		docxInfo.docxThemeFonts.major = new DocxThemeFont { latin = "Times New Roman", cs = "Times New Roman" };
		docxInfo.docxThemeFonts.minor = new DocxThemeFont { latin = "Times New Roman", cs = "Arial" };
		wa(docxInfo);
		// The working paragraph and run properties start as copies of docxPrgPrDefault and
		// docxRunPrDefault, which are read here after wa.
		docxInfo.docxPrgPr = new DocxPrgPr();
		InitParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault.prgStyleMax);
		CopyParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
		docxInfo.docxRunPr = new DocxRunPr();
		CopyRunProperties(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
		rn(docxInfo);
		vu(docxInfo);
		// Sections must exist before curSectPr points at the first; rt, qn and rr run after that,
		// and rt gets the loader's page block.
		BuildSections(docxInfo);
		docxInfo.curSectPr = docxInfo.sectPrList.first;
		rt(docxInfo, pPageInfo);
		qn(docxInfo);
		rr(docxInfo);
	}

	/// <summary>Lays out the body from its start; renderPage (0: none) is the page whose drawing is made.</summary>
	internal static int LayoutDocument(DocxInfo docxInfo, int renderPage)
	{
		docxInfo.renderPage = renderPage;
		docxInfo.curSectPr = docxInfo.sectPrList.first;
		// curPageNum 0 and a one-entry docxPageElements make NewPage produce page 1;
		// secFirstPageNum starts at 2, in line with the rule used at section ends.
		docxInfo.curPageNum = 0;
		docxInfo.secFirstPageNum = 2;
		docxInfo.parentElementsCount = 0;
		docxInfo.pageSections.Clear();
		docxInfo.docxPageElements = new DocxPageElements[] { new DocxPageElements() };
		docxInfo.controls.xPrgPos = 0.0;
		NewPage(docxInfo);
		double maxWidth;
		// The body is walked once with place and breakPages on; every page is counted but only
		// renderPage is drawn, and the last page number is the count.
		LayoutBlocks(docxInfo, docxInfo.docPart.Document.Body.GetFirstChild<OpenXmlElement>(), docxInfo.controls.pageLogicalWidth, true, true, out maxWidth);
		docxInfo.totalPages = docxInfo.curPageNum;
		return docxInfo.totalPages;
	}

	/// <summary>Draws the header and footer of page pageNum (the ones vn chose the heights from).</summary>
	internal static void DrawHeaderFooter(DocxInfo docxInfo, int pageNum)
	{
		// pageNum is 1-based, so the page's section sits at pageNum − 1 in pageSections.
		DocxSectPr sectPr = docxInfo.pageSections[pageNum - 1];
		docxInfo.curSectPr = sectPr;
		docxInfo.curPageNum = pageNum;
		docxInfo.flags.isRender = true;
		vn(docxInfo, pageNum);
		// The first-page set is taken only for page 1 of the document when the section has a title
		// page, the even set when the settings enable it and the page number is even, and the
		// default set otherwise.
		bool first = sectPr.titlePage && pageNum == 1;
		bool even = !first && docxInfo.docxDocSettings.isEvenAndOddHeaders && pageNum % 2 == 0;
		DocxHeaderFooterRef header = first ? sectPr.headerRef.first : (even ? sectPr.headerRef.even : sectPr.headerRef.@default);
		DocxHeaderFooterRef footer = first ? sectPr.footerRef.first : (even ? sectPr.footerRef.even : sectPr.footerRef.@default);
		double maxWidth;
		// A missing header or footer element is skipped.
		if (header.element != null)
		{
			// curPart moves to the header or footer part while it is laid out, so picture ids
			// resolve there, and it goes back to the main part at the end.
			docxInfo.curPart = header.headerPart;
			docxInfo.controls.yStartPos = sectPr.headerStartingPos;
			nh(docxInfo, DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
			LayoutBlocks(docxInfo, header.element, docxInfo.controls.pageLogicalWidth, true, false, out maxWidth);
		}
		if (footer.element != null)
		{
			docxInfo.curPart = footer.footerPart;
			docxInfo.controls.yStartPos = sectPr.footerStartingPos;
			nh(docxInfo, DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
			LayoutBlocks(docxInfo, footer.element, docxInfo.controls.pageLogicalWidth, true, false, out maxWidth);
		}
		docxInfo.curPart = docxInfo.docPart;
	}

	/// <summary>
	/// The loader's page-info call: opens the document, lays it out and answers the page count and
	/// the first page's size in pixels at nDpi. 1 on success, -9 when the file cannot be read.
	/// </summary>
	internal unsafe static int GetDocxPageInfo(char* pszFileName, _PAGEINFO* pPageInfo, int nDpi)
	{
		WordprocessingDocument document;
		try
		{
			// The file is opened read-only; one that cannot be opened answers −9 before anything
			// else is made.
			document = WordprocessingDocument.Open(new string(pszFileName), false);
		}
		catch (Exception)
		{
			return -9;
		}
		DocxInfo docxInfo = new DocxInfo();
		ltdrw.Engine* engine = null;
		try
		{
			// This engine has no bitmap behind it; renderPage 0 below means no page is rendered.
			L_Drw_Create(L_Drw_GetDefaultEngine(), &engine);
			docxInfo.engineDispatch = engine;
			LoadDocx(docxInfo, document, nDpi, pPageInfo);
			pPageInfo->nPageCount = LayoutDocument(docxInfo, 0);
			DocxSectPr sectPr = docxInfo.sectPrList.first;
			// The width and height come from the first section, rounded to whole pixels, even when
			// later sections differ.
			pPageInfo->nPageWidth = (int)Math.Round(sectPr.pageWidth);
			pPageInfo->nPageHeight = (int)Math.Round(sectPr.pageHeight);
			return 1;
		}
		catch (Exception)
		{
			return -9;
		}
		finally
		{
			// finally destroys the engine and closes the document on every path, the success
			// return included.
			if (engine != null)
			{
				L_Drw_Destroy(engine);
			}
			document.Close();
		}
	}

	/// <summary>
	/// The loader's draw call: draws page nPage (1-based) of the document onto pBitmap, which the
	/// loader made at the page's size. 1 on success, -9 when the file cannot be read or the page is
	/// not in the document.
	/// </summary>
	internal unsafe static int DrawDocxPage(char* pszFileName, _PAGEINFO* pPageInfo, _BITMAPHANDLE* pBitmap, int nPage)
	{
		WordprocessingDocument document;
		try
		{
			document = WordprocessingDocument.Open(new string(pszFileName), false);
		}
		catch (Exception)
		{
			return -9;
		}
		DocxInfo docxInfo = new DocxInfo();
		ltdrw.Engine* engine = null;
		try
		{
			// The DPI comes from the bitmap's horizontal resolution, or 96 when it has none.
			double dpi = pBitmap->XResolution > 0 ? pBitmap->XResolution : 96;
			LoadDocx(docxInfo, document, dpi, pPageInfo);
			// The fill comes before the engine is made on the bitmap; a failed engine answers −9
			// and finally still closes the document.
			L_FillBitmap(pBitmap, 0xFFFFFFu);
			if (L_Drw_FromBitmap(L_Drw_GetDefaultEngine(), &engine, pBitmap) != 1)
			{
				return -9;
			}
			docxInfo.engineDispatch = engine;
			// The whole document is laid out, drawing only page nPage's body; the page number can
			// only be checked afterwards, once the count is known.
			int pages = LayoutDocument(docxInfo, nPage);
			if (nPage < 1 || nPage > pages)
			{
				return -9;
			}
			// Headers and footers are drawn last, over the body already on the bitmap.
			DrawHeaderFooter(docxInfo, nPage);
			// The page info block is written only on success.
			pPageInfo->nPageCount = pages;
			pPageInfo->nPageNumber = nPage;
			return 1;
		}
		catch (Exception)
		{
			return -9;
		}
		finally
		{
			if (engine != null)
			{
				L_Drw_Destroy(engine);
			}
			document.Close();
		}
	}
}
