/*
 * Fetches delivery terms from the DlvTerm table through the query service and returns them as a
 * DlvTermResponse. Execute selects Code and Txt and applies an optional DlvTermFilter as two
 * ranges plus a company range. It runs the query with paging only when a maximum is set and maps
 * each row by column position. A failure in any step is caught and reported through an Error
 * status and the exception message.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data;
using System.ServiceModel;
using AXFrameworkLibrary.QueryService;

namespace AXFrameworkLibrary
{
    public class DlvTermQuery : Query
    {
        private DlvTermFilter dlvTermFilter;

        public void SetDlvTermFilter(DlvTermFilter _dlvTermFilter)
        {
            dlvTermFilter = _dlvTermFilter;
        }

        internal override Response Execute(QueryServiceClient _client)
        {
            DlvTermResponse dlvTermResponse = new DlvTermResponse();
            dlvTermResponse.dlvTermList = new List<DlvTerm>();

            try
            {
                QueryServiceClient client = _client;
                DataSet result;

                Paging paging = GetMaxReturned() == 0 ? (Paging)null : new TopLevelValueBasedPaging()
                {
                    RecordLimit = GetMaxReturned(),
                    LimitTopLevelDataSourcesOnly = true
                };

                QueryMetadata query = new QueryMetadata
                {
                    QueryType = QueryType.Join,
                    AllowCrossCompany = true,
                    DataSources = new QueryDataSourceMetadata[]
					{
						createInitializedDS("DlvTerm", "DlvTerm", false, false, FetchMode.OneToOne, JoinMode.InnerJoin, true, true)
					}
                };


                QueryDataSourceMetadata ds = query.DataSources[0];

                ds.Fields = new QueryFieldMetadata[2];

                ds = addField(ds, "Code", 0, SelectionField.Database);
                ds = addField(ds, "Txt", 1, SelectionField.Database);

                // Without a filter, no ranges and no company range are set, so only the paging
                // limit shapes the query.
                if (dlvTermFilter != null)
                {
                    ds.Ranges = new QueryRangeMetadata[2];

                    ds = addRange(ds, 0, "DlvTerm", "Code", dlvTermFilter.GetDlvTermCode(), true);
                    ds = addRange(ds, 1, "DlvTerm", "Txt", NameFilterRead(dlvTermFilter.GetNameFilter()), true);
                    // The default empty company code leaves CompanyRanges unset. Any other value
                    // becomes its single entry.
                    if (dlvTermFilter.GetCompanyCode() != string.Empty)
                    {
                        query.CompanyRanges = new string[1];
                        query.CompanyRanges[0] = dlvTermFilter.GetCompanyCode();
                    }
                }

                result = client.ExecuteQuery(query, ref paging);

                DlvTerm dlvTerm;
                // Tries the data source name first and then "DlvTerm.DlvTerm". If neither is
                // found, the -1 index makes the indexer throw, which ends in an Error response.
                int tableindex = result.Tables.IndexOf(ds.Name);
                if (tableindex < 0)
                    tableindex = result.Tables.IndexOf(ds.Name + "." + ds.Table);

                foreach (DataRow row in result.Tables[tableindex].Rows)
                {
                    // string.Format turns a DBNull column into an empty string, so missing texts
                    // arrive as "" rather than null.
                    dlvTerm = new DlvTerm
                    {
                        dlvTermCode = string.Format("{0}", row[0]),
                        txt = string.Format("{0}", row[1])
                    };
                    dlvTermResponse.dlvTermList.Add(dlvTerm);
                }
                // Success is set only after every row is copied. An exception midway leaves the
                // rows already added in the list alongside an Error status.
                dlvTermResponse.StatusCode = Response.StatusCodeEnum.Success;

            }
            catch (Exception ex)
            {
                dlvTermResponse.StatusCode = Response.StatusCodeEnum.Error;
                dlvTermResponse.statusMessage = ex.Message.ToString();
            }

            return dlvTermResponse;

        }
    }
}
