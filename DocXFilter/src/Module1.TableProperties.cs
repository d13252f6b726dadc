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
    /// Merges every border element from element onward into tableBorder. Sides that are absent keep
    /// their previous values. Always returns 1.
    /// </summary>
    internal static int xa(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTableBorder tableBorder)
    {
        // This is set even when element is null, so the caller sees borders as present with no
        // side marked.
        tableBorder.haveBorders = true;
        if (element != null)
        {
            do
            {
                {
                    // Every element tested below derives from BorderType. For any other sibling
                    // this is null, but no branch matches, so it is never dereferenced.
                    var withBlock = element as BorderType;
                    if (element is TopBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.top.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.top.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        // Size and Space are unsigned. Values above int.MaxValue wrap to negative
                        // in an unchecked cast.
                        if (withBlock.Size != null)
                            tableBorder.top.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.top.space = (int)withBlock.Space.Value;
                        tableBorder.top.haveBorder = true;
                    }
                    else if (element is BottomBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.bottom.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.bottom.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        if (withBlock.Size != null)
                            tableBorder.bottom.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.bottom.space = (int)withBlock.Space.Value;
                        tableBorder.bottom.haveBorder = true;
                    }
                    else if (element is LeftBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.left.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.left.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        if (withBlock.Size != null)
                            tableBorder.left.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.left.space = (int)withBlock.Space.Value;
                        tableBorder.left.haveBorder = true;
                    }
                    else if (element is StartBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.left.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.left.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        if (withBlock.Size != null)
                            tableBorder.left.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.left.space = (int)withBlock.Space.Value;
                        tableBorder.left.haveBorder = true;
                    }
                    else if (element is RightBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.right.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.right.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        if (withBlock.Size != null)
                            tableBorder.right.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.right.space = (int)withBlock.Space.Value;
                        tableBorder.right.haveBorder = true;
                    }
                    else if (element is EndBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.right.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.right.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        if (withBlock.Size != null)
                            tableBorder.right.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.right.space = (int)withBlock.Space.Value;
                        tableBorder.right.haveBorder = true;
                    }
                    else if (element is InsideHorizontalBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.insideHor.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.insideHor.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        if (withBlock.Size != null)
                            tableBorder.insideHor.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.insideHor.space = (int)withBlock.Space.Value;
                        tableBorder.insideHor.haveBorder = true;
                    }
                    else if (element is InsideVerticalBorder)
                    {
                        if (withBlock.Val != null)
                            tableBorder.insideVer.value = withBlock.Val.Value;
                        if (withBlock.Color != null)
                            tableBorder.insideVer.color = ParseHexColor(withBlock.Color.Value, 4278190080U);
                        if (withBlock.Size != null)
                            tableBorder.insideVer.size = (int)withBlock.Size.Value;
                        if (withBlock.Space != null)
                            tableBorder.insideVer.space = (int)withBlock.Space.Value;
                        tableBorder.insideVer.haveBorder = true;
                    }
                }

                element = element.NextSibling();
            }
            while (element != null);
        }

        return 1;
    }

    internal static int xb(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTableLook docxTblLook)
    {
        {
            // The element must be a non-null TableLook. Any other type throws at this cast, and
            // null throws at the Val access.
            var withBlock1 = (TableLook)element;
            if (withBlock1.Val != null)
            {
                if (withBlock1.Val.Value is object)
                {
                    // Val is read as hexadecimal, so "04A0" gives 0x4A0 = 1184, which has bits
                    // 0x20, 0x80 and 0x400 set. When Val is present, the separate attributes below
                    // are never read.
                    int hexvalue = Convert.ToInt32(((string)withBlock1.Val.Value.ToString()), 16);

                    // Each test checks a single bit. The four flags below are only ever set to true here,
                    // never cleared, so earlier values in docxTblLook survive.
                    if ((hexvalue | 32) == hexvalue)
                    {
                        docxTblLook.firstRow = true;
                    }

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
                if (withBlock1.FirstRow is object)
                {
                    docxTblLook.firstRow = OnOffValue.ToBoolean(withBlock1.FirstRow);
                }

                if (withBlock1.LastRow is object)
                {
                    docxTblLook.lastRow = OnOffValue.ToBoolean(withBlock1.LastRow);
                }

                if (withBlock1.FirstColumn is object)
                {
                    docxTblLook.firstColumn = OnOffValue.ToBoolean(withBlock1.FirstColumn);
                }

                if (withBlock1.LastColumn is object)
                {
                    docxTblLook.lastColumn = OnOffValue.ToBoolean(withBlock1.LastColumn);
                }

                if (withBlock1.NoVerticalBand is object)
                {
                    docxTblLook.noVBand = OnOffValue.ToBoolean(withBlock1.NoVerticalBand);
                }

                if (withBlock1.NoHorizontalBand is object)
                {
                    docxTblLook.noHBand = OnOffValue.ToBoolean(withBlock1.NoHorizontalBand);
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// A default table style is looked for only when no TableStyle appears among element and its
    /// following siblings. When one does appear, docxTblPr is left untouched here.
    /// </summary>
    internal static int xc(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTblPr docxTblPr)
    {
        bool isByDefault = true;
        bool hasTableStyle = false;
        {
            var withBlock2 = element;
            if (withBlock2 is object)
            {
                do
                {
                    if (withBlock2 is TableStyle)
                    {
                        hasTableStyle = true;
                        break;
                    }
                    withBlock2 = withBlock2.NextSibling();
                }
                while (withBlock2 is object);
            }
        }

        if (!hasTableStyle)
        {
            // 如果 itemNode 为空（即没有角色为可被该元素直接包容元素）或者 指定的元素 itemNode 不是表格样式，则查找文档或部件中首选的表格样式以此应用该表格样式
            DocXFilter.DocxStyle default_style = null;
            DocXFilter.DocxStyle docxStyle = docxInfo.docxStyles.first;
            if (docxStyle is object)
            {
                do
                {
                    {
                        var withBlock3 = docxStyle;
                        // The loop does not stop at the first match, so the last default table
                        // style in list order wins.
                        if ((withBlock3.styleType == StyleValues.Table) && (withBlock3.defaultStyle == isByDefault))
                        {
                            default_style = docxStyle;
                        }
                    }

                    docxStyle = docxStyle.next;
                }
                while (docxStyle is object);
            }

            // With no default table style in the list, nothing is applied.
            if (default_style is object)
            {
                xd(docxInfo, default_style.tblPrElement, docxTblPr, 1);
            }
        }

        return 1;
    }

    /// <summary>
    /// Walks element and every following sibling, applying row settings to docxTblPr.row. Later
    /// siblings overwrite earlier ones. A null element changes nothing and still returns 1.
    /// </summary>
    internal static int xe(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxTblPr docxTblPr)
    {
        if (element != null)
        {
            // Tracked previous row properties are applied first, so the current settings override them.
            for (OpenXmlElement sibling = element; sibling != null; sibling = sibling.NextSibling())
            {
                if (sibling is TableRowPropertiesChange && ((TableRowPropertiesChange)sibling).PreviousTableRowProperties is object)
                {
                    OpenXmlElement child_element = ((TableRowPropertiesChange)sibling).PreviousTableRowProperties.GetFirstChild<OpenXmlElement>();
                    xe(docxInfo, child_element, docxTblPr);
                }
            }

            do
            {
                {
                    var withBlock4 = element;
                    if (withBlock4 is CantSplit)
                    {
                        // Only an explicit Off clears the flag. A cantSplit with no Val counts as
                        // on.
                        if (((CantSplit)withBlock4).Val != null && object.Equals(((CantSplit)withBlock4).Val.Value, OnOffOnlyValues.Off))
                        {
                            docxTblPr.row.isCantSplit = false;
                        }
                        else
                        {
                            docxTblPr.row.isCantSplit = true;
                        }
                    }
                    else if (withBlock4 is GridAfter)
                    {
                        if (withBlock4 is object && ((GridAfter)withBlock4).Val != null)
                        {
                            docxTblPr.row.gridAfter = (int)((GridAfter)withBlock4).Val.Value;
                        }
                    }
                    else if (withBlock4 is GridBefore)
                    {
                        if (withBlock4 is object && ((GridBefore)withBlock4).Val != null)
                        {
                            docxTblPr.row.gridBefore = (int)((GridBefore)withBlock4).Val.Value;
                        }
                    }
                    else if (withBlock4 is Hidden)
                    {
                        if (withBlock4 is object && ((Hidden)withBlock4).Val != null)
                        {
                            docxTblPr.row.isHidden = OnOffValue.ToBoolean((OnOffValue)((Hidden)withBlock4).Val.Value);
                        }
                    }
                    else if (withBlock4 is TableJustification)
                    {
                        if (withBlock4 is object && ((TableJustification)withBlock4).Val is object)
                        {
                            docxTblPr.row.align = ((TableJustification)withBlock4).Val.Value;
                        }
                    }
                    else if (withBlock4 is TableCellSpacing)
                    {
                        // Spacing is set only when both type and width are present. Otherwise the
                        // earlier value is kept.
                        if (withBlock4 is object && ((TableCellSpacing)withBlock4).Type is object && ((TableCellSpacing)withBlock4).Width is object)
                        {
                            docxTblPr.row.cellSpacing = TableWidthToPixels(docxInfo, ((TableCellSpacing)withBlock4).Type.Value, ParseRoundedInt(((TableCellSpacing)withBlock4).Width.Value));
                        }
                    }
                    else if (withBlock4 is ConditionalFormatStyle)
                    {
                        // OOXML返回的行表格样式的类型，该类型和单独单元格已经定义的列格式标记共同确定了如何对这一单独行设置格式的条件。
                        if (withBlock4 is object)
                        {
                            // The current element itself is handed on, not its children.
                            sj(docxInfo, element, docxTblPr.row.cnfStyle);
                        }
                    }
                    else if (withBlock4 is TableRowHeight)
                    {
                        // A zero or missing Val leaves the earlier height value as it was.
                        if (withBlock4 is object && ((TableRowHeight)withBlock4).Val is object && (((TableRowHeight)withBlock4).Val) > 0)
                        {
                            int rowHeight = (int)((TableRowHeight)withBlock4).Val.Value;
                            // The height is in twips, 1440 per inch, scaled to pageDPI. For
                            // example, 720 twips at 96 DPI gives 96 * 0.5 = 48. The division is
                            // done in double, so nothing is truncated.
                            docxTblPr.row.height.value = docxInfo.pageDPI * (rowHeight / 1440d);
                        }

                        if (withBlock4 is object && ((TableRowHeight)withBlock4).HeightType is object)
                        {
                            // atLeast：行高属性的值表示最小的大小。exact：行高属性的值表示确切的大小。auto：行高属性的值不应考虑并且应该自动确定。
                            docxTblPr.row.height.rule = ((TableRowHeight)withBlock4).HeightType.Value;
                        }
                        else if (((TableRowHeight)withBlock4).Val is object && (((TableRowHeight)withBlock4).Val) > 0)
                        {
                            docxTblPr.row.height.rule = HeightRuleValues.Exact;
                        }
                    }
                    else if (withBlock4 is TableRowPropertiesChange)
                    {
                        // 最近更改的列格式属性的问题跟踪信息
                        if (withBlock4 is object && ((TableRowPropertiesChange)withBlock4).PreviousTableRowProperties is object)
                        {
                            // The previous row properties were already read into docxTblPr before
                            // this loop, so the current settings take precedence over them.
                        }
                    }
                    else if (withBlock4 is WidthAfterTableRow)
                    {
                        if (withBlock4 is object && ((WidthAfterTableRow)withBlock4).Type is object && ((WidthAfterTableRow)withBlock4).Width is object)
                        {
                            docxTblPr.row.widthAfter = TableWidthToPixels(docxInfo, ((WidthAfterTableRow)withBlock4).Type.Value, ParseRoundedInt(((WidthAfterTableRow)withBlock4).Width.Value));
                        }
                    }
                    else if (withBlock4 is WidthBeforeTableRow)
                    {
                        if (withBlock4 is object && ((WidthBeforeTableRow)withBlock4).Type is object && ((WidthBeforeTableRow)withBlock4).Width is object)
                        {
                            docxTblPr.row.widthBefore = TableWidthToPixels(docxInfo, ((WidthBeforeTableRow)withBlock4).Type.Value, ParseRoundedInt(((WidthBeforeTableRow)withBlock4).Width.Value));
                        }
                    }
                }

                element = element.NextSibling();
            }
            while (element != null);
        }

        return 1;
    }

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
