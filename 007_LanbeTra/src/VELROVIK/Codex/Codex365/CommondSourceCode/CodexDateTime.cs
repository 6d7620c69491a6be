/*
 * Turns dates into Georgian text and converts between month numbers and Georgian month names,
 * using one switch table per word form. MonthToString and StringToMonth are mirror tables over the
 * same twelve plain-form names. The public formatters build their strings by joining the day, a
 * month word and the year with single spaces, with no zero padding. HistoryDateTimetoString and
 * HistoryHelp each keep their own table of inflected month forms and put the year first, followed
 * by the word წლის. DaysinMonth works only from numbers and looks up no names.
 */
using System;

namespace VELROVIK.Codex.Codex365.CommondSourceCode
{
    public class CodexDateTime
    {
        /// <summary>
        /// Returns the number of days in a 1-based month; a Month outside 1..12 matches no case and
        /// leaves the initial 0.
        /// </summary>
        private int DaysinMonth(int Month, int Year)
        {
            int Days = 0;

            switch (Month)
            {
                case 1:
                    {
                        Days = 31;
                        break;
                    }
                case 2:
                    {
                        Days = 28;
                        // Year only affects February: 2024 % 4 == 0 gives 29, 2023 gives 28, and
                        // 1900 is excluded by name, so it gives 28.
                        if (Year % 4 == 0 && Year != 1900)
                        {
                            Days = 29;
                        }
                        break;
                    }
                case 3:
                    {
                        Days = 31;
                        break;
                    }
                case 4:
                    {
                        Days = 30;
                        break;
                    }
                case 5:
                    {
                        Days = 31;
                        break;
                    }
                case 6:
                    {
                        Days = 30;
                        break;
                    }
                case 7:
                    {
                        Days = 31;
                        break;
                    }
                case 8:
                    {
                        Days = 31;
                        break;
                    }
                case 9:
                    {
                        Days = 30;
                        break;
                    }
                case 10:
                    {
                        Days = 31;
                        break;
                    }
                case 11:
                    {
                        Days = 30;
                        break;
                    }
                case 12:
                    {
                        Days = 31;
                        break;
                    }
            }
            return Days;
        }

        /// <summary>
        /// Maps month number 1..12 to its plain Georgian name. Any other number falls through and
        /// returns an empty string, not null.
        /// </summary>
        private static string MonthToString(int Month)
        {
            string Result = "";
            switch (Month)
            {
                case 1:
                    {
                        Result = "იანვარი";
                        break;
                    }
                case 2:
                    {
                        Result = "თებერვალი";
                        break;
                    }
                case 3:
                    {
                        Result = "მარტი";
                        break;
                    }
                case 4:
                    {
                        Result = "აპრილი";
                        break;
                    }
                case 5:
                    {
                        Result = "მაისი";
                        break;
                    }
                case 6:
                    {
                        Result = "ივნისი";
                        break;
                    }
                case 7:
                    {
                        Result = "ივლისი";
                        break;
                    }
                case 8:
                    {
                        Result = "აგვისტო";
                        break;
                    }
                case 9:
                    {
                        Result = "სექტემბერი";
                        break;
                    }
                case 10:
                    {
                        Result = "ოქტომბერი";
                        break;
                    }
                case 11:
                    {
                        Result = "ნოემბერი";
                        break;
                    }
                case 12:
                    {
                        Result = "დეკემბერი";
                        break;
                    }
            }
            return Result;
        }

        /// <summary>
        /// Does the reverse of MonthToString and needs the exact plain-form name, spelling
        /// included, to return 1..12. Any other text returns 0, including an inflected form
        /// produced by HistoryDateTimetoString or HistoryHelp or a name with surrounding spaces. A
        /// null Month matches no case and also returns 0.
        /// </summary>
        private static int StringToMonth(string Month)
        {
            int Result = 0;
            switch (Month)
            {
                case "იანვარი":
                    {
                        Result = 1;
                        break;
                    }
                case "თებერვალი":
                    {
                        Result = 2;
                        break;
                    }
                case "მარტი":
                    {
                        Result = 3;
                        break;
                    }
                case "აპრილი":
                    {
                        Result = 4;
                        break;
                    }
                case "მაისი":
                    {
                        Result = 5;
                        break;
                    }
                case "ივნისი":
                    {
                        Result = 6;
                        break;
                    }
                case "ივლისი":
                    {
                        Result = 7;
                        break;
                    }
                case "აგვისტო":
                    {
                        Result = 8;
                        break;
                    }
                case "სექტემბერი":
                    {
                        Result = 9;
                        break;
                    }
                case "ოქტომბერი":
                    {
                        Result = 10;
                        break;
                    }
                case "ნოემბერი":
                    {
                        Result = 11;
                        break;
                    }
                case "დეკემბერი":
                    {
                        Result = 12;
                        break;
                    }
            }
            return Result;
        }

