/*
 * Reads table-cell property elements from an Open XML Wordprocessing document into a cell record,
 * applies a table style's conditional formatting to one cell, and lays out a table's rows and
 * cells. It also finds a style by id, maps highlight and named colors to 32-bit values, and offers
 * small helpers over UTF-16 character buffers. xp drives layout: it turns rendering off and calls
 * xn to measure. When the table has no grid, it first runs xn on scratch properties to widen the
 * grid columns. It then places each cell in the chosen row range and resolves borders through xo.
 * State is shared through DocxInfo (its flags, current y position, and current run and paragraph
 * properties), which xp saves, restores or resets before it returns.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Walks the sibling chain from xmlElement and writes each recognised cell property into
	/// docxTblPr.cell, skipping element types it does not test for. When a property appears twice,
	/// the later sibling overwrites the earlier one. A null start does nothing. The method always
	/// returns 1.
	/// </summary>
	internal static int xg(DocXFilter.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement xmlElement, DocXFilter.DocxTblPr docxTblPr)
	{
		if (xmlElement != null)
		{
			do
			{
				// Each negative type test falls through to the next type, and the handler for a
				// matching type sits in the else branch at the same depth, so the innermost branch
				// handles Shading.
				if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.GridSpan))
				{
					if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.HorizontalMerge))
					{
						if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.NoWrap))
						{
							if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.TableCellBorders))
							{
								if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.TableCellFitText))
								{
									if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.TableCellMargin))
									{
										if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.ConditionalFormatStyle))
										{
											if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment))
											{
												if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.TableCellWidth))
												{
													if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.TextDirection))
													{
														if (!(xmlElement is DocumentFormat.OpenXml.Wordprocessing.VerticalMerge))
														{
															if (xmlElement is DocumentFormat.OpenXml.Wordprocessing.Shading)
															{
																DocumentFormat.OpenXml.Wordprocessing.Shading shading = xmlElement as DocumentFormat.OpenXml.Wordprocessing.Shading;
																// Fill and Color both in lowercase auto choose the
																// default passed to ParseHexColor by pattern: Solid
																// uses 4278190080, any pattern other than Clear or
																// Nil uses 4292993505, and Clear or Nil leaves
																// shading unset.
																if (shading.Fill != null)
																{
																	if (shading.Fill.Value.Equals("auto") && shading.Color != null && shading.Color.Value.Equals("auto"))
																	{
																		if (shading.Val == DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Solid)
																		{
																			docxTblPr.cell.shadingBackgroundColor = Module1.ParseHexColor(shading.Fill.Value, 4278190080U);
																			docxTblPr.cell.haveShading = true;
																		}
																		else
																		{
																			if (shading.Val != DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear && shading.Val != DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Nil)
																			{
																				docxTblPr.cell.shadingBackgroundColor = Module1.ParseHexColor(shading.Fill.Value, 4292993505U);
																				docxTblPr.cell.haveShading = true;
																			}
																		}
																	}
																	else
																	{
																		// This branch also catches a fill of Auto or auto
																		// whose color is not lowercase auto, and such fills
																		// set no background. Only a concrete fill value is
																		// parsed, with 4294967295 as the default.
																		if (!shading.Fill.Value.Equals("auto") && !shading.Fill.Value.Equals("Auto"))
																		{
																			docxTblPr.cell.shadingBackgroundColor = Module1.ParseHexColor(shading.Fill.Value, 4294967295U);
																			docxTblPr.cell.haveShading = true;
																		}
																	}
																}
																// The pattern color is read whatever the fill was,
																// and it does not set haveShading by itself.
																if (shading.Color != null)
																{
																	if (!shading.Color.Value.Equals("auto") && !shading.Color.Value.Equals("Auto"))
																	{
																		docxTblPr.cell.shadingPatternColor = Module1.ParseHexColor(shading.Color.Value, 4294967295U);
																	}
																}
																// Of the theme fills, only text2 is resolved,
																// through xf, and it lands in the text color rather
																// than the background.
																if (shading.ThemeFill != null && shading.ThemeFill.InnerText.Equals("text2"))
																{
																	docxTblPr.cell.shadingTextColor = Module1.xf(docxInfo, shading.ThemeFill.InnerText);
																	docxTblPr.cell.haveShadingText = true;
																}
															}
														}
														else
														{
															// The merge flag is set even when Val is absent, and
															// verMergedCell then keeps whatever value it already
															// had.
															docxTblPr.cell.bVerMerge = true;
															DocumentFormat.OpenXml.Wordprocessing.VerticalMerge verticalMerge = xmlElement as DocumentFormat.OpenXml.Wordprocessing.VerticalMerge;
															if (verticalMerge.Val != null)
															{
																docxTblPr.cell.verMergedCell = verticalMerge.Val.Value;
															}
														}
													}
													else
													{
														DocumentFormat.OpenXml.Wordprocessing.TextDirection textDirection = xmlElement as DocumentFormat.OpenXml.Wordprocessing.TextDirection;
														if (textDirection.Val != null)
														{
															docxTblPr.cell.textDirection = textDirection.Val.Value;
														}
													}
												}
												else
												{
													DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth = xmlElement as DocumentFormat.OpenXml.Wordprocessing.TableCellWidth;
													// Both the unit type and the width string are
													// needed. The width is rounded to an int first and
													// then converted according to its type.
													if (tableCellWidth.Type != null && tableCellWidth.Width != null)
													{
														docxTblPr.cell.width = Module1.TableWidthToPixels(docxInfo, tableCellWidth.Type.Value, Module1.ParseRoundedInt(tableCellWidth.Width.Value));
													}
												}
											}
											else
											{
												DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment tableCellVerticalAlignment = xmlElement as DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment;
												if (tableCellVerticalAlignment.Val != null)
												{
													docxTblPr.cell.align = tableCellVerticalAlignment.Val.Value;
												}
											}
										}
										else
										{
											// The conditional-format element is handed to sj
											// together with the cell's cnfStyle record, and xj
											// later reads that record's band flags.
											Module1.sj(docxInfo, xmlElement, docxTblPr.cell.cnfStyle);
										}
									}
									else
									{
										// Only the first child of the margin element is passed, so
										// wy starts from it. An empty margin element passes null.
										DocumentFormat.OpenXml.OpenXmlElement openXmlElement = xmlElement.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
										Module1.wy(docxInfo, openXmlElement, docxTblPr.cell.cellMargin);
									}
								}
								else
								{
									DocumentFormat.OpenXml.Wordprocessing.TableCellFitText tableCellFitText = xmlElement as DocumentFormat.OpenXml.Wordprocessing.TableCellFitText;
									// An absent Val, or any value other than Off, turns fit-text
									// on, so a bare element means on.
									if (tableCellFitText.Val != null && object.Equals(tableCellFitText.Val.Value, DocumentFormat.OpenXml.Wordprocessing.OnOffOnlyValues.Off))
									{
										docxTblPr.cell.isFitText = false;
									}
									else
									{
										docxTblPr.cell.isFitText = true;
									}
								}
							}
							else
							{
								// As with margins, the first child of the borders element is
								// passed to xa, which writes into cell.borders.
								DocumentFormat.OpenXml.OpenXmlElement openXmlElement = xmlElement.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
								Module1.xa(docxInfo, openXmlElement, docxTblPr.cell.borders);
							}
						}
						else
						{
							DocumentFormat.OpenXml.Wordprocessing.NoWrap noWrap = xmlElement as DocumentFormat.OpenXml.Wordprocessing.NoWrap;
							// Same rule as fit-text: only an explicit Off clears noWrap.
							if (noWrap.Val != null && object.Equals(noWrap.Val.Value, DocumentFormat.OpenXml.Wordprocessing.OnOffOnlyValues.Off))
							{
								docxTblPr.cell.noWrap = false;
							}
							else
							{
								docxTblPr.cell.noWrap = true;
							}
						}
					}
					else
					{
						DocumentFormat.OpenXml.Wordprocessing.HorizontalMerge horizontalMerge = xmlElement as DocumentFormat.OpenXml.Wordprocessing.HorizontalMerge;
						if (horizontalMerge.Val != null)
						{
							docxTblPr.cell.horMergedCell = horizontalMerge.Val.Value;
						}
					}
				}
				else
				{
					DocumentFormat.OpenXml.Wordprocessing.GridSpan gridSpan = xmlElement as DocumentFormat.OpenXml.Wordprocessing.GridSpan;
					if (gridSpan.Val != null)
					{
						// The span value is cast to int. A missing Val keeps the earlier gridSpan.
						docxTblPr.cell.gridSpan = (int)gridSpan.Val.Value;
					}
				}
				xmlElement = xmlElement.NextSibling();
			}
			while (xmlElement != null);
		}
		return 1;
	}

	/// <summary>
	/// Counts TableCell and SdtCell elements among xmlElement and its following siblings, ignoring
	/// other element types. For example, row children trPr, tc, tc, sdt-cell give 3, and a null
	/// start gives 0.
	/// </summary>
	internal static int xi(DocumentFormat.OpenXml.OpenXmlElement xmlElement)
	{
		int num = 0;
		if (xmlElement != null)
		{
			do
			{
				if (xmlElement is DocumentFormat.OpenXml.Wordprocessing.TableCell)
				{
					num++;
				}
				else
				{
					if (xmlElement is DocumentFormat.OpenXml.Wordprocessing.SdtCell)
					{
						num++;
					}
				}
				xmlElement = xmlElement.NextSibling();
			}
			while (xmlElement != null);
		}
		return num;
	}

	/// <summary>
	/// Seeds the cell's four borders from the table's inside borders, then passes each matching
	/// style part of the table style to wd in a fixed order: vertical bands, horizontal bands,
	/// first and last column, first and last row, then the four corner cells. Where two parts write
	/// the same property, the later call comes last. Always returns 1.
	/// </summary>
	internal static int xj(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxTableHeight docxTableHeight, DocXFilter.DocxTblPr docxTblPr, int row, int cell)
	{
		DocXFilter.DocxTableBorderValues insideHor = docxTblPr.tableBorder.insideHor;
		bool isBorder = insideHor.haveBorder;
		if (isBorder)
		{
			// insideHor goes to both top and bottom, and insideVer to both left and right. These
			// are the defaults before any conditional style part runs.
			insideHor.CopyTo(docxTableHeight.rows[row].cells[cell].borders.top);
			docxTblPr.tableBorder.insideHor.CopyTo(docxTableHeight.rows[row].cells[cell].borders.bottom);
		}
		DocXFilter.DocxTableBorderValues insideVer = docxTblPr.tableBorder.insideVer;
		bool isBorder2 = insideVer.haveBorder;
		if (isBorder2)
		{
			insideVer.CopyTo(docxTableHeight.rows[row].cells[cell].borders.left);
			docxTblPr.tableBorder.insideVer.CopyTo(docxTableHeight.rows[row].cells[cell].borders.right);
		}
		DocXFilter.DocxTableStylePropertitesList docxTableStylePropertitesList = docxTblPr.tblStylePr;
		if (docxTableStylePropertitesList != null)
		{
			// A band part applies only when the cell flag is set, the style defines the part, the
			// table look does not switch that band direction off, and the cnfStyle allows it.
			// Vertical bands check the cell's cnfStyle, while horizontal bands check the row's.
			if (docxTableHeight.rows[row].cells[cell].cellFlags.band1Ver && docxTableStylePropertitesList.band1Vert != null && !docxTblPr.tableLook.noVBand && docxTblPr.cell.cnfStyle.band1Vert)
			{
				Module1.wd(docxInfo, docxTableStylePropertitesList.band1Vert, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
			}
			bool band2Ver = docxTableHeight.rows[row].cells[cell].cellFlags.band2Ver;
			if (band2Ver)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.band2Vert != null && !docxTblPr.tableLook.noVBand && docxTblPr.cell.cnfStyle.band2Vert)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.band2Vert, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool band1Hor = docxTableHeight.rows[row].rowFlags.band1Hor;
			if (band1Hor)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.band1Horz != null && !docxTblPr.tableLook.noHBand && docxTblPr.row.cnfStyle.band1Horz)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.band1Horz, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool band2Hor = docxTableHeight.rows[row].rowFlags.band2Hor;
			if (band2Hor)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.band2Horz != null && !docxTblPr.tableLook.noHBand && docxTblPr.row.cnfStyle.band2Horz)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.band2Horz, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			// First and last row and column parts depend on the tableLook switches, but not on
			// cnfStyle.
			bool firstCol = docxTableHeight.rows[row].cells[cell].cellFlags.firstCol;
			if (firstCol)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.firstCol != null && docxTblPr.tableLook.firstColumn)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.firstCol, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool lastCol = docxTableHeight.rows[row].cells[cell].cellFlags.lastCol;
			if (lastCol)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.lastCol != null && docxTblPr.tableLook.lastColumn)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.lastCol, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool firstRow = docxTableHeight.rows[row].rowFlags.firstRow;
			if (firstRow)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.firstRow != null && docxTblPr.tableLook.firstRow)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.firstRow, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool lastRow = docxTableHeight.rows[row].rowFlags.lastRow;
			if (lastRow)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.lastRow != null && docxTblPr.tableLook.lastRow)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.lastRow, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			// Corner-cell parts depend only on the cell flag and on the part existing, with no
			// tableLook or cnfStyle check.
			bool neCell = docxTableHeight.rows[row].cells[cell].cellFlags.neCell;
			if (neCell)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.neCell != null)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.neCell, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool nwCell = docxTableHeight.rows[row].cells[cell].cellFlags.nwCell;
			if (nwCell)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.nwCell != null)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.nwCell, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool seCell = docxTableHeight.rows[row].cells[cell].cellFlags.seCell;
			if (seCell)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.seCell != null)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.seCell, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
			bool swCell = docxTableHeight.rows[row].cells[cell].cellFlags.swCell;
			if (swCell)
			{
				docxTableStylePropertitesList = docxTblPr.tblStylePr;
				if (docxTableStylePropertitesList.swCell != null)
				{
					Module1.wd(docxInfo, docxTableStylePropertitesList.swCell, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Linear, case-sensitive search of the style linked list. It returns the first style whose id
	/// matches, or null when none does.
	/// </summary>
	internal static DocXFilter.DocxStyle xk(DocXFilter.DocxInfo docxInfo, string styleId)
	{
		for (DocXFilter.DocxStyle docxStyle = docxInfo.docxStyles.first; docxStyle != null; docxStyle = docxStyle.next)
		{
			if (docxStyle.styleId.Equals(styleId))
			{
				return docxStyle;
			}
		}
		return null;
	}

	/// <summary>
	/// Counts TableRow elements among the children at positions childFirst up to, but not
	/// including, childLast, where child is taken to sit at position childFirst. For example,
	/// childFirst 2 and childLast 5 examine three elements, and num goes 3, 4, then 5 before the
	/// loop breaks. The method returns 0 when childFirst is not below childLast, and it stops early
	/// at the last sibling.
	/// </summary>
	internal static int xm(DocumentFormat.OpenXml.OpenXmlElement child, int childFirst, int childLast)
	{
		int num = childFirst;
		int num2 = 0;
		if (childFirst < childLast)
		{
			while (child != null)
			{
				if (child is DocumentFormat.OpenXml.Wordprocessing.TableRow)
				{
					num2++;
				}
				child = child.NextSibling();
				num++;
				if (num >= childLast)
				{
					break;
				}
			}
		}
		return num2;
	}

	/// <summary>
	/// Resolves a cell's final borders into a fresh set and copies that set back into cellBorder.
	/// The fresh set starts from the table's inside borders when the table has borders. Cells on an
	/// outer row or column take the table's outer edge on that side. Any side the cell sets itself
	/// wins last. For example, a top-left cell with only its own right border ends with the table's
	/// top, the table's left, insideHor at the bottom and its own right.
	/// </summary>
	internal static void xo(DocXFilter.DocxCellHeight cell, DocXFilter.DocxTableBorder tableBorder, DocXFilter.DocxTableBorder cellBorder)
	{
		DocXFilter.DocxTableBorder docxTableBorder = new DocXFilter.DocxTableBorder();
		bool haveBorders = tableBorder.haveBorders;
		if (haveBorders)
		{
			// top, left, right and bottom alias the fresh set's sides, so the outer-edge copies
			// below overwrite the inside-border defaults written here.
			DocXFilter.DocxTableBorderValues top = docxTableBorder.top;
			Module1.CopyTableBorderValues(top, tableBorder.insideHor);
			DocXFilter.DocxTableBorderValues left = docxTableBorder.left;
			Module1.CopyTableBorderValues(left, tableBorder.insideVer);
			DocXFilter.DocxTableBorderValues right = docxTableBorder.right;
			Module1.CopyTableBorderValues(right, tableBorder.insideVer);
			DocXFilter.DocxTableBorderValues bottom = docxTableBorder.bottom;
			Module1.CopyTableBorderValues(bottom, tableBorder.insideHor);
			bool firstRow = cell.rowFlags.firstRow;
			if (firstRow)
			{
				Module1.CopyTableBorderValues(top, tableBorder.top);
			}
			bool lastRow = cell.rowFlags.lastRow;
			if (lastRow)
			{
				Module1.CopyTableBorderValues(bottom, tableBorder.bottom);
			}
			bool firstCol = cell.cellFlags.firstCol;
			if (firstCol)
			{
				Module1.CopyTableBorderValues(left, tableBorder.left);
			}
			bool lastCol = cell.cellFlags.lastCol;
			if (lastCol)
			{
				Module1.CopyTableBorderValues(right, tableBorder.right);
			}
		}
		DocXFilter.DocxTableBorderValues top2 = cellBorder.top;
		bool isBorder = top2.haveBorder;
		if (isBorder)
		{
			Module1.CopyTableBorderValues(docxTableBorder.top, top2);
		}
		DocXFilter.DocxTableBorderValues left2 = cellBorder.left;
		bool isBorder2 = left2.haveBorder;
		if (isBorder2)
		{
			Module1.CopyTableBorderValues(docxTableBorder.left, left2);
		}
		DocXFilter.DocxTableBorderValues right2 = cellBorder.right;
		bool isBorder3 = right2.haveBorder;
		if (isBorder3)
		{
			Module1.CopyTableBorderValues(docxTableBorder.right, right2);
		}
		DocXFilter.DocxTableBorderValues bottom2 = cellBorder.bottom;
		bool isBorder4 = bottom2.haveBorder;
		if (isBorder4)
		{
			Module1.CopyTableBorderValues(docxTableBorder.bottom, bottom2);
		}
		Module1.CopyTableBorders(cellBorder, docxTableBorder);
	}

	/// <summary>
	/// Measures the table and positions rows rowFirst through rowlast. It returns their summed
	/// height and also stores it in docxTableHeight.tableHeight.
	/// </summary>
	internal static double xp(DocXFilter.DocxInfo docxInfo, DocXFilter.DocxTableHeight docxTableHeight, DocXFilter.DocxTblPr docxTblPr, DocumentFormat.OpenXml.OpenXmlElement parent, double prevPosY, [MarshalAs(UnmanagedType.U1)] bool isParent, int childFirst, int childLast, int rowFirst, int rowlast)
	{
		// The y position is restored at the end, so measuring does not move the caller's layout
		// position.
		double yPos = docxInfo.controls.yPos;
		double tableHeight = 0.0;
		docxTableHeight.getTableHeight = true;
		DocXFilter.DocxFlags docxFlags = docxInfo.flags;
		// Rendering is switched off while xn measures and is switched back on right after the
		// second xn call.
		bool isRender = docxFlags.isRender;
		docxFlags.isRender = false;
		if (parent != null)
		{
			// With no TableGrid among the descendants of the parent's parent, a scratch pass on
			// fresh properties measures content. Each gridColumn[j] is raised to the widest
			// content of the cell at position j in any row. Current run and paragraph properties
			// are then reset to defaults.
			if (new System.Collections.Generic.List<DocumentFormat.OpenXml.Wordprocessing.TableGrid>(parent.Parent.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableGrid>()).Count == 0)
			{
				DocXFilter.DocxTblPr docxTblPr2 = new DocXFilter.DocxTblPr();
				DocXFilter.DocxTableHeight docxTableHeight2 = new DocXFilter.DocxTableHeight();
				Module1.InitTableProperties(docxTblPr2);
				docxTableHeight2.getTableHeight = true;
				Module1.xn(docxInfo, docxTableHeight2, docxTblPr2, parent, isParent, childFirst, childLast, rowFirst, rowlast);
				for (int i = 0; i < docxTableHeight2.rowsCount; i++)
				{
					for (int j = 0; j < docxTableHeight2.rows[i].cellsCount; j++)
					{
						DocXFilter.DocxRowHeight sizingRow = docxTableHeight2.rows[i];
						DocXFilter.DocxCellHeight docxCellHeight = sizingRow.cells[j];
						if (docxTblPr.gridColumn[j] < docxCellHeight.cellMaxContentWidth)
						{
							docxTblPr.gridColumn[j] = docxCellHeight.cellMaxContentWidth;
						}
					}
				}
				Module1.CopyRunProperties(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
				Module1.CopyParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
			}
		}
		Module1.xn(docxInfo, docxTableHeight, docxTblPr, parent, isParent, childFirst, childLast, rowFirst, rowlast);
		docxInfo.flags.isRender = isRender;
		// A rowlast of -1, or one equal to the row count, means through the last row. For example,
		// 4 rows give rowlast 3, and both loops treat rowlast as inclusive.
		if (rowlast == -1 || rowlast == docxTableHeight.rowsCount)
		{
			rowlast = docxTableHeight.rowsCount - 1;
		}
		// x starts at the table indent and advances by each cell width, while y advances by row
		// height from prevPosY. For example, indent 10 with widths 50 and 70 puts cells at x 10
		// and 60. Row heights 20 and 30 from y 100 put the rows at 100 and 120, for a height of
		// 50.
		for (int k = rowFirst; k < rowlast + 1; k++)
		{
			double num = docxTblPr.tableIndent;
			DocXFilter.DocxRowHeight docxRowHeight = docxTableHeight.rows[k];
			double rowHeight = docxRowHeight.rowHeight;
			for (int l = 0; l < docxRowHeight.cellsCount; l++)
			{
				DocXFilter.DocxCellHeight docxCellHeight2 = docxRowHeight.cells[l];
				docxCellHeight2.xCellPos = num;
				docxCellHeight2.yCellPos = prevPosY;
				num = docxCellHeight2.cellWidth + num;
			}
			tableHeight = rowHeight + tableHeight;
			prevPosY = rowHeight + prevPosY;
		}
		docxTableHeight.tableWidth = docxTblPr.tableWidth;
		// A zero table width is replaced by the sum of cell widths in the first row of the range,
		// and that sum is written to both records.
		if (docxTblPr.tableWidth == 0.0)
		{
			double num2 = 0.0;
			DocXFilter.DocxRowHeight docxRowHeight2 = docxTableHeight.rows[rowFirst];
			for (int m = 0; m < docxRowHeight2.cellsCount; m++)
			{
				DocXFilter.DocxRowHeight docxRowHeight3 = docxTableHeight.rows[rowFirst];
				DocXFilter.DocxCellHeight docxCellHeight3 = docxRowHeight3.cells[m];
				num2 = docxCellHeight3.cellWidth + num2;
			}
			docxTableHeight.tableWidth = num2;
			docxTblPr.tableWidth = num2;
		}
		DocXFilter.DocxFlags docxFlags2 = docxInfo.flags;
		// When loading or collecting objects, the current run and paragraph properties return to
		// their defaults. Table properties are reset only in the collecting case.
		if (docxFlags2.isLoad || docxFlags2.getDocxObjects)
		{
			Module1.CopyRunProperties(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
			Module1.CopyParagraphProperties(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
			bool isLoad = docxInfo.flags.isLoad;
			if (!isLoad)
			{
				Module1.ResetTableProperties(docxTblPr);
			}
		}
		// Borders are resolved after xn has filled every cell's own borders, and this covers each
		// cell of each row in range.
		for (int n = rowFirst; n < rowlast + 1; n++)
		{
			for (int num3 = 0; num3 < docxTableHeight.rows[n].cellsCount; num3++)
			{
				DocXFilter.DocxRowHeight docxRowHeight4 = docxTableHeight.rows[n];
				DocXFilter.DocxCellHeight docxCellHeight4 = docxRowHeight4.cells[num3];
				Module1.xo(docxCellHeight4, docxTblPr.tableBorder, docxCellHeight4.borders);
			}
		}
		docxInfo.controls.yPos = yPos;
		// The paragraph style count and the getTableHeight flag are cleared so later code does not
		// see measuring state.
		docxInfo.docxPrgPr.prgStylesCount = 0;
		docxTableHeight.tableHeight = tableHeight;
		docxTableHeight.getTableHeight = false;
		return tableHeight;
	}

	/// <summary>
	/// Thin wrapper that forwards the destination pointer, value and count to L_MemorySet.
	/// </summary>
	internal unsafe static void xq(CellProperties* dest, int c, uint count)
	{
		Module1.L_MemorySet((void*)dest, c, count);
	}

	/// <summary>
	/// xr, xs, xt, xu and xw are type tests on an element. Their bool result is marshalled as a
	/// single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xr(DocumentFormat.OpenXml.OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.TableStyle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xs(DocumentFormat.OpenXml.OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.TableStyleRowBandSize;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xt(DocumentFormat.OpenXml.OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.TableStyleColumnBandSize;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xu(DocumentFormat.OpenXml.OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.TableLayout;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xw(DocumentFormat.OpenXml.OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.TableWidth;
	}

	/// <summary>
	/// Forwards to zi unchanged.
	/// </summary>
	internal unsafe static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return Module1.zi(_Str, _Ch);
	}

	/// <summary>
	/// Maps a highlight enum value to a fixed 32-bit color. For example, Black gives 4278190080 and
	/// White gives 4294967295. Any value not listed, None included, gives 4278255615, the same as
	/// Yellow.
	/// </summary>
	internal static uint xz(DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues colorValue)
	{
		bool flag = colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.Black;
		uint result;
		if (flag)
		{
			result = 4278190080U;
		}
		else
		{
			if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.Blue)
			{
				result = 4294901760U;
			}
			else
			{
				if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.Cyan)
				{
					result = 4294967040U;
				}
				else
				{
					if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.Green)
					{
						result = 4278255360U;
					}
					else
					{
						if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.Magenta)
						{
							result = 4294902015U;
						}
						else
						{
							if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.Red)
							{
								result = 4278190335U;
							}
							else
							{
								if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.Yellow)
								{
									result = 4278255615U;
								}
								else
								{
									if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.White)
									{
										result = 4294967295U;
									}
									else
									{
										if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.DarkBlue)
										{
											result = 4287299584U;
										}
										else
										{
											if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.DarkCyan)
											{
												result = 4287335168U;
											}
											else
											{
												if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.DarkGreen)
												{
													result = 4278215680U;
												}
												else
												{
													if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.DarkMagenta)
													{
														result = 4286578816U;
													}
													else
													{
														if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.DarkRed)
														{
															result = 4278190219U;
														}
														else
														{
															if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.DarkYellow)
															{
																result = 4278222976U;
															}
															else
															{
																if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.DarkGray)
																{
																	result = 4289309097U;
																}
																else
																{
																	if (colorValue == DocumentFormat.OpenXml.Wordprocessing.HighlightColorValues.LightGray)
																	{
																		result = 4292072403U;
																	}
																	else
																	{
																		result = 4278255615U;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Maps a color name to a fixed 32-bit value, accepting only the capitalised or the
	/// all-lowercase spelling. For example, Red gives 4278190335. BLACK or an unknown name gives
	/// 4278190080, the same as Black.
	/// </summary>
	internal static uint ya(string colorValue)
	{
		bool flag = colorValue.Equals("Black") || colorValue.Equals("black");
		uint result;
		if (flag)
		{
			result = 4278190080U;
		}
		else
		{
			if (colorValue.Equals("Silver") || colorValue.Equals("silver"))
			{
				result = 4290822336U;
			}
			else
			{
				if (colorValue.Equals("Gray") || colorValue.Equals("gray"))
				{
					result = 4286611584U;
				}
				else
				{
					if (colorValue.Equals("White") || colorValue.Equals("white"))
					{
						result = 4294967295U;
					}
					else
					{
						if (colorValue.Equals("Maroon") || colorValue.Equals("maroon"))
						{
							result = 4278190208U;
						}
						else
						{
							if (colorValue.Equals("Red") || colorValue.Equals("red"))
							{
								result = 4278190335U;
							}
							else
							{
								if (colorValue.Equals("Purple") || colorValue.Equals("purple"))
								{
									result = 4286578816U;
								}
								else
								{
									if (colorValue.Equals("Fuchsia") || colorValue.Equals("fuchsia"))
									{
										result = 4294902015U;
									}
									else
									{
										if (colorValue.Equals("Green") || colorValue.Equals("green"))
										{
											result = 4278222848U;
										}
										else
										{
											if (colorValue.Equals("Lime") || colorValue.Equals("lime"))
											{
												result = 4278255360U;
											}
											else
											{
												if (colorValue.Equals("Olive") || colorValue.Equals("olive"))
												{
													result = 4278222976U;
												}
												else
												{
													if (colorValue.Equals("Yellow") || colorValue.Equals("yellow"))
													{
														result = 4278255615U;
													}
													else
													{
														if (colorValue.Equals("Navy") || colorValue.Equals("navy"))
														{
															result = 4286578688U;
														}
														else
														{
															if (colorValue.Equals("Blue") || colorValue.Equals("blue"))
															{
																result = 4294901760U;
															}
															else
															{
																if (colorValue.Equals("Teal") || colorValue.Equals("teal"))
																{
																	result = 4286611456U;
																}
																else
																{
																	if (colorValue.Equals("Aqua") || colorValue.Equals("aqua"))
																	{
																		result = 4294967040U;
																	}
																	else
																	{
																		result = 4278190080U;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Uses the space pointer returned by wcsrchr to find a break point. It returns 0 when no space
	/// is found, -1 when the space is at position textLen - 1, and otherwise the index just past
	/// the space.
	/// </summary>
	internal unsafe static int yk(char* pszText, int textLen)
	{
		char* ptr = Module1.wcsrchr(pszText, ' ');
		bool flag = ptr == null;
		int result;
		if (flag)
		{
			result = 0;
		}
		else
		{
			// The byte distance is halved because each UTF-16 char is two bytes. For example, "ab
			// cd" with textLen 5 has the space at index 2 and returns 3, while "abc " with textLen
			// 4 gives 4, which equals textLen, so it returns -1.
			int num = (int)(((long)ptr - (long)((ulong)pszText)) / 2L) + 1;
			if (num - textLen == 0)
			{
				result = -1;
			}
			else
			{
				result = num;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 1 for null, or when all of the first ten chars have a zero high byte, which means
	/// they are below 256. It returns 0 at the first char at or above 256 within those ten.
	/// </summary>
	internal unsafe static int yl(char* pszText)
	{
		bool flag = pszText == null;
		int result;
		if (flag)
		{
			result = 1;
		}
		else
		{
			int num = 0;
			while ((pszText[num] & 65280) == 0)
			{
				num++;
				if (num >= 10)
				{
					return 1;
				}
			}
			result = 0;
		}
		return result;
	}
}
