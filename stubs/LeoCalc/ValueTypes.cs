// Stand-in for the outside calculation library (LeoCalc): the date, time and angle value types,
// written from their callers in the program. Day numbers count days from 30/12/1899 (day 1 is a
// Sunday, so (day - 1) mod 7 gives the weekday from Sunday); their fraction is the time of day.
// The engine's day numbers are universal time (Astronomy.Days); NumToDateType and NumToTimeType
// read them as the local date and clock time of the active set's place.
using System;
using System.Globalization;

namespace LeoCalc
{
    /// <summary>A calendar date; text form "dd/MM/yyyy".</summary>
    public struct DtType
    {
        public int Day;
        public int Month;
        public int Year;

        public void StrToDtType(string text)
        {
            string[] parts = text.Trim().Split('/', '-', '.');
            Day = Convert.ToInt32(parts[0]);
            Month = Convert.ToInt32(parts[1]);
            Year = Convert.ToInt32(parts[2]);
        }

        public string DateToStr()
        {
            return string.Format("{0:D2}/{1:D2}/{2:D4}", Day, Month, Year);
        }

        public void NumToDateType(double dayNumber)
        {
            DateTime date = DateTime.FromOADate(Math.Floor(dayNumber + Panchang.Offset()));
            Day = date.Day;
            Month = date.Month;
            Year = date.Year;
        }
    }

    /// <summary>A time of day; text form "HH:mm:ss" (full) or "HH:mm".</summary>
    public struct TmType
    {
        public int Hour;
        public int Minute;
        public int Second;

        public void StrToTmType(string text)
        {
            string[] parts = text.Trim().Split(':', '.');
            Hour = Convert.ToInt32(parts[0]);
            Minute = parts.Length > 1 ? Convert.ToInt32(parts[1]) : 0;
            Second = parts.Length > 2 ? Convert.ToInt32(parts[2]) : 0;
        }

        public string TimeToStr()
        {
            return string.Format("{0:D2}:{1:D2}", Hour, Minute);
        }

        public string TimeToStrFull()
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", Hour, Minute, Second);
        }

        /// <summary>Reads the local clock time of a universal day number.</summary>
        public void NumToTimeType(double dayNumber)
        {
            SetTimeOfDay(dayNumber + Panchang.Offset());
        }

        private void SetTimeOfDay(double dayNumber)
        {
            int seconds = (int)Math.Round((dayNumber - Math.Floor(dayNumber)) * 86400d);
            if (seconds >= 86400) seconds = 86399;
            Hour = seconds / 3600;
            Minute = seconds / 60 % 60;
            Second = seconds % 60;
        }

        public void NumToTmType(double dayNumber)
        {
            NumToTimeType(dayNumber);
        }

        /// <summary>Local mean time of a (universal) day number at the active set's longitude.</summary>
        public void NumToLMT(double dayNumber)
        {
            double longitude = 0d;
            if (GlobalFunction.ActiveSet != null)
                longitude = GlobalFunction.ActiveSet.Longitude.ToDegrees();
            SetTimeOfDay(dayNumber + longitude / 360d);
        }

        public string TimeStr(double dayNumber)
        {
            NumToTimeType(dayNumber);
            return TimeToStr();
        }

        public string TimeStrFull(double dayNumber)
        {
            NumToTimeType(dayNumber);
            return TimeToStrFull();
        }
    }

    /// <summary>
    /// An angle in degrees, minutes and seconds with its direction letter (N, S, E or W): a latitude,
    /// a longitude or a zone meridian. Text forms "28:39:00:N" (full), "82:30E" (short).
    /// </summary>
    public struct LatLongType
    {
        public int Deg;
        public int Min;
        public int Sec;
        public char Direction;

        public void StrToLatLongType(string text)
        {
            string value = text.Trim().ToUpper(CultureInfo.InvariantCulture);
            Direction = value[value.Length - 1];
            string[] parts = value.Substring(0, value.Length - 1).Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            Deg = Convert.ToInt32(parts[0]);
            Min = parts.Length > 1 ? Convert.ToInt32(parts[1]) : 0;
            Sec = parts.Length > 2 ? Convert.ToInt32(parts[2]) : 0;
        }

        public string LatLongToStrFull()
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}:{3}", Deg, Min, Sec, Direction);
        }

        public string LatLongToStrShort()
        {
            return string.Format("{0:D2}:{1:D2}{2}", Deg, Min, Direction);
        }

        public string LatLongToStr1()
        {
            return string.Format("{0}{1}{2:D2}", Deg, Direction, Min);
        }

        /// <summary>Signed degrees: north and east positive.</summary>
        internal double ToDegrees()
        {
            double degrees = Deg + Min / 60d + Sec / 3600d;
            return Direction == 'S' || Direction == 'W' ? -degrees : degrees;
        }
    }
}
