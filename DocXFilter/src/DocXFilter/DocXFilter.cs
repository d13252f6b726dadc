/*
 * Holds the formatting and layout state of a Word document as plain mutable classes: sections with
 * their headers, footers and columns, fonts, styles, numbering, paragraph, run and table
 * properties, and the running layout positions and flags. Tab stops, sections, fonts and styles
 * are chained as linked nodes reached from first and last fields, while column widths, numbering
 * levels and grid widths sit in arrays. Nested property groups are readonly fields created
 * together with their owner, so callers fill them in place and never replace them. The CopyTo
 * methods copy table-related formatting field by field into an existing destination, recursing
 * into nested groups but sharing OpenXmlElement references.
 */
using System;

namespace DocXFilter
{
    /// <summary>
    /// Frame placement of a paragraph: size, position, alignment, anchoring and sizing rules, with
    /// the enumerations taken straight from the Open XML SDK; isFrame is held as an int, not a
    /// bool.
    /// </summary>
    internal class DocxPrFrameProp
    {
        public int isFrame;
        public double height;
        public double width;
        public double x;
        public double y;
        public DocumentFormat.OpenXml.Wordprocessing.HorizontalAlignmentValues xAlign;
        public DocumentFormat.OpenXml.Wordprocessing.VerticalAlignmentValues yAlign;
        public DocumentFormat.OpenXml.Wordprocessing.VerticalAnchorValues verPosType;
        public DocumentFormat.OpenXml.Wordprocessing.HorizontalAnchorValues horPosType;
        public DocumentFormat.OpenXml.Wordprocessing.HeightRuleValues heightType;
        public DocumentFormat.OpenXml.Wordprocessing.TextWrappingValues widthType;
    };
    
    /// <summary>
    /// One tab stop in a doubly linked list owned by DocxPrTabs. ys walks this list from first
    /// through next and takes the first node past the current position, so that node is the nearest
    /// stop only when the list is kept in ascending tabPos order.
    /// </summary>
    internal class DocxTab
    {
        public DocumentFormat.OpenXml.Wordprocessing.TabStopLeaderCharValues tabLeader;
        /// <summary>
        /// ys compares this against startPos + curPos, so it must use the same units and origin as
        /// that sum.
        /// </summary>
        public double tabPos;
        public DocumentFormat.OpenXml.Wordprocessing.TabStopValues tabType;
        /// <summary>
        /// next is the only link ys follows; prev is not read by ys.
        /// </summary>
        public DocxTab next;
        public DocxTab prev;
    };
    
    /// <summary>
    /// Head, tail and count of a paragraph's tab list; ys reads the list only when count is above
    /// zero, so count must be kept in step with the nodes or the explicit stops are ignored.
    /// </summary>
    internal class DocxPrTabs
    {
        public DocxTab first;
        public DocxTab last;
        public int count;
    };
    
    /// <summary>
    /// One header or footer reference of a section: its relationship id, a height, the element and
    /// the package part; a single class serves both kinds, so it carries a slot for a HeaderPart
    /// and one for a FooterPart.
    /// </summary>
    internal class DocxHeaderFooterRef
    {
        public string id;
        public double height;
        public DocumentFormat.OpenXml.OpenXmlElement element;
        public DocumentFormat.OpenXml.Packaging.HeaderPart headerPart;
        public DocumentFormat.OpenXml.Packaging.FooterPart footerPart;
    };
    
    /// <summary>
    /// The three reference variants a section may carry, for the first page, the default pages and
    /// even pages; each is created empty with its owner, so a variant that is never filled shows up
    /// as an object with a null id rather than as a null field.
    /// </summary>
    internal class DocxHeaderFooter
    {
        public readonly DocxHeaderFooterRef first = new DocxHeaderFooterRef();
        /// <summary>
        /// The @ prefix lets the C# keyword default serve as the field name.
        /// </summary>
        public readonly DocxHeaderFooterRef @default = new DocxHeaderFooterRef();
        public readonly DocxHeaderFooterRef even = new DocxHeaderFooterRef();
    };
    
