using System;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Shape = DocumentFormat.OpenXml.Presentation.Shape;

// Colour, pen, run-property and placeholder lookups the drawing code rests on.
partial class Module1
{
	/// <summary>
	/// A preset colour name (dkBlue, ltGray, medAquamarine, red, ...) as 0x00BBGGRR, with its alpha and
	/// luminance children applied. An unknown name gives black.
	/// </summary>
	internal unsafe static uint RgbFromPreset(PresetColor PresetClr)
	{
		string name = Regex.Replace(PresetClr.Val.InnerText, "^(dk|lt|med)", m => m.Value == "dk" ? "Dark" : m.Value == "lt" ? "Light" : "Medium");
		System.Drawing.Color color = System.Drawing.Color.FromName(name);
		uint rgb = color.IsKnownColor ? (uint) (color.R << 16 | color.G << 8 | color.B) : 0U;
		byte alpha = 255;
		Module1.UpdateColorValues(PresetClr, &rgb, &alpha);
		return Module1.ApplyLuminance(PresetClr, rgb);
	}

	/// <summary>
	/// A scheme colour through the master's colour map and the theme's colour scheme, as 0x00BBGGRR with its
	/// luminance children applied. Names that map to nothing give the slide's background colour.
	/// </summary>
	internal unsafe static uint ParseSchemeColor(Pptx Pptx, SchemeColor SchemColor, SchemeColor StyleSchemeColor)
	{
		ThemePart themePart = Pptx.MyPptxSlide.PptxSlideMasterPart?.ThemePart ?? Pptx.PptxDoc.PresentationPart.ThemePart;
		ColorScheme scheme = themePart?.Theme?.ThemeElements?.ColorScheme;
		if (scheme == null)
		{
			return Pptx.MyPptxSlide.clBackColor;
		}
		Color2Type color;
		switch (Module1.GetMappedColorValue(Pptx, SchemColor, StyleSchemeColor))
		{
		case SchemeColorValues.Text1: case SchemeColorValues.Dark1: color = scheme.Dark1Color; break;
		case SchemeColorValues.Background1: case SchemeColorValues.Light1: color = scheme.Light1Color; break;
		case SchemeColorValues.Text2: case SchemeColorValues.Dark2: color = scheme.Dark2Color; break;
		case SchemeColorValues.Background2: case SchemeColorValues.Light2: color = scheme.Light2Color; break;
		case SchemeColorValues.Accent1: color = scheme.Accent1Color; break;
		case SchemeColorValues.Accent2: color = scheme.Accent2Color; break;
		case SchemeColorValues.Accent3: color = scheme.Accent3Color; break;
		case SchemeColorValues.Accent4: color = scheme.Accent4Color; break;
		case SchemeColorValues.Accent5: color = scheme.Accent5Color; break;
		case SchemeColorValues.Accent6: color = scheme.Accent6Color; break;
		case SchemeColorValues.Hyperlink: color = scheme.Hyperlink; break;
		case SchemeColorValues.FollowedHyperlink: color = scheme.FollowedHyperlinkColor; break;
		default: return Pptx.MyPptxSlide.clBackColor;
		}
		if (color == null)
		{
			return Pptx.MyPptxSlide.clBackColor;
		}
		// The theme holds 0x00RRGGBB; UpdateColorValues turns it into 0x00BBGGRR.
		uint rgb = Module1.ParsePptxColor2(Pptx, color);
		byte alpha = 255;
		Module1.UpdateColorValues(SchemColor, &rgb, &alpha);
		return Module1.ApplyLuminance(SchemColor, rgb);
	}

	/// <summary>
	/// Applies lumMod and lumOff (on the HSL lightness) and shade and tint (towards black and white) to 0x00BBGGRR.
	/// </summary>
	internal unsafe static uint ApplyLuminance(OpenXmlElement Color, uint rgb)
	{
		LuminanceModulation lumMod = Color.GetFirstChild<LuminanceModulation>();
		LuminanceOffset lumOff = Color.GetFirstChild<LuminanceOffset>();
		if (lumMod != null || lumOff != null)
		{
			double h, s, l;
			Module1.RGB2HSL(rgb, &h, &s, &l);
			l = l * (lumMod != null ? lumMod.Val.Value / 100000.0 : 1.0) + (lumOff != null ? lumOff.Val.Value / 100000.0 : 0.0);
			rgb = Module1.FromHSLA(h * 255.0, s * 255.0, System.Math.Max(0.0, System.Math.Min(1.0, l)) * 255.0, 1.0);
		}
		Shade shade = Color.GetFirstChild<Shade>();
		Tint tint = Color.GetFirstChild<Tint>();
		uint result = 0;
		for (int shift = 0; shift < 24; shift += 8)
		{
			double c = (rgb >> shift) & 255U;
			if (shade != null) c = c * shade.Val.Value / 100000.0;
			if (tint != null) c = c + (255.0 - c) * (1.0 - tint.Val.Value / 100000.0);
			result |= (uint) c << shift;
		}
		return result;
	}

