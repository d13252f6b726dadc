/*
 * Compares run formatting records, passes run contents on, and finds the next tab stop for a
 * position in a paragraph. yn checks two DocxRunPr values field by field and gives 1 or 0; yr
 * walks a chain of sibling elements and hands each run's first child to te together with the run
 * properties held in DocxInfo. ys first looks for an explicit stop in the paragraph's tab list and
 * otherwise steps by the document's default interval, in both cases pulling the result back to a
 * hanging or first-line indent that lies between the current position and the stop.
 */
using DocumentFormat.OpenXml.Wordprocessing;

internal partial class Module1
{
    /// <summary>
    /// Returns 1 when both arguments are the same object or when all the compared fields match,
    /// including the nested fitText and boxText groups, and 0 otherwise; strings are compared by
    /// value through ==. Two null arguments give 1 through the reference check, while a single null
    /// argument throws as soon as its fields are read.
    /// </summary>
    internal static int yn(DocXFilter.DocxRunPr docxRunPr1, DocXFilter.DocxRunPr docxRunPr2)
    {
        bool same;
        if ((object)docxRunPr1 == (object)docxRunPr2)
        {
            same = true;
        }
        else
        {
            // Using &= keeps evaluating after a mismatch, but the outcome is the same as stopping
            // at the first difference.
            same = docxRunPr1.bold == docxRunPr2.bold;
            same &= docxRunPr1.italic == docxRunPr2.italic;
            same &= docxRunPr1.fontSize == docxRunPr2.fontSize;
            same &= docxRunPr1.underline == docxRunPr2.underline;
            same &= docxRunPr1.fontAscii == docxRunPr2.fontAscii;
            same &= docxRunPr1.fontHighAnsi == docxRunPr2.fontHighAnsi;
            same &= docxRunPr1.RightToLeft == docxRunPr2.RightToLeft;
            same &= docxRunPr1.lang == docxRunPr2.lang;
            same &= docxRunPr1.bidi == docxRunPr2.bidi;
            same &= docxRunPr1.kern == docxRunPr2.kern;
            same &= docxRunPr1.color == docxRunPr2.color;
            same &= docxRunPr1.highlight == docxRunPr2.highlight;
            same &= docxRunPr1.cs == docxRunPr2.cs;
            same &= docxRunPr1.boldCs == docxRunPr2.boldCs;
            same &= docxRunPr1.italicCs == docxRunPr2.italicCs;
            same &= docxRunPr1.fontSizeCs == docxRunPr2.fontSizeCs;
            same &= docxRunPr1.fontCs == docxRunPr2.fontCs;
            same &= docxRunPr1.outline == docxRunPr2.outline;
            same &= docxRunPr1.emboss == docxRunPr2.emboss;
            same &= docxRunPr1.imprint == docxRunPr2.imprint;
            same &= docxRunPr1.shadow == docxRunPr2.shadow;
            same &= docxRunPr1.fontHint == docxRunPr2.fontHint;
            same &= docxRunPr1.caps == docxRunPr2.caps;
            same &= docxRunPr1.smallCaps == docxRunPr2.smallCaps;
            same &= docxRunPr1.Doublestrike == docxRunPr2.Doublestrike;
            same &= docxRunPr1.strike == docxRunPr2.strike;
            same &= docxRunPr1.vanish == docxRunPr2.vanish;
            same &= docxRunPr1.VerticalPosition == docxRunPr2.VerticalPosition;
            same &= docxRunPr1.position == docxRunPr2.position;
            same &= docxRunPr1.characterScale == docxRunPr2.characterScale;
            same &= docxRunPr1.spacing == docxRunPr2.spacing;
            same &= docxRunPr1.textHeight == docxRunPr2.textHeight;

            DocXFilter.DocxFitText fitText1 = docxRunPr1.fitText;
            DocXFilter.DocxFitText fitText2 = docxRunPr2.fitText;
            same &= fitText1.text == fitText2.text;
            same &= fitText1.val == fitText2.val;
            same &= fitText1.id == fitText2.id;

            same &= docxRunPr1.shade == docxRunPr2.shade;
            same &= docxRunPr1.shadeColor == docxRunPr2.shadeColor;

            DocXFilter.DocxPrBorder box1 = docxRunPr1.boxText;
            DocXFilter.DocxPrBorder box2 = docxRunPr2.boxText;
            same &= box1.haveBorder == box2.haveBorder;
            same &= box1.color == box2.color;
            same &= box1.type == box2.type;
            same &= box1.width == box2.width;
            same &= box1.space == box2.space;
            same &= box1.isFrame == box2.isFrame;
            same &= box1.isShadow == box2.isShadow;
        }
        return same ? 1 : 0;
    }