    internal class DocxSectCol
    {
        public double space;
        public double width;
    };
    
    /// <summary>
    /// Column layout of a section: the column count, the separator flag and per-column space and
    /// width in col, together with curCol, curPosX and curPosY, so the same object holds both the
    /// column definition and a current column and position.
    /// </summary>
    internal class DocxSectCols
    {
        public int count;
        public bool separator;
        /// <summary>
        /// Not allocated here, so it stays null until assigned; its length is set independently of
        /// count.
        /// </summary>
        public DocxSectCol[] col;
        public int curCol;
        public double curPosX;
        public double curPosY;
    };
    
    /// <summary>
    /// Page setup of one section: page size and orientation, the seven margins, page numbering
    /// start and format, the section break type, title-page and gutter-side flags, the header and
    /// footer references, column layout, and header and footer heights and starting positions.
    /// </summary>
    internal class DocxSectPr
    {
        public double pageHeight;
        public double pageWidth;
        public DocumentFormat.OpenXml.Wordprocessing.PageOrientationValues pageOrient;
        public double marginTop;
        public double marginBottom;
        public double marginLeft;
        public double marginRight;
        public double marginHeader;
        public double marginFooter;
        public double marginGutter;
        public int numberStart;
        public DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues numberFormat;
        public bool haveHeaderFooter;
        public DocumentFormat.OpenXml.Wordprocessing.SectionMarkValues sectionType;
        public bool gutterOnRight;
        public bool titlePage;
        /// <summary>
        /// footerRef and headerRef each own their three variants from construction, so neither
        /// field is ever null.
        /// </summary>
        public readonly DocxHeaderFooter footerRef = new DocxHeaderFooter();
        public readonly DocxHeaderFooter headerRef = new DocxHeaderFooter();
        public readonly DocxSectCols columns = new DocxSectCols();
        public double widthScaleFactor;
        public double headerHeight;
        public double footerHeight;
        public double headerStartingPos;
        public double footerStartingPos;
        /// <summary>
        /// Sections form a singly linked chain through this field, with DocxSectPrList holding its
        /// two ends.
        /// </summary>
        public DocxSectPr next;
        public int secFirstPage;
    };
    
    /// <summary>
    /// Head and tail of the section chain; holding last lets a new section be linked onto the end
    /// without walking from first.
    /// </summary>
    internal class DocxSectPrList
    {
        public DocxSectPr first;
        public DocxSectPr last;
    };
    
    /// <summary>
    /// One font table entry: the font name and alternate name, the panose bytes, pitch, character
    /// set and family, four embedded-font strings for the regular, bold, italic and bold-italic
    /// faces, and the link to the next entry.
    /// </summary>
    internal class DocxFont
    {
        public string name;
        public string altName;
        /// <summary>
        /// Not allocated by this class, so it is null until assigned.
        /// </summary>
        public byte[] panose1;
        public byte pitch;
        public byte charSet;
        public byte fontFamily;
        public string pszEmbedRegularFont;
        public string pszEmbedBoldFont;
        public string pszEmbedItalicFont;
        public string pszEmbedBoldItalicFont;
        public DocxFont next;
    };
    
    /// <summary>
    /// Pairs an Open XML Level element with the mutable counter curNum kept beside it for that
    /// level.
    /// </summary>
    internal class DocxLevel
    {
        public int curNum;
        public DocumentFormat.OpenXml.Wordprocessing.Level lvl;
    };
    
    /// <summary>
    /// An abstract numbering definition: its own id, a numId, one DocxLevel per entry of levels and
    /// an optional numStyleLink name.
    /// </summary>
    internal class DocxAbstractNumbering
    {
        public int abstractNumId;
        public int numId;
        public DocxLevel[] levels;
        public string numStyleLink;
    };
    
    /// <summary>
    /// A per-level override held by DocxNumbering: the level index, a start override value and an
    /// int updated marker.
    /// </summary>
    internal class DocxLevelOverride
    {
        public int lvlIndex;
        public int startOverride;
        public int updated;
    };
    
