/*
 * Holds layout helpers for paragraphs, lines, content controls and drawings, all sharing one
 * DocxInfo that carries the current paragraph properties, the linked list of line records and the
 * flags. Border data is collected per paragraph and merged into earlier entries. The line routines
 * depend on call order: og or oh opens each line record, the previous line's last positional tab
 * is closed when the next line opens, and oa later walks the finished list to measure how much of
 * the paragraph overflows the page. Other routines convert drawing extents, resolve theme colours,
 * and parse inline style strings into a picture style. Further routines turn elliptical arcs into
 * curve points, classify image buffers by their leading bytes, and test characters of a path
 * string.
 */
using System;

internal partial class Module1
{
/// <summary>
/// Walks siblings from element and fills one DocxPrgBdr per visited element, up to lastElement -
/// firstElement entries. Paragraphs whose properties contain a ParagraphBorders child are marked,
/// read through sn and merged with earlier entries. Always returns 1.
/// </summary>
internal static int nx(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, int firstElement, int lastElement, DocXFilter.DocxParagraphBorderList paragraphBorderList)
{
    int a;
    bool b;

    // firstElement must not exceed lastElement, because a negative length makes the array creation
    // throw. When the two are equal, the array is empty and the loop below never runs.
    paragraphBorderList.prgBdrs = new DocXFilter.DocxPrgBdr[lastElement - firstElement];
    a = 0;
    if (firstElement < lastElement)
        {
        // a is both the slot index and the count of visited siblings. The loop ends when a +
        // firstElement reaches lastElement or the siblings run out; any slots not reached stay
        // null.
        while (true && element != null)
            {
            // Every visited element gets a fresh slot, including non-paragraphs. Their
            // havePrgBorders keeps the value the constructor gives it.
            paragraphBorderList.prgBdrs[a] = new DocXFilter.DocxPrgBdr();
            if (element as DocumentFormat.OpenXml.Wordprocessing.Paragraph != null)
                {
                b = true;
                }
            else
                {
                b = false;
                }
            if (b == true)
                {
                uint c;
                DocumentFormat.OpenXml.OpenXmlElement childElement;
                DocumentFormat.OpenXml.OpenXmlElement childNext;

                c = 0;
                childNext = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                if (childNext != null)
                    {
                    // c becomes 1 once borders are found, which stops this scan and the inner one.
                    // Without borders, every child of the paragraph is inspected, including any
                    // later properties element.
                    while (c == 0)
                        {
                        if (childNext as DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties != null)
                            {
                            childElement = childNext.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                            if (childElement != null)
                                {
                                while (c == 0)
                                    {
                                    if (childElement as DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders != null)
                                        {
                                        paragraphBorderList.prgBdrs[a].havePrgBorders = true;
                                        sn(docxInfo, childElement, paragraphBorderList.prgBdrs[a].bdr);
                                        // The first slot has no predecessor, so merging only
                                        // happens from the second visited element on.
                                        // MergeParagraphBorders receives the whole array and the
                                        // current index.
                                        if (a > 0)
                                            {
                                            MergeParagraphBorders(paragraphBorderList.prgBdrs, a);
                                            }
                                        c = 1;
                                        }
                                    childElement = childElement.NextSibling();
                                    if (!(childElement != null))
                                        {
                                        break;
                                        }
                                    }
                                }
                            }
                        childNext = childNext.NextSibling();
                        if (!(childNext != null))
                            {
                            break;
                            }
                        }
                    }
                }
            element = element.NextSibling();
            a++;
            if (a + firstElement >= lastElement)
                {
                break;
                }
            }
        }

    return 1;
}

/// <summary>
/// Finishes the last positional tab of the last line by setting its content width to the distance
/// the line has advanced since the tab started. It does nothing when the list has no lines or the
/// last line has no tabs. og and oh call it before opening a new line.
/// </summary>
internal static void ny(DocXFilter.DocxPrgLinePrLinkList docxPrgLinePr)
{
    DocXFilter.DocxPrgLinePr prgLinePrLast;

    if ((prgLinePrLast = docxPrgLinePr.last) != null)
        {
        DocXFilter.DocxPositionalTabs postTabs;
        DocXFilter.DocxPositionalTab postTab;

        postTabs = prgLinePrLast.positionalTabs;
        if (postTabs.last != null)
            {
            postTab = postTabs.last;
            // For example, curPos 300 and posStart 120 give a contentWidth of 180.
            postTab.contentWidth = prgLinePrLast.curPos - postTab.posStart;
            }
        }
}

/// <summary>
/// Returns the height of the current paragraph's lines that fall below the page's logical height,
/// given the top position prevPosY plus the spacing before the paragraph. Line heights are
/// accumulated in list order, and the total of the lines that still fit is subtracted from the
/// grand total.
/// </summary>
internal static double oa(DocXFilter.DocxInfo docxInfo, double prevPosY, double spacingBeforePrg)
{
    double result;
    DocXFilter.DocxPrgLinePr prgLinePrNext, prgLinePrFirst;
    double frameCurentPosY, prgLineHeight, frameOutPutMaxY;
    DocXFilter.DocxPrgLinePrLinkList prgLinePr;

    frameCurentPosY = 0.0;
    frameOutPutMaxY = 0.0;
    prgLinePr = docxInfo.docxPrgLinePr;
    // With no line records yet, one empty line is measured. frameOutPutMaxY stays 0 in this
    // branch, so the whole height of that line is returned.
    if (prgLinePr.first == null)
        {
        DocXFilter.DocxPrgLinePr prgLinePrTmp;

        prgLinePrTmp = new DocXFilter.DocxPrgLinePr();
        prgLinePrTmp.lineHeight = 0.0;
        prgLinePrTmp.textHeight = 0.0;
        prgLinePrTmp.lineDocxRunPr = new DocXFilter.DocxRunPr();

        frameCurentPosY = GetLineHeight(docxInfo, docxInfo.docxPrgPr,prgLinePrTmp);
        }
    else
        {
        if ((prgLinePrFirst = prgLinePr.first) != null)
            {
            prgLinePrNext = prgLinePrFirst;
            do
                {
                DocXFilter.DocxPrgPr prgPr;
                DocXFilter.DocxPrFrameProp framePr;

                prgPr = docxInfo.docxPrgPr;
                framePr = prgPr.frameProp;
                // GetLineHeight is called for every line. For frame paragraphs its result is not
                // stored, and the height already kept on the line record is used instead.
                prgLineHeight = GetLineHeight(docxInfo, prgPr, prgLinePrNext);
                if (framePr.isFrame != 0)
                    {
                    frameCurentPosY += prgLinePrNext.lineHeight;
                    }
                else
                    {
                    // For ordinary paragraphs, the computed height is written back into the line
                    // record, so later readers of lineHeight see the same value used here.
                    prgLinePrNext.lineHeight = prgLineHeight;
                    frameCurentPosY += prgLineHeight;
                    }

                // The running total is recorded each time it still fits. Example: page height
                // 1000, prevPosY 900, spacing 20 and three 30-unit lines give totals 30 (950
                // fits), 60 (980 fits) and 90 (1010 does not). The result is 90 - 60 = 30.
                if (docxInfo.controls.pageLogicalHeight >= prevPosY + spacingBeforePrg + frameCurentPosY)
                    {
                    frameOutPutMaxY = frameCurentPosY;
                    }

                prgLinePrNext = prgLinePrNext.next;
                } while (prgLinePrNext != null);
            }
        }

    result = frameCurentPosY - frameOutPutMaxY;
    return result;
}

/// <summary>
/// Measures the height of a content control by walking its child elements. Per-child heights of
/// each content block are summed into contHeight and then added to sdtBlockHeight.sdtHeight. The
/// result is delivered through sdtBlockHeight; the return value is always 0.0.
/// </summary>
internal static double oc(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxSdtBlockHeight sdtBlockHeight, DocXFilter.DocxPrgShapes docxPrgShapes, bool isParent, bool isParentfirst, int childFirst, int childLast)
{
    int contCount;
    DocXFilter.DocxSdtContentBlock sdtContentBlockTmp;
    DocXFilter.DocxSdtContHeight[] sdtConts;
    DocXFilter.DocxFlags docxFlags;
    DocXFilter.DocxSdtContentBlock[] docxSdtContBlocks;
    DocumentFormat.OpenXml.OpenXmlElement childElement, childNext, childPrev;
    bool bRender;

    docxFlags = docxInfo.flags;
    bRender = docxFlags.isRender;
    // Rendering is switched off while measuring and the saved value is restored just before
    // returning, so callers see the flag unchanged.
    docxFlags.isRender = false;
    // The block count and array are reset, but sdtHeight is not, so heights are added to whatever
    // value it already holds. The array is sized by the number of siblings of element, which
    // bounds the number of content blocks.
    sdtBlockHeight.countStdCont = 0;
    sdtBlockHeight.sdtConts = new DocXFilter.DocxSdtContentBlock[element.Parent.ChildElements.Count];
    if (element != null)
        {
        do
            {
            // Properties and end-character properties are passed to sx and sy through their first
            // child, which may be null when they have no children.
            if (element as DocumentFormat.OpenXml.Wordprocessing.SdtProperties != null)
                {
                childPrev = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                sx(docxInfo, childPrev);
                }
            else
                {
                if (element as DocumentFormat.OpenXml.Wordprocessing.SdtEndCharProperties != null)
                    {
                    childElement = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    sy(docxInfo, childElement);
                    }
                else
                    {
                    if (element as DocumentFormat.OpenXml.Wordprocessing.SdtContentBlock != null)
                        {
                        childNext = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                        // -1 means "up to the last child of this content block". Once replaced,
                        // the new value stays in childLast for any later content blocks in the
                        // same walk.
                        if (childLast == -1)
                            {
                            childLast = element.ChildElements.Count;
                            }

                        sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont] = new DocXFilter.DocxSdtContentBlock();
                        // One height slot is made per child of the block. sw fills them, and slots
                        // it leaves null are skipped when summing.
                        sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont].contents = new DocXFilter.DocxSdtContHeight[element.ChildElements.Count];
                        sw(docxInfo, childNext, sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont], docxPrgShapes, isParent, isParentfirst, childFirst, childLast);
                        contCount = 0;
                        sdtContentBlockTmp = sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont];
                        sdtConts = sdtContentBlockTmp.contents;
                        if (0 < sdtConts.Length)
                            {
                            DocXFilter.DocxSdtContentBlock[] sdtContentBlocks;

                            sdtContentBlocks = sdtBlockHeight.sdtConts;
                            do
                                {
                                // Example: child heights 12, null and 18 give a contHeight of 30,
                                // which is then added to sdtHeight.
                                if (sdtConts[contCount] != null)
                                    {
                                    sdtContentBlockTmp.contHeight = sdtConts[contCount].height + sdtContentBlockTmp.contHeight;
                                    }
                                contCount++;
                                } while (contCount < sdtContentBlocks[sdtBlockHeight.countStdCont].contents.Length);
                            }
                        sdtBlockHeight.sdtHeight = sdtContentBlockTmp.contHeight + sdtBlockHeight.sdtHeight;
                        sdtBlockHeight.countStdCont++;
                        }
                    }
                }
            element = element.NextSibling();
            } while (element != null);
        }

    docxInfo.flags.isRender = bRender;
    return 0.0;
}

