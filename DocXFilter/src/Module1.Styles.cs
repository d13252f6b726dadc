/*
 * Reads the package's style definitions into a singly linked list of style records on docxInfo,
 * then fills the document-wide paragraph and run defaults from docDefaults and from every style
 * flagged as default. Lookups by style id walk that list, so wa must have filled it before wb, wc,
 * we, wf or wg are used. The resolution methods recurse up each style's basedOn chain and apply
 * ancestors before the style's own properties. Paragraph and character styles also pull in their
 * linked counterpart. The remaining helpers turn table grid widths, indents and borders from twips
 * or eighths of a point into drawing values scaled by pageDPI and the section width scale factor.
 */
using System;
using System.Runtime.CompilerServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using DocumentFormat.OpenXml;


using DocumentFormat.OpenXml.Office2013.Word;
using DocXFilter;

	internal partial class Module1
	{
		/// <summary>
		/// Builds docxInfo.docxStyles from the styles part, then applies defaults onto
		/// docxPrgPrDefault and docxRunPrDefault; returns 1 whether or not a styles part exists.
		/// When a theme part is present, vx and vy run first, before any style is read.
		/// </summary>
		internal static int wa(DocXFilter.DocxInfo docxInfo)
		{
            // Counts only the Style children seen; the total is passed to InitParagraphProperties
            // when the default paragraph record is first created.
            int numStyles = 0;

            DocumentFormat.OpenXml.OpenXmlElement element;
            DocumentFormat.OpenXml.OpenXmlElement element2;
            DocumentFormat.OpenXml.OpenXmlElement element3;
            DocumentFormat.OpenXml.OpenXmlElement element4;
            // Either part may be absent; the null check on styleDefinitionsPart guards both the
            // style walk and the docDefaults step below.
            StyleDefinitionsPart styleDefinitionsPart = docxInfo.docPart.StyleDefinitionsPart;
            if (docxInfo.docPart.ThemePart != null)
            {
                Module1.vx(docxInfo);
                Module1.vy(docxInfo);
            }
            if ((styleDefinitionsPart != null) && ((StylesPart)styleDefinitionsPart).Styles.StylesPart != null)
            {
                element2 = ((StylesPart)styleDefinitionsPart).Styles.FirstChild;
                if (element2 != null)
                {
                    do
                    {
                        // Only Style children produce a record; docDefaults, latentStyles and any
                        // other children of the styles root are skipped here.
                        if(element2 is Style)
                        {
                            numStyles++;
                            Style style = (Style)element2;
                            // Append to the list: on an empty list the new node becomes both first
                            // and last, otherwise it is linked after last and last advances. Every
                            // attribute read below is written to docxStyles.last, so the node must
                            // exist before they are read.
                            if (docxInfo.docxStyles.first == null)
                            {
                                docxInfo.docxStyles.last = new DocXFilter.DocxStyle();
                                DocXFilter.DocxStyles tmp2 = docxInfo.docxStyles;
                                tmp2.first = tmp2.last;
                                docxInfo.docxStyles.last.next = null;
                            }
                            else
                            {
                                docxInfo.docxStyles.last.next = new DocXFilter.DocxStyle();
                                DocXFilter.DocxStyles tmp2 = docxInfo.docxStyles;
                                tmp2.last = tmp2.last.next;
                            }

                            if(style.StyleId != null)
                            {
                                docxInfo.docxStyles.last.styleId = style.StyleId.Value;
                            }

                            if (style.Default != null)
                            {
                                docxInfo.docxStyles.last.defaultStyle = OnOffValue.ToBoolean((OnOffValue)style.Default.Value);
                            }

                            if(style.Type != null)
                            {
                                docxInfo.docxStyles.last.styleType = style.Type.Value;
                            }

                            // Walks the style's direct children. For the property blocks, the
                            // first child is stored rather than the block itself, so later
                            // consumers (sp, sl, xd, xe, xg) receive the start of a sibling chain.
                            // An empty block stores null, which the later null checks skip.
                            element = style.FirstChild;
                            if (element != null)
                            {
                                do
                                {

                                    if (element is W.StyleName)
                                    {
                                        if (((W.StyleName)element).Val != null)
                                        {
                                            docxInfo.docxStyles.last.styleName = ((W.StyleName)element).Val.Value;
                                        }

                                    }
                                    else if (element is W.BasedOn)
                                    {
                                        if (((W.BasedOn)element).Val != null)
                                        {
                                            docxInfo.docxStyles.last.basedOn = ((W.BasedOn)element).Val.Value;
                                        }
                                    }
                                    else if (element is W.LinkedStyle)
                                    {
                                        if (((W.LinkedStyle)element).Val != null)
                                        {
                                            docxInfo.docxStyles.last.link = ((W.LinkedStyle)element).Val.Value;
                                        }

                                    }
                                    else if (element is W.StyleParagraphProperties)
                                    {
                                        docxInfo.docxStyles.last.pPrElement = ((W.StyleParagraphProperties)element).FirstChild;

                                    }
                                    else if (element is W.StyleRunProperties)
                                    {
                                        docxInfo.docxStyles.last.rPrElement = ((W.StyleRunProperties)element).FirstChild;

                                    }
                                    else if (element is W.StyleTableProperties)
                                    {
                                        docxInfo.docxStyles.last.tblPrElement = ((W.StyleTableProperties)element).FirstChild;

                                    }
                                    else if (element is W.StyleTableCellProperties)
                                    {
                                        docxInfo.docxStyles.last.tcPrElement = ((W.StyleTableCellProperties)element).FirstChild;

                                    }
                                    else if (element is W.TableStyleConditionalFormattingTableRowProperties)
                                    {
                                        docxInfo.docxStyles.last.trPrElement = ((W.TableStyleConditionalFormattingTableRowProperties)element).FirstChild;

                                    }
                                    else if (element is W.TableStyleProperties)
                                    {
                                        // Unlike the other blocks, the tblStylePr element itself
                                        // is handed to vz together with the current record.
                                        Module1.vz(docxInfo.docxStyles.last, element);

                                    }
                                    element = element.NextSibling();
                                }
                                while(element != null);
                            }
                        }
                        element2 = element2.NextSibling();
                    }
                    while (element2 != null);
                }

            }

            // Default records are created only when missing, so a second call keeps the existing
            // objects and applies the defaults onto them again.
            if (docxInfo.docxPrgPrDefault == null)
            {
                docxInfo.docxPrgPrDefault = new DocXFilter.DocxPrgPr();
                InitParagraphProperties(docxInfo.docxPrgPrDefault, numStyles);
            }
            DocXFilter.DocxPrgPr docxPrgPr = docxInfo.docxPrgPrDefault;
            if (docxInfo.docxRunPrDefault == null)
            {
                docxInfo.docxRunPrDefault = new DocXFilter.DocxRunPr();
                DocXFilter.DocxRunPr docxRunPr = docxInfo.docxRunPrDefault;
                InitRunProperties(docxRunPr);
            }
            DocXFilter.DocxRunPr docxRunPrDefault = docxInfo.docxRunPrDefault;
            // docDefaults are applied first and default-flagged styles afterwards, both onto the
            // same two default objects, so the order of these two steps decides which source is
            // applied last.
            if ((styleDefinitionsPart != null) && ((StylesPart)styleDefinitionsPart).Styles.DocDefaults != null)
            {
                if (((StylesPart)styleDefinitionsPart).Styles.DocDefaults.ParagraphPropertiesDefault != null)
                {
                    element4 = ((StylesPart)styleDefinitionsPart).Styles.DocDefaults.ParagraphPropertiesDefault.FirstChild;
                    Module1.sp(docxInfo, element4, docxPrgPr, null, 1);
                }

                if (((StylesPart)styleDefinitionsPart).Styles.DocDefaults.RunPropertiesDefault != null)
                {
                    element3 = ((StylesPart)styleDefinitionsPart).Styles.DocDefaults.RunPropertiesDefault.FirstChild;
                    Module1.sl(docxInfo, element3, docxRunPrDefault, 1);
                }
            }

            // Every style with defaultStyle set contributes its pPr and rPr, whatever its type, in
            // document order. For example, a default paragraph style and a default table style
            // would both be applied here.
            DocXFilter.DocxStyle style2 = docxInfo.docxStyles.first;

            if(style2 != null)
            { 
                do
                {
                    bool attributeValue = style2.defaultStyle;
                    if (true == attributeValue)
                    {
                        element = style2.pPrElement;
                        if (element != null)
                        {
                            Module1.sp(docxInfo, element, docxPrgPr, null, 1);
                        }

                        element2 = style2.rPrElement;
                        if (element2 != null)
                        {
                            Module1.sl(docxInfo, element2, docxRunPrDefault, 1);
                        }
                    }
                    style2 = style2.next;
                }
                while (style2 != null);
            }
            

            return 1;
		}

		/// <summary>
		/// Linear search of the style list by id with an ordinal string comparison. The first match
		/// in document order is returned, so if an id appears twice the later one is never found.
		/// Returns null for an empty list or when no id matches.
		/// </summary>
		internal static DocXFilter.DocxStyle wb(DocXFilter.DocxInfo docxInfo, string styleId)
		{
			DocXFilter.DocxStyle next = docxInfo.docxStyles.first;
			if (next != null)
			{
				do
				{
                    if (next.styleId.Equals(styleId))
                    {
                        DocXFilter.DocxStyle docxStyle = next;
                        return docxStyle;
                    }
					next = next.next;
				}
				while (next != null);
			}
			return null;
		}

		/// <summary>
		/// Returns the numId found in the numPr of the style named by numStyleLink. Returns -1 when
		/// the link is null, the style is not found, it has no paragraph properties, or no numId
		/// appears in them.
		/// </summary>
		internal static int wc(DocXFilter.DocxInfo docxInfo, string numStyleLink)
		{
			if (object.ReferenceEquals(numStyleLink, null))
			{
				return -1;
			}
			DocumentFormat.OpenXml.OpenXmlElement element;
			DocumentFormat.OpenXml.OpenXmlElement child;
			DocXFilter.DocxStyle docxStyle = Module1.wb(docxInfo, numStyleLink);
			if (docxStyle != null)
			{
				DocumentFormat.OpenXml.OpenXmlElement pPrElement = docxStyle.pPrElement;
				if (pPrElement != null)
				{
					// pPrElement is the first child of the style's pPr, so this walks the whole
					// pPr sibling chain looking for numPr.
					element = pPrElement;
					do
					{
						if (element is W.NumberingProperties)
						{
							child = element.FirstChild;
							if (child != null)
							{
								do
								{
									if (child is W.NumberingId)
									{
										// The first numId child found wins; later siblings are not
										// examined.
										return (int)((W.NonNegativeDecimalNumberType)child).Val;
									}
									child = child.NextSibling();
								}
								while (child != null);
							}
						}
						element = element.NextSibling();
					}
					while (element != null);
				}
			}
			return -1;
		}

		/// <summary>
		/// Applies one conditional table-style block. tblStylePrElement must be a direct child of a
		/// tblStylePr, because the block itself is reached through Parent and cast. With useLocal
		/// nonzero, every part goes into the new object that is returned. With zero, the parts go
		/// into the caller's docxTblPr, docxPrgPr and docxRunPr, and the returned object is left
		/// empty.
		/// </summary>
		internal static DocXFilter.DocxTableStylePropertites wd(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement tblStylePrElement, int useLocal, DocXFilter.DocxPrgPr docxPrgPr, DocXFilter.DocxRunPr docxRunPr, DocXFilter.DocxTblPr docxTblPr)
		{
			TableStyleProperties tableStyleProperties;
			DocumentFormat.OpenXml.OpenXmlElement firstChild;
			DocumentFormat.OpenXml.OpenXmlElement firstChild2;
			DocumentFormat.OpenXml.OpenXmlElement firstChild3;
			DocumentFormat.OpenXml.OpenXmlElement firstChild4;
			DocumentFormat.OpenXml.OpenXmlElement firstChild5;
			DocXFilter.DocxTableStylePropertites docxTableStylePropertites = new DocXFilter.DocxTableStylePropertites();
            tableStyleProperties = (TableStyleProperties) tblStylePrElement.Parent;

            // Fixed order: table, row, cell, paragraph, run. The row and cell properties are
            // written into the same table-properties record as the table properties.
            if (tableStyleProperties.TableStyleConditionalFormattingTableProperties != null)
            {
                firstChild = tableStyleProperties.TableStyleConditionalFormattingTableProperties.FirstChild;
                if (useLocal != 0)
                {
                    Module1.xd(docxInfo, firstChild, docxTableStylePropertites.tblPr, 0);
                }
                else
                {
                    Module1.xd(docxInfo, firstChild, docxTblPr, 0);
                }
            }

            if (tableStyleProperties.TableStyleConditionalFormattingTableRowProperties != null)
            {
                firstChild5 = tableStyleProperties.TableStyleConditionalFormattingTableRowProperties.FirstChild;
                if (useLocal != 0)
                {
                    Module1.xe(docxInfo, firstChild5, docxTableStylePropertites.tblPr);
                }
                else
                {
                    Module1.xe(docxInfo, firstChild5, docxTblPr);
                }
            }

            if (tableStyleProperties.TableStyleConditionalFormattingTableCellProperties != null)
            {
                firstChild4 = tableStyleProperties.TableStyleConditionalFormattingTableCellProperties.FirstChild;
                if (useLocal != 0)
                {
                    Module1.xg(docxInfo, firstChild4, docxTableStylePropertites.tblPr);
                }
                else
                {
                    Module1.xg(docxInfo, firstChild4, docxTblPr);
                }
            }

            if (tableStyleProperties.StyleParagraphProperties != null)
            {
                firstChild3 = tableStyleProperties.StyleParagraphProperties.FirstChild;
                if (useLocal != 0)
                {
                    Module1.sp(docxInfo, firstChild3, docxTableStylePropertites.pPr, null, 1);
                }
                else
                {
                    Module1.sp(docxInfo, firstChild3, docxPrgPr, null, 1);
                }
            }

            if (tableStyleProperties.RunPropertiesBaseStyle != null)
            {
                firstChild2 = tableStyleProperties.RunPropertiesBaseStyle.FirstChild;
                if (useLocal != 0)
                {
                    Module1.sl(docxInfo, firstChild2, docxTableStylePropertites.rPr, 1);
                }
                else
                {
                    Module1.sl(docxInfo, firstChild2, docxRunPr, 1);
                }
            }
            return docxTableStylePropertites;
		}

		/// <summary>
		/// Resolves a table style into the given targets. The basedOn parent is applied first, by
		/// recursion, but only when both styles have the same styleType, so ancestors are written
		/// before the style's own values. For example, a table style based on TableNormal applies
		/// TableNormal's tblPr, pPr and rPr, then its own. A null target skips that category at
		/// every level.
		/// </summary>
		internal static int we(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxStyle docxStyle, DocXFilter.DocxTblPr docxTblPr, DocXFilter.DocxPrgPr docxPrgPr, DocXFilter.DocxRunPr docxRunPr)
		{

			string basedOn;
			DocXFilter.DocxStyle docxStyle2;
			DocumentFormat.OpenXml.OpenXmlElement pPrElement;
			DocumentFormat.OpenXml.OpenXmlElement tblPrElement;
			DocumentFormat.OpenXml.OpenXmlElement trPrElement;
			DocumentFormat.OpenXml.OpenXmlElement tcPrElement;
			DocumentFormat.OpenXml.OpenXmlElement rPrElement;
			DocXFilter.DocxTableStylePropertitesList tblStylePrElement;

			basedOn = docxStyle.basedOn;
			if (!object.ReferenceEquals(basedOn, null))
			{
				docxStyle2 = Module1.wb(docxInfo, basedOn);
				if (docxStyle2 != null && object.Equals(docxStyle.styleType, docxStyle2.styleType))
				{
					Module1.we(docxInfo, docxStyle2, docxTblPr, docxPrgPr, docxRunPr);
				}
			}
			
			 tblPrElement  = docxStyle.tblPrElement;
			if (tblPrElement != null && !object.ReferenceEquals(docxTblPr, null))
			{
				Module1.xd(docxInfo, tblPrElement, docxTblPr, 0);
			}

			trPrElement = docxStyle.trPrElement;
			if (trPrElement != null && !object.ReferenceEquals(docxTblPr, null))
			{
				Module1.xe(docxInfo, trPrElement, docxTblPr);
			}

			tcPrElement = docxStyle.tcPrElement;
			if (tcPrElement != null && !object.ReferenceEquals(docxTblPr, null))
			{
				Module1.xg(docxInfo, tcPrElement, docxTblPr);
			}

			pPrElement = docxStyle.pPrElement;
			if (pPrElement != null && !object.ReferenceEquals(docxPrgPr, null))
			{
				Module1.sp(docxInfo, pPrElement, docxPrgPr, null, 1);
			}

			rPrElement = docxStyle.rPrElement;
			if (rPrElement != null && !object.ReferenceEquals(docxRunPr, null))
			{
				Module1.sl(docxInfo, rPrElement, docxRunPr, 1);
			}
			
			 // The conditional-format list is assigned by reference rather than merged. Because
			 // the ancestor runs first, the most derived style that has a list ends up as the one
			 // stored.
			 tblStylePrElement = docxStyle.tblStylePrElement;
			if (tblStylePrElement != null && !object.ReferenceEquals(docxTblPr, null))
			{
				docxTblPr.tblStylePr = tblStylePrElement;
			}
			return 1;
		}

		/// <summary>
		/// Resolves a paragraph style. The chain is: basedOn ancestors of the same type, then the
		/// linked character style's run properties, then this style's own pPr and rPr. Ancestors
		/// are called with linkedStyle null so they may follow their own links. A null docxPrgPr
		/// makes this apply only run properties, which is how wg calls it.
		/// </summary>
		internal static int wf(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxStyle docxStyle, string linkedStyle, DocXFilter.DocxPrgPr docxPrgPr, DocXFilter.DocxRunPr docxRunPr)
		{
			string basedOn;
			DocXFilter.DocxStyle docxStyle3;
			string link;
			DocXFilter.DocxStyle docxStyle4;
			DocumentFormat.OpenXml.OpenXmlElement pPrElement;
			DocumentFormat.OpenXml.OpenXmlElement rPrElement;
			basedOn = docxStyle.basedOn;
			if (!object.ReferenceEquals(basedOn, null))
			{
				docxStyle3 = Module1.wb(docxInfo, basedOn);
				if (docxStyle3 != null && object.Equals(docxStyle.styleType, docxStyle3.styleType))
				{
					Module1.wf(docxInfo, docxStyle3, null, docxPrgPr, docxRunPr);
				}
			}
			link = docxStyle.link;
			// linkedStyle names the style that led here, so the link is not followed back to it.
			// Example: Heading1 linked to Heading1Char calls wg(Heading1Char, "Heading1"); inside
			// wg, Heading1Char's link equals "Heading1", so wf is not re-entered.
			if (!object.ReferenceEquals(link, null) && link.Equals(linkedStyle) == false)
			{
				docxStyle4 = Module1.wb(docxInfo, link);
				// Only a linked style of Character type is followed; a link to any other type is
				// ignored.
				if (docxStyle4 != null && object.Equals(StyleValues.Character, docxStyle4.styleType))
				{
					Module1.wg(docxInfo, docxStyle4, docxStyle.styleId, docxRunPr);
				}
			}
			pPrElement = docxStyle.pPrElement;
			if (pPrElement != null && !object.ReferenceEquals(docxPrgPr, null))
			{
				Module1.sp(docxInfo, pPrElement, docxPrgPr, null, 1);
			}
			rPrElement = docxStyle.rPrElement;
			if (rPrElement != null && !object.ReferenceEquals(docxRunPr, null))
			{
				Module1.sl(docxInfo, rPrElement, docxRunPr, 1);
			}
			return 1;
		}

		/// <summary>
		/// Mirror of wf for character styles, and it only ever touches run properties. It applies
		/// same-type basedOn ancestors, then a linked Paragraph style through wf with no paragraph
		/// target, then its own rPr. Passing this styleId stops wf from following the link back
		/// here.
		/// </summary>
		internal static int wg(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxStyle docxStyle, string linkedStyle, DocXFilter.DocxRunPr docxRunPr)
		{
			string basedOn;
			DocXFilter.DocxStyle docxStyle3;
			string link;
			DocXFilter.DocxStyle docxStyle4;
			DocumentFormat.OpenXml.OpenXmlElement rPrElement;
			basedOn = docxStyle.basedOn;
			if (!object.ReferenceEquals(basedOn, null))
			{
				docxStyle3 = Module1.wb(docxInfo, basedOn);
				if (docxStyle3 != null && object.Equals(docxStyle.styleType, docxStyle3.styleType))
				{
					Module1.wg(docxInfo, docxStyle3, null, docxRunPr);
				}
			}
			link = docxStyle.link;
			if (!object.ReferenceEquals(link, null) && link.Equals(linkedStyle) == false)
			{
				docxStyle4 = Module1.wb(docxInfo, link);
				if (docxStyle4 != null && object.Equals(StyleValues.Paragraph, docxStyle4.styleType))
				{
					Module1.wf(docxInfo, docxStyle4, docxStyle.styleId, null, docxRunPr);
				}
			}
			rPrElement = docxStyle.rPrElement;
			if (rPrElement != null && !object.ReferenceEquals(docxRunPr, null))
			{
				Module1.sl(docxInfo, rPrElement, docxRunPr, 1);
			}
			return 1;
		}

        /// <summary>
        /// Returns the table that owns the given cell.
        /// </summary>
        internal static unsafe GraphicsTable* wn(GraphicsCell* graphicsCell)
        {
            return graphicsCell->parentTable;
        }

        /// <summary>
        /// Marks a cell as visited. Returns 1 on the first visit and 0 when visited already equals
        /// 1; any other stored value counts as not yet visited.
        /// </summary>
        internal static unsafe int wo(GraphicsCell* graphicsCell)
        {
            if (1 == graphicsCell->visited)
            {
                return 0;
            }
            graphicsCell->visited = 1;
            return 1;
        }

        /// <summary>
        /// Maps a Word border style to an integer code. Nil and None give 5, Dotted and
        /// BasicBlackDots give 2, Dashed and BasicBlackDashes give 1, DotDash gives 3, DotDotDash
        /// gives 4, and every other style (Single, Double and the rest) gives 0.
        /// </summary>
        internal static uint ws(DocumentFormat.OpenXml.Wordprocessing.BorderValues tblBorderValue)
        {
            uint type;
            switch (tblBorderValue)
            {
            case BorderValues.Nil:
            case BorderValues.None:
                type = 5;
                break;
            case BorderValues.Dotted:
            case BorderValues.BasicBlackDots:
                type = 2;
                break;
            case BorderValues.Dashed:
            case BorderValues.BasicBlackDashes:
                type = 1;
                break;
            case BorderValues.DotDash:
                type = 3;
                break;
            case BorderValues.DotDotDash:
                type = 4;
                break;
            default:
                type = 0;
                break;
            }
            return type;
        }

        /// <summary>
        /// Copies a border into the drawing structure only when it exists, has a nonzero size and
        /// is not Nil; otherwise the target is left as it was. None passes this test and is encoded
        /// as 5 by ws.
        /// </summary>
        internal static unsafe void wt(TableBorderAttritbutes* pDrawTableBorder, DocXFilter.DocxTableBorderValues pDocxTableBorder)
        {
            int width = 0;
            bool haveBorder = pDocxTableBorder.haveBorder;
            if (haveBorder && (pDocxTableBorder.size != 0) && (pDocxTableBorder.value != BorderValues.Nil))
            {
                pDrawTableBorder->haveBorder = (int)Convert.ToUInt32(haveBorder);
                pDrawTableBorder->color = pDocxTableBorder.color;
                pDrawTableBorder->space = pDocxTableBorder.space;
                // Size is in eighths of a point. Integer division gives whole points with a floor
                // of 1: size 4 gives 1, size 12 gives 1, size 24 gives 3.
                int size = pDocxTableBorder.size;
                if (size < 8)
                {
                    width = 1;
                }
                else
                {
                    width = size / 8;
                }
                pDrawTableBorder->width = width;
                pDrawTableBorder->type = (int)Module1.ws(pDocxTableBorder.value);
            }
        }

		

        /// <summary>
        /// Fills drawing table properties from the resolved table record and the height record.
        /// Margins and height start at zero, and layout and alignment get fixed codes.
        /// </summary>
        internal static unsafe void wu(DocXFilter.DocxInfo docxInfo, global::TableProperties* pDrawTblPr, DocXFilter.DocxTblPr docxTblPr, DocXFilter.DocxTableHeight docxTableHeight)
        {
            pDrawTblPr->indent = docxTblPr.tableIndent;
            pDrawTblPr->leftMargin = 0;
            pDrawTblPr->rightMargin = 0;
            // xPrgPos is set to the table's start position before nl is called with the table
            // width, and it stays changed after this returns.
            docxInfo.controls.xPrgPos = docxTableHeight.xTableStartPos;
            DocXFilter.DocxPrgPr docxPrgPr = docxInfo.docxPrgPr;
            pDrawTblPr->width = Module1.nl(docxInfo, docxPrgPr, docxTableHeight.tableWidth, docxTableHeight.tableWidth, 0.0, 0.0, 1, (int)Convert.ToUInt32(docxPrgPr.textDirection));
            pDrawTblPr->yPos = docxInfo.controls.yStartPos;
            pDrawTblPr->layoutType = 3;
            pDrawTblPr->alignType = 5;
            pDrawTblPr->textDirection = (int)Convert.ToUInt32(docxInfo.docxPrgPr.textDirection);
            pDrawTblPr->height = 0.0;
        }

        /// <summary>
        /// Copies all twelve conditional-format flags one by one from source to destination; the
        /// two objects stay separate.
        /// </summary>
        internal static void ww(DocXFilter.DocxConditionalFormatStyle dstCnfStyle, DocXFilter.DocxConditionalFormatStyle srcCnfStyle)
		{
			dstCnfStyle.band1Horz = srcCnfStyle.band1Horz;
			dstCnfStyle.band1Vert = srcCnfStyle.band1Vert;
			dstCnfStyle.band2Horz = srcCnfStyle.band2Horz;
			dstCnfStyle.band2Vert = srcCnfStyle.band2Vert;
			dstCnfStyle.firstCol = srcCnfStyle.firstCol;
			dstCnfStyle.firstRow = srcCnfStyle.firstRow;
			dstCnfStyle.lastCol = srcCnfStyle.lastCol;
			dstCnfStyle.lastRow = srcCnfStyle.lastRow;
			dstCnfStyle.neCell = srcCnfStyle.neCell;
			dstCnfStyle.nwCell = srcCnfStyle.nwCell;
			dstCnfStyle.seCell = srcCnfStyle.seCell;
			dstCnfStyle.swCell = srcCnfStyle.swCell;
		}

		/// <summary>
		/// Reads tblGrid column widths into docxTblPr.gridColumn and sets gridColumnCount; returns
		/// 1. Columns beyond the array length are ignored, and non-gridCol children are skipped. An
		/// empty width string counts as 0.
		/// </summary>
		internal static int wx(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxTblPr docxTblPr)
		{
			int columnCount;
			DocumentFormat.OpenXml.OpenXmlElement firstChild;
			DocXFilter.WrapSquare wrapSquare;
			int i;
			int j;
			string value;
			int twips;
			columnCount = 0;
			firstChild = ((TableGrid)element).FirstChild;
			if (firstChild != null)
			{				
				do
				{
					if (firstChild is GridColumn && columnCount < docxTblPr.gridColumn.Length)
					{
						value = ((GridColumn)firstChild).Width.Value;
						if (value.Length < 1)
						{
							twips = 0;
						}
						else
						{
							double widthValue = System.Convert.ToDouble( value);
							twips = System.Convert.ToInt32(widthValue);
						}
						// Twips to drawing units: scale * DPI * twips / 1440, truncated to int.
						// For example, 2880 twips at 96 DPI with scale 1 gives 192.
						docxTblPr.gridColumn[columnCount] = (int)((double)docxInfo.curSectPr.widthScaleFactor * ((double)docxInfo.pageDPI * ((double)twips / 1440.0)));
						columnCount = columnCount + 1;
					}
					firstChild = firstChild.NextSibling();
				}
                while (firstChild != null);
            }
			docxTblPr.gridColumnCount = columnCount;
            wrapSquare = docxInfo.wrapSquare;

            // When square wrapping fixes an x position, each column is narrowed by the same amount
            // so that indent plus total width equals xPos. For example, with indent 0, columns 100
            // and 100, and xPos 150, shift is (0 + 200 - 150) / 2 = 25, giving 75 and 75.
            if (wrapSquare.bSqueWrapXpos == 1)
            {
                double totalWidth = 0.0;
                i = 0;
                int gridColumnCount = columnCount;
                if (0 < gridColumnCount)
                {
                    double[] gridColumn = docxTblPr.gridColumn;
                    int gridColumnCount2 = docxTblPr.gridColumnCount;
                    do
                    {
                        totalWidth = gridColumn[i] + totalWidth;
                        i = i + 1;
                    }
                    while (i < gridColumnCount2);
                }
                // A negative shift widens the columns instead. With no columns, neither loop runs,
                // so the quotient is never used.
                double shift = (docxTblPr.tableIndent + totalWidth - wrapSquare.xPos) / (double)columnCount;
                j = 0;
                if (0 < gridColumnCount)
                {
                    double[] gridColumn2 = docxTblPr.gridColumn;
                    do
                    {
                        gridColumn2[j] = gridColumn2[j] - shift;
                        j = j + 1;
                    }
                    while (j < docxTblPr.gridColumnCount);
                }
            }
            return 1;
		}

		/// <summary>
		/// Reads tblInd into docxTblPr.tableIndent and returns 1. A missing type counts as dxa and
		/// a missing width as 0. Only dxa is converted; pct, auto and nil all give 0. For example,
		/// 720 twips at 96 DPI with scale 1 gives 48.0, which, unlike the grid widths, is not
		/// truncated.
		/// </summary>
		internal static int wz(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxTblPr docxTblPr)
		{
			DocumentFormat.OpenXml.Wordprocessing.TableIndentation tableIndentation;
			double tableIndent;
			DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues type = TableWidthUnitValues.Dxa;
			int width = 0;
			tableIndentation = (DocumentFormat.OpenXml.Wordprocessing.TableIndentation)element;
			if (tableIndentation.Type != null)
			{
				type = tableIndentation.Type.Value;
			}
			if (tableIndentation.Width != null)
			{
				width = tableIndentation.Width;
			}
			switch (type)
			{
			case DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa:
				tableIndent = docxInfo.curSectPr.widthScaleFactor * (docxInfo.pageDPI * (width / 1440.0));
				break;
			default:
				tableIndent = 0.0;
				break;
			}
			docxTblPr.tableIndent = tableIndent;
			return 1;
		}
	}
