/*
 * Supports DocX layout with text-box, font, header/footer and numbering setup, all read from and
 * written into one shared DocxInfo. qb and qd cut a measurement string into values that
 * MeasureToPixels converts. qi lays out a text box's paragraphs, and when content overflows and a
 * next box is named, qh queues the overflowing element on docxInfo.docxTextBox. rn builds the font
 * linked list that ro searches, and rk XORs font bytes with a GUID. rr resolves each section's
 * header and footer parts, rt builds the abstract-numbering and numbering arrays, and rv with ru
 * hands out a numbering's levels after applying its start overrides once.
 */
using System.Collections.Generic;

internal partial class Module1
{
    /// <summary>
    /// Returns true when the character at index starts a token that qd copies as a pair: one of
    /// '%', 'm', 'i' or 'p' on its own, or 'c' or 'e' only when followed by 'm'. For example,
    /// "12cm" at index 2 gives true, but "12cx" at index 2 gives false. An index past the end gives
    /// false.
    /// </summary>
    internal static bool qb(char[] path, int index)
    {
        if ((index < path.Length))
        {
            char chr_val1 = path[index];
            // The loop only confirms membership in this set; the switch below then decides whether
            // a second character is required.
            char[] chars_val = "%cmipe".ToCharArray();
            for (int i = 0; i < chars_val.Length; i++)
            {
                if ((chr_val1 == chars_val[i]))
                {
                    switch (chr_val1)
                    {
                        // A 'c' or 'e' counts only as the first half of "cm" or "em"; a lone one
                        // returns false at once and is then copied by qd as a plain character.
                        case 'c':
                        case 'e':
                            int nextIndex = index + 1;
                            if ((nextIndex < path.Length) && (path[nextIndex] == 'm')){
                                return true;
                            }else {
                                return false;
                            }   
                        default:
                            return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Parses nParamerters values from path starting at curIndex, writes each into paramerters as
    /// MeasureToPixels converts it, and returns the index where scanning stopped, so a caller can
    /// continue from there. paramerters must hold at least nParamerters slots.
    /// </summary>
    internal static int qd(DocXFilter.DocxInfo docxInfo, char[] path, int curIndex, int nParamerters, double[] paramerters)
    {
        string tmp;
        int i, j = curIndex;
        for (i = 0; i < nParamerters; )
        {
            // tmp starts as null for each value; if no characters are gathered, MeasureToPixels
            // receives null.
            tmp = null;
            while ((j < path.Length))
            {
                // pz ends the current value and its character is consumed. qa ends it without
                // consuming, so j stays put, and any remaining values also end at once with null.
                if (pz(path, j))
                {
                    j++;
                    break;
                }
                else if (qa(path, j))
                {
                    break;
                }
                else if (qb(path, j))
                {
                    // A qb token always moves two characters into the value, so a unit pair such
                    // as "cm" is never split across the loop.
                    char chr1 = path[j++];
                    char chr2 = path[j++];
                    tmp += chr1;
                    tmp += chr2;
                }
                else
                {
                    tmp += path[j++];
                }    
            }                
            // Conversion happens once per value, after its characters are gathered; i advances
            // only here, so the outer loop runs exactly nParamerters times.
            paramerters[i++] = MeasureToPixels(docxInfo, tmp);            
        }
        // j points past the last separator consumed, or at the qa character, or at path.Length.
        return j;
    }

    /// <summary>
    /// Appends a DocxTextBox to the singly linked list held by docxInfo.docxTextBox, recording the
    /// box id to continue into and the element where the overflowing content starts. It always
    /// returns 1.
    /// </summary>
    internal static int qh(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, string nextTextbox)
    {
        // An empty list is marked by first being null; the first node becomes both first and last,
        // and later nodes are chained after last.
        if (docxInfo.docxTextBox.first == null)
        {
            docxInfo.docxTextBox.last = new DocXFilter.DocxTextBox();
            docxInfo.docxTextBox.first = docxInfo.docxTextBox.last;
            docxInfo.docxTextBox.last.next = null;
        }
        else
        {
            docxInfo.docxTextBox.last.next = new DocXFilter.DocxTextBox();
            docxInfo.docxTextBox.last = docxInfo.docxTextBox.last.next;
        }
        docxInfo.docxTextBox.last.id = nextTextbox;
        docxInfo.docxTextBox.last.element = element;
        return 1;
    }

    /// <summary>
    /// Lays out element and every following sibling as text-box content, tracking vertical position
    /// in docxInfo.controls.yPos against the start value yPosOld. When nextTextbox is set and a
    /// paragraph would push the used height past pictStyle.height, that paragraph and the rest are
    /// handed to qh and the loop stops. Text is drawn only for a visible shape with zIndex above
    /// zero and getTextHeight zero; otherwise only heights are gathered. When
    /// pdTextBoxContentHeight is not null, prgHeight is added to it for each element visited.
    /// </summary>
    internal unsafe static int qi(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxPrgShapes docxPrgShapes, double width, DocXFilter.DocxPictureStyle pictStyle, string nextTextbox, double* pdTextBoxContentHeight, int getTextHeight)
    {
        DocXFilter.DocxPrgLinePrLinkList docxPrgLinePr;
        DocumentFormat.OpenXml.OpenXmlElement firstChild;
        DocumentFormat.OpenXml.OpenXmlElement next;
        DocXFilter.DocxPrgShapes docxPrgShapesTmp;
        // The starting x and y are kept so each paragraph restarts at the box's left edge and
        // overflow is measured from the box's top.
        double fxDif, xPrgPosOld = docxInfo.controls.xPrgPos, yPosOld = docxInfo.controls.yPos;
        int indexCurElement;
        bool isDifferentStyle;
        // currElement counts the siblings visited, starting at 0, and is passed to the border and
        // drawing helpers.
        DocXFilter.DocxParagraphBorderList prevBorders = new DocXFilter.DocxParagraphBorderList();
        prevBorders.currElement = 0;
        DocXFilter.DocxFlags flags = docxInfo.flags;
        // nx gets the parent's child count plus one as its upper bound and runs only when
        // rendering or collecting objects.
        if ((flags.isRender || flags.getDocxObjects))
        {
            nx(docxInfo, element, 0, (element.Parent.ChildElements.Count + 1), prevBorders);
        }
        if ((element != (DocumentFormat.OpenXml.OpenXmlElement)null))
        {
            do
            {
                // Non-paragraph siblings skip measuring and drawing but still go through the
                // height sum and property copy below.
                if ((element is DocumentFormat.OpenXml.Wordprocessing.Paragraph))
                {
                    docxPrgShapesTmp = new DocXFilter.DocxPrgShapes();
                    firstChild = ((DocumentFormat.OpenXml.Wordprocessing.Paragraph)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    docxPrgLinePr = docxInfo.docxPrgLinePr;
                    // The value ob returns for the paragraph's children is stored as this
                    // paragraph's height and is used for both the overflow check and the height
                    // sum.
                    docxPrgLinePr.prgHeight = ob(docxInfo, firstChild, docxPrgShapesTmp, width, false, 0, element.ChildElements.Count);
                    // The previous spacing-after is added unless the previous paragraph had
                    // contextual spacing and the styles match; with contextual spacing it is added
                    // only when the styles differ.
                    if (docxPrgLinePr.prevPrgContextualSpacing)
                    {
                        if ((docxPrgLinePr.currPrgStyle != docxPrgLinePr.prevPrgStyle))
                        {
                            docxInfo.controls.yPos = (docxInfo.docxPrgLinePr.prevPrgSpacingAfter + docxInfo.controls.yPos);
                        }
                    }
                    else
                    {
                        docxInfo.controls.yPos = (docxPrgLinePr.prevPrgSpacingAfter + docxInfo.controls.yPos);
                    }
                    // Styles count as different unless both names are present and equal, so a
                    // missing style name on either side counts as a change.
                    isDifferentStyle = true;
                    if ((docxInfo.docxPrgLinePr.prevPrgStyle != (string)null) && (docxInfo.docxPrgLinePr.currPrgStyle != (string)null))
                    {
                        docxPrgLinePr = docxInfo.docxPrgLinePr;
                        if ((docxPrgLinePr.prevPrgStyle == docxPrgLinePr.currPrgStyle))
                        {
                            isDifferentStyle = false;
                        }
                    }
                    // fxDif is the part of this paragraph's spacing-before that exceeds the
                    // previous spacing-after. For example, before 12 and after 8 give 4, so the
                    // total gap is 8 + 4 = 12, the larger of the two; same style or contextual
                    // spacing gives 0.
                    fxDif = 0;
                    docxPrgLinePr = docxInfo.docxPrgLinePr;
                    if ((!docxPrgLinePr.prevPrgContextualSpacing && isDifferentStyle && (docxPrgLinePr.currPrgSpacingBefore > docxPrgLinePr.prevPrgSpacingAfter))) 
                    {
                        fxDif = (docxPrgLinePr.currPrgSpacingBefore - docxPrgLinePr.prevPrgSpacingAfter);
                    }
                    // Used height is the y advance since the box top plus fxDif plus this
                    // paragraph's height. For example, yPosOld 100, yPos 160, fxDif 6, prgHeight
                    // 50 against height 200 gives 116 and fits; prgHeight 150 gives 216 and
                    // overflows.
                    if (((nextTextbox != (string)null) && ((((docxInfo.controls.yPos - yPosOld) + fxDif) + docxInfo.docxPrgLinePr.prgHeight) > pictStyle.height)))
                    {
                        qh(docxInfo, element, nextTextbox);
                        break;
                    }
                    // Marks the whole paragraph for drawing: lines from 0 to linesCount + 1, e.g.
                    // 3 lines give 0 to 4.
                    docxInfo.docxPrgLinePr.firstPrgLineNum = 0;
                    docxPrgLinePr = docxInfo.docxPrgLinePr;
                    docxPrgLinePr.lastPrgLineNum = (docxPrgLinePr.linesCount + 1);
                    // All four conditions are required; getTextHeight nonzero means a
                    // measuring-only pass, so yPos then skips the fxDif step here.
                    if (((pictStyle.zIndex > 0) && ((docxPrgShapes != null) && docxPrgShapes.drawShapes) && (!docxInfo.docxRunPr.vanish) && ((getTextHeight == 0))))
                    {
                        // fxDif is added to yPos only in the drawing branch, after the overflow
                        // test already counted it.
                        docxInfo.controls.yPos = (docxInfo.controls.yPos + fxDif);
                        docxPrgLinePr = docxInfo.docxPrgLinePr;
                        // With no measured lines, tj is skipped but nh still runs.
                        if ((docxPrgLinePr.first != null))
                        {
                            docxPrgLinePr.nextIndex = 0;
                            docxPrgLinePr = docxInfo.docxPrgLinePr;
                            // Line iteration restarts at the first measured line, and position and
                            // first-line state are reset so tj draws from the box's left edge.
                            docxPrgLinePr.curr = docxPrgLinePr.first;
                            docxInfo.controls.isFirstLine = true;
                            docxInfo.controls.xPrgPos = xPrgPosOld;
                            docxInfo.controls.xPos = 0;
                            docxInfo.controls.TextType = DocXFilter.DocxTextType.DOCX_TEXT_PARAGRAPH;
                            // TextType is set to paragraph only while tj runs and is put back to
                            // normal right after.
                            tj(docxInfo, firstChild, docxPrgShapes, false, 0, element.ChildElements.Count, prevBorders);
                            docxInfo.controls.TextType = DocXFilter.DocxTextType.DOCX_TEXT_NORMAL;
                        }
                        nh(docxInfo, DocXFilter.DocxCurrentPosition.DOCX_CURRENT_POSITION_CONTENT);
                    }
                }
                // The sum is kept by the caller through the pointer, so the caller's value is
                // added to rather than replaced.
                if (pdTextBoxContentHeight != null)
                {
                    (*pdTextBoxContentHeight) = (docxInfo.docxPrgLinePr.prgHeight + (*pdTextBoxContentHeight));
                }
                // Both copies run after every sibling, paragraph or not, before the next one is
                // taken.
                CopyRunProperties(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
                CopyParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
                // The counter is bumped before moving on, so it equals the number of siblings
                // already handled.
                indexCurElement = prevBorders.currElement + 1;
                next = element.NextSibling();
                prevBorders.currElement = indexCurElement;
                element = next;
            }
            while ((element != (DocumentFormat.OpenXml.OpenXmlElement)null));
        }
        return 1;
    }

    /// <summary>
    /// Runs qm once for each VML Shapetype under the document body.
    /// </summary>
    internal static void qn(DocXFilter.DocxInfo docxInfo)
    {
        // The descendants are copied into a list first, so the set of shapes is fixed before any
        // qm call runs.
        System.Collections.Generic.List<DocumentFormat.OpenXml.Vml.Shapetype> shapes = new System.Collections.Generic.List<DocumentFormat.OpenXml.Vml.Shapetype>(docxInfo.docPart.Document.Body.Descendants<DocumentFormat.OpenXml.Vml.Shapetype>());
        foreach (DocumentFormat.OpenXml.OpenXmlElement shape in shapes)
        {
            qm(docxInfo, shape);
        }   
    }

    /// <summary>
    /// Compares two ints through pointers by subtraction: negative when the first is smaller, zero
    /// when equal, positive when larger; for example 3 and 7 give -4.
    /// </summary>
    internal unsafe static int qr(void* a, void* b)
    {
        return ((*(int *)a) - (*(int*)b));
    }

    /// <summary>
    /// This predicate and those that follow each test an element for one Open XML type and return
    /// false for anything else, including null.
    /// </summary>
    internal static bool qt(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Drawing.SolidFill;
    }

    internal static bool qx(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Drawing.OuterShadow;
    }

    internal static bool qy(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Drawing.Diagrams.RelationshipIds;
    }

    internal static bool qz(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Office.Drawing.Shape;
    }

    internal static bool rc(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Drawing.FontReference;
    }

    internal static bool rd(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Office.Drawing.TextBody;
    }

    internal static bool re(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Drawing.Wordprocessing.WrapTopBottom;
    }

    internal static bool rf(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Drawing.Wordprocessing.EffectExtent;
    }

    internal static bool rh(DocumentFormat.OpenXml.OpenXmlElement u)
    {
        return u is DocumentFormat.OpenXml.Vml.Wordprocessing.TextWrap;
    }

    /// <summary>
    /// Maps a theme font slot to a name from docxInfo.docxThemeFonts: EastAsia and Bidi slots give
    /// the cs name, Ascii and HighAnsi give the latin name, each from the major or minor set.
    /// </summary>
    internal static string rj(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues themeFontValue, string defFont)
    {
        switch (themeFontValue)
        {
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MajorEastAsia:
                return docxInfo.docxThemeFonts.major.cs;
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MajorBidi:
                return docxInfo.docxThemeFonts.major.cs;
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MajorAscii:
                return docxInfo.docxThemeFonts.major.latin;
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MajorHighAnsi:
                return docxInfo.docxThemeFonts.major.latin;
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorEastAsia:
                return docxInfo.docxThemeFonts.minor.cs;
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorBidi:
                return docxInfo.docxThemeFonts.minor.cs;
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorAscii:
                return docxInfo.docxThemeFonts.minor.latin;
            case DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorHighAnsi:
                return docxInfo.docxThemeFonts.minor.latin;
            // Any other slot value falls back to the caller's defFont.
            default:
                return defFont;
        }
    }

    /// <summary>
    /// XORs the first 32 bytes of fontData in place with the 16 bytes parsed from guid, taken in
    /// reverse order. fontData must hold at least 32 bytes and guid at least 32 hex digits once
    /// separators are removed; otherwise Substring or ToByte throws. Running it twice with the same
    /// GUID restores the bytes.
    /// </summary>
    internal static void rk(byte[] fontData, string guid)
    {
        byte[] guidTmp = new byte[16];
        // Dashes and braces are stripped so that only the hex digits remain for the two-character
        // parse below.
        guid = guid.Replace("-", "");
        guid = guid.Replace("}", "");
        guid = guid.Replace("{", "");
        for (int i = 0; i < guidTmp.Length; i++)
        {
            // Byte i comes from hex digits 2i and 2i+1, so the bytes follow the written order of
            // the GUID string.
            guidTmp[i] = System.Convert.ToByte(guid.Substring(i << 1, 2), 16);
        }
        for (int i = 0; i < 32; i++)
        {
            // Byte i uses guidTmp[15 - i % 16]: i = 0 and i = 16 both use guidTmp[15], and i = 15
            // and i = 31 both use guidTmp[0].
            fontData[i] = (byte) ((guidTmp[guidTmp.Length - i % guidTmp.Length - 1]) ^ fontData[i]);
        }        
    }

    /// <summary>
    /// Appends one DocxFont to docxInfo.fontTable for each Font child of the font table part, in
    /// document order, with rm filling it in. It returns 1 whether or not anything was added.
    /// </summary>
    internal static int rn(DocXFilter.DocxInfo docxInfo)
    {
        // A document without a font table part leaves fontTable untouched.
        if (docxInfo.docPart.FontTablePart == null)
            return 1;
        DocumentFormat.OpenXml.OpenXmlElement font = docxInfo.docPart.FontTablePart.Fonts.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
        
        if (font != null)
        {
            do
            {
                // Children that are not Font elements are passed over without adding a node.
                if ((font is DocumentFormat.OpenXml.Wordprocessing.Font))
                {
                    // The table is created on the first Font; if fontTable already exists, the new
                    // entries are appended to it.
                    if (docxInfo.fontTable == null)
                    {
                        docxInfo.fontTable = new DocXFilter.DocxFontTable();
                        docxInfo.fontTable.first = new DocXFilter.DocxFont();
                        docxInfo.fontTable.last = docxInfo.fontTable.first;
                    }
                    else
                    {
                        docxInfo.fontTable.last.next = new DocXFilter.DocxFont();
                        docxInfo.fontTable.last = docxInfo.fontTable.last.next;
                    }
                    DocumentFormat.OpenXml.Wordprocessing.Font docxFont = (DocumentFormat.OpenXml.Wordprocessing.Font)font;
                    rm(docxInfo, docxFont, docxInfo.fontTable.last);
                }
                font = font.NextSibling();
            }
            while (font != null);
        }
        return 1;
    }

    /// <summary>
    /// Returns the first DocxFont whose name equals font, using exact ordinal comparison, or null
    /// when there is no table or no match. When names repeat, the earliest entry wins.
    /// </summary>
    internal static DocXFilter.DocxFont ro(DocXFilter.DocxInfo docxInfo, string font)
    {
        DocXFilter.DocxFontTable docxFontTable = docxInfo.fontTable;
        if (docxFontTable == null)
            return null;
        DocXFilter.DocxFont docxFont = docxFontTable.first;
        
        if (docxFont != null)
        {
            do
            {
                if (docxFont.name.Equals(font))
                {
                    return docxFont;
                }
                docxFont = docxFont.next;
            }
            while (docxFont != null);
        }
        return null;
    }

    /// <summary>
    /// Visits every section in docxInfo.sectPrList, and for each header and footer reference
    /// (first, even, default) that has an id, stores its part, the first child of its root element,
    /// and the height rq returns. nh runs after each one found. It returns 1.
    /// </summary>
    internal static int rr(DocXFilter.DocxInfo docxInfo)
    {
        DocXFilter.DocxSectPr docxSection;
        DocXFilter.DocxSectCols columns;
        // isLoad is cleared for the whole pass and put back at the end; an exception in between
        // leaves it cleared.
        DocXFilter.DocxFlags flags = docxInfo.flags;
        bool isLoad = flags.isLoad;
        flags.isLoad = false;

        docxSection = docxInfo.sectPrList.first;
        if (docxSection != null)
        {
            do
            {
                columns = docxInfo.curSectPr.columns;
                // Page width comes from the last column of docxInfo.curSectPr, so curSectPr must
                // have at least one column.
                docxInfo.controls.pageLogicalWidth = columns.col[columns.count - 1].width;
                // bodyType is header while headers are measured and switches to footer before the
                // footer block.
                docxInfo.bodyType = DocXFilter.DocxBodyType.DOCX_BODY_TYPE_HEADER;
                
                // A null id means that variant is absent, and its fields stay as they were.
                if (docxSection.headerRef.first.id != (string)null)
                {
                    docxSection.headerRef.first.headerPart = (DocumentFormat.OpenXml.Packaging.HeaderPart)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.headerRef.first.id));
                    docxSection.headerRef.first.element = ((DocumentFormat.OpenXml.OpenXmlElement)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.headerRef.first.id).RootElement)).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    docxSection.headerRef.first.height = rq(docxInfo, docxSection.headerRef.first.element);
                    nh(docxInfo, DocXFilter.DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
                }
                if (docxSection.headerRef.even.id != (string)null)
                {
                    docxSection.headerRef.even.headerPart = (DocumentFormat.OpenXml.Packaging.HeaderPart)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.headerRef.even.id));
                    docxSection.headerRef.even.element = ((DocumentFormat.OpenXml.OpenXmlElement)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.headerRef.even.id).RootElement)).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    docxSection.headerRef.even.height = rq(docxInfo, docxSection.headerRef.even.element);
                    nh(docxInfo, DocXFilter.DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
                }
                if (docxSection.headerRef.@default.id != (string)null)
                {
                    docxSection.headerRef.@default.headerPart = (DocumentFormat.OpenXml.Packaging.HeaderPart)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.headerRef.@default.id));
                    docxSection.headerRef.@default.element = ((DocumentFormat.OpenXml.OpenXmlElement)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.headerRef.@default.id).RootElement)).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    docxSection.headerRef.@default.height = rq(docxInfo, docxSection.headerRef.@default.element);
                    nh(docxInfo, DocXFilter.DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
                }
                docxInfo.bodyType = DocXFilter.DocxBodyType.DOCX_BODY_TYPE_FOOTER;
                
                if (docxSection.footerRef.first.id != (string)null)
                {
                    docxSection.footerRef.first.footerPart = (DocumentFormat.OpenXml.Packaging.FooterPart)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.footerRef.first.id));
                    docxSection.footerRef.first.element = ((DocumentFormat.OpenXml.OpenXmlElement)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.footerRef.first.id).RootElement)).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    docxSection.footerRef.first.height = rq(docxInfo, docxSection.footerRef.first.element);
                    nh(docxInfo, DocXFilter.DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
                }
                if (docxSection.footerRef.even.id != (string)null)
                {
                    docxSection.footerRef.even.footerPart = (DocumentFormat.OpenXml.Packaging.FooterPart)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.footerRef.even.id));
                    docxSection.footerRef.even.element = ((DocumentFormat.OpenXml.OpenXmlElement)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.footerRef.even.id).RootElement)).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    docxSection.footerRef.even.height = rq(docxInfo, docxSection.footerRef.even.element);
                    nh(docxInfo, DocXFilter.DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
                }
                if (docxSection.footerRef.@default.id != (string)null)
                {
                    docxSection.footerRef.@default.footerPart = (DocumentFormat.OpenXml.Packaging.FooterPart)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.footerRef.@default.id));
                    docxSection.footerRef.@default.element = ((DocumentFormat.OpenXml.OpenXmlElement)(docxInfo.wordDoc.MainDocumentPart.GetPartById(docxSection.footerRef.@default.id).RootElement)).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    docxSection.footerRef.@default.height = rq(docxInfo, docxSection.footerRef.@default.element);
                    nh(docxInfo, DocXFilter.DocxCurrentPosition.DOCX_CURRENT_POSITION_HEADER);
                }
                docxSection = docxSection.next;
            }
            while (docxSection != null);
        }
        // Restores the saved isLoad through docxInfo itself.
        docxInfo.flags.isLoad = isLoad;
        return 1;
    }

    /// <summary>
    /// Builds docxAbstractNumList, unless one is supplied through the page info, and then always
    /// rebuilds docxNumList from the numbering instances. It does nothing when the document has no
    /// numbering part, and it returns 1.
    /// </summary>
    internal unsafe static int rt(DocXFilter.DocxInfo docxInfo, _PAGEINFO *pPageInfo)
    {
        int getAbstractNumbering, i, j, nAbstractNum;
        uint abstractNumHandle;
        DocXFilter.DocxAbstractNumbering abstractNum2;
        docxInfo.numPart = docxInfo.docPart.NumberingDefinitionsPart;
        if ((docxInfo.numPart != null))
        {
            getAbstractNumbering = 0;
            i = 0;
            // A nonzero docxAbstractNum is read as a GCHandle to an existing DocxAbstractNumbering
            // array, which is reused instead of being rebuilt.
            abstractNumHandle = (uint)((*pPageInfo).docxAbstractNum);
            if ((abstractNumHandle != 0))
            {
                docxInfo.docxAbstractNumList = ((DocXFilter.DocxAbstractNumbering[])(System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(abstractNumHandle)).Target));
            }
            // Built only when no array came from the handle and none is already set.
            if ((null == docxInfo.docxAbstractNumList))
            {
                int numStyleLink = 0;
                List<DocumentFormat.OpenXml.Wordprocessing.AbstractNum> abstractNumList = 
                    new List<DocumentFormat.OpenXml.Wordprocessing.AbstractNum>(docxInfo.numPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.AbstractNum>());
                docxInfo.docxAbstractNumList = new DocXFilter.DocxAbstractNumbering[abstractNumList.Count];
              
                foreach (DocumentFormat.OpenXml.Wordprocessing.AbstractNum abstractNum3 in abstractNumList)
                {
                    docxInfo.docxAbstractNumList[i] = new DocXFilter.DocxAbstractNumbering();
                    // numStyleLink marks that at least one entry needs its levels borrowed in the
                    // second pass below.
                    if (((abstractNum3.NumberingStyleLink != null) && (abstractNum3.NumberingStyleLink.Val != null)))
                    {
                        docxInfo.docxAbstractNumList[i].numStyleLink = abstractNum3.NumberingStyleLink.Val.Value;
                        numStyleLink = 1;
                    }
                    // A SingleLevel list gets one level slot and any other list gets nine;
                    // MultiLevelType must be present here.
                    nAbstractNum = (!object.Equals(abstractNum3.MultiLevelType.Val.Value, DocumentFormat.OpenXml.Wordprocessing.MultiLevelValues.SingleLevel)) ? (9) : (1);
                    List<DocumentFormat.OpenXml.Wordprocessing.Level> levelList = 
                        new List<DocumentFormat.OpenXml.Wordprocessing.Level>(abstractNum3.Descendants<DocumentFormat.OpenXml.Wordprocessing.Level>());
                    docxInfo.docxAbstractNumList[i].abstractNumId = abstractNum3.AbstractNumberId.Value;
                    // levels stays null when the definition has no Level elements, and later
                    // lookups treat that as no levels.
                    if ((levelList.Count > 0))
                    {
                        docxInfo.docxAbstractNumList[i].levels = new DocXFilter.DocxLevel[nAbstractNum];
                        for (j = 0; (j < nAbstractNum); j = (j + 1))
                        {
                            docxInfo.docxAbstractNumList[i].levels[j] = new DocXFilter.DocxLevel();
                        }
                        foreach (DocumentFormat.OpenXml.Wordprocessing.Level level in levelList)
                        {
                            int levelIndex = (int)(level.LevelIndex);
                            // Levels whose index falls outside the slots are ignored; for example,
                            // index 3 in a single-level list is dropped.
                            if ((levelIndex < 0) || (levelIndex >= nAbstractNum))
                            {
                                continue;
                            }
                            docxInfo.docxAbstractNumList[i].levels[levelIndex].lvl = level;
                            // curNum starts at the level's start value when one is given;
                            // otherwise it keeps the default from DocxLevel.
                            if ((level.StartNumberingValue != null))
                            {
                                docxInfo.docxAbstractNumList[i].levels[
                                    levelIndex].curNum = level.StartNumberingValue.Val.Value;
                            }
                        }
                    }
                    i = (i + 1);
                }
                if ((numStyleLink != 0))
                {
                    for (i = 0; (i < docxInfo.docxAbstractNumList.Length); i = (i + 1))
                    {
                        if ((docxInfo.docxAbstractNumList[i].numStyleLink != null))
                        {
                            // wc gives a numbering id for the style link; the instance with that
                            // id names the abstract numbering whose levels are borrowed.
                            getAbstractNumbering = wc(docxInfo, docxInfo.docxAbstractNumList[i].numStyleLink);
                            List<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance> numInstList = 
                                new List<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance>(docxInfo.numPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance>());
                            foreach (DocumentFormat.OpenXml.Wordprocessing.NumberingInstance numInst in numInstList)
                            {
                                if ((numInst.NumberID.Value == getAbstractNumbering))
                                {
                                    for (j = 0; (j < docxInfo.docxAbstractNumList.Length); j = (j + 1))
                                    {
                                        abstractNum2 = docxInfo.docxAbstractNumList[j];
                                        if (((abstractNum2.abstractNumId == numInst.AbstractNumId.Val.Value) && 
                                          abstractNum2.levels != null))
                                        {
                                            // The array is shared, not copied, so counters
                                            // advanced through either entry are seen by both; if
                                            // several entries match, the last one wins.
                                            docxInfo.docxAbstractNumList[i].levels = abstractNum2.levels;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This runs even when the abstract list came from the handle, so numbering instances
            // are always read fresh.
            List<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance> optAbstractNumList = 
                new List<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance>(docxInfo.numPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance>());
            docxInfo.docxNumList = new DocXFilter.DocxNumbering[optAbstractNumList.Count];
            j = 0;
            foreach (DocumentFormat.OpenXml.Wordprocessing.NumberingInstance optAbstractNum2 in optAbstractNumList)
            {
                docxInfo.docxNumList[j] = new DocXFilter.DocxNumbering();
                docxInfo.docxNumList[j].numId = optAbstractNum2.NumberID.Value;
                // rw runs before the abstract numbering is linked, and only has the instance and
                // its new entry to work with.
                rw(docxInfo, optAbstractNum2, docxInfo.docxNumList[j]);
                for (i = 0; (i < docxInfo.docxAbstractNumList.Length); i = (i + 1))
                {
                    abstractNum2 = docxInfo.docxAbstractNumList[i];
                    // The match is by abstractNumId; with duplicates, the last match wins, and
                    // with none, abstractNum keeps its default.
                    if (((int)optAbstractNum2.AbstractNumId.Val == abstractNum2.abstractNumId))
                    {
                        docxInfo.docxNumList[j].abstractNum = abstractNum2;
                        docxInfo.docxNumList[j].abstractNumId = docxInfo.docxAbstractNumList[i].abstractNumId;
                        docxInfo.docxNumList[j].numId = optAbstractNum2.NumberID.Value;
                    }
                }
                j = (j + 1);
            }
        }
        return 1;
    }

    /// <summary>
    /// Applies each level override only once: the first call sets the matching level's curNum to
    /// startOverride and marks the override done, so later calls leave running counters alone. For
    /// example, index 0 with start 5 sets levels[0].curNum to 5 on the first call only.
    /// </summary>
    internal static void ru(DocXFilter.DocxLevel[] levels, DocXFilter.DocxLevelOverride[] lvlOverride)
    {
        int i;
        for (i = 0; (i < lvlOverride.Length); i = (i + 1))
        {
            DocXFilter.DocxLevelOverride lvlOver = lvlOverride[i];
            // updated is 0 until the override is applied.
            if ((lvlOver.updated == 0))
            {
                if ((lvlOver.lvlIndex >= 0) && (lvlOver.lvlIndex < levels.Length))
                {
                    levels[lvlOver.lvlIndex].curNum = lvlOver.startOverride;
                }
                // The override is marked done even when its index is out of range, so it is never
                // retried.
                lvlOverride[i].updated = 1;
            }
        }
    }

    /// <summary>
    /// Looks up numId in docxNumList and, on success, hands back that numbering's level array
    /// through levels, applies its overrides, records lastNumList and returns 1. It returns 0 and
    /// leaves levels unchanged when the id is missing or has no levels.
    /// </summary>
    internal static int rv(DocXFilter.DocxInfo docxInfo, int numId, ref DocXFilter.DocxLevel[] levels)
    {
        int i;
        for (i = 0; (i < docxInfo.docxNumList.Length); i = (i + 1))
        {
            // Only the first entry with this numId is considered; if it has no levels, 0 is
            // returned without checking later entries.
            if ((docxInfo.docxNumList[i].numId == numId))
            {
                DocXFilter.DocxAbstractNumbering docxAbstractNum = docxInfo.docxNumList[i].abstractNum;
                if ((docxAbstractNum != null) && (docxAbstractNum.levels != null))
                {
                    DocXFilter.DocxNumbering docxNum;
                    docxInfo.lastNumList = docxAbstractNum.abstractNumId;
                    DocXFilter.DocxLevel[] levelsPtr = 
                        docxInfo.docxNumList[i].abstractNum.levels;
                    // The caller receives the stored array itself, so changes made to curNum
                    // through it persist for later lookups.
                    levels = levelsPtr;
                    docxNum = docxInfo.docxNumList[i];
                    if ((docxNum.lvlOverride != null))
                    {
                        // Overrides are applied after levels is assigned, and they write into the
                        // same array the caller now holds.
                        ru(levelsPtr, docxNum.lvlOverride);
                    }
                    return 1;
                }
                return 0;
            }
        }
        return 0;
    }
}