	/// <summary>
	/// A line's pen: style (PS_NULL for no line or no colour), width in pixels (at least 1) and colour.
	/// </summary>
	internal unsafe static tagLOGPEN OutlineToLogPen(Pptx Pptx, LinePropertiesType Outline)
	{
		tagLOGPEN pen = default(tagLOGPEN);
		pen.lopnStyle = 5U;
		if (Outline == null || Outline.GetFirstChild<NoFill>() != null)
		{
			return pen;
		}
		_MYPPTXBRUSH brush = default(_MYPPTXBRUSH);
		SolidFill solidFill = Outline.GetFirstChild<SolidFill>();
		GradientFill gradientFill = Outline.GetFirstChild<GradientFill>();
		if (solidFill != null)
		{
			Module1.ParseSolidFill(Pptx, solidFill, &brush);
		}
		else if (gradientFill != null)
		{
			Module1.ParseGradientFill(Pptx, gradientFill, &brush);
		}
		else
		{
			return pen;
		}
		pen.lopnStyle = 0U;
		PresetDash dash = Outline.GetFirstChild<PresetDash>();
		if (dash != null && dash.Val != null)
		{
			switch ((PresetLineDashValues) dash.Val)
			{
			case PresetLineDashValues.Dash: case PresetLineDashValues.LargeDash: case PresetLineDashValues.SystemDash: pen.lopnStyle = 1U; break;
			case PresetLineDashValues.Dot: case PresetLineDashValues.SystemDot: pen.lopnStyle = 2U; break;
			case PresetLineDashValues.DashDot: case PresetLineDashValues.LargeDashDot: case PresetLineDashValues.SystemDashDot: pen.lopnStyle = 3U; break;
			case PresetLineDashValues.LargeDashDotDot: case PresetLineDashValues.SystemDashDotDot: pen.lopnStyle = 4U; break;
			}
		}
		pen.lopnWidth.x = System.Math.Max(1, (int) ((Outline.Width != null ? (long) Outline.Width.Value : 12700L) * Pptx.Options.uXResolution / 914400L));
		pen.lopnColor = brush.clColor;
		return pen;
	}

	/// <summary>
	/// Overwrites the run properties that rPr sets: size (hundredths of a point, as a negative pixel height), bold,
	/// italic, underline, strike-through, baseline, Latin typeface (theme +mj/+mn fonts resolved) and solid colour.
	/// </summary>
	internal unsafe static void GetMyRunProperties(Pptx Pptx, HDC__* hDc, TextCharacterPropertiesType rPr, _MYRUNPROPERTIES* pMyRunProp)
	{
		if (rPr.FontSize != null)
		{
			pMyRunProp->LogFont.lfHeight = -(int) ((long) rPr.FontSize.Value * Pptx.Options.uYResolution / 7200L);
		}
		if (rPr.Bold != null)
		{
			pMyRunProp->LogFont.lfWeight = rPr.Bold.Value ? 700 : 400;
		}
		if (rPr.Italic != null)
		{
			pMyRunProp->LogFont.lfItalic = (byte) (rPr.Italic.Value ? 1 : 0);
		}
		if (rPr.Underline != null)
		{
			pMyRunProp->LogFont.lfUnderline = (byte) ((TextUnderlineValues) rPr.Underline != TextUnderlineValues.None ? 1 : 0);
		}
		if (rPr.Strike != null)
		{
			pMyRunProp->LogFont.lfStrikeOut = (byte) ((TextStrikeValues) rPr.Strike != TextStrikeValues.NoStrike ? 1 : 0);
		}
		if (rPr.Baseline != null)
		{
			pMyRunProp->nBaseline = rPr.Baseline.Value;
		}
		LatinFont latinFont = rPr.GetFirstChild<LatinFont>();
		if (latinFont != null && latinFont.Typeface != null)
		{
			string typeface = latinFont.Typeface.Value;
			FontScheme fonts = (Pptx.MyPptxSlide.PptxSlideMasterPart?.ThemePart ?? Pptx.PptxDoc.PresentationPart.ThemePart)?.Theme?.ThemeElements?.FontScheme;
			if (typeface.StartsWith("+mj") && fonts != null)
			{
				typeface = fonts.MajorFont.LatinFont.Typeface;
			}
			else if (typeface.StartsWith("+mn") && fonts != null)
			{
				typeface = fonts.MinorFont.LatinFont.Typeface;
			}
			Module1.CopyStringToWideCharacter(pMyRunProp->LogFont.lfFaceName, typeface.Length > 31 ? typeface.Substring(0, 31) : typeface);
		}
		SolidFill solidFill = rPr.GetFirstChild<SolidFill>();
		if (solidFill != null)
		{
			_MYPPTXBRUSH brush = default(_MYPPTXBRUSH);
			Module1.ParseSolidFill(Pptx, solidFill, &brush);
			pMyRunProp->clText = brush.clColor;
			pMyRunProp->bHasColor = 1;
		}
	}

