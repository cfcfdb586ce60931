namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 日時情報。
    /// A summer-time start or end (month, week, weekday, hour, AM/PM), each a dropdown value.
    /// </summary>
    public class DayTimeInfo
    {
        #region プロパティ

        /// <summary>Month.</summary>
        public int Month { get; set; }

        /// <summary>Week of the month.</summary>
        public int Week { get; set; }

        /// <summary>Day of the week.</summary>
        public int Weekday { get; set; }

        /// <summary>Hour.</summary>
        public int Hour { get; set; }

        /// <summary>AM or PM.</summary>
        public int AmPm { get; set; }

        #endregion

        #region メソッド

        /// <summary>Copy of the date and time.</summary>
        public DayTimeInfo Clone()
        {
            return (DayTimeInfo)MemberwiseClone();
        }

        /// <summary>Equal when every field is equal.</summary>
        public override bool Equals(object obj)
        {
            DayTimeInfo other = obj as DayTimeInfo;
            return other != null && Month == other.Month && Week == other.Week && Weekday == other.Weekday
                && Hour == other.Hour && AmPm == other.AmPm;
        }

        /// <summary>Hash of the fields.</summary>
        public override int GetHashCode()
        {
            return ((((Month * 31) + Week) * 31 + Weekday) * 31 + Hour) * 31 + AmPm;
        }

        #endregion
    }
}
