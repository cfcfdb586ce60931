/*
 * Talks to the AI_Onsite_Learning extension application on a device through its CGI endpoints.
 * Each method builds a query string from the CGI constants and escaped arguments and sends it with
 * a ProtocolHttp made by MakeHttp. Most then set result from ToRetCode and pass the response text
 * back. The bool returned is the response's IsOk, so an HTTP error status, a timeout and a
 * connection failure all return false, and only result tells them apart.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// AI現場学習アプリ（拡張アプリ AI_Onsite_Learning）との送受信
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>取得（mode, id, installId を続ける）</summary>
        internal const string CGI_AI_ONSITE_GET = "/cgi-bin/httpget.cgi?id=AI_Onsite_Learning&mode=";

        /// <summary>送信（installId などを続ける。ファイルは POST 本文）</summary>
        internal const string CGI_AI_ONSITE_POST = "/cgi-bin/httppost.cgi?id=AI_Onsite_Learning";

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 画像・ファイルを取得する（httpget.cgi?mode=file&amp;file=imageId）
        /// </summary>
        /// <param name="result">戻り値</param>
        /// <param name="imageId">画像ID（一覧で得た相対パス）</param>
        /// <param name="strResponse">失敗時の応答本文</param>
        /// <param name="stream">取得したデータ</param>
        /// <returns>true:取得した</returns>
        public static bool GetAiOnsiteFiles(IPAddress ip, int port, string user, string pass, bool https, string installId, ref int result, string imageId, ref string strResponse, ref Stream stream)
        {
            // The query is "...&mode=file&installId=...&file=...", with each value passed through
            // Esc before it is appended.
            ProtocolHttp.Response res = MakeHttp(ip, port, user, pass, https, TimeoutGetSetdata)
                .Get(CGI_AI_ONSITE_GET + "file&installId=" + Esc(installId) + "&file=" + Esc(imageId));
            // result is set on failure as well, so a caller can tell the kinds of failure apart.
            result = ToRetCode(res, https);
            if (!res.IsOk)
            {
                strResponse = res.Text;
                return false;
            }
            // The whole body is already in memory, and stream is replaced only on success, so a
            // failure leaves the caller's stream unchanged.
            stream = new MemoryStream(res.Body);
            return true;
        }

        /// <summary>
        /// 学習アプリの情報（JSON）を取得する（httpget.cgi?mode=data）
        /// </summary>
        /// <returns>true:取得した</returns>
        public static bool HttpGetAiOnsiteData(IPAddress ip, int port, string user, string pass, bool https, string installId, ref int result, ref string httpRes)
        {
            ProtocolHttp.Response res = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS)
                .Get(CGI_AI_ONSITE_GET + "data&installId=" + Esc(installId));
            result = ToRetCode(res, https);
            // The text is returned even on failure, so error bodies reach the caller.
            httpRes = res.Text;
            return res.IsOk;
        }

        /// <summary>
        /// 取得できるファイルの一覧（改行区切りの相対パス）を取得する。
        /// The model files are listed first (mode=get); when none are listed, all files are
        /// (mode=getall).
        /// </summary>
        /// <returns>true:取得した（false の場合 strResponse は応答本文）</returns>
        public static bool HttpGetAiOnsiteListModelOrAll(IPAddress ip, int port, string user, string pass, bool https, string installId, ref int result, ref string strResponse)
        {
            ProtocolHttp http = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS);
            ProtocolHttp.Response res = http.Get(CGI_AI_ONSITE_GET + "get&installId=" + Esc(installId));
            // The fallback to getall happens only when the get request succeeded with a blank
            // list; a failed first request is not retried, and its result is reported.
            if (res.IsOk && string.IsNullOrWhiteSpace(res.Text))
            {
                res = http.Get(CGI_AI_ONSITE_GET + "getall&installId=" + Esc(installId));
            }
            result = ToRetCode(res, https);
            // CRLF is folded to LF first so that a CRLF is not doubled, e.g. "a\r\nb\nc" becomes
            // "a\nb\nc" and then uses Environment.NewLine.
            strResponse = res.Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            return res.IsOk;
        }

        /// <summary>
        /// 学習用ファイルを送信する（POST 本文がファイル。name に tempName）
        /// </summary>
        /// <returns>true:送信した（strResponse は応答本文。"lastfileisuploading" などを含む）</returns>
        public static bool HttpPostAiOnsiteFile(IPAddress ip, int port, string user, string pass, bool https, string installId, string file, string tempName, ref int result, ref string strResponse)
        {
            // A missing file is rejected before any request is made, so result comes from a
            // locally built code, not from the device.
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                result = MakeDllRetCode(AcCommon.SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, AcCommon.RetValErr.RESPONSE_ERROR_LOST_FILE);
                strResponse = string.Empty;
                return false;
            }
            // name carries tempName, while file carries only the local file name without its
            // directory.
            string query = CGI_AI_ONSITE_POST + "&installId=" + Esc(installId) + "&name=" + Esc(tempName) + "&file=" + Esc(Path.GetFileName(file));
            ProtocolHttp.Response res = MakeHttp(ip, port, user, pass, https, TimeoutSendVersionUpFile)
                .Post(query, BINARY_CONTENT_TYPE, File.ReadAllBytes(file), null);
            result = ToRetCode(res, https);
            strResponse = res.Text;
            return res.IsOk;
        }

        /// <summary>
        /// ファイル送受信の開始・終了を通知する（httppost.cgi?mode=start|stop&amp;type=import|export）
        /// </summary>
        /// <returns>true:受け付けられた</returns>
        public static bool HttpPostAiOnsiteFileStartOrStop(IPAddress ip, int port, string user, string pass, bool https, string installId, bool isImport, bool isStart, ref int result, ref string res)
        {
            string query = CGI_AI_ONSITE_POST + "&installId=" + Esc(installId) + "&mode=" + (isStart ? "start" : "stop") + "&type=" + (isImport ? "import" : "export");
            // The start or stop notice is sent as a GET to the POST CGI path, with everything in
            // the query string.
            ProtocolHttp.Response r = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS).Get(query);
            result = ToRetCode(r, https);
            res = r.Text;
            return r.IsOk;
        }

        /// <summary>
        /// 拡張アプリへデータを送る（adam.cgi?methodName=sendDataToAdamApplication&amp;s_appDataType=1&amp;
        /// s_appData=BASE64(adamData)）
        /// </summary>
        /// <param name="adamData">"{ {key:value}, ...}" 形式のデータ</param>
        /// <param name="httpRes">応答本文</param>
        /// <returns>true:受け付けられた</returns>
        public static bool SendAiOnsiteAdamData(IPAddress ip, int port, string user, string pass, bool https, string adamData, string installId, ref string httpRes)
        {
            // A null adamData is sent as empty. The Base64 of its UTF-8 bytes, e.g. "e30=" for
            // "{}", is passed through Esc before it goes into the query.
            string data = Convert.ToBase64String(Encoding.UTF8.GetBytes(adamData ?? string.Empty));
            string query = CGI_ADAM + "sendDataToAdamApplication&installId=" + Esc(installId) + "&s_appDataType=1&s_appData=" + Esc(data);
            ProtocolHttp.Response res = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS).Get(query);
            // Unlike the other methods, no result code is produced here, so the caller gets only
            // the body and IsOk.
            httpRes = res.Text;
            return res.IsOk;
        }

        #endregion
    }
}
