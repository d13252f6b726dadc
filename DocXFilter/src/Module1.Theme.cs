/*
 * Reads page-layout and theme data from a Word document's Open XML parts into the program's
 * DocXFilter structures, converting twip values (1440 per inch) into units of docxInfo.pageDPI. vj
 * fills a section's column table, either splitting the text width evenly or taking each column's
 * width and spacing from its own child element. vn then works out the header and footer bands and
 * the logical page area, using the section margins, the header/footer heights, the even/odd flag
 * that vu reads from the settings part, and the last column's width, which is the kind of value vj
 * stores. vx and vw read the theme's major and minor fonts, vy reads the theme colour scheme into
 * a twelve-slot table, and vz files table-style conditional formatting by override type. The short
 * boolean methods test an element's Open XML type.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

internal partial class Module1
{
    /// <summary>
    /// Rebuilds docxSectPr.columns from a columns element, or from null, which gives one equal
    /// column. It resets count, current column and position first, reads count, separator and
    /// equal-width flag, and sizes the col array. It then gives each slot a width and spacing, both
    /// in DPI units. It always returns 1.
    /// </summary>
    internal static int vj(DocXFilter.DocxInfo docxInfo, OpenXmlElement element, DocXFilter.DocxSectPr docxSectPr)
    {
        // Compared with equalWidth below; because equalWidth also starts true, a null element or a
        // missing equal-width attribute selects the even split.
        bool expectedEqualWidth = true;
        DocXFilter.DocxSectCols cols;
        Columns columnsElement;
        int colIndex;
        OpenXmlElement child;
        int index;
        Column column;
        int space;
        int count;
        int colSpaceTwips;
        string colSpaceText;
        int colWidthTwips;
        string colWidthText;
        DocXFilter.DocxSectCol sectCol;
        DocXFilter.DocxSectCol equalCol;
        int spaceTwips;
        string spaceText;
        bool equalWidth = true;
        // Reset before reading so that a null element, or one without a usable count, leaves a
        // single column starting at position 0.
        docxSectPr.columns.count = 1;
        docxSectPr.columns.curCol = 1;
        docxSectPr.columns.curPosX = 0;
        // Casting null yields null, so the cast is harmless before the null check; a non-null
        // element that is not Columns throws InvalidCastException here, so callers pass only
        // Columns or null.
        columnsElement = ((Columns)(element));
        if ((element != null))
        {
            // Counts below 1 are ignored and the count stays 1, which keeps the later division by
            // count and the cols.col[count - 1] lookup in vn in range.
            if (((columnsElement.ColumnCount != null) && ((columnsElement.ColumnCount).Value >= 1)))
            {
                docxSectPr.columns.count = (columnsElement.ColumnCount).Value;
            } 
            
            // The separator flag is only overwritten when present, so a missing attribute keeps
            // whatever value the section already held.
            if ((columnsElement.Separator != null))
            {
                docxSectPr.columns.separator = columnsElement.Separator.Value;
            } 
            
            if ((columnsElement.EqualWidth != null))
            {
                equalWidth = columnsElement.EqualWidth.Value;
            } 
            
        } 
        
        cols = docxSectPr.columns;
        // The array is reallocated only when it is missing or shorter than count; a longer array
        // from an earlier call is reused, and its slots past count are left as they were.
        if (((cols.col == null) || (cols.col.Length < cols.count)))
        {
            cols.col = new DocXFilter.DocxSectCol[cols.count];
        } 
        
        // Section-wide gap between columns in DPI units; it stays 0 when the element or its space
        // attribute is absent.
        space = 0;
        if (((element != null) && (columnsElement.Space != null)))
        {
            spaceText = columnsElement.Space.Value;
            // An empty attribute counts as 0 twips; otherwise the text is parsed as a double and
            // rounded to the nearest int, ties to even, so "720.5" becomes 720. Non-numeric text
            // throws FormatException.
            if ((spaceText.Length < 1))
            {
                spaceTwips = 0;
            }
            else
            {
                double spaceValue = System.Convert.ToDouble(spaceText);
                spaceTwips = System.Convert.ToInt32(spaceValue);
            } 
            
            // Twips to DPI units, truncated to int: 720 twips at 96 DPI gives 96 * 0.5 = 48.
            space = ((int)((docxInfo.pageDPI * (spaceTwips / 1440d))));
        } 
        
        if ((equalWidth == expectedEqualWidth))
        {
            cols = docxSectPr.columns;
            count = cols.count;
            // The text width between the margins, minus the gaps between columns, is shared
            // evenly: page 816, margins 96 and 96, two columns and space 48 give (816 - 96 - 96 -
            // 48) / 2 = 288 per column.
            double colWidth = ((((docxSectPr.pageWidth - docxSectPr.marginLeft) 
                - docxSectPr.marginRight) 
                - ((count - 1) * space)) 
                / count);
            index = 0;
            if ((0 < count))
            {
                do 
                {
                    // Missing slots are created on demand; existing slot objects are reused and
                    // overwritten.
                    if ((cols.col[index] == null))
                    {
                        docxSectPr.columns.col[index] = new DocXFilter.DocxSectCol();
                    } 
                    
                    cols = docxSectPr.columns;
                    equalCol = cols.col[index];
                    // Every column gets the same width, truncated to int, and the same
                    // section-wide space.
                    equalCol.width = ((int)(colWidth));
                    equalCol.space = space;
                    index = (index + 1);
                }
                while ((index < cols.count));
            } 
            
        }
        else
        {
            // Unequal columns come from the element's children in document order; colIndex
            // advances only on Column children.
            colIndex = 0;
            child = null;
            if ((element != null))
            {
                child = columnsElement.GetFirstChild<OpenXmlElement>();
            } 
            
            // With no children, the slots keep their earlier contents, or stay null if the array
            // was just allocated.
            if ((child != null))
            {
                do 
                {
                    int isColumn;
                    if(child is Column)
                    {
                        isColumn = 1;
                    }
                    else
                    {
                        isColumn = 0;
                    }
                    if ((((byte)(isColumn)) != 0))
                    {
                        cols = docxSectPr.columns;
                        // Column children beyond count are skipped, and slots with no matching
                        // child are not touched.
                        if ((colIndex < cols.count))
                        {
                            column = ((Column)(child));
                            if ((cols.col[colIndex] == null))
                            {
                                docxSectPr.columns.col[colIndex] = new DocXFilter.DocxSectCol();
                            } 
                            
                            sectCol = docxSectPr.columns.col[colIndex];
                            // The width is cleared to 0 so that a column without a width attribute
                            // does not keep a stale width; the spacing starts from the
                            // section-wide space.
                            sectCol.width = 0d;
                            sectCol.space = space;
                            if ((column.Width != null))
                            {
                                colWidthText = column.Width.Value;
                                if ((colWidthText.Length < 1))
                                {
                                    colWidthTwips = 0;
                                }
                                else
                                {
                                    double widthValue = System.Convert.ToDouble(colWidthText);
                                    colWidthTwips = System.Convert.ToInt32(widthValue);
                                } 
                                
                                // Unlike the equal-width branch this keeps the fraction: 4320
                                // twips at 96 DPI gives 96 * 3 = 288.
                                docxSectPr.columns.col[colIndex].width = (docxInfo.pageDPI * (colWidthTwips / 1440d));
                            } 
                            
                            // A column's own space attribute overrides the section-wide gap copied
                            // above; it uses the same empty-as-zero parsing.
                            if ((column.Space != null))
                            {
                                colSpaceText = column.Space.Value;
                                if ((colSpaceText.Length < 1))
                                {
                                    colSpaceTwips = 0;
                                }
                                else
                                {
                                    double colSpaceValue = System.Convert.ToDouble(colSpaceText);
                                    colSpaceTwips = System.Convert.ToInt32(colSpaceValue);
                                } 
                                
                                docxSectPr.columns.col[colIndex].space = (docxInfo.pageDPI * (colSpaceTwips / 1440d));
                            } 
                            
                            colIndex = (colIndex + 1);
                        } 
                        
                    } 
                    
                    // The walk covers only direct children of the columns element.
                    child = child.NextSibling();
                }
                while ((child != null));
            } 
            
        } 
        
        return 1;
    }
    
    /// <summary>
    /// Sets the header and footer bands of docxInfo.curSectPr for one page, then the logical page
    /// width and height in docxInfo.controls. Each band starts at the header or footer distance
    /// from the edge and, when the section has headers or footers, grows by the height of the
    /// variant that applies to the page. It always returns 1.
    /// </summary>
    internal static int vn(DocXFilter.DocxInfo docxInfo, int curPageNum)
    {
        DocXFilter.DocxSectPr sectPr = docxInfo.curSectPr;
        sectPr.headerHeight = sectPr.marginHeader;
        sectPr.footerHeight = sectPr.marginFooter;
        // Variant choice: the first-page variant when titlePage is set and curPageNum is 1;
        // otherwise the even variant on even pages when isEvenAndOddHeaders is set; otherwise the
        // default. Page 1 without titlePage is odd, so it gets the default.
        if (sectPr.haveHeaderFooter)
        {
            if ((sectPr.titlePage && (curPageNum == 1)))
            {
                // The band is the content height plus the distance from the page edge; for
                // example, marginHeader 48 and a header 40 high give 88.
                sectPr.headerHeight = (sectPr.headerRef.first.height + sectPr.headerHeight);
                sectPr.footerHeight = (sectPr.footerRef.first.height + sectPr.footerHeight);
            }
            else
            {
                if ((docxInfo.docxDocSettings.isEvenAndOddHeaders && ((curPageNum % 2) == 0)))
                {
                    sectPr.headerHeight = (sectPr.headerRef.even.height + sectPr.headerHeight);
                    sectPr.footerHeight = (sectPr.footerRef.even.height + sectPr.footerHeight);
                }
                else
                {
                    sectPr.headerHeight = (sectPr.headerRef.@default.height + sectPr.headerHeight);
                    sectPr.footerHeight = (sectPr.footerRef.@default.height + sectPr.footerHeight);
                } 
                
            } 
            
        } 
        
        // A band is never smaller than the page margin on its side; in the example above,
        // marginTop 96 raises 88 to 96.
        if ((sectPr.headerHeight < sectPr.marginTop))
        {
            sectPr.headerHeight = sectPr.marginTop;
        } 
        
        if ((sectPr.footerHeight < sectPr.marginBottom))
        {
            sectPr.footerHeight = sectPr.marginBottom;
        } 
        
        // The header always starts at its margin distance, while the footer is anchored to the
        // bottom: pageHeight 1056 and footerHeight 96 put it at 960.
        sectPr.headerStartingPos = sectPr.marginHeader;
        sectPr.footerStartingPos = (sectPr.pageHeight - sectPr.footerHeight);
        DocXFilter.DocxSectCols cols = sectPr.columns;
        DocXFilter.DocxControls controls = docxInfo.controls;
        // The width comes from the last column alone; in an even split every column has that
        // width, but with unequal columns only the last one counts. The lookup needs cols.col to
        // hold at least count entries with a non-null last slot.
        controls.pageLogicalWidth = cols.col[(cols.count - 1)].width;
        // The height is what the two bands leave: 1056 - (96 + 96) = 864.
        controls.pageLogicalHeight = (sectPr.pageHeight - (sectPr.footerHeight + sectPr.headerHeight));
        return 1;
    }
    
    /// <summary>
    /// True only for a SectionType element; `is` is false for null, so null input gives false.
    /// </summary>
    internal static bool vp(OpenXmlElement element)
    {
        int isMatch;
        if(element is SectionType)
        {
            isMatch = 1;
        }
        else
        {
            isMatch = 0;
        }
        return (((byte)(isMatch)) != 0);
    }
    
    /// <summary>
    /// True only for a GutterOnRight element; false for null or any other type.
    /// </summary>
    internal static bool vq(OpenXmlElement element)
    {
        int isMatch;
        if(element is GutterOnRight)
        {
            isMatch = 1;
        }
        else
        {
            isMatch = 0;
        }
        return (((byte)(isMatch)) != 0);
    }
    
    /// <summary>
    /// True only for a TitlePage element; false for null or any other type.
    /// </summary>
    internal static bool vr(OpenXmlElement element)
    {
        int isMatch;
        if(element is TitlePage)
        {
            isMatch = 1;
        }
        else
        {
            isMatch = 0;
        }
        return (((byte)(isMatch)) != 0);
    }
    
    /// <summary>
    /// True only for a Columns element, the kind of element vj accepts; false for null or any other
    /// type.
    /// </summary>
    internal static bool vs(OpenXmlElement element)
    {
        int isMatch;
        if(element is Columns)
        {
            isMatch = 1;
        }
        else
        {
            isMatch = 0;
        }
        return (((byte)(isMatch)) != 0);
    }
    
    /// <summary>
    /// Loads the default tab stop and the even/odd header flag from the settings part into
    /// docxInfo.docxDocSettings; it always returns 1.
    /// </summary>
    internal static int vu(DocXFilter.DocxInfo docxInfo)
    {
        // Set before the part check so that a document with no settings part still gets a
        // half-inch tab stop, 48 at 96 DPI.
        docxInfo.docxDocSettings.defaultTabStop = (docxInfo.pageDPI * 0.5d);
        if ((docxInfo.docPart.DocumentSettingsPart == null))
        {
            return 1;
        } 
        
        // Only top-level children of the settings element are visited; if a setting occurs twice,
        // the later one wins.
        DocumentFormat.OpenXml.OpenXmlElement child = docxInfo.docPart.DocumentSettingsPart.Settings.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
        if ((child != null))
        {
            do 
            {
                int isTabStop;
                if(child is DefaultTabStop)
                {
                    isTabStop = 1;
                }
                else
                {
                    isTabStop = 0;
                }
                if ((((byte)(isTabStop)) != 0))
                {
                    if ((((DefaultTabStop)(child)).Val != null))
                    {
                        // The value is in twips: 720 at 96 DPI gives a 48-unit tab stop.
                        int tabStop = ((DefaultTabStop)(child)).Val.Value;
                        docxInfo.docxDocSettings.defaultTabStop = (docxInfo.pageDPI * (tabStop / 1440d));
                    } 
                    
                }
                else
                {
                    int isEvenOdd;
                    if(child is EvenAndOddHeaders)
                    {
                        isEvenOdd = 1;
                    }
                    else
                    {
                        isEvenOdd = 0;
                    }
                    // The even/odd flag is written only when the element is present; otherwise
                    // isEvenAndOddHeaders keeps its previous value, which vn then uses.
                    if ((((byte)(isEvenOdd)) != 0))
                    {
                        if ((((OnOffType)(child)).Val != null))
                        {
                            // An explicit value is converted by the OnOffValue rules, so it can
                            // switch the setting off.
                            docxInfo.docxDocSettings.isEvenAndOddHeaders = DocumentFormat.OpenXml.OnOffValue.ToBoolean(((OnOffType)(child)).Val);
                        }
                        else
                        {
                            // An element with no value attribute counts as switched on.
                            docxInfo.docxDocSettings.isEvenAndOddHeaders = true;
                        } 
                        
                    } 
                    
                } 
                
                child = child.NextSibling();
            }
            while ((child != null));
        } 
        
        return 1;
    }
    
    /// <summary>
    /// Walks an element and its following siblings, the children of one theme font group, and
    /// copies typefaces into themFont: latin from the Latin font and cs from the complex-script
    /// font. A supplemental font for the "Arab" script fills cs only while cs is still null or
    /// empty. Null input does nothing.
    /// </summary>
    internal static void vw(OpenXmlElement element, DocXFilter.DocxThemeFont themFont)
    {
        if ((element != null))
        {
            do 
            {
                DocumentFormat.OpenXml.Drawing.SupplementalFont supplementalFont;
                DocumentFormat.OpenXml.Drawing.ComplexScriptFont complexFont;
                int isLatin;
                if(element is DocumentFormat.OpenXml.Drawing.LatinFont)
                {
                    isLatin = 1;
                }
                else
                {
                    isLatin = 0;
                }
                // Any other element types in the group are passed over without change.
                if ((((byte)(isLatin)) != 0))
                {
                    DocumentFormat.OpenXml.Drawing.LatinFont latinFont = ((DocumentFormat.OpenXml.Drawing.LatinFont)(element));
                    // The typeface replaces the fallback name that vx placed in latin.
                    themFont.latin = ((DocumentFormat.OpenXml.Drawing.TextFontType)(latinFont)).Typeface.Value;
                }
                else
                {
                    int isComplex;
                    if(element is DocumentFormat.OpenXml.Drawing.ComplexScriptFont)
                    {
                        isComplex = 1;
                    }
                    else
                    {
                        isComplex = 0;
                    }
                    if ((((byte)(isComplex)) != 0))
                    {
                        complexFont = ((DocumentFormat.OpenXml.Drawing.ComplexScriptFont)(element));
                        themFont.cs = ((DocumentFormat.OpenXml.Drawing.TextFontType)(complexFont)).Typeface.Value;
                    }
                    else
                    {
                        int isSupplemental;
                        if(element is DocumentFormat.OpenXml.Drawing.SupplementalFont)
                        {
                            isSupplemental = 1;
                        }
                        else
                        {
                            isSupplemental = 0;
                        }
                        if ((((byte)(isSupplemental)) != 0))
                        {
                            // The supplemental entry acts only as a fallback, so an explicit
                            // non-empty complex-script typeface is never replaced; an empty
                            // complex-script typeface followed by an "Arab" supplemental font ends
                            // with the supplemental typeface in cs.
                            if (((themFont.cs == null) 
                                        || (themFont.cs == "")))
                            {
                                supplementalFont = ((DocumentFormat.OpenXml.Drawing.SupplementalFont)(element));
                                if ((supplementalFont.Script.Value == "Arab"))
                                {
                                    themFont.cs = supplementalFont.Typeface.Value;
                                } 
                                
                            } 
                            
                        } 
                        
                    } 
                    
                } 
                
                element = element.NextSibling();
            }
            while ((element != null));
        } 
        
    }
    
    /// <summary>
    /// Builds docxInfo.docxThemeFonts.major and .minor from the theme's font scheme. Each font
    /// group present gets a new object whose cs and latin hold a fallback name, and vw then
    /// overwrites those names with what the group declares. The major group falls back to "Times
    /// New Roman" and the minor group to "Arial".
    /// </summary>
    internal static void vx(DocXFilter.DocxInfo docxInfo)
    {
        if ((docxInfo.docPart.ThemePart.Theme.ThemeElements.FontScheme != null))
        {
            DocumentFormat.OpenXml.Drawing.FontScheme fontScheme = docxInfo.docPart.ThemePart.Theme.ThemeElements.FontScheme;
            if ((fontScheme != null))
            {
                if ((fontScheme.MajorFont != null))
                {
                    // A new object replaces any earlier one, so typefaces read for an earlier
                    // theme do not carry over.
                    docxInfo.docxThemeFonts.major = new DocXFilter.DocxThemeFont();
                    docxInfo.docxThemeFonts.major.cs = "Times New Roman";
                    DocXFilter.DocxThemeFont majorFont = docxInfo.docxThemeFonts.major;
                    // Latin starts as the same fallback name as cs, so a group without a Latin
                    // font still has a usable name.
                    majorFont.latin = majorFont.cs;
                    vw(fontScheme.MajorFont.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>(), docxInfo.docxThemeFonts.major);
                } 
                
                if ((fontScheme.MinorFont != null))
                {
                    // Same set-up as the major group, with its own fallback name; an absent minor
                    // group leaves docxThemeFonts.minor as it was.
                    docxInfo.docxThemeFonts.minor = new DocXFilter.DocxThemeFont();
                    docxInfo.docxThemeFonts.minor.cs = "Arial";
                    DocXFilter.DocxThemeFont minorFont = docxInfo.docxThemeFonts.minor;
                    minorFont.latin = minorFont.cs;
                    vw(fontScheme.MinorFont.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>(), docxInfo.docxThemeFonts.minor);
                } 
                
            } 
            
        } 
        
    }
    
    /// <summary>
    /// Rebuilds docxInfo.themeColor as twelve entries from the theme colour scheme, in the fixed
    /// order accent1 to accent6, dk1, dk2, lt1, lt2, hlink and folHlink. Each entry takes the hex
    /// RGB value if present, then the system colour's last colour, then a fallback: "FFFFFF" for
    /// the light colours and "000000" for the others.
    /// </summary>
    internal static void vy(DocXFilter.DocxInfo docxInfo)
    {
        // A fresh array is allocated on each call, and every slot gets a new object, so slots left
        // unfilled below are still non-null.
        docxInfo.themeColor = new DocXFilter.themeClr[12];
        int i = 0;
        do 
        {
            docxInfo.themeColor[i] = new DocXFilter.themeClr();
            i = (i + 1);
        }
        while ((i < 12));
        // Present colours are packed into the next free slot and absent ones are skipped, so
        // positions are not fixed; if accent2 is missing, accent3 lands in slot 1 and the last
        // slot stays empty. The clrName stored with each entry identifies it.
        int index = 0;
        DocumentFormat.OpenXml.Drawing.ColorScheme colorScheme = docxInfo.docPart.ThemePart.Theme.ThemeElements.ColorScheme;
        if ((colorScheme.Accent1Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type accent1 = colorScheme.Accent1Color;
            docxInfo.themeColor[0].clrName = "accent1";
            if ((accent1.RgbColorModelHex != null))
            {
                // The hex RGB value takes precedence over a system colour when both are given.
                docxInfo.themeColor[0].clrValue = accent1.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((accent1.SystemColor != null))
                {
                    docxInfo.themeColor[0].clrValue = accent1.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[0].clrValue = "000000";
                } 
                
            } 
            
            // Setting index to 1 is the same as incrementing it here, because index is still 0.
            index = 1;
        } 
        
        if ((colorScheme.Accent2Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type accent2 = colorScheme.Accent2Color;
            docxInfo.themeColor[index].clrName = "accent2";
            if ((accent2.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = accent2.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((accent2.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = accent2.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Accent3Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type accent3 = colorScheme.Accent3Color;
            docxInfo.themeColor[index].clrName = "accent3";
            if ((accent3.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = accent3.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((accent3.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = accent3.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Accent4Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type accent4 = colorScheme.Accent4Color;
            docxInfo.themeColor[index].clrName = "accent4";
            if ((accent4.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = accent4.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((accent4.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = accent4.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Accent5Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type accent5 = colorScheme.Accent5Color;
            docxInfo.themeColor[index].clrName = "accent5";
            if ((accent5.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = accent5.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((accent5.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = accent5.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Accent6Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type accent6 = colorScheme.Accent6Color;
            docxInfo.themeColor[index].clrName = "accent6";
            if ((accent6.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = accent6.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((accent6.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = accent6.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Dark1Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type dark1 = colorScheme.Dark1Color;
            docxInfo.themeColor[index].clrName = "dk1";
            if ((dark1.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = dark1.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((dark1.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = dark1.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Dark2Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type dark2 = colorScheme.Dark2Color;
            docxInfo.themeColor[index].clrName = "dk2";
            if ((dark2.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = dark2.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((dark2.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = dark2.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Light1Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type light1 = colorScheme.Light1Color;
            docxInfo.themeColor[index].clrName = "lt1";
            if ((light1.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = light1.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((light1.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = light1.SystemColor.LastColor.Value;
                }
                else
                {
                    // Light colours fall back to white rather than black when neither colour form
                    // is given.
                    docxInfo.themeColor[index].clrValue = "FFFFFF";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Light2Color != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type light2 = colorScheme.Light2Color;
            docxInfo.themeColor[index].clrName = "lt2";
            if ((light2.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = light2.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((light2.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = light2.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "FFFFFF";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.Hyperlink != null))
        {
            DocumentFormat.OpenXml.Drawing.Color2Type hyperlink = colorScheme.Hyperlink;
            docxInfo.themeColor[index].clrName = "hlink";
            if ((hyperlink.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = hyperlink.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((hyperlink.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = hyperlink.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
            index = (index + 1);
        } 
        
        if ((colorScheme.FollowedHyperlinkColor != null))
        {
            // This is the last colour read, so index is not advanced afterwards; with all twelve
            // present it fills slot 11.
            DocumentFormat.OpenXml.Drawing.Color2Type followedHyperlink = colorScheme.FollowedHyperlinkColor;
            docxInfo.themeColor[index].clrName = "folHlink";
            if ((followedHyperlink.RgbColorModelHex != null))
            {
                docxInfo.themeColor[index].clrValue = followedHyperlink.RgbColorModelHex.Val.Value;
            }
            else
            {
                if ((followedHyperlink.SystemColor != null))
                {
                    docxInfo.themeColor[index].clrValue = followedHyperlink.SystemColor.LastColor.Value;
                }
                else
                {
                    docxInfo.themeColor[index].clrValue = "000000";
                } 
                
            } 
            
        } 
        
    }
    
    /// <summary>
    /// Files one table-style conditional formatting element under its override type in
    /// docxStyle.tblStylePrElement, creating that list on first use. The element's first child is
    /// stored, and later children can be reached through NextSibling. A repeated type replaces the
    /// earlier entry, and a type with no case here is ignored.
    /// </summary>
    internal static void vz(DocXFilter.DocxStyle docxStyle, OpenXmlElement styleElement)
    {
        DocumentFormat.OpenXml.Wordprocessing.TableStyleProperties tblStylePr = ((TableStyleProperties)(styleElement));
        if ((docxStyle.tblStylePrElement == null))
        {
            docxStyle.tblStylePrElement = new DocXFilter.DocxTableStylePropertitesList();
        } 
        
        // Each case stores the first child element, or null when the element has no children.
        switch ((TableStyleOverrideValues)tblStylePr.Type)
        {
            case TableStyleOverrideValues.WholeTable:
                docxStyle.tblStylePrElement.wholeTable = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.FirstRow:
                docxStyle.tblStylePrElement.firstRow = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.LastRow:
                docxStyle.tblStylePrElement.lastRow = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.FirstColumn:
                docxStyle.tblStylePrElement.firstCol = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.LastColumn:
                docxStyle.tblStylePrElement.lastCol = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.Band1Vertical:
                docxStyle.tblStylePrElement.band1Vert = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.Band2Vertical:
                docxStyle.tblStylePrElement.band2Vert = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.Band1Horizontal:
                docxStyle.tblStylePrElement.band1Horz = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.Band2Horizontal:
                docxStyle.tblStylePrElement.band2Horz = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.NorthEastCell:
                docxStyle.tblStylePrElement.neCell = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.NorthWestCell:
                docxStyle.tblStylePrElement.nwCell = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.SouthEastCell:
                docxStyle.tblStylePrElement.seCell = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
            case TableStyleOverrideValues.SouthWestCell:
                docxStyle.tblStylePrElement.swCell = tblStylePr.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                break;
        } 
        
    }
}