/// <summary>
/// Opens a new line record at the end of docxInfo.docxPrgLinePr. It sets the record's first
/// character index and line number, measures it through nr with the given metrics, and derives its
/// available width from the frame or the indentation.
/// </summary>
internal static unsafe void og(DocXFilter.DocxInfo docxInfo, bool isFirst, double textHeight, ltdrw.FontMetrics* textMetric, DocXFilter.DocxRunPr docxRunPr, int charIndex)
{
    DocXFilter.DocxPrgLinePr prgLinePrLast;
    DocXFilter.DocxPrIndentation prIndentation;
    DocXFilter.DocxPrgLinePrLinkList prigLinePr;
    double offset;
    int indentType;
    DocXFilter.DocxSectCols sectCols;
    DocXFilter.DocxPrFrameProp prFrameProp;
    DocXFilter.DocxPrgPr prgPr;
    int lineNum;

    if (isFirst == true)
        {
        // For the first line the list is restarted with this single record, its first character
        // index 0 and line number 1. linesCount is only incremented here, never reset.
        docxInfo.docxPrgLinePr.last = new DocXFilter.DocxPrgLinePr();
        prigLinePr = docxInfo.docxPrgLinePr;
        prigLinePr.first = prigLinePr.last;
        docxInfo.docxPrgLinePr.last.firstCharIndex = 0;
        lineNum = 0;
        }
    else
        {
        // Before appending, the previous line's last positional tab is closed. The new line
        // continues numbering from the old one and starts at nextIndex + charIndex, e.g. 40 + 5 =
        // 45.
        ny(docxInfo.docxPrgLinePr);
        lineNum = docxInfo.docxPrgLinePr.last.lineNum;
        docxInfo.docxPrgLinePr.last.next = new DocXFilter.DocxPrgLinePr();
        docxInfo.docxPrgLinePr.last = docxInfo.docxPrgLinePr.last.next;
        prigLinePr = docxInfo.docxPrgLinePr;
        prigLinePr.last.firstCharIndex = prigLinePr.nextIndex + charIndex;
        }

    prgLinePrLast = docxInfo.docxPrgLinePr.last;
    // Set one below the first index, so that no character of the line counts as consumed yet.
    prgLinePrLast.currCharIndex = prgLinePrLast.firstCharIndex - 1;
    nr(docxInfo, docxInfo.docxPrgLinePr.last, textHeight, textMetric, docxRunPr);
    prigLinePr = docxInfo.docxPrgLinePr;
    prigLinePr.linesCount++;
    docxInfo.docxPrgLinePr.last.lineNum = lineNum + 1;
    prgPr = docxInfo.docxPrgPr;
    prFrameProp = prgPr.frameProp;
    // Frame paragraphs take their width from the frame and ignore indentation. Auto width uses the
    // last column of the current section, which needs at least one column to exist.
    if (prFrameProp.isFrame != 0)
        {
        if (object.Equals(prFrameProp.widthType, DocumentFormat.OpenXml.Wordprocessing.TextWrappingValues.Auto) == true)
            {
            sectCols = docxInfo.curSectPr.columns;
            prgLinePrLast = docxInfo.docxPrgLinePr.last;
            prgLinePrLast.lineWidth = sectCols.col[sectCols.count - 1].width;
            }
        else
            {
            prgLinePrLast = docxInfo.docxPrgLinePr.last;
            prgLinePrLast.lineWidth = docxInfo.docxPrgPr.frameProp.width;
            }
        }
    else
        {
        prigLinePr = docxInfo.docxPrgLinePr;
        prIndentation = prgPr.indentation;
        // Example: prgWidth 600 with left indent 50 and right indent 30 gives 520. On the first
        // line, indentType 2 with hanging 40 gives 560, and indentType 1 with firstLine 20 gives
        // 500. Other types keep 520.
        offset = prigLinePr.prgWidth - (prIndentation.right + prIndentation.left);
        prgLinePrLast = prigLinePr.last;
        prgLinePrLast.lineWidth = offset;
        if (isFirst == true)
            {
            indentType = prIndentation.indentType;
            if (indentType == 2)
                {
                prgLinePrLast.lineWidth = prIndentation.hanging + offset;
                }
            else
                {
                if (indentType == 1)
                    {
                    prgLinePrLast.lineWidth = offset - prIndentation.firstLine;
                    }
                }
            }
        }

    // Each new line starts at horizontal position 0. ny later measures tab widths from this value.
    prgLinePrLast.curPos = 0.0;
}

