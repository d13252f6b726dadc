using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    /// <summary>
    /// COM wrapper over an AXFrameworkLibrary.Item, read-write through code and full name.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("E1C504BF-7B14-433A-B18F-BE3083B4ECB5")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Item : IItem
    {
        private AXFrameworkLibrary.Item item;

        /// <summary>
        /// The wrapped item stays null, so every accessor throws until SetImpl assigns one; item
        /// responses use the internal constructor.
        /// </summary>
        public Item()
        {
            
        }
        
        internal Item(AXFrameworkLibrary.Item i)
        {
            this.item = i;
        }
        
        /**
         * returns the item code of this item
         *
         */
        public
        System.String GetCode()
        {
            return item.itemCode;
        }
        
        /**
        * returns the name of this item
        *
        */
        public
        System.String GetFullName()
        {
            return item.fullName;
        }

        /**
         * sets the item code
         * @param code
         * the ItemCode for the item.This is a required field.
         */
        public 
        void SetCode(System.String code)
        {
            item.itemCode = code;
        }

        /**
         * set the item name
         * @param fullName
         * the name of the  item
         */
        public
        void SetFullName(System.String fullName)
        {
            item.fullName = fullName;
        }

        /// <summary>
        /// Returns the wrapped item itself, so changes made through this wrapper are visible to its
        /// holder.
        /// </summary>
        internal AXFrameworkLibrary.Item GetImpl()
        {
            return item;
        }

        internal void SetImpl(AXFrameworkLibrary.Item i)
        {
            item = i;
        }
    }
}