        /// <summary>
        /// Builds "day month year" with single spaces, so 5 March 2024 becomes "5 მარტი 2024" and
        /// 15 December 2023 becomes "15 დეკემბერი 2023". The day is not zero-padded and the time of
        /// day is dropped.
        /// </summary>
        public static string DateToString(DateTime date)
        {
            // date.Month is always 1..12 for a DateTime, so the month part from MonthToString is
            // never empty here.
            return date.Day.ToString() + " " + CodexDateTime.MonthToString(date.Month) + " " + date.Year.ToString();
        }

        /// <summary>
        /// Nullable overload that returns String.Empty when there is no value instead of throwing.
        /// Otherwise its text matches the non-nullable DateToString for the same date.
        /// </summary>
        public static string DateToString(DateTime? date)
        {
            // The HasValue check runs first, so date.Value below is never read on a null date.
            if (!date.HasValue) return String.Empty;
            DateTime dt = date.Value;
            return dt.Day.ToString() + " " + CodexDateTime.MonthToString(dt.Month) + " " + dt.Year.ToString();
        }

        /// <summary>
        /// Formats the year first, then წლის, the day and a genitive month form from this method's
        /// own table. For example, 5 March 2024 gives "2024 წლის 5 მარტის", and a null date returns
        /// String.Empty. Because this table is separate from MonthToString, changing one set of
        /// names does not change the other.
        /// </summary>
        public static string HistoryDateTimetoString(DateTime? date)
        {
            // Returns before .Value is touched, so a null date never throws.
            if (!date.HasValue) return String.Empty;
            DateTime dt = date.Value;
            string Month = "";
            switch (dt.Month)
            {
                case 1:
                    {
                        Month = "იანვრის";
                        break;
                    }
                case 2:
                    {
                        Month = "თებერვლის";
                        break;
                    }
                case 3:
                    {
                        Month = "მარტის";
                        break;
                    }
                case 4:
                    {
                        Month = "აპრილის";
                        break;
                    }
                case 5:
                    {
                        Month = "მაისის";
                        break;
                    }
                case 6:
                    {
                        Month = "ივნისის";
                        break;
                    }
                case 7:
                    {
                        Month = "ივლისის";
                        break;
                    }
                case 8:
                    {
                        Month = "აგვისტოს";
                        break;
                    }
                case 9:
                    {
                        Month = "სექტემბრის";
                        break;
                    }
                case 10:
                    {
                        Month = "ოქტომბრის";
                        break;
                    }
                case 11:
                    {
                        Month = "ნოემბრის";
                        break;
                    }
                case 12:
                    {
                        Month = "დეკემბრის";
                        break;
                    }
            }
            // Month is reused for the whole result; the month word, chosen above, ends up last,
            // after the day.
            Month = dt.Year.ToString() + " წლის " + dt.Day.ToString() + " " + Month;
            return Month;
        }

        /// <summary>
        /// Uses the same layout as HistoryDateTimetoString (year, წლის, day, month), but its month
        /// comes from a table of -დან forms. The parameter is a non-nullable DateTime, so there is
        /// no empty-string case: 5 March 2024 gives "2024 წლის 5 მარტიდან".
        /// </summary>
        public static string HistoryHelp(DateTime d)
        {
            string m = "";
            switch (d.Month)
            {
                case 1:
                    {
                        m = "იანვრიდან";
                        break;
                    }
                case 2:
                    {
                        m = "თებერვლიდან";
                        break;
                    }
                case 3:
                    {
                        m = "მარტიდან";
                        break;
                    }
                case 4:
                    {
                        m = "აპრილიდან";
                        break;
                    }
                case 5:
                    {
                        m = "მაისიდან";
                        break;
                    }
                case 6:
                    {
                        m = "ივნისიდან";
                        break;
                    }
                case 7:
                    {
                        m = "ივლისიდან";
                        break;
                    }
                case 8:
                    {
                        m = "აგვისტოდან";
                        break;
                    }
                case 9:
                    {
                        m = "სექტემბრიდან";
                        break;
                    }
                case 10:
                    {
                        m = "ოქტომბრიდან";
                        break;
                    }
                case 11:
                    {
                        m = "ნოემბრიდან";
                        break;
                    }
                case 12:
                    {
                        m = "დეკემბრიდან";
                        break;
                    }
            }
            // The time of day is ignored; only Year, Day and the month word reach the text.
            m = d.Year.ToString() + " წლის " + d.Day.ToString() + " " + m;
            return m;
        }
    }
}