/// <summary>
/// Opens a new line record exactly as og does, except that the record is measured through ns with
/// the outline text metrics instead of nr.
/// </summary>
internal static unsafe void oh(DocXFilter.DocxInfo docxInfo, bool isFirst, double textHeight, ltdrw.FontMetrics* outLineTextMetric, DocXFilter.DocxRunPr docxRunPr, int charIndex)
{
    DocXFilter.DocxPrgLinePr prgLinePrLast;
    DocXFilter.DocxPrIndentation prIndentation;
    DocXFilter.DocxPrgLinePrLinkList prigLinePr;
    double offset;
    int indentType;
    DocXFilter.DocxSectCols sectCols;
    DocXFilter.DocxPrFrameProp prFrameProp;
    DocXFilter.DocxPrgPr prgPr;
    int lineNum;

    if (isFirst == true)
        {
        docxInfo.docxPrgLinePr.last = new DocXFilter.DocxPrgLinePr();
        prigLinePr = docxInfo.docxPrgLinePr;
        prigLinePr.first = prigLinePr.last;
        docxInfo.docxPrgLinePr.last.firstCharIndex = 0;
        lineNum = 0;
        }
    else
        {
        ny(docxInfo.docxPrgLinePr);
        lineNum = docxInfo.docxPrgLinePr.last.lineNum;
        docxInfo.docxPrgLinePr.last.next = new DocXFilter.DocxPrgLinePr();
        docxInfo.docxPrgLinePr.last = docxInfo.docxPrgLinePr.last.next;
        prigLinePr = docxInfo.docxPrgLinePr;
        prigLinePr.last.firstCharIndex = prigLinePr.nextIndex + charIndex;
        }

    prgLinePrLast = docxInfo.docxPrgLinePr.last;
    prgLinePrLast.currCharIndex = prgLinePrLast.firstCharIndex - 1;
    // This call is the only step that differs from og.
    ns(docxInfo, docxInfo.docxPrgLinePr.last, textHeight, outLineTextMetric, docxRunPr);
    prigLinePr = docxInfo.docxPrgLinePr;
    prigLinePr.linesCount++;
    docxInfo.docxPrgLinePr.last.lineNum = lineNum + 1;
    prgPr = docxInfo.docxPrgPr;
    prFrameProp = prgPr.frameProp;
    if (prFrameProp.isFrame != 0)
        {
        if (object.Equals(prFrameProp.widthType, DocumentFormat.OpenXml.Wordprocessing.TextWrappingValues.Auto) == true)
            {
            sectCols = docxInfo.curSectPr.columns;
            prgLinePrLast = docxInfo.docxPrgLinePr.last;
            prgLinePrLast.lineWidth = sectCols.col[sectCols.count - 1].width;
            }
        else
            {
            prgLinePrLast = docxInfo.docxPrgLinePr.last;
            prgLinePrLast.lineWidth = docxInfo.docxPrgPr.frameProp.width;
            }
        }
    else
        {
        prigLinePr = docxInfo.docxPrgLinePr;
        prIndentation = prgPr.indentation;
        offset = prigLinePr.prgWidth - (prIndentation.right + prIndentation.left);
        prgLinePrLast = prigLinePr.last;
        prgLinePrLast.lineWidth = offset;
        if (isFirst == true)
            {
            indentType = prIndentation.indentType;
            if (indentType == 2)
                {
                prgLinePrLast.lineWidth = prIndentation.hanging + offset;
                }
            else
                {
                if (indentType == 1)
                    {
                    prgLinePrLast.lineWidth = offset - prIndentation.firstLine;
                    }
                }
            }
        }

    prgLinePrLast.curPos = 0.0;
}

