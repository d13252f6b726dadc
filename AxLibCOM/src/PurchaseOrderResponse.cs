using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Response to a purchase order query.
    /// </summary>
    [Guid("8D40CA0A-74F7-4F1A-AE59-8025F4479F28")]
    [ComVisible(true)]
    public interface IPurchaseOrderResponse : IResponse
    {
        IPurchaseOrder[] GetPurchaseOrderList();
    }
#endif

    /// <summary>
    /// The library type really is spelled PurchaseOrderResponsee; that name must match the library
    /// exactly.
    /// </summary>
    [Guid("F1C7FBD7-9CEB-4CDA-88EB-FF56A4F8D86A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PurchaseOrderResponse : IPurchaseOrderResponse
    {
        private AXFrameworkLibrary.PurchaseOrderResponsee response =
            new AXFrameworkLibrary.PurchaseOrderResponsee();

        public PurchaseOrderResponse() { }

        internal PurchaseOrderResponse(AXFrameworkLibrary.PurchaseOrderResponsee resp)
        {
            response = resp;
        }

        /// <summary>
        /// Returns null when no orders came back, not an empty array. Each wrapper shares its
        /// library order and lines.
        /// </summary>
        public IPurchaseOrder[] GetPurchaseOrderList()
        {
            IPurchaseOrder[] poList = null;
            int count = response.purchaseOrderList.Count;

            if (count > 0)
            {
                // Stored as PurchaseOrder[], so only PurchaseOrder instances can go in.
                poList = new PurchaseOrder[count];

                for (int i = 0; i < count; i++)
                {
                    poList[i] = new PurchaseOrder(response.purchaseOrderList[i]);
                }
            }

            return poList;
        }

        public StatusCode GetStatusCode()
        {
            // Cast by number; StatusCode must mirror the library's status values.
            return (StatusCode)response.statusCode;
        }

        public string GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.PurchaseOrderResponsee GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.PurchaseOrderResponsee resp)
        {
            response = resp;
        }
    }
}
