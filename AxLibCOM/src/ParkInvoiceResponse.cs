/*
 * Presents the result of a parked invoice request to COM clients by wrapping one
 * AXFrameworkLibrary.ParkInvoiceResponse, made with the instance or handed in by the internal
 * constructor. The getters return the parked invoice number and status message as stored and
 * convert the status code, while GetImpl and SetImpl let other classes in the assembly read or
 * replace the wrapped response.
 */
using System;
using System.Linq;
using AXFrameworkLibrary;

namespace AxLibCOM
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("8EA84D60-D645-44E4-84AC-B253DFB7A669")]
    public class ParkInvoiceResponse : IParkInvoiceResponse, IResponse
    {
        private AXFrameworkLibrary.ParkInvoiceResponse response = 
            new AXFrameworkLibrary.ParkInvoiceResponse();
        
        public ParkInvoiceResponse()
        {
            
        }
        
        internal ParkInvoiceResponse(AXFrameworkLibrary.ParkInvoiceResponse resp)
        {
            response = resp;
        }

        
        /** To return the parked invoice number.
        * @return The parked invoice number.
        */
        public
        System.String GetParkedInvoiceNumber()
        {
            return response.ParkedInvoiceNumber;
        }
        /**
         * @return The status code from the response.
         */
        public
        StatusCode GetStatusCode()
        {
            // Converts by underlying number with no range check; a library value absent from
            // StatusCode comes back as a bare number.
            return (StatusCode)response.statusCode;
        }
        /**
         * @return The status message from the response.
         */
        public
        System.String GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.ParkInvoiceResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.ParkInvoiceResponse resp)
        {
            response = resp;
        }
    }
}
