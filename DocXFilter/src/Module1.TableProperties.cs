/*
 * Reads WordprocessingML table settings into the program's own table models: border sets, table
 * look flags, the fallback default table style and row properties. Most methods take the first
 * element of a sibling run and walk it with NextSibling, writing each recognised element onto the
 * model object passed in. Later siblings therefore overwrite earlier ones, and fields an element
 * does not carry keep their previous values. Units are converted through the shared helpers
 * ParseHexColor, TableWidthToPixels, ParseRoundedInt and docxInfo.pageDPI. Each int-returning
 * method returns 1 on every path.
 */
using System;
using DocumentFormat.OpenXml.Packaging;
using System.Runtime;
using DocXFilter;
using WordprocessingDocument = DocumentFormat.OpenXml.Packaging.WordprocessingDocument;
using SpreadsheetDocument = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using OpenXmlElement = DocumentFormat.OpenXml.OpenXmlElement;
using CalendarType = DocumentFormat.OpenXml.Wordprocessing.CalendarValues;
using BorderType = DocumentFormat.OpenXml.Wordprocessing.BorderType;
internal partial class Module1
{
    /// <summary>
    /// Copies each border element in the sibling run into the matching side of tableBorder; start
    /// and end borders land on left and right. When both a left and a start border appear, the
    /// later sibling wins for each attribute it carries. Siblings of other types are passed over.
    /// haveBorders is set even when element is null, so an empty run still marks the border set as
    /// present.
    /// </summary>
    internal static int xa(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTableBorder tableBorder)
    {
        tableBorder.haveBorders = true;
        if (element != null)
        {
            do
            {
                {
                    // The as-cast is null for non-border elements, but each branch below runs only
                    // after a type test that guarantees a border, so border is never null where it
                    // is used.
                    var border = element as BorderType;
                    if (element is TopBorder)
                    {
                        // Each attribute is copied only when present, so a value already held in
                        // tableBorder survives when this element omits it.
                        if (border.Val != null)
                            tableBorder.top.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.top.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.top.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.top.space = (int)border.Space.Value;
                        // The side is marked as having a border whenever its element exists, even
                        // if it has no attributes at all.
                        tableBorder.top.haveBorder = true;
                    }
                    else if (element is BottomBorder)
                    {
                        if (border.Val != null)
                            tableBorder.bottom.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.bottom.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.bottom.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.bottom.space = (int)border.Space.Value;
                        tableBorder.bottom.haveBorder = true;
                    }
                    else if (element is LeftBorder)
                    {
                        if (border.Val != null)
                            tableBorder.left.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.left.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.left.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.left.space = (int)border.Space.Value;
                        tableBorder.left.haveBorder = true;
                    }
                    else if (element is StartBorder)
                    {
                        // A start border writes to left exactly as a left border does.
                        if (border.Val != null)
                            tableBorder.left.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.left.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.left.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.left.space = (int)border.Space.Value;
                        tableBorder.left.haveBorder = true;
                    }
                    else if (element is RightBorder)
                    {
                        if (border.Val != null)
                            tableBorder.right.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.right.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.right.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.right.space = (int)border.Space.Value;
                        tableBorder.right.haveBorder = true;
                    }
                    else if (element is EndBorder)
                    {
                        // An end border writes to right exactly as a right border does.
                        if (border.Val != null)
                            tableBorder.right.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.right.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.right.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.right.space = (int)border.Space.Value;
                        tableBorder.right.haveBorder = true;
                    }
                    else if (element is InsideHorizontalBorder)
                    {
                        if (border.Val != null)
                            tableBorder.insideHor.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.insideHor.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.insideHor.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.insideHor.space = (int)border.Space.Value;
                        tableBorder.insideHor.haveBorder = true;
                    }
                    else if (element is InsideVerticalBorder)
                    {
                        if (border.Val != null)
                            tableBorder.insideVer.value = border.Val.Value;
                        if (border.Color != null)
                            tableBorder.insideVer.color = ParseHexColor(border.Color.Value, 4278190080U);
                        if (border.Size != null)
                            tableBorder.insideVer.size = (int)border.Size.Value;
                        if (border.Space != null)
                            tableBorder.insideVer.space = (int)border.Space.Value;
                        tableBorder.insideVer.haveBorder = true;
                    }
                }

                // Only elements after the given one at the same level are read; the starting
                // element's children and any earlier siblings are never visited.
                element = element.NextSibling();
            }
            while (element != null);
        }

        return 1;
    }