    /// <summary>
    /// A numbering instance: numId and abstractNumId, a reference to the DocxAbstractNumbering
    /// object (assigning it shares that object, not a copy) and an array of per-level overrides,
    /// which is null until assigned.
    /// </summary>
    internal class DocxNumbering
    {
        public int abstractNumId;
        public int numId;
        public DocxAbstractNumbering abstractNum;
        public DocxLevelOverride[] lvlOverride;
    };
    
    /// <summary>
    /// Paragraph indents held as ints; ys compares hanging and firstLine directly against double
    /// tab positions and against curPos, so these values must be in the same units as tab positions
    /// for those comparisons to hold.
    /// </summary>
    internal class DocxPrIndentation
    {
        public int left;
        public int right;
        public int firstLine;
        public int hanging;
        public int indentType;
    };
    
    /// <summary>
    /// Twelve flags marking which conditional table regions apply: the horizontal and vertical
    /// bands, the first and last row and column, and the four corner cells.
    /// </summary>
    internal class DocxConditionalFormatStyle
    {
        public bool band1Horz;
        public bool band1Vert;
        public bool band2Horz;
        public bool band2Vert;
        public bool firstCol;
        public bool firstRow;
        public bool lastCol;
        public bool lastRow;
        public bool neCell;
        public bool nwCell;
        public bool seCell;
        public bool swCell;
        
        /// <summary>
        /// Copies all twelve flags into des by value, so later changes on either side stay
        /// independent; des must be non-null or the first assignment throws NullReferenceException.
        /// </summary>
        public void CopyTo(DocxConditionalFormatStyle des)
        {
            des.band1Horz = this.band1Horz;
            des.band1Vert = this.band1Vert;
            des.band2Horz = this.band2Horz;
            des.band2Vert = this.band2Vert;
            des.firstCol = this.firstCol;
            des.firstRow = this.firstRow;
            des.lastCol = this.lastCol;
            des.lastRow = this.lastRow;
            des.neCell = this.neCell;
            des.nwCell = this.nwCell;
            des.seCell = this.seCell;
            des.swCell = this.swCell;
        }
    }
    
    /// <summary>
    /// One edge of a table or cell border: whether it is present, its style, size, colour held as a
    /// uint, and spacing.
    /// </summary>
    internal class DocxTableBorderValues
    {
        public bool haveBorder;
        public DocumentFormat.OpenXml.Wordprocessing.BorderValues value;
        public int size;
        public uint color;
        public int space;
        
        /// <summary>
        /// Copies all five fields by value into des.
        /// </summary>
        public void CopyTo(DocxTableBorderValues des)
        {
            des.haveBorder = this.haveBorder;
            des.value = this.value;
            des.size = this.size;
            des.color = this.color;
            des.space = this.space;
        }
    }
    
    /// <summary>
    /// The six border edges of a table or cell, the four outer sides plus the inside horizontal and
    /// inside vertical lines, with haveBorders as a separate overall flag.
    /// </summary>
    internal class DocxTableBorder
    {
        public bool haveBorders;
        public readonly DocxTableBorderValues top = new DocxTableBorderValues();
        public readonly DocxTableBorderValues left = new DocxTableBorderValues();
        public readonly DocxTableBorderValues bottom = new DocxTableBorderValues();
        public readonly DocxTableBorderValues right = new DocxTableBorderValues();
        public readonly DocxTableBorderValues insideHor = new DocxTableBorderValues();
        public readonly DocxTableBorderValues insideVer = new DocxTableBorderValues();
        
        /// <summary>
        /// Copies the flag and then each edge into the edge objects des already owns, which always
        /// exist because the edge fields are readonly and created with des; afterwards no edge
        /// object is shared between the two.
        /// </summary>
        public void CopyTo(DocxTableBorder des)
        {
            des.haveBorders = this.haveBorders;
            this.top.CopyTo(des.top);
            this.left.CopyTo(des.left);
            this.bottom.CopyTo(des.bottom);
            this.right.CopyTo(des.right);
            this.insideHor.CopyTo(des.insideHor);
            this.insideVer.CopyTo(des.insideVer);
        }
    }

