/*
 * Defines the account record, a response that carries a list of accounts, and a filter. Callers
 * fill the filter through public setters, and only code inside the library reads it back through
 * internal getters. The filter starts with an empty company code and an account code of "*". Its
 * name, range and type filters start as null, so a filter created and never set still holds those
 * values.
 */
using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    public class Account
    {
        public string accountCode;
        public string fullName;
        public AccountType accountType;
        /// <summary>
        /// The explicit numbers fix each member's integer value, so any cast between this enum and
        /// int depends on these values staying as they are.
        /// </summary>
        public enum AccountType
        {
            ProfitAndLoss= 0,
            Revenue=1,
            Expence=2,
	        BalanceSheet=3,
	        Asset=4,
	        Liability=5,
	        Equity=6,
	        Total=7,
	        Reporting=8,
	        Blank=9
        }
    }

    public class AccountResponse : Response
    {
        public List<Account> accountList;
    }

    public class AccountFilter
    {
        private NameFilter nameFilter;
        private NameRangeFilter nameRangeFilter;
        private List<Account.AccountType> typeFilter;

        private string companyCode = string.Empty;
        private string accountCode = "*";

        public void SetNameFilter(NameFilter _nameFilter)
        {
            nameFilter = _nameFilter;
        }

        public void SetNameRangeFilter(NameRangeFilter _nameRangeFilter)
        {
            nameRangeFilter = _nameRangeFilter;
        }

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        public void SetAccountCode(string _accountCode)
        {
            accountCode = _accountCode;
        }

        public void SetTypeFilter(List<Account.AccountType> _typeFilter)
        {
            typeFilter = _typeFilter;
        }

        internal NameFilter GetNameFilter()
        {
            return nameFilter;
        }

        internal NameRangeFilter GetNameRangeFilter()
        {
            return nameRangeFilter;
        }

        internal string GetCompanyCode()
        {
            return companyCode;
        }

        internal string GetAccountCode()
        {
            return accountCode;
        }

        internal List<Account.AccountType> GetTypeFilter()
        {
            return typeFilter;
        }
    }
}