/// <summary>
/// Copies numbering definitions from src into dst slot by slot, creating new objects for every
/// entry and level. dst must be at least as long as src, and src entries must be non-null. Only the
/// ids, the style link, and each level's curNum and lvl are carried over.
/// </summary>
internal static void oj(DocXFilter.DocxAbstractNumbering[] src, DocXFilter.DocxAbstractNumbering[] dst)
{
    int index;

    index = 0;
    if (0 < src.Length)
        {
        do
            {
            int levelIndex;

            dst[index] = new DocXFilter.DocxAbstractNumbering();
            dst[index].abstractNumId = src[index].abstractNumId;
            dst[index].numId = src[index].numId;
            // A null style link stays at the default of the new object rather than being copied.
            if (null != src[index].numStyleLink)
                {
                dst[index].numStyleLink = string.Copy(src[index].numStyleLink);
                }

            DocXFilter.DocxAbstractNumbering src2 = src[index];
            int count;

            // Level arrays that are null or empty are not created, so the copy keeps whatever
            // levels the constructor gives.
            if (null != src2.levels && (count = src2.levels.Length) > 0)
                {
                dst[index].levels = new DocXFilter.DocxLevel[count];
                levelIndex = 0;
                if (0 < src[index].levels.Length)
                    {
                    do
                        {
                        dst[index].levels[levelIndex] = new DocXFilter.DocxLevel();
                        dst[index].levels[levelIndex].curNum = src[index].levels[levelIndex].curNum;
                        dst[index].levels[levelIndex].lvl = src[index].levels[levelIndex].lvl;
                        levelIndex++;
                        } while (levelIndex < src[index].levels.Length);
                    }
                }
            index++;
            } while (index < src.Length);
        }
}

/// <summary>
/// True only when u is a ParagraphBorders element; a null u gives false.
/// </summary>
internal static bool ok(DocumentFormat.OpenXml.OpenXmlElement u)
{
    return u as DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders != null;
}

/// <summary>
/// Forwards to L_MemorySet, passing dest as an untyped pointer along with the fill value and count.
/// </summary>
internal static unsafe void ol(char* dest, int c, uint count)
{
    L_MemorySet((void*)dest, c, count);
}

/// <summary>
/// Converts an angle in degrees on a circle into the matching angle on an ellipse with the given
/// radii. Whole turns are kept, so the result stays in the same turn as the input.
/// </summary>
internal static double oq(double xRadius, double yRadius, double dAngle)
{
    double result;
    double angle, cAngle;

    angle = dAngle;
    cAngle = 0.0;
    // Brings the angle into the range 0 to below 360 and keeps the removed turns in cAngle. For
    // example, -315 becomes 45 with cAngle -360.
    if (dAngle < 0.0)
        {
        do
            {
            angle = angle + 360.0;
            cAngle = cAngle - 360.0;
            } while (angle < 0.0);
        }

    if (angle >= 360.0)
        {
        do
            {
            angle = angle - 360.0;
            cAngle = cAngle + 360.0;
            } while (angle >= 360.0);
        }

    // Angles within 0.0001 of an axis are returned unchanged, because tan is zero or unbounded
    // there.
    if (System.Math.Abs(angle) > 0.0001 && System.Math.Abs(angle - 90.0) > 0.0001 && System.Math.Abs(angle - 180.0) > 0.0001 && System.Math.Abs(angle - 270.0) > 0.0001)
        {
        double param;

        param = angle;
        // The angle is scaled through tan by xRadius / yRadius and brought back to degrees; the
        // constant is degrees to radians. Example: radii 2 and 1 at 45 degrees give atan(2) =
        // 63.43.
        angle = System.Math.Atan(System.Math.Tan(angle * 0.0174532925) * (xRadius / yRadius)) / 0.0174532925;
        // atan yields -90 to 90, so negative results are lifted into 0 to 90, and the quadrant of
        // the normalised input adds 90, 180 or 270. Example: 135 with radii 2 and 1 gives atan(-2)
        // = -63.43, then 26.57, then 116.57.
        if (angle < 0.0)
            {
            angle = angle + 90.0;
            }

        if (param > 270.0)
            {
            angle = angle + 270.0;
            }
        else
            {
            if (param > 180.0)
                {
                angle = angle + 180.0;
                }
            else
                {
                if (param > 90.0)
                    {
                    angle = angle + 90.0;
                    }
                }
            }

        // Restores the turns removed above; -315 with radii 2 and 1 gives 63.43 - 360 = -296.57.
        angle = cAngle + angle;
        }
    else
        {
        angle = dAngle;
        }

    result = angle;
    return result;
}

