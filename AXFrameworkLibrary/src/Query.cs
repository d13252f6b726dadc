/*
 * Records which kind of query is wanted and a row limit, and offers helpers that turn filter
 * objects into range strings and build data-source metadata. Each filter reader falls back to a
 * match-all value ("*" or a MinValue..MaxValue range) when its filter is null or unset. Data
 * sources are built in order: createInitializedDS, then the caller sizes Fields and Ranges, then
 * addField and addRange fill the slots.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using AXFrameworkLibrary.QueryService;

namespace AXFrameworkLibrary
{
    public class Query
    {
        #region Data Elements

        public enum type
        {
            VendorQuery,  
            ItemQuery,
            PurchaseOrderQuery,
            ParkInvoiceQuery,
            AccountQuery,
            MarkupQuery,
            BlanketOrderQuery,
            CurrencyQuery,
            DlvTermQuery
        };

        private type queryType;
        /// <summary>
        /// Stays 0 until SetMaxReturned sets it; any int, negative included, is stored as given.
        /// </summary>
        private int maxReturned = 0;
        internal string languageId = string.Empty; 

        #endregion

        #region Public Methods

        public void SetQueryType(type _queryType)
        {
            queryType = _queryType;
        }

        internal int GetMaxReturned()
        {
            return maxReturned;
        }

        public void SetMaxReturned(int i)
        {
            maxReturned = i;
        }

        /// <summary>
        /// Returns a new Error response with a fixed message; since the method is virtual, a query
        /// type that overrides it makes the real call through the given client.
        /// </summary>
        internal virtual Response Execute(QueryServiceClient _client)
        {
            return new Response { StatusCode = Response.StatusCodeEnum.Error, statusMessage = "Execute method not implemented for Query type" };
        }

        /// <summary>
        /// Joins the values with commas, e.g. ["A","B"] gives "A,B"; a null or empty list gives
        /// "*", and a single value comes back unchanged.
        /// </summary>
        internal string List2String(List<string> _list)
        {
            string r = "*";

            // If the value list is not empty, create the string
            if (_list != null && _list.Count != 0)
            {
                r = string.Join(",", _list.ToArray());
            }
            return r;
        }
        /// <summary>
        /// Wraps the filter's name in "*" wildcards by criterion, e.g. "abc" gives "abc*", "*abc*"
        /// or "*abc"; a null filter, or a criterion outside the three enum members, leaves "*".
        /// </summary>
        internal string NameFilterRead(NameFilter _nameFilter)
        {
            string r = "*";

            if (_nameFilter != null)
            {
                switch (_nameFilter.criterion)
                {
                    case NameFilter.matchCriterion.MatchStartWith:
                        r = string.Format("{0}*", _nameFilter.name);
                        break;
                    case NameFilter.matchCriterion.MatchContains:
                        r = string.Format("*{0}*", _nameFilter.name);
                        break;
                    case NameFilter.matchCriterion.MatchEndsWith:
                        r = string.Format("*{0}", _nameFilter.name);
                        break;
                }

            }

            return r;
        }
        /// <summary>
        /// Gives "from..to", e.g. "A" and "M" give "A..M"; it keeps "*" when the filter is null or
        /// both names are empty strings, while one empty name still yields a string such as "..M".
        /// </summary>
        internal string NameRangeFilterRead(NameRangeFilter _nameRangeFilter)
        {
            string r = "*";

            if (_nameRangeFilter != null)
            {
                if (_nameRangeFilter.GetFromName() != string.Empty || _nameRangeFilter.GetToName() != string.Empty)
                {
                    r = string.Format("{0}..{1}", _nameRangeFilter.GetFromName(), _nameRangeFilter.GetToName());
                }
            }

            return r;
        }


        internal string DateRangeFilterRead(DateRangeFilter _dateRangeFilter)
        {
            // Returned when the filter is null or its dates are skipped; no format provider is
            // passed here, so this string follows the current culture.
            string r = string.Format("{0}..{1}", DateTime.MinValue,DateTime.MaxValue);

            if (_dateRangeFilter != null)
            {
                // The filter is skipped when both dates equal MaxValue, or both equal MinValue,
                // the value of unset dates.
                if ((_dateRangeFilter.GetFromDate() != DateTime.MaxValue || _dateRangeFilter.GetToDate() != DateTime.MaxValue)
                    && (_dateRangeFilter.GetFromDate() != DateTime.MinValue || _dateRangeFilter.GetToDate() != DateTime.MinValue))
                {
                    // The fixed pattern in the invariant culture keeps the range string independent of
                    // culture, e.g. "3/5/2020 14:00:00..3/6/2020 00:00:00".
                    r = string.Format(CultureInfo.InvariantCulture, "{0:M/d/yyyy HH:mm:ss}..{1:M/d/yyyy HH:mm:ss}", _dateRangeFilter.GetFromDate(), _dateRangeFilter.GetToDate());
                }
            }

            return r;
        }

        /// <summary>
        /// The Fields array must already be sized to hold _position, or the assignment throws; a
        /// slot used twice is overwritten. Callers make Fields and Ranges of the declared element
        /// types: Mono's serializer cannot write a QueryDataFieldMetadata[] held as QueryFieldMetadata[].
        /// </summary>
        internal QueryDataSourceMetadata addField(QueryDataSourceMetadata _ds, string _fieldName, int _position, SelectionField _selection = SelectionField.Database)
        {
            // Uses the concrete QueryDataFieldMetadata type; FieldId, TableId and TableName are
            // left at their defaults.
            QueryDataFieldMetadata dataField = new QueryDataFieldMetadata();
            dataField.FieldName = _fieldName;
            dataField.SelectionField = _selection;

            _ds.Fields[_position] = dataField;
            return _ds;
        }

        /// <summary>
        /// Fills only the given name, table and settings; Fields and Ranges stay null, so the
        /// caller must assign arrays before addField or addRange, which otherwise throw
        /// NullReferenceException.
        /// </summary>
        internal QueryDataSourceMetadata createInitializedDS(  string _name,
                                              string _table,
                                              bool _dynamicFieldList = true,
                                              bool _selectWithRepeatableRead = false,
                                              FetchMode _fetchMode = FetchMode.OneToOne,
                                              JoinMode _joinMode = JoinMode.InnerJoin,
                                              bool _hasRelations = true,
                                              bool _enabled = true)
        {

            QueryDataSourceMetadata ds = new QueryDataSourceMetadata();
            ds.Name = _name;
            ds.Table = _table;

            ds.DynamicFieldList = _dynamicFieldList;
            ds.SelectWithRepeatableRead = _selectWithRepeatableRead;
            ds.FetchMode = _fetchMode;
            ds.JoinMode = _joinMode;
            ds.HasRelations = _hasRelations;
            ds.Enabled = _enabled;

            return ds;
        }

        /// <summary>
        /// Like addField, writes into a slot of a pre-sized Ranges array, overwriting any range
        /// there, and returns the same data source so calls can be chained.
        /// </summary>
        internal QueryDataSourceMetadata addRange(QueryDataSourceMetadata _ds,
                                  int _position,
                                  string _tableName,
                                  string _fieldName, 
                                  string _value,
                                  bool _enabled = true)
            {
            QueryDataRangeMetadata range = new QueryDataRangeMetadata();
            range.TableName = _tableName;
            range.FieldName = _fieldName;
            range.Value = _value;
            range.Enabled = _enabled;

            _ds.Ranges[_position] = range;
            return _ds;
        }
        #endregion
    }
}
