/*
 * Presents an account query result to COM clients by wrapping one
 * AXFrameworkLibrary.AccountResponse. GetAccountList wraps each returned library account in a new
 * Account, and the status getters convert and return the response's code and message.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{  
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("B4C5C949-E6B3-4DDF-BDCA-DEA0C1223993")]
    public class AccountResponse : IAccountResponse, IResponse
    {
        private AXFrameworkLibrary.AccountResponse response = new AXFrameworkLibrary.AccountResponse();

        public AccountResponse()
        {
            
        }

        internal AccountResponse(AXFrameworkLibrary.AccountResponse resp)
        {
            this.response = resp;
        }

        public
        IAccount[] GetAccountList()
        {
            // Stays null when the list is empty, so callers get null rather than a zero-length
            // array.
            IAccount[] accountArr = null;

            int count = response.accountList.Count;
            if (count > 0)
            {
                // The array is created as Account[] and held as IAccount[]; the wrappers are
                // rebuilt on every call, so two calls return distinct Account objects.
                accountArr = new Account[count];
                for (int i = 0; i < count; i++)
                {
                    accountArr[i] = new Account(response.accountList[i]);
                }
            }

            return accountArr;
        }

        public
        StatusCode GetStatusCode()
        {
            return (StatusCode)response.statusCode;
        }

        public
        System.String GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.AccountResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.AccountResponse resp)
        {
            response = resp;
        }
    }
}
