/*
 * Reads paragraph and list-numbering settings from Open XML elements into the program's own
 * objects: level overrides, level definitions, list label text, tab stops, indentation, contextual
 * spacing, page breaks, table conditional-format flags, borders and shading. Most methods take the
 * shared DocxInfo plus one element, write into a target object and return 1. Twip measurements are
 * turned into pixels as pageDPI * twips / 1440. Tab stops are kept as a position-sorted doubly
 * linked list in docxPrs.tabs. A page break before a paragraph advances docxInfo.curPageNum and,
 * when flags.isInfo is set, records where each page starts and ends in docxPageElements.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocXFilter;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;

internal partial class Module1
{
	/// <summary>
	/// Copies every LevelOverride under the numbering instance into a new array sized to their
	/// count, in document order, so array positions follow the order in the XML.
	/// </summary>
	internal static int rw(DocxInfo docxInfo, NumberingInstance numIns, DocxNumbering num)
	{
		List<LevelOverride> list = new List<LevelOverride>(numIns.Descendants<LevelOverride>());
		num.lvlOverride = new DocxLevelOverride[list.Count];
		int index = 0;
		foreach (LevelOverride levelOverride in list)
		{
			num.lvlOverride[index] = new DocxLevelOverride();
			if (levelOverride.LevelIndex != null)
			{
				num.lvlOverride[index].lvlIndex = levelOverride.LevelIndex;
			}
			// A start override of 0 is not copied, so the entry keeps whatever default
			// DocxLevelOverride gives startOverride.
			if (levelOverride.StartOverrideNumberingValue != null && levelOverride.StartOverrideNumberingValue.Val != 0)
			{
				num.lvlOverride[index].startOverride = levelOverride.StartOverrideNumberingValue.Val;
			}
			index++;
		}
		return 1;
	}

	/// <summary>
	/// Walks the direct children of a Level in document order and fills the matching DocxLvl field
	/// for each known child type; unknown children are skipped.
	/// </summary>
	internal static int rx(DocxInfo docxInfo, Level lvl, DocxLvl docxLvl)
	{
		for (OpenXmlElement openXmlElement = lvl.GetFirstChild<OpenXmlElement>(); openXmlElement != null; openXmlElement = openXmlElement.NextSibling())
		{
			if (openXmlElement is LevelText)
			{
				// The typed property returns the first child of that type, so if the element
				// repeats, the first one's value is stored each time.
				docxLvl.text = lvl.LevelText.Val.Value;
			}
			else if (openXmlElement is NumberingFormat)
			{
				docxLvl.numFrm = lvl.NumberingFormat.Val.Value;
			}
			else if (openXmlElement is StartNumberingValue)
			{
				docxLvl.start = (int)lvl.StartNumberingValue.Val.Value;
			}
			else if (openXmlElement is LevelSuffix)
			{
				docxLvl.suff = lvl.LevelSuffix.Val.Value;
			}
			else if (openXmlElement is ParagraphStyleIdInLevel)
			{
				docxLvl.pStyle = lvl.ParagraphStyleIdInLevel.Val.Value;
			}
			else if (openXmlElement is PreviousParagraphProperties)
			{
				OpenXmlElement firstChild = ((PreviousParagraphProperties)openXmlElement).GetFirstChild<OpenXmlElement>();
				// Paragraph properties found inside the level are handed to sp with the shared
				// docxInfo.docxPrgPr, not stored on docxLvl.
				sp(docxInfo, firstChild, docxInfo.docxPrgPr, null, 0);
			}
			else if (openXmlElement is NumberingSymbolRunProperties)
			{
				// Keeps the first child element itself, unparsed, for later use.
				docxLvl.rPrElement = ((NumberingSymbolRunProperties)openXmlElement).GetFirstChild<OpenXmlElement>();
			}
		}
		return 1;
	}

	/// <summary>
	/// Builds a list label by replacing each %1..%n placeholder in the level text with a number
	/// formatted in this level's format.
	/// </summary>
	internal static string ry(DocxLevel[] levels, int ilvl, DocxLvl docxLvl)
	{
		string text = null;
		if (text == null && docxLvl.text != null)
		{
			text = docxLvl.text;
		}
		// Bullet levels use the level text unchanged and skip placeholder replacement.
		if (object.Equals(docxLvl.numFrm, NumberFormatValues.Bullet))
		{
			text = docxLvl.text;
		}
		else
		{
			for (int i = 0; i <= ilvl; i++)
			{
				int curNum = levels[i].curNum;
				int prevNum;
				// Outer levels show curNum - 1, but never below the level's start. With start 1
				// and curNum 1, prevNum is 1, not 0.
				if (curNum - 1 < docxLvl.start)
				{
					prevNum = docxLvl.start;
				}
				else
				{
					prevNum = curNum - 1;
				}
				string prevText;
				string curText;
				// The format of the level being labelled is applied to every placeholder,
				// including those for outer levels.
				switch (docxLvl.numFrm)
				{
				case NumberFormatValues.UpperRoman:
					curText = le(curNum, true);
					prevText = le(prevNum, true);
					break;
				case NumberFormatValues.LowerRoman:
					curText = le(curNum, false);
					prevText = le(prevNum, false);
					break;
				case NumberFormatValues.UpperLetter:
					curText = ToAlphabeticNumber(curNum, true);
					prevText = ToAlphabeticNumber(prevNum, true);
					break;
				case NumberFormatValues.LowerLetter:
					curText = ToAlphabeticNumber(curNum, false);
					prevText = ToAlphabeticNumber(prevNum, false);
					break;
				default:
					curText = Convert.ToString(curNum);
					prevText = Convert.ToString(prevNum);
					break;
				}
				// Example: text "%1.%2.", ilvl 1, decimal, start 1, levels[0].curNum 3 and
				// levels[1].curNum 2. Pass 0 puts prevText "2" into %1, and pass 1 puts curText
				// "2" into %2, giving "2.2.".
				if (ilvl == i)
				{
					text = text.Replace("%" + (i + 1), curText);
				}
				else
				{
					text = text.Replace("%" + (i + 1), prevText);
				}
			}
		}
		if (text == null && docxLvl.text != null)
		{
			text = docxLvl.text;
		}
		return text;
	}

	/// <summary>
	/// Walks an element and its following siblings. Runs go to te with their first child. Elements
	/// for which tk returns true are recursed into with a fresh DocxPrgShapes that has drawShapes
	/// set. Inserted runs go to yr. Any other element is skipped.
	/// </summary>
	internal static int sc(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, DocxRunPr docxRunPr)
	{
		while (element != null)
		{
			if (element is Run)
			{
				OpenXmlElement firstChild = element.GetFirstChild<OpenXmlElement>();
				te(docxInfo, firstChild, docxPrgShapes, docxRunPr);
			}
			else if (tk(element))
			{
				DocxPrgShapes smartTagShapes = new DocxPrgShapes();
				smartTagShapes.drawShapes = true;
				OpenXmlElement smartTagChild = SmartTagContent(element);
				sc(docxInfo, smartTagChild, smartTagShapes, docxRunPr);
			}
			else if (element is InsertedRun)
			{
				yr(docxInfo, element, docxPrgShapes);
			}
			element = element.NextSibling();
		}
		return 1;
	}

	/// <summary>
	/// Fills one DocxTab from a TabStop. The position is read as twips and stored in pixels.
	/// </summary>
	internal static int sd(DocxInfo docxInfo, OpenXmlElement element, DocxTab docxTab)
	{
		TabStop tabStop = (TabStop)element;
		if (tabStop.Leader != null)
		{
			docxTab.tabLeader = tabStop.Leader.Value;
		}
		if (tabStop.Position != null)
		{
			string innerText = tabStop.Position.InnerText;
			double value;
			if (innerText.Length < 1)
			{
				value = 0.0;
			}
			else
			{
				value = Convert.ToDouble(innerText);
			}
			// Convert.ToInt32 rounds to the nearest integer. Example: at pageDPI 96, a position of
			// 2880 twips gives 96 * 2880 / 1440 = 192 pixels.
			int twips = Convert.ToInt32(value);
			docxTab.tabPos = (double)docxInfo.pageDPI * ((double)twips / 1440.0);
		}
		if (tabStop.Val != null)
		{
			docxTab.tabType = tabStop.Val.Value;
		}
		return 1;
	}

	/// <summary>
	/// Merges each TabStop sibling into docxPrs.tabs, keeping the list ordered by tabPos. A clear
	/// entry removes the stop at that position, and any other entry is inserted and counted.
	/// </summary>
	internal static int se(DocxInfo docxInfo, OpenXmlElement element, DocxPrgPr docxPrs)
	{
		while (element != null)
		{
			if (element is TabStop)
			{
				DocxTab docxTab = new DocxTab();
				sd(docxInfo, element, docxTab);
				DocxPrTabs tabs = docxPrs.tabs;
				if (object.Equals(docxTab.tabType, TabStopValues.Clear) && tabs.first != null)
				{
					DocxTab first = tabs.first;
					// Positions are compared as exact doubles after conversion, so a clear entry
					// only removes a stop whose twip value converts to the same pixel value.
					if (first.tabPos == docxTab.tabPos)
					{
						tabs.first = first.next;
						tabs.count = tabs.count - 1;
					}
					else if (tabs.last != null && tabs.last.tabPos == docxTab.tabPos)
					{
						tabs.last = tabs.last.prev;
						tabs.last.next = null;
						tabs.count = tabs.count - 1;
					}
					else
					{
						DocxTab next = first;
						while (next != null && next.tabPos != docxTab.tabPos)
						{
							next = next.next;
						}
						if (next != null)
						{
							DocxTab prev = next.prev;
							DocxTab following = next.next;
							following.prev = prev;
							prev.next = following;
							tabs.count = tabs.count - 1;
						}
					}
				}
				else
				{
					if (tabs.first == null)
					{
						tabs.first = docxTab;
						tabs.last = docxTab;
					}
					else if (docxTab.tabPos > tabs.last.tabPos)
					{
						DocxTab last = tabs.last;
						last.next = docxTab;
						tabs.last = docxTab;
						docxTab.prev = last;
					}
					else if (docxTab.tabPos < tabs.first.tabPos)
					{
						DocxTab oldFirst = tabs.first;
						tabs.first = docxTab;
						docxTab.next = oldFirst;
						oldFirst.prev = docxTab;
					}
					else
					{
						// This branch is reached only when the new position lies between the first
						// and last positions, inclusive. The scan therefore stops at the latest at
						// the last stop, and current is never null.
						DocxTab current = tabs.first;
						// The scan stops at the first stop whose position is not below the new
						// one. An equal position is kept as a duplicate and placed in front of the
						// existing stop. Example: list 720, 1440 plus new 1000 puts 1000 before
						// 1440.
						while (current.tabPos < docxTab.tabPos)
						{
							current = current.next;
						}
						DocxTab prev = current.prev;
						docxTab.next = current;
						docxTab.prev = prev;
						if (prev != null)
						{
							prev.next = docxTab;
						}
						else
						{
							tabs.first = docxTab;
						}
						if (current != null)
						{
							current.prev = docxTab;
						}
					}
					tabs.count = tabs.count + 1;
				}
			}
			element = element.NextSibling();
		}
		return 1;
	}

	/// <summary>
	/// Converts each indentation attribute that is present from twips to whole pixels, truncating
	/// after the DPI scaling. Absent attributes leave earlier values untouched.
	/// </summary>
	internal static int sf(DocxInfo docxInfo, OpenXmlElement element, DocxPrgPr docxPrs)
	{
		Indentation indentation = (Indentation)element;
		if (indentation.Hanging != null)
		{
			string hangingText = indentation.Hanging.Value;
			double hangingValue;
			if (hangingText.Length < 1)
			{
				hangingValue = 0.0;
			}
			else
			{
				hangingValue = Convert.ToDouble(hangingText);
			}
			int hangingTwips = Convert.ToInt32(hangingValue);
			docxPrs.indentation.hanging = (int)((double)docxInfo.pageDPI * ((double)hangingTwips / 1440.0));
			// indentType 2 marks a hanging indent. FirstLine is processed afterwards, so if both
			// attributes are present, indentType ends as 1.
			docxPrs.indentation.indentType = 2;
		}
		if (indentation.FirstLine != null)
		{
			string firstLineText = indentation.FirstLine.Value;
			double firstLineValue;
			if (firstLineText.Length < 1)
			{
				firstLineValue = 0.0;
			}
			else
			{
				firstLineValue = Convert.ToDouble(firstLineText);
			}
			int firstLineTwips = Convert.ToInt32(firstLineValue);
			docxPrs.indentation.firstLine = (int)((double)docxInfo.pageDPI * ((double)firstLineTwips / 1440.0));
			docxPrs.indentation.indentType = 1;
		}
		if (indentation.Left != null)
		{
			string leftText = indentation.Left.Value;
			double leftValue;
			if (leftText.Length < 1)
			{
				leftValue = 0.0;
			}
			else
			{
				leftValue = Convert.ToDouble(leftText);
			}
			int leftTwips = Convert.ToInt32(leftValue);
			// Example: left 720 twips at pageDPI 96 gives (int)(96 * 0.5) = 48 pixels.
			docxPrs.indentation.left = (int)((double)docxInfo.pageDPI * ((double)leftTwips / 1440.0));
		}
		if (indentation.Right != null)
		{
			string rightText = indentation.Right.Value;
			double rightValue;
			if (rightText.Length < 1)
			{
				rightValue = 0.0;
			}
			else
			{
				rightValue = Convert.ToDouble(rightText);
			}
			int rightTwips = Convert.ToInt32(rightValue);
			docxPrs.indentation.right = (int)((double)docxInfo.pageDPI * ((double)rightTwips / 1440.0));
		}
		return 1;
	}

	internal static int sh(DocxInfo docxInfo, OpenXmlElement element, DocxPrgPr docxPrs)
	{
		// An element without Val counts as on, as with other on/off properties.
		ContextualSpacing contextualSpacing = (ContextualSpacing)element;
		if (contextualSpacing.Val != null)
		{
			docxPrs.contextualSpacing = OnOffValue.ToBoolean(contextualSpacing.Val);
		}
		else
		{
			docxPrs.contextualSpacing = true;
		}
		return 1;
	}

	/// <summary>
	/// Handles a page break before a paragraph. Nothing happens when the break is turned off or
	/// when no parent element has been counted yet.
	/// </summary>
	internal static int si(DocxInfo docxInfo, OpenXmlElement element, DocxPrgPr docxPrs)
	{
		PageBreakBefore pageBreakBefore = (PageBreakBefore)element;
		bool flag;
		if (pageBreakBefore.Val != null)
		{
			flag = OnOffValue.ToBoolean(pageBreakBefore.Val);
		}
		else
		{
			flag = true;
		}
		int parentElementsCount = docxInfo.parentElementsCount;
		if (parentElementsCount != 0 && flag)
		{
			if (docxInfo.flags.isInfo)
			{
				// Ends the current page entry at the element just before the current one.
				docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.parent = parentElementsCount - 1;
				docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.child = -1;
				docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.prgLineNum = -1;
				int num = docxInfo.curPageNum + 1;
				docxInfo.curPageNum = num;
				DocxAbstractNumbering[] docxAbstractNumList = docxInfo.docxAbstractNumList;
				if (null != docxAbstractNumList)
				{
					int count = docxAbstractNumList.Length;
					if (count > 0)
					{
						// Gives the new page its own array, sized to the document's abstract
						// numbering list, and fills it through oj.
						docxInfo.docxPageElements[num - 1].docxAbstractNumList = new DocxAbstractNumbering[count];
						oj(docxInfo.docxAbstractNumList, docxInfo.docxPageElements[docxInfo.curPageNum - 1].docxAbstractNumList);
					}
				}
				// The new page starts at the current parent element and remembers the section
				// properties in force.
				docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.parent = docxInfo.parentElementsCount;
				docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.child = 0;
				docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.prgLineNum = 0;
				docxInfo.docxPageElements[docxInfo.curPageNum - 1].sectPr = docxInfo.curSectPr;
				nh(docxInfo, DocxCurrentPosition.Beginning);
			}
			DocxFlags flags = docxInfo.flags;
			// When loading or collecting objects for rendering, nh is also called, independently
			// of the isInfo bookkeeping.
			if (flags.isLoad || flags.getDocxObjects)
			{
				if (flags.isRender)
				{
					nh(docxInfo, DocxCurrentPosition.Beginning);
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Reads a table conditional-format marker into twelve booleans, either from the packed Val
	/// string or from the separate attributes.
	/// </summary>
	internal static int sj(DocxInfo docxInfo, OpenXmlElement element, DocxConditionalFormatStyle docxCnfStyle)
	{
		ConditionalFormatStyle conditionalFormatStyle = (ConditionalFormatStyle)element;
		if (conditionalFormatStyle.Val != null)
		{
			// Val is read by position: characters 0 to 11 map to the flags in the order below, and
			// any character other than '0' means true.
			char[] array = conditionalFormatStyle.Val.Value.ToLower().ToCharArray();
			docxCnfStyle.firstRow = (array[0] != '0');
			docxCnfStyle.lastRow = (array[1] != '0');
			docxCnfStyle.firstCol = (array[2] != '0');
			docxCnfStyle.lastCol = (array[3] != '0');
			docxCnfStyle.band1Vert = (array[4] != '0');
			docxCnfStyle.band2Vert = (array[5] != '0');
			docxCnfStyle.band1Horz = (array[6] != '0');
			docxCnfStyle.band2Horz = (array[7] != '0');
			docxCnfStyle.nwCell = (array[8] != '0');
			docxCnfStyle.neCell = (array[9] != '0');
			docxCnfStyle.swCell = (array[10] != '0');
			docxCnfStyle.seCell = (array[11] != '0');
		}
		else
		{
			// Without Val, only the attributes that are present are applied, and the other flags
			// keep their earlier values.
			if (conditionalFormatStyle.FirstRow != null)
			{
				docxCnfStyle.firstRow = OnOffValue.ToBoolean(conditionalFormatStyle.FirstRow.Value);
			}
			if (conditionalFormatStyle.LastRow != null)
			{
				docxCnfStyle.lastRow = OnOffValue.ToBoolean(conditionalFormatStyle.LastRow.Value);
			}
			if (conditionalFormatStyle.FirstColumn != null)
			{
				docxCnfStyle.firstCol = OnOffValue.ToBoolean(conditionalFormatStyle.FirstColumn.Value);
			}
			if (conditionalFormatStyle.LastColumn != null)
			{
				docxCnfStyle.lastCol = OnOffValue.ToBoolean(conditionalFormatStyle.LastColumn.Value);
			}
			if (conditionalFormatStyle.OddVerticalBand != null)
			{
				docxCnfStyle.band1Vert = OnOffValue.ToBoolean(conditionalFormatStyle.OddVerticalBand.Value);
			}
			if (conditionalFormatStyle.EvenVerticalBand != null)
			{
				docxCnfStyle.band2Vert = OnOffValue.ToBoolean(conditionalFormatStyle.EvenVerticalBand.Value);
			}
			if (conditionalFormatStyle.OddHorizontalBand != null)
			{
				docxCnfStyle.band1Horz = OnOffValue.ToBoolean(conditionalFormatStyle.OddHorizontalBand.Value);
			}
			if (conditionalFormatStyle.EvenHorizontalBand != null)
			{
				docxCnfStyle.band2Horz = OnOffValue.ToBoolean(conditionalFormatStyle.EvenHorizontalBand.Value);
			}
			if (conditionalFormatStyle.FirstRowFirstColumn != null)
			{
				docxCnfStyle.nwCell = OnOffValue.ToBoolean(conditionalFormatStyle.FirstRowFirstColumn.Value);
			}
			if (conditionalFormatStyle.FirstRowLastColumn != null)
			{
				docxCnfStyle.neCell = OnOffValue.ToBoolean(conditionalFormatStyle.FirstRowLastColumn.Value);
			}
			if (conditionalFormatStyle.LastRowFirstColumn != null)
			{
				docxCnfStyle.swCell = OnOffValue.ToBoolean(conditionalFormatStyle.LastRowFirstColumn.Value);
			}
			if (conditionalFormatStyle.LastRowLastColumn != null)
			{
				docxCnfStyle.seCell = OnOffValue.ToBoolean(conditionalFormatStyle.LastRowLastColumn.Value);
			}
		}
		return 1;
	}

	/// <summary>
	/// Marks the border as present before reading any attribute, so an element with no attributes
	/// still counts as a border.
	/// </summary>
	internal static int sk(Border bdr, DocxPrBorder RunBorder)
	{
		RunBorder.haveBorder = 1;
		if (bdr.Color != null)
		{
			RunBorder.color = ParseHexColor(bdr.Color.Value, 4278190080U);
		}
		if (bdr.Val != null)
		{
			RunBorder.type = bdr.Val;
		}
		if (bdr.Space != null)
		{
			// Space and Size are stored as raw attribute values, without the twip-to-pixel
			// conversion used for tabs and indentation.
			RunBorder.space = (int)((uint)bdr.Space);
		}
		if (bdr.Size != null)
		{
			RunBorder.width = (int)((uint)bdr.Size);
		}
		return 1;
	}

	/// <summary>
	/// Same as sk, but also reads the Frame and Shadow flags that BorderType carries.
	/// </summary>
	internal static int sm(BorderType borderType, DocxPrBorder PrBorder)
	{
		PrBorder.haveBorder = 1;
		if (borderType.Color != null)
		{
			PrBorder.color = ParseHexColor(borderType.Color.Value, 4278190080U);
		}
		if (borderType.Val != null)
		{
			PrBorder.type = borderType.Val;
		}
		if (borderType.Frame != null)
		{
			PrBorder.isFrame = OnOffValue.ToBoolean(borderType.Frame.Value);
		}
		if (borderType.Shadow != null)
		{
			PrBorder.isShadow = OnOffValue.ToBoolean(borderType.Shadow.Value);
		}
		if (borderType.Space != null)
		{
			PrBorder.space = (int)((uint)borderType.Space);
		}
		if (borderType.Size != null)
		{
			PrBorder.width = (int)((uint)borderType.Size);
		}
		return 1;
	}

	/// <summary>
	/// Only the top, left, right and bottom sides are read. Each side present goes through sm into
	/// the matching DocxPrBorder.
	/// </summary>
	internal static int sn(DocxInfo docxInfo, OpenXmlElement element, DocxPrBorders prgBorders)
	{
		ParagraphBorders paragraphBorders = (ParagraphBorders)element;
		if (paragraphBorders.TopBorder != null)
		{
			sm(paragraphBorders.TopBorder, prgBorders.top);
		}
		if (paragraphBorders.LeftBorder != null)
		{
			sm(paragraphBorders.LeftBorder, prgBorders.left);
		}
		if (paragraphBorders.RightBorder != null)
		{
			sm(paragraphBorders.RightBorder, prgBorders.right);
		}
		if (paragraphBorders.BottomBorder != null)
		{
			sm(paragraphBorders.BottomBorder, prgBorders.bottom);
		}
		return 1;
	}

	/// <summary>
	/// Shading is marked present even when Fill is absent. Only Fill is read, parsed by
	/// ParseHexColor with uint.MaxValue as its second argument.
	/// </summary>
	internal static int so(DocxInfo docxInfo, OpenXmlElement element, DocxPrgPr docxPrs)
	{
		docxPrs.shading.haveShading = true;
		Shading shading = (Shading)element;
		if (shading.Fill != null)
		{
			docxPrs.shading.fill = ParseHexColor(shading.Fill.Value, uint.MaxValue);
		}
		return 1;
	}
}
