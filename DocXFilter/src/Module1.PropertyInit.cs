/*
 * Sets up, copies and measures the layout records that a Word document converter keeps while it
 * walks an Open XML body. The Init and Reset methods put paragraph, run, table and drawing records
 * into a known starting state, and the Copy methods carry one record's values into another. The
 * measuring methods turn indentation, line spacing and border spacing into page units by scaling
 * point values with docxInfo.pageDPI / 72. DocxInfo is the shared state: the skip methods move
 * curSectPr or set flags.getNextSectPr as section breaks go by, and AdvanceXPosition moves
 * controls.xPos. MergeParagraphBorders labels border entries, and FindBorderGroupStart and
 * GetParagraphBorderRect read those labels later.
 */
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

internal partial class Module1
{
    /// <summary>
    /// Type test for w:ins wrappers. The U1 attribute only fixes the returned bool at one byte for
    /// native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInsertedRun(OpenXmlElement u)
    {
        return u is InsertedRun;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSectionProperties(OpenXmlElement u)
    {
        return u is SectionProperties;
    }

    /// <summary>
    /// Gives a paragraph record its defaults. Only the fields set here change: indentation, before
    /// and after spacing, borders, tabs, frame, pStyle and prgStylesCount keep whatever they held.
    /// </summary>
    internal static void InitParagraphProperties(DocXFilter.DocxPrgPr docxPrgPr, int countSyles)
    {
        docxPrgPr.contextualSpacing = false;
        docxPrgPr.textAlignment = VerticalTextAlignmentValues.Auto;
        // Under the Auto rule, GetLineHeight multiplies by line / 240, so 240 gives a factor of 1
        // and leaves the measured line height unchanged.
        docxPrgPr.spacing.line = 240;
        docxPrgPr.justification = JustificationValues.Start;
        // The style id array gets countSyles slots, and prgStyleMax records that capacity. A
        // negative countSyles makes the allocation throw.
        docxPrgPr.prgStylesId = new string[countSyles];
        docxPrgPr.prgStyleMax = countSyles;
        docxPrgPr.cnfStyle = new DocXFilter.DocxConditionalFormatStyle();
        docxPrgPr.textDirection = false;
        docxPrgPr.shading.haveShading = false;
        docxPrgPr.shading.color = 4294967295;
        docxPrgPr.shading.fill = 4294967295;
    }

    /// <summary>
    /// Copies every field of one border edge, haveBorder included, so a source edge without a
    /// border also turns the destination's flag off.
    /// </summary>
    internal static void CopyBorder(DocXFilter.DocxPrBorder prBorderDst, DocXFilter.DocxPrBorder prBorderSrc)
    {
        prBorderDst.haveBorder = prBorderSrc.haveBorder;
        prBorderDst.color = prBorderSrc.color;
        prBorderDst.isFrame = prBorderSrc.isFrame;
        prBorderDst.isShadow = prBorderSrc.isShadow;
        prBorderDst.space = prBorderSrc.space;
        prBorderDst.type = prBorderSrc.type;
        prBorderDst.width = prBorderSrc.width;
    }

    internal static void CopyParagraphProperties(DocXFilter.DocxPrgPr docxPrgPrDst, DocXFilter.DocxPrgPr docxPrgPrSrc)
    {
        docxPrgPrDst.indentation.left = docxPrgPrSrc.indentation.left;
        docxPrgPrDst.indentation.right = docxPrgPrSrc.indentation.right;
        docxPrgPrDst.indentation.firstLine = docxPrgPrSrc.indentation.firstLine;
        docxPrgPrDst.indentation.hanging = docxPrgPrSrc.indentation.hanging;
        docxPrgPrDst.indentation.indentType = docxPrgPrSrc.indentation.indentType;
        docxPrgPrDst.spacing.after = docxPrgPrSrc.spacing.after;
        docxPrgPrDst.spacing.afterLines = docxPrgPrSrc.spacing.afterLines;
        docxPrgPrDst.spacing.before = docxPrgPrSrc.spacing.before;
        docxPrgPrDst.spacing.beforeLines = docxPrgPrSrc.spacing.beforeLines;
        docxPrgPrDst.spacing.line = docxPrgPrSrc.spacing.line;
        docxPrgPrDst.spacing.lineRule = docxPrgPrSrc.spacing.lineRule;
        docxPrgPrDst.frameProp.isFrame = docxPrgPrSrc.frameProp.isFrame;
        DocXFilter.DocxPrFrameProp frameProp;
        DocXFilter.DocxPrFrameProp frameProp2 = docxPrgPrSrc.frameProp;
        frameProp = docxPrgPrDst.frameProp;
        frameProp.height = frameProp2.height;
        frameProp.width = frameProp2.width;
        frameProp.x = frameProp2.x;
        frameProp.y = frameProp2.y;
        frameProp.verPosType = frameProp2.verPosType;
        docxPrgPrDst.frameProp.horPosType = docxPrgPrSrc.frameProp.horPosType;
        docxPrgPrDst.frameProp.heightType = docxPrgPrSrc.frameProp.heightType;
        docxPrgPrDst.frameProp.widthType = docxPrgPrSrc.frameProp.widthType;
        docxPrgPrDst.tabs.first = docxPrgPrSrc.tabs.first;
        docxPrgPrDst.tabs.last = docxPrgPrSrc.tabs.last;
        docxPrgPrDst.tabs.count = docxPrgPrSrc.tabs.count;
        docxPrgPrDst.justification = docxPrgPrSrc.justification;
        docxPrgPrDst.textAlignment = docxPrgPrSrc.textAlignment;
        docxPrgPrDst.textDirection = docxPrgPrSrc.textDirection;
        docxPrgPrDst.contextualSpacing = docxPrgPrSrc.contextualSpacing;
        docxPrgPrDst.prgStylesCount = docxPrgPrSrc.prgStylesCount;
        docxPrgPrDst.prgStyleMax = docxPrgPrSrc.prgStyleMax;
        // Arrays are reference types, so after this line both records share one style id array.
        // Writing an id through either record changes it for both.
        docxPrgPrDst.prgStylesId = docxPrgPrSrc.prgStylesId;
        docxPrgPrDst.pStyle = docxPrgPrSrc.pStyle;
        docxPrgPrDst.cnfStyle = docxPrgPrSrc.cnfStyle;
        docxPrgPrDst.shading.haveShading = docxPrgPrSrc.shading.haveShading;
        docxPrgPrDst.shading.color = docxPrgPrSrc.shading.color;
        docxPrgPrDst.shading.fill = docxPrgPrSrc.shading.fill;
        CopyBorder(docxPrgPrDst.prgBorders.top, docxPrgPrSrc.prgBorders.top);
        CopyBorder(docxPrgPrDst.prgBorders.left, docxPrgPrSrc.prgBorders.left);
        CopyBorder(docxPrgPrDst.prgBorders.right, docxPrgPrSrc.prgBorders.right);
        CopyBorder(docxPrgPrDst.prgBorders.bottom, docxPrgPrSrc.prgBorders.bottom);
    }

    /// <summary>
    /// Sets the default run format: Times New Roman in both the ASCII and complex-script slots,
    /// equal size values, baseline position, 100 percent character scale, and no underline,
    /// highlight or box border. Fields not set here, such as bold, italic, strike, fontHighAnsi and
    /// lang, keep their previous values when a record is reused.
    /// </summary>
    internal static void InitRunProperties(DocXFilter.DocxRunPr docxRunPr)
    {
        docxRunPr.fontHint = FontTypeHintValues.Default;
        docxRunPr.highlight = HighlightColorValues.None;
        docxRunPr.underline = UnderlineValues.None;
        docxRunPr.VerticalPosition = VerticalPositionValues.Baseline;
        docxRunPr.fontAscii = "Times New Roman";
        docxRunPr.fontCs = "Times New Roman";
        docxRunPr.fontSize = 20;
        docxRunPr.fontSizeCs = 20;
        docxRunPr.color = 4278190080;
        docxRunPr.autoClr = 1;
        docxRunPr.characterScale = 100L;
        docxRunPr.spacing = 0;
        docxRunPr.RightToLeft = false;
        docxRunPr.shade = false;
        docxRunPr.boxText.haveBorder = 0;
    }

    internal static void CopyRunProperties(DocXFilter.DocxRunPr docxRunPrDst, DocXFilter.DocxRunPr docxRunPrSrc)
    {
        docxRunPrDst.bold = docxRunPrSrc.bold;
        docxRunPrDst.italic = docxRunPrSrc.italic;
        docxRunPrDst.fontSize = docxRunPrSrc.fontSize;
        docxRunPrDst.underline = docxRunPrSrc.underline;
        docxRunPrDst.fontAscii = docxRunPrSrc.fontAscii;
        docxRunPrDst.fontHighAnsi = docxRunPrSrc.fontHighAnsi;
        docxRunPrDst.RightToLeft = docxRunPrSrc.RightToLeft;
        docxRunPrDst.lang = docxRunPrSrc.lang;
        docxRunPrDst.bidi = docxRunPrSrc.bidi;
        docxRunPrDst.kern = docxRunPrSrc.kern;
        docxRunPrDst.color = docxRunPrSrc.color;
        docxRunPrDst.autoClr = docxRunPrSrc.autoClr;
        docxRunPrDst.highlight = docxRunPrSrc.highlight;
        docxRunPrDst.cs = docxRunPrSrc.cs;
        docxRunPrDst.boldCs = docxRunPrSrc.boldCs;
        docxRunPrDst.italicCs = docxRunPrSrc.italicCs;
        docxRunPrDst.fontSizeCs = docxRunPrSrc.fontSizeCs;
        docxRunPrDst.fontCs = docxRunPrSrc.fontCs;
        docxRunPrDst.outline = docxRunPrSrc.outline;
        docxRunPrDst.emboss = docxRunPrSrc.emboss;
        docxRunPrDst.imprint = docxRunPrSrc.imprint;
        docxRunPrDst.shadow = docxRunPrSrc.shadow;
        docxRunPrDst.fontHint = docxRunPrSrc.fontHint;
        docxRunPrDst.caps = docxRunPrSrc.caps;
        docxRunPrDst.smallCaps = docxRunPrSrc.smallCaps;
        docxRunPrDst.Doublestrike = docxRunPrSrc.Doublestrike;
        docxRunPrDst.strike = docxRunPrSrc.strike;
        docxRunPrDst.vanish = docxRunPrSrc.vanish;
        docxRunPrDst.VerticalPosition = docxRunPrSrc.VerticalPosition;
        docxRunPrDst.position = docxRunPrSrc.position;
        docxRunPrDst.characterScale = docxRunPrSrc.characterScale;
        docxRunPrDst.spacing = docxRunPrSrc.spacing;
        docxRunPrDst.textHeight = docxRunPrSrc.textHeight;
        docxRunPrDst.fitText.id = docxRunPrSrc.fitText.id;
        docxRunPrDst.fitText.val = docxRunPrSrc.fitText.val;
        docxRunPrDst.shade = docxRunPrSrc.shade;
        docxRunPrDst.shadeColor = docxRunPrSrc.shadeColor;
        docxRunPrDst.boxText.haveBorder = docxRunPrSrc.boxText.haveBorder;
        docxRunPrDst.boxText.color = docxRunPrSrc.boxText.color;
        docxRunPrDst.boxText.space = docxRunPrSrc.boxText.space;
        docxRunPrDst.boxText.type = docxRunPrSrc.boxText.type;
        docxRunPrDst.boxText.width = docxRunPrSrc.boxText.width;
        docxRunPrDst.boxText.isFrame = docxRunPrSrc.boxText.isFrame;
        docxRunPrDst.boxText.isShadow = docxRunPrSrc.boxText.isShadow;
    }

    internal static void CopyTableBorderValues(DocXFilter.DocxTableBorderValues docxTblBrdValDst, DocXFilter.DocxTableBorderValues docxTblBrdValSrc)
    {
        docxTblBrdValDst.color = docxTblBrdValSrc.color;
        docxTblBrdValDst.size = docxTblBrdValSrc.size;
        docxTblBrdValDst.space = docxTblBrdValSrc.space;
        docxTblBrdValDst.value = docxTblBrdValSrc.value;
        docxTblBrdValDst.haveBorder = docxTblBrdValSrc.haveBorder;
    }

    /// <summary>
    /// Merges source borders into the destination. An edge is copied only when the source edge has
    /// haveBorder set, and any other edge keeps the destination's current values. If the
    /// destination has a top border and the source sets only left, the result keeps the old top and
    /// takes the new left. haveBorders is copied even when no edge is.
    /// </summary>
    internal static void CopyTableBorders(DocXFilter.DocxTableBorder docxTblBrdDst, DocXFilter.DocxTableBorder docxTblBrdSrc)
    {
        bool flag = true;
        docxTblBrdDst.haveBorders = docxTblBrdSrc.haveBorders;
        DocXFilter.DocxTableBorderValues insideVer;
        DocXFilter.DocxTableBorderValues insideHer;
        DocXFilter.DocxTableBorderValues bottom;
        DocXFilter.DocxTableBorderValues right;
        DocXFilter.DocxTableBorderValues left;
        DocXFilter.DocxTableBorderValues top;
        top = docxTblBrdSrc.top;
        if (top.haveBorder == flag)
        {
            CopyTableBorderValues(docxTblBrdDst.top, top);
        }
        left = docxTblBrdSrc.left;
        if (left.haveBorder == flag)
        {
            CopyTableBorderValues(docxTblBrdDst.left, left);
        }
        right = docxTblBrdSrc.right;
        if (right.haveBorder == flag)
        {
            CopyTableBorderValues(docxTblBrdDst.right, right);
        }
        bottom = docxTblBrdSrc.bottom;
        if (bottom.haveBorder == flag)
        {
            CopyTableBorderValues(docxTblBrdDst.bottom, bottom);
        }
        insideHer = docxTblBrdSrc.insideHor;
        if (insideHer.haveBorder == flag)
        {
            CopyTableBorderValues(docxTblBrdDst.insideHor, insideHer);
        }
        insideVer = docxTblBrdSrc.insideVer;
        if (insideVer.haveBorder == flag)
        {
            CopyTableBorderValues(docxTblBrdDst.insideVer, insideVer);
        }
    }

    /// <summary>
    /// Turns off the table-level flag, then gives each of the six edges (top, left, right, bottom,
    /// insideHor and insideVer) no border, zero color, size and space, and the Nil style.
    /// </summary>
    internal static void ClearTableBorders(DocXFilter.DocxTableBorder docxTblBrd)
    {
        docxTblBrd.haveBorders = false;
        DocXFilter.DocxTableBorderValues insideVer;
        DocXFilter.DocxTableBorderValues insideHer;
        DocXFilter.DocxTableBorderValues bottom;
        DocXFilter.DocxTableBorderValues right;
        DocXFilter.DocxTableBorderValues left;
        DocXFilter.DocxTableBorderValues top;
        top = docxTblBrd.top;
        top.haveBorder = false;
        top.color = 0;
        top.size = 0;
        top.space = 0;
        top.value = BorderValues.Nil;
        left = docxTblBrd.left;
        left.haveBorder = false;
        left.color = 0;
        left.size = 0;
        left.space = 0;
        left.value = BorderValues.Nil;
        right = docxTblBrd.right;
        right.haveBorder = false;
        right.color = 0;
        right.size = 0;
        right.space = 0;
        right.value = BorderValues.Nil;
        bottom = docxTblBrd.bottom;
        bottom.haveBorder = false;
        bottom.color = 0;
        bottom.size = 0;
        bottom.space = 0;
        bottom.value = BorderValues.Nil;
        insideHer = docxTblBrd.insideHor;
        insideHer.haveBorder = false;
        insideHer.color = 0;
        insideHer.size = 0;
        insideHer.space = 0;
        insideHer.value = BorderValues.Nil;
        insideVer = docxTblBrd.insideVer;
        insideVer.haveBorder = false;
        insideVer.color = 0;
        insideVer.size = 0;
        insideVer.space = 0;
        insideVer.value = BorderValues.Nil;
    }

    internal static void InitTableProperties(DocXFilter.DocxTblPr docxTblPr)
    {
        docxTblPr.tblSyleID = "noStyle";
        // The grid column width array has a fixed 64 slots, and any index of 64 or more throws
        // IndexOutOfRangeException. ResetTableProperties resets gridColumnCount but not this
        // array.
        docxTblPr.gridColumn = new double[0x40];
        docxTblPr.cell.cnfStyle = new DocXFilter.DocxConditionalFormatStyle();
        docxTblPr.row.cnfStyle = new DocXFilter.DocxConditionalFormatStyle();
    }

    /// <summary>
    /// Returns a table record to an empty grid. Column and cell counts drop to zero, cell borders
    /// are cleared, alignments go back to left and top, and the cell's width, span and span index
    /// start over at zero.
    /// </summary>
    internal static void ResetTableProperties(DocXFilter.DocxTblPr docxTblPr)
    {
        docxTblPr.gridColumnCount = 0;
        docxTblPr.cellCount = 0;
        ClearTableBorders(docxTblPr.cell.borders);
        docxTblPr.row.align = TableRowAlignmentValues.Left;
        docxTblPr.cell.align = TableVerticalAlignmentValues.Top;
        DocXFilter.DocxTableCell cell = docxTblPr.cell;
        cell.width = 0;
        cell.gridSpan = 0;
        docxTblPr.cell.gridSpanIndex = 0;
    }

    /// <summary>
    /// Readies the cell record for the next cell in the row. gridSpanIndex is kept as a running
    /// grid position rather than cleared.
    /// </summary>
    internal static void ResetTableCell(DocXFilter.DocxTblPr docxTblPr)
    {
        docxTblPr.cell.haveShading = false;
        DocXFilter.DocxTableCell cell = docxTblPr.cell;
        int gridSpan;
        // The span is read here, before it is cleared further down, and a span of 0 counts as one
        // column. With gridSpanIndex 2, a span of 3 gives 5 and a span of 0 gives 3.
        int gridSpanIndex = cell.gridSpan;
        if (gridSpanIndex == 0)
        {
            gridSpan = cell.gridSpanIndex + 1;
        }
        else
        {
            gridSpan = cell.gridSpanIndex + gridSpanIndex;
        }
        cell.gridSpanIndex = gridSpan;
        docxTblPr.cell.gridSpan = 0;
        // The shading colors go back to the same value that InitRunProperties uses for the run
        // color.
        docxTblPr.cell.shadingBackgroundColor = 4278190080;
        docxTblPr.cell.shadingPatternColor = 4278190080;
        docxTblPr.cell.haveShadingText = false;
        docxTblPr.cell.shadingTextColor = 4278190080;
        docxTblPr.cell.align = TableVerticalAlignmentValues.Top;
        docxTblPr.cell.width = 0;
        docxTblPr.row.align = TableRowAlignmentValues.Left;
        ClearTableBorders(docxTblPr.cell.borders);
    }

    /// <summary>
    /// Sets the default drawing record: text wraps on both sides, positions are relative to the
    /// margin, there is no picture id, size, distances and offsets are zero, and the source
    /// rectangle is zero with cropped false.
    /// </summary>
    internal static void InitDrawing(DocXFilter.DocxDrawing docxDrawing)
    {
        docxDrawing.anchorWrapText = DocumentFormat.OpenXml.Drawing.Wordprocessing.WrapTextValues.BothSides;
        docxDrawing.distBottom = 0;
        docxDrawing.distLeft = 0;
        docxDrawing.distRight = 0;
        docxDrawing.distTop = 0;
        docxDrawing.height = 0;
        docxDrawing.width = 0;
        docxDrawing.hPosType = DocumentFormat.OpenXml.Drawing.Wordprocessing.HorizontalRelativePositionValues.Margin;
        docxDrawing.vPosType = DocumentFormat.OpenXml.Drawing.Wordprocessing.VerticalRelativePositionValues.Margin;
        docxDrawing.picId = null;
        docxDrawing.x = 0;
        docxDrawing.xSimple = 0;
        docxDrawing.y = 0;
        docxDrawing.ySimple = 0;
        docxDrawing.cropped = false;
        DocXFilter.DocxRectF srcRect = docxDrawing.srcRect;
        srcRect.bottom = 0f;
        srcRect.right = 0f;
        srcRect.left = 0f;
        srcRect.top = 0f;
    }

    internal static void CopyCellMargin(DocXFilter.DocxCellMargin docxcellMarginDes, DocXFilter.DocxCellMargin docxcellMarginSrc)
    {
        docxcellMarginDes.top = docxcellMarginSrc.top;
        docxcellMarginDes.left = docxcellMarginSrc.left;
        docxcellMarginDes.right = docxcellMarginSrc.right;
        docxcellMarginDes.bottom = docxcellMarginSrc.bottom;
    }

    /// <summary>
    /// Passes the pointer straight to DeleteFileW and returns its result unchanged.
    /// </summary>
    internal static unsafe int DeleteFile(char* lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    /// <summary>
    /// Moves controls.xPos right after content is placed. The step is width, except in a numbered
    /// paragraph (flags.isNum true) whose numbering has isRoman == 1, where the step is the
    /// numbering's firstWidth. With xPos 100, width 30 and firstWidth 50, xPos becomes 150 in the
    /// roman case and 130 otherwise.
    /// </summary>
    internal static void AdvanceXPosition(DocXFilter.DocxInfo docxInfo, double width)
    {
        bool flag = true;
        DocXFilter.DocxControls controls;
        DocXFilter.DocxNum docxCurNum = docxInfo.docxCurNum;
        if (docxCurNum == null)
        {
            controls = docxInfo.controls;
            controls.xPos = controls.xPos + width;
        }
        else
        {
            if (docxInfo.flags.isNum == flag && docxCurNum.isRoman == 1)
            {
                controls = docxInfo.controls;
                controls.xPos = docxCurNum.firstWidth + controls.xPos;
            }
            else
            {
                controls = docxInfo.controls;
                controls.xPos = controls.xPos + width;
            }
        }
    }

    /// <summary>
    /// Counts how many of the first len characters equal charToCount. A len of 0 or less returns 0
    /// without reading the buffer. Nothing checks the end of the buffer, so it must hold len
    /// characters. The sbyte is widened to int, so a negative value matches no char. Counting ','
    /// in "a,b,c" with len 5 gives 2.
    /// </summary>
    internal static unsafe int CountChar(char* pszText, int len, sbyte charToCount)
    {
        int num;
        int num2 = 0;
        num = 0;
        if (0 < len)
        {
            do
            {
                if (pszText[num] == charToCount)
                {
                    num2 += 1;
                }
                num += 1;
            } while (num < len);
        }
        return num2;
    }

    /// <summary>
    /// Finds where text starts, in the units of the indentation fields. The start side is the right
    /// indent when textDirection is true and the left indent otherwise. Only on the first line,
    /// indentType 2 subtracts hanging and indentType 1 adds firstLine; other types add nothing.
    /// Left 720 with hanging 360 gives 360, and left 720 with firstLine 360 gives 1080.
    /// </summary>
    internal static double GetIndentation(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxPrgPr docxPrgPr)
    {
        bool flag = true;
        DocXFilter.DocxPrIndentation indentation;
        int right;
        if (docxPrgPr.textDirection == flag)
        {
            indentation = docxPrgPr.indentation;
            right = indentation.right;
        }
        else
        {
            indentation = docxPrgPr.indentation;
            right = indentation.left;
        }
        double num = right;
        if (docxInfo.controls.isFirstLine)
        {
            int indentType = indentation.indentType;
            if (indentType == 2)
            {
                num -= indentation.hanging;
            }
            else
            {
                if (indentType == 1)
                {
                    num = indentation.firstLine + num;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Walks back from currEle to the Nonleader entry that opens a merged border group. An entry
    /// that is itself Nonleader returns its own index. Index 0 is never tested, so the walk stops
    /// there whatever its type, and a currEle of 0 or less comes back unchanged. With types
    /// Nonborder, Nonleader, Leader, Leader and currEle 3, the walk visits 3, 2, 1 and returns 1.
    /// </summary>
    internal static int FindBorderGroupStart(DocXFilter.DocxParagraphBorderList paragraphBorderList, int currEle)
    {
        int num = currEle;
        if (currEle > 0)
        {
            DocXFilter.DocxPrgBdr[] prgBdrs = paragraphBorderList.prgBdrs;
            while (prgBdrs[num].type != DocXFilter.DocxParagraphBorderType.Nonleader)
            {
                num -= 1;
                if (num <= 0)
                {
                    break;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Fills rectDim with a paragraph's border box and returns 1. It returns 0 without touching
    /// rectDim when the current entry is neither Nonborder nor Leader. Width is the last column of
    /// the current section. Height is the paragraph height, or the current line's height from
    /// GetLineHeight when the rule is not Auto. A Leader entry closes a group of matching
    /// paragraphs: the box moves to the group's first entry and takes in the earlier entries'
    /// heights, so one box spans the group.
    /// </summary>
    internal static int GetParagraphBorderRect(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxPrgPr docxPrgPr, double xPos, double yPos, DocXFilter.DocxParagraphBorderList paragraphBorderList, DocXFilter.RectDimensions rectDim)
    {
        DocXFilter.DocxSectCols sect = docxInfo.curSectPr.columns;
        // sect.count must be at least 1, because a count of 0 reads index -1 and throws.
        double num9 = sect.col[sect.count - 1].width;
        double prgHeight = docxInfo.docxPrgLinePr.prgHeight;
        if (!object.Equals(docxPrgPr.spacing.lineRule, LineSpacingRuleValues.Auto))
        {
            prgHeight = GetLineHeight(docxInfo, docxPrgPr, docxInfo.docxPrgLinePr.curr);
        }
        int element;
        // A null list, or a current entry of type Nonborder, skips grouping and boxes this
        // paragraph alone.
        if (paragraphBorderList != null)
        {
            int num5;
            int id;
            element = paragraphBorderList.currElement;
            DocXFilter.DocxPrgBdr[] prgBdrs = paragraphBorderList.prgBdrs;
            if (prgBdrs[element].type != DocXFilter.DocxParagraphBorderType.Nonborder)
            {
                DocXFilter.DocxPrgBdr border = prgBdrs[element];
                border.bdrHeight = prgHeight;
                border.xPos = xPos;
                border.yPos = yPos;
                // The stored height adds half of the spacing-after of docxInfo.docxPrgPr (not of
                // the docxPrgPr argument), scaled by pageDPI / 72. For example, 144 at 96 DPI adds
                // 144 / 2 / 72 * 96 = 96.
                border.bdrHeight = docxInfo.docxPrgPr.spacing.after / 2 / 72.0 * docxInfo.pageDPI + border.bdrHeight;
                if (border.type == DocXFilter.DocxParagraphBorderType.Leader)
                {
                    num5 = FindBorderGroupStart(paragraphBorderList, element);
                    DocXFilter.DocxPrgBdr border2 = prgBdrs[num5];
                    xPos = border2.xPos;
                    yPos = border2.yPos;
                    id = num5;
                    // Sums bdrHeight from the group start up to the current entry, excluding it;
                    // the current paragraph's height is already in prgHeight.
                    if (num5 < element)
                    {
                        do
                        {
                            prgHeight += prgBdrs[id].bdrHeight;
                            id += 1;
                        } while (id < element);
                    }
                }
                else
                {
                    // Nonleader and NonLeader_First entries sit inside a group that a later Leader
                    // boxes, so no rectangle is made for them.
                    return 0;
                }
            }
        }
        // Each side with haveBorder set pushes the box out by its space times pageDPI / 72, so a
        // space of 4 at 96 DPI adds about 5.33. Top moves y up and left moves x left without
        // widening the box; right adds to the width and bottom adds to the height.
        DocXFilter.DocxPrBorders bdr = docxPrgPr.prgBorders;
        DocXFilter.DocxPrBorder top = bdr.top;
        if (top.haveBorder != 0)
        {
            yPos = yPos - top.space * docxInfo.pageDPI / 72.0;
        }
        DocXFilter.DocxPrBorder left = bdr.left;
        if (left.haveBorder != 0)
        {
            xPos = xPos - left.space * docxInfo.pageDPI / 72.0;
        }
        DocXFilter.DocxPrBorder right = bdr.right;
        if (right.haveBorder != 0)
        {
            num9 = right.space * docxInfo.pageDPI / 72.0 + num9;
        }
        DocXFilter.DocxPrBorder bottom = bdr.bottom;
        if (bottom.haveBorder != 0)
        {
            prgHeight = bottom.space * docxInfo.pageDPI / 72.0 + prgHeight;
        }
        rectDim.x = xPos;
        rectDim.y = yPos;
        rectDim.width = num9;
        rectDim.height = prgHeight;
        return 1;
    }

    /// <summary>
    /// Offset from the top of the row to the cell content. Center takes half the spare height and
    /// Bottom takes all of it. With row 100 and content 60 that gives 20 and 40. The result goes
    /// negative when the content is taller than the row.
    /// </summary>
    internal static double GetCellVerticalOffset(TableVerticalAlignmentValues align, double rowHeight, double cellContentHeight)
    {
        return align == TableVerticalAlignmentValues.Center ? (rowHeight - cellContentHeight) * 0.5 : (align == TableVerticalAlignmentValues.Bottom ? rowHeight - cellContentHeight : 0);
    }

    /// <summary>
    /// Returns the body child at index firstElement, or null if the body runs out first; a
    /// firstElement of 0 or less returns the first child. A skipped paragraph whose properties hold
    /// a w:sectPr moves docxInfo.curSectPr one step along its next chain, so the section matches
    /// where the walk stops. When next is null, curSectPr stays put.
    /// </summary>
    internal static OpenXmlElement SkipBodyElements(DocXFilter.DocxInfo docxInfo, int firstElement)
    {
        OpenXmlElement tempDocPropSet;
        OpenXmlElement firstChild;
        OpenXmlElement child2;
        int num;
        var docPart = docxInfo.docPart;
        firstChild = docPart.Document.Body.GetFirstChild<OpenXmlElement>();
        num = 0;
        if (0 < firstElement)
        {
            do
            {
                if (firstChild != null)
                {
                    bool childElements;
                    if (firstChild is Paragraph)
                    {
                        childElements = true;
                    }
                    else
                    {
                        childElements = false;
                    }
                    if (childElements)
                    {
                        child2 = firstChild.GetFirstChild<OpenXmlElement>();
                        if (child2 != null)
                        {
                            do
                            {
                                if (child2 is ParagraphProperties)
                                {
                                    childElements = true;
                                }
                                else
                                {
                                    childElements = false;
                                }
                                if (childElements)
                                {
                                    tempDocPropSet = child2.GetFirstChild<OpenXmlElement>();
                                    if (tempDocPropSet != null)
                                    {
                                        do
                                        {
                                            if (tempDocPropSet is SectionProperties)
                                            {
                                                childElements = true;
                                            }
                                            else
                                            {
                                                childElements = false;
                                            }
                                            if (childElements)
                                            {
                                                DocXFilter.DocxSectPr next = docxInfo.curSectPr;
                                                if (next.next != null)
                                                {
                                                    docxInfo.curSectPr = next.next;
                                                }
                                            }
                                            tempDocPropSet = tempDocPropSet.NextSibling();
                                        } while (tempDocPropSet != null);
                                    }
                                }
                                child2 = child2.NextSibling();
                            } while (child2 != null);
                        }
                    }
                    firstChild = firstChild.NextSibling();
                    num += 1;
                }
                else
                {
                    return null;
                }
            } while (num < firstElement);
        }
        return firstChild;
    }

    /// <summary>
    /// Works like SkipBodyElements but steps forward from element rather than from the body's first
    /// child. A section break here leaves curSectPr alone and only sets flags.getNextSectPr;
    /// nothing here sets that flag back to false.
    /// </summary>
    internal static OpenXmlElement SkipElements(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, int firstElement)
    {
        OpenXmlElement tempDocPropSet;
        int num;
        num = 0;
        if (0 < firstElement)
        {
            do
            {
                if (element != null)
                {
                    bool childElements;
                    // The section check runs only for siblings inside a paragraph, where a
                    // ParagraphProperties child can hold a w:sectPr.
                    if (element.Parent is Paragraph)
                    {
                        childElements = true;
                    }
                    else
                    {
                        childElements = false;
                    }
                    if (childElements)
                    {
                        if (element is ParagraphProperties)
                        {
                            childElements = true;
                        }
                        else
                        {
                            childElements = false;
                        }
                        if (childElements)
                        {
                            tempDocPropSet = element.GetFirstChild<OpenXmlElement>();
                            if (tempDocPropSet != null)
                            {
                                do
                                {
                                    if (tempDocPropSet is SectionProperties)
                                    {
                                        childElements = true;
                                    }
                                    else
                                    {
                                        childElements = false;
                                    }
                                    if (childElements)
                                    {
                                        docxInfo.flags.getNextSectPr = true;
                                    }
                                    tempDocPropSet = tempDocPropSet.NextSibling();
                                } while (tempDocPropSet != null);
                            }
                        }
                    }
                    element = element.NextSibling();
                    num += 1;
                }
                else
                {
                    return null;
                }
            } while (num < firstElement);
        }
        return element;
    }

    /// <summary>
    /// Starts an empty line list for a paragraph of width logicalWidth. The prev fields take the
    /// source's current style, spacing-after and contextual spacing, or null, 0 and false when the
    /// source is null.
    /// </summary>
    internal static void InitParagraphLines(DocXFilter.DocxPrgLinePrLinkList docxPrgLinePrDes, DocXFilter.DocxPrgLinePrLinkList docxPrgLinePrSrc, double logicalWidth)
    {
        if (docxPrgLinePrSrc != null)
        {
            docxPrgLinePrDes.prevPrgStyle = docxPrgLinePrSrc.currPrgStyle;
            docxPrgLinePrDes.prevPrgSpacingAfter = docxPrgLinePrSrc.currPrgSpacingAfter;
            docxPrgLinePrDes.prevPrgContextualSpacing = docxPrgLinePrSrc.currPrgContextualSpacing;
        }
        else
        {
            docxPrgLinePrDes.prevPrgStyle = null;
            docxPrgLinePrDes.prevPrgSpacingAfter = 0;
            docxPrgLinePrDes.prevPrgContextualSpacing = false;
        }
        // The prev fields are filled before the curr fields are cleared below. Passing the same
        // object as both arguments therefore rolls the current values into the prev slots instead
        // of losing them.
        docxPrgLinePrDes.prgWidth = logicalWidth;
        docxPrgLinePrDes.first = null;
        docxPrgLinePrDes.last = null;
        docxPrgLinePrDes.nextIndex = 0;
        docxPrgLinePrDes.linesCount = 0;
        docxPrgLinePrDes.prgHeight = 0;
        docxPrgLinePrDes.currPrgSpacingAfter = 0;
        docxPrgLinePrDes.currPrgSpacingBefore = 0;
        docxPrgLinePrDes.currPrgContextualSpacing = false;
        docxPrgLinePrDes.currPrgChildCount = 0;
    }

    internal static double GetLineHeight(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxPrgPr docxPrgPr, DocXFilter.DocxPrgLinePr docxPrgLinePr)
    {
        double exactLineHeight = docxPrgLinePr.lineHeight;
        if (object.Equals(docxPrgPr.spacing.lineRule, LineSpacingRuleValues.Auto))
        {
            int line = docxPrgPr.spacing.line;
            if (line != 0)
            {
                exactLineHeight = docxPrgLinePr.textHeight * (line / 240.0) - docxPrgLinePr.textHeight + exactLineHeight;
            }
            docxPrgLinePr.lineSpacing = exactLineHeight - docxPrgLinePr.lineHeight;
        }
        else
        {
            // Other rules treat line as a fixed size scaled by pageDPI / 72. Because line is
            // integral, the divisions by 10 and 2 truncate: 1440 at 96 DPI gives 144, then 72,
            // then 96. Exact uses that value as it is, and any other rule takes the larger of it
            // and the measured height. lineSpacing is not updated on this path.
            DocXFilter.DocxPrSpacing spacing = docxPrgPr.spacing;
            double linespacing = spacing.line / 10 / 2 / 72.0 * docxInfo.pageDPI;
            if (object.Equals(spacing.lineRule, LineSpacingRuleValues.Exact))
            {
                exactLineHeight = linespacing;
            }
            else
            {
                if (exactLineHeight < linespacing)
                {
                    exactLineHeight = linespacing;
                }
            }
        }
        return exactLineHeight;
    }

    /// <summary>
    /// Returns 1 when color, width and type match and 0 otherwise. Space, haveBorder and the frame
    /// and shadow flags are not compared, so edges that differ only in spacing count as equal.
    /// </summary>
    internal static int BordersEqual(DocXFilter.DocxPrBorder boder1, DocXFilter.DocxPrBorder boder2)
    {
        if (boder1.color == boder2.color && boder1.width == boder2.width && boder1.type == boder2.type)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Joins the entry at count with the one before it when all four sides pass BordersEqual. The
    /// earlier entry becomes Nonleader if it was Nonborder and NonLeader_First otherwise, and the
    /// entry at count becomes Leader. count must be at least 1, and the result is always 1. If
    /// entries 0 to 2 start as Nonborder and all match, merging at 1 gives Nonleader, Leader, and
    /// merging at 2 turns entry 1 into NonLeader_First and makes entry 2 Leader.
    /// </summary>
    internal static int MergeParagraphBorders(DocXFilter.DocxPrgBdr[] prgBdrs, int count)
    {
        DocXFilter.DocxPrBorders bdr = prgBdrs[count].bdr;
        DocXFilter.DocxPrgBdr border2 = prgBdrs[count - 1];
        DocXFilter.DocxPrBorders border = border2.bdr;
        // When any side differs, both entries keep their types.
        if (BordersEqual(border.bottom, bdr.bottom) != 0 && BordersEqual(border.right, bdr.right) != 0 && BordersEqual(border.left, bdr.left) != 0 && BordersEqual(border.top, bdr.top) != 0)
        {
            if (border2.type == DocXFilter.DocxParagraphBorderType.Nonborder)
            {
                border2.type = DocXFilter.DocxParagraphBorderType.Nonleader;
                prgBdrs[count].type = DocXFilter.DocxParagraphBorderType.Leader;
            }
            else
            {
                border2.type = DocXFilter.DocxParagraphBorderType.NonLeader_First;
                prgBdrs[count].type = DocXFilter.DocxParagraphBorderType.Leader;
            }
        }
        return 1;
    }
}
