using System;
using DocumentFormat.OpenXml.Packaging;
using System.IO;
using System.Xml;

/// <summary>
/// Plain holder of converter state with no constructor or methods, so every field starts at its
/// default (zero, false-as-0, or null) until a caller assigns it; arrHatchIds in particular is null
/// until allocated. The b-prefixed and count fields are ints rather than bools, so code reading
/// them should test for zero and nonzero. The class never opens, flushes or disposes Document,
/// MainPartWriter or DocXFileStream, so whoever creates them must release them. pRGBPalette is a
/// raw unsafe pointer that the garbage collector does not track, so the palette memory must stay
/// valid and pinned for as long as this field is read, and the project must be compiled with unsafe
/// code enabled.
/// </summary>
class DocxVariables
{
    /// <summary>
    /// Flag to indicate frist page conversion
    /// </summary>
    public int bFirstPage;
    /// <summary>
    /// Flag to indicate an empty or near-empty page
    /// </summary>
    public int bPageEmpty;
    /// <summary>
    ///  the document object.
    /// </summary>
    public WordprocessingDocument Document;
    /// <summary>
    /// Last identifier used for image parts
    /// </summary>
    public int iImageId;
    /// <summary>
    /// Last identifier used for OLE object parts
    /// </summary>
    public int iObjectId;
    /// <summary>
    /// The text writer for the "document.xml" : main part of the document.
    /// </summary>
    public XmlTextWriter MainPartWriter;
    /// <summary>
    /// Width of the page as defined in the media type media type.
    /// </summary>
    public uint uPageWidth;
    /// <summary>
    /// Height of the page as defined in the media type media type.
    /// </summary>
    public uint uPageHeight;
    /// <summary>
    /// Margin of the page as defined in the media type media type.
    /// </summary>
    public uint uLeftMargin;
    /// <summary>
    /// Margin of the page as defined in the media type media type.
    /// </summary>
    public uint uTopMargin;
    /// <summary>
    /// Margin of the page as defined in the media type media type.
    /// </summary>
    public uint uRightMargin;
    /// <summary>
    /// Margin of the page as defined in the media type media type.
    /// </summary>
    public uint uBottomMargin;

    #region md document shadow flags
    /// <summary>
    /// To know if we need to write the internal page background.
    /// </summary>
    public int bUseBackgroundColor;
    /// <summary>
    /// RGB to use for document background image.
    /// </summary>
    public uint crBackgroundColor;
    #endregion

    #region view model shadow flags
    /// <summary>
    /// Shadow of the device horizontal resolution (in DPIs).
    /// </summary>
    public int xDpi;
    /// <summary>
    /// Shadow of the device vertical resolution (in DPIs).
    /// </summary>
    public int yDpi;
    /// <summary>
    /// Shadow of the pallet used in the current view model.
    /// </summary>
    public unsafe tagRGBQUAD* pRGBPalette;
    #endregion

    #region object shadow flags
    /// <summary>
    /// Object status flags.
    /// </summary>
    public uint uHatchFlags;
    #endregion

    /// <summary>
    /// Table of the n° of the styles for text-hatched: "h.a" where a is in [0, 15]).
    /// </summary>
    public int[] arrHatchIds;
    /// <summary>
    /// The unique file stream returned by open package part.
    /// </summary>
    public Stream DocXFileStream;

    #region paragraph variables
    /// <summary>
    /// Conditional flag to avoid opening a empty paragraph. If the paragraph contains no tab nor text it will be destroyed.
    /// </summary>
    public int bParagraphOpened;
    /// <summary>
    /// Conditional flag to for management of 1RST paragraph at block level.
    /// </summary>
    public int b1stParagraph;
    /// <summary>
    /// Conditional flag to restart the paragraph management at each new line.
    /// </summary>
    public int bNewLine;
    /// <summary>
    /// Conditional flag to insert break line after a tabulation. If the paragraph contains no tab nor text it will be destroyed.
    /// </summary>
    public int bInsertBreakLine;
    /// <summary>
    /// New line element have to be rendered as full paragraph to conxerve columns. It is possible the use tabulation feature, it so the file is smaller, then allocate a maximum.
    /// </summary>
    public int nLinePartsCount;
    /// <summary>
    /// A line can contains multi parts and multi paragraphs with tabulations
    /// </summary>
    public int nTotalLineParts;
    /// <summary>
    /// Last absolute vertical coordinate of the last line rendered in the page.
    /// </summary>
    public double dPrevY;
    /// <summary>
    /// Last absolute horizontal coordinate of the last line rendered in the page.
    /// </summary>
    public double dPrevX;
    /// <summary>
    /// Baseline of the last text element written.
    /// </summary>
    public int nPevBasline;
    /// <summary>
    /// Flag to indicate that the current output started in a line containing tabs.
    /// </summary>
    public int nParagraphTabsCount;
    #endregion

    /// <summary>
    /// Twips correction factor.
    /// </summary>
    public double dFactor;

    /// <summary>
    /// Reserved for futur edevelopment.
    /// </summary>
    public uint uFlags;
}