	/// <summary>
	/// Collects the placeholders of the slide's master and then its layout into PptxSlide.Placeholders: typed ones
	/// into their slots, the rest by index into phOthers. The layout's shape and size win over the master's; an
	/// untyped layout placeholder with no size of its own takes the body's.
	/// </summary>
	internal static void FillSlidePlaceholders(Pptx Pptx, MySlide PptxSlide)
	{
		MyPlaceholders placeholders = PptxSlide.Placeholders;
		ShapeTree[] trees = { PptxSlide.PptxSlideMasterPart?.SlideMaster.CommonSlideData?.ShapeTree,
			PptxSlide.PptxSlidePart.SlideLayoutPart?.SlideLayout.CommonSlideData?.ShapeTree };
		for (int nTree = 0; nTree < 2; nTree++)
		{
			if (trees[nTree] == null)
			{
				continue;
			}
			foreach (Shape shape in trees[nTree].Elements<Shape>())
			{
				PlaceholderShape ph = shape.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape;
				if (ph == null)
				{
					continue;
				}
				MyPlaceholder placeholder = null;
				switch (ph.Type != null ? (PlaceholderValues) ph.Type : PlaceholderValues.Object)
				{
				case PlaceholderValues.Title: placeholder = placeholders.PhTitle; break;
				case PlaceholderValues.Body: placeholder = placeholders.PhBody; break;
				case PlaceholderValues.CenteredTitle: placeholder = placeholders.PhCenterTitle; break;
				case PlaceholderValues.SubTitle: placeholder = placeholders.PhSubTitle; break;
				case PlaceholderValues.DateAndTime: placeholder = placeholders.PhDateTime; break;
				case PlaceholderValues.Footer: placeholder = placeholders.PhFooter; break;
				case PlaceholderValues.Header: placeholder = placeholders.phHeader; break;
				case PlaceholderValues.SlideNumber: continue;
				default:
					placeholder = placeholders.phOthers.Find(p => p.Placeholder.Index != null && ph.Index != null && (uint) p.Placeholder.Index == (uint) ph.Index);
					if (placeholder == null)
					{
						placeholder = new MyPlaceholder();
						placeholders.phOthers.Add(placeholder);
						if (placeholders.PhBody.bSizeFound != 0)
						{
							placeholder.bSizeFound = 1;
							placeholder.Left = placeholders.PhBody.Left;
							placeholder.Top = placeholders.PhBody.Top;
							placeholder.Width = placeholders.PhBody.Width;
							placeholder.Height = placeholders.PhBody.Height;
						}
					}
					break;
				}
				placeholder.Placeholder = ph;
				placeholder.LayoutShape = shape;
				Transform2D xfrm = shape.ShapeProperties?.Transform2D;
				if (xfrm != null && xfrm.Offset != null && xfrm.Extents != null)
				{
					placeholder.bSizeFound = 1;
					placeholder.Left = (long) xfrm.Offset.X * (int) Pptx.Options.uXResolution / 914400.0;
					placeholder.Top = (long) xfrm.Offset.Y * (int) Pptx.Options.uYResolution / 914400.0;
					placeholder.Width = (long) xfrm.Extents.Cx * (int) Pptx.Options.uXResolution / 914400.0;
					placeholder.Height = (long) xfrm.Extents.Cy * (int) Pptx.Options.uYResolution / 914400.0;
				}
			}
		}
	}

	/// <summary>
	/// 1 when the file lies in the temporary directory (its name starts with the temporary path), otherwise 0.
	/// </summary>
	internal unsafe static int CheckIfTempFile(char* pszFileName)
	{
		char* szTempPath = stackalloc char[261];
		if (Module1.GetTempPathW(261U, szTempPath) == 0U)
		{
			return 0;
		}
		return Module1.wcsstr(pszFileName, szTempPath) == pszFileName ? 1 : 0;
	}
}
