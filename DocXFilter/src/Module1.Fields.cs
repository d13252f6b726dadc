/*
 * Reads WordprocessingML elements and copies their values into the DocXFilter state carried by
 * docxInfo, its paragraph and run property objects and the per-paragraph shape records. Each
 * walker takes the first element of a sibling list and follows NextSibling until null, so callers
 * pass a first child rather than a container. Elements that hold nested lists are handed to other
 * Module1 routines or back into the same walker. Field codes for DATE, PAGE and NUMPAGES become
 * display text using the current section's numbering state. A paragraph's border rectangle is
 * turned into up to four line segments sent to the drawing engine.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using D = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using System.Drawing.Imaging;

partial class Module1
{
// ========================================================
// procedure sp
// ========================================================
internal static unsafe int sp(
	DocXFilter.DocxInfo docxInfo, 
	OpenXmlElement element, 
	DocXFilter.DocxPrgPr docxPrs,
	DocXFilter.DocxRunPr styleRunPr, 
	int fromStyle)
{
	// A null element skips the loop, but the keep-lines bookkeeping after it still runs. Element
	// types not matched by any branch are passed over unchanged.
	if (element != null)
	{
		do
		{
			if (element is FrameProperties)
			{
				sb(docxInfo, element, docxPrs);
			}
			else if (element is ParagraphMarkRunProperties)
			{
				OpenXmlElement pMarkRunPr = ((ParagraphMarkRunProperties)element).GetFirstChild<OpenXmlElement>();
				sl(docxInfo, pMarkRunPr, docxInfo.docxRunPr, fromStyle);
			}
			else if (element is Tabs)
			{
				OpenXmlElement child = ((Tabs)element).GetFirstChild<OpenXmlElement>();
				se(docxInfo, child, docxPrs);
			}
			else if (element is Indentation)
			{
				sf(docxInfo, element, docxPrs);
			}
			else if (element is Justification)
			{
				if (((Justification)element).Val != null)
				{
					docxPrs.justification = ((Justification)element).Val.Value;
				}
			}
			else if (element is SpacingBetweenLines)
			{
				sg(docxInfo, element, docxPrs);
			}
			else if (element is ContextualSpacing)
			{
				sh(docxInfo, element, docxPrs);
			}
			else if (element is TextAlignment)
			{
				if (((TextAlignment)element).Val != null)
				{
					docxPrs.textAlignment = ((TextAlignment)element).Val.Value;
				}
			}
			else if (element is ParagraphStyleId)
			{
				string pStyle = ((ParagraphStyleId)element).Val.Value;
				docxPrs.pStyle = pStyle;

				// Without a caller-supplied styleRunPr, the style's run properties are resolved
				// straight into docxInfo.docxRunPr. Otherwise they are gathered in styleRunPr,
				// which is then passed with docxInfo.docxRunPr to CopyRunProperties.
				if (styleRunPr == null)
				{
					wh(docxInfo, pStyle, null, docxPrs, docxInfo.docxRunPr);
				}
				else
				{
					wh(docxInfo, pStyle, null, docxPrs, styleRunPr);
					CopyRunProperties(docxInfo.docxRunPr, styleRunPr);
				}
			}
			else if (element is NumberingProperties)
			{
				rz(docxInfo, element);
			}
			else if (element is ConditionalFormatStyle)
			{
				sj(docxInfo, element, docxPrs.cnfStyle);
			}
			else if (element is SectionProperties)
            {
				DocXFilter.DocxSectPr sectPr;
	
				// A section break inside paragraph properties replaces the head of sectPrList with
				// a fresh object, which vk fills. The getNextSectPr flag is left for later code to
				// act on.
				docxInfo.sectPrList.first = new DocXFilter.DocxSectPr();
				sectPr = docxInfo.sectPrList.first;
				vk(docxInfo, (SectionProperties)element, sectPr, 0);
				docxInfo.flags.getNextSectPr = true;
			}
			else if (un(element))
			{
				OpenXmlElement child = ((ParagraphPropertiesBaseStyle)element).GetFirstChild<OpenXmlElement>();
				// The nested walk passes null for styleRunPr, so a ParagraphStyleId met inside it
				// resolves run properties into docxInfo.docxRunPr.
				sp(docxInfo, child, docxPrs, null, fromStyle);                         
			}
			else if (ok(element))
			{
				sn(docxInfo, element, docxPrs.prgBorders);
			}
			else if (uo(element))
			{
				// This is an on/off property in which a missing value counts as on, so a bare
				// element sets textDirection to true.
				if (((BiDi)element).Val != null)
				{
					docxPrs.textDirection = ((BiDi)element).Val.Value;
				}
				else
				{
					docxPrs.textDirection = true;
				}
			}
			else if (up(element))
            {
				si(docxInfo, element, docxPrs);
			}
			else if (ul(element))
			{
				so(docxInfo, element, docxPrs);
			}
			else if (uq(element))
			{
				// skip
			}
			else if (ur(element))
			{
				// skip
			}
			else if (us(element))      // KeepNext
			{
				// bTempFlag marks that this paragraph carried KeepNext. Outside a table keep-next
				// group, the start point is recorded only when no chain is open yet: parent count,
				// previous child, line count, zeroed counter and height, and bFirstTime. Later
				// consecutive KeepNext paragraphs only keep bKeepNextFlag set, so the recorded
				// start stays at the first paragraph of the chain.
				docxInfo.keepNext.bTempFlag = 1;	

				if (docxInfo.keepNext.bKeepNextTableFlag == 0)
				{
					if (docxInfo.keepNext.bKeepNextFlag == 0)
					{
						docxInfo.keepNext.nKeepNextParent = docxInfo.parentElementsCount;
						docxInfo.keepNext.nKeepNextCounter = 0;
						docxInfo.keepNext.dKeepNextPrgsHeight = 0;
						docxInfo.keepNext.nKeepNextPrevChild = docxInfo.prevChildElementCount; 
                        docxInfo.keepNext.nKeepNextPrevLine = docxInfo.docxPrgLinePr.linesCount;
						docxInfo.keepNext.bFirstTime = 1;
					}
                    docxInfo.keepNext.bKeepNextFlag = 1;
				}
				
			}
            else if (ut(element))     //KeepLines
            {
               // The persistent flag drives layout, and the temp flag records that this call saw
               // KeepLines. Both are checked after the loop.
               docxInfo.docxPrgLinePr.bKeepLines = 1;
               docxInfo.docxPrgLinePr.bKeepLinesTemp = 1;
            }
			element = element.NextSibling();
		}
		while (element != null);
	}
	// If this call saw no KeepLines, a bKeepLines value left over from an earlier paragraph is
	// cleared, so keep-lines holds only for paragraphs that declare it. The temp flag is then
	// reset for the next call.
	if ((0 == docxInfo.docxPrgLinePr.bKeepLinesTemp) && (1 == docxInfo.docxPrgLinePr.bKeepLines))
    {
       docxInfo.docxPrgLinePr.bKeepLines = 0;
    }
	docxInfo.docxPrgLinePr.bKeepLinesTemp = 0;
	return 1;
}


#region Fields
// ====================================================================================================
// Function sr
// ====================================================================================================
internal static bool sr(string fldValue, string fldType)
{
	// The text is split on spaces with empty entries dropped, so " PAGE  \* roman " gives ["PAGE",
	// "\*", "roman"]. Text that is empty or only spaces yields no tokens and returns false.
	String[] arrayOfStrings = fldValue.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

	if (arrayOfStrings.Length == 0)
	{
		return false;
	}
	// With fldType given, only an exact, case-sensitive match of the first token counts. Without
	// it, the first token must be one of the five listed field names.
	if (fldType != null)
	{
		if (arrayOfStrings[0].Equals(fldType))
		{
			return true;
		}
		return false;
	}
	else if (arrayOfStrings[0].Equals("DATE") ||
		     arrayOfStrings[0].Equals("PAGE") ||
			 arrayOfStrings[0].Equals("FORMCHECKBOX") ||
			 arrayOfStrings[0].Equals("NUMPAGES") ||
			 arrayOfStrings[0].Equals("FORMDROPDOWN"))
	{
		return true;
	}
	return false;
}


// ====================================================================================================
// Function st
// ====================================================================================================
internal static NumberFormatValues st(String[] arrayOfStrings, NumberFormatValues defFormat)
{
	// equalFormat flips on every "\*" token, and only tokens after an odd number of switches are
	// examined. For ["PAGE", "\*", "roman", "\*", "ROMAN"], "roman" sets LowerRoman, the second
	// "\*" switches examination off, and "ROMAN" is ignored. Other words, such as "MERGEFORMAT",
	// leave the format as it was.
	int equalFormat = 0;
	NumberFormatValues format = defFormat;

	for (var k = 0; k < arrayOfStrings.Length; k++)
	{
		if (arrayOfStrings[k] == "\\*")
		{
			if (equalFormat == 0)
			{
				equalFormat = 1;
			}
			else
			{
				equalFormat = 0;
			}
		}
		else if (equalFormat == 1)
		{
			if (arrayOfStrings[k] == "roman")
			{
				format = NumberFormatValues.LowerRoman;
			}
			else if (arrayOfStrings[k] == "ROMAN")
			{
				format = NumberFormatValues.UpperRoman;
			}
		}
	}
	// Only roman and ROMAN are recognised, so any other switch returns defFormat.
	return format;
}



// ====================================================================================================
// Function su
// ====================================================================================================
internal static String su(DocXFilter.DocxInfo docxInfo, String fldText)
{
	String value = fldText;
	int val;
	// At least one non-space token is expected, because index 0 is read without a length check. sr
	// returns false for input that has none.
	String[] arrayOfStrings = fldText.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

	if (arrayOfStrings[0] == "DATE")
	{
		value = ss(fldText);
	}
	else if (arrayOfStrings[0] == "PAGE" || arrayOfStrings[0] == "NUMPAGES")
	{
		// The page value is offset from the section's first page, for example numberStart 1,
		// secFirstPageNum 5 and curPageNum 7 give 1 + (1 - 5) + 7 = 4.
		val = docxInfo.curSectPr.numberStart + (1 - docxInfo.secFirstPageNum) + docxInfo.curPageNum;
		if (arrayOfStrings[0] == "NUMPAGES")
		{
			// NUMPAGES takes the document total instead but still goes through the same format
			// switch below.
			val = docxInfo.totalPages;
		}
		// The section's numberFormat is the default, and a "\*" switch can override it only with a
		// roman form. The letter cases are therefore reached only through the section format, and
		// every other format prints decimal digits.
		switch (st(arrayOfStrings, docxInfo.curSectPr.numberFormat))
		{
			case NumberFormatValues.UpperRoman:
				value = le(val, true);
				break;
			case NumberFormatValues.LowerRoman:
				value = le(val, false);
				break;
			case NumberFormatValues.UpperLetter:
				value = ToAlphabeticNumber(val, true);
				break;
			case NumberFormatValues.LowerLetter:
				value = ToAlphabeticNumber(val, false);
				break;
			default:
				value = Convert.ToString(val);
				break;
		}
	}
	// Field codes other than DATE, PAGE and NUMPAGES come back as the unchanged input text.
	return value;
}

#endregion


// ====================================================================================================
// Function sx
// ====================================================================================================
internal static int sx(DocXFilter.DocxInfo docxInfo, OpenXmlElement element)
{
	if (element != null)
	{
		do
		{
			// Only RunProperties siblings are used. Their children go to sl with the shared
			// docxInfo.docxRunPr and fromStyle 0, so other siblings are skipped.
			if (element is RunProperties)
			{
				OpenXmlElement child = element.GetFirstChild<OpenXmlElement>();
				sl(docxInfo, child, docxInfo.docxRunPr, 0);
			}
			element = element.NextSibling();
		}
		while (element != null);
	}
	return 1;
}

// ====================================================================================================
// Function sy
// ====================================================================================================
internal static int sy(DocXFilter.DocxInfo docxInfo, OpenXmlElement element)
{
	if (element != null)
	{
		do
		{
			// Same handling as sx: only RunProperties children are forwarded to sl into
			// docxInfo.docxRunPr.
			if (element is RunProperties)
			{
				OpenXmlElement child = element.GetFirstChild<OpenXmlElement>();
				sl(docxInfo, child, docxInfo.docxRunPr, 0);
			}
			element = element.NextSibling();
		}
		while (element != null);
	}
	return 1;
}


// ====================================================================================================
// Function sz
// ====================================================================================================
internal static int sz(
	DocXFilter.DocxInfo docxInfo,
	OpenXmlElement element, 
	DocXFilter.DocxPrgShapes docxPrgShapes, 
	bool isParent,           // MarshalAs(UnmanagedType.U1)
	bool isParentfirst,      // MarshalAs(UnmanagedType.U1)
	int sdtNum, 
	int childFirst, 
	int childLast)
{
	if (element != null)
	{
		do
		{
			if (element is SdtProperties)
			{
				OpenXmlElement child = ((SdtProperties)element).GetFirstChild<OpenXmlElement>();
				sx(docxInfo, child);
			}
			else if (element is SdtEndCharProperties)
			{
				OpenXmlElement child = ((SdtEndCharProperties)element).GetFirstChild<OpenXmlElement>();
				sy(docxInfo, child);
			}

			else if (element is SdtContentBlock)
			{
				OpenXmlElement child = ((SdtContentBlock)element).GetFirstChild<OpenXmlElement>();
				// A childLast of -1 means the whole content list. Once replaced by the child
				// count, the new value stays for any later content sibling in this loop.
				if (childLast == -1)
				{
					childLast = ((SdtContentBlock)element).ChildElements.Count;
				}

				sw(docxInfo, child, null, docxPrgShapes, isParent, isParentfirst, childFirst, childLast);

				// Only block content moves the layout cursor afterwards, adding sdtLastSpaceAfter
				// to controls.yPos while loading. Run content below makes no such adjustment.
				if (docxInfo.flags.isLoad)
                {
					docxInfo.controls.yPos = docxInfo.controls.yPos + docxInfo.sdtLastSpaceAfter;
				}
			}

			else if (element is SdtContentRun)
			{
				OpenXmlElement child = ((SdtContentRun)element).GetFirstChild<OpenXmlElement>();
				if (childLast == -1)
				{
					childLast = ((SdtContentRun)element).ChildElements.Count;
				}
				sw(docxInfo, child, null, docxPrgShapes, isParent, isParentfirst, childFirst, childLast);
			}


			element = element.NextSibling();
		}
		while (element != null);
	}
	return 1;
}

// ====================================================================================================
// Function tb
// ====================================================================================================
internal static int tb(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxFieldChar docxFieldChar)
{
	// The walk starts at the first child of the given element, so element itself must be non-null.
	element = element.GetFirstChild<OpenXmlElement>();
	if (element != null)
	{
		do
		{
			if (element is FormFieldName)
			{
				docxFieldChar.ffData.name = ((FormFieldName)element).Val.ToString();
			}
			else if (element is CheckBox)
			{
				OpenXmlElement child = ((CheckBox)element).GetFirstChild<OpenXmlElement>();
				if (child != null)
				{
					do
                    {
						if (child is FormFieldSize)
						{
							if (((FormFieldSize)child).Val != null)
							{
								String fontSize = ((FormFieldSize)child).Val.Value;
								int res;

								// An empty size string gives 0. Otherwise the text is parsed as a
								// double using the current culture and rounded by Convert.ToInt32,
								// which rounds halves to even, so "20.5" becomes 20 and "21.5"
								// becomes 22.
								if (fontSize.Length < 1)
								{
									res = 0;
								}
								else
								{
									double tmpSize = Convert.ToDouble(fontSize);
									res = Convert.ToInt32(tmpSize);
								}
								docxFieldChar.ffData.size = res;
							}
						}
						else if (child is DefaultCheckBoxFormFieldState)
						{
							if (((DefaultCheckBoxFormFieldState)child).Val != null)
							{
								// Default state and Checked both write the same field, so
								// whichever comes later in the list wins. A Checked element
								// without a value means checked.
								docxFieldChar.ffData.@checked = ((DefaultCheckBoxFormFieldState)child).Val.Value;
							}
						}
						else if (child is Checked)
						{
							if (((Checked)child).Val != null)
							{
								docxFieldChar.ffData.@checked = ((Checked)child).Val.Value;
							}
							else
							{
								docxFieldChar.ffData.@checked = true;
							}
						}

						child = child.NextSibling();
					}
					while (child != null);
				}
			}
			else if (element is DropDownListFormField)
			{
				OpenXmlElement child = ((DropDownListFormField)element).GetFirstChild<OpenXmlElement>();
				// valNum starts at 0, so the first entry is taken when no selection element
				// appears. An entry is matched against the selection value read so far, so with
				// selection 2 and entries A, B, C the result is C.
				int valNum = 0;
				int num = 0;

				if (child != null)
				{
					do
                    {
						if (child is DropDownListSelection)
						{
							valNum = ((DropDownListSelection)child).Val.Value; 
						}
						else if (child is ListEntryFormField)
						{
							if (num == valNum)
							{
								docxFieldChar.ffData.DropListText = ((ListEntryFormField)child).Val.Value;
							}
							num++;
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
	return 1;
}



// ====================================================================================================
// Function td
// ====================================================================================================
internal static int td(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxPrgShapes docxPrgShapes)
{
	if (element != null)
	{
		do
		{
			// Only the Fallback branch of alternate content is read. For each Picture inside it,
			// the Picture's first child and child count are passed to qp.
			if (element is AlternateContentFallback)
			{
				OpenXmlElement child = ((AlternateContentFallback)element).GetFirstChild<OpenXmlElement>(); 
				if (child != null)
				{
					do
                    {
						if (child is Picture)
						{
							Picture pict = (Picture)child;
							OpenXmlElement firstchild = pict.GetFirstChild<OpenXmlElement>();
							// xml -> docxPrg -> ...
							qp(docxInfo, firstchild, docxPrgShapes, false, 0, pict.ChildElements.Count);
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
	return 1;
}


// ====================================================================================================
// Procedure tf
// ====================================================================================================
internal static void tf(DocXFilter.DocxInfo docxInfo, Hyperlink hyperlink, DocXFilter.DocxPrgShapes docxPrgShapes, bool useHyperlink)
{
	if (docxPrgShapes != null)
	{
		// Earlier hyperlink state is cleared first so that a previous run's target or anchor does
		// not carry over when useHyperlink is false or nothing resolves.
		docxPrgShapes.useHyperlink = false;
		docxPrgShapes.hyperlink.target = "";
		docxPrgShapes.hyperlink.anchor = "";

		if (useHyperlink)
		{
			if (hyperlink.Id != null && hyperlink.Id.Value != null)
			{
				string id = hyperlink.Id.Value;
				var relation = docxInfo.docPart.GetReferenceRelationship(id);
				// An external target comes from the part relationship named by the Id, and only
				// absolute URIs are accepted.
				if (relation != null && relation.Uri != null && relation.Uri.IsAbsoluteUri && (relation.Uri.AbsoluteUri != null))
				{					
					docxPrgShapes.useHyperlink = useHyperlink;
					docxPrgShapes.hyperlink.target = relation.Uri.AbsoluteUri;
				}
			}
			// An anchor turns the hyperlink on independently of the Id, so a link can carry both a
			// target and an anchor.
			if (hyperlink.Anchor != null && hyperlink.Anchor.Value != null)
			{
				docxPrgShapes.hyperlink.anchor = hyperlink.Anchor.Value;
				docxPrgShapes.useHyperlink = useHyperlink;
			}
		}
	}
	return;
}




// ====================================================================================================
// Fucntion ti
// ====================================================================================================
internal static unsafe int ti(DocXFilter.DocxInfo docxInfo, 
						      DocXFilter.DocxPrgPr docxPrgPr, 
							  double xPos, 
							  double yPos,
							  DocXFilter.DocxParagraphBorderList paragraphBorderList)
{
	// With no current line there is nothing to frame, and the call reports success without
	// drawing.
	if (docxInfo.docxPrgLinePr.curr == null)
	{
		return 1;
	}

	DocXFilter.RectDimensions rectDimensions = new DocXFilter.RectDimensions();
	double left, top, right, bottom;
	DocXFilter.DocxPrBorder border;

	// Any result other than 1 from the rectangle calculation is passed straight back, and nothing
	// is drawn.
	int iRet = GetParagraphBorderRect(docxInfo, docxPrgPr, xPos, yPos, paragraphBorderList, rectDimensions);
	if (1 != iRet)
	{
		return iRet;
	}

	// The rectangle is turned into edges, for example x 72 and width 468 give right 540.
	left = rectDimensions.x;
    right = rectDimensions.width + rectDimensions.x;
	top = rectDimensions.y;
	bottom = rectDimensions.height + rectDimensions.y;

	// Each side is drawn on its own only when its haveBorder is nonzero. Top and bottom run left
	// to right at a fixed y, and left and right run top to bottom at a fixed x.
	border = docxPrgPr.prgBorders.top;
	if (0 != border.haveBorder)
	{
		th(docxInfo.engineDispatch, border, left, top, right, top);
	}
	border = docxPrgPr.prgBorders.left;
	if (0 != border.haveBorder)
	{
		th(docxInfo.engineDispatch, border, left, top, left, bottom);
	}
	border = docxPrgPr.prgBorders.right;
	if (0 != border.haveBorder)
	{
		th(docxInfo.engineDispatch, border, right, top, right, bottom);
	}
	border = docxPrgPr.prgBorders.bottom;
	if (0 != border.haveBorder)
	{
		th(docxInfo.engineDispatch, border, left, bottom, right, bottom);
	}
	return 1;
}







}
