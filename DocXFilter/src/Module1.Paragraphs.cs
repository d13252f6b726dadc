/*
 * Walks the children of one paragraph and sends each one, by type, to other Module1 routines. tj
 * keeps snapshots of the run and paragraph properties and overwrites the shared DocxInfo
 * properties from them around each child, then restores them before it returns. Paragraph shading
 * is passed to oi before the children and borders to ti after them, but only while rendering. The
 * short predicates below are the type tests behind that dispatch, and tk with SmartTagContent let
 * smart tags be walked like ordinary paragraph content. The file also wraps the Win32
 * GetTempFileNameW call and opens a package's main document part as an XML reader.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// SetLastError keeps the Win32 error code, so after a zero (failed) return a caller can read
    /// it with Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("kernel32", SetLastError = true), SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
public static extern unsafe uint GetTempFileNameW(char* p0, char* p1, uint p2, char* p3);

/// <summary>
/// Walks at most childLast - childFirst siblings, starting at element, and always returns 1. For
/// example, childFirst 0 and childLast 3 visits at most three elements, and stops sooner if
/// NextSibling runs out. When isParent is set, each visited element also adds one to
/// docxInfo.childElementsCount.
/// </summary>
internal static int tj(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocXFilter.DocxPrgShapes docxPrgShapes, [MarshalAs(UnmanagedType.U1)] bool isParent, int childFirst, int childLast, DocXFilter.DocxParagraphBorderList paragraphBorderList)
{
    // The flag checks below compare getPrgLinePr with this value. When it is true, pending content
    // goes through yo; otherwise it goes through yp.
    bool zy = true;
    int cs = childFirst;
    int zn = 0;
    DocXFilter.DocxRunPr x;
    DocXFilter.DocxRunPr h;
    DocXFilter.DocxPrgPr a;
    double by = 0d;
    double @as = 0d;
    double y = 0d;
    // x, h and a start from the document defaults. x is the run base passed to sp. h is the run
    // state after the paragraph properties, used to reset containers. a is the paragraph state
    // that every branch copies back into docxInfo.docxPrgPr.
    x = new DocXFilter.DocxRunPr();
    h = new DocXFilter.DocxRunPr();
    a = new DocXFilter.DocxPrgPr();
    CopyRunProperties(x, docxInfo.docxRunPrDefault);
    CopyRunProperties(h, docxInfo.docxRunPrDefault);
    CopyParagraphProperties(a, docxInfo.docxPrgPrDefault);
    docxInfo.bIsEmptyCell = 0;
    docxInfo.flags.isRightTab = false;
    // The origin is taken before any child moves the position, so the shading rectangle and the
    // later ti call both work from where the paragraph started.
    var zm = docxInfo.curSectPr;
    var zl = zm.columns.curPosX + zm.marginLeft;
    var u = docxInfo.controls;
    var zk = u.yPos + u.yStartPos;
    u.isFirstLine = true;
    // A range whose end is zero marks the cell as empty. Any range where childFirst is not below
    // childLast skips the loop, but the closing steps after it still run.
    if (childLast == 0) {
        docxInfo.bIsEmptyCell = 1;
    }
    if (childFirst < childLast) {
        while (element is not null) {
            // The paragraph properties are applied through sp, and h and a are snapshotted from
            // the result. Runs that come after them then start from those values.
            if (IsParagraphProperties(element)) {
                zn = 1;
                var zv = ((DocumentFormat.OpenXml.OpenXmlElement)(DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                sp(docxInfo, zv, docxInfo.docxPrgPr, x, 0);
                CopyRunProperties(h, docxInfo.docxRunPr);
                CopyParagraphProperties(a, docxInfo.docxPrgPr);
                var zj = docxInfo.flags;
                // Shading goes out only while rendering and not while gathering line properties,
                // and only when GetParagraphBorderRect reports success by returning 1.
                if (zj.isRender && !zj.getPrgLinePr) {
                    var @or = a.shading;
                    if (@or.haveShading) {
                        var t = new DocXFilter.RectDimensions();
                        if (1 == GetParagraphBorderRect(docxInfo, a, zl, zk, paragraphBorderList, t)) {
                            oi(docxInfo, @or.fill, t.x, t.y, t.width, t.height);
                        }
                    }
                }
                // keepNext bookkeeping is done here when paragraph properties are present, and at
                // the end of the method otherwise (zn == 0), so it happens once per call. With the
                // counter at 1, the keep-next flag is cleared and the counter becomes 2.
                var s = docxInfo.keepNext;
                if (s.bTempFlag == 0 && s.bKeepNextFlag == 1) {
                    if (s.nKeepNextCounter == 1) {
                        s.bKeepNextFlag = 0;
                    }
                    s = docxInfo.keepNext;
                    s.nKeepNextCounter = s.nKeepNextCounter + 1;
                }
                docxInfo.keepNext.bTempFlag = 0;
            }
            else if (IsRun(element)) {
                var zu = ((DocumentFormat.OpenXml.OpenXmlElement)(DocumentFormat.OpenXml.Wordprocessing.Run)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                // Each run starts again from a and x, so properties that one run sets do not carry
                // over to the next run.
                CopyParagraphProperties(docxInfo.docxPrgPr, a);
                // isNum is cleared right after sq, so the numbering call uses the first run only.
                if (docxInfo.flags.isNum) {
                    sq(docxInfo, a, docxPrgShapes, docxInfo.docxCurNum);
                    docxInfo.flags.isNum = false;
                }
                CopyRunProperties(docxInfo.docxRunPr, x);
                te(docxInfo, zu, docxPrgShapes, docxInfo.docxRunPr);
            }
            else if (tk(element)) {
                if (docxInfo.flags.getPrgLinePr == zy) {
                    yo(docxInfo);
                }
                else {
                    yp(docxInfo, docxPrgShapes);
                }
                // The smart tag's markup is parsed again, so its children arrive as typed runs,
                // fields and tags instead of unknown elements.
                var zt = SmartTagContent(element);
                CopyRunProperties(docxInfo.docxRunPr, h);
                CopyParagraphProperties(docxInfo.docxPrgPr, a);
                sc(docxInfo, zt, docxPrgShapes, docxInfo.docxRunPr);
            }
            else if (uu(element)) {
                if (docxInfo.flags.getPrgLinePr == zy) {
                    yo(docxInfo);
                }
                else {
                    yp(docxInfo, docxPrgShapes);
                }
                var zs = (DocumentFormat.OpenXml.Wordprocessing.SimpleField)element;
                CopyRunProperties(docxInfo.docxRunPr, h);
                CopyParagraphProperties(docxInfo.docxPrgPr, a);
                sv(docxInfo, zs, docxPrgShapes);
            }
            else if (vc(element)) {
                if (docxInfo.flags.getPrgLinePr == zy) {
                    yo(docxInfo);
                }
                else {
                    yp(docxInfo, docxPrgShapes);
                }
                var zr = ((DocumentFormat.OpenXml.OpenXmlElement)(DocumentFormat.OpenXml.Wordprocessing.Hyperlink)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                CopyRunProperties(docxInfo.docxRunPr, h);
                CopyParagraphProperties(docxInfo.docxPrgPr, a);
                // tf is called with true before the hyperlink's children are passed to tg, and
                // with false after.
                tf(docxInfo, (DocumentFormat.OpenXml.Wordprocessing.Hyperlink)element, docxPrgShapes, true);
                tg(docxInfo, zr, docxPrgShapes);
                tf(docxInfo, (DocumentFormat.OpenXml.Wordprocessing.Hyperlink)element, docxPrgShapes, false);
            }
            else if (IsInsertedRun(element)) {
                if (docxInfo.flags.getPrgLinePr == zy) {
                    yo(docxInfo);
                }
                else {
                    yp(docxInfo, docxPrgShapes);
                }
                var zq = ((DocumentFormat.OpenXml.OpenXmlElement)(DocumentFormat.OpenXml.Wordprocessing.InsertedRun)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                CopyRunProperties(docxInfo.docxRunPr, h);
                CopyParagraphProperties(docxInfo.docxPrgPr, a);
                yr(docxInfo, zq, docxPrgShapes);
            }
            else if (IsSectionProperties(element)) {
                if (docxInfo.flags.getPrgLinePr == zy) {
                    yo(docxInfo);
                }
                else {
                    yp(docxInfo, docxPrgShapes);
                }
            }
            else if (uv(element)) {
                if (docxInfo.flags.getPrgLinePr == zy) {
                    yo(docxInfo);
                }
                else {
                    yp(docxInfo, docxPrgShapes);
                }
                // Content control content gets its own DocxPrgShapes with drawShapes set, not the
                // caller's docxPrgShapes. bFlush is 1 only for the duration of the sz call.
                var on = new DocXFilter.DocxPrgShapes();
                on.drawShapes = true;
                var zp = ((DocumentFormat.OpenXml.OpenXmlElement)(DocumentFormat.OpenXml.Wordprocessing.SdtRun)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                docxInfo.bFlush = 1;
                sz(docxInfo, zp, on, false, false, -1, 0, -1);
                docxInfo.bFlush = 0;
            }
            else if (vd(element)) {
                // DrawingML spacing percents are in thousandths of a percent, so 150000 gives a
                // factor of 1.5. The factors stay in effect for the DrawingML runs that follow in
                // the same call.
                var b = (DocumentFormat.OpenXml.Drawing.ParagraphProperties)element;
                if (b.Alignment is not null && b.Alignment.InnerText == "ctr") {
                    a.justification = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center;
                }
                if (b.LineSpacing is not null) {
                    var @is = b.LineSpacing;
                    if (@is.SpacingPercent is not null) {
                        by = @is.SpacingPercent.Val.Value / 100000d;
                    }
                }
                if (b.SpaceAfter is not null) {
                    var @in = b.SpaceAfter;
                    if (@in.SpacingPercent is not null) {
                        @as = @in.SpacingPercent.Val.Value / 100000d;
                    }
                }
                if (b.SpaceBefore is not null) {
                    var @if = b.SpaceBefore;
                    if (@if.SpacingPercent is not null) {
                        y = @if.SpacingPercent.Val.Value / 100000d;
                    }
                }
            }
            else if (ve(element)) {
                // The paragraph state is copied before the spacing below is written into a. That
                // spacing reaches docxInfo.docxPrgPr at the next copy from a, at the latest in the
                // restore at the end.
                CopyParagraphProperties(docxInfo.docxPrgPr, a);
                var id = (DocumentFormat.OpenXml.Drawing.Run)element;
                var c = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                if (c is not null) {
                    do {
                        if (vf(c)) {
                            var p = id.RunProperties;
                            if (p.FontSize is not null) {
                                // Hundredths of a point become half-points: "1850" / 100 = 18
                                // (integer division), and 18 << 1 = 36. Division binds tighter
                                // than the shift.
                                docxInfo.docxRunPr.fontSize = ParseRoundedInt(p.FontSize.InnerText) / 100 << 1;
                            }
                            if (p.Kerning is not null) {
                                docxInfo.docxRunPr.kern = ParseRoundedInt(p.Kerning.InnerText) / 100 << 1;
                            }
                            if (p.Language is not null) {
                                docxInfo.docxRunPr.lang = p.Language.InnerText;
                            }
                            // The line spacing is scaled by 10 after the cast. A 36 half-point
                            // font at factor 1.5 gives (int)54 * 10 = 540. Before and after
                            // spacing are not scaled. A factor of zero leaves that spacing
                            // unchanged.
                            if (by != 0d) {
                                a.spacing.line = (int)(docxInfo.docxRunPr.fontSize * by) * 10;
                            }
                            if (@as != 0d) {
                                a.spacing.after = (int)(docxInfo.docxRunPr.fontSize * @as);
                            }
                            if (y != 0d) {
                                a.spacing.before = (int)(docxInfo.docxRunPr.fontSize * y);
                            }
                            sl(docxInfo, c.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>(), docxInfo.docxRunPr, 0);
                        }
                        else if (vg(c)) {
                            // The text is read from the run's Text property, not from c.
                            var zo = ((DocumentFormat.OpenXml.Drawing.Text)id.Text).InnerText;
                            yq(docxInfo, docxPrgShapes, docxInfo.docxRunPr, zo);
                        }
                        c = c.NextSibling();
                    }
                    while (c is not null);
                }
            }
            if (isParent) {
                docxInfo.childElementsCount = docxInfo.childElementsCount + 1;
            }
            element = element.NextSibling();
            cs = cs + 1;
            if (cs >= childLast) {
                break;
            }
        }
    }
    // This final hand-off flushes whatever the last child left pending.
    if (docxInfo.flags.getPrgLinePr == zy) {
        yo(docxInfo);
    }
    else {
        yp(docxInfo, docxPrgShapes);
    }
    // When objects are being collected, bit 0 of the most recently added object's uPosition is
    // set. The list must not be empty, so the Count check comes first.
    if (docxInfo.flags.getDocxObjects && docxInfo.pDocxObjects.Count > 0) {
        var z = docxInfo.pDocxObjects[docxInfo.pDocxObjects.Count - 1];
        z.uPosition = z.uPosition | 1u;
    }
    var @do = docxInfo.flags;
    if (@do.isRender && !@do.getPrgLinePr) {
        // Borders are handed to ti with the paragraph's final properties and its starting origin.
        ti(docxInfo, a, zl, zk, paragraphBorderList);
    }
    docxInfo.flags.isRightTab = false;
    // The shared run and paragraph state is left at h and a, so the caller does not see the last
    // child's properties.
    CopyRunProperties(docxInfo.docxRunPr, h);
    CopyParagraphProperties(docxInfo.docxPrgPr, a);
    if (zn == 0) {
        var l = docxInfo.keepNext;
        if (l.bTempFlag == 0 && l.bKeepNextFlag == 1) {
            if (l.nKeepNextCounter == 1) {
                l.bKeepNextFlag = 0;
            }
            l = docxInfo.keepNext;
            l.nKeepNextCounter = l.nKeepNextCounter + 1;
        }
        docxInfo.keepNext.bTempFlag = 0;
    }
    return 1;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tk(DocumentFormat.OpenXml.OpenXmlElement u)
{
    // A smart tag: SDK 2.20 has no SmartTagRun and reads w:smartTag as an unknown element.
    var a = u is DocumentFormat.OpenXml.OpenXmlUnknownElement && u.LocalName == "smartTag";
    // The cast to byte and back returns the same bool. This pattern repeats in every predicate
    // here.
    return (byte)(a ? (byte)1 : 0) != 0;
}

/// <summary>
/// The first child of a smart tag. The SDK reads the children of an unknown element as unknown
/// elements too, so they are read again as a paragraph's children (runs, fields, nested tags).
/// </summary>
internal static DocumentFormat.OpenXml.OpenXmlElement SmartTagContent(DocumentFormat.OpenXml.OpenXmlElement smartTag)
{
    // The temporary Paragraph is never attached to the document. Callers walk NextSibling inside
    // it, and an empty smart tag gives null.
    return new DocumentFormat.OpenXml.Wordprocessing.Paragraph { InnerXml = smartTag.InnerXml }.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
}

/// <summary>
/// Each predicate below is a plain type test. A null argument gives false because the is pattern
/// fails on null.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool tl(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.DoubleStrike;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tm(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Vanish;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tn(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Underline;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool to(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.FontSize;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tp(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Languages;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tq(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Kern;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tr(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.RightToLeftText;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ts(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Color;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tt(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Highlight;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tu(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.VerticalTextAlignment;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tv(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Position;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tw(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.CharacterScale;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tx(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Shadow;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ty(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Outline;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool tz(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Emboss;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ua(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Imprint;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ub(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.FitText;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uc(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.RunFonts;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ud(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.ComplexScript;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ue(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.BoldComplexScript;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uf(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.ItalicComplexScript;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ug(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.FontSizeComplexScript;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uh(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Spacing;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ui(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.RunStyle;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uk(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Border;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ul(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Shading;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool um(DocumentFormat.OpenXml.OpenXmlElement u)
{
    // This tests the DrawingML latin font element, not a WordprocessingML one.
    var a = u is DocumentFormat.OpenXml.Drawing.LatinFont;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool un(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.ParagraphPropertiesBaseStyle;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uo(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.BiDi;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool up(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.PageBreakBefore;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uu(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.SimpleField;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uv(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.SdtRun;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool uz(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.SymbolChar;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool va(DocumentFormat.OpenXml.OpenXmlElement u)
{
    // This matches markup-compatibility AlternateContent, which can wrap any of the elements
    // above.
    var a = u is DocumentFormat.OpenXml.AlternateContent;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool vb(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.PositionalTab;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool vc(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Wordprocessing.Hyperlink;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool vd(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Drawing.ParagraphProperties;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool ve(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Drawing.Run;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool vf(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Drawing.RunProperties;
    return (byte)(a ? (byte)1 : 0) != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool vg(DocumentFormat.OpenXml.OpenXmlElement u)
{
    var a = u is DocumentFormat.OpenXml.Drawing.Text;
    return (byte)(a ? (byte)1 : 0) != 0;
}

/// <summary>
/// The pointers go through unchanged, so each buffer must stay fixed for the call, and
/// lpTempFileName must have room for the full path.
/// </summary>
internal static unsafe uint GetTempFileName(char* lpPathName, char* lpPrefixString, uint uUnique, char* lpTempFileName)
{
    return GetTempFileNameW(lpPathName, lpPrefixString, uUnique, lpTempFileName);
}

/// <summary>
/// Only the first package-level relationship of the document type is used, so the loop ends after
/// one pass. The result is null when the package has no such relationship.
/// </summary>
internal static System.Xml.XmlTextReader GetToDocxPart(System.IO.Packaging.Package myPackage)
{
    System.Xml.XmlTextReader a = null;
    foreach (var h in myPackage.GetRelationshipsByType(DocxOfficeResource.DocumentRelationshipType)) {
        // Relationship targets are resolved against the package root "/", so a relative target
        // such as word/document.xml becomes /word/document.xml.
        var c = System.IO.Packaging.PackUriHelper.ResolvePartUri(new System.Uri("/", System.UriKind.Relative), h.TargetUri);
        // GetPart throws if the resolved part is absent. The reader takes over the part stream, so
        // closing the reader releases it.
        a = new System.Xml.XmlTextReader(myPackage.GetPart(c).GetStream());
        // With no resolver, the reader does not fetch external DTDs or entities named in the part.
        a.XmlResolver = null;
        break;
    }
    return a;
}
}
