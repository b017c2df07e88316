// Stand-in for Mono.Android's Java.Lang and Java.Util: the object base, UUID and Gregorian calendars computing
// real values (months from 0, milliseconds since 1970 in the device's time zone).
using System;

namespace Java.Lang
{
    /// <summary>
    /// Empty here, with no Java peer behind it, unlike Mono.Android's Java.Lang.Object, which wraps
    /// a handle to a Java object.
    /// </summary>
    public class Object
    {
    }
}

namespace Java.Util
{
    public class UUID
    {
        private readonly long _mostSigBits;
        private readonly long _leastSigBits;

        public UUID(long mostSigBits, long leastSigBits)
        {
            _mostSigBits = mostSigBits;
            _leastSigBits = leastSigBits;
        }

        public override string ToString()
        {
            var hex = _mostSigBits.ToString("x16") + _leastSigBits.ToString("x16");
            return string.Join("-", hex.Substring(0, 8), hex.Substring(8, 4), hex.Substring(12, 4), hex.Substring(16, 4), hex.Substring(20));
        }
    }

    public enum CalendarField
    {
        Year,
        Month,
        DayOfMonth
    }

    public abstract class Calendar : Java.Lang.Object
    {
        protected DateTime Value;

        public static Calendar Instance
        {
            // Always Gregorian in this stub, while Java picks by the default locale and can give a
            // Buddhist or Japanese calendar.
            get { return new GregorianCalendar(DateTime.Now); }
        }

        public long TimeInMillis
        {
            get { return new DateTimeOffset(Value, TimeZoneInfo.Local.GetUtcOffset(Value)).ToUnixTimeMilliseconds(); }
            set { Value = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime; }
        }

        public int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Year:
                    return Value.Year;
                case CalendarField.Month:
                    return Value.Month - 1;
                default:
                    return Value.Day;
            }
        }
    }

    public class GregorianCalendar : Calendar
    {
        internal GregorianCalendar(DateTime value)
        {
            Value = value;
        }

        public GregorianCalendar(int year, int month, int day, int hourOfDay = 0, int minute = 0)
        {
            Value = new DateTime(year, 1, 1).AddMonths(month).AddDays(day - 1).AddHours(hourOfDay).AddMinutes(minute);
        }
    }
}
