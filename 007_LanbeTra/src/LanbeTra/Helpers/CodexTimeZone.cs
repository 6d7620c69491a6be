/*
 * Shifts DateTime values between the machine's local zone and the database server's zone by the
 * gap between their two UTC offsets. Each conversion has one overload that takes the server offset
 * and one that reads it from CodexTimeZoneState.state.DbTimeZone. CodexTimeZoneConversion
 * dispatches to DateFromPG or DateToPG according to the direction. The two conversions mirror each
 * other, so applying one and then the other with the same offsets returns the original value, and
 * null passes through unchanged.
 */
using LanbeTra.ApplicationState;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;



namespace LanbeTra.Helpers
{
    public class CodexTimeZone
    {
        private static DateTime? DateFromPG(DateTime? dateTime)
        {

            TimeSpan offset = CodexTimeZoneState.state.DbTimeZone.Value;

            return DateFromPG(dateTime, offset);

        }
        private static DateTime? DateFromPG(DateTime? dateTime,TimeSpan PGServerOffset)
        {

            if (dateTime == null) return dateTime;


            // BaseUtcOffset is the zone's standard offset, so daylight saving is not taken into
            // account.
            TimeSpan localZoneOffset = TimeZoneInfo.Local.BaseUtcOffset;

            TimeSpan difference = new TimeSpan(Math.Abs(PGServerOffset.Ticks - localZoneOffset.Ticks));

            // Example: with local +02:00 and server +00:00 the difference is 2h, and because local
            // is larger, 12:00 becomes 10:00. Equal offsets fall to the else branch and add zero.
            if(localZoneOffset > PGServerOffset)
            {
                return ((DateTime)dateTime).Subtract(difference);
            }
            else
            {
                return ((DateTime)dateTime).Add(difference);
            }


        }




        private static DateTime? DateToPG(DateTime? dateTime)
        {

            TimeSpan offset = CodexTimeZoneState.state.DbTimeZone.Value;

            return DateToPG(dateTime, offset);

        }
        private static DateTime? DateToPG(DateTime? dateTime, TimeSpan PGServerOffset)
        {

            if (dateTime == null) return dateTime;


            TimeSpan localZoneOffset = TimeZoneInfo.Local.BaseUtcOffset;

            TimeSpan difference = new TimeSpan(Math.Abs(PGServerOffset.Ticks - localZoneOffset.Ticks));

            // The signs are the reverse of DateFromPG: with local +02:00 and server +00:00, 10:00
            // becomes 12:00.
            if (localZoneOffset > PGServerOffset)
            {
                return ((DateTime)dateTime).Add(difference);
            }
            else
            {
                return ((DateTime)dateTime).Subtract(difference);
            }


        }



        private static DateTime? CodexTimeZoneConversion(DateTime? dateTime, CodexTimeZoneConversionDirection direction)
        {
            TimeSpan offset = CodexTimeZoneState.state.DbTimeZone.Value;
            return CodexTimeZoneConversion(dateTime, offset, direction);

        }
        private static DateTime? CodexTimeZoneConversion(DateTime? dateTime, TimeSpan PGServerOffset, CodexTimeZoneConversionDirection direction)
        {

            if (direction == CodexTimeZoneConversionDirection.none) return dateTime;

            if (direction == CodexTimeZoneConversionDirection.fromPG) return DateFromPG(dateTime, PGServerOffset);
            if (direction == CodexTimeZoneConversionDirection.toPG) return DateToPG(dateTime, PGServerOffset);
            // Any direction other than none, fromPG or toPG also returns the value unchanged.
            return dateTime;

        }
    }
}