    /// <summary>
    /// Fills docxTblLook from one table look element; element must be a TableLook, or the cast
    /// throws InvalidCastException. When Val is present, its hex bit mask is used and the separate
    /// on/off attributes are ignored. Otherwise each attribute that is present sets its own flag.
    /// </summary>
    internal static int xb(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTableLook docxTblLook)
    {
        {
            var tableLook = (TableLook)element;
            if (tableLook.Val != null)
            {
                if (tableLook.Val.Value is object)
                {
                    // Val is parsed as base-16 text, and Convert.ToInt32 throws FormatException on
                    // text that is not hex. Example: "04A0" gives 0x4A0 = 1184 = 1024 + 128 + 32.
                    int hexvalue = Convert.ToInt32(((string)tableLook.Val.Value.ToString()), 16);

                    // Each test checks a single bit. The four flags below are only ever set to true here,
                    // never cleared, so earlier values in docxTblLook survive.
                    if ((hexvalue | 32) == hexvalue)
                    {
                        docxTblLook.firstRow = true;
                    }

                    // For 1184 the 0x40 and 0x100 bits are clear, so lastRow and lastColumn keep
                    // whatever they held; the 0x20 and 0x80 bits are set, so firstRow and
                    // firstColumn become true.
                    if ((hexvalue | 64) == hexvalue)
                    {
                        docxTblLook.lastRow = true;
                    }

                    if ((hexvalue | 128) == hexvalue)
                    {
                        docxTblLook.firstColumn = true;
                    }

                    if ((hexvalue | 256) == hexvalue)
                    {
                        docxTblLook.lastColumn = true;
                    }

                    // The 0x200 bit is noHBand and the 0x400 bit noVBand, and a missing bit switches
                    // that banding on: "04A0" bands rows and not columns.
                    docxTblLook.noHBand = (hexvalue | 512) == hexvalue;
                    docxTblLook.noVBand = (hexvalue | 1024) == hexvalue;
                }
            }
            else
            {
                // Here each flag is assigned true or false, but only when its attribute exists. In
                // the bit-mask branch, by contrast, the first four flags can only be turned on.
                if (tableLook.FirstRow is object)
                {
                    docxTblLook.firstRow = OnOffValue.ToBoolean(tableLook.FirstRow);
                }

                if (tableLook.LastRow is object)
                {
                    docxTblLook.lastRow = OnOffValue.ToBoolean(tableLook.LastRow);
                }

                if (tableLook.FirstColumn is object)
                {
                    docxTblLook.firstColumn = OnOffValue.ToBoolean(tableLook.FirstColumn);
                }

                if (tableLook.LastColumn is object)
                {
                    docxTblLook.lastColumn = OnOffValue.ToBoolean(tableLook.LastColumn);
                }

                if (tableLook.NoVerticalBand is object)
                {
                    docxTblLook.noVBand = OnOffValue.ToBoolean(tableLook.NoVerticalBand);
                }

                if (tableLook.NoHorizontalBand is object)
                {
                    docxTblLook.noHBand = OnOffValue.ToBoolean(tableLook.NoHorizontalBand);
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// Searches the sibling run for a table style reference and stops at the first one. If the run
    /// has none, it finds the document's default table style and passes that style's table property
    /// element to xd with 1 as the last argument. When a style reference is present, this method
    /// changes nothing.
    /// </summary>
    internal static int xc(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTblPr docxTblPr)
    {
        // isByDefault never changes, so the style search matches only table styles whose
        // defaultStyle is true.
        bool isByDefault = true;
        bool hasTableStyle = false;
        {
            var sibling = element;
            if (sibling is object)
            {
                do
                {
                    if (sibling is TableStyle)
                    {
                        hasTableStyle = true;
                        break;
                    }
                    sibling = sibling.NextSibling();
                }
                while (sibling is object);
            }
        }

        if (!hasTableStyle)
        {
            // 如果 itemNode 为空（即没有角色为可被该元素直接包容元素）或者 指定的元素 itemNode 不是表格样式，则查找文档或部件中首选的表格样式以此应用该表格样式
            DocXFilter.DocxStyle default_style = null;
            // The document's styles form a singly linked list from docxStyles.first through next.
            DocXFilter.DocxStyle docxStyle = docxInfo.docxStyles.first;
            if (docxStyle is object)
            {
                do
                {
                    {
                        var style = docxStyle;
                        if ((style.styleType == StyleValues.Table) && (style.defaultStyle == isByDefault))
                        {
                            // There is no break, so if several table styles are marked default,
                            // the last one in the list is used.
                            default_style = docxStyle;
                        }
                    }

                    docxStyle = docxStyle.next;
                }
                while (docxStyle is object);
            }

            // With no default table style, docxTblPr is left untouched.
            if (default_style is object)
            {
                xd(docxInfo, default_style.tblPrElement, docxTblPr, 1);
            }
        }

        return 1;
    }

    /// <summary>
    /// Reads the sibling run of row property elements into docxTblPr.row, one field per recognised
    /// element type; other types are passed over. A recognised element that lacks the attribute it
    /// needs leaves its field as it was.
    /// </summary>
    internal static int xe(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTblPr docxTblPr)
    {
        if (element != null)
        {
            // 最近更改的列格式属性的问题跟踪信息
            // Tracked previous row properties are applied first, so the current settings override them.
            for (OpenXmlElement sibling = element; sibling != null; sibling = sibling.NextSibling())
            {
                // The recursive call handles the whole child run of each previous row properties
                // block, including tracked changes nested inside it. A field set only in the older
                // block keeps its older value.
                if (sibling is TableRowPropertiesChange && ((TableRowPropertiesChange)sibling).PreviousTableRowProperties is object)
                {
                    OpenXmlElement child_element = ((TableRowPropertiesChange)sibling).PreviousTableRowProperties.GetFirstChild<OpenXmlElement>();
                    xe(docxInfo, child_element, docxTblPr);
                }
            }

            do
            {
                {
                    var rowProperty = element;
                    if (rowProperty is CantSplit)
                    {
                        // A CantSplit with no Val, or with any value other than Off, turns
                        // cantSplit on; only an explicit Off clears it.
                        if (((CantSplit)rowProperty).Val != null && object.Equals(((CantSplit)rowProperty).Val.Value, OnOffOnlyValues.Off))
                        {
                            docxTblPr.row.isCantSplit = false;
                        }
                        else
                        {
                            docxTblPr.row.isCantSplit = true;
                        }
                    }
                    else if (rowProperty is GridAfter)
                    {
                        if (rowProperty is object && ((GridAfter)rowProperty).Val != null)
                        {
                            // GridAfter and GridBefore counts are copied unchanged as ints.
                            docxTblPr.row.gridAfter = (int)((GridAfter)rowProperty).Val.Value;
                        }
                    }
                    else if (rowProperty is GridBefore)
                    {
                        if (rowProperty is object && ((GridBefore)rowProperty).Val != null)
                        {
                            docxTblPr.row.gridBefore = (int)((GridBefore)rowProperty).Val.Value;
                        }
                    }
                    else if (rowProperty is Hidden)
                    {
                        if (rowProperty is object && ((Hidden)rowProperty).Val != null)
                        {
                            docxTblPr.row.isHidden = OnOffValue.ToBoolean((OnOffValue)((Hidden)rowProperty).Val.Value);
                        }
                    }
                    else if (rowProperty is TableJustification)
                    {
                        if (rowProperty is object && ((TableJustification)rowProperty).Val is object)
                        {
                            docxTblPr.row.align = ((TableJustification)rowProperty).Val.Value;
                        }
                    }
                    else if (rowProperty is TableCellSpacing)
                    {
                        if (rowProperty is object && ((TableCellSpacing)rowProperty).Type is object && ((TableCellSpacing)rowProperty).Width is object)
                        {
                            // The width text is parsed by ParseRoundedInt, then converted
                            // according to its width type by TableWidthToPixels; widthAfter and
                            // widthBefore below use the same pair of steps.
                            docxTblPr.row.cellSpacing = TableWidthToPixels(docxInfo, ((TableCellSpacing)rowProperty).Type.Value, ParseRoundedInt(((TableCellSpacing)rowProperty).Width.Value));
                        }
                    }
                    else if (rowProperty is ConditionalFormatStyle)
                    {
                        // OOXML返回的行表格样式的类型，该类型和单独单元格已经定义的列格式标记共同确定了如何对这一单独行设置格式的条件。
                        if (rowProperty is object)
                        {
                            // rowProperty is the same object as element, so sj receives this
                            // conditional format element together with the row's cnfStyle holder.
                            sj(docxInfo, element, docxTblPr.row.cnfStyle);
                        }
                    }
                    else if (rowProperty is TableRowHeight)
                    {
                        // Row height is in twips, 1440 to the inch, and 1440d keeps the division
                        // in floating point so heights under an inch do not truncate to zero.
                        // Example: 360 at a pageDPI of 96 gives 96 * 0.25 = 24. A zero or missing
                        // height leaves height.value unchanged.
                        if (rowProperty is object && ((TableRowHeight)rowProperty).Val is object && (((TableRowHeight)rowProperty).Val) > 0)
                        {
                            int rowHeight = (int)((TableRowHeight)rowProperty).Val.Value;
                            docxTblPr.row.height.value = docxInfo.pageDPI * (rowHeight / 1440d);
                        }

                        if (rowProperty is object && ((TableRowHeight)rowProperty).HeightType is object)
                        {
                            // atLeast：行高属性的值表示最小的大小。exact：行高属性的值表示确切的大小。auto：行高属性的值不应考虑并且应该自动确定。
                            docxTblPr.row.height.rule = ((TableRowHeight)rowProperty).HeightType.Value;
                        }
                        else if (((TableRowHeight)rowProperty).Val is object && (((TableRowHeight)rowProperty).Val) > 0)
                        {
                            // Without an explicit height rule, a positive height is treated as
                            // exact; a zero or missing height leaves the rule as it was.
                            docxTblPr.row.height.rule = HeightRuleValues.Exact;
                        }
                    }
                    else if (rowProperty is WidthAfterTableRow)
                    {
                        if (rowProperty is object && ((WidthAfterTableRow)rowProperty).Type is object && ((WidthAfterTableRow)rowProperty).Width is object)
                        {
                            docxTblPr.row.widthAfter = TableWidthToPixels(docxInfo, ((WidthAfterTableRow)rowProperty).Type.Value, ParseRoundedInt(((WidthAfterTableRow)rowProperty).Width.Value));
                        }
                    }
                    else if (rowProperty is WidthBeforeTableRow)
                    {
                        if (rowProperty is object && ((WidthBeforeTableRow)rowProperty).Type is object && ((WidthBeforeTableRow)rowProperty).Width is object)
                        {
                            docxTblPr.row.widthBefore = TableWidthToPixels(docxInfo, ((WidthBeforeTableRow)rowProperty).Type.Value, ParseRoundedInt(((WidthBeforeTableRow)rowProperty).Width.Value));
                        }
                    }
                }

                // Advancing after the switch means every sibling is visited once, whether or not
                // its type was recognised.
                element = element.NextSibling();
            }
            while (element != null);
        }

        return 1;
    }

    /// <summary>
    /// Takes a theme color name and reaches the document part's theme color scheme through a
    /// null-conditional chain, so a missing part, theme, elements or scheme skips the lookup. Only
    /// the name "text2" leads into the scheme's Dark2Color element, whose children are stepped
    /// through one by one.
    /// </summary>
    internal static uint xf(DocXFilter.DocxInfo docxInfo, string themeColor)
    {
        // Without a theme part with theme elements, nothing is read.
        // Every path returns uint.MaxValue.
        if (docxInfo.docPart.ThemePart?.Theme?.ThemeElements?.ColorScheme is object)
        {
            var colorScheme = docxInfo.docPart.ThemePart.Theme.ThemeElements.ColorScheme;
            if (colorScheme is object && themeColor == ("text2") && colorScheme.Dark2Color is object)
            {
                var color = colorScheme.Dark2Color.GetFirstChild<OpenXmlElement>();
                if (color is object)
                {
                    do
                    {
                        color = color.NextSibling();
                    }
                    while (color is object);
                }
            }
        }

        return uint.MaxValue;
    }
}
