/*
 * Presents a blanket order query result to COM clients by wrapping one
 * AXFrameworkLibrary.BlanketOrderResponse. GetBlanketOrderList wraps each library blanket order in
 * a new BlanketOrder, and the status getters convert and return the response's code and message.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("8A140042-4AB5-400D-B39D-2634F5E569C8")]
    public class BlanketOrderResponse : IBlanketOrderResponse, IResponse
    {
        private AXFrameworkLibrary.BlanketOrderResponse response = 
            new AXFrameworkLibrary.BlanketOrderResponse();

        public BlanketOrderResponse()
        {
            
        }
        
        internal BlanketOrderResponse(AXFrameworkLibrary.BlanketOrderResponse resp)
        {
            this.response = resp;
        }

        public
        IBlanketOrder[] GetBlanketOrderList()
        {
            // Returned as null, not a zero-length array, when the response list holds no orders.
            IBlanketOrder[] boArr = null;

            int count = response.blanketOrderList.Count;
            if (count > 0)
            {
                // Held as IBlanketOrder[] but created as BlanketOrder[]; new wrappers are built on
                // every call.
                boArr = new BlanketOrder[count];

                for (int i = 0; i < count; i++)
                {
                    boArr[i] = new BlanketOrder(response.blanketOrderList[i]);
                }
            }

            return boArr;
        }

        public
        StatusCode GetStatusCode()
        {
            // Converts the library status by underlying number with no range check.
            return (StatusCode)response.statusCode;
        }

        public
        System.String GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.BlanketOrderResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.BlanketOrderResponse resp)
        {
            response = resp;
        }
    }
}
