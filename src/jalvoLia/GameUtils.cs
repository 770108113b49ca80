using System;
using System.Globalization;

namespace jalvoLia
{
    /// <summary>
    /// Text of coin amounts in units (K, M, B, T) and of times.
    /// </summary>
    public static class GameUtils
    {
        /// <summary>
        /// Largest first; Number is the power of ten a unit stands for.
        /// </summary>
        private static readonly Unit[] UNITS = new Unit[]
        {
            new Unit { Number = 12, Name = "T" },
            new Unit { Number = 9, Name = "B" },
            new Unit { Number = 6, Name = "M" },
            new Unit { Number = 3, Name = "K" },
        };

        /// <summary>
        /// "1.5K" gives 1500; a plain number is read as it is.
        /// </summary>
        public static float UnitToFloat(string str)
        {
            foreach (var unit in UNITS)
            {
                if (str.EndsWith(unit.Name))
                {
                    decimal number = decimal.Parse(str.Substring(0, str.Length - unit.Name.Length), CultureInfo.InvariantCulture);
                    return (float)(number * Scale(unit));
                }
            }
            return float.Parse(str, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 1500 gives "1.5K", cut to two decimals (1999 gives "1.99K"); below 1000 the plain number.
        /// </summary>
        public static string FloatToUnit(float value)
        {
            foreach (var unit in UNITS)
            {
                decimal scale = Scale(unit);
                if ((decimal)value >= scale)
                {
                    var shown = new Unit { Number = unit.Number, Name = unit.Name };
                    shown.Value = (float)(Math.Floor((decimal)value / scale * 100) / 100);
                    return shown.ToString();
                }
            }
            return value.ToString();
        }

        public static string CoinParse(int value)
        {
            return FloatToUnit(value);
        }

        /// <summary>
        /// 125 gives "02:05"; no time left shows "00:00".
        /// </summary>
        public static string ParseSecondToMMSS(int seconds)
        {
            if (seconds < 0)
            {
                seconds = 0;
            }
            return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
        }

        private static decimal Scale(Unit unit)
        {
            return (decimal)Math.Pow(10, unit.Number);
        }
    }
}
