/*
 * Exposes a currency to COM clients by wrapping one AXFrameworkLibrary.Currency and forwarding its
 * code and name to and from that object's fields. Instances with data come from
 * CurrencyResponse.GetCurrencyList through the internal constructor.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("30FBF4B4-76E8-4D2C-BC7D-2280E8619050")]
    public class Currency : ICurrency
    {
        private AXFrameworkLibrary.Currency currency;

        /// <summary>
        /// Leaves currency null, so every getter and setter throws NullReferenceException until
        /// SetImpl supplies an object.
        /// </summary>
        public Currency()
        {

        }

        internal Currency(AXFrameworkLibrary.Currency a)
        {
            this.currency = a;
        }

        public 
        System.String GetCode()
        {
            return currency.currencyCode;
        }

        public 
        System.String GetName()
        {
            return currency.currencyName;
        }

        public
        void SetCode(System.String code)
        {
            currency.currencyCode = code;
        }

        public
        void SetName(System.String name)
        {
            currency.currencyName = name;
        }

        internal AXFrameworkLibrary.Currency GetImpl()
        {
            return currency;
        }

        internal void SetImpl(AXFrameworkLibrary.Currency a) 
        {
            currency = a;
        }
    }
}