    /// <summary>
    /// Raw conditional-formatting elements of a table style, one slot for each region named in
    /// DocxConditionalFormatStyle plus wholeTable; any slot may be null.
    /// </summary>
    internal class DocxTableStylePropertitesList
    {
        public DocumentFormat.OpenXml.OpenXmlElement band1Horz;
        public DocumentFormat.OpenXml.OpenXmlElement band1Vert;
        public DocumentFormat.OpenXml.OpenXmlElement band2Horz;
        public DocumentFormat.OpenXml.OpenXmlElement band2Vert;
        public DocumentFormat.OpenXml.OpenXmlElement firstCol;
        public DocumentFormat.OpenXml.OpenXmlElement firstRow;
        public DocumentFormat.OpenXml.OpenXmlElement lastCol;
        public DocumentFormat.OpenXml.OpenXmlElement lastRow;
        public DocumentFormat.OpenXml.OpenXmlElement neCell;
        public DocumentFormat.OpenXml.OpenXmlElement nwCell;
        public DocumentFormat.OpenXml.OpenXmlElement seCell;
        public DocumentFormat.OpenXml.OpenXmlElement swCell;
        public DocumentFormat.OpenXml.OpenXmlElement wholeTable;
        
        /// <summary>
        /// Copies the thirteen element references, not the elements, so this and des then point at
        /// the same OpenXmlElement objects and any change made to an element shows through both.
        /// </summary>
        public void CopyTo(DocxTableStylePropertitesList des)
        {
            des.band1Horz = this.band1Horz;
            des.band1Vert = this.band1Vert;
            des.band2Horz = this.band2Horz;
            des.band2Vert = this.band2Vert;
            des.firstCol = this.firstCol;
            des.firstRow = this.firstRow;
            des.lastCol = this.lastCol;
            des.lastRow = this.lastRow;
            des.neCell = this.neCell;
            des.nwCell = this.nwCell;
            des.seCell = this.seCell;
            des.swCell = this.swCell;
            des.wholeTable = this.wholeTable;
        }
    }
    
    /// <summary>
    /// One style definition: the id, display name, basedOn and link names, the style type and the
    /// raw property elements for paragraph, run, table, cell and row, plus the conditional table
    /// parts; styles chain through next.
    /// </summary>
    internal class DocxStyle
    {
        public bool defaultStyle;
        public string styleId;
        public string styleName;
        public string basedOn;
        public string link;
        public DocumentFormat.OpenXml.Wordprocessing.StyleValues styleType;
        public DocumentFormat.OpenXml.OpenXmlElement pPrElement;
        public DocumentFormat.OpenXml.OpenXmlElement rPrElement;
        public DocumentFormat.OpenXml.OpenXmlElement tblPrElement;
        public DocumentFormat.OpenXml.OpenXmlElement tcPrElement;
        public DocumentFormat.OpenXml.OpenXmlElement trPrElement;
        public DocxTableStylePropertitesList tblStylePrElement;
        public DocxStyle next;
    };
    
    /// <summary>
    /// Head and tail of the style chain built from DocxStyle.next.
    /// </summary>
    internal class DocxStyles
    {
        public DocxStyle first;
        public DocxStyle last;
    };
    
    /// <summary>
    /// Head and tail of the font chain built from DocxFont.next.
    /// </summary>
    internal class DocxFontTable
    {
        public DocxFont first;
        public DocxFont last;
    };
    
    /// <summary>
    /// Paragraph spacing before and after, each as a plain value and as a line-based value, plus
    /// the line spacing value and the rule that says how line is to be read (automatic, exact or at
    /// least).
    /// </summary>
    internal class DocxPrSpacing
    {
        public int after;
        public int afterLines;
        public int before;
        public int beforeLines;
        public int line;
        public DocumentFormat.OpenXml.Wordprocessing.LineSpacingRuleValues lineRule;
    };

    /// <summary>
    /// One border edge of a paragraph or the box drawn around a run: haveBorder is an int while
    /// isFrame and isShadow are bools, and the colour is held as a uint.
    /// </summary>
    internal class DocxPrBorder
    {
        public int haveBorder;
        public uint color;
        public DocumentFormat.OpenXml.Wordprocessing.BorderValues type;
        public int width;
        public int space;
        public bool isFrame;
        public bool isShadow;
    };
    
