/*
 * Fetches currency codes and names through the query service and wraps them in a CurrencyResponse.
 * Execute builds a one-table join query on Currency that selects two fields. It adds ranges and a
 * company restriction from the optional CurrencyFilter, runs the query with optional paging, and
 * reads each returned row by column position. Any exception ends in an Error status with its
 * message instead of propagating.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data;
using System.ServiceModel;
using AXFrameworkLibrary.QueryService;

namespace AXFrameworkLibrary
{
    public class CurrencyQuery : Query
    {
        private CurrencyFilter currencyFilter;

        public void SetCurrencyFilter(CurrencyFilter _currencyFilter)
        {
            currencyFilter = _currencyFilter;
        }

        internal override Response Execute(QueryServiceClient _client)
        {
            CurrencyResponse currencyResponse = new CurrencyResponse();
            currencyResponse.currencyList = new List<Currency>();

            try
            {
                QueryServiceClient client = _client;
                DataSet result;

                // A max-returned value of 0 sends no paging object at all. Any other value becomes
                // the top-level record limit; for example, 50 asks for at most 50 currency rows.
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
						createInitializedDS("Currency", "Currency", false, false, FetchMode.OneToOne, JoinMode.InnerJoin, true, true)
					}
                };


                QueryDataSourceMetadata ds = query.DataSources[0];

                // Sized for exactly the two fields added next, at indexes 0 and 1. The row loop
                // below reads CurrencyCode from column 0 and Txt from column 1, matching this
                // order.
                ds.Fields = new QueryFieldMetadata[2];

                ds = addField(ds, "CurrencyCode", 0, SelectionField.Database);
                ds = addField(ds, "Txt", 1, SelectionField.Database);

                if (currencyFilter != null)
                {
                    ds.Ranges = new QueryRangeMetadata[2];

                    ds = addRange(ds, 0, "Currency", "CurrencyCode", currencyFilter.GetCurrencyCode(), true);
                    ds = addRange(ds, 1, "Currency", "Txt", NameFilterRead(currencyFilter.GetNameFilter()), true);
                    // Only a non-empty company code fills CompanyRanges, so the default empty
                    // string leaves it unset.
                    if (currencyFilter.GetCompanyCode() != string.Empty)
                    {
                        query.CompanyRanges = new string[1];
                        query.CompanyRanges[0] = currencyFilter.GetCompanyCode();
                    }
                }

                result = client.ExecuteQuery(query, ref paging);

                Currency currency;
                // The result table may be named after the data source alone or after the source
                // and table joined by a dot, so both names are tried. If neither exists, IndexOf
                // gives -1 and the indexer below throws, which the catch turns into an Error
                // response.
                int tableindex = result.Tables.IndexOf(ds.Name);
                if (tableindex < 0)
                    tableindex = result.Tables.IndexOf(ds.Name + "." + ds.Table);

                foreach (DataRow row in result.Tables[tableindex].Rows)
                {
                    currency = new Currency
                    {
                        currencyCode = string.Format("{0}", row[0]),
                        currencyName = string.Format("{0}", row[1])
                    };
                    currencyResponse.currencyList.Add(currency);
                }
                currencyResponse.StatusCode = Response.StatusCodeEnum.Success;

            }
            catch (Exception ex)
            {
                currencyResponse.StatusCode = Response.StatusCodeEnum.Error;
                currencyResponse.statusMessage = ex.Message.ToString();
            }

            return currencyResponse;

        }
    }
}
