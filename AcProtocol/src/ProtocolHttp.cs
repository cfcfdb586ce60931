/*
 * Sends one HTTP or HTTPS request per call to a device or server and returns a Response object
 * instead of throwing. The constructors fix the host, port, scheme and credentials, and TimeoutMs
 * can be changed before each call. Get and Post both go through Send, which builds the URL with
 * MakeUrl, writes the body in blocks while reporting progress, and fills the Response through
 * ReadResponse. The certificate check runs in the TLS callback and reads the two static flags set
 * by SetCertValidOption, so those flags are shared by every instance.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 装置へのHTTP(S)要求。
    /// A request goes to {http|https}://{address}:{port}{path} with the device's user and password
    /// (Basic or Digest, as the device asks). HTTPS certificates are checked as set by
    /// <see cref="SetCertValidOption"/>; the expiry of the certificate the device presented is
    /// returned with each response.
    /// </summary>
    public class ProtocolHttp
    {
        #region 内部クラス

        /// <summary>
        /// 応答
        /// </summary>
        public class Response
        {
            /// <summary>HTTPステータス（応答なしは 0）</summary>
            public int StatusCode { get; set; }

            /// <summary>応答本文</summary>
            public byte[] Body { get; set; } = new byte[0];

            /// <summary>応答の Content-Type</summary>
            public string ContentType { get; set; } = string.Empty;

            /// <summary>タイムアウトした</summary>
            public bool TimedOut { get; set; }

            /// <summary>接続できなかった・送受信に失敗した</summary>
            public bool ConnectFailed { get; set; }

            /// <summary>証明書の検証で拒否した</summary>
            public bool CertificateRejected { get; set; }

            /// <summary>装置の証明書の有効期限（HTTPSでない場合は MinValue）</summary>
            public DateTime CertExpiration { get; set; } = DateTime.MinValue;

            /// <summary>本文を文字列（UTF-8）で返す</summary>
            public string Text
            {
                // A null Body gives an empty string; otherwise the bytes are decoded as UTF-8
                // whatever ContentType says.
                get { return Body == null ? string.Empty : Encoding.UTF8.GetString(Body); }
            }

            /// <summary>2xx の応答か</summary>
            public bool IsOk
            {
                // Only 200 to 299 count as success, so the 0 left by a timeout or connection
                // failure is never OK, and neither is a 3xx status.
                get { return StatusCode >= 200 && StatusCode < 300; }
            }
        }

        #endregion

        #region フィールド

        /// <summary>証明書を検証する</summary>
        private static bool _certificateValid;

        /// <summary>証明書の有効期間を検証する</summary>
        private static bool _certificateValidTime;

        /// <summary>URLのホスト部</summary>
        private readonly string _host;

        /// <summary>ポート番号</summary>
        private readonly int _port;

        /// <summary>ユーザー名</summary>
        private readonly string _user;

        /// <summary>パスワード</summary>
        private readonly string _password;

        #endregion

        #region 静的設定

        /// <summary>
        /// HTTPS証明書の検証方法を設定する（以後の要求に適用）
        /// </summary>
        /// <param name="certificateValid">証明書を検証する（false はどの証明書も受け入れる）</param>
        /// <param name="certificateValidTime">証明書の有効期間を検証する</param>
        public static void SetCertValidOption(bool certificateValid, bool certificateValidTime)
        {
            // The callback reads these static fields at handshake time, so a change affects every
            // instance's later requests, including instances that already exist.
            _certificateValid = certificateValid;
            _certificateValidTime = certificateValidTime;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 要求先を指定して作成する
        /// </summary>
        /// <param name="address">装置のアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="https">HTTPSを使う</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="password">パスワード</param>
        public ProtocolHttp(IPAddress address, int port, bool https, string user, string password)
        {
            // A null address leaves the host empty rather than throwing here.
            _host = address == null ? string.Empty : address.ToString();
            if (address != null && address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                _host = "[" + _host + "]";
            }
            _port = port;
            Https = https;
            _user = user ?? string.Empty;
            _password = password ?? string.Empty;
            // The default of 10 s is applied in Send to both the response wait and each stream
            // read or write.
            TimeoutMs = 10000;
        }

        /// <summary>
        /// URL（スキーム・ホスト名・ポート）で要求先を指定して作成する（サーバー宛て）
        /// </summary>
        /// <param name="baseUri">要求先（パスは使わない）</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="password">パスワード</param>
        public ProtocolHttp(Uri baseUri, string user, string password)
        {
            _host = baseUri.Host;
            // Uri.Port gives the scheme's default port (80 or 443) when the URI has none; the path
            // of baseUri is ignored.
            _port = baseUri.Port;
            // Only the exact "https" scheme selects HTTPS; any other scheme is sent as plain HTTP.
            Https = baseUri.Scheme == Uri.UriSchemeHttps;
            _user = user ?? string.Empty;
            _password = password ?? string.Empty;
            TimeoutMs = 10000;
        }

        #endregion

        #region プロパティ

        /// <summary>HTTPSを使う</summary>
        public bool Https { get; private set; }

        /// <summary>タイムアウト[ms]</summary>
        public int TimeoutMs { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 要求先のURLを作る
        /// </summary>
        /// <param name="pathAndQuery">"/" で始まるパスとクエリ</param>
        private string MakeUrl(string pathAndQuery)
        {
            // A missing leading slash is added, e.g. "status" becomes "/status", and null or empty
            // becomes "/".
            if (string.IsNullOrEmpty(pathAndQuery) || pathAndQuery[0] != '/')
            {
                pathAndQuery = "/" + pathAndQuery;
            }
            return string.Format("{0}://{1}:{2}{3}", Https ? "https" : "http", _host, _port, pathAndQuery);
        }

        /// <summary>
        /// GET要求
        /// </summary>
        /// <param name="pathAndQuery">"/" で始まるパスとクエリ</param>
        public Response Get(string pathAndQuery)
        {
            return Send("GET", pathAndQuery, null, null, null);
        }

        /// <summary>
        /// POST要求
        /// </summary>
        /// <param name="pathAndQuery">"/" で始まるパスとクエリ</param>
        /// <param name="contentType">本文の Content-Type</param>
        /// <param name="body">本文</param>
        /// <param name="progress">送信済み割合[%]の通知（null可）</param>
        public Response Post(string pathAndQuery, string contentType, byte[] body, Action<int> progress)
        {
            // A null body becomes an empty array so the POST still takes the body branch and sends
            // Content-Length 0; Get passes null, so no request stream is opened.
            return Send("POST", pathAndQuery, contentType, body ?? new byte[0], progress);
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 要求を送って応答を受け取る
        /// </summary>
        private Response Send(string method, string pathAndQuery, string contentType, byte[] body, Action<int> progress)
        {
            Response res = new Response();
            HttpWebRequest req;
            try
            {
                // A URL that cannot be parsed is reported as ConnectFailed and nothing is sent.
                req = (HttpWebRequest)WebRequest.Create(MakeUrl(pathAndQuery));
            }
            catch (UriFormatException)
            {
                res.ConnectFailed = true;
                return res;
            }
            req.Method = method;
            req.Timeout = TimeoutMs;
            req.ReadWriteTimeout = TimeoutMs;
            // Each request uses a new connection, goes direct without a proxy, and does not follow
            // redirects, so a 3xx status reaches the caller as it is.
            req.KeepAlive = false;
            req.Proxy = null;
            req.AllowAutoRedirect = false;
            if (!string.IsNullOrEmpty(_user))
            {
                // Credentials are attached only when a user name is given, and NetworkCredential
                // lets the handler answer a Basic or Digest challenge.
                req.Credentials = new NetworkCredential(_user, _password);
            }
            // The callback captures this call's res, so the expiry and the rejection flag land in
            // the Response being returned; it runs only during an HTTPS handshake.
            req.ServerCertificateValidationCallback = (sender, cert, chain, errors) =>
            {
                if (cert != null)
                {
                    // The expiry is recorded before the decision, so it is available even when the
                    // certificate is then rejected.
                    res.CertExpiration = new X509Certificate2(cert).NotAfter;
                }
                bool ok = IsCertificateAccepted(cert, chain, errors);
                // A rejection makes the handshake fail, which surfaces as a WebException with no
                // response, so ConnectFailed is also set.
                res.CertificateRejected = !ok;
                return ok;
            };

            try
            {
                if (body != null)
                {
                    req.ContentType = contentType;
                    // ContentLength must be set before GetRequestStream is called.
                    req.ContentLength = body.Length;
                    using (Stream s = req.GetRequestStream())
                    {
                        const int block = 64 * 1024;
                        int lastPercent = -1;
                        for (int pos = 0; pos < body.Length; pos += block)
                        {
                            s.Write(body, pos, Math.Min(block, body.Length - pos));
                            // Percent is computed from the bytes sent so far. E.g. for 204800
                            // bytes in 65536-byte blocks the values are 32, 64, 96 and 100. The
                            // long cast keeps pos * 100 from overflowing for bodies over about 21
                            // MB. An empty body skips the loop, so there is no division by zero
                            // and no progress call.
                            int percent = (int)((long)Math.Min(pos + block, body.Length) * 100 / body.Length);
                            // Only a changed percentage is reported, so small bodies report 100
                            // once.
                            if (progress != null && percent != lastPercent)
                            {
                                lastPercent = percent;
                                progress(percent);
                            }
                        }
                    }
                }
                using (HttpWebResponse wres = (HttpWebResponse)req.GetResponse())
                {
                    ReadResponse(wres, res);
                }
            }
            catch (WebException ex)
            {
                // An HTTP error status arrives as a WebException that carries the response. It is
                // read like any other, so StatusCode and Body are filled and IsOk is false.
                HttpWebResponse wres = ex.Response as HttpWebResponse;
                if (wres != null)
                {
                    using (wres)
                    {
                        ReadResponse(wres, res);
                    }
                }
                else if (ex.Status == WebExceptionStatus.Timeout)
                {
                    // A timeout is flagged apart from other failures so callers can tell them
                    // apart.
                    res.TimedOut = true;
                }
                else
                {
                    // Any other failure without a response, such as a refused connection or a
                    // failed TLS handshake, counts as a connection failure.
                    res.ConnectFailed = true;
                }
            }
            catch (IOException)
            {
                res.ConnectFailed = true;
            }
            catch (ProtocolViolationException)
            {
                res.ConnectFailed = true;
            }
            return res;
        }

        /// <summary>
        /// 応答を読む
        /// </summary>
        private static void ReadResponse(HttpWebResponse wres, Response res)
        {
            res.StatusCode = (int)wres.StatusCode;
            res.ContentType = wres.ContentType ?? string.Empty;
            using (Stream s = wres.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                if (s != null)
                {
                    // A null stream leaves Body as an empty array rather than null.
                    s.CopyTo(ms);
                }
                res.Body = ms.ToArray();
            }
        }

        /// <summary>
        /// 設定に従って証明書を受け入れるか判定する
        /// </summary>
        private static bool IsCertificateAccepted(X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
        {
            // With validation off, every certificate is accepted, whatever the policy errors.
            if (!_certificateValid)
            {
                return true;
            }
            if (errors == SslPolicyErrors.None)
            {
                return true;
            }
            // A name mismatch or a missing certificate is always rejected, and with the period
            // check on, any chain error is rejected too.
            if (errors != SslPolicyErrors.RemoteCertificateChainErrors || chain == null || _certificateValidTime)
            {
                return false;
            }
            // Without the validity-period check, a chain whose only fault is the period passes.
            foreach (X509ChainStatus status in chain.ChainStatus)
            {
                // E.g. an expired certificate from a trusted CA reports only NotTimeValid and
                // passes, but if the chain also has an untrusted root it is rejected.
                if (status.Status != X509ChainStatusFlags.NotTimeValid && status.Status != X509ChainStatusFlags.NoError)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
