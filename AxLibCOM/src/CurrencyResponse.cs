/*
 * Presents a currency query result to COM clients by wrapping one
 * AXFrameworkLibrary.CurrencyResponse. GetCurrencyList wraps each library currency in a new
 * Currency, and the status getters convert and return the response's code and message.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("44FC3C52-582C-4D39-834D-19D2151E453C")]
    public class CurrencyResponse : ICurrencyResponse, IResponse
    {
        private AXFrameworkLibrary.CurrencyResponse response = new AXFrameworkLibrary.CurrencyResponse();

        public CurrencyResponse()
        {
            
        }

        internal CurrencyResponse(AXFrameworkLibrary.CurrencyResponse resp)
        {
            this.response = resp;
        }

        public
        ICurrency[] GetCurrencyList()
        {
            // Stays null when the list is empty, so callers get null rather than a zero-length
            // array.
            ICurrency[] accountArr = null;

            int count = response.currencyList.Count;
            if (count > 0)
            {
                // Created as Currency[] and held as ICurrency[]; new wrappers are built on every
                // call.
                accountArr = new Currency[count];
                for (int i = 0; i < count; i++)
                {
                    accountArr[i] = new Currency(response.currencyList[i]);
                }
            }

            return accountArr;
        }

        public
        StatusCode GetStatusCode()
        {
            // Converts by underlying number with no range check.
            return (StatusCode)response.statusCode;
        }

        public
        System.String GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.CurrencyResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.CurrencyResponse resp)
        {
            response = resp;
        }
    }
}
