/*
 * Works out whether the first selected camera can take extension software, builds start-up data
 * for the extension configuration tool, and keeps a working list of number-plate recognition
 * results for the number capture confirmation view. Recognition results come either from a
 * device's ListLprResultInfo or from a result file. They are stored in _currentLprResultInfo, and
 * each detected entry's JpegSavePath is prefixed with _currentLprResultPath. The result-file load
 * stores that prefix, and GetItemData_NumberCatchConfirmView later reuses whatever value the last
 * load left. Most readers get copies made by CopyLprResultInfo, but
 * GetResultDateList_NumberCatchConfirmView hands out the live list.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using System;
    using System.Collections.Generic;
    using AcCommon;
    using static AcCommon.SystemAdmin;
    using AcWpfControl;
    using DeviceInfoBasic = AcCommon.DeviceInfoBasic;
    using DevSettingData = AcSettingCtrl.DevSettingData;
    using ExtensionAppInfo = AcSettingCtrl.ExtensionAppInfo;
    using LprResultInfo = AcSettingCtrl.LprResultInfo;

    public partial class MainModel
    {
        #region メソッド

        /// <summary>
        /// 選択中の機器の拡張ソフト設定可否を取得する
        /// </summary>
        /// <param name="selectComboID">拡張ソフト選択番号</param>
        /// <returns>1:対象外 0:AI機種 2:AI機種(SAEASF・旧バージョン)</returns>
        public int IsExtSoftSetting(int selectComboID)
        {
            // Starts at 1 and stays 1 when no displayed device is selected or when the first
            // selected device is not an AI model.
            int result = 1;
            // Only the first selected device in display order decides the result, because every
            // path past the selection check ends in break.
            foreach (int devId in _dispDevIDList)
            {
                DevSettingData devData = DevDataDic[devId];
                object isSelected = false;
                devData.GetItemValue(DevSettingData.DeviceProperty.IsSelect, ref isSelected);
                if (!(bool)isSelected)
                {
                    continue;
                }

                // A first selected device that is not an AI model ends the search with 1, so later
                // selected devices are never checked.
                if (!DeviceInfoBasic.IsModelAI((ModelCamera)devData.ModelNo))
                {
                    break;
                }

                result = 0;
                // selectComboID indexes the info list directly, so an index outside the list
                // throws. The value compared here is ExtKind_OriginData, not ExtKind.
                string extKind = _extAppData.GetInfoList()[selectComboID].ExtKind_OriginData;
                // Only an AiX model together with the kind "SAEASF" goes on to the version check;
                // any other AI case returns 0.
                if (!DeviceInfoBasic.IsModelAiX((ModelCamera)devData.ModelNo) || extKind != "SAEASF")
                {
                    break;
                }

                double version = 0d;
                // The text at index 17 of PropertyValue is parsed as a number. If parsing fails,
                // TryParse leaves version at 0, so the result stays 0.
                double.TryParse(((object[])devData.PropertyValue)[17].ToString(), out version);
                // The range is open at both ends: 1.2 gives 2, while 1.5 or 0 keep 0.
                if (version > 0d && version < 1.5)
                {
                    result = 2;
                }

                break;
            }

            return result;
        }

        /// <summary>
        /// 拡張ソフト設定ツール起動情報を取得する
        /// </summary>
        public IProConfigurationToolStartUpClass GetExtSet_IProConfiglStartUpClass(int selectComboID, ref bool isExpired, ref int channelNo, bool isAiRelayTab)
        {
            IProConfigurationToolStartUpClass startUp = new IProConfigurationToolStartUpClass() { ToolTipDisplayTime = 4750 };
            isExpired = false;
            bool isFound = false;
            // Channel 1 stands for a match at device level, and a match on a channel sets
            // channelNo to ch + 2 below.
            channelNo = 1;
            // Only the first ID in _dispDevIDList is examined, with no selection check, because
            // each pass ends in either return null or break.
            foreach (int devId in _dispDevIDList)
            {
                DevSettingData devData = DevDataDic[devId];
                object value = null;
                string extKind = _extAppData.GetInfoList()[selectComboID].ExtKind;

                // 機器単位の拡張ソフト
                devData.GetItemValue(DevSettingData.DeviceProperty.ExtAppInfoList, ref value);
                if (value != null)
                {
                    foreach (ExtensionAppInfo appInfo in (ExtensionAppInfo[])value)
                    {
                        // On the AI relay tab, any app with a non-empty InstallId counts as found
                        // and sets isExpired, whatever its kind. The tool data is then still built
                        // and returned.
                        if (isAiRelayTab)
                        {
                            if (appInfo.InstallId.Length <= 0)
                            {
                                continue;
                            }

                            isFound = true;
                            isExpired = true;
                            break;
                        }

                        if (appInfo.ExtKind == extKind)
                        {
                            // A matching kind with an empty InstallId stops the device-level scan
                            // without a match, and the channel-level scan still runs.
                            if (appInfo.InstallId.Length <= 0)
                            {
                                break;
                            }

                            // Registration state 0 or 2 with RemainTraialTime -2 counts as
                            // expired. isFound stays false, so if no channel matches, the method
                            // returns null with isExpired true.
                            if ((appInfo.RegKeyState == 0 || appInfo.RegKeyState == 2) && appInfo.RemainTraialTime == -2)
                            {
                                isExpired = true;
                                break;
                            }

                            startUp.ExtKind = string.Empty;
                            isFound = true;
                            if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)devData.ModelNo))
                            {
                                channelNo = 1;
                            }

                            break;
                        }
                    }
                }

                // チャンネル単位の拡張ソフト
                for (int ch = 0; ch < devData.ChannelNum - 1 && !isFound; ch++)
                {
                    value = null;
                    // Channel indexes run from 0 to ChannelNum - 2, and the loop stops as soon as
                    // isFound is set. For example, a match at ch 0 gives channelNo 2.
                    devData.GetItemValue(DevSettingData.DevicePropertyCh.ExtAppInfoList, ref value, ch);
                    if (value == null)
                    {
                        continue;
                    }

                    foreach (ExtensionAppInfo appInfo in (ExtensionAppInfo[])value)
                    {
                        if (isAiRelayTab)
                        {
                            if (appInfo.InstallId.Length <= 0)
                            {
                                continue;
                            }

                            isFound = true;
                            isExpired = true;
                            break;
                        }

                        if (appInfo.ExtKind == extKind)
                        {
                            if (appInfo.InstallId.Length <= 0)
                            {
                                break;
                            }

                            if ((appInfo.RegKeyState == 0 || appInfo.RegKeyState == 2) && appInfo.RemainTraialTime == -2)
                            {
                                isExpired = true;
                                break;
                            }

                            startUp.ExtKind = string.Empty;
                            isFound = true;
                            channelNo = ch + 2;
                            break;
                        }
                    }
                }

                // Null means no usable app on the first device. Callers tell an expired licence
                // apart from this through isExpired.
                if (!isFound)
                {
                    return null;
                }

                // _thumbnailDataList is indexed by the same device ID as DevDataDic.
                startUp.No = _thumbnailDataList[devId].No;
                startUp.CameraType = Utility.GetCameraTypeByModel(devData.ModelNo);

                // value is reused for every property read, and each string cast assumes
                // GetItemValue returned a string or null.
                devData.GetItemValue(DevSettingData.DeviceProperty.IpAddress, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    startUp.IpAddress = value.ToString();
                }

                devData.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    startUp.Model = value.ToString();
                }

                devData.GetItemValue(DevSettingData.DeviceProperty.MacAddress, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    startUp.MacAddress = value.ToString();
                }

                // ModelName fills both Model and Title.
                devData.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    startUp.Title = value.ToString();
                }

                devData.GetItemValue(DevSettingData.DeviceProperty.FirmVersion, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    startUp.Version = value.ToString();
                    // A "v" is added unless the text already starts with one, so "1.23" becomes
                    // "v1.23" and "v1.23" stays unchanged.
                    if (startUp.Version.Length > 0 && !startUp.Version.StartsWith("v"))
                    {
                        startUp.Version = string.Format("v{0}", value.ToString());
                    }
                }

                devData.GetItemValue(DevSettingData.DeviceProperty.UserName, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    startUp.UserName = value.ToString();
                }

                devData.GetItemValue(DevSettingData.DeviceProperty.Password, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    startUp.Password = value.ToString();
                }

                startUp.Image = "";
                // The tool receives the result of _optionData.Clone(), not the shared _optionData
                // object itself.
                startUp.OptionDataClass = _optionData.Clone();
                startUp.EncryptState = devData.EncryptState;

                devData.GetItemValue(DevSettingData.DeviceProperty.HttpPort, ref value);
                if (!string.IsNullOrEmpty((string)value))
                {
                    // int.Parse throws if the port text is not a whole number.
                    startUp.HttpPort = int.Parse(value.ToString());
                }

                startUp.HttpsState = devData.HttpsState;
                startUp.FontName = SharedInstance.StdFontFaceName;
                startUp.FontSize = SharedInstance.FontSize14px;
                startUp.ErrorMessage = string.Empty;
                break;
            }

            return startUp;
        }

        /// <summary>
        /// ナンバー捕捉確認画面の表示データを取得する
        /// </summary>
        public List<ViewItemData> GetItemData_NumberCatchConfirmView(int targetDevId)
        {
            new DGDataManager(false);
            DevSettingData devData = DevDataDic[targetDevId];
            // The device's results replace whatever a file load stored earlier.
            _currentLprResultInfo = new List<LprResultInfo>();
            foreach (LprResultInfo resultInfo in devData.ListLprResultInfo)
            {
                // The base path is put in front of the copy's path only, so the device's own list
                // keeps its relative paths and a second call does not prefix them twice.
                LprResultInfo copy = CopyLprResultInfo(resultInfo);
                if (resultInfo.Detected)
                {
                    // Only detected entries get the prefix. The concatenation adds no separator,
                    // so the stored path must already end with one.
                    copy.JpegSavePath = _currentLprResultPath + resultInfo.JpegSavePath;
                }

                _currentLprResultInfo.Add(copy);
            }

            // The CSV data is built from fresh copies of the prefixed list, so its edits change
            // neither the device's list nor _currentLprResultInfo.
            return GetResultCsvData_NumberCatchConfirmView(LoadLprResultFileCopy_NumberCatchConfirmView());
        }

        /// <summary>
        /// ナンバー認識結果ファイルを読み込む
        /// </summary>
        public List<LprResultInfo> LoadLprResultFile_NumberCatchConfirmView(string filePath)
        {
            // This path also becomes the prefix that GetItemData_NumberCatchConfirmView applies to
            // device results later.
            _currentLprResultPath = filePath;
            List<LprResultInfo> resultList = new List<LprResultInfo>();
            AcRecCamCtrl.DeviceCtrl.LoadLprResultFile(filePath, ref resultList);
            _currentLprResultInfo = new List<LprResultInfo>();
            foreach (LprResultInfo resultInfo in resultList)
            {
                if (resultInfo.Detected)
                {
                    // Here the prefix is written into the loaded objects themselves, so the
                    // returned list and the stored copies both hold full paths, for example
                    // "D:/lpr/" + "001.jpg" gives "D:/lpr/001.jpg".
                    resultInfo.JpegSavePath = _currentLprResultPath + resultInfo.JpegSavePath;
                }

                _currentLprResultInfo.Add(CopyLprResultInfo(resultInfo));
            }

            // The caller gets the loaded objects, which are separate from the copies kept in
            // _currentLprResultInfo.
            return resultList;
        }

        /// <summary>
        /// 現在のナンバー認識結果の複製を取得する
        /// </summary>
        public List<LprResultInfo> LoadLprResultFileCopy_NumberCatchConfirmView()
        {
            // Each entry is copied, so a caller's edits never reach _currentLprResultInfo.
            List<LprResultInfo> copyList = new List<LprResultInfo>();
            foreach (LprResultInfo resultInfo in _currentLprResultInfo)
            {
                copyList.Add(CopyLprResultInfo(resultInfo));
            }

            return copyList;
        }

        /// <summary>
        /// 現在のナンバー認識結果を取得する
        /// </summary>
        public List<LprResultInfo> GetResultDateList_NumberCatchConfirmView()
        {
            // This returns the live list, so a caller's changes show up in later copies and in the
            // area advice.
            return _currentLprResultInfo;
        }

        /// <summary>
        /// 調整エリアのアドバイス内容を取得する
        /// </summary>
        public List<ViewItemData> GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(string plateType, string number, int area)
        {
            // The advice is always computed from the current stored results, whether they came
            // from a file or from a device.
            return GetAreaData_NumberCatchConfirmView(_currentLprResultInfo, plateType, number, area);
        }

        /// <summary>
        /// ナンバー認識結果を複製する
        /// </summary>
        private static LprResultInfo CopyLprResultInfo(LprResultInfo source)
        {
            // Properties are assigned one by one, so a property of LprResultInfo not listed here
            // keeps its default value in every copy.
            LprResultInfo copy = new LprResultInfo();
            copy.Area = source.Area;
            copy.ColorCode = source.ColorCode;
            copy.AreaIn = source.AreaIn;
            copy.AreaTimeDiff = source.AreaTimeDiff;
            copy.BrightDiff = source.BrightDiff;
            copy.CameraMode = source.CameraMode;
            copy.Detected = source.Detected;
            copy.EndTime = source.EndTime;
            copy.FourNumber = source.FourNumber;
            copy.InOut = source.InOut;
            copy.Jpeg = source.Jpeg;
            copy.JpegSavePath = source.JpegSavePath;
            copy.Level_Hi = source.Level_Hi;
            copy.Level_Lo = source.Level_Lo;
            copy.MissingCount = source.MissingCount;
            copy.Plate_Lpoint = source.Plate_Lpoint;
            copy.Plate_Rpoint = source.Plate_Rpoint;
            copy.Plate_Width = source.Plate_Width;
            copy.PlateCountID = source.PlateCountID;
            copy.PlateType = source.PlateType;
            copy.Ppm = source.Ppm;
            copy.Pref = source.Pref;
            copy.RecogTime = source.RecogTime;
            copy.Score = source.Score;
            copy.StartTime = source.StartTime;
            copy.ThreeNumber = source.ThreeNumber;
            copy.TypeHiragana = source.TypeHiragana;
            return copy;
        }

        #endregion
    }
}