/// <summary>
/// Writes an elliptical arc into pPoint as a start point followed by three points per segment (two
/// control points, then the end point on the arc). Each segment covers at most 90 degrees. Returns
/// the number of points written, which is 1 + 3 × segments.
/// </summary>
internal static unsafe int os(_VECTORPOINT* pCenter, double xRadius, double yRadius, double StartAngle, double SweepAngle, _DOCXARCPOINT* pPoint)
{
    int result;
    double beta, stAngle, enAngle, x2, y2, x3, y3;
    _DOCXARCPOINT* pPointPotr;

    // A negative sweep is turned into the same range traversed upward, so stAngle is always the
    // smaller angle.
    if (SweepAngle > 0.0)
        {
        stAngle = StartAngle;
        enAngle = StartAngle + SweepAngle;
        }
    else
        {
        stAngle = StartAngle + SweepAngle;
        enAngle = StartAngle;
        }

    // Unequal radii need angles mapped onto the ellipse through oq, so that the points land where
    // the requested angles fall.
    if (xRadius != yRadius)
        {
        stAngle = oq(xRadius, yRadius, stAngle);
        enAngle = oq(xRadius, yRadius, enAngle);
        }

    beta = stAngle * 0.0174532925;
    x2 = System.Math.Cos(beta) * xRadius + pCenter->x;
    y2 = System.Math.Sin(beta) * yRadius + pCenter->y;
    pPoint->x = x2;
    pPoint->y = y2;
    result = 1;
    // A zero sweep writes only the start point and returns 1.
    if (stAngle < enAngle)
        {
        int cGPoints;

        // cGPoints runs 3, 6, 9, 12, which allows at most four segments and thirteen points.
        // pPoint must have room for thirteen, and sweeps beyond 360 degrees are cut off after the
        // fourth segment.
        cGPoints = 3;
        pPointPotr = pPoint + 2;
        while (cGPoints < 13)
            {
            double coVert, stVert, endVert, lineX2, lineY2, ctrlX2, ctrlY2, angle;

            // Each segment covers the rest of the sweep, capped at 90 degrees. Example: 0 to 200
            // gives segments ending at 90, 180 and 200.
            coVert = enAngle - stAngle;
            if (coVert > 90.0)
                {
                coVert = 90.0;
                }

            coVert = coVert + stAngle;
            angle = coVert * 0.0174532925;
            x3 = System.Math.Cos(angle) * xRadius + pCenter->x;
            y3 = System.Math.Sin(angle) * yRadius + pCenter->y;
            endVert = coVert - stAngle;
            stVert = stAngle * 0.0174532925;
            angle = endVert * 0.25 * 0.0174532925 + stVert;
            lineX2 = (System.Math.Cos(angle) * xRadius + pCenter->x) * 64.0;
            lineY2 = (System.Math.Sin(angle) * yRadius + pCenter->y) * 64.0;
            angle = endVert * 3.0 * 0.25 * 0.0174532925 + stVert;
            // The two control points are derived from the segment's start, its end, and the arc
            // points at one quarter and three quarters of the segment. They are written into the
            // two slots before the end point.
            ctrlX2 = ((System.Math.Cos(angle) * xRadius + pCenter->x) * 192.0 + x2 * 24.0 - x3 * 80.0 - lineX2) / 72.0;
            ctrlY2 = ((System.Math.Sin(angle) * yRadius + pCenter->y) * 192.0 + y2 * 24.0 - y3 * 80.0 - lineY2) / 72.0;
            (pPointPotr - 1)->x = (lineX2 - x2 * 27.0 - ctrlX2 * 9.0 - x3) / 27.0;
            (pPointPotr - 1)->y = (lineY2 - y2 * 27.0 - ctrlY2 * 9.0 - y3) / 27.0;
            pPointPotr->x = ctrlX2;
            pPointPotr->y = ctrlY2;
            (pPointPotr + 1)->x = x3;
            (pPointPotr + 1)->y = y3;
            // The end point becomes the start of the next segment, and the loop stops once the
            // segment end reaches enAngle.
            x2 = x3;
            y2 = y3;
            result = result + 3;
            cGPoints = cGPoints + 3;
            pPointPotr = pPointPotr + 3;
            stAngle = coVert;
            if (!(coVert < enAngle))
                {
                break;
                }
            }
        }

    return result;
}

