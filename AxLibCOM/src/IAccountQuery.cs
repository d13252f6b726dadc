/*
 * Declares the COM contracts for account queries: a filter on name, name range, company, account
 * code and account types, and a query that adds that filter to the common IQuery settings.
 */
using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
    [Guid("A11D1168-2C99-4d4e-ACDB-FCCA08368245")]
    [ComVisible(true)]
    public interface IAccountFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetNameRangeFilter(INameRangeFilter nameRangeFilter);
        void SetCompanyCode(string companyCode);
        void SetAccountCode(string accountCode);
        void SetTypeFilter(AccountType[] typeFilter);
    }

    [Guid("484F2B36-C1B8-4bd1-A662-0EEDBF5D64AF")]
    [ComVisible(true)]
    public interface IAccountQuery : IQuery
    {
        void SetAccountFilter(IAccountFilter accountFilter);
    }
}
