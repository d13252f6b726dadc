/*
 * Carries the outcome of a query: a status code and message set inside the library and read
 * through public getters, with responseType marking which kind of response it is.
 */
using AXFrameworkLibrary;
using System.ServiceModel;

namespace AXFrameworkLibrary
{
    public class Response
    {
        #region Data Elements

        public enum StatusCodeEnum
        {
            /// <summary>
            /// Error is the first member, so a new Response reports Error until StatusCode is set.
            /// </summary>
            Error,
            Success,
        };

        internal enum type
        {
            VendorResponse,
            ItemResponse,
            PurchaseOrderResponse,
            ParkInvoiceResponse,
            AccountResponse,
            BlanketOrderResponse,
            CurrencyResponse,
            DlvTermResponse
        };

        internal Response.type responseType;
        internal StatusCodeEnum StatusCode;
        internal string statusMessage;

        #endregion

        #region Public Methods

        public StatusCodeEnum statusCode { get { return StatusCode; } }
        public string StatusMessage { get { return statusMessage; } }

        #endregion

    }
}
