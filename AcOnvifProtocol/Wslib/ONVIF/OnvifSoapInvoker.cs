/*
 * Sends one ONVIF operation and returns the element the device replies with. The request is a SOAP
 * 1.2 envelope whose header holds the binding's UsernameToken, when one applies, and whose body
 * holds the operation element with its serialized parameters. It is posted with HttpWebRequest,
 * answering HTTP digest challenges when the binding has digest credentials. The reply's first Body
 * child is returned, a SOAP fault is thrown as a FaultException and transport errors are mapped to
 * WCF exception types. Callers pass the returned element to Read or ReadArray, which share a
 * static serializer cache with the request writer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.CustomChannel.WS_Security;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.Spec.HTTPDigest;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF
{
    /// <summary>
    /// Sends one ONVIF operation as a SOAP 1.2 request to a service address and returns the
    /// response element of the reply body. A SOAP fault becomes a <see cref="FaultException"/>,
    /// a refused login (HTTP 401/403 without fault) a <see cref="MessageSecurityException"/>,
    /// other transport failures the matching <see cref="CommunicationException"/> or a
    /// <see cref="TimeoutException"/>, as a WCF client reports them.
    /// </summary>
    internal sealed class OnvifSoapInvoker
    {
        #region Fields
        /// <summary>
        /// XmlSerializer instances built with a root override are not cached by the framework,
        /// so they are kept here, one per type, element name and namespace.
        /// </summary>
        private static readonly ConcurrentDictionary<string, XmlSerializer> _serializers = new ConcurrentDictionary<string, XmlSerializer>();

        /// <summary>
        /// Only the Uri of the EndpointAddress is kept; a Binding that is not an ONVIFBinding gets
        /// neither a security header nor digest credentials.
        /// </summary>
        private readonly Binding _binding;
        private readonly Uri _address;
        private readonly string _serviceNamespace;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an invoker for a service namespace at an address.
        /// </summary>
        internal OnvifSoapInvoker(Binding binding, EndpointAddress remoteAddress, string serviceNamespace)
        {
            if (binding == null)
            {
                throw new ArgumentNullException(nameof(binding));
            }
            if (remoteAddress == null)
            {
                throw new ArgumentNullException(nameof(remoteAddress));
            }
            _binding = binding;
            _address = remoteAddress.Uri;
            _serviceNamespace = serviceNamespace;
        }
        #endregion

        #region Invoke
        /// <summary>
        /// Sends operation <paramref name="operation"/> with its parameters and returns the
        /// response element (e.g. GetProfilesResponse).
        /// </summary>
        internal XmlElement Invoke(string operation, params OnvifParameter[] parameters)
        {
            string action = _serviceNamespace + "/" + operation;
            // The envelope is built for each call, so every request gets a fresh nonce and Created
            // time in its UsernameToken.
            byte[] body = BuildEnvelope(operation, parameters);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_address);
            request.Method = "POST";
            request.ContentType = "application/soap+xml; charset=utf-8; action=\"" + action + "\"";
            // Timeout bounds the connection and the wait for the response, so open and send times
            // are added: 1 min + 1 min gives 120000 ms. ReadWriteTimeout bounds each stream read
            // and write.
            request.Timeout = ToMilliseconds(_binding.OpenTimeout + _binding.SendTimeout);
            request.ReadWriteTimeout = ToMilliseconds(_binding.ReceiveTimeout);

            ONVIFBinding onvifBinding = _binding as ONVIFBinding;
            HTTPDigestRequest digest = onvifBinding != null ? onvifBinding.GetDigestRequest() : null;
            if (digest != null)
            {
                CredentialCache credentials = new CredentialCache();
                // The credential is registered for this exact address and the Digest scheme only;
                // a null password is sent as an empty one.
                credentials.Add(_address, "Digest", new NetworkCredential(digest.Username, digest.Password ?? ""));
                request.Credentials = credentials;
                request.PreAuthenticate = digest.UseBeforeResponse;
            }

            try
            {
                // ContentLength must be set before GetRequestStream. Both calls sit inside the
                // try, so a failed connection is translated like any other WebException.
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(body, 0, body.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Result may be the Body element itself when the Body has no child element.
                    // ThrowIfFault ignores it in that case, and it is returned as is.
                    XmlElement result = ReadBodyElement(response);
                    if (result == null)
                    {
                        throw new ProtocolException("The reply to " + operation + " from " + _address + " has no SOAP body.");
                    }
                    // A fault that arrives with HTTP 200 is still thrown here; faults sent with an
                    // error status are handled in TranslateWebException.
                    ThrowIfFault(result, action);
                    return result;
                }
            }
            catch (WebException ex)
            {
                // HttpWebRequest throws a WebException for 4xx and 5xx statuses, so most SOAP
                // faults reach the caller through this path.
                throw TranslateWebException(ex, operation, action);
            }
            catch (XmlException ex)
            {
                throw new ProtocolException("The reply to " + operation + " from " + _address + " is not valid XML: " + ex.Message, ex);
            }
        }
        #endregion

        #region Reading replies
        /// <summary>
        /// The first child element named <paramref name="name"/> of the response, read as
        /// <typeparamref name="T"/>; default when it is missing.
        /// </summary>
        internal static T Read<T>(XmlElement response, string name)
        {
            // Only the first match is read; later elements with the same name are ignored.
            foreach (XmlElement child in ChildElements(response, name))
            {
                return Deserialize<T>(child);
            }
            return default(T);
        }

        /// <summary>
        /// Every child element named <paramref name="name"/> of the response, read as
        /// <typeparamref name="T"/>; null when there is none, as XmlSerializer leaves an absent
        /// list in a WCF reply.
        /// </summary>
        internal static T[] ReadArray<T>(XmlElement response, string name)
        {
            List<T> items = new List<T>();
            foreach (XmlElement child in ChildElements(response, name))
            {
                items.Add(Deserialize<T>(child));
            }
            // With no match the result is null rather than empty, e.g. GetNodes with no PTZNode
            // children, so callers must check for null.
            return items.Count == 0 ? null : items.ToArray();
        }

        /// <summary>
        /// Matches on local name only, ignoring namespace, and looks at direct children only.
        /// </summary>
        private static IEnumerable<XmlElement> ChildElements(XmlElement parent, string localName)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.LocalName == localName)
                {
                    yield return element;
                }
            }
        }

        private static T Deserialize<T>(XmlElement element)
        {
            // The serializer's root is set to the element's own name and namespace, so the element
            // can be read as T whichever namespace the reply uses for it.
            XmlSerializer serializer = GetSerializer(typeof(T), element.LocalName, element.NamespaceURI);
            using (XmlNodeReader reader = new XmlNodeReader(element))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        private static XmlElement ReadBodyElement(HttpWebResponse response)
        {
            XmlDocument document = new XmlDocument();
            // DTDs are refused and no resolver is set, so a reply with a DTD fails with an
            // XmlException and nothing external is loaded.
            document.XmlResolver = null;
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (Stream stream = response.GetResponseStream())
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                document.Load(reader);
            }

            XmlElement envelope = document.DocumentElement;
            // The Envelope namespace is not checked, so SOAP 1.1 and 1.2 replies are both read; a
            // null return makes Invoke throw ProtocolException.
            if (envelope == null || envelope.LocalName != "Envelope")
            {
                return null;
            }
            foreach (XmlNode node in envelope.ChildNodes)
            {
                XmlElement body = node as XmlElement;
                if (body != null && body.LocalName == "Body")
                {
                    foreach (XmlNode content in body.ChildNodes)
                    {
                        if (content is XmlElement)
                        {
                            return (XmlElement)content;
                        }
                    }
                    // An empty Body is returned itself, so "no body" and "empty body" stay
                    // distinct for Invoke.
                    return body;
                }
            }
            return null;
        }
        #endregion

        #region Faults and errors
        private static void ThrowIfFault(XmlElement element, string action)
        {
            // Only a Fault in one of the two envelope namespaces counts; any other element returns
            // without throwing.
            if (element.LocalName != "Fault" || (element.NamespaceURI != OnvifNamespace.Soap12 && element.NamespaceURI != OnvifNamespace.Soap11))
            {
                return;
            }

            string reason = null;
            FaultCode code = null;
            if (element.NamespaceURI == OnvifNamespace.Soap12)
            {
                // SOAP 1.2: Code/Value with nested Subcodes, and the first Reason/Text only,
                // whatever its language.
                XmlElement codeElement = FirstChild(element, "Code");
                code = ReadFaultCode(codeElement);
                XmlElement reasonElement = FirstChild(element, "Reason");
                XmlElement text = reasonElement != null ? FirstChild(reasonElement, "Text") : null;
                reason = text != null ? text.InnerText : null;
            }
            else
            {
                // SOAP 1.1: faultcode holds a qualified name with no subcodes, and faultstring
                // holds the reason.
                XmlElement codeElement = FirstChild(element, "faultcode");
                code = codeElement != null ? MakeFaultCode(codeElement, codeElement.InnerText, null) : null;
                XmlElement text = FirstChild(element, "faultstring");
                reason = text != null ? text.InnerText : null;
            }

            if (string.IsNullOrEmpty(reason))
            {
                // With no readable reason, all text of the Fault element is used so the message is
                // not empty.
                reason = element.InnerText;
            }
            // A fault with no readable code gets "Receiver" as its code.
            throw new FaultException(new FaultReason(reason), code ?? new FaultCode("Receiver"), action);
        }

        /// <summary>
        /// Reads a SOAP 1.2 Code element with its nested Subcodes.
        /// </summary>
        private static FaultCode ReadFaultCode(XmlElement codeElement)
        {
            if (codeElement == null)
            {
                return null;
            }
            XmlElement value = FirstChild(codeElement, "Value");
            XmlElement subcodeElement = FirstChild(codeElement, "Subcode");
            // Recursion builds the innermost code first: Value s:Sender with Subcode Value
            // ter:NotAuthorized gives Sender in the s namespace with subcode NotAuthorized in the
            // ter namespace. With no Value, the subcode takes its place.
            FaultCode subcode = ReadFaultCode(subcodeElement);
            return value != null ? MakeFaultCode(value, value.InnerText, subcode) : subcode;
        }

        private static FaultCode MakeFaultCode(XmlElement context, string qualifiedName, FaultCode subcode)
        {
            string text = (qualifiedName ?? "").Trim();
            string prefix = "";
            string local = text;
            int colon = text.IndexOf(':');
            if (colon >= 0)
            {
                prefix = text.Substring(0, colon);
                local = text.Substring(colon + 1);
            }
            // The prefix is resolved in the scope of the Value element; text with no prefix maps
            // to the default namespace in scope, or to "" when none is declared.
            string ns = context.GetNamespaceOfPrefix(prefix) ?? "";
            if (local.Length == 0)
            {
                local = "Receiver";
            }
            return new FaultCode(local, ns, subcode);
        }

        private static XmlElement FirstChild(XmlElement parent, string localName)
        {
            foreach (XmlElement child in ChildElements(parent, localName))
            {
                return child;
            }
            return null;
        }

        /// <summary>
        /// Turns a transport failure into the exception a WCF client throws for it. A fault in
        /// the error reply wins over the HTTP status.
        /// </summary>
        private Exception TranslateWebException(WebException ex, string operation, string action)
        {
            // Response is null for timeouts, refused connections and name failures; these fall
            // through to the status switch.
            HttpWebResponse response = ex.Response as HttpWebResponse;
            if (response != null)
            {
                // The error response is disposed here because Invoke's using block never received
                // it.
                using (response)
                {
                    XmlElement element = null;
                    try
                    {
                        // Error replies are often HTML or empty; any read error just leaves
                        // element null.
                        element = ReadBodyElement(response);
                    }
                    catch (Exception)
                    {
                        // The error reply carries no readable SOAP envelope; the status decides.
                    }
                    if (element != null)
                    {
                        try
                        {
                            // ThrowIfFault serves as a test: its exception is returned rather than
                            // thrown, so Invoke throws it once.
                            ThrowIfFault(element, action);
                        }
                        catch (FaultException fault)
                        {
                            return fault;
                        }
                    }

                    int status = (int)response.StatusCode;
                    // 401 and 403 with no fault mean the login was refused; any other status, e.g.
                    // 404 or a 500 without a fault, becomes ProtocolException.
                    if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                    {
                        return new MessageSecurityException("The HTTP request to " + _address + " (" + operation + ") was refused: (" + status + ") " + response.StatusDescription + ".", ex);
                    }
                    return new ProtocolException("The remote server returned an unexpected response to " + operation + ": (" + status + ") " + response.StatusDescription + ".", ex);
                }
            }

            switch (ex.Status)
            {
                case WebExceptionStatus.Timeout:
                    return new TimeoutException("The request " + operation + " to " + _address + " timed out.", ex);
                case WebExceptionStatus.ConnectFailure:
                case WebExceptionStatus.NameResolutionFailure:
                    return new EndpointNotFoundException("No ONVIF service could be reached at " + _address + ".", ex);
                default:
                    return new CommunicationException(ex.Message, ex);
            }
        }
        #endregion

        #region Writing requests
        private byte[] BuildEnvelope(string operation, OnvifParameter[] parameters)
        {
            // UTF-8 without a byte order mark, matching the charset in the Content-Type.
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("s", "Envelope", OnvifNamespace.Soap12);
                    // The tt prefix is declared once on the Envelope so parameters serialized with
                    // it share that declaration.
                    writer.WriteAttributeString("xmlns", "tt", null, OnvifNamespace.Schema);

                    // The Header is written even when empty.
                    writer.WriteStartElement("s", "Header", OnvifNamespace.Soap12);
                    ONVIFBinding onvifBinding = _binding as ONVIFBinding;
                    WSUsernameToken token = onvifBinding != null ? onvifBinding.GetUsernameToken() : null;
                    if (token != null)
                    {
                        token.WriteSecurityHeader(writer);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("s", "Body", OnvifNamespace.Soap12);
                    writer.WriteStartElement("m", operation, _serviceNamespace);
                    foreach (OnvifParameter parameter in parameters)
                    {
                        WriteParameter(writer, parameter);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                // ToArray runs after the writer is disposed, so all buffered output has reached
                // the stream.
                return stream.ToArray();
            }
        }

        private void WriteParameter(XmlWriter writer, OnvifParameter parameter)
        {
            if (parameter.Value == null)
            {
                return;
            }
            // An array becomes repeated elements with the same name, one per non-null item; an
            // empty array writes nothing.
            Array array = parameter.Value as Array;
            if (array != null)
            {
                foreach (object item in array)
                {
                    if (item != null)
                    {
                        WriteValue(writer, parameter.Name, item);
                    }
                }
                return;
            }
            WriteValue(writer, parameter.Name, parameter.Value);
        }

        private void WriteValue(XmlWriter writer, string name, object value)
        {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("tt", OnvifNamespace.Schema);
            // The element takes the parameter name in the service namespace, while the content
            // types carry the tt namespace from their XmlType.
            GetSerializer(value.GetType(), name, _serviceNamespace).Serialize(writer, value, namespaces);
        }

        private static XmlSerializer GetSerializer(Type type, string elementName, string elementNamespace)
        {
            string key = type.FullName + "|" + elementNamespace + "|" + elementName;
            // Under contention the factory may run more than once, but only one serializer is
            // stored per key.
            return _serializers.GetOrAdd(key, k => new XmlSerializer(type, new XmlRootAttribute(elementName) { Namespace = elementNamespace }));
        }

        private static int ToMilliseconds(TimeSpan span)
        {
            double ms = span.TotalMilliseconds;
            // Zero, negative or too-large spans become Infinite (-1): TimeSpan.MaxValue gives no
            // limit, while 90 s gives 90000.
            if (ms <= 0 || ms >= int.MaxValue)
            {
                return System.Threading.Timeout.Infinite;
            }
            return (int)ms;
        }
        #endregion
    }
}
