/*
 * Queries vendors through the AX query service by joining the vendor table to two copies of the
 * party table, and maps the result into a VendorResponse of codes and names. The VendorFilter set
 * with SetVendorFilter adds account, currency, company and name ranges; without it, only the join
 * and the optional row limit apply. The returned DataSet holds one table per data source, and each
 * vendor's name is found by matching its Party value to a party RecId. Errors are caught and
 * returned as an Error status with the exception message.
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
    /// Vendor query object. Same pattern as AccountQuery.
    /// Can be used by an application to query the Vendors from AX as follows
    /// <code>
    /// VendorQuery _query = new VendorQuery();
    /// _query.SetMaxReturned(10);
    /// VendorFilter _filter = new VendorFilter();
    /// _filter.SetCompanyCode("USMf");
    /// _query.SetVendorFilter(_filter);
    /// VendorResponse _result = (VendorResponse)_query.ProcessRequest();
    /// foreach (Vendor vendor in _result.vendorList)
    ///     Console.WriteLine (vendor.vendorCode + " - " + vendor.fullName);
    /// </code>
    /// </summary>
    public class VendorQuery : Query
    {
        /// <summary>
        /// Null until SetVendorFilter is called, in which case Execute adds no ranges at all.
        /// </summary>
        private VendorFilter vendorFilter;

        /// <summary>
        /// Sets vendor filter.
        /// </summary>
        /// <param name="_vendorFilter">VendorFilter object with user defined filter.</param>
        public void SetVendorFilter(VendorFilter _vendorFilter)
        {
            this.vendorFilter = _vendorFilter;
        }
        
        
        /// <summary>
        /// Execute query on AX to get Vendors. Returns an VendorResponse.
        /// </summary>
        /// <param name="_client">QueryServiceClient object.</param>
        /// <returns>VendorResponse object.</returns>
        internal override Response Execute(QueryServiceClient _client)
        {
            VendorResponse vendorResponse = new VendorResponse();
            vendorResponse.vendorList = new List<Vendor>();

            try
            {
                QueryServiceClient qClient = _client;
                System.Data.DataSet resultDataSet = new DataSet();
                Paging paging = GetMaxReturned() != 0 ? new TopLevelValueBasedPaging { RecordLimit = GetMaxReturned(), LimitTopLevelDataSourcesOnly = true } : null;
                QueryMetadata query = new QueryMetadata();
                QueryDataSourceMetadata vendTable, dirParty, dirPartySecond;
                Vendor vendor;
                

                query.QueryType = QueryType.Join;
                query.AllowCrossCompany = true;

                vendTable = createInitializedDS("Vendors", "VendTable", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                dirParty = createInitializedDS("DirParty", "DirPartyTable", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // DirPartySecond gets no fields. It exists so the name range filter sits on its
                // own copy of the party table, apart from the plain name filter on DirParty.
                dirPartySecond = createInitializedDS("DirPartySecond", "DirPartyTable", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);
                
                query.DataSources = new QueryDataSourceMetadata[1];
                query.DataSources[0] = vendTable;
               
                query.DataSources[0].DataSources = new QueryDataSourceMetadata[2];
                query.DataSources[0].DataSources[0] = dirParty;
                query.DataSources[0].DataSources[1] = dirPartySecond;

                // Columns come back in addField order, AccountNum then Party for vendors and Name
                // then RecId for parties, and the mapping loop reads them by these positions.
                vendTable.Fields = new QueryFieldMetadata[2];
                dirParty.Fields = new QueryFieldMetadata[2];

                vendTable = addField(vendTable, "AccountNum", 0, SelectionField.Database);
                vendTable = addField(vendTable, "Party", 1, SelectionField.Database);
                dirParty = addField(dirParty, "Name", 0, SelectionField.Database);
                dirParty = addField(dirParty, "RecId", 1, SelectionField.Database);
                

                QueryDataRangeMetadata qrd =  new QueryDataRangeMetadata();

                if (vendorFilter != null)
                {
                    // Once a filter exists, the account code and currency ranges are always
                    // enabled, while each name range is enabled only when its filter value is
                    // non-null.
                    vendTable.Ranges = new QueryRangeMetadata[2];
                    dirParty.Ranges = new QueryRangeMetadata[1];
                    dirPartySecond.Ranges = new QueryRangeMetadata[1];
                    vendTable = addRange(vendTable, 0, "VendTable", "AccountNum", vendorFilter.GetVendorCode(), true);
                    // An empty company code adds no company range, so vendors are not narrowed to
                    // one company.
                    if (vendorFilter.GetCompanyCode()!= string.Empty)
                    {
                        query.CompanyRanges = new string[1];
                        query.CompanyRanges[0] = vendorFilter.GetCompanyCode();
                    }
                    vendTable = addRange(vendTable, 1, "VendTable", "Currency", List2String(vendorFilter.GetCurrencyFilter()), true);
                    dirParty = addRange(dirParty, 0, "DirPartyTable", "Name", NameFilterRead(vendorFilter.GetNameFilter()),! (vendorFilter.GetNameFilter() == null));
                    dirPartySecond = addRange(dirPartySecond, 0, "DirPartyTable", "Name", NameRangeFilterRead(vendorFilter.GetNameRangeFilter()), !(vendorFilter.GetNameRangeFilter() == null));

                }

                resultDataSet = qClient.ExecuteQuery(query, ref paging);

                // Falls back to the name.table form when the plain data source name is not found;
                // if both miss, indexing with -1 throws into the catch block.
                int namerow = resultDataSet.Tables.IndexOf(dirParty.Name);
                if (namerow < 0)
                    namerow = resultDataSet.Tables.IndexOf(dirParty.Name + "." + dirParty.Table);

                // Vendor rows are read from the first table. For each one, every party row is
                // scanned, and the last row whose RecId equals the vendor's Party sets fullName.
                // Example: vendor row (V001, 77) with party row (Main Supplier, 77) gives
                // vendorCode V001 and fullName Main Supplier.
                foreach (DataRow datarow in resultDataSet.Tables[0].Rows)
                {
                    vendor = new Vendor{ vendorCode = string.Format("{0}", datarow[0])};
                    foreach (DataRow nameRow in resultDataSet.Tables[namerow].Rows)
                    {
                        if (datarow[1].ToString().Equals(nameRow[1].ToString()))
                        {
                            vendor.fullName = string.Format("{0}", nameRow[0]);
                        }
                    }
                    vendorResponse.vendorList.Add(vendor);
                }
                vendorResponse.StatusCode = Response.StatusCodeEnum.Success;
                vendorResponse.responseType = Response.type.VendorResponse;
            }
            catch (Exception ex)
            {
                // Vendors added before a failure stay in vendorList, so an Error response may
                // still carry a partial list.
                vendorResponse.StatusCode = Response.StatusCodeEnum.Error;
                vendorResponse.statusMessage = ex.Message.ToString();
            }
            return vendorResponse;
        }
    }
}
