/*
 * Declares the enums and plain field holders that carry layout and drawing state for a
 * WordprocessingML document opened with the Open XML SDK; the types hold data only and have no
 * methods. DocxInfo is the hub: it keeps the package and its parts, the current section, page
 * counters and the pending paragraph pieces. It owns many of the other holders through readonly
 * fields created once with each instance, so those references never change while their contents
 * do. Several holders form singly linked lists through a next field, with first and last heads
 * kept in a separate list class. Arrays and reference fields not initialised here stay null until
 * other code assigns them.
 */
using System;

namespace DocXFilter
{
    internal enum DocxParagraphBorderType
    {
        Nonborder, Nonleader, NonLeader_First, Leader
    };

    internal enum DocxCurrentPosition
    {
        Beginning, DOCX_CURRENT_POSITION_CONTENT, DOCX_CURRENT_POSITION_HEADER
    };

    internal enum MsoPositionRelative
    {
        Margin, Page, Text, Line
    };

    internal enum MsoPositionHorizontal
    {
        PositionAbsolute, PositionLeft, PositionCenter, PositionRight, PositionInside, PositionOutside
    };

    internal enum MsoPosition
    {
        Static, Absolute, Relative
    };

    internal enum DocxTextType
    {
        DOCX_TEXT_NORMAL, DOCX_TEXT_PARAGRAPH
    };

    internal enum DocxBodyType
    {
        DOCX_BODY_TYPE_BODY, DOCX_BODY_TYPE_HEADER, DOCX_BODY_TYPE_FOOTER
    };


    internal class DocxInfo
    {
        /// <summary>
        /// The package and two of its parts are plain fields with no initialiser, so each stays
        /// null until assigned.
        /// </summary>
        public DocumentFormat.OpenXml.Packaging.WordprocessingDocument wordDoc;
        public DocumentFormat.OpenXml.Packaging.MainDocumentPart docPart;
        public DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart numPart;
        /// <summary>Drawing engine of the page being drawn (null while measuring).</summary>
        public unsafe ltdrw.Engine* engineDispatch;
        public double pageDPI;
        /// <summary>
        /// Each readonly holder below is built together with its DocxInfo and cannot be swapped for
        /// another object, only changed in place, so any code holding a reference to one sees every
        /// later change.
        /// </summary>
        public readonly DocxFlags flags = new DocxFlags();
        public readonly DocxControls controls = new DocxControls();
        public readonly DocxPrgLinePrLinkList docxPrgLinePr = new DocxPrgLinePrLinkList();
        /// <summary>
        /// Current and default paragraph and run properties are kept in separate fields that all
        /// start null; they share state only if the same object is assigned to both.
        /// </summary>
        public DocxPrgPr docxPrgPr;
        public DocxPrgPr docxPrgPrDefault;
        public DocxRunPr docxRunPr;
        public DocxRunPr docxRunPrDefault;
        public readonly DocxStyles docxStyles = new DocxStyles();
        public DocxFontTable fontTable;
        public readonly DocxThemeFonts docxThemeFonts = new DocxThemeFonts();
        public themeClr[] themeColor;
        public DocxAbstractNumbering[] docxAbstractNumList;
        public DocxNumbering[] docxNumList;
        public int lastNumList;
        public DocxNum docxCurNum;
        public readonly DocxSectPrList sectPrList = new DocxSectPrList();
        public DocxSectPr curSectPr;
        public readonly DocsDocSettings docxDocSettings = new DocsDocSettings();
        /// <summary>
        /// Page counters start at 0 and nothing here keeps curPageNum within totalPages.
        /// </summary>
        public int curPageNum;
        public int totalPages;
        public int secFirstPageNum;
        /// <summary>Index of the body element being laid out, the child inside it, and the child where the page began.</summary>
        public int parentElementsCount;
        public int childElementsCount;
        public int prevChildElementCount;
        /// <summary>
        /// One DocxPageElements per page, giving where that page starts and ends; it is null until
        /// an array is assigned.
        /// </summary>
        public DocxPageElements[] docxPageElements;
        public readonly DocxKeepNext keepNext = new DocxKeepNext();
        public readonly DocxTextBoxList docxTextBox = new DocxTextBoxList();
        public readonly WrapSquare wrapSquare = new WrapSquare();
        /// <summary>
        /// Unlike pieces, this list is not readonly, so the whole list can be replaced rather than
        /// only cleared.
        /// </summary>
        public System.Collections.Generic.List<DocxObject> pDocxObjects = new System.Collections.Generic.List<DocxObject>();
        public int bFlush;
        public int bIsEmptyCell;
        public double sdtLastSpaceAfter;
        public DocxBodyType bodyType;
        /// <summary>Text, tabs, breaks and pictures of the paragraph not yet laid into lines (yo) or drawn (yp).</summary>
        public readonly System.Collections.Generic.List<DocxPiece> pieces = new System.Collections.Generic.List<DocxPiece>();
        public readonly DocxFieldChar fieldChar = new DocxFieldChar();
        /// <summary>Part whose relationships resolve picture ids: the main part, or the header or footer being drawn.</summary>
        public DocumentFormat.OpenXml.Packaging.OpenXmlPart curPart;
        /// <summary>
        /// Keyed by string: Dictionary.Add throws on a key that is already present, while assigning
        /// through the indexer replaces the stored element.
        /// </summary>
        public readonly System.Collections.Generic.Dictionary<string, DocumentFormat.OpenXml.OpenXmlElement> shapeTypes = new System.Collections.Generic.Dictionary<string, DocumentFormat.OpenXml.OpenXmlElement>();
        /// <summary>Section of each page laid out so far (index 0 is page 1).</summary>
        public readonly System.Collections.Generic.List<DocxSectPr> pageSections = new System.Collections.Generic.List<DocxSectPr>();
        /// <summary>Page being drawn (0 while only counting pages).</summary>
        public int renderPage;
        /// <summary>Set while a paragraph of the body is drawn: a line that does not fit on the page, or follows a page break, starts the next one (yp).</summary>
        public bool breakLines;
    };

