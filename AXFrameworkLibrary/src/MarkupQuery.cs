/*
 * Reads markup codes and texts from MarkupTable through the query service into a MarkupResponse.
 * Unlike the currency and delivery-term lookups, Execute always adds a ModuleType range of "2". It
 * is a third range when a MarkupFilter is given and the only range otherwise. Paging, the company
 * restriction, the result-table lookup and error handling follow the same steps as those other two
 * queries.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data;
using System.ServiceModel;
using AXFrameworkLibrary.QueryService;

namespace AXFrameworkLibrary
{
    public class MarkupQuery : Query
    {
        private MarkupFilter markupFilter;

        public void SetMarkupFilter(MarkupFilter _markupFilter)
        {
            markupFilter = _markupFilter;
        }

        internal override Response Execute(QueryServiceClient _client)
        {
            MarkupResponse markupResponse = new MarkupResponse();
            markupResponse.markupList = new List<Markup>();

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
						createInitializedDS("Markups", "MarkupTable", false, false, FetchMode.OneToOne, JoinMode.InnerJoin, true, true)
					}
                };


                QueryDataSourceMetadata ds = query.DataSources[0];

                ds.Fields = new QueryFieldMetadata[2];

                ds = addField(ds, "MarkupCode", 0, SelectionField.Database);
                ds = addField(ds, "Txt", 1, SelectionField.Database);

                if (markupFilter != null)
                {
                    // Three slots, at indexes 0 to 2: code, text and the fixed ModuleType range.
                    ds.Ranges = new QueryRangeMetadata[3];

                    ds = addRange(ds, 0, "MarkupTable", "MarkupCode", markupFilter.GetMarkupCode(), true);
                    ds = addRange(ds, 1, "MarkupTable", "Txt", NameFilterRead(markupFilter.GetNameFilter()), true);
                    ds = addRange(ds, 2, "MarkupTable", "ModuleType", "2", true);
                    if (markupFilter.GetCompanyCode() != string.Empty)
                    {
                        query.CompanyRanges = new string[1];
                        query.CompanyRanges[0] = markupFilter.GetCompanyCode();
                    }
                }
                else
                {
                    // Without a filter, only the ModuleType range is set, so that restriction
                    // holds whether or not a filter is given.
                    ds.Ranges = new QueryRangeMetadata[1];
                    ds = addRange(ds, 0, "MarkupTable", "ModuleType", "2", true);
                }

                result = client.ExecuteQuery(query, ref paging);

                Markup markup;
                // The data source is named "Markups" while its table is MarkupTable. The lookup
                // therefore tries "Markups" and then "Markups.MarkupTable", and if neither is
                // found the indexer throws and yields an Error response.
                int tableindex = result.Tables.IndexOf(ds.Name);
                if (tableindex < 0)
                    tableindex = result.Tables.IndexOf(ds.Name + "." + ds.Table);

                foreach (DataRow row in result.Tables[tableindex].Rows)
                {
                    markup = new Markup
                    {
                        markupCode = string.Format("{0}", row[0]),
                        markupName = string.Format("{0}", row[1])
                    };
                    markupResponse.markupList.Add(markup);
                }
                markupResponse.StatusCode = Response.StatusCodeEnum.Success;

            }
            catch (Exception ex)
            {
                // Any exception is reported as Error with its message, including one raised while
                // reading the filter. Rows already copied stay in the list.
                markupResponse.StatusCode = Response.StatusCodeEnum.Error;
                markupResponse.statusMessage = ex.Message.ToString();
            }
           
            return markupResponse;

        }
    }
}
