using System.Collections.Generic;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using ParagraphProperties = DocumentFormat.OpenXml.Drawing.ParagraphProperties;
using DocumentFormat.OpenXml.Drawing;
using Shape = DocumentFormat.OpenXml.Presentation.Shape;

// The filter's own state and the native blocks it reads by offset.

// Load options from the host: 1-based page, then X and Y resolution (dpi).
[StructLayout(LayoutKind.Sequential)]
internal struct _PPTXOPTIONS
{
	internal int nPageNumber;
	internal int nXResolution;
	internal int nYResolution;
}

// The host's callback blocks; the filter only keeps the pointers.
internal struct _LOADDISPATCH { }
internal struct _INFODISPATCH { }

// Filter data handed back to FreePptxResources: the file name (wide, at 0) and the temporary-file flag at 528.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _MYFLTDATA
{
	internal fixed char szFileName[264];
	internal int bTempFile;
}

// left, top, width, height in pixels.
[StructLayout(LayoutKind.Sequential)]
internal struct _PPTXRECT2
{
	internal double Left, Top, Width, Height;
}

// +0 background (pattern) colour, +4 style, +8 colour, +12 hatch (4..12 is a LOGBRUSH), +16 colour from the
// style reference, +20 gradient.
[StructLayout(LayoutKind.Sequential)]
internal struct _MYPPTXBRUSH
{
	internal uint clBackColor;
	internal uint nStyle;
	internal uint clColor;
	internal int nHatch;
	internal int bFromStyle;
	internal int bGradient;
}

internal enum _PPTX_ELEMENT_TYPE
{
	PPTX_ELEMENT_SHAPE = 0,
	PPTX_ELEMENT_CONNECTIONSHAPE = 1,
	PPTX_ELEMENT_PICTURE = 2,
	PPTX_ELEMENT_GRAPHICFRAME = 3,
}

// One object being drawn: its brush, kind and flips, then its rectangle at 40 (left, top, width, height).
[StructLayout(LayoutKind.Sequential)]
internal struct _MYSHAPE
{
	internal _MYPPTXBRUSH Brush;      // 0
	internal _PPTX_ELEMENT_TYPE nType; // 24
	internal int bFlipH;              // 28
	internal int bFlipV;              // 32
	internal int nReserved;           // 36
	internal _PPTXRECT2 rc;           // 40
}

// Run properties: the font (92 bytes), text colour and the flags the style cascade sets; 132 bytes in all.
[StructLayout(LayoutKind.Sequential, Size = 132)]
internal struct _MYRUNPROPERTIES
{
	internal tagLOGFONTW LogFont;     // 0: lfHeight first
	internal uint clText;             // 92
	internal int bHasColor;           // 96
	internal int nBaseline;           // 100: superscript/subscript, thousandths of a percent
}

// The text layout box of one shape: bounds after insets and the pen position.
[StructLayout(LayoutKind.Sequential)]
internal struct _MYPPTXTEXTBOX
{
	internal int nLeft, nTop, nRight, nBottom;
	internal int nX, nY;
	internal int nLineHeight;
	internal int nAnchor;            // 0 top, 1 centre, 2 bottom
}

internal enum _PPTXCURRENTPART
{
	PPTX_PART_SLIDE = 0,
	PPTX_PART_SLIDELAYOUT = 1,
	PPTX_PART_SLIDEMASTER = 2,
}

internal class PptxOptions
{
	internal uint uPageNumber;
	internal uint uXResolution;
	internal uint uYResolution;
}

internal class PptxManagedRect
{
	internal double Left, Top, Width, Height;
}

// A placeholder of the layout (or, failing that, the master): its shape and its size in pixels.
internal class MyPlaceholder
{
	internal PlaceholderShape Placeholder;
	internal Shape LayoutShape;
	internal int bSizeFound;
	internal double Left, Top, Width, Height;
}

internal class MyPlaceholders
{
	internal MyPlaceholder PhTitle = new MyPlaceholder(), PhBody = new MyPlaceholder(), PhCenterTitle = new MyPlaceholder(),
		PhSubTitle = new MyPlaceholder(), PhDateTime = new MyPlaceholder(), PhFooter = new MyPlaceholder(),
		phHeader = new MyPlaceholder();
	internal List<MyPlaceholder> phOthers = new List<MyPlaceholder>();
}

internal class MySlide
{
	internal SlidePart PptxSlidePart;
	internal SlideMasterPart PptxSlideMasterPart;
	internal int nWidth, nHeight;
	internal uint clBackColor = 0xFFFFFF;
	internal MyPlaceholders Placeholders = new MyPlaceholders();
}

internal unsafe class Pptx
{
	internal PresentationDocument PptxDoc;
	internal int bFromInfo;
	internal _INFODISPATCH* pInfoDispatch;
	internal _LOADDISPATCH* pLoadDispatch;
	internal PptxOptions Options = new PptxOptions();
	internal MySlide MyPptxSlide = new MySlide();
	internal _PPTXCURRENTPART CurrentPart;
	internal PlaceholderShape CurrentPlaceholder;
	internal int bIsPlaceholder;
	internal uint nCurrentParagraphLevel = 1;
	// Run texts of the part's top-level shapes as the file has them (FixSpaceRuns), and the next one to use.
	internal List<string> AllRunTexts = new List<string>();
	internal int nNextRunText;
}

// Paragraph properties merged along the style cascade.
internal class MyParagraphProperties
{
	internal ParagraphProperties ParagProp = new ParagraphProperties();
	internal NoBullet NoBullet;
	internal CharacterBullet CharacterBullet;
	internal BulletFont BulletFont;
	internal BulletFontText BulletFontText;
	internal BulletColor BulletColor;
	internal BulletColorText BulletColorText;
	internal BulletSizePoints BulletSizePoints;
	internal BulletSizePercentage BulletSizePercentage;
	internal AutoNumberedBullet BulletAutoNum;
}

// Part names and relationship types of the package format.
internal static class PptxOfficeResource
{
	internal const string PrinterBinPart = "/ppt/printerSettings/printerSettings1.bin";
	internal const string PrinterPart = "/ppt/presentation.xml";
	internal const string PrinterRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/printerSettings";
	internal const string DocumentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
}
