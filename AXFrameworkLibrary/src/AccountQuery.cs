using System;
using System.Collections.Generic;
using System.Linq;
using AXFrameworkLibrary.QueryService;
using System.Data;
using AXFrameworkLibrary;

namespace AXFrameworkLibrary
{
    /// <summary>
    /// Account query object. This is the simplest example of how query is done on AX.
    /// Can be used by an application to query the accounts from AX as follows
    /// <code>
    ///  AccountQuery _query = new AccountQuery();
    ///  AccountFilter _filter = new AccountFilter();
    ///  _filter.SetCompanyCode("USMf");
    ///  _query.SetAccountFilter(_filter);
    ///  _query.SetMaxReturned(5);
    ///  AccountResponse _result = (AccountResponse)_query.ProcessRequest();
    ///  foreach (Account account in _result.accountList)
    ///         Console.WriteLine(account.accountCode + " - " + account.fullName + " - " + (int)account.accountType);
    /// </code>
    /// </summary>
    public class AccountQuery : Query
    {
        private AccountFilter accountFilter;

        /// <summary>
        /// Helper function to convert a filter list to query string.
        /// </summary>
        /// <param name="_list">List of AccountType enum.</param>
        /// <returns>Converted filter as string.</returns>
        private string TypeFilter2String(List<Account.AccountType> _list)
        {
            // An asterisk matches any value, so a null or empty type list applies no type
            // restriction.
            string filter = "*";
            if (_list != null && _list.Count != 0)
            {
                // Enum values join by name, for example a two-item list gives "A,B" with each enum
                // member's name.
                filter = string.Join(",", _list.ToArray());
            }
            return filter;
        }

        /// <summary>
        /// Sets account filter.
        /// </summary>
        /// <param name="_accountFilter">User defined AccountFilter object.</param>
        public void SetAccountFilter(AccountFilter _accountFilter)
        {
            accountFilter = _accountFilter;
        }

        /// <summary>
        /// Execute query on AX to get accounts. Returns an AccountResponse
        /// </summary>
        /// <param name="_client">QueryServiceClient object.</param>
        /// <returns>AccountResponse object.</returns>
        internal override Response Execute(QueryServiceClient _client)
        {
            AccountResponse accountResponse = new AccountResponse();
            accountResponse.accountList = new List<Account>();

            try
            {
                
                QueryServiceClient qClient = _client;
                System.Data.DataSet resultDataSet = new DataSet();
                // Zero disables paging; a positive value caps the top-level account rows.
                Paging paging = GetMaxReturned() != 0 ? new TopLevelValueBasedPaging { RecordLimit = GetMaxReturned(), LimitTopLevelDataSourcesOnly = true } : null;
                QueryMetadata query = new QueryMetadata();
                query.QueryType = QueryType.Join;
                query.AllowCrossCompany = true;
                query.DataSources = new QueryDataSourceMetadata[1];

                // 1st DS
                QueryDataSourceMetadata accountCode2NameType = createInitializedDS("Accounts", "MainAccount", false, false,
                                                FetchMode.OneToOne, JoinMode.InnerJoin, true, true);

                // 1st DS-1
                QueryDataSourceMetadata nameDataSource = createInitializedDS("NameRange", "MainAccount", false, false,
                                                FetchMode.OneToOne, JoinMode.OuterJoin, true, true);


                query.DataSources[0] = accountCode2NameType;

                query.DataSources[0].DataSources = new QueryDataSourceMetadata[1];
                query.DataSources[0].DataSources[0] = nameDataSource;

                accountCode2NameType.Fields = new QueryFieldMetadata[3];
                accountCode2NameType = addField(accountCode2NameType, "MainAccountId", 0, SelectionField.Database);
                accountCode2NameType = addField(accountCode2NameType, "Name", 1, SelectionField.Database);
                accountCode2NameType = addField(accountCode2NameType, "Type", 2, SelectionField.Database);

                // No field here, purpose is only filtering


                if (accountFilter != null)
                {
                    // An empty company code keeps the query cross-company over all companies.
                    if (accountFilter.GetCompanyCode() != string.Empty)
                    {
                        query.CompanyRanges = new string[1];
                        query.CompanyRanges[0] = accountFilter.GetCompanyCode();
                    }
                    
                    // Three slots match range indexes 0 to 2 on the account data source.
                    accountCode2NameType.Ranges = new QueryRangeMetadata[3];
                    accountCode2NameType = addRange(accountCode2NameType, 0, "MainAccount", "MainAccountId", accountFilter.GetAccountCode(), true);
                    accountCode2NameType = addRange(accountCode2NameType, 1, "MainAccount", "Name", NameFilterRead(accountFilter.GetNameFilter()), true);
                    accountCode2NameType = addRange(accountCode2NameType, 2, "MainAccount", "Type", TypeFilter2String(accountFilter.GetTypeFilter()), true);

                    nameDataSource.Ranges = new QueryRangeMetadata[1];
                    nameDataSource = addRange(nameDataSource, 0, nameDataSource.Name, "Name", NameRangeFilterRead(accountFilter.GetNameRangeFilter()), true);
                }

                resultDataSet = qClient.ExecuteQuery(query, ref paging);

                Account accountType;

                // The account table is looked up by data source name, then by name plus table.
                int accountid = resultDataSet.Tables.IndexOf(accountCode2NameType.Name);
                if (accountid < 0)
                    accountid = resultDataSet.Tables.IndexOf(accountCode2NameType.Name + "." + accountCode2NameType.Table);

                foreach (DataRow accdatarow in resultDataSet.Tables[accountid].Rows)
                {
                    accountType = new Account { accountCode= string.Format("{0}",accdatarow[0]), fullName = string.Format("{0}", accdatarow[1]) };
                    // The Type column is parsed as an int and cast, so a non-numeric value fails
                    // the whole call with an Error status.
                    accountType.accountType =(Account.AccountType)int.Parse(accdatarow[2].ToString());
                    accountResponse.accountList.Add(accountType);
                }
                accountResponse.StatusCode = Response.StatusCodeEnum.Success;
            }
            catch (Exception ex)
            {
                accountResponse.StatusCode = Response.StatusCodeEnum.Error;
                accountResponse.statusMessage = ex.Message.ToString();
            }
            return accountResponse; 
        }
    }
}
