/*
 * Loads a camera list file and switches the wording language while it does so.
 * LoadCameraList(string) creates a dated work-log file and opens the input as UTF-16.
 * ReadFileTypeCheck then consumes the header line and returns a language id. The wording
 * environment is switched to that language for the stream-based LoadCameraList overload and set
 * back to the previous language afterwards. StartDateTimeDispay and EndDateTimeDispay render a
 * DayTimeInfo as slash-separated table words. FileEndCodeCheck only writes log lines about a saved
 * file's last bytes, and GetTargetLangAppNameByList picks a name from a language-keyed dictionary.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IctuxCommon;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using DevSettingData = Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        #region 言語変更対応
        #region アプリケーション名の取得 -- TargetLangAppNameDic
        /// <summary>
        /// Falls back to the entry that enumerates first when langId is missing, and to an empty
        /// string when the dictionary is empty; a null dictionary throws at ContainsKey.
        /// </summary>
        private string GetTargetLangAppNameByList(Dictionary<int, string> appNameDic, int langId)
        {
            string appName = string.Empty;

            if (appNameDic.ContainsKey(langId))
            {
                appName = appNameDic[langId];
            }
            else
            {
                if (appNameDic.Count == 0)
                {
                    appName = string.Empty;
                }
                else
                {
                    // Indexing by First().Key yields the same value as First().Value.
                    appName = appNameDic[appNameDic.First().Key];
                }
            }
            return appName;
        }
        #endregion
        #endregion



        #region ファイル末尾チェック
        /// <summary>
        /// ファイル末尾チェック
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        private void FileEndCodeCheck(string fileName)
        {
            string strChk = "";
            string strErr = "";

            // A null or empty path is only logged; the method returns without reading anything or
            // throwing.
            if (string.IsNullOrEmpty(fileName))
            {
                AcCommon.SharedInstance.AppLog.Write("SendCameraCGI FileEndCodeCheck : No Saved File");
                return;
            }
            try
            {
                // ファイルデータ取得
                StreamReader sr = new StreamReader(fileName, System.Text.Encoding.Unicode);
                // The check runs on the decoded text re-encoded as UTF-16LE, so any byte-order
                // mark the reader consumed is not counted, and each character is two bytes with
                // the low byte first.
                strChk = sr.ReadToEnd();

                // 文字列をバイト配列に変換
                byte[] bstrChk = System.Text.Encoding.Unicode.GetBytes(strChk);
                if (bstrChk.Length < 15)        //ファイル数pre15バイト
                {
                    // Too-short content is logged with its byte count and the check stops there,
                    // before the last bytes are indexed.
                    AcCommon.SharedInstance.AppLog.Write("SendCameraCGI FileEndCodeCheck LengthError Length = " + bstrChk.Length);
                    sr.Close();
                    return;
                }
                // ファイルの末尾
                int maxLength = bstrChk.Length - 1;
                // The last two bytes are the final character; a text ending in "\n" gives 0x0A
                // then 0x00 and passes without any log entry.
                byte code1 = bstrChk[maxLength - 1];
                byte code2 = bstrChk[maxLength];

                // 異常検出
                if (code1 != 0x0A || code2 != 0x00)
                {
                    // Logs the last ten bytes as quoted hex joined by commas; because the length
                    // is at least 15 the start index is at least 5, e.g. length 20 dumps indices
                    // 10 to 19.
                    for (int cnt = bstrChk.Length - 10; cnt < bstrChk.Length; cnt++)
                    {
                        if (cnt == bstrChk.Length - 10)
                        {
                            strErr += String.Format("\"0x{0:x2}\"", bstrChk[cnt]);
                        }
                        else
                        {
                            strErr += String.Format(",\"0x{0:x2}\"", bstrChk[cnt]);
                        }
                    }
                    AcCommon.SharedInstance.AppLog.Write("SendCameraCGI FileEndCodeCheck EndCodeError: " + strErr);
                }
                sr.Close();
            }
            catch (Exception)
            {
                // Any read or decode failure is swallowed and only logged, since the method
                // returns nothing to its caller.
                AcCommon.SharedInstance.AppLog.Write("SendCameraCGI FileEndCodeCheck ExceptionError");
            }
        }
        #endregion

        /// <summary>
        /// Each of the five fields is looked up in its own string table and replaced by that
        /// entry's ValueStr; a field with no match (index -1) becomes an empty segment, so an
        /// unmatched weekday yields "m/w//h/a".
        /// </summary>
        public void StartDateTimeDispay(DayTimeInfo starttime, ref string strStart)
        {
            List<AcSettingCtrl.LanguageItemInfo> objDetailValueList = null;
            string strMonth = "";
            string strWeek = "";
            string strWeekday = "";
            string strHour = "";
            string strAmPm = "";
            int nindex = 0;

            //月
            objDetailValueList = null;
            // The list is reset to null before every lookup so a previous table's entries can
            // never be searched for the next field.
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Month,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, starttime.Month);
            if (nindex != -1)
            {
                strMonth = objDetailValueList[nindex].ValueStr;
            }

            //週
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Week,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, starttime.Week);
            if (nindex != -1)
            {
                strWeek = objDetailValueList[nindex].ValueStr;
            }

            //曜日
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Weekday,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, starttime.Weekday);
            if (nindex != -1)
            {
                strWeekday = objDetailValueList[nindex].ValueStr;
            }

            //時
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Hour,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, starttime.Hour);
            if (nindex != -1)
            {
                strHour = objDetailValueList[nindex].ValueStr;
            }

            //時間帯
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Ampm,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, starttime.AmPm);
            if (nindex != -1)
            {
                strAmPm = objDetailValueList[nindex].ValueStr;
            }

            // The five segments are always joined in month/week/weekday/hour/am-pm order, even
            // when some are empty.
            strStart = strMonth + "/" + strWeek + "/" + strWeekday + "/" + strHour + "/" + strAmPm;
        }

        /// <summary>
        /// Same table lookups and output format as StartDateTimeDispay but applied to endtime, so a
        /// format change must be made in both methods.
        /// </summary>
        public void EndDateTimeDispay(DayTimeInfo endtime, ref string strEnd)
        {
            List<AcSettingCtrl.LanguageItemInfo> objDetailValueList = null;
            string strMonth = "";
            string strWeek = "";
            string strWeekday = "";
            string strHour = "";
            string strAmPm = "";
            int nindex = 0;

            //月
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Month,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, endtime.Month);
            if (nindex != -1)
            {
                strMonth = objDetailValueList[nindex].ValueStr;
            }

            //週
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Week,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, endtime.Week);
            if (nindex != -1)
            {
                strWeek = objDetailValueList[nindex].ValueStr;
            }

            //曜日
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Weekday,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, endtime.Weekday);
            if (nindex != -1)
            {
                strWeekday = objDetailValueList[nindex].ValueStr;
            }

            //時
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Hour,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, endtime.Hour);
            if (nindex != -1)
            {
                strHour = objDetailValueList[nindex].ValueStr;
            }

            //時間帯
            objDetailValueList = null;
            _objItemWordCtrl.GetDateTimeStringTable(AcSettingCtrl.DevSettingData.DateTimeProperty.DateTime_Ampm,
                                                     ref objDetailValueList);
            nindex = _objSetdataConversion.SearchItemProperty(objDetailValueList, endtime.AmPm);
            if (nindex != -1)
            {
                strAmPm = objDetailValueList[nindex].ValueStr;
            }

            strEnd = strMonth + "/" + strWeek + "/" + strWeekday + "/" + strHour + "/" + strAmPm;
        }

        public Boolean LoadCameraList(string fileName)
        {
            // The log folder is OutputDirPath/WorkLog/yyyyMMdd; CreateDirectory does nothing when
            // the folder already exists.
            var outputFolderPath = System.IO.Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));
            System.IO.Directory.CreateDirectory(outputFolderPath);
            // The stored path points at the log folder even when the load below fails.
            _explorerOpenPath = outputFolderPath;
            // The log name is built from word 13290002 before the language switch, so it uses the
            // current UI language, plus a timestamp; the file is written as UTF-16 and overwritten
            // if the same name exists.
            StreamWriter logWriter = new StreamWriter(System.IO.Path.Combine(outputFolderPath, string.Format("{0}_{1}.log", WordCtrl.GetWord(13290002), DateTime.Now.ToString("yyyyMMdd_HHmmss"))), false, System.Text.Encoding.Unicode);

            // The first log entry is the input path followed by a bare "\n".
            logWriter.Write(fileName);
            logWriter.Write("\n");

            // ファイルを開く
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName, Encoding.Unicode);
            }
            catch (Exception)
            {
                // An unopenable input is recorded with message word 11150065, and false is
                // returned before any language change.
                logWriter.Write(WordCtrl.GetWord(11150065));
                logWriter.Close();
                return false;
            }
            // A result of -1 means a missing or wrong header or a read error; in those cases
            // ReadFileTypeCheck has already closed the reader.
            int ret = ReadFileTypeCheck(sr);
            if (ret == -1)
            {
                logWriter.Close();
                return false;
            }

            // The current language is saved so it can be restored after the file's language is
            // applied.
            var OrgLang = AcCommon.SharedInstance.Language;
            // The file's language id becomes the wording environment for the whole inner load.
            SetupWordEnvironment(ret);

            var res = LoadCameraList(sr, logWriter);

            // Restores the language saved before the switch, whatever the inner load returned.
            SetupWordEnvironment((int)OrgLang);

            return res;
        }

        /// <summary>
        /// ファイル言語タイプを分離する
        /// </summary>
        /// <param name="sr">StreamReader</param>
        /// <returns>言語タイプ</returns>
        private int ReadFileTypeCheck(StreamReader sr)
        {
            // Reads up to and including the first non-blank line, leaving the reader positioned
            // just after it for the inner load.
            string strLine = string.Empty;
            int retLang = -1;
            try
            {
                do
                {
                    strLine = sr.ReadLine();

                    if (strLine != null)
                    {
                        // Whitespace-only lines before the header are skipped.
                        if (string.Compare(strLine.Trim(), "") == 0)
                        {
                            continue;
                        }
                        string[] strLists = strLine.Split('\t');
                        // The first tab-separated field must be exactly "CameraConfig2"
                        // (case-sensitive); anything else closes the reader and reports -1.
                        if (string.Compare(strLists[0], "CameraConfig2") != 0)
                        {
                            retLang = -1;
                            sr.Close();
                            break;
                        }
                        //３番目は言語タイプ
                        if (strLists.Length >= 4)
                        {
                            // The fourth field is parsed as a LanguageType name or numeric string;
                            // an unknown value throws and ends up as -1 through the catch below.
                            retLang = (int)Enum.Parse(typeof(AcCommon.WordingCtrl.LanguageType), strLists[3]);
                        }
                        else
                        {
                            // A header with fewer than four fields is read in the current
                            // application language.
                            retLang = (int)AcCommon.SharedInstance.Language;
                        }
                        // Only the first non-blank line is examined.
                        break;
                    }
                }
                while (strLine != null);
            }
            catch (Exception)
            {
                // Any read or parse failure closes the reader, so the caller must not use it
                // again.
                sr.Close();
                return -1;
            }
            // A file that is empty or holds only blank lines also returns -1.
            return retLang;
        }
    }
}
