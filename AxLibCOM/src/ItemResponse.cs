/*
 * Presents an item query result to COM clients by wrapping one AXFrameworkLibrary.ItemResponse,
 * either made with the instance or handed in by the internal constructor. GetItemList wraps each
 * library item in a new Item, and GetImpl and SetImpl let other classes in the assembly read or
 * replace the wrapped response.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("D6DD6E01-0F87-4A0A-A82A-79B176F8FC82")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ItemResponse : IItemResponse, IResponse
    {
        private AXFrameworkLibrary.ItemResponse response = new AXFrameworkLibrary.ItemResponse();
        
        public ItemResponse()
        {
            
        }
        
        internal ItemResponse(AXFrameworkLibrary.ItemResponse resp)
        {
            this.response = resp;
        }

        /**
         * lists out all the references  to Items.
         */
        public
        IItem[] GetItemList()
        {
            // Returned as null, not a zero-length array, when itemList is empty.
            IItem[] items = null;

            int count = response.itemList.Count;
            if (count > 0)
            {
                // Created as Item[] and held as IItem[]; each call builds fresh wrappers.
                items = new Item[count];

                for (int i = 0; i < count; i++)
                {
                    items[i] = new Item(response.itemList[i]);
                }
            }

            return items;
        }
        
        /**
         * the status of the request .
         */
        public
        StatusCode GetStatusCode()
        {
            // Converts the library status by underlying number with no range check.
            return (StatusCode)response.statusCode;
        }
        
        /**
* the message describing the status of the request . 
        */
        public
        System.String GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.ItemResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.ItemResponse resp)
        {
            response = resp;
        }
    }
}