    /// <summary>
    /// The four sides of a paragraph border, each owned from construction, so none of them is ever
    /// null.
    /// </summary>
    internal class DocxPrBorders
    {
        public readonly DocxPrBorder top = new DocxPrBorder();
        public readonly DocxPrBorder left = new DocxPrBorder();
        public readonly DocxPrBorder right = new DocxPrBorder();
        public readonly DocxPrBorder bottom = new DocxPrBorder();
    };
    
    /// <summary>
    /// Shading colour and fill held as uints, with haveShading as a separate flag.
    /// </summary>
    internal class DocxShading
    {
        public uint color;
        public uint fill;
        public bool haveShading;
    };
    
    /// <summary>
    /// Resolved paragraph properties: justification, plus indentation, spacing, frame, tab stops,
    /// borders and shading as owned readonly groups, followed by text alignment, text direction,
    /// contextual spacing, the paragraph style ids, the conditional format and the pStyle name.
    /// </summary>
    internal class DocxPrgPr
    {
        public DocumentFormat.OpenXml.Wordprocessing.JustificationValues justification;
        public readonly DocxPrIndentation indentation = new DocxPrIndentation();
        public readonly DocxPrSpacing spacing = new DocxPrSpacing();
        public readonly DocxPrFrameProp frameProp = new DocxPrFrameProp();
        /// <summary>
        /// Starts empty with count zero, so until stops are added ys steps by the document's
        /// default tab interval.
        /// </summary>
        public readonly DocxPrTabs tabs = new DocxPrTabs();
        public readonly DocxPrBorders prgBorders = new DocxPrBorders();
        public readonly DocxShading shading = new DocxShading();
        public DocumentFormat.OpenXml.Wordprocessing.VerticalTextAlignmentValues textAlignment;
        public bool textDirection;
        public bool contextualSpacing;
        public int prgStylesCount;
        public int prgStyleMax;
        /// <summary>
        /// prgStylesCount and prgStyleMax are kept separately from this array, which is not created
        /// here and stays null until assigned, unlike the readonly groups above.
        /// </summary>
        public string[] prgStylesId;
        /// <summary>
        /// Not created by this class, unlike the row and cell cnfStyle objects that the DocxTblPr
        /// constructor allocates.
        /// </summary>
        public DocxConditionalFormatStyle cnfStyle;
        public string pStyle;
    };
    
    /// <summary>
    /// Running positions and sizes: the current x and y, the paragraph, frame and table start
    /// positions, the paragraph height, the logical page width and height, the table start x and
    /// the kind of text currently being handled.
    /// </summary>
    internal class DocxControls
    {
        public bool isFirstLine;
        public double xPos;
        public double yPos;
        public double xPrgPos;
        public double xFramePos;
        public double yFramePos;
        public double xTablePos;
        public double yStartPos;
        public double paragraphHeight;
        public double pageLogicalWidth;
        public double pageLogicalHeight;
        public double tblXStartPos;
        public DocxTextType TextType;
    };
    
    /// <summary>
    /// Boolean switches reached through DocxInfo.flags; ys sets isRightTab when it lands on a right
    /// or end stop and never clears it, so the flag stays set until other code resets it.
    /// </summary>
    internal class DocxFlags
    {
        public bool isInfo;
        public bool isLoad;
        public bool isRender;
        public bool getDocxObjects;
        public bool isNum;
        public bool isRightTab;
        public bool getPrgLinePr;
        public bool getNextSectPr;
        public bool isObjAfter;
    };
    
    /// <summary>
    /// Four cell margins held as doubles.
    /// </summary>
    internal class DocxCellMargin
    {
        public double left;
        public double right;
        public double top;
        public double bottom;
        /// <summary>
        /// Copies all four sides by value into des.
        /// </summary>
        public void CopyTo(DocxCellMargin des)
        {
            des.top = this.top;
            des.left = this.left;
            des.right = this.right;
            des.bottom = this.bottom;
        }
    };
    
