/*
 * Exposes an account record to COM clients by wrapping one AXFrameworkLibrary.Account and
 * forwarding each getter and setter to its fields. Instances that carry data come from
 * AccountResponse.GetAccountList through the internal constructor, and GetImpl and SetImpl let
 * other classes in the assembly reach or swap the wrapped object.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("01950B96-E377-4767-B2E6-39D1ED390986")]
    public class Account : IAccount
    {
        private AXFrameworkLibrary.Account account;

        /// <summary>
        /// Leaves account null, so every getter and setter throws NullReferenceException until
        /// SetImpl supplies an object.
        /// </summary>
        public Account()
        {
            
        }
        
        internal Account(AXFrameworkLibrary.Account a)
        {
            this.account = a;
        }

        public 
        System.String GetCode()
        {
            return account.accountCode;
        }

        public 
        System.String GetFullName()
        {
            return account.fullName;
        }

        public
        AccountType GetAccountType()
        {
            // Converts by underlying number, so a value with no matching member passes through
            // unchecked.
            return (AccountType)account.accountType;
        }

        public
        void SetCode(System.String code)
        {
            account.accountCode = code;
        }

        public
        void SetFullName(System.String fullName)
        {
            account.fullName = fullName;
        }

        public
        void SetAccountType(AccountType type)
        {
            account.accountType = (AXFrameworkLibrary.Account.AccountType)type;
        }

        internal AXFrameworkLibrary.Account GetImpl()
        {
            return account;
        }

        internal void SetImpl(AXFrameworkLibrary.Account a) 
        {
            account = a;
        }
    }
}