    /// <summary>
    /// shapesCount is stored apart from docxShapes.Length, so the array may have more slots than
    /// are counted.
    /// </summary>
    internal class DocxPrgShapes
    {
        public bool drawShapes;
        public bool getPrgShapes;
        public uint shapesCount;
        public uint curIndex;
        public DocxShape[] docxShapes;
        public bool useHyperlink;
        public readonly DocxHyperlink hyperlink = new DocxHyperlink();
    };

    /// <summary>
    /// Node of the line chain that DocxPrgLinePrLinkList heads, linked forward through next; the
    /// first, current and last character indices bound the line's text.
    /// </summary>
    internal class DocxPrgLinePr
    {
        public int lineNum;
        public int firstCharIndex;
        public int currCharIndex;
        public int lastCharIndex;
        public double lineWidth;
        public double curPos;
        public double lineHeight;
        public double textHeight;
        public double lineSpacing;
        public double ascent;
        public DocxRunPr lineDocxRunPr;
        public readonly DocxPositionalTabs positionalTabs = new DocxPositionalTabs();
        public DocxPrgLinePr next;
    };

    internal class DocxPrgBdr
    {
        public bool havePrgBorders;
        public readonly DocxPrBorders bdr = new DocxPrBorders();
        public DocxParagraphBorderType type;
        public double bdrHeight;
        public double xPos;
        public double yPos;
    };

    /// <summary>
    /// Keeps first, last and curr pointers into the DocxPrgLinePr chain beside linesCount; nothing
    /// here keeps the count and the chain in step, so code that appends or removes a line must
    /// update both.
    /// </summary>
    internal class DocxPrgLinePrLinkList
    {
        public DocxPrgLinePr first;
        public DocxPrgLinePr last;
        public DocxPrgLinePr curr;
        public int nextIndex;
        public int linesCount;
        public int firstPrgLineNum;
        public int lastPrgLineNum;
        public double prgWidth;
        public double prgHeight;
        /// <summary>
        /// Each prev/curr pair holds a value of the earlier paragraph next to the same value of the
        /// current one.
        /// </summary>
        public string prevPrgStyle;
        public string currPrgStyle;
        public double prevPrgSpacingAfter;
        public double currPrgSpacingAfter;
        public double currPrgSpacingBefore;
        public bool prevPrgContextualSpacing;
        public bool currPrgContextualSpacing;
        public int currPrgChildCount;
        public int bKeepLines;
        public int bKeepLinesTemp;
        /// <summary>Characters laid into lines so far in the measuring pass.</summary>
        public int charCount;
    };

    /// <summary>
    /// currElement is a plain index into prgBdrs, with no bounds check here.
    /// </summary>
    internal class DocxParagraphBorderList
    {
        public int currElement;
        public DocxPrgBdr[] prgBdrs;
    };