    /// <summary>
    /// A row height value and its rule (auto, at least or exact).
    /// </summary>
    internal class DocxRowHeightValue
    {
        public double value;
        public DocumentFormat.OpenXml.Wordprocessing.HeightRuleValues rule;
        
        public void CopyTo(DocxRowHeightValue des)
        {
            des.value = this.value;
            des.rule = this.rule;
        }
    };
    
    /// <summary>
    /// Row formatting: the can't-split flag, height, widths before and after, cell spacing,
    /// alignment, the hidden flag, the grid offsets before and after, and the conditional format.
    /// </summary>
    internal class DocxTableRow
    {
        public bool isCantSplit;
        public readonly DocxRowHeightValue height = new DocxRowHeightValue();
        public double widthBefore;
        public double widthAfter;
        public double cellSpacing;
        public DocumentFormat.OpenXml.Wordprocessing.TableRowAlignmentValues align;
        public bool isHidden;
        public double gridBefore;
        public double gridAfter;
        public DocxConditionalFormatStyle cnfStyle;
        
        /// <summary>
        /// Copies the scalar fields and recurses into height and cnfStyle; cnfStyle is not created
        /// by this class, so both this and des must already have it set or the last call throws.
        /// The DocxTblPr constructor sets it for the row it owns.
        /// </summary>
        public void CopyTo(DocxTableRow des)
        {
            des.isCantSplit = this.isCantSplit;
            this.height.CopyTo(des.height);
            des.widthBefore = this.widthBefore;
            des.widthAfter = this.widthAfter;
            des.cellSpacing = this.cellSpacing;
            des.align = this.align;
            des.isHidden = this.isHidden;
            des.gridBefore = this.gridBefore;
            des.gridAfter = this.gridAfter;
            this.cnfStyle.CopyTo(des.cnfStyle);
        }
    };
    
    /// <summary>
    /// Formatting of one table cell: borders, margins, horizontal and vertical merge state,
    /// background, pattern and text shading colours, wrapping, grid span and span index, fit-text
    /// flag, vertical alignment, width, text direction, content height and the conditional format.
    /// </summary>
    internal class DocxTableCell
    {
        public readonly DocxTableBorder borders = new DocxTableBorder();
        public readonly DocxCellMargin cellMargin = new DocxCellMargin();
        public DocumentFormat.OpenXml.Wordprocessing.MergedCellValues horMergedCell;
        public DocumentFormat.OpenXml.Wordprocessing.MergedCellValues verMergedCell;
        public bool haveShading;
        public uint shadingBackgroundColor;
        public uint shadingPatternColor;
        public bool haveShadingText;
        public uint shadingTextColor;
        public bool noWrap;
        public int gridSpan;
        public int gridSpanIndex;
        public bool isFitText;
        public DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues align;
        public double width;
        public DocumentFormat.OpenXml.Wordprocessing.TextDirectionValues textDirection;
        public double contentHeight;
        public DocxConditionalFormatStyle cnfStyle;
        public bool bVerMerge;
        
        /// <summary>
        /// Copies every field, recursing into borders and cellMargin; cnfStyle must already exist
        /// on both this and des, which the DocxTblPr constructor arranges for its own cell.
        /// </summary>
        public void CopyTo(DocxTableCell des)
        {
            this.borders.CopyTo(des.borders);
            this.cellMargin.CopyTo(des.cellMargin);
            des.horMergedCell = this.horMergedCell;
            des.verMergedCell = this.verMergedCell;
            des.haveShading = this.haveShading;
            des.shadingBackgroundColor = this.shadingBackgroundColor;
            des.shadingPatternColor = this.shadingPatternColor;
            des.haveShadingText = this.haveShadingText;
            des.shadingTextColor = this.shadingTextColor;
            des.noWrap = this.noWrap;
            des.gridSpan = this.gridSpan;
            des.gridSpanIndex = this.gridSpanIndex;
            des.isFitText = this.isFitText;
            des.align = this.align;
            des.width = this.width;
            des.textDirection = this.textDirection;
            des.contentHeight = this.contentHeight;
            des.bVerMerge = this.bVerMerge;
            this.cnfStyle.CopyTo(des.cnfStyle);
        }
    };
    
