/*
 * Represents a date range whose start and end are clamped to fixed lower and upper limits when
 * set. Start reads back as midnight of its day and End as 23:59:59.999 of its day, so the range
 * covers whole days.
 */
using System;
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class Period
    {
        private DateTime start = new DateTime(1980, 1, 1);

        private DateTime end = new DateTime(2020, 1, 1);


        [DataMember]
        public DateTime Start
        {
            get { return new DateTime(start.Year, start.Month, start.Day, 0, 0, 0); }
            set { start = this.checkMinDateForSql(value); }
        }

        /// <summary>
        /// Writes the clamped value into start as well as returning it, so the setter's own
        /// assignment stores the same value a second time.
        /// </summary>
        private DateTime checkMinDateForSql(DateTime value)
        {
            DateTime limit = new DateTime(1980, 1, 1);

            if (value < limit)
            {
                start = limit;
            }
            else
            {
                start = value;
            }

            return start;
        }

        private DateTime checkMaxDateForSql(DateTime value)
        {
            DateTime limit = new DateTime(2020, 1, 1);

            if (value > limit)
            {
                end = limit;
            }
            else
            {
                end = value;
            }

            return end;
        }


        [DataMember]
        public DateTime End
        {
            // For example, an end set to some day at 08:15 reads back as that day at 23:59:59.999.
            // Both getters build a new DateTime, which drops the Kind of the stored value.
            get { return new DateTime(end.Year, end.Month, end.Day, 23, 59, 59, 999); }
            set { end = this.checkMaxDateForSql(value); }
        }


        public Period()
        {
        }

        /// <summary>
        /// End keeps its upper-limit default.
        /// </summary>
        public Period(DateTime start)
        {
            this.start = this.checkMinDateForSql(start);
        }

        public Period(DateTime start, DateTime end)
        {
            this.start = this.checkMinDateForSql(start);
            this.end = end;
        }

        public override string ToString()
        {
            return "Start: " + this.Start.ToString() + ", End: " + this.End.ToString();
        }
    }
}
