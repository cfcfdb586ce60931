// Stand-in plumbing for a network camera's ONVIF services: XML namespaces and the helpers the camera
// stand-in uses to read SOAP requests and write replies.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif
{
    /// <summary>
    /// Namespaces of ONVIF, SOAP and WS-* and small readers for request elements. Request elements are
    /// matched by local name, so any prefix and namespace the client uses for parameters is accepted.
    /// </summary>
    internal static class OnvifXml
    {
        #region Namespaces
        internal static readonly XNamespace Soap12 = "http://www.w3.org/2003/05/soap-envelope";
        internal static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        internal static readonly XNamespace Tt = "http://www.onvif.org/ver10/schema";
        internal static readonly XNamespace Tds = "http://www.onvif.org/ver10/device/wsdl";
        internal static readonly XNamespace Trt = "http://www.onvif.org/ver10/media/wsdl";
        internal static readonly XNamespace Tptz = "http://www.onvif.org/ver20/ptz/wsdl";
        internal static readonly XNamespace Ter = "http://www.onvif.org/ver10/error";
        internal static readonly XNamespace Dn = "http://www.onvif.org/ver10/network/wsdl";
        internal static readonly XNamespace Wsa = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
        internal static readonly XNamespace Wsd = "http://schemas.xmlsoap.org/ws/2005/04/discovery";
        #endregion

        #region Reading
        /// <summary>First child element named <paramref name="localName"/>, or null.</summary>
        internal static XElement Child(XElement parent, string localName)
        {
            return parent == null ? null : parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        /// <summary>All child elements named <paramref name="localName"/>.</summary>
        internal static List<XElement> Children(XElement parent, string localName)
        {
            return parent == null ? new List<XElement>() : parent.Elements().Where(e => e.Name.LocalName == localName).ToList();
        }

        /// <summary>Trimmed text of a child element, or null when it is missing.</summary>
        internal static string Text(XElement parent, string localName)
        {
            XElement child = Child(parent, localName);
            return child == null ? null : child.Value.Trim();
        }

        /// <summary>A required child element; missing gives a ter:InvalidArgVal fault.</summary>
        internal static XElement Required(XElement parent, string localName)
        {
            XElement child = Child(parent, localName);
            if (child == null)
            {
                throw SoapFault.Sender("InvalidArgVal", "Missing argument " + localName + ".");
            }
            return child;
        }

        /// <summary>A required text value.</summary>
        internal static string RequiredText(XElement parent, string localName)
        {
            return Required(parent, localName).Value.Trim();
        }

        /// <summary>An xs:int child; <paramref name="fallback"/> when missing; a bad number faults.</summary>
        internal static int Int(XElement parent, string localName, int fallback)
        {
            string text = Text(parent, localName);
            if (text == null)
            {
                return fallback;
            }
            int value;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw SoapFault.Sender("InvalidArgVal", localName + " is not an integer: " + text);
            }
            return value;
        }

        /// <summary>An xs:float child; <paramref name="fallback"/> when missing; a bad number faults.</summary>
        internal static float Float(XElement parent, string localName, float fallback)
        {
            string text = Text(parent, localName);
            if (text == null)
            {
                return fallback;
            }
            float value;
            if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw SoapFault.Sender("InvalidArgVal", localName + " is not a number: " + text);
            }
            return value;
        }

        /// <summary>An xs:boolean child; <paramref name="fallback"/> when missing; a bad value faults.</summary>
        internal static bool Bool(XElement parent, string localName, bool fallback)
        {
            string text = Text(parent, localName);
            if (text == null)
            {
                return fallback;
            }
            if (text == "true" || text == "1")
            {
                return true;
            }
            if (text == "false" || text == "0")
            {
                return false;
            }
            throw SoapFault.Sender("InvalidArgVal", localName + " is not a boolean: " + text);
        }
        #endregion

        #region Writing
        /// <summary>An xs:boolean text.</summary>
        internal static string ToXml(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>An xs:int text.</summary>
        internal static string ToXml(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>An xs:float text.</summary>
        internal static string ToXml(float value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>A tt element.</summary>
        internal static XElement TtElement(string localName, params object[] content)
        {
            return new XElement(Tt + localName, content);
        }

        /// <summary>A tt:IntRange-shaped element.</summary>
        internal static XElement Range(XNamespace ns, string localName, int min, int max)
        {
            return new XElement(ns + localName, new XElement(Tt + "Min", ToXml(min)), new XElement(Tt + "Max", ToXml(max)));
        }

        /// <summary>A tt:DateTime-shaped element (Time before Date, as the schema orders them).</summary>
        internal static XElement DateTimeElement(XNamespace ns, string localName, DateTime value)
        {
            return new XElement(ns + localName,
                TtElement("Time", TtElement("Hour", ToXml(value.Hour)), TtElement("Minute", ToXml(value.Minute)), TtElement("Second", ToXml(value.Second))),
                TtElement("Date", TtElement("Year", ToXml(value.Year)), TtElement("Month", ToXml(value.Month)), TtElement("Day", ToXml(value.Day))));
        }
        #endregion
    }
}