    /// <summary>
    /// Which parts of a table's conditional style the table applies: first and last row and column,
    /// plus the two banding switches.
    /// </summary>
    internal class DocxTableLook
    {
        public bool firstRow;
        public bool lastRow;
        public bool firstColumn;
        public bool lastColumn;
        public bool noHBand;
        public bool noVBand;
        
        /// <summary>
        /// These are the values that the DocxTblPr.tableLook of a newly constructed table starts
        /// with.
        /// </summary>
        public DocxTableLook()
        {
            this.firstRow = this.lastRow = this.firstColumn = this.lastColumn = false;
            this.noHBand = this.noVBand = true;
        }
        
        public void CopyTo(DocxTableLook des)
        {
            des.firstRow = this.firstRow;
            des.lastRow = this.lastRow;
            des.firstColumn = this.firstColumn;
            des.lastColumn = this.lastColumn;
            des.noHBand = this.noHBand;
            des.noVBand = this.noVBand;
        }
    };
    
    /// <summary>
    /// Table-level state: grid column widths and counts, borders, look, indent, width, default cell
    /// margins, band sizes, the style list and style id, layout, justification, and one row and one
    /// cell property object.
    /// </summary>
    internal class DocxTblPr
    {
        /// <summary>
        /// Allocated with 64 slots by the constructor and never resized by this class;
        /// gridColumnCount is stored separately from the array.
        /// </summary>
        public double[] gridColumn/*length is 64*/;
        public int gridColumnCount;
        public int cellCount;
        public readonly DocxTableBorder tableBorder = new DocxTableBorder();
        public readonly DocxTableLook tableLook = new DocxTableLook();
        public double tableIndent;
        public double tableWidth;
        public readonly DocxCellMargin defCellMargin = new DocxCellMargin();
        public int rowBandSize;
        public int colBandSize;
        public DocxTableStylePropertitesList tblStylePr;
        public readonly DocxTableRow row = new DocxTableRow();
        public readonly DocxTableCell cell = new DocxTableCell();
        public DocumentFormat.OpenXml.Wordprocessing.TableLayoutValues tableLayout;
        public string tblSyleID;
        public string tableJustification;/*default value is "none"*/
        
        /// <summary>
        /// Creates the grid array and the cnfStyle objects that DocxTableRow and DocxTableCell do
        /// not create themselves, so the row and cell CopyTo calls have both objects to work on for
        /// any DocxTblPr built here.
        /// </summary>
        public DocxTblPr()
        {
            this.gridColumn = new double[64];
            this.cell.cnfStyle = new DocxConditionalFormatStyle();
            this.row.cnfStyle = new DocxConditionalFormatStyle();
            this.tableJustification = "none";
        }
        
        /// <summary>
        /// Copies every slot of gridColumn into des.gridColumn in index order; des's array must be
        /// at least as long as this one, which holds when both come from the constructor with 64
        /// slots each, or the loop throws IndexOutOfRangeException.
        /// </summary>
        public void CopyTo(DocxTblPr des)
        {
            int i = 0;
            double[] count = gridColumn;
            // The do-while loop is entered only when the array has at least one slot.
            if (i < count.Length)
            {
                double[] @value = des.gridColumn;
                do
                {
                    value[i] = count[i];
                    i = i + 1;
                } while (i < count.Length);
            }
            des.gridColumnCount = this.gridColumnCount;
            des.cellCount = this.cellCount;
            des.tableIndent = this.tableIndent;
            des.tableWidth = this.tableWidth;
            des.colBandSize = this.colBandSize;
            des.rowBandSize = this.rowBandSize;
            // The style list is shared by reference, not duplicated.
            des.tblStylePr = this.tblStylePr;
            this.tableBorder.CopyTo(des.tableBorder);
            this.tableLook.CopyTo(des.tableLook);
            // Default margins are copied side by side into the margin object that des already
            // owns.
            DocxCellMargin cm = des.defCellMargin;
            DocxCellMargin m = this.defCellMargin;
            cm.top = m.top;
            cm.left = m.left;
            cm.right = m.right;
            cm.bottom = m.bottom;
            this.row.CopyTo(des.row);
            this.cell.CopyTo(des.cell);
            des.tableLayout = this.tableLayout;
        }
    };
    