    /// <summary>
    /// srcRect is always allocated, so a null check can't show whether a crop applies; cropped is
    /// the separate marker.
    /// </summary>
    internal class DocxDrawing
    {
        public DocumentFormat.OpenXml.Drawing.Wordprocessing.WrapTextValues anchorWrapText;
        public double distBottom;
        public double distLeft;
        public double distRight;
        public double distTop;
        public double width;
        public double height;
        public DocumentFormat.OpenXml.Drawing.Wordprocessing.HorizontalRelativePositionValues hPosType;
        public DocumentFormat.OpenXml.Drawing.Wordprocessing.VerticalRelativePositionValues vPosType;
        public string picId;
        public double x;
        public double y;
        public double xSimple;
        public double ySimple;
        public bool cropped;
        public readonly DocxRectF srcRect = new DocxRectF();
    };

    /// <summary>
    /// rowsCount is kept apart from rows.Length, like the other count-and-array pairs in this file.
    /// </summary>
    internal class DocxTableHeight
    {
        public bool getTableHeight;
        public DocxRowHeight[] rows;
        public int rowsCount;
        public double tableHeight;
        public double tableWidth;
        public double xTableStartPos;
    };

    internal class DocxSdtContentBlock
    {
        public double contHeight;
        public DocxSdtContHeight[] contents;
    };

    internal class DocxRowHeight
    {
        public double rowHeight;
        public int cellsCount;
        public DocxCellHeight[] cells;
        public readonly DocxRowFlags rowFlags = new DocxRowFlags();
    };

    internal class DocxCellHeight
    {
        public double xCellPos;
        public double yCellPos;
        public double cellWidth;
        public double cellHeight;
        public double cellMaxContentWidth;
        public readonly DocxTableBorder borders = new DocxTableBorder();
        public readonly DocxCellFlags cellFlags = new DocxCellFlags();
        /// <summary>
        /// A cell has its own rowFlags object, separate from DocxRowHeight.rowFlags, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public readonly DocxRowFlags rowFlags = new DocxRowFlags();
        public readonly DocxCellMargin margin = new DocxCellMargin();
        public double contentHeight;
        /// <summary>
        /// haveShading is kept apart from shadingColor, so a colour value of 0 does not by itself
        /// mean that no shading is set.
        /// </summary>
        public bool haveShading;
        public uint shadingColor;
        public DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues align;
        /// <summary>Defaults the table style's bands gave this cell's text (xj), used again when it is drawn.</summary>
        public DocxPrgPr prgPrDefault;
        public DocxRunPr runPrDefault;
    };

    internal class RectDimensions
    {
        public double x;
        public double y;
        public double width;
        public double height;
    };

    internal class DocxTableStylePropertites
    {
        public readonly DocxTblPr tblPr = new DocxTblPr();
        public readonly DocxPrgPr pPr = new DocxPrgPr();
        public readonly DocxRunPr rPr = new DocxRunPr();
    };

    /// <summary>
    /// Name and value are both kept as strings; no conversion happens here.
    /// </summary>
    internal class themeClr
    {
        public string clrName;
        public string clrValue;
    };

    /// <summary>
    /// Linked through next into the chain whose ends DocxTextBoxList holds.
    /// </summary>
    internal class DocxTextBox
    {
        public string id;
        public DocumentFormat.OpenXml.OpenXmlElement element;
        public DocxTextBox next;
    };

    internal class DocxSdtContHeight
    {
        public double height;
    };

    internal class DocxPictureStyle
    {
        public double width;
        public double height;
        public double top;
        public double left;
        public double marginTop;
        public double marginLeft;
        public double rotation;
        /// <summary>
        /// visibility is the only field here that starts true; the enum fields start at their first
        /// members, Static, PositionAbsolute and Margin.
        /// </summary>
        public bool visibility = true;
        public bool flipX;
        public bool flipY;
        public bool fitShapeToText;
        public ulong zIndex;
        public string nextTextbox;
        public MsoPosition position;
        public MsoPositionHorizontal positionHor;
        public MsoPositionRelative positionHorRel;
        public MsoPositionRelative positionVer;
    };

    /// <summary>
    /// bSqueWrapXpos is an int rather than a bool, so any non-zero value can serve as set.
    /// </summary>
    internal class WrapSquare
    {
        public int bSqueWrapXpos;
        public double xPos;
    };

    internal class DocxShape
    {
        /// <summary>
        /// zIndex is long here but ulong in DocxPictureStyle, so copying one into the other needs
        /// an explicit cast, and in an unchecked context values above long.MaxValue come out
        /// negative.
        /// </summary>
        public long zIndex;
        public DocumentFormat.OpenXml.OpenXmlElement element;
    };

    internal class DocxSdtBlockHeight
    {
        /// <summary>
        /// countStdCont is stored apart from sdtConts.Length, in the same way as the other counts
        /// in this file.
        /// </summary>
        public int countStdCont;
        public DocxSdtContentBlock[] sdtConts;
        public double sdtHeight;
    };