    /// <summary>
    /// Begins at element itself and follows NextSibling until null, so a null element returns at
    /// once; siblings that are not runs are skipped, and only the first child of each run is passed
    /// to te. Returns 1 in every case.
    /// </summary>
    internal static int yr(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxPrgShapes docxPrgShapes)
    {
        while (element != null)
        {
            Run run = element as Run;
            if (run != null)
            {
                DocumentFormat.OpenXml.OpenXmlElement firstChild = run.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                te(docxInfo, firstChild, docxPrgShapes, docxInfo.docxRunPr);
            }
            element = element.NextSibling();
        }
        return 1;
    }

    /// <summary>
    /// Gives the absolute position of the next tab stop after startPos + curPos. Example with no
    /// explicit stops, startPos 0, curPos 1000, defaultTabStop 720 and zero indents: ceil(1000/720)
    /// is 2, which gives 1440 and then 1441 because it is positive; the indent checks fail because
    /// 0 is not above curPos, so 1441 is returned.
    /// </summary>
    internal static unsafe double ys(DocXFilter.DocxInfo docxInfo, double startPos, double curPos, DocXFilter.DocxPrgPr docxPrgPr, DocumentFormat.OpenXml.Wordprocessing.TabStopLeaderCharValues* tabLeader)
    {
        DocXFilter.DocxPrIndentation indentation;
        double pos;
        DocXFilter.DocxPrTabs tabs = docxPrgPr.tabs;
        // The explicit list is used only when count is positive; otherwise, and also when no stop
        // lies past the position, control falls through to the default-interval code below.
        if (tabs.count > 0)
        {
            DocXFilter.DocxTab tab = tabs.first;
            pos = startPos + curPos;
            // Stops at the first node whose tabPos is strictly greater than the absolute position,
            // so a stop exactly at that position is skipped.
            while (tab != null && !(tab.tabPos > pos))
            {
                tab = tab.next;
            }
            if (tab != null)
            {
                double tabStop = tab.tabPos;
                indentation = docxPrgPr.indentation;
                // hanging is tried before firstLine, and each is taken only when it lies above
                // curPos and below the chosen stop; the stop then becomes that indent plus
                // startPos.
                if (indentation.hanging < tabStop && indentation.hanging > curPos)
                {
                    tabStop = indentation.hanging + startPos;
                }
                else if (indentation.firstLine < tabStop && indentation.firstLine > curPos)
                {
                    tabStop = indentation.firstLine + startPos;
                }
                if (tab.tabType == TabStopValues.Right || tab.tabType == TabStopValues.End)
                {
                    docxInfo.flags.isRightTab = true;
                }
                // The leader is written only on this explicit-stop path; the default path leaves
                // *tabLeader as the caller set it.
                if (tabLeader != null)
                {
                    *tabLeader = tab.tabLeader;
                }
                return tabStop;
            }
        }

        double defaultTabStop = docxInfo.docxDocSettings.defaultTabStop;
        double result;
        pos = startPos + curPos;
        // For a negative absolute position the value is divided and then multiplied back by the
        // interval, so it stays at pos up to floating-point rounding.
        if (pos < 0)
        {
            result = pos / defaultTabStop * defaultTabStop;
        }
        else
        {
            result = ceil(pos / defaultTabStop) * defaultTabStop;
            // A non-positive rounded value, as when pos is exactly 0, falls back to one full
            // default interval.
            if (result > 0)
            {
                result = result + 1;
            }
            else
            {
                result = defaultTabStop;
            }
        }
        indentation = docxPrgPr.indentation;
        if (indentation.hanging < result && indentation.hanging > curPos)
        {
            result = indentation.hanging + startPos;
        }
        else if (indentation.firstLine < result && indentation.firstLine > curPos)
        {
            result = indentation.firstLine + startPos;
        }
        return result;
    }
}
