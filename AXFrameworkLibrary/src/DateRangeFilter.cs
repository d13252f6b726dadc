using System;

namespace AXFrameworkLibrary
{
    public class DateRangeFilter
    {
        /// <summary>
        /// An unset date stays at DateTime.MinValue. The query skips the range when both dates are unset,
        /// and sends a single unset date as a real bound.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;

        public void SetFromDate(DateTime _fromDate)
        {
            fromDate = _fromDate;
        }

        internal DateTime GetFromDate()
        {
            return fromDate;
        }

        public void SetToDate(DateTime _toDate)
        {
            toDate = _toDate;
        }

        internal DateTime GetToDate()
        {
            return toDate;
        }
    }
}
