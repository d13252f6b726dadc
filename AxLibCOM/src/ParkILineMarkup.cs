using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    /// <summary>
    /// COM wrapper over a parked invoice line charge with a code, value and markup type; the public
    /// constructor creates a fresh library object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("DB44F9CA-3BE3-4413-8DFC-4286DD8CE809")]
    public class ParkILineMarkup : IParkILineMarkup
    {
        private AXFrameworkLibrary.PILineMarkup lineMarkup;

        public ParkILineMarkup()
        {
            // Allocated so a COM client can fill it before passing it to
            // ParkInvoiceQuery.SetLineMarkupList.
            this.lineMarkup = new AXFrameworkLibrary.PILineMarkup();
        }

        internal ParkILineMarkup(AXFrameworkLibrary.PILineMarkup lm)
        {
            this.lineMarkup = lm;
        }

        /**
          * Gets the markup code on the Parked Invoice Line Markup.
          * @return the markup code on the Parked Invoice Line Markup.
          */
        public 
        System.String GetMarkupCode()
        {
            return lineMarkup.markupCode;
        }
        /**
        * Gets the markup value on the Parked Invoice Line Markup.
        * @return the markup value on the Parked Invoice Line Markup.
        */
        public
        float GetMarkupValue()
        {
            // Returned with no cast, so the markup value is float in both layers, unlike the
            // decimal line item amounts.
            return lineMarkup.markupValue;
        }
        
        public
        MarkupType GetMarkupType()
        {
            // Cast by number; both markup type enums use 0 and 2.
            return (MarkupType)lineMarkup.markupCategory;
        }
        /**
         * Sets the markup code on the Parked Invoice Line Markup.
         * @param markupCode the markup code.
         */
        public
        void SetMarkupCode( System.String markupCode)
        {
            lineMarkup.markupCode = markupCode;
        }
        /**
         * Sets the markup value on the Parked Invoice Line Markup.
         * @param markupValue the markup value.
         */
        public
        void SetMarkupValue( float markupValue)
        {
            lineMarkup.markupValue = markupValue;
        }

        public 
        void SetMarkupType( MarkupType markupType)
        {
            lineMarkup.markupCategory = (AXFrameworkLibrary.PILineMarkup.MarkupType)markupType;
        }

        internal AXFrameworkLibrary.PILineMarkup GetImpl()
        {
            return lineMarkup;
        }

        internal void SetImpl(AXFrameworkLibrary.PILineMarkup lm)
        {
            lineMarkup = lm;
        }
    }
}