/// <summary>
/// Classifies an image buffer by comparing its leading bytes with fixed signatures and returns a
/// numeric code for the first one that matches. It returns 0 for a null buffer, fewer than 2 bytes,
/// or no match.
/// </summary>
internal static unsafe int ou(byte* pImageData, int nImageDataSize)
{
    int result;
    byte b1;

    if (pImageData == null || nImageDataSize < 2)
        {
        result = 0;
        return result;
        }

    b1 = *pImageData;
    // Checks run in a fixed order and the first match wins. Each check first confirms the buffer
    // is long enough for the bytes it reads.
    if (nImageDataSize >= 6 && b1 == 71 && *(pImageData + 1) == 73 && *(pImageData + 2) == 70 && *(pImageData + 3) == 56 && *(pImageData + 4) == 57 && *(pImageData + 5) == 97)
        {
        result = 2;
        return result;
        }

    if (b1 == 66 && *(pImageData + 1) == 77)
        {
        result = 6;
        return result;
        }

    byte b2 = *(pImageData + 1);
    if (nImageDataSize >= 4 && b2 == 80 && *(pImageData + 2) == 78 && *(pImageData + 3) == 71)
        {
        result = 75;
        }
    else
        {
        // Byte 7 is read only when at least 8 bytes exist; otherwise 0 stands in and cannot match
        // the comparison below.
        byte b7 = nImageDataSize >= 8 ? *(pImageData + 7) : (byte)0;
        if (nImageDataSize >= 11 && b7 == 74 && *(pImageData + 8) == 70 && *(pImageData + 9) == 73 && *(pImageData + 10) == 70)
            {
            result = 10;
            return result;
            }

        // The same signature is also accepted one byte earlier, at offsets 6 to 9, and both
        // positions return the same code.
        if (nImageDataSize >= 10 && *(pImageData + 6) == 74 && b7 == 70 && *(pImageData + 8) == 73 && *(pImageData + 9) == 70)
            {
            result = 10;
            return result;
            }

        // This check reads bytes 40 to 42 and needs more than 45 bytes in total.
        if (nImageDataSize > 45 && *(pImageData + 40) == 69 && *(pImageData + 41) == 77 && *(pImageData + 42) == 70)
            {
            result = 116;
            }
        else
            {
            if (nImageDataSize >= 4 && b1 == 215 && b2 == 205 && *(pImageData + 2) == 198 && *(pImageData + 3) == 154)
                {
                result = 15;
                }
            else
                {
                result = 0;
                }
            }
        }

    return result;
}

/// <summary>
/// Converts a drawing extent to page units: width = pageDPI × Cx / 914400, and likewise for height,
/// where 914400 is the OOXML EMU-per-inch factor. element must be an Extent or the cast throws, and
/// a missing Cx or Cy leaves that dimension unchanged.
/// </summary>
internal static void ow(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxDrawing docxDrawing)
{
    long point;

    DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent extent = (DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent)element;
    if (extent.Cx != null)
        {
        point = extent.Cx.Value;
        // Example: Cx 1828800 at 96 DPI gives a width of 192.
        docxDrawing.width = docxInfo.pageDPI * point / 914400.0;
        }

    if (extent.Cy != null)
        {
        point = extent.Cy.Value;
        docxDrawing.height = docxInfo.pageDPI * point / 914400.0;
        }
}

/// <summary>
/// Resolves a colour name to its value string. The first 12 entries of docxInfo.themeColor are
/// tried first with an exact, case-sensitive match, so that array must hold at least 12 entries.
/// </summary>
internal static string oy(DocXFilter.DocxInfo docxInfo, string sColor)
{
    int index;

    for (index = 0; index < 12; index++)
        {
        if (docxInfo.themeColor[index].clrName == sColor)
            {
            break;
            }
        }

    if (index < 12)
        {
        return docxInfo.themeColor[index].clrValue;
        }

    // The three fixed names are reached only when no theme entry carries that name, so a theme
    // entry can override them.
    if (sColor == "black")
        {
        return "000000";
        }

    if (sColor == "bg1")
        {
        return "FFFFFF";
        }

    if (sColor == "tx1")
        {
        return "000000";
        }

    // Unknown names yield a single space rather than null.
    return " ";
}

/// <summary>
/// Passes the first child of the graphic's data element to ph and returns ph's result when it is
/// not 1. It returns 1 when the graphic has no data element. element must be a Graphic or the cast
/// throws.
/// </summary>
internal static int pi(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxDrawing docxDrawing)
{
    var graphic = (DocumentFormat.OpenXml.Drawing.Graphic)element;
    if (graphic.GraphicData != null)
        {
        DocumentFormat.OpenXml.OpenXmlElement childElement;
        int result;

        childElement = graphic.GraphicData.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
        result = ph(docxInfo, childElement, docxDrawing);
        if (result != 1)
            {
            return result;
            }
        }

    return 1;
}

/// <summary>
/// Visits each child of the polygon without reading any of them and returns 1.
/// </summary>
internal static int po(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.Drawing.Wordprocessing.WrapPolygon wrapPolygon, DocXFilter.DocxDrawing docxDrawing)
{
    DocumentFormat.OpenXml.OpenXmlElement childElement;

    childElement = wrapPolygon.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
    if (childElement != null)
        {
        do
            {
            childElement = childElement.NextSibling();
            } while (childElement != null);
        }

    return 1;
}

/// <summary>
/// Walks siblings from element for at most childLast - childFirst steps. Inline drawings go to pl
/// and anchored ones to pp, each with a freshly initialised DocxDrawing. Always returns 1.
/// </summary>
internal static int pq(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxPrgShapes docxPrgShapes, bool isParent, int childFirst, int childLast)
{
    DocXFilter.DocxDrawing docxDrawing;
    int index;

    index = childFirst;
    if (childFirst < childLast)
        {
        while (element != null)
            {
            docxDrawing = new DocXFilter.DocxDrawing();
            // A new drawing is built for every visited element, including ones that are neither
            // inline nor anchored and are otherwise ignored.
            InitDrawing(docxDrawing);
            if (element as DocumentFormat.OpenXml.Drawing.Wordprocessing.Inline != null)
                {
                pl(docxInfo, element, docxDrawing, docxPrgShapes);
                }
            else
                {
                if (element as DocumentFormat.OpenXml.Drawing.Wordprocessing.Anchor != null)
                    {
                    pp(docxInfo, element, docxDrawing, docxPrgShapes);
                    }
                }

            // Every visited element counts toward childElementsCount when isParent is set, whether
            // or not it was a drawing.
            if (isParent == true)
                {
                docxInfo.childElementsCount++;
                }

            element = element.NextSibling();
            index++;
            if (index >= childLast)
                {
                break;
                }
            }
        }

    return 1;
}

