/*
 * Collects account search criteria from COM clients into one AXFrameworkLibrary.AccountFilter
 * created with the instance. Each setter forwards its value to that object, with name filters
 * unwrapped from this library's NameFilter and NameRangeFilter wrappers, and
 * AccountQuery.SetAccountFilter takes the built filter through GetImpl.
 */
using System;
using System.Collections.Generic;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("82F49970-7F9A-4622-A538-AA795B5D5BC5")]
    public class AccountFilter : IAccountFilter
    {
        private AXFrameworkLibrary.AccountFilter filter = new AXFrameworkLibrary.AccountFilter();
        
        public AccountFilter()
        {
            
        }
        
        public 
        void SetNameFilter(INameFilter nameFilter) 
        {
            // The argument must be a NameFilter from this library: another INameFilter
            // implementation throws InvalidCastException, and null throws NullReferenceException
            // at GetImpl.
            filter.SetNameFilter(((NameFilter)nameFilter).GetImpl());
        }
        public
        void SetNameRangeFilter(INameRangeFilter nameRangeFilter)
        {
            filter.SetNameRangeFilter(((NameRangeFilter)nameRangeFilter).GetImpl());
        }

        public
        void SetCompanyCode(System.String companyCode) 
        {
            filter.SetCompanyCode(companyCode);
        }

        public
            void SetAccountCode(System.String accountCode) 
        {
            filter.SetAccountCode(accountCode);
        }

        public
            void SetTypeFilter(AccountType[] typeFilter) 
        {
            // Copies the COM enum array into the list type the library filter takes; a null array
            // throws at Length.
            List<AXFrameworkLibrary.Account.AccountType> atList = new List<AXFrameworkLibrary.Account.AccountType>();

            for (int i = 0; i < typeFilter.Length; i++)
            {
                // Cast by number; AccountType keeps the values of AXFrameworkLibrary.Account.AccountType.
                atList.Add((AXFrameworkLibrary.Account.AccountType)typeFilter[i]);
            }

            // An empty array makes no call, so any type filter set earlier stays in place.
            if (atList.Count > 0)
            {
                filter.SetTypeFilter(atList);
            }
        }

        internal AXFrameworkLibrary.AccountFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.AccountFilter f)
        {
            filter = f;
        }
    }
}
