/*
 * Turns the colour forms of a workbook into drawing colours. ParseXlsxColor tries rgb, then theme,
 * then indexed, falls back to black and then applies the tint. ParseSchemeColor picks a theme
 * scheme slot and applies luminance and shade. RgbFromPreset looks the name up among .NET's named
 * colours. ColorFromRgb and ChangeLuminance are the shared steps.
 */
using System;
using System.Globalization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;

// Colours: the spreadsheet's own (rgb, theme, indexed, tint) and the drawing layer's scheme and preset colours.
// All answer 0xFFBBGGRR like the helpers in Module1.cs.
internal partial class Module1
{
	// The default indexed palette (0x00RRGGBB) from index 8 on; 0-7 repeat 8-15, 64 is window text, 65 window.
	static readonly uint[] IndexedColors = {
		0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
		0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
		0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
		0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
		0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
		0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
		0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333,
		0x000000, 0xFFFFFF,
	};

	/// <summary>
	/// Drops any alpha byte and swaps red and blue, so 0xFF3366 and 0xFFFF3366 both give
	/// 0xFF6633FF.
	/// </summary>
	static uint ColorFromRgb(uint rgb)
	{
		return 0xFF000000u | (rgb & 0xFF) << 16 | (rgb & 0xFF00) | (rgb >> 16 & 0xFF);
	}

	// Lightness of a colour scaled by mod and moved by off (both in parts of 1).
	unsafe static uint ChangeLuminance(uint color, double mod, double off)
	{
		double h, s, l;
		RGB2HSL(color, &h, &s, &l);
		return FromHSLA(h, s, Math.Max(0.0, Math.Min(1.0, l * mod + off)), 1.0);
	}

	internal static uint ParseXlsxColor(Xlsx Xlsx, ColorType Clr)
	{
		if (Clr == null)
		{
			return 0xFF000000u;
		}
		uint color;
		if (Clr.Rgb != null)
		{
			color = ColorFromRgb(uint.Parse(Clr.Rgb.Value, NumberStyles.AllowHexSpecifier));
		}
		else if (Clr.Theme != null)
		{
			color = GetThemeColor(Xlsx, (int)Clr.Theme.Value);
		}
		else if (Clr.Indexed != null)
		{
			uint index = Clr.Indexed.Value;
			// Indexes 0-7 read entries 0-7. Higher indexes shift down by 8 and are capped at the
			// last entry, so 64 reads entry 56, and 65 and above read entry 57.
			color = ColorFromRgb(IndexedColors[index < 8 ? index : Math.Min(index - 8, 57u)]);
		}
		else
		{
			color = 0xFF000000u;
		}
		if (Clr.Tint != null && Clr.Tint.Value != 0.0)
		{
			double tint = Clr.Tint.Value;
			// A negative tint darkens and a positive one lightens. Lightness 0.8 with tint -0.25
			// becomes 0.6, and 0.5 with tint 0.4 becomes 0.5 * 0.6 + 0.4 = 0.7.
			color = tint < 0.0 ? ChangeLuminance(color, 1.0 + tint, 0.0) : ChangeLuminance(color, 1.0 - tint, tint);
		}
		return color;
	}

	internal static uint ParseSchemeColor(Xlsx Xlsx, A.SchemeColor SchemeClr)
	{
		int index;
		// The scheme's children are read by position: dark and light pairs, then accents, then the
		// two hyperlink colours. Accent1 and any value not listed take slot 4.
		switch (SchemeClr.Val.Value)
		{
		case A.SchemeColorValues.Text1:
		case A.SchemeColorValues.Dark1:
			index = 0;
			break;
		case A.SchemeColorValues.Background1:
		case A.SchemeColorValues.Light1:
			index = 1;
			break;
		case A.SchemeColorValues.Text2:
		case A.SchemeColorValues.Dark2:
			index = 2;
			break;
		case A.SchemeColorValues.Background2:
		case A.SchemeColorValues.Light2:
			index = 3;
			break;
		case A.SchemeColorValues.Accent2: index = 5; break;
		case A.SchemeColorValues.Accent3: index = 6; break;
		case A.SchemeColorValues.Accent4: index = 7; break;
		case A.SchemeColorValues.Accent5: index = 8; break;
		case A.SchemeColorValues.Accent6: index = 9; break;
		case A.SchemeColorValues.Hyperlink: index = 10; break;
		case A.SchemeColorValues.FollowedHyperlink: index = 11; break;
		default: index = 4; break;
		}
		A.ColorScheme scheme = Xlsx.XlsxDoc.WorkbookPart.ThemePart?.Theme.ThemeElements.ColorScheme;
		if (scheme == null)
		{
			// With no theme part, the sheet's background colour is returned without modifiers.
			return Xlsx.MySheet.clBackColor;
		}
		uint color = ParseXlsxColor2(Xlsx, (A.Color2Type)scheme.ChildElements[index]);
		A.LuminanceModulation lumMod = SchemeClr.GetFirstChild<A.LuminanceModulation>();
		A.LuminanceOffset lumOff = SchemeClr.GetFirstChild<A.LuminanceOffset>();
		if (lumMod != null || lumOff != null)
		{
			// Values are in thousandths of a percent, so lumMod 75000 alone keeps 75 % of the
			// lightness. A missing one counts as 100000 or 0.
			color = ChangeLuminance(color, (lumMod != null ? lumMod.Val.Value : 100000) / 100000.0, (lumOff != null ? lumOff.Val.Value : 0) / 100000.0);
		}
		A.Shade shade = SchemeClr.GetFirstChild<A.Shade>();
		if (shade != null)
		{
			double f = shade.Val.Value / 100000.0;
			// Shade scales each channel toward black and keeps full alpha, so shade 50000 turns a
			// channel of 200 into 100.
			color = 0xFF000000u | (uint)((color >> 16 & 0xFF) * f) << 16 | (uint)((color >> 8 & 0xFF) * f) << 8 | (uint)((color & 0xFF) * f);
		}
		return color;
	}

	// Preset names are the CSS colour names written with dk, lt and med for Dark, Light and Medium.
	internal static uint RgbFromPreset(A.PresetColor PresetClr)
	{
		string name = PresetClr.Val.InnerText;
		// Example: "dkBlue" becomes "DarkBlue" and "medSeaGreen" becomes "MediumSeaGreen". Other
		// names are looked up unchanged.
		if (name.StartsWith("dk"))
		{
			name = "Dark" + name.Substring(2);
		}
		else if (name.StartsWith("lt"))
		{
			name = "Light" + name.Substring(2);
		}
		else if (name.StartsWith("med"))
		{
			name = "Medium" + name.Substring(3);
		}
		System.Drawing.Color color = System.Drawing.Color.FromName(name);
		return 0xFF000000u | (uint)color.B << 16 | (uint)color.G << 8 | color.R;
	}
}
