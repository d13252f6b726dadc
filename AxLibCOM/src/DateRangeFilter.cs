/*
 * Lets COM clients give a date range as strings and stores the parsed dates in one
 * AXFrameworkLibrary.DateRangeFilter, which BlanketOrderFilter.SetDateRangeFilter takes through
 * GetImpl. Each setter parses exactly with formatDate under the invariant culture and forwards a
 * date only when it parses.
 */
using System;
using AXFrameworkLibrary;
using System.Globalization;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("12FDD9DE-2A6A-4D55-97CC-77C13DFF02E3")]
    public class DateRangeFilter : IDateRangeFilter
    {
        private AXFrameworkLibrary.DateRangeFilter drf = new AXFrameworkLibrary.DateRangeFilter();
        /// <summary>
        /// Exactly a two-digit month, a two-digit day and a four-digit year with no separators;
        /// seven digits or slashes fail to parse.
        /// </summary>
        private String formatDate = "MMddyyyy";

        public DateRangeFilter()
        {
            
        }

        public
        void SetFromDate(String fromDate)
        {
            DateTime value;
            bool success = DateTime.TryParseExact(fromDate, formatDate, CultureInfo.InvariantCulture, 
                DateTimeStyles.None, out value);

            // A failed parse, including a null string, is dropped silently and any date set
            // earlier stays.
            if (success) {
                drf.SetFromDate(value);
            }
        }

        public
        void SetToDate(String toDate)
        {
            DateTime value;
            bool success = DateTime.TryParseExact(toDate, formatDate, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out value);

            if (success)
            {
                drf.SetToDate(value);
            }
        }

        internal AXFrameworkLibrary.DateRangeFilter GetImpl()
        {
            return drf;
        }
    }
}