    /// <summary>
    /// Ends of a singly linked chain of DocxPositionalTab nodes; the chain is empty when both are
    /// null.
    /// </summary>
    internal class DocxPositionalTabs
    {
        public DocxPositionalTab first;
        public DocxPositionalTab last;
    };

    internal class DocxPositionalTab
    {
        public double posStart;
        public double contentWidth;
        public DocxPositionalTab next;
    };

    internal class DocxFieldChar
    {
        public readonly DocxFormFieldData ffData = new DocxFormFieldData();
        /// <summary>0 outside a field, 1 in its instruction, 2 in its cached result, 3 in a result replaced by the field's own value.</summary>
        public int state;
        /// <summary>
        /// The instruction starts as an empty string rather than null, so text can be appended to
        /// it without a null check.
        /// </summary>
        public string instruction = "";
    };


    internal class DocxHyperlink
    {
        /// <summary>
        /// Both strings start empty rather than null.
        /// </summary>
        public string target = "";
        public string anchor = "";
    };

    internal class DocxFormFieldData
    {
        public string name;
        public int size;
        /// <summary>
        /// The @ prefix lets the C# keyword checked be used as the field name.
        /// </summary>
        public bool @checked;
        public string DropListText;
    };

    /// <summary>
    /// Every flag starts false until the code that lays out the table sets it.
    /// </summary>
    internal class DocxRowFlags
    {
        public bool firstRow;
        public bool lastRow;
        public bool band1Hor;
        public bool band2Hor;
    };

    internal class DocxCellFlags
    {
        public bool firstCol;
        public bool lastCol;
        public bool band1Ver;
        public bool band2Ver;
        public bool neCell;
        public bool nwCell;
        public bool seCell;
        public bool swCell;
    };

    /// <summary>Keep-with-next state: where a run of keep-next paragraphs began and how far it has got.</summary>
    internal class DocxKeepNext
    {
        public int bTempFlag;
        public int bKeepNextFlag;
        public int bKeepNextTableFlag;
        /// <summary>
        /// These fields hold a parent, a child and a line counter as three ints, the same shape
        /// that DocxElementPos uses.
        /// </summary>
        public int nKeepNextCounter;
        public int nKeepNextParent;
        public int nKeepNextPrevChild;
        public int nKeepNextPrevLine;
        public double dKeepNextPrgsHeight;
        public int bFirstTime;
    };

    internal class DocxTextBoxList
    {
        public DocxTextBox first;
        public DocxTextBox last;
    };

    /// <summary>A place in the body: top-level element, child inside it (-1: all) and line of the paragraph.</summary>
    internal class DocxElementPos
    {
        public int parent;
        public int child;
        public int prgLineNum;
    };

    /// <summary>Where one page begins and ends, with its section and the numbering counters at its start.</summary>
    internal class DocxPageElements
    {
        /// <summary>
        /// first and last are readonly and always present; a page's bounds are changed by setting
        /// their fields.
        /// </summary>
        public readonly DocxElementPos first = new DocxElementPos();
        public readonly DocxElementPos last = new DocxElementPos();
        public DocxSectPr sectPr;
        /// <summary>
        /// This stores an array reference, not a copy: if DocxInfo's own array is assigned here,
        /// later changes to its counters show through on this page too.
        /// </summary>
        public DocxAbstractNumbering[] docxAbstractNumList;
    };

    /// <summary>One object found while collecting a page's objects; bit 0 of uPosition marks a paragraph's last object.</summary>
    internal class DocxObject
    {
        /// <summary>
        /// Test the mark with (uPosition &amp; 1) != 0; the code here gives the other bits no
        /// meaning.
        /// </summary>
        public uint uPosition;
        public string text;
        public double x;
        public double y;
        public double width;
        public double height;
    };

    /// <summary>
    /// Text is value 0, so a DocxPiece whose kind is never set is treated as text.
    /// </summary>
    internal enum DocxPieceKind
    {
        Text,
        Tab,
        Break,
        Picture
    };

    /// <summary>A piece of a paragraph waiting to be laid out: text in its run properties, a tab, a break or an inline picture.</summary>
    internal class DocxPiece
    {
        /// <summary>
        /// Nothing here ties the fields to kind, so code that reads text, runPr or drawing should
        /// not expect them to be set for every kind.
        /// </summary>
        public DocxPieceKind kind;
        public string text;
        public DocxRunPr runPr;
        public double width;
        public double height;
        public DocxDrawing drawing;
    };
}
