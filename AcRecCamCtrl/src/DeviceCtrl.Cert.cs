/*
 * Drives certificate work on a device through its certificate and https CGI endpoints, with each
 * public method getting a ProtocolHttp from MakeHttp and sending its own requests. Most operations
 * come in pairs: a Create or Install call only starts the work and reports whether the request was
 * accepted, and a matching Confirmation call asks the status endpoint for the same type and is
 * true only once the device reports "complete". The caller therefore polls the confirmation after
 * the start call, and the type string both calls use must match. In the CSR flow the form fields
 * are posted first and the finished CSR is then downloaded into a file named after the MAC.
 * CertificateMngConfirm reads the device's key=value certificate report into a DevSettingData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 証明書（HTTPS・CA・IEEE802.1X）の操作
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>HTTPS用の秘密鍵と自己署名証明書の作成（POST）</summary>
        internal const string CGI_CERT_CREATE_KEY = "/cgi-bin/certificate?mode=create_key";

        /// <summary>CSR（証明書署名要求）の作成（POST フォーム: common_name, country, state, locality, organization, organization_unit）</summary>
        internal const string CGI_CERT_CREATE_CSR = "/cgi-bin/certificate?mode=create_csr";

        /// <summary>CSRの取得（本文がCSR）</summary>
        internal const string CGI_CERT_GET_CSR = "/cgi-bin/certificate?mode=get&type=csr";

        /// <summary>処理状態の確認（"status=complete|processing|error"）。type を続ける</summary>
        internal const string CGI_CERT_STATUS = "/cgi-bin/certificate?mode=status&type=";

        /// <summary>証明書のインストール（POST 本文がファイル）。type を続ける</summary>
        internal const string CGI_CERT_INSTALL = "/cgi-bin/certificate?mode=install&type=";

        /// <summary>IEEE802.1X用CA証明書のインストール</summary>
        internal const string CGI_CERT_INSTALL_IEEE802_CA = CGI_CERT_INSTALL + CERT_TYPE_IEEE802_CA;

        /// <summary>CA証明書の削除</summary>
        internal const string CGI_CERT_DELETE_CA = "/cgi-bin/certificate?mode=delete&type=ca";

        /// <summary>証明書情報（"key=value" 行）</summary>
        internal const string CGI_CERT_INFO = "/cgi-bin/certificate?mode=info";

        /// <summary>HTTPS接続の設定（live, cert_type, https_port を続ける）</summary>
        internal const string CGI_HTTPS_SET = "/cgi-bin/https?mode=set";

        /// <summary>種類：秘密鍵・自己署名証明書</summary>
        private const string CERT_TYPE_KEY = "key";
        /// <summary>種類：CSR</summary>
        private const string CERT_TYPE_CSR = "csr";
        /// <summary>種類：CA証明書（HTTPS）</summary>
        private const string CERT_TYPE_CA = "ca";
        /// <summary>種類：IEEE802.1X用CA証明書</summary>
        private const string CERT_TYPE_IEEE802_CA = "ieee802_ca";
        /// <summary>種類：IEEE802.1X用クライアント証明書</summary>
        private const string CERT_TYPE_IEEE802_CLIENT = "ieee802_client";
        /// <summary>種類：IEEE802.1X用秘密鍵（multipart: file, password）</summary>
        private const string CERT_TYPE_IEEE802_KEY = "ieee802_key";

        #endregion

        #region HTTPS（自己署名・CSR・CA証明書）

        /// <summary>
        /// HTTPS用の秘密鍵と自己署名証明書を作成させる
        /// </summary>
        public static bool CreateHttpsCrtKeyByHttps(IPAddress ip, int port, string user, string pass, bool https)
        {
            // The body is empty and only IsOk is returned, so true means the request was accepted;
            // key creation may still be running and is checked with ConfirmationCrtKeyByHttps.
            return MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS).Post(CGI_CERT_CREATE_KEY, FORM_CONTENT_TYPE, new byte[0], null).IsOk;
        }

        /// <summary>
        /// 秘密鍵と自己署名証明書の作成完了を確認する
        /// </summary>
        public static bool ConfirmationCrtKeyByHttps(IPAddress ip, int port, string user, string pass, bool https)
        {
            // Queries the status for type "key"; "processing" and "error" both give false, so a
            // caller polling this cannot tell a failed creation from one still running.
            return IsCertComplete(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CERT_TYPE_KEY);
        }

        /// <summary>
        /// CSRを作成させる
        /// </summary>
        /// <param name="postValue">"&amp;common_name=..&amp;country=..&amp;..." のフォーム値（値は入力のまま。ここでエンコードする）</param>
        public static bool CreateCaProcessByHttps(IPAddress ip, int port, string user, string pass, bool https, string postValue)
        {
            // Built as one flat list that alternates name and value, the layout handed to
            // FormBody.
            List<string> keyValues = new List<string>();
            // RemoveEmptyEntries drops the empty piece before the leading '&' of
            // "&common_name=..." and any doubled separators; a null postValue yields an empty
            // form.
            foreach (string field in (postValue ?? string.Empty).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first '=' separates name from value, so "organization=A=B" gives name
                // "organization" and value "A=B"; a field without '=' is sent as a name with an
                // empty value.
                int eq = field.IndexOf('=');
                keyValues.Add(eq < 0 ? field : field.Substring(0, eq));
                keyValues.Add(eq < 0 ? string.Empty : field.Substring(eq + 1));
            }
            byte[] body = FormBody(keyValues.ToArray());
            // As with key creation, IsOk only means the device took the request; the CSR is
            // produced asynchronously and fetched by ConfirmationCaProcessByHttps.
            return MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS).Post(CGI_CERT_CREATE_CSR, FORM_CONTENT_TYPE, body, null).IsOk;
        }

        /// <summary>
        /// CSRの作成完了を確認し、完了していればCSRを "&lt;saveFolder&gt;\&lt;mac&gt;.csr" に保存する
        /// </summary>
        /// <returns>true:保存した</returns>
        public static bool ConfirmationCaProcessByHttps(IPAddress ip, string macNoSep, int port, string user, string pass, string saveFolder, bool https)
        {
            // The same connection settings serve both the status check and the download that
            // follows.
            ProtocolHttp http = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS);
            // Returns false while the device is still processing or has reported an error; the
            // caller repeats this call until it turns true.
            if (!IsCertComplete(http, CERT_TYPE_CSR))
            {
                return false;
            }
            ProtocolHttp.Response res = http.Get(CGI_CERT_GET_CSR);
            // An empty CSR body or a missing saveFolder also returns false, which the caller sees
            // the same way as "not finished yet".
            if (!res.IsOk || res.Body.Length == 0 || string.IsNullOrEmpty(saveFolder))
            {
                return false;
            }
            // macNoSep goes through SafeFileName before ".csr" is appended, so each device's CSR
            // gets its own file inside saveFolder.
            WriteFile(Path.Combine(saveFolder, SafeFileName(macNoSep) + ".csr"), res.Body);
            return true;
        }

        /// <summary>
        /// 署名されたHTTPS用CA証明書をインストールする
        /// </summary>
        public static bool InstallCaCertificateByHttps(IPAddress ip, string mac, int port, string user, string pass, bool https, string caFilePath)
        {
            // Unlike the Post-based calls, success here is judged by IsSuccess on the return code
            // from PostFile for the "ca" install type.
            return IsSuccess(PostFile(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CGI_CERT_INSTALL + CERT_TYPE_CA, caFilePath, null));
        }

        /// <summary>
        /// HTTPS用CA証明書のインストール完了を確認する
        /// </summary>
        public static bool ConfirmationInstallCaCertificateByHttps(IPAddress ip, string mac, int port, string user, string pass, bool https)
        {
            // Uses the same "ca" type that the install call and CGI_CERT_DELETE_CA use.
            return IsCertComplete(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CERT_TYPE_CA);
        }

        #endregion

        #region IEEE802.1X

        /// <summary>
        /// IEEE802.1X用CA証明書をインストールする
        /// </summary>
        public static bool InstallCaCertificateByIEEE802(IPAddress ip, string mac, int port, string user, string pass, bool https, string certPath)
        {
            // CGI_CERT_INSTALL_IEEE802_CA is the install path with "ieee802_ca" joined at compile
            // time, so it matches the type the confirmation below queries.
            return IsSuccess(PostFile(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CGI_CERT_INSTALL_IEEE802_CA, certPath, null));
        }

        /// <summary>
        /// IEEE802.1X用CA証明書のインストール完了を確認する
        /// </summary>
        public static bool ConfirmationInstallCaCertificateByIEEE802(IPAddress ip, string mac, int port, string user, string pass, bool https)
        {
            // The status type must be "ieee802_ca", the same one the install posted to, or the
            // device reports on a different certificate.
            return IsCertComplete(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CERT_TYPE_IEEE802_CA);
        }

        /// <summary>
        /// IEEE802.1X用クライアント証明書（署名済み）をインストールする
        /// </summary>
        public static bool InstallPortauthInstallSignedByIEEE802(IPAddress ip, string mac, int port, string user, string pass, bool https, string signedCertPath)
        {
            // Posts the signed client certificate to the "ieee802_client" install type; completion
            // is checked separately by the matching confirmation.
            return IsSuccess(PostFile(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CGI_CERT_INSTALL + CERT_TYPE_IEEE802_CLIENT, signedCertPath, null));
        }

        /// <summary>
        /// IEEE802.1X用クライアント証明書のインストール完了を確認する
        /// </summary>
        public static bool ConfirmationInstallPortauthInstallSignedByIEEE802(IPAddress ip, string mac, int port, string user, string pass, bool https)
        {
            // Queries status for "ieee802_client", the type used by the install above.
            return IsCertComplete(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CERT_TYPE_IEEE802_CLIENT);
        }

        /// <summary>
        /// IEEE802.1X用秘密鍵をパスワード付きでインストールする（multipart: file, password）
        /// </summary>
        public static bool InstallPortauthInstallPrikeyByIEEE802(IPAddress ip, string mac, int port, string user, string pass, bool https, string keyFilePath, string keyPassword)
        {
            // A missing path or a file that does not exist returns false before any request is
            // made.
            if (string.IsNullOrEmpty(keyFilePath) || !File.Exists(keyFilePath))
            {
                return false;
            }
            // A GUID in "N" format adds 32 hex digits without dashes, which makes it very unlikely
            // that the boundary text also occurs inside the key file bytes.
            string boundary = "----AdminConsole" + Guid.NewGuid().ToString("N");
            using (MemoryStream ms = new MemoryStream())
            {
                // The password part comes first; a null password is sent as an empty field, and
                // the blank line after the header separates it from the value.
                WriteText(ms, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"password\"\r\n\r\n" + (keyPassword ?? string.Empty) + "\r\n");
                // Only the file name, not the local path, is put into the filename attribute, and
                // the part is typed as BINARY_CONTENT_TYPE.
                WriteText(ms, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(keyFilePath)
                    + "\"\r\nContent-Type: " + BINARY_CONTENT_TYPE + "\r\n\r\n");
                // The key bytes are written raw after the part header, with no text encoding.
                byte[] file = File.ReadAllBytes(keyFilePath);
                ms.Write(file, 0, file.Length);
                // The CRLF in front of the closing delimiter ends the file data, and the trailing
                // "--" marks the end of the whole multipart body.
                WriteText(ms, "\r\n--" + boundary + "--\r\n");
                // The Content-Type header must carry the same boundary string used inside the
                // body; ToArray copies the whole buffer whatever the stream position is.
                return MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS)
                    .Post(CGI_CERT_INSTALL + CERT_TYPE_IEEE802_KEY, "multipart/form-data; boundary=" + boundary, ms.ToArray(), null).IsOk;
            }
        }

        /// <summary>
        /// IEEE802.1X用秘密鍵のインストール完了を確認する
        /// </summary>
        public static bool ConfirmationInstallPortauthInstallPrikeyByIEEE802(IPAddress ip, string mac, int port, string user, string pass, bool https)
        {
            // Queries status for "ieee802_key", the type the multipart install posted to.
            return IsCertComplete(MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS), CERT_TYPE_IEEE802_KEY);
        }

        #endregion

        #region 証明書管理

        /// <summary>
        /// HTTPS接続を設定する
        /// </summary>
        /// <param name="query">"&amp;live=HTTP|HTTPS&amp;cert_type=m2m_factory|ca&amp;https_port=n"</param>
        public static bool CertificateMngSetHttps(IPAddress ip, int port, string user, string pass, bool https, string query)
        {
            // query is appended as-is after "?mode=set", so it must start with "&"; a null query
            // sends only mode=set.
            return MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS).Get(CGI_HTTPS_SET + (query ?? string.Empty)).IsOk;
        }

        /// <summary>
        /// CA証明書を削除する
        /// </summary>
        public static bool CertificateMngDeleteCa(IPAddress ip, int port, string user, string pass, bool https)
        {
            // The delete is sent as a GET, and only IsOk is reported.
            return MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS).Get(CGI_CERT_DELETE_CA).IsOk;
        }

        /// <summary>
        /// 装置の証明書情報を取得する。
        /// The device is asked with devInfo.UserName and adminPass (devInfo.Password when empty);
        /// the reply keys ca_cert_status, crt_cert_status, admin_pass, secret_type,
        /// secret_cert_status and, for object1 and object2, valid_from_objectN, valid_until_objectN,
        /// serial_number_objectN, issued_by_objectN, issued_to_objectN (algorithm_type_object1 for
        /// object1 only) are stored in the properties of the same names, with DEVICE_IP.
        /// </summary>
        /// <returns>証明書情報（失敗時は null）</returns>
        public static DevSettingData CertificateMngConfirm(TargetDeviceInfo devInfo, string adminPass, bool https)
        {
            // A null devInfo gives null, the same result the caller gets for a failed request.
            if (devInfo == null)
            {
                return null;
            }
            // adminPass takes precedence; when it is null or empty the stored device password is
            // used instead.
            string pass = string.IsNullOrEmpty(adminPass) ? devInfo.Password : adminPass;
            ProtocolHttp.Response res = MakeHttp(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, pass, https, HTTP_TIMEOUT_MS).Get(CGI_CERT_INFO);
            // Called before the IsOk check, so KeepCertExpiration also receives failed responses.
            KeepCertExpiration(devInfo, res);
            if (!res.IsOk)
            {
                return null;
            }
            Dictionary<string, string> v = ParseKeyValues(res.Text);
            DevSettingData data = new DevSettingData();
            data.SetItemValue(DevSettingData.DeviceProperty.DEVICE_IP, ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
            data.SetItemValue(DevSettingData.DeviceProperty.CA_CERT_STATUS_KIKAKU_TEKI, Value(v, "ca_cert_status"));
            data.SetItemValue(DevSettingData.DeviceProperty.CRT_CERT_STATUS_KIKAKU_TEKI, Value(v, "crt_cert_status"));
            data.SetItemValue(DevSettingData.DeviceProperty.ADMIN_PASS, Value(v, "admin_pass"));
            data.SetItemValue(DevSettingData.DeviceProperty.SECRET_TYPE, Value(v, "secret_type"));
            data.SetItemValue(DevSettingData.DeviceProperty.SECRET_CERT_STATUS_KIKAKU_TEKI, Value(v, "secret_cert_status"));
            // Each property name, lowercased, is the reply key, e.g. VALID_FROM_OBJECT1 becomes
            // "valid_from_object1"; adding a property here only works if the device uses that
            // lowercased name.
            foreach (DevSettingData.DeviceProperty p in new[] {
                DevSettingData.DeviceProperty.VALID_FROM_OBJECT1, DevSettingData.DeviceProperty.VALID_FROM_OBJECT2,
                DevSettingData.DeviceProperty.VALID_UNTIL_OBJECT1, DevSettingData.DeviceProperty.VALID_UNTIL_OBJECT2,
                DevSettingData.DeviceProperty.SERIAL_NUMBER_OBJECT1, DevSettingData.DeviceProperty.SERIAL_NUMBER_OBJECT2,
                DevSettingData.DeviceProperty.ISSUED_BY_OBJECT1, DevSettingData.DeviceProperty.ISSUED_BY_OBJECT2,
                DevSettingData.DeviceProperty.ISSUED_TO_OBJECT1, DevSettingData.DeviceProperty.ISSUED_TO_OBJECT2,
                DevSettingData.DeviceProperty.ALGORITHM_TYPE_OBJECT1 })
            {
                data.SetItemValue(p, Value(v, p.ToString().ToLowerInvariant()));
            }
            return data;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 証明書処理が完了したか
        /// </summary>
        private static bool IsCertComplete(ProtocolHttp http, string type)
        {
            ProtocolHttp.Response res = http.Get(CGI_CERT_STATUS + type);
            // The comparison with "complete" is exact and case-sensitive; a failed request also
            // yields false.
            return res.IsOk && Value(ParseKeyValues(res.Text), "status") == "complete";
        }

        /// <summary>
        /// 文字列をUTF-8で書く
        /// </summary>
        private static void WriteText(Stream s, string text)
        {
            // Encoding.UTF8.GetBytes writes no byte-order mark, so the multipart headers and
            // password start directly with their text.
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }

        #endregion
    }
}
