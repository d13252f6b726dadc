/*
 * Queries purchase order headers through the AX query service, joined to their vendor and vendor
 * party name and, on request, to their lines, and maps the resulting DataSet into a
 * PurchaseOrderResponsee. The PurchaseOrderFilter set with SetPOFilter drives the company, date,
 * currency, order number, vendor name and purchase type ranges, and its GetQueryItems flag decides
 * whether line rows are read. Without a filter, only the fixed status range and the default
 * purchase type range are applied. Results come back as one table per data source, which Execute
 * stitches together by matching key columns in nested loops. Failures are caught and reported as
 * an Error status with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AXFrameworkLibrary.QueryService;
using System.Data;
using AXFrameworkLibrary;

namespace AXFrameworkLibrary
{
    /// <summary>
    /// Purchase query object. Same pattern as AccountQuery.
    /// Can be used by an application to query the POs from AX as follows
    /// <code>
    /// PurchaseOrderQuery _query = new PurchaseOrderQuery();
    /// PurchaseOrderFilter _filter = new PurchaseOrderFilter();
    /// _filter.SetCompanyCode("USMf");
    /// _query.SetPOFilter(_filter);
    /// PurchaseOrderResponsee _result = (PurchaseOrderResponsee)_query.ProcessRequest();
    /// foreach (PurchaseOrder order in _result.purchaseOrderList)
    ///     Console.WriteLine (order.poNumber + " - " + order.vendorName);
    /// </code>
    /// </summary>
    public class PurchaseOrderQuery : Query
    {
        /// <summary>
        /// Null until SetPOFilter is called; Execute checks it before each use.
        /// </summary>
        private PurchaseOrderFilter poFilter;

        /// <summary>
        /// Gets purchase type filter from the PO filter.
        /// </summary>
        /// <param name="_purchType">Purchase type.</param>
        /// <returns>Filter as a string.</returns>
        internal string ReadPurchaseTypeFilter(PurchaseOrderFilter.purchaseType _purchType)
        {
            // Only ReturnOrder and PurchaseOrder are narrowed to their own enum value written as a
            // number; any other value, such as All, keeps this default range. Execute uses the
            // result as the PurchaseType range value.
            string filter = "3..4"; // Both Purchase Order & Return Order
            switch (_purchType)
            {
                case PurchaseOrderFilter.purchaseType.ReturnOrder:
                    filter = string.Format("{0}",(int)_purchType);
                    break;
                case PurchaseOrderFilter.purchaseType.PurchaseOrder:
                    filter = string.Format("{0}", (int)_purchType);
                    break;
            }
            return filter;
        }

        /// <summary>
        /// Sets purchase order filter.
        /// </summary>
        /// <param name="_poFilter">PurchaseOrderFilter object with user defined filter.</param>
        public void SetPOFilter(PurchaseOrderFilter _poFilter)
        {
            this.poFilter = _poFilter;
        }

        /// <summary>
        /// Execute query on AX to get purchase orders (and their line items).
        /// Returns a PurchaseOrderResponsee
        /// </summary>
        /// <param name="_client">QueryServiceClient object.</param>
        /// <returns>PurchaseOrderResponsee object.</returns>
        internal override Response Execute(QueryServiceClient _client)
        {
            PurchaseOrderResponsee poResponse = new PurchaseOrderResponsee();
            poResponse.purchaseOrderList = new List<PurchaseOrder>();

            try
            {
                QueryServiceClient qClient = _client;
                System.Data.DataSet resultDataSet = new DataSet();
                // Zero means no paging object; otherwise the limit is flagged for top-level data
                // sources only, which here is PurchaseOrders.
                Paging paging = GetMaxReturned() != 0 ? new TopLevelValueBasedPaging { RecordLimit = GetMaxReturned(), LimitTopLevelDataSourcesOnly = true } : null;
                QueryMetadata query = new QueryMetadata();
                
                query.QueryType = QueryType.Join;
                query.AllowCrossCompany = true;
                query.DataSources = new QueryDataSourceMetadata[1];

                // 1st DS - PO Header
                QueryDataSourceMetadata poHeader = createInitializedDS("PurchaseOrders", "PurchTable", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // 1st DS-2 - PO Lines
                QueryDataSourceMetadata poLines = createInitializedDS("PurchLines", "PurchLine", false, true,
                                                FetchMode.OneToOne, JoinMode.OuterJoin, true, poFilter != null ? poFilter.GetQueryItems() : false);

                // 1st DS-1 - Vendor
                QueryDataSourceMetadata vendNum = createInitializedDS("VendRelation", "VendTable", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // 1st DS-1-1 - Vendor name
                QueryDataSourceMetadata vendName = createInitializedDS("DirPartyVendor", "DirPartyTable", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);


                // Join tree: PurchaseOrders at the top with PurchLines and VendRelation as
                // children, and DirPartyVendor under VendRelation. Child order does not affect the
                // row mapping, since tables are later located by name.
                query.DataSources[0] = poHeader;

                query.DataSources[0].DataSources = new QueryDataSourceMetadata[2];
                query.DataSources[0].DataSources[0] = poLines;
                query.DataSources[0].DataSources[1] = vendNum;

                query.DataSources[0].DataSources[1].DataSources = new QueryDataSourceMetadata[1];
                query.DataSources[0].DataSources[1].DataSources[0] = vendName;

                
                // Each array length equals the number of addField calls for that source, and the
                // indices become the column positions read back later, such as PurchId at 8 and
                // InventTransId at 9 on lines.
                poHeader.Fields = new QueryFieldMetadata[3];
                vendName.Fields = new QueryFieldMetadata[2];
                poLines.Fields = new QueryFieldMetadata[10];
                vendNum.Fields = new QueryFieldMetadata[2];

                poHeader = addField(poHeader, "PurchId", 0, SelectionField.Database);
                poHeader = addField(poHeader, "OrderAccount", 1, SelectionField.Database);
                poHeader = addField(poHeader, "PurchaseType", 2, SelectionField.Database);

                vendNum = addField(vendNum, "AccountNum", 0, SelectionField.Database);
                vendNum = addField(vendNum, "Party", 1, SelectionField.Database);

                vendName = addField(vendName, "Name", 0, SelectionField.Database);
                vendName = addField(vendName, "RecId", 1, SelectionField.Database);

                poLines = addField(poLines, "LineNumber", 0, SelectionField.Database);
                poLines = addField(poLines, "ItemId", 1, SelectionField.Database);
                poLines = addField(poLines, "DeliveryName", 2, SelectionField.Database);
                poLines = addField(poLines, "Name", 3, SelectionField.Database);
                poLines = addField(poLines, "PurchUnit", 4, SelectionField.Database);
                poLines = addField(poLines, "PurchQty", 5, SelectionField.Database);
                poLines = addField(poLines, "PurchPrice", 6, SelectionField.Database);
                poLines = addField(poLines, "LineAmount", 7, SelectionField.Database);
                poLines = addField(poLines, "PurchId", 8, SelectionField.Database);
                poLines = addField(poLines, "InventTransId", 9, SelectionField.Database);
                // A left join to datasource for item id cannot be applied because there is not enough information on the AOT
                // Key can't be declared without a primary index or explicit key specification on AOT

                if (poFilter != null)
                {
                    // Five range slots, filled out of order below. Slot 0 (PurchId) and slot 2
                    // (CurrencyCode) are enabled only when the matching filter value is non-null,
                    // while the date, status and purchase type ranges are always enabled.
                    poHeader.Ranges = new QueryRangeMetadata[5];

                    vendName.Ranges = new QueryRangeMetadata[1];

                    vendName = addRange(vendName, 0,vendName.Name, "Name", NameFilterRead(poFilter.GetVendorFilter()), true);
                    
                    if (poFilter.GetCompanyCode() != string.Empty)
                    {
                        query.CompanyRanges = new string[1];
                        query.CompanyRanges[0] = poFilter.GetCompanyCode();
                    }

                    poHeader = addRange(poHeader, 1, poHeader.Name, "createdDateTime", DateRangeFilterRead(poFilter.GetDateRangeFilter()), true);
                    poHeader = addRange(poHeader, 2, poHeader.Name, "CurrencyCode", List2String(poFilter.GetCurrencyFilter()), ! (poFilter.GetCurrencyFilter() == null));
                    poHeader = addRange(poHeader, 0, poHeader.Name, "PurchId", NameFilterRead(poFilter.GetRefNumberFilter()), ! (poFilter.GetRefNumberFilter() == null));
                    // This status range is applied whether or not a filter is set.
                    poHeader = addRange(poHeader, 3, poHeader.Name, "PurchStatus", "< 3" , true);
                    poHeader = addRange(poHeader, 4, poHeader.Name, "PurchaseType", ReadPurchaseTypeFilter(poFilter.GetPurchType()), true);
                }
                else
                {
                    // Without a filter only status and purchase type ranges exist, so no company,
                    // date, currency, order number or vendor name narrowing applies, and the loop
                    // below never reads line rows.
                    poHeader.Ranges = new QueryRangeMetadata[2];
                    poHeader = addRange(poHeader, 0, poHeader.Name, "PurchStatus", "< 3", true);
                    poHeader = addRange(poHeader, 1, poHeader.Name, "PurchaseType", ReadPurchaseTypeFilter(PurchaseOrderFilter.purchaseType.All), true);

                }

                resultDataSet = qClient.ExecuteQuery(query, ref paging);
                PurchaseOrder purchaseOrder;
                PurchaseOrderLineItem poLineItem;
                // Each table is located by data source name, falling back to name.table. A table
                // that is still missing gives -1, and indexing with it throws into the catch
                // block.
                int vendorRow = resultDataSet.Tables.IndexOf(vendName.Name);
                if (vendorRow < 0)
                    vendorRow = resultDataSet.Tables.IndexOf(vendName.Name + "." + vendName.Table);

                int sheetRow = resultDataSet.Tables.IndexOf(poLines.Name);
                if (sheetRow < 0)
                    sheetRow = resultDataSet.Tables.IndexOf(poLines.Name + "." + poLines.Table);

                int vendNumRow = resultDataSet.Tables.IndexOf(vendNum.Name);
                if (vendNumRow < 0)
                    vendNumRow = resultDataSet.Tables.IndexOf(vendNum.Name + "." + vendNum.Table);

                // Header rows are read from the first table of the set. Columns 0 to 2 are
                // PurchId, OrderAccount and PurchaseType, and a PurchaseType that does not parse
                // as an integer throws, so the whole response becomes an Error.
                foreach (DataRow datarow in resultDataSet.Tables[0].Rows)
                {
                    purchaseOrder = new PurchaseOrder{poNumber = string.Format("{0}", datarow[0]), vendorCode= string.Format("{0}", datarow[1]), purchaseType = (PurchaseOrder.PurchaseType)int.Parse(datarow[2].ToString()) };
                    // Two-step vendor name lookup: find the VendRelation row whose AccountNum
                    // equals the order account, then the DirPartyVendor row whose RecId equals
                    // that row's Party. Both loops stop at the first match, and with no match
                    // vendorName is not set here. Example: order account V001, vendor row (V001,
                    // 77) and party row (Main Supplier, 77) give vendorName Main Supplier.
                    foreach (DataRow datarow2 in resultDataSet.Tables[vendNumRow].Rows)
                    {
                        if (purchaseOrder.vendorCode.Equals(datarow2[0].ToString()))
                        {
                            foreach (DataRow datarow4 in resultDataSet.Tables[vendorRow].Rows)
                            {
                                if (datarow4[1].ToString().Equals(datarow2[1].ToString()))
                                {
                                    purchaseOrder.vendorName = datarow4[0].ToString();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    // The list is created even when lines are not queried, so callers get an empty
                    // list rather than null.
                    purchaseOrder.poLineItemList = new List<PurchaseOrderLineItem>();
                    if (poFilter != null && poFilter.GetQueryItems())
                    {
                        // Every line row is scanned for each order, matching column 8 (PurchId)
                        // against the order number. Quantity, price and amount go through
                        // float.Parse with the current culture, so a value that does not parse
                        // throws and the call reports Error.
                        foreach (DataRow datarow3 in resultDataSet.Tables[sheetRow].Rows)
                        {
                            if (datarow3[8].ToString().Equals(purchaseOrder.poNumber))
                            {
                                poLineItem = new PurchaseOrderLineItem
                                {
                                    poLineID = datarow3[0].ToString(),
                                    poItemID = datarow3[1].ToString(),
                                    taxCode = "TaxCode to be",
                                    itemName = datarow3[3].ToString(),
                                    unitOfMeasure = datarow3[4].ToString(),
                                    quantity = float.Parse(datarow3[5].ToString()),
                                    rate = float.Parse(datarow3[6].ToString()),
                                    amount = float.Parse(datarow3[7].ToString()),
                                    inventTransId = datarow3[9].ToString()
                                };
                                purchaseOrder.poLineItemList.Add(poLineItem);
                            }
                        }
                    }
                    poResponse.purchaseOrderList.Add(purchaseOrder);
                }
                poResponse.StatusCode = Response.StatusCodeEnum.Success;
                poResponse.responseType = Response.type.VendorResponse;
            }
            catch (Exception ex)
            {
                // Orders added before a failure remain in purchaseOrderList alongside the Error
                // status.
                poResponse.StatusCode = Response.StatusCodeEnum.Error;
                poResponse.statusMessage = ex.Message.ToString();
            }
            return poResponse;
        }        
    }
}
