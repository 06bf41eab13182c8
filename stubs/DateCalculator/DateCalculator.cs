// Stand-in for the DateCalculator library: the whole months and the remaining days from one date
// to another (a month counts once the same day of a later month is reached; where that month is
// shorter, its last day). If "to" is before "from" both results are negative.
using System;

namespace DateCalculator
{
    public class DateCalculator
    {
        private readonly DateTime from;
        private readonly DateTime to;

        public DateCalculator(DateTime from, DateTime to)
        {
            this.from = from.Date;
            this.to = to.Date;
        }

        /// <summary>Whole months between the dates; set by CalculateDateDifference.</summary>
        public int TotalMonths { get; private set; }

        /// <summary>Days left over after TotalMonths; set by CalculateDateDifference.</summary>
        public int Days { get; private set; }

        public void CalculateDateDifference()
        {
            DateTime a = from <= to ? from : to, b = from <= to ? to : from;
            int months = (b.Year - a.Year) * 12 + b.Month - a.Month;
            if (a.AddMonths(months) > b) months--;
            int days = (b - a.AddMonths(months)).Days;
            int sign = from <= to ? 1 : -1;
            TotalMonths = sign * months;
            Days = sign * days;
        }
    }
}
