/*
 * Builds an AX query service join over items, their products and product translations, runs it
 * through the client passed in, and turns the returned DataSet into an ItemResponse. The optional
 * ItemFilter set beforehand adds company, item code and name ranges, while languageId always
 * restricts both translation data sources. Item rows and translated-name rows come back as
 * separate tables, and each item's name is found by matching the Product column in both. Any
 * exception along the way is caught and reported through the response status instead of being
 * thrown.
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
    /// Item query object. Same pattern as AccountQuery.
    /// Can be used by an application to query the Items from AX as follows
    /// <code>
    /// ItemQuery _query = new ItemQuery();
    /// _query.SetLanguageId("en-US");
    /// _query.SetMaxReturned(10);
    /// ItemFilter _filter = new ItemFilter();
    /// _filter.SetCompanyCode("USMf");
    /// _query.SetItemFilter(_filter);
    /// ItemResponse _result = (ItemResponse)_query.ProcessRequest();
    /// foreach (Item item in _result.itemList)
    ///     Console.WriteLine (item.itemCode + " - " + item.fullName);
    /// </code>
    /// </summary>
    public class ItemQuery : Query
    {
        /// <summary>
        /// Null until SetItemFilter is called; Execute then applies only the language ranges.
        /// </summary>
        private ItemFilter itemFilter;

        /// <summary>
        /// Sets item filter.
        /// </summary>
        /// <param name="_itemFilter">ItemFilter object with user defined filters.</param>
        public void SetItemFilter(ItemFilter _itemFilter)
        {
            this.itemFilter = _itemFilter;
        }

        /// <summary>
        /// Execute query on AX to get Items. Returns an ItemResponse.
        /// </summary>
        /// <param name="_client">QueryServiceClient object.</param>
        /// <returns>ItemResponse object.</returns>
        internal override Response Execute(QueryServiceClient _client)
        {
            ItemResponse itemResponse = new ItemResponse();
            itemResponse.itemList = new List<Item>();

            try
            {
                QueryServiceClient qClient = _client;
                System.Data.DataSet resultDataSet = new DataSet();
                // A MaxReturned of 0 passes null paging, so no record limit is sent; otherwise the
                // limit is flagged to apply to top-level data sources only, which here is Items.
                Paging paging = GetMaxReturned() != 0 ? new TopLevelValueBasedPaging { RecordLimit = GetMaxReturned(), LimitTopLevelDataSourcesOnly = true } : null;
                QueryMetadata query = new QueryMetadata();
                QueryDataSourceMetadata itemTableDs, itemNamesDs, itemNamesRangeDs, productsDs;
                Item item;
                QueryDataRangeMetadata qdr = new QueryDataRangeMetadata();

                query.QueryType = QueryType.Join;
                query.AllowCrossCompany = true;

                // 1st DS - Items
                itemTableDs = createInitializedDS("Items", "InventTable", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // 1st DS - ItemNames
                itemNamesDs = createInitializedDS("ItemNames", "EcoResProductTranslation", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // 1st DSR - Additional copy of ItemNames to filter for from & to ranges
                itemNamesRangeDs = createInitializedDS("ItemNamesRange", "EcoResProductTranslation", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // 2nd DS - Products
                productsDs = createInitializedDS("Products", "EcoResProduct", false, false,
                                               FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // Join tree: Items at the top, Products under it, and ItemNames and ItemNamesRange
                // side by side under Products, so the name filter and the name range filter each
                // get their own range on the same table.
                query.DataSources = new QueryDataSourceMetadata[1];
                query.DataSources[0] = itemTableDs;

                query.DataSources[0].DataSources = new QueryDataSourceMetadata[1];
                query.DataSources[0].DataSources[0] = productsDs;

                query.DataSources[0].DataSources[0].DataSources = new QueryDataSourceMetadata[2];
                query.DataSources[0].DataSources[0].DataSources[0] = itemNamesDs;
                query.DataSources[0].DataSources[0].DataSources[1] = itemNamesRangeDs;

                // Array lengths must hold every index passed to addField below; ItemNamesRange and
                // Products get no fields and serve only the join and filtering.
                itemTableDs.Fields = new QueryFieldMetadata[2];
                itemNamesDs.Fields = new QueryFieldMetadata[2];

                // DS001 - Items
                itemTableDs = addField(itemTableDs, "ItemId", 0, SelectionField.Database);
                itemTableDs = addField(itemTableDs, "Product", 1, SelectionField.Database);

                // DS002 - ItemNames
                itemNamesDs = addField(itemNamesDs, "Name", 0, SelectionField.Database);
                itemNamesDs = addField(itemNamesDs, "Product", 1, SelectionField.Database);

                // Slot 0 of each translation source is the language range, set unconditionally;
                // slot 1 of each and slot 0 of Items are filled only when a filter is present.
                itemNamesDs.Ranges = new QueryRangeMetadata[2];
                itemNamesRangeDs.Ranges = new QueryRangeMetadata[2];
                itemTableDs.Ranges = new QueryRangeMetadata[1];

                itemNamesDs = addRange(itemNamesDs, 0, itemNamesDs.Name, "LanguageId", languageId, true);
                itemNamesRangeDs = addRange(itemNamesRangeDs, 0, itemNamesRangeDs.Name, "LanguageId", languageId, true);

                if (itemFilter != null)
                {
                    // An empty company code adds no company range, so the query is not narrowed to
                    // one company.
                    if (itemFilter.GetCompanyCode() != string.Empty)
                    {
                        query.CompanyRanges = new string[1];
                        query.CompanyRanges[0] = itemFilter.GetCompanyCode();
                    }

                    itemNamesDs = addRange(itemNamesDs, 1, "ItemNames", "Name", NameFilterRead(itemFilter.GetNameFilter()), true);
                    itemNamesRangeDs = addRange(itemNamesRangeDs, 1, "ItemNamesRange", "Name", NameRangeFilterRead(itemFilter.GetNameRangeFilter()), true);
                    itemTableDs = addRange(itemTableDs, 0, "Items", "ItemId", NameFilterRead(itemFilter.GetItemCodeFilter()), true);

                }

                resultDataSet = qClient.ExecuteQuery(query, ref paging);

                // IndexOf returns -1 when no table has that name, so the lookup retries with the
                // data source name joined to its table name; if both miss, indexing Tables with -1
                // throws and the catch block reports an error.
                int itemid = resultDataSet.Tables.IndexOf(itemTableDs.Name);
                if (itemid < 0)
                    itemid = resultDataSet.Tables.IndexOf(itemTableDs.Name + "." + itemTableDs.Table);

                int fullname = resultDataSet.Tables.IndexOf(itemNamesDs.Name);
                if (fullname < 0)
                    fullname = resultDataSet.Tables.IndexOf(itemNamesDs.Name + "." + itemNamesDs.Table);

                // Columns follow addField order (ItemId, Product for items; Name, Product for
                // names). Each item scans every name row and compares Product values; the last
                // match wins. Example: item row (A100, 42) with name row (Widget, 42) gives
                // itemCode A100, fullName Widget.
                foreach (DataRow itemRow in resultDataSet.Tables[itemid].Rows)
                {
                    item = new Item { itemCode = string.Format("{0}", itemRow[0]) };
                    foreach (DataRow nameRow in resultDataSet.Tables[fullname].Rows)
                    {
                        if (itemRow[1].ToString().Equals(nameRow[1].ToString()))
                        {
                            item.fullName = string.Format("{0}", nameRow[0]);
                        }
                    }
                    itemResponse.itemList.Add(item);
                }
                itemResponse.StatusCode = Response.StatusCodeEnum.Success;
                itemResponse.responseType = Response.type.ItemResponse;
            }
            catch (Exception ex)
            {
                // Items added before a failure stay in itemList, so an Error response can still
                // carry a partial list.
                itemResponse.StatusCode = Response.StatusCodeEnum.Error;
                itemResponse.statusMessage = ex.Message.ToString();
            }
            return itemResponse;
        }
    }
}