/// <summary>
/// Parses an inline style string of "name:value" pairs separated by ';' into pictStyle; unknown
/// names are ignored. Lengths go through MeasureToPixels. A z-index entry also drives shape
/// counting or collection in docxPrgShapes. Always returns 1.
/// </summary>
internal static int pr(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxPrgShapes docxPrgShapes, string styleValue, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxPictureStyle pictStyle)
{
    string[] styleSplit, valueSplit;
    int count;
    char[] chArrayStringSplit;

    chArrayStringSplit = ";".ToCharArray();
    // Empty pieces are dropped, so a trailing or doubled ';' is harmless.
    styleSplit = styleValue.Split(chArrayStringSplit, System.StringSplitOptions.RemoveEmptyEntries);
    count = 0;
    if (0 < styleSplit.Length)
        {
        chArrayStringSplit = ":".ToCharArray();
        do
            {
            // Every piece needs a value after ':', or valueSplit[1] is out of range. A value
            // containing ':' keeps only the text before it.
            valueSplit = styleSplit[count].Split(chArrayStringSplit, System.StringSplitOptions.RemoveEmptyEntries);
            // Only names are lowercased; values are compared case-sensitively, so "Absolute"
            // matches none of the options.
            valueSplit[0] = valueSplit[0].ToLower();
            if (valueSplit[0].Equals("height") == true)
                {
                pictStyle.height = MeasureToPixels(docxInfo, valueSplit[1]);
                }
            else
                {
                if (valueSplit[0].Equals("width") == true)
                    {
                    pictStyle.width = MeasureToPixels(docxInfo, valueSplit[1]);
                    }
                else
                    {
                    if (valueSplit[0].Equals("visibility") == true)
                        {
                        pictStyle.visibility = valueSplit[1] != "hidden";
                        }
                    else
                        {
                        if (valueSplit[0].Equals("position") == true)
                            {
                            // position is reset to Static before matching, so an unrecognised
                            // value yields Static. For the other enumerated names, an unrecognised
                            // value leaves the field as it was.
                            pictStyle.position = DocXFilter.MsoPosition.Static;
                            if (valueSplit[1] == "static")
                                {
                                pictStyle.position = DocXFilter.MsoPosition.Static;
                                }
                            else
                                {
                                if (valueSplit[1] == "absolute")
                                    {
                                    pictStyle.position = DocXFilter.MsoPosition.Absolute;
                                    }
                                else
                                    {
                                    if (valueSplit[1] == "relative")
                                        {
                                        pictStyle.position = DocXFilter.MsoPosition.Relative;
                                        }
                                    }
                                }
                            }
                        else
                            {
                            if (valueSplit[0].Equals("mso-position-horizontal") == true)
                                {
                                if (valueSplit[1] == "absolute")
                                    {
                                    pictStyle.positionHor = DocXFilter.MsoPositionHorizontal.PositionAbsolute;
                                    }
                                else
                                    {
                                    if (valueSplit[1] == "left")
                                        {
                                        pictStyle.positionHor = DocXFilter.MsoPositionHorizontal.PositionLeft;
                                        }
                                    else
                                        {
                                        if (valueSplit[1] == "center")
                                            {
                                            pictStyle.positionHor = DocXFilter.MsoPositionHorizontal.PositionCenter;
                                            }
                                        else
                                            {
                                            if (valueSplit[1] == "right")
                                                {
                                                pictStyle.positionHor = DocXFilter.MsoPositionHorizontal.PositionRight;
                                                }
                                            else
                                                {
                                                if (valueSplit[1] == "inside")
                                                    {
                                                    pictStyle.positionHor = DocXFilter.MsoPositionHorizontal.PositionInside;
                                                    }
                                                else
                                                    {
                                                    if (valueSplit[1] == "outside")
                                                        {
                                                        pictStyle.positionHor = DocXFilter.MsoPositionHorizontal.PositionOutside;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            else
                                {
                                if (valueSplit[0].Equals("mso-position-horizontal-relative") == true)
                                    {
                                    if (valueSplit[1] == "margin")
                                        {
                                        pictStyle.positionHorRel = DocXFilter.MsoPositionRelative.Margin;
                                        }
                                    else
                                        {
                                        if (valueSplit[1] == "page")
                                            {
                                            pictStyle.positionHorRel = DocXFilter.MsoPositionRelative.Page;
                                            }
                                        else
                                            {
                                            if (valueSplit[1] == "text")
                                                {
                                                pictStyle.positionHorRel = DocXFilter.MsoPositionRelative.Text;
                                                }
                                            else
                                                {
                                                if (valueSplit[1] == "line")
                                                    {
                                                    pictStyle.positionHorRel = DocXFilter.MsoPositionRelative.Line;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                else
                                    {
                                    // The vertical relative setting is stored in positionVer;
                                    // there is no separate vertical position field here.
                                    if (valueSplit[0].Equals("mso-position-vertical-relative") == true)
                                        {
                                        if (valueSplit[1] == "margin")
                                            {
                                            pictStyle.positionVer = DocXFilter.MsoPositionRelative.Margin;
                                            }
                                        else
                                            {
                                            if (valueSplit[1] == "page")
                                                {
                                                pictStyle.positionVer = DocXFilter.MsoPositionRelative.Page;
                                                }
                                            else
                                                {
                                                if (valueSplit[1] == "text")
                                                    {
                                                    pictStyle.positionVer = DocXFilter.MsoPositionRelative.Text;
                                                    }
                                                else
                                                    {
                                                    if (valueSplit[1] == "line")
                                                        {
                                                        pictStyle.positionVer = DocXFilter.MsoPositionRelative.Line;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    else
                                        {
                                        if (valueSplit[0].Equals("mso-next-textbox") == true)
                                            {
                                            // The first character of the value is dropped, e.g.
                                            // "#box1" becomes "box1". An empty value cannot reach
                                            // here, because empty pieces were removed by the
                                            // split.
                                            pictStyle.nextTextbox = valueSplit[1].Remove(0, 1);
                                            }
                                        else
                                            {
                                            if (valueSplit[0].Equals("mso-fit-shape-to-text") == true)
                                                {
                                                if (valueSplit[1] == "t" || valueSplit[1] == "true" || valueSplit[1] == "1")
                                                    {
                                                    pictStyle.fitShapeToText = true;
                                                    }
                                                }
                                            else
                                                {
                                                if (valueSplit[0].Equals("rotation") == true)
                                                    {
                                                    // Rotation is converted with the same length routine
                                                    // as sizes and offsets.
                                                    pictStyle.rotation = MeasureToPixels(docxInfo, valueSplit[1]);
                                                    }
                                                else
                                                    {
                                                    if (valueSplit[0].Equals("flip") == true)
                                                        {
                                                        // Only "x" or "y" alone set a flag; any other value
                                                        // sets neither.
                                                        if (valueSplit[1] == "x")
                                                            {
                                                            pictStyle.flipX = true;
                                                            }
                                                        else
                                                            {
                                                            if (valueSplit[1] == "y")
                                                                {
                                                                pictStyle.flipY = true;
                                                                }
                                                            }
                                                        }
                                                    else
                                                        {
                                                        if (valueSplit[0].Equals("z-index") == true)
                                                            {
                                                            pictStyle.zIndex = (ulong)ParseRoundedInt(valueSplit[1]);
                                                            // This runs only while loading, when a shape list is
                                                            // given and shapes are not being drawn. In the
                                                            // counting pass, each z-index adds one to
                                                            // shapesCount. In the collecting pass, the next free
                                                            // slot receives the z-index and its element.
                                                            if (docxInfo.flags.isLoad && docxPrgShapes != null && docxPrgShapes.drawShapes == false)
                                                                {
                                                                if (docxPrgShapes.getPrgShapes == false)
                                                                    {
                                                                    docxPrgShapes.shapesCount++;
                                                                    }
                                                                else
                                                                    {
                                                                    uint index;

                                                                    index = docxPrgShapes.curIndex;
                                                                    // Collection stops once curIndex reaches the counted
                                                                    // total, so entries beyond that count are dropped
                                                                    // instead of written past the array.
                                                                    if (index < docxPrgShapes.shapesCount)
                                                                        {
                                                                        uint newIndex;

                                                                        newIndex = index;
                                                                        docxPrgShapes.curIndex = index + 1;
                                                                        docxPrgShapes.docxShapes[newIndex] = new DocXFilter.DocxShape();
                                                                        docxPrgShapes.docxShapes[newIndex].zIndex = (long)pictStyle.zIndex;
                                                                        // When the grandparent is a Run, the run is stored
                                                                        // as the shape's element; otherwise the direct
                                                                        // parent is stored.
                                                                        if (element.Parent.Parent as DocumentFormat.OpenXml.Wordprocessing.Run != null)
                                                                            {
                                                                            docxPrgShapes.docxShapes[newIndex].element = element.Parent.Parent;
                                                                            }
                                                                        else
                                                                            {
                                                                            docxPrgShapes.docxShapes[newIndex].element = element.Parent;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        else
                                                            {
                                                            if (valueSplit[0].Equals("top") == true)
                                                                {
                                                                pictStyle.top = MeasureToPixels(docxInfo, valueSplit[1]);
                                                                }
                                                            else
                                                                {
                                                                if (valueSplit[0].Equals("left") == true)
                                                                    {
                                                                    pictStyle.left = MeasureToPixels(docxInfo, valueSplit[1]);
                                                                    }
                                                                else
                                                                    {
                                                                    if (valueSplit[0].Equals("margin-top") == true)
                                                                        {
                                                                        pictStyle.marginTop = MeasureToPixels(docxInfo, valueSplit[1]);
                                                                        }
                                                                    else
                                                                        {
                                                                        if (valueSplit[0].Equals("margin-left") == true)
                                                                            {
                                                                            pictStyle.marginLeft = MeasureToPixels(docxInfo, valueSplit[1]);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            count++;
            } while (count < styleSplit.Length);
        }

    return 1;
}

/// <summary>
/// Tells whether path[index] is a comma, a space or '@'. It returns false when index is at or past
/// the end; a negative index throws.
/// </summary>
internal static bool pz(char[] path, int index)
{
    int value, len;
    char ch;

    if (index < path.Length)
        {
        char[] array = ", @".ToCharArray();
        value = 0;
        len = array.Length;
        if (0 < len)
            {
            ch = path[index];
            do
                {
                if (ch == array[value])
                    {
                    return true;
                    }
                value++;
                } while (value < len);
            }
        }

    return false;
}

/// <summary>
/// Tells whether path[index] is one of the lowercase letters listed below; uppercase letters do not
/// match. It returns false when index is at or past the end.
/// </summary>
internal static bool qa(char[] path, int index)
{
    int value, len;
    char ch;

    if (index < path.Length)
        {
        char[] array = "mlcxetrvnawq".ToCharArray();
        value = 0;
        len = array.Length;
        if (0 < len)
            {
            ch = path[index];
            do
                {
                if (ch == array[value])
                    {
                    return true;
                    }
                value++;
                } while (value < len);
            }
        }

    return false;
}
}
