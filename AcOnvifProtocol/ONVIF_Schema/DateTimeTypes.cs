using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:SetDateTimeType: how the device sets its clock.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum SetDateTimeType
    {
        Manual = 0,
        NTP = 1
    }

    /// <summary>
    /// tt:SystemDateTime, the device clock.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class SystemDateTime
    {
        /// <summary>Manual or NTP.</summary>
        public SetDateTimeType DateTimeType { get; set; }

        /// <summary>Daylight saving in effect.</summary>
        public bool DaylightSavings { get; set; }

        /// <summary>Time zone, or null.</summary>
        public TimeZone TimeZone { get; set; }

        /// <summary>Device time in UTC, or null.</summary>
        public OnvifDateTime UTCDateTime { get; set; }
    }

    /// <summary>
    /// tt:TimeZone (POSIX TZ string).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class TimeZone
    {
        /// <summary>POSIX time zone text.</summary>
        public string TZ { get; set; }
    }

    /// <summary>
    /// tt:DateTime. Named OnvifDateTime so that it never hides System.DateTime in code that
    /// imports this namespace.
    /// </summary>
    [XmlType("DateTime", Namespace = OnvifNamespace.Schema)]
    public class OnvifDateTime
    {
        /// <summary>Time of day.</summary>
        public Time Time { get; set; }

        /// <summary>Calendar date.</summary>
        public Date Date { get; set; }
    }

    /// <summary>
    /// tt:Date.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class Date
    {
        /// <summary>Year.</summary>
        public int Year { get; set; }

        /// <summary>Month 1-12.</summary>
        public int Month { get; set; }

        /// <summary>Day 1-31.</summary>
        public int Day { get; set; }
    }

    /// <summary>
    /// tt:Time.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class Time
    {
        /// <summary>Hour 0-23.</summary>
        public int Hour { get; set; }

        /// <summary>Minute 0-59.</summary>
        public int Minute { get; set; }

        /// <summary>Second 0-61.</summary>
        public int Second { get; set; }
    }
}
