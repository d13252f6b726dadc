using System;

namespace AXFrameworkLibrary
{
    public class DateRangeFilter
    {
        /// <summary>
        /// An unset from date stays at DateTime.MinValue and an unset to date at MaxValue, so the
        /// range the query sends is open at an end that was not set.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate = DateTime.MaxValue;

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