    /// <summary>
    /// Fit-text data for a run: the text, a value and an id, all of which yn compares.
    /// </summary>
    internal class DocxFitText
    {
        public string text;
        public double val;
        public int id;
    };
    
    /// <summary>
    /// Resolved run formatting: weight, slant and size, underline, font names, direction, language,
    /// kerning, colour, highlight, complex-script variants, outline and relief effects, caps,
    /// strike, hidden text, vertical position, scale, spacing, fit-text data, shading and the box
    /// border; yn compares two of these field by field.
    /// </summary>
    internal class DocxRunPr
    {
        public bool bold;
        public bool italic;
        public int fontSize;
        public DocumentFormat.OpenXml.Wordprocessing.UnderlineValues underline;
        public string fontAscii;
        public string fontHighAnsi;
        public bool RightToLeft;
        public string lang;
        public string bidi;
        public int kern;
        public uint color;
        public int autoClr;
        public DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues highlight;
        public bool cs;
        public bool boldCs;
        public bool italicCs;
        public int fontSizeCs;
        public string fontCs;
        public bool outline;
        public bool emboss;
        public bool imprint;
        public bool shadow;
        public DocumentFormat.OpenXml.Wordprocessing.FontTypeHintValues fontHint;
        public bool caps;
        public bool smallCaps;
        public bool Doublestrike;
        public bool strike;
        public bool vanish;
        public DocumentFormat.OpenXml.Wordprocessing.VerticalPositionValues VerticalPosition;
        public int position;
        public long characterScale;
        public int spacing;
        public int textHeight;
        public readonly DocxFitText fitText = new DocxFitText();
        public bool shade;
        public uint shadeColor;
        /// <summary>
        /// Reuses the paragraph border type for the box drawn around the run's text.
        /// </summary>
        public readonly DocxPrBorder boxText = new DocxPrBorder();
    };
    
    /// <summary>
    /// Level data: text, number format, start value, suffix, style name and a run property element.
    /// </summary>
    internal class DocxLvl
    {
        public string text;
        public DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues numFrm;
        public int start;
        public DocumentFormat.OpenXml.Wordprocessing.LevelSuffixValues suff;
        public string pStyle;
        public DocumentFormat.OpenXml.OpenXmlElement rPrElement;
    };
    
    /// <summary>
    /// Number data: text, numId, level index ilvl, a run property element, suffix, style name, an
    /// int isRoman and firstWidth.
    /// </summary>
    internal class DocxNum
    {
        public string text;
        public int numId;
        public int ilvl;
        public DocumentFormat.OpenXml.OpenXmlElement rPrElement;
        public DocumentFormat.OpenXml.Wordprocessing.LevelSuffixValues suff;
        public string pStyle;
        public int isRoman;
        public int firstWidth;
    };
    
    /// <summary>
    /// Theme font names for Latin and complex-script text.
    /// </summary>
    internal class DocxThemeFont
    {
        public string latin;
        public string cs;
    };
    
    /// <summary>
    /// The major and minor theme font pairs, both null until assigned.
    /// </summary>
    internal class DocxThemeFonts
    {
        public DocxThemeFont major;
        public DocxThemeFont minor;
    };
    
    /// <summary>
    /// Document-wide settings; ys divides by defaultTabStop and steps by it whenever no explicit
    /// stop lies past the position.
    /// </summary>
    internal class DocsDocSettings
    {
        public double defaultTabStop;
        public bool isEvenAndOddHeaders;
        public bool isHeadersFooters;
    };
    
    /// <summary>
    /// A rectangle held as four floats.
    /// </summary>
    internal class DocxRectF
    {
        public float top;
        public float left;
        public float right;
        public float bottom;
    };
}
