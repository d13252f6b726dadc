/*
 * Turns the run and paragraph markup of a word-processing document into property records and
 * queued pieces, then lays those pieces into lines and draws them. te reads the children of a run
 * and queues text, tabs, breaks and field values in docxInfo.pieces through yq and AddPiece, while
 * sl and the paragraph readers fill DocxRunPr and DocxPrgPr. yo consumes the queue in a measuring
 * pass: it builds the line list in docxInfo.docxPrgLinePr, recording character counts, and then
 * clears the queue. The paragraph's pieces must be queued again before yp, which walks those same
 * lines by counting characters in the same way and draws each word. Both passes share the line
 * list and the controls' xPos, yPos and isFirstLine, so yo has to finish a paragraph before yp
 * starts it.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocXFilter;

// Runs, run and paragraph properties, numbering labels and fields, and the text of a paragraph laid
// into lines (measuring pass) and drawn along those lines (drawing pass).
internal partial class Module1
{
	/// <summary>
	/// Text measuring and drawing calls of the drawing engine; each takes the engine pointer kept
	/// in docxInfo.engineDispatch, and callers in this file check that pointer for null before
	/// calling.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDrawTextExtent(ltdrw.Engine* p0, char* p1, int p2, tagLOGFONTW* p3, tagSIZE* p4);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDrawTextMetrics(ltdrw.Engine* p0, tagLOGFONTW* p1, ltdrw.FontMetrics* p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawText(ltdrw.Engine* p0, char* p1, int p2, tagLOGFONTW* p3, double p4, double p5, double p6, double p7, uint p8, uint p9, ltdrw.Alignment p10);

	/// <summary>
	/// A pen made by SetDrawPen is released with FreeDrawPen; th does both around a single line.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ltdrw.Pen* SetDrawPen(ltdrw.Engine* p0, uint p1, uint p2, int p3, ltdrw.Pen** p4);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawPen(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Pen** p2);

	/// <summary>
	/// A brush made by SetDrawBrush is released with FreeDrawBrush; oi does both around a single
	/// rectangle.
	/// </summary>
	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ltdrw.Brush* SetDrawBrush(ltdrw.Engine* p0, uint p1, uint p2, uint p3, ltdrw.Brush** p4);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeDrawBrush(ltdrw.Engine* p0, ltdrw.Brush* p1, ltdrw.Brush** p2);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawLine(ltdrw.Engine* p0, ltdrw.Pen* p1, double p2, double p3, double p4, double p5);

	[DllImport("ltdrw165ne.dll", CallingConvention = CallingConvention.StdCall, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AddDrawRectangle(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6);

	[DllImport("msvcr120.dll", EntryPoint = "stub_wcsrchr16", CallingConvention = CallingConvention.Cdecl, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* wcsrchr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("msvcr120.dll", EntryPoint = "stub_wcschr16", CallingConvention = CallingConvention.Cdecl, PreserveSig = true), SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* zi(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// Type tests on a paragraph-property child; each returns true only for the one element class
	/// it names.
	/// </summary>
	internal static bool uq(OpenXmlElement u)
	{
		return u is WidowControl;
	}

	internal static bool ur(OpenXmlElement u)
	{
		return u is SuppressAutoHyphens;
	}

	internal static bool us(OpenXmlElement u)
	{
		return u is KeepNext;
	}

	internal static bool ut(OpenXmlElement u)
	{
		return u is KeepLines;
	}

	/// <summary>Roman numeral of number (1..3999), upper or lower case.</summary>
	internal static string le(int number, bool isUpper)
	{
		// Greedy subtraction over paired values and digits, largest first. For example, 1994 takes
		// M (994 left), CM (94), XC (4) and IV, giving MCMXCIV. Zero or a negative number gives an
		// empty string, and 4000 gives MMMM.
		int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
		string[] digits = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
		string text = "";
		for (int i = 0; i < values.Length; i++)
		{
			while (number >= values[i])
			{
				text += digits[i];
				number -= values[i];
			}
		}
		return isUpper ? text : text.ToLower();
	}

	/// <summary>
	/// Moves the current position: Beginning starts a page (top of the body, first column), CONTENT
	/// moves below the paragraph just laid out, HEADER returns to the top after a header or footer
	/// was measured.
	/// </summary>
	internal static void nh(DocxInfo docxInfo, DocxCurrentPosition position)
	{
		DocxControls controls = docxInfo.controls;
		// Beginning also resets the section to its first column when a section is known; CONTENT
		// adds the height of the paragraph just measured; any other value, HEADER included, only
		// resets yPos.
		switch (position)
		{
		case DocxCurrentPosition.Beginning:
			controls.yPos = 0.0;
			if (docxInfo.curSectPr != null)
			{
				docxInfo.curSectPr.columns.curCol = 1;
				docxInfo.curSectPr.columns.curPosX = 0.0;
			}
			break;
		case DocxCurrentPosition.DOCX_CURRENT_POSITION_CONTENT:
			controls.yPos += docxInfo.docxPrgLinePr.prgHeight;
			break;
		default:
			controls.yPos = 0.0;
			break;
		}
		// Every case resets these, so the next text starts at the left edge as the first line of a
		// paragraph.
		controls.xPos = 0.0;
		controls.isFirstLine = true;
	}

	/// <summary>
	/// Width of a block of width maxWidth placed in width between the left and right offsets, and
	/// its start (controls.xTablePos) after the paragraph's justification; right to left mirrors it.
	/// </summary>
	internal static double nl(DocxInfo docxInfo, DocxPrgPr docxPrgPr, double width, double maxWidth, double left, double right, int isTable, int textDirection)
	{
		DocxControls controls = docxInfo.controls;
		// Only a non-table block is clamped to the space between the offsets. With
		// pageLogicalWidth 600 and left and right 50, available is 500, so a width of 550 returns
		// 500 for text but stays 550 for a table.
		double available = controls.pageLogicalWidth - left - right;
		double result = (isTable == 0 && width > available) ? available : width;
		double offset = left;
		if (docxPrgPr.justification == JustificationValues.Center)
		{
			// Centring uses maxWidth, not the clamped result. With available 500 and maxWidth 300,
			// the offset is 50 + 100 = 150. Right or End gives 50 + 500 − 300 = 250.
			offset = left + (available - maxWidth) / 2.0;
		}
		else if (docxPrgPr.justification == JustificationValues.Right || docxPrgPr.justification == JustificationValues.End)
		{
			offset = left + available - maxWidth;
		}
		if (textDirection != 0)
		{
			// Mirrors the block across the page. With width 600 and maxWidth 300, a right offset
			// of 250 becomes 600 − 250 − 300 = 50, that is, the left side.
			offset = controls.pageLogicalWidth - offset - maxWidth;
		}
		// The stored position is relative to the paragraph's x offset (xPrgPos), while the
		// returned value is only the width.
		controls.xTablePos = controls.xPrgPos + offset;
		return result;
	}

	/// <summary>Sets a line's text height, natural height and ascent from the font's metrics.</summary>
	internal unsafe static void nr(DocxInfo docxInfo, DocxPrgLinePr line, double textHeight, ltdrw.FontMetrics* textMetric, DocxRunPr docxRunPr)
	{
		line.textHeight = textHeight;
		// Without metrics, the text height stands in for both the line height and the ascent.
		line.lineHeight = textMetric != null ? textMetric->Height + textMetric->ExternalLeading : textHeight;
		line.ascent = textMetric != null ? textMetric->Ascent : textHeight;
		// The line gets a new DocxRunPr instance instead of holding the caller's docxRunPr
		// reference.
		line.lineDocxRunPr = new DocxRunPr();
		CopyRunProperties(line.lineDocxRunPr, docxRunPr);
	}

	/// <summary>As nr for outlined text: the outline's height carries no external leading.</summary>
	internal unsafe static void ns(DocxInfo docxInfo, DocxPrgLinePr line, double textHeight, ltdrw.FontMetrics* outLineTextMetric, DocxRunPr docxRunPr)
	{
		line.textHeight = textHeight;
		// Unlike nr, ExternalLeading is not added here.
		line.lineHeight = outLineTextMetric != null ? outLineTextMetric->Height : textHeight;
		line.ascent = outLineTextMetric != null ? outLineTextMetric->Ascent : textHeight;
		line.lineDocxRunPr = new DocxRunPr();
		CopyRunProperties(line.lineDocxRunPr, docxRunPr);
	}

	/// <summary>Applies paragraph style styleId (with what it is based on and linked to).</summary>
	internal static int wh(DocxInfo docxInfo, string styleId, string linkedStyle, DocxPrgPr docxPrgPr, DocxRunPr docxRunPr)
	{
		DocxStyle style = wb(docxInfo, styleId);
		if (style == null)
		{
			// An unknown style id applies nothing and returns 0.
			return 0;
		}
		// The id is recorded only while prgStylesCount is below prgStyleMax; styles beyond that
		// are still applied through wf but not listed.
		if (docxPrgPr != null && docxPrgPr.prgStylesId != null && docxPrgPr.prgStylesCount < docxPrgPr.prgStyleMax)
		{
			docxPrgPr.prgStylesId[docxPrgPr.prgStylesCount++] = styleId;
		}
		return wf(docxInfo, style, linkedStyle, docxPrgPr, docxRunPr);
	}

	/// <summary>Line spacing: before and after in half-points (twips / 10), line as written.</summary>
	internal static int sg(DocxInfo docxInfo, OpenXmlElement element, DocxPrgPr docxPrs)
	{
		SpacingBetweenLines spacing = (SpacingBetweenLines)element;
		if (spacing.Before != null)
		{
			// Integer division truncates: 240 twips gives 24, and 255 gives 25.
			docxPrs.spacing.before = ParseRoundedInt(spacing.Before.Value) / 10;
		}
		if (spacing.After != null)
		{
			docxPrs.spacing.after = ParseRoundedInt(spacing.After.Value) / 10;
		}
		if (spacing.BeforeLines != null)
		{
			docxPrs.spacing.beforeLines = spacing.BeforeLines.Value;
		}
		if (spacing.AfterLines != null)
		{
			docxPrs.spacing.afterLines = spacing.AfterLines.Value;
		}
		if (spacing.Line != null)
		{
			// Line is kept unscaled, and its meaning depends on lineRule.
			docxPrs.spacing.line = ParseRoundedInt(spacing.Line.Value);
		}
		if (spacing.LineRule != null)
		{
			docxPrs.spacing.lineRule = spacing.LineRule.Value;
		}
		// Always reports success, even when no attribute was present.
		return 1;
	}

	/// <summary>Frame properties; sizes and offsets in twips become pixels.</summary>
	internal static int sb(DocxInfo docxInfo, OpenXmlElement element, DocxPrgPr docxPrs)
	{
		FrameProperties frame = (FrameProperties)element;
		DocxPrFrameProp prop = docxPrs.frameProp;
		// There are 1440 twips to an inch, so at 96 DPI a width of 2880 twips becomes 192 pixels.
		double scale = docxInfo.pageDPI / 1440.0;
		// Marked as a frame even when the element carries no attributes.
		prop.isFrame = 1;
		if (frame.Width != null)
		{
			prop.width = ParseRoundedInt(frame.Width.Value) * scale;
		}
		if (frame.Height != null)
		{
			prop.height = frame.Height.Value * scale;
		}
		if (frame.X != null)
		{
			prop.x = ParseRoundedInt(frame.X.Value) * scale;
		}
		if (frame.Y != null)
		{
			prop.y = ParseRoundedInt(frame.Y.Value) * scale;
		}
		if (frame.XAlign != null)
		{
			prop.xAlign = frame.XAlign.Value;
		}
		if (frame.YAlign != null)
		{
			prop.yAlign = frame.YAlign.Value;
		}
		if (frame.HorizontalPosition != null)
		{
			prop.horPosType = frame.HorizontalPosition.Value;
		}
		if (frame.VerticalPosition != null)
		{
			prop.verPosType = frame.VerticalPosition.Value;
		}
		if (frame.HeightType != null)
		{
			prop.heightType = frame.HeightType.Value;
		}
		// No width given: the frame takes the column's width.
		prop.widthType = frame.Width == null ? TextWrappingValues.Auto : (frame.Wrap != null ? frame.Wrap.Value : TextWrappingValues.Around);
		return 1;
	}

	/// <summary>
	/// Run properties from element and its siblings into docxRunPr. Toggles without a value mean on;
	/// sizes are half-points; a run style is applied first where it appears.
	/// </summary>
	internal static int sl(DocxInfo docxInfo, OpenXmlElement element, DocxRunPr docxRunPr, int fromStyle)
	{
		// Walks element and every later sibling, so callers pass the first child of a properties
		// element. A later sibling overwrites what an earlier one set for the same property.
		for (; element != null; element = element.NextSibling())
		{
			// Bold, Italic, Caps and the other toggle elements derive from OnOffType in the Open
			// XML SDK, so onOff is non-null in those branches; elsewhere it stays null and unused.
			OnOffType onOff = element as OnOffType;
			if (element is RunPropertiesBaseStyle)
			{
				// Recurses into the nested property list with the same docxRunPr and fromStyle.
				sl(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxRunPr, fromStyle);
			}
			else if (ui(element))
			{
				DocxStyle style = ((RunStyle)element).Val != null ? wb(docxInfo, ((RunStyle)element).Val.Value) : null;
				if (style != null)
				{
					// The run style is applied at its place in the sibling order, so properties
					// that follow it in the same list override it.
					wg(docxInfo, style, null, docxRunPr);
				}
			}
			else if (element is Bold)
			{
				docxRunPr.bold = GetOnOffValue(docxRunPr.bold, onOff.Val);
			}
			else if (element is Italic)
			{
				docxRunPr.italic = GetOnOffValue(docxRunPr.italic, onOff.Val);
			}
			else if (ue(element))
			{
				docxRunPr.boldCs = GetOnOffValue(docxRunPr.boldCs, onOff.Val);
			}
			else if (uf(element))
			{
				docxRunPr.italicCs = GetOnOffValue(docxRunPr.italicCs, onOff.Val);
			}
			else if (ud(element))
			{
				docxRunPr.cs = GetOnOffValue(docxRunPr.cs, onOff.Val);
			}
			else if (element is Caps)
			{
				docxRunPr.caps = GetOnOffValue(docxRunPr.caps, onOff.Val);
			}
			else if (element is SmallCaps)
			{
				docxRunPr.smallCaps = GetOnOffValue(docxRunPr.smallCaps, onOff.Val);
			}
			else if (element is Strike)
			{
				docxRunPr.strike = GetOnOffValue(docxRunPr.strike, onOff.Val);
			}
			else if (tl(element))
			{
				docxRunPr.Doublestrike = GetOnOffValue(docxRunPr.Doublestrike, onOff.Val);
			}
			else if (tm(element))
			{
				docxRunPr.vanish = GetOnOffValue(docxRunPr.vanish, onOff.Val);
			}
			else if (tx(element))
			{
				docxRunPr.shadow = GetOnOffValue(docxRunPr.shadow, onOff.Val);
			}
			else if (ty(element))
			{
				docxRunPr.outline = GetOnOffValue(docxRunPr.outline, onOff.Val);
			}
			else if (tz(element))
			{
				docxRunPr.emboss = GetOnOffValue(docxRunPr.emboss, onOff.Val);
			}
			else if (ua(element))
			{
				docxRunPr.imprint = GetOnOffValue(docxRunPr.imprint, onOff.Val);
			}
			else if (tr(element))
			{
				docxRunPr.RightToLeft = GetOnOffValue(docxRunPr.RightToLeft, onOff.Val);
			}
			else if (to(element))
			{
				if (((FontSize)element).Val != null)
				{
					docxRunPr.fontSize = ParseRoundedInt(((FontSize)element).Val.Value);
				}
			}
			else if (ug(element))
			{
				if (((FontSizeComplexScript)element).Val != null)
				{
					docxRunPr.fontSizeCs = ParseRoundedInt(((FontSizeComplexScript)element).Val.Value);
				}
			}
			else if (tn(element))
			{
				Underline underline = (Underline)element;
				// An Underline element without a value means a single underline.
				docxRunPr.underline = underline.Val != null ? underline.Val.Value : UnderlineValues.Single;
			}
			else if (ts(element))
			{
				Color color = (Color)element;
				if (color.Val != null)
				{
					// autoClr is 1 only for the exact spellings "auto" or "Auto"; the current
					// color is passed to ParseHexColor along with the text.
					docxRunPr.autoClr = color.Val.Value.Equals("auto") || color.Val.Value.Equals("Auto") ? 1 : 0;
					docxRunPr.color = ParseHexColor(color.Val.Value, docxRunPr.color);
				}
			}
			else if (uc(element))
			{
				RunFonts fonts = (RunFonts)element;
				// For each of the three font slots, a theme font takes precedence over an explicit
				// face name.
				if (fonts.AsciiTheme != null)
				{
					docxRunPr.fontAscii = rj(docxInfo, fonts.AsciiTheme.Value, docxRunPr.fontAscii);
				}
				else if (fonts.Ascii != null)
				{
					docxRunPr.fontAscii = fonts.Ascii.Value;
				}
				if (fonts.HighAnsiTheme != null)
				{
					docxRunPr.fontHighAnsi = rj(docxInfo, fonts.HighAnsiTheme.Value, docxRunPr.fontHighAnsi);
				}
				else if (fonts.HighAnsi != null)
				{
					docxRunPr.fontHighAnsi = fonts.HighAnsi.Value;
				}
				if (fonts.ComplexScriptTheme != null)
				{
					docxRunPr.fontCs = rj(docxInfo, fonts.ComplexScriptTheme.Value, docxRunPr.fontCs);
				}
				else if (fonts.ComplexScript != null)
				{
					docxRunPr.fontCs = fonts.ComplexScript.Value;
				}
				if (fonts.Hint != null)
				{
					docxRunPr.fontHint = fonts.Hint.Value;
				}
			}
			else if (tp(element))
			{
				Languages languages = (Languages)element;
				if (languages.Val != null)
				{
					docxRunPr.lang = languages.Val.Value;
				}
				if (languages.Bidi != null)
				{
					docxRunPr.bidi = languages.Bidi.Value;
				}
			}
			else if (tq(element))
			{
				if (((Kern)element).Val != null)
				{
					docxRunPr.kern = (int)((Kern)element).Val.Value;
				}
			}
			else if (tt(element))
			{
				if (((Highlight)element).Val != null)
				{
					docxRunPr.highlight = ((Highlight)element).Val.Value;
				}
			}
			else if (tu(element))
			{
				if (((VerticalTextAlignment)element).Val != null)
				{
					docxRunPr.VerticalPosition = ((VerticalTextAlignment)element).Val.Value;
				}
			}
			else if (tv(element))
			{
				if (((Position)element).Val != null)
				{
					docxRunPr.position = ParseRoundedInt(((Position)element).Val.Value);
				}
			}
			else if (tw(element))
			{
				if (((CharacterScale)element).Val != null)
				{
					docxRunPr.characterScale = ((CharacterScale)element).Val.Value;
				}
			}
			else if (uh(element))
			{
				if (((Spacing)element).Val != null)
				{
					docxRunPr.spacing = ((Spacing)element).Val.Value;
				}
			}
			else if (ub(element))
			{
				FitText fitText = (FitText)element;
				if (fitText.Val != null)
				{
					// Twips to pixels: 720 twips at 96 DPI is 0.5 inch, that is, 48 pixels.
					docxRunPr.fitText.val = docxInfo.pageDPI * (fitText.Val.Value / 1440.0);
				}
				if (fitText.Id != null)
				{
					docxRunPr.fitText.id = fitText.Id.Value;
				}
			}
			else if (ul(element))
			{
				Shading shading = (Shading)element;
				// A fill of "auto", or no fill, leaves shade and shadeColor as they were.
				if (shading.Fill != null && !shading.Fill.Value.Equals("auto"))
				{
					docxRunPr.shade = true;
					docxRunPr.shadeColor = ParseHexColor(shading.Fill.Value, uint.MaxValue);
				}
			}
			else if (uk(element))
			{
				sk((Border)element, docxRunPr.boxText);
			}
		}
		return 1;
	}

	/// <summary>
	/// Numbering of the paragraph: the label of its level goes to docxCurNum and isNum is raised so
	/// the first run puts it before the text. Counters move on in the drawing pass only, so both
	/// passes over a paragraph show the same label; deeper levels restart.
	/// </summary>
	internal static int rz(DocxInfo docxInfo, OpenXmlElement element)
	{
		NumberingProperties numPr = (NumberingProperties)element;
		// A missing level reads as 0, and a missing id reads as 0, which means no numbering.
		int ilvl = numPr.NumberingLevelReference != null && numPr.NumberingLevelReference.Val != null ? numPr.NumberingLevelReference.Val.Value : 0;
		int numId = numPr.NumberingId != null && numPr.NumberingId.Val != null ? numPr.NumberingId.Val.Value : 0;
		// Cleared first, so that any early return leaves the paragraph unnumbered.
		docxInfo.flags.isNum = false;
		DocxLevel[] levels = null;
		// The conditions short-circuit in order, so levels is indexed only after rv returned
		// non-zero and ilvl is known to be in range.
		if (numId == 0 || docxInfo.docxNumList == null || rv(docxInfo, numId, ref levels) == 0 || ilvl >= levels.Length || levels[ilvl].lvl == null)
		{
			return 0;
		}
		DocxLvl docxLvl = new DocxLvl();
		rx(docxInfo, levels[ilvl].lvl, docxLvl);
		// A counter below the level's start is raised to it. A fresh or reset counter of 0 with
		// start 1 gives label 1.
		if (levels[ilvl].curNum < docxLvl.start)
		{
			levels[ilvl].curNum = docxLvl.start;
		}
		DocxNum num = new DocxNum();
		num.text = ry(levels, ilvl, docxLvl) ?? "";
		num.numId = numId;
		num.ilvl = ilvl;
		num.rPrElement = docxLvl.rPrElement;
		num.suff = docxLvl.suff;
		num.pStyle = docxLvl.pStyle;
		num.isRoman = docxLvl.numFrm == NumberFormatValues.UpperRoman || docxLvl.numFrm == NumberFormatValues.LowerRoman ? 1 : 0;
		docxInfo.docxCurNum = num;
		docxInfo.flags.isNum = true;
		if (!docxInfo.flags.getPrgLinePr)
		{
			levels[ilvl].curNum++;
			// After each drawn item, the levels below ilvl restart at their own
			// StartNumberingValue, or at 0, which the check above raises to start the next time
			// that level is used.
			for (int k = ilvl + 1; k < levels.Length; k++)
			{
				Level deeper = levels[k].lvl;
				levels[k].curNum = deeper != null && deeper.StartNumberingValue != null ? deeper.StartNumberingValue.Val.Value : 0;
			}
		}
		return 1;
	}

	/// <summary>Puts the numbering label (in the level's run properties) and its suffix before the text.</summary>
	internal static int sq(DocxInfo docxInfo, DocxPrgPr docxPrgPr, DocxPrgShapes docxPrgShapes, DocxNum docxNum)
	{
		if (docxNum == null)
		{
			return 0;
		}
		// The label starts from a copy of the paragraph's run properties with underline switched
		// off, then the level's own run properties are applied on top.
		DocxRunPr runPr = new DocxRunPr();
		CopyRunProperties(runPr, docxInfo.docxRunPr);
		runPr.underline = UnderlineValues.None;
		if (docxNum.rPrElement != null)
		{
			sl(docxInfo, docxNum.rPrElement, runPr, 0);
		}
		yq(docxInfo, docxPrgShapes, runPr, docxNum.text);
		// Space adds one space character; Nothing adds nothing; any other suffix adds a tab piece.
		if (docxNum.suff == LevelSuffixValues.Space)
		{
			yq(docxInfo, docxPrgShapes, runPr, " ");
		}
		else if (docxNum.suff != LevelSuffixValues.Nothing)
		{
			AddPiece(docxInfo, DocxPieceKind.Tab, null, runPr);
		}
		return 1;
	}

	/// <summary>DATE field: today in the field's \@ picture, or the short date.</summary>
	internal static string ss(string fldText)
	{
		int at = fldText.IndexOf("\\@", StringComparison.Ordinal);
		if (at >= 0)
		{
			// Takes the text after the switch and strips spaces and quotes, then cuts at the next
			// quote. For DATE \@ "d MMMM yyyy" \* MERGEFORMAT, this leaves d MMMM yyyy.
			string picture = fldText.Substring(at + 2).Trim().Trim('"');
			int end = picture.IndexOf('"');
			if (end >= 0)
			{
				picture = picture.Substring(0, end);
			}
			// The AM/PM designator of the field picture becomes .NET's tt specifier.
			picture = picture.Replace("AM/PM", "tt").Replace("am/pm", "tt");
			return DateTime.Now.ToString(picture, CultureInfo.CurrentCulture);
		}
		return DateTime.Now.ToShortDateString();
	}

	/// <summary>A simple field: a known field shows its value, any other shows its cached runs.</summary>
	internal static int sv(DocxInfo docxInfo, SimpleField field, DocxPrgShapes docxPrgShapes)
	{
		// A field with no instruction is treated as an empty one.
		string instruction = field.Instruction != null ? field.Instruction.Value : "";
		if (sr(instruction, null))
		{
			Run run = field.GetFirstChild<Run>();
			if (run != null && run.RunProperties != null)
			{
				// The first run's properties are applied to docxInfo.docxRunPr itself, not to a
				// copy.
				sl(docxInfo, run.RunProperties.GetFirstChild<OpenXmlElement>(), docxInfo.docxRunPr, 0);
			}
			yq(docxInfo, docxPrgShapes, docxInfo.docxRunPr, su(docxInfo, instruction.Trim()));
			return 1;
		}
		// Otherwise the field's child runs are handled by sc with the current run properties.
		return sc(docxInfo, field.GetFirstChild<OpenXmlElement>(), docxPrgShapes, docxInfo.docxRunPr);
	}

	/// <summary>The runs of a hyperlink.</summary>
	internal static int tg(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes)
	{
		return sc(docxInfo, element, docxPrgShapes, docxInfo.docxRunPr);
	}

	/// <summary>Text in the given run properties, queued for the line layout.</summary>
	internal static int yq(DocxInfo docxInfo, DocxPrgShapes docxPrgShapes, DocxRunPr docxRunPr, string text)
	{
		// Null or empty text and hidden (vanish) runs queue nothing; caps upper-cases the text
		// before it is queued.
		if (!string.IsNullOrEmpty(text) && !docxRunPr.vanish)
		{
			AddPiece(docxInfo, DocxPieceKind.Text, docxRunPr.caps ? text.ToUpper() : text, docxRunPr);
		}
		return 1;
	}

	internal static DocxPiece AddPiece(DocxInfo docxInfo, DocxPieceKind kind, string text, DocxRunPr docxRunPr)
	{
		DocxPiece piece = new DocxPiece();
		piece.kind = kind;
		piece.text = text;
		// Each piece gets a new DocxRunPr filled by CopyRunProperties, rather than a reference to
		// the caller's object.
		piece.runPr = new DocxRunPr();
		CopyRunProperties(piece.runPr, docxRunPr);
		docxInfo.pieces.Add(piece);
		return piece;
	}

	/// <summary>
	/// The children of a run: properties, text, tabs, breaks, symbols, fields, drawings and pictures.
	/// Text waits in docxInfo.pieces until yo or yp lays it out.
	/// </summary>
	internal static int te(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, DocxRunPr docxRunPr)
	{
		// The field state lives on docxInfo, so a field that begins in one run and ends in a later
		// one keeps its state between calls. State 0 is outside a field, 1 is reading the
		// instruction, 2 shows the cached result, and 3 means the cached result is being replaced.
		DocxFieldChar field = docxInfo.fieldChar;
		for (; element != null; element = element.NextSibling())
		{
			if (element is RunProperties)
			{
				sl(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxRunPr, 0);
			}
			else if (element is FieldChar)
			{
				FieldChar fieldChar = (FieldChar)element;
				// A FieldChar without a type is handled as a Begin.
				FieldCharValues type = fieldChar.FieldCharType != null ? fieldChar.FieldCharType.Value : FieldCharValues.Begin;
				if (type == FieldCharValues.Begin)
				{
					field.state = 1;
					field.instruction = "";
					if (fieldChar.FormFieldData != null)
					{
						tb(docxInfo, fieldChar.FormFieldData, field);
					}
				}
				else if (type == FieldCharValues.Separate)
				{
					// A known field shows its own value instead of the result cached in the file.
					field.state = sr(field.instruction, null) ? 3 : 2;
					if (field.state == 3)
					{
						yq(docxInfo, docxPrgShapes, docxRunPr, su(docxInfo, field.instruction.Trim()));
					}
				}
				else
				{
					// A known field that ends without a Separate shows its value at the end.
					if (field.state == 1 && sr(field.instruction, null))
					{
						yq(docxInfo, docxPrgShapes, docxRunPr, su(docxInfo, field.instruction.Trim()));
					}
					field.state = 0;
				}
			}
			else if (element is FieldCode)
			{
				// The instruction is concatenated across FieldCode elements, which may be spread
				// over several runs.
				field.instruction += element.InnerText;
			}
			else if (field.state == 1 || field.state == 3)
			{
				// Instruction part of a field, or a cached result that is replaced.
			}
			else if (element is Text)
			{
				yq(docxInfo, docxPrgShapes, docxRunPr, element.InnerText);
			}
			else if (element is TabChar || vb(element))
			{
				AddPiece(docxInfo, DocxPieceKind.Tab, null, docxRunPr);
			}
			else if (IsBreak(element) || element is CarriageReturn)
			{
				// A page break is kept as the piece's text: in the body the line after it starts a page (yp).
				AddPiece(docxInfo, DocxPieceKind.Break, (element as Break)?.Type?.Value == BreakValues.Page ? "page" : null, docxRunPr);
			}
			else if (element is NoBreakHyphen)
			{
				yq(docxInfo, docxPrgShapes, docxRunPr, "-");
			}
			else if (uz(element))
			{
				SymbolChar symbol = (SymbolChar)element;
				if (symbol.Char != null)
				{
					// The hex code is parsed to an int, and the char cast keeps its low 16 bits as
					// a single character.
					yq(docxInfo, docxPrgShapes, docxRunPr, ((char)ParseHexInt(symbol.Char.Value)).ToString());
				}
			}
			else if (IsDrawing(element))
			{
				pq(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxPrgShapes, false, 0, element.ChildElements.Count);
			}
			else if (IsPicture(element))
			{
				qp(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxPrgShapes, false, 0, element.ChildElements.Count);
			}
			else if (va(element))
			{
				td(docxInfo, element.GetFirstChild<OpenXmlElement>(), docxPrgShapes);
			}
		}
		return 1;
	}

	/// <summary>Font of a run as the engine takes it: height from the half-point size at pageDPI.</summary>
	internal unsafe static tagLOGFONTW MakeLogFont(DocxInfo docxInfo, DocxRunPr runPr)
	{
		tagLOGFONTW font = new tagLOGFONTW();
		// A size of 0 or less falls back to 20 half-points.
		int size = runPr.fontSize > 0 ? runPr.fontSize : 20;
		if (runPr.VerticalPosition != VerticalPositionValues.Baseline)
		{
			// Superscript and subscript shrink by integer arithmetic: 24 becomes 16.
			size = size * 2 / 3;
		}
		// A negative height asks for character height. For 24 half-points (12 pt) at 96 DPI: 12 ×
		// 96 / 72 = 16, so lfHeight is −16.
		font.lfHeight = -(int)Math.Round(size / 2.0 * docxInfo.pageDPI / 72.0);
		font.lfWeight = runPr.bold ? 700 : 400;
		font.lfItalic = (byte)(runPr.italic ? 1 : 0);
		font.lfUnderline = (byte)(runPr.underline != UnderlineValues.None ? 1 : 0);
		font.lfStrikeOut = (byte)(runPr.strike || runPr.Doublestrike ? 1 : 0);
		// Only the ASCII font slot is used. Copying stops at 31 characters, which leaves the last
		// slot of the 32-character face name for the terminator.
		string face = runPr.fontAscii ?? "Times New Roman";
		for (int i = 0; i < face.Length && i < 31; i++)
		{
			font.lfFaceName[i] = face[i];
		}
		return font;
	}

	/// <summary>Width of text and the font's metrics, from the drawing engine.</summary>
	internal unsafe static double MeasurePiece(DocxInfo docxInfo, string text, DocxRunPr runPr, ltdrw.FontMetrics* metrics)
	{
		tagLOGFONTW font = MakeLogFont(docxInfo, runPr);
		// Estimates are filled first and are replaced by the engine when there is one. For a
		// height of 16: Height 18.4, Ascent 14.4, Descent 4.
		double height = -font.lfHeight;
		metrics->Height = height * 1.15;
		metrics->Ascent = height * 0.9;
		metrics->Descent = height * 0.25;
		metrics->ExternalLeading = 0.0;
		if (docxInfo.engineDispatch != null)
		{
			GetDrawTextMetrics(docxInfo.engineDispatch, &font, metrics);
		}
		// Null or empty text returns width 0 but still fills metrics; yo relies on this to size an
		// empty paragraph's line.
		if (string.IsNullOrEmpty(text))
		{
			return 0.0;
		}
		tagSIZE size = new tagSIZE();
		// The fallback width is half the height per character: 3 characters at height 16 give 24.
		size.cx = (int)(text.Length * height * 0.5);
		if (docxInfo.engineDispatch != null)
		{
			fixed (char* p = text)
			{
				GetDrawTextExtent(docxInfo.engineDispatch, p, text.Length, &font, &size);
			}
		}
		// Character spacing is in twips per character. At 96 DPI, a spacing of 20 adds about 1.33
		// pixels to each character.
		return size.cx + runPr.spacing * docxInfo.pageDPI / 1440.0 * text.Length;
	}

	/// <summary>Splits text into words, each with the spaces after it.</summary>
	internal static System.Collections.Generic.List<string> SplitWords(string text)
	{
		System.Collections.Generic.List<string> words = new System.Collections.Generic.List<string>();
		int start = 0;
		// A word ends where a non-space follows a space. "a b  c" gives "a ", "b  " and "c";
		// leading spaces form a word of their own; empty text gives an empty list.
		for (int i = 1; i <= text.Length; i++)
		{
			if (i == text.Length || (text[i] != ' ' && text[i - 1] == ' '))
			{
				words.Add(text.Substring(start, i - start));
				start = i;
			}
		}
		return words;
	}

	/// <summary>
	/// Measuring pass: lays the queued pieces into the paragraph's lines, breaking before a word that
	/// does not fit. A paragraph with nothing in it still gets one line in its own font.
	/// </summary>
	internal unsafe static void yo(DocxInfo docxInfo)
	{
		DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
		ltdrw.FontMetrics metrics;
		foreach (DocxPiece piece in docxInfo.pieces)
		{
			foreach (string word in PieceWords(piece))
			{
				double width = PieceWidth(docxInfo, piece, word, &metrics);
				// A picture's height comes from the piece; text height is the font's character
				// height in pixels.
				double textHeight = piece.kind == DocxPieceKind.Picture ? piece.height : -MakeLogFont(docxInfo, piece.runPr).lfHeight;
				DocxPrgLinePr last = lines.last;
				// The first word of the paragraph opens its first line.
				if (last == null)
				{
					og(docxInfo, true, textHeight, &metrics, piece.runPr, 0);
				}
				else if (piece.kind != DocxPieceKind.Break && last.curPos > 0.0 && last.curPos + width - TrailingSpace(docxInfo, piece, word) > last.lineWidth)
				{
					// lines.charCount is the number of characters already placed, which is the
					// index of the word that opens the new line.
					og(docxInfo, false, textHeight, &metrics, piece.runPr, lines.charCount);
				}
				else if (piece.kind != DocxPieceKind.Break && textHeight > last.textHeight)
				{
					nr(docxInfo, last, textHeight, &metrics, piece.runPr);
				}
				last = lines.last;
				if (piece.kind == DocxPieceKind.Tab)
				{
					// A tab's width depends on where it lands, so it is computed only after the
					// line is chosen.
					width = TabWidth(docxInfo, last, last.curPos, piece);
				}
				last.curPos += width;
				// Non-text pieces count as one character, exactly as in yp. This keeps yp's
				// nextIndex in step with the firstCharIndex values recorded here.
				lines.charCount += word.Length;
				last.lastCharIndex = lines.charCount;
				if (piece.kind == DocxPieceKind.Break)
				{
					// A break is counted on the line it ends, and then a new line starts after it.
					og(docxInfo, false, textHeight, &metrics, piece.runPr, lines.charCount);
				}
			}
		}
		// The queue is emptied; the paragraph must be queued again for the drawing pass.
		docxInfo.pieces.Clear();
		if (lines.first == null)
		{
			// An empty paragraph is measured in the paragraph's run properties, so its single line
			// keeps that font's height.
			MeasurePiece(docxInfo, null, docxInfo.docxRunPr, &metrics);
			og(docxInfo, true, -MakeLogFont(docxInfo, docxInfo.docxRunPr).lfHeight, &metrics, docxInfo.docxRunPr, 0);
		}
		ny(lines);
	}

	/// <summary>
	/// Drawing pass: follows the lines the measuring pass made (a line ends where the next one's
	/// first character is) and draws each word at its place, after the line's justification. In the
	/// body a line that does not fit on the page, or follows a page break, starts the next page.
	/// </summary>
	internal unsafe static void yp(DocxInfo docxInfo, DocxPrgShapes docxPrgShapes)
	{
		DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
		DocxControls controls = docxInfo.controls;
		ltdrw.FontMetrics metrics;
		foreach (DocxPiece piece in docxInfo.pieces)
		{
			foreach (string word in PieceWords(piece))
			{
				if (lines.curr == null)
				{
					// The first word begins at the first line. With no lines at all, the word loop
					// is left and nothing is drawn.
					lines.curr = lines.first;
					if (lines.curr == null)
					{
						break;
					}
				}
				// Advances past every line whose first character has been reached. With lines
				// starting at 0 and 12, the second line becomes current once 12 characters are
				// drawn.
				while (lines.curr.next != null && lines.nextIndex >= lines.curr.next.firstCharIndex)
				{
					lines.curr = lines.curr.next;
					// When breakLines is set, a line whose bottom would pass pageLogicalHeight
					// moves to a new page before any of its words are drawn.
					if (docxInfo.breakLines && controls.yPos + LineTop(lines, lines.curr) + lines.curr.lineHeight > controls.pageLogicalHeight)
					{
						NewPageAtLine(docxInfo, lines.curr);
					}
					controls.isFirstLine = false;
					controls.xPos = 0.0;
				}
				DocxPrgLinePr line = lines.curr;
				double width = PieceWidth(docxInfo, piece, word, &metrics);
				if (piece.kind == DocxPieceKind.Tab)
				{
					width = TabWidth(docxInfo, line, controls.xPos, piece);
				}
				double x = LineStartX(docxInfo, line) + controls.xPos;
				// controls.yPos is the paragraph's offset inside the body, and LineTop adds the
				// height of the lines above this one.
				double top = controls.yStartPos + controls.yPos + LineTop(lines, line);
				if (docxInfo.flags.isRender && docxInfo.engineDispatch != null)
				{
					if (piece.kind == DocxPieceKind.Text)
					{
						// Aligns baselines: with a line ascent of 20 and a word ascent of 14, the
						// word is drawn 6 pixels lower.
						double y = top + Math.Max(0.0, line.ascent - metrics.Ascent);
						DrawText(docxInfo, word, piece.runPr, x, y, width, metrics.Height);
					}
					else if (piece.kind == DocxPieceKind.Picture)
					{
						// A picture's bottom sits on the line's baseline.
						DrawPicture(docxInfo, piece.drawing, x, top + Math.Max(0.0, line.ascent - piece.height), piece.width, piece.height);
					}
				}
				AdvanceXPosition(docxInfo, width);
				lines.nextIndex += word.Length;
				// After a page break, the next line of the same paragraph opens the new page. A
				// break that is the last line leaves the page as it is.
				if (docxInfo.breakLines && piece.kind == DocxPieceKind.Break && piece.text != null && line.next != null)
				{
					NewPageAtLine(docxInfo, line.next);
				}
			}
		}
		docxInfo.pieces.Clear();
	}

	/// <summary>Starts the next page with line of the paragraph being drawn at the top of its body.</summary>
	internal static void NewPageAtLine(DocxInfo docxInfo, DocxPrgLinePr line)
	{
		NewPage(docxInfo);
		docxInfo.controls.yPos = -LineTop(docxInfo.docxPrgLinePr, line);
	}

	internal static string[] PieceWords(DocxPiece piece)
	{
		if (piece.kind != DocxPieceKind.Text)
		{
			// Non-text pieces become a single one-character word, so both passes count them as one
			// character.
			return new string[] { piece.kind == DocxPieceKind.Picture ? "\uFFFC" : (piece.kind == DocxPieceKind.Tab ? "\t" : "\n") };
		}
		return SplitWords(piece.text).ToArray();
	}

	internal unsafe static double PieceWidth(DocxInfo docxInfo, DocxPiece piece, string word, ltdrw.FontMetrics* metrics)
	{
		if (piece.kind == DocxPieceKind.Picture)
		{
			// A picture's ascent equals its height, so it stands on the baseline with nothing
			// below it.
			metrics->Height = piece.height;
			metrics->Ascent = piece.height;
			metrics->Descent = 0.0;
			metrics->ExternalLeading = 0.0;
			return piece.width;
		}
		// Tabs and breaks are measured as null text: their width is 0, but the metrics are still
		// filled from the font.
		return MeasurePiece(docxInfo, piece.kind == DocxPieceKind.Text ? word : null, piece.runPr, metrics);
	}

	internal unsafe static double TrailingSpace(DocxInfo docxInfo, DocxPiece piece, string word)
	{
		if (piece.kind != DocxPieceKind.Text || !word.EndsWith(" "))
		{
			return 0.0;
		}
		ltdrw.FontMetrics metrics;
		string trimmed = word.TrimEnd(' ');
		// The width of the trailing spaces is the difference of two measurements: "fox " at 55
		// minus "fox" at 50 gives 5. The metrics are overwritten and discarded.
		return MeasurePiece(docxInfo, word, piece.runPr, &metrics) - MeasurePiece(docxInfo, trimmed, piece.runPr, &metrics);
	}

	/// <summary>Width from curPos to the next tab stop of the paragraph (ys), at least nothing.</summary>
	internal unsafe static double TabWidth(DocxInfo docxInfo, DocxPrgLinePr line, double curPos, DocxPiece piece)
	{
		bool isFirst = docxInfo.controls.isFirstLine;
		// For the GetIndentation call only, isFirstLine is set to whether this line is the
		// paragraph's first; the caller's value is restored afterwards.
		docxInfo.controls.isFirstLine = line.lineNum == 1;
		double startPos = GetIndentation(docxInfo, docxInfo.docxPrgPr);
		docxInfo.controls.isFirstLine = isFirst;
		TabStopLeaderCharValues leader = TabStopLeaderCharValues.None;
		double stop = ys(docxInfo, startPos, curPos, docxInfo.docxPrgPr, &leader);
		// The space to the stop, after the indentation and the current position, is clamped at
		// zero. A stop at 200 with indentation 40 and position 100 gives 60.
		return Math.Max(0.0, stop - startPos - curPos);
	}

	/// <summary>Left edge of a line's text: column, paragraph offset, indentation and justification.</summary>
	internal static double LineStartX(DocxInfo docxInfo, DocxPrgLinePr line)
	{
		DocxSectPr sectPr = docxInfo.curSectPr;
		DocxPrgPr prgPr = docxInfo.docxPrgPr;
		bool isFirst = docxInfo.controls.isFirstLine;
		// The same temporary switch of isFirstLine as in TabWidth, so the indentation matches this
		// line.
		docxInfo.controls.isFirstLine = line.lineNum == 1;
		double x = sectPr.marginLeft + sectPr.columns.curPosX + docxInfo.controls.xPrgPos + GetIndentation(docxInfo, prgPr);
		docxInfo.controls.isFirstLine = isFirst;
		// curPos keeps the width the measuring pass used on the line. With lineWidth 400 and 300
		// used, centring adds 50 and right or end alignment adds 100; other justifications add
		// nothing.
		double spare = line.lineWidth - line.curPos;
		if (prgPr.justification == JustificationValues.Center)
		{
			x += spare / 2.0;
		}
		else if (prgPr.justification == JustificationValues.Right || prgPr.justification == JustificationValues.End)
		{
			x += spare;
		}
		return x;
	}

	internal static double LineTop(DocxPrgLinePrLinkList lines, DocxPrgLinePr line)
	{
		double top = 0.0;
		// Sums the heights of the lines before line: with heights 20, 20 and 24, the third line
		// starts at 40. A line not in the list gets the whole paragraph's height.
		for (DocxPrgLinePr l = lines.first; l != null && l != line; l = l.next)
		{
			top += l.lineHeight;
		}
		return top;
	}

	internal unsafe static void DrawText(DocxInfo docxInfo, string text, DocxRunPr runPr, double x, double y, double width, double height)
	{
		tagLOGFONTW font = MakeLogFont(docxInfo, runPr);
		// Shading and then highlight are filled over the word's box before its text is added.
		if (runPr.shade)
		{
			oi(docxInfo, runPr.shadeColor, x, y, width, height);
		}
		if (runPr.highlight != HighlightColorValues.None)
		{
			oi(docxInfo, xz(runPr.highlight), x, y, width, height);
		}
		fixed (char* p = text)
		{
			AddDrawText(docxInfo.engineDispatch, p, text.Length, &font, x, y, width, height, runPr.color, uint.MaxValue, ltdrw.Alignment.Left);
		}
	}

	/// <summary>One side of a paragraph border: width in eighths of a point, at least one pixel.</summary>
	internal unsafe static void th(ltdrw.Engine* engine, DocxPrBorder border, double x1, double y1, double x2, double y2)
	{
		if (engine == null)
		{
			return;
		}
		ltdrw.Pen* pen = null;
		// The width is in eighths of a point, divided with integer arithmetic: 24 gives 3, 12
		// gives 1, and anything under 8 gives 1.
		int width = border.width < 8 ? 1 : border.width / 8;
		SetDrawPen(engine, ws(border.type), border.color, width, &pen);
		AddDrawLine(engine, pen, x1, y1, x2, y2);
		FreeDrawPen(engine, pen, &pen);
	}

	/// <summary>Fills a rectangle (paragraph shading, cell shading, highlight) while rendering.</summary>
	internal unsafe static void oi(DocxInfo docxInfo, uint color, double x, double y, double width, double height)
	{
		// Nothing is drawn in the measuring pass or without an engine.
		if (!docxInfo.flags.isRender || docxInfo.engineDispatch == null)
		{
			return;
		}
		ltdrw.Brush* brush = null;
		SetDrawBrush(docxInfo.engineDispatch, 0u, color, 0u, &brush);
		AddDrawRectangle(docxInfo.engineDispatch, null, brush, x, y, width, height);
		FreeDrawBrush(docxInfo.engineDispatch, brush, &brush);
	}
}
