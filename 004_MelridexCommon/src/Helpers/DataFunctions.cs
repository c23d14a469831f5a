/*
 * Date helpers that normalize values to UTC and keep dates at or above a lower bound.
 */
using System;

namespace Melridex.Common.Helpers
{
    public static class DataFunctions
    {
        public static DateTime GetUniversalTime(DateTime dateTime)
        {
            // Local and Unspecified values both go through ToUniversalTime, which treats
            // Unspecified as local time.
            if (dateTime.Kind == DateTimeKind.Utc)
            {
                return dateTime;
            }
            else
            {
                return dateTime.ToUniversalTime();
            }
        }

        public static DateTime CorrectDateForSQLServer(DateTime dateTime)
        {
            // Any date before 1 January 1980 is replaced by the current UTC time. Later dates pass
            // through unchanged.
            DateTime min = DateTime.Parse("01.01.1980");

            if (dateTime < min)
            {
                dateTime = DateTime.UtcNow;
            }

            return dateTime;
        }
    }
}
