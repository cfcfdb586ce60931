/*
 * Builds snapshot thumbnail lists and loads their JPEG images from a temporary folder, and builds
 * and reads back the item lists for the detected-device, IP-range add and manual add views.
 * Snapshot entries come from the `_thumbnailDataList` cache. The Get methods send values to a view
 * as `ViewItemData` items keyed by item ID. The matching Set methods switch on the same IDs to
 * write the values back into `DevDataDic`/`_tmpDevDataDic`, `_itemValue`, `_optionData` and
 * `_authData`. When `_optionData.UseContent` is true, the stored credentials for the Camera, RecNX
 * and Others groups are decoded into the views and re-encoded and saved on the way back.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// ターゲット機器のスナップショット情報リストを取得する.
        /// </summary>
        /// <param name="devInfo">ターゲット機器情報.</param>
        /// <returns>スナップショット情報リスト.</returns>
        public List<ThumbnailDataClass> SetCameraJpeg(TargetDeviceInfo devInfo)
        {
            //Bug20093対応 ------>>>>
            if (DevDataDic.ContainsKey(devInfo.Id))
            {
                //このアプリ内での認証エラー対処用の暗号化フラグも可能であれば渡す.
                DevDataDic[devInfo.Id].EncryptState = devInfo.EncryptState;
            }
            //Bug20093対応 ------<<<<

            List<ThumbnailDataClass> dataList = new List<ThumbnailDataClass>();

            // 「0」のみ
            ThumbnailDataClass data = null;
            // Without a cached entry for the device an empty list is returned, but the encryption
            // flag above has already been copied into `DevDataDic` by then.
            if (!_thumbnailDataList.ContainsKey(devInfo.Id))
            {
                return dataList;
            }

            // The cached object is changed in place, so model, version, encryption state and HTTP
            // port stay set for later `ReadJpegFile` calls on the same entry.
            data = _thumbnailDataList[devInfo.Id];
            data.Model = devInfo.ModelName;
            data.Version = devInfo.Version;
            data.EncryptState = devInfo.EncryptState;
            data.HttpPort = devInfo.HttpPort;
            // The primary channel is always the first element of the returned list.
            dataList.Add(data);

            bool isMultiCh = false;

            if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)devInfo.ModelNo))
            {
                isMultiCh = true;
            }

            // Model number 86 is handled as multi-channel even when `IsModelMultiChannel` does not
            // report it.
            if (devInfo.ModelNo == 86)
            {
                isMultiCh = true;
            }

            if (isMultiCh)
            {
                // Extra channels are cached under the device ID plus 10000, 20000 and 30000. For
                // device ID 5, the keys are 10005, 20005 and 30005, shown as channels 2, 3 and 4.
                for (int i = 0; i < 3; i++)
                {
                    //カメラ側チャンネル類をデータリスト側に表示する
                    int saveTmp = devInfo.Id + ((i + 1) * 10000);
                    // Channels with no cached entry are skipped, so a multi-channel device yields
                    // between one and four entries.
                    if (_thumbnailDataList.ContainsKey(saveTmp))
                    {
                        data = _thumbnailDataList[saveTmp];
                        data.Model = devInfo.ModelName;
                        data.Version = devInfo.Version;
                        data.EncryptState = devInfo.EncryptState;
                        data.Channel = i + 2; //表示番号：チャンネル番号の2から
                        dataList.Add(data);
                    }
                }
            }

            // For each entry, the path where its snapshot would have been saved is rebuilt, so an
            // entry whose file already exists can be marked as retrieved.
            foreach (ThumbnailDataClass tmp in dataList)
            {
                string targetModelPath;
                if (!tmp.IsMulti)
                {
                    targetModelPath = string.Format("{0}_{1}_v{2}", tmp.Model, tmp.IpAddress, tmp.Version);
                }
                else
                {
                    targetModelPath = string.Format("{0}_{1}_v{2}", tmp.Model, tmp.IpAddress, tmp.Version);
                }

                string saveFilePath = string.Empty;
                if (!tmp.IsMulti)
                {
                    saveFilePath = string.Format("{0}_{1}.jpg", tmp.Model, tmp.IpAddress);
                }
                else
                {
                    // The channel number is recovered from the ID: 20005 / 10000 = 2, plus 1 gives
                    // channel 3. An ID below 10000 stays channel 1. The file becomes
                    // "Model_Ch3_IpAddress.jpg".
                    int chNo = 1;
                    if (tmp.ID >= 10000)
                    {
                        chNo = (tmp.ID / 10000) + 1;
                    }

                    saveFilePath = string.Format("{0}_Ch{1}_{2}.jpg", tmp.Model, chNo, tmp.IpAddress);
                }

                // If the temporary folder is missing, or combining the path throws, `saveFilePath`
                // stays a bare file name. `File.Exists` then checks it relative to the working
                // directory.
                if (System.IO.Directory.Exists(_thumbnailTmpPath))
                {
                    try
                    {
                        //取得済みであれば当該TMPフォルダ一体へのパスを保持する
                        saveFilePath = Path.Combine(_thumbnailTmpPath, targetModelPath, saveFilePath); //Bug16717対応
                    }
                    catch
                    {
                    }
                }

                // The time is set before the tooltip is built, because the tooltip appends
                // `ImgGetTimeStr`. Entries whose file is absent keep whatever time and tooltip
                // they already had.
                if (System.IO.File.Exists(saveFilePath))
                {
                    tmp.ImgGetTime = DateTime.Now;
                    tmp.ToolTip = MakeThumbnailToolTipStr(tmp);
                }
            }

            return dataList;
        }

        /// <summary>
        /// Builds a two-line tooltip, "Title / IpAddress" then a localized label from `GetWord`
        /// followed by the acquisition time string.
        /// </summary>
        private string MakeThumbnailToolTipStr(ThumbnailDataClass data)
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append(data.Title);
            tmp.Append(" / ");
            tmp.Append(data.IpAddress);
            tmp.Append("\n");
            tmp.Append(GetWord(13210004));
            tmp.Append(data.ImgGetTimeStr);
            return tmp.ToString();
        }

        public void DeleteThumbnailTmpDir()
        {
            try
            {
                // Removes the whole snapshot temporary folder recursively. Any exception, such as
                // a missing folder or a locked file, is swallowed, so the call never throws.
                System.IO.Directory.Delete(_thumbnailTmpPath, true);
            }
            catch { }
        }

        public Image ReadJpegFile(int id)
        {
            // An ID with no cached thumbnail entry yields null rather than an exception.
            if (!_thumbnailDataList.ContainsKey(id))
            {
                return null;
            }
            return ReadJpegFile(_thumbnailDataList[id]);
        }
        /// <summary>
        /// Returns a WPF `Image` for the entry's snapshot, or a localized warning picture when the
        /// entry is marked encrypted. It returns null when the file is absent or cannot be decoded.
        /// </summary>
        public Image ReadJpegFile(ThumbnailDataClass data)
        {
            Image ret = null;

            string saveFilePath = string.Empty;

            // Only encryption state 0 loads the real snapshot; any other value selects the warning
            // picture.
            if (data.EncryptState == 0)
            {
                string targetModelPath;
                if (!data.IsMulti)
                {
                    targetModelPath = string.Format("{0}_{1}_v{2}", data.Model, data.IpAddress, data.Version);
                }
                else
                {
                    targetModelPath = string.Format("{0}_{1}_v{2}", data.Model, data.IpAddress, data.Version);
                }

                string saveFileName = string.Empty;
                if (!data.IsMulti)
                {
                    saveFileName = string.Format("{0}_{1}.jpg", data.Model, data.IpAddress);
                }
                else
                {
                    int chNo = 1;
                    if (data.ID >= 10000)
                    {
                        chNo = (data.ID / 10000) + 1;
                    }

                    saveFileName = string.Format("{0}_Ch{1}_{2}.jpg", data.Model, chNo, data.IpAddress);
                }

                // When the temporary folder does not exist, `saveFilePath` stays empty,
                // `File.Exists` reports false and the method returns null.
                if (System.IO.Directory.Exists(_thumbnailTmpPath))
                {
                    try
                    {
                        //取得済みであれば当該TMPフォルダ一体へのパスを保持する
                        saveFilePath = Path.Combine(_thumbnailTmpPath, targetModelPath, saveFileName); //Bug16717対応
                    }
                    catch
                    {
                    }
                }
            }
            else //暗号化対象のため、警告表示画像に書き換え
            {
                //言語：英語以外選択時、各言語のアイコンを表示する
                switch (SharedInstance.Language)
                {
                    // The warning picture is chosen by the current UI language from the data
                    // folder. Any language not listed, including English, gets the "_en" file.
                    case WordingCtrl.LanguageType.Japanese:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_ja.jpg");
                        break;
                    case WordingCtrl.LanguageType.ChineseC:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_zh.jpg");
                        break;
                    case WordingCtrl.LanguageType.Italian:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_it.jpg");
                        break;
                    case WordingCtrl.LanguageType.French:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_fr.jpg");
                        break;
                    case WordingCtrl.LanguageType.German:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_de.jpg");
                        break;
                    case WordingCtrl.LanguageType.Spanish:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_es.jpg");
                        break;
                    case WordingCtrl.LanguageType.Russian:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_ru.jpg");
                        break;
                    case WordingCtrl.LanguageType.Portuguese:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_pt.jpg");
                        break;
                    default:
                        saveFilePath = Path.Combine(SharedInstance.DataPath, "Report_Encrypt_en.jpg");
                        break;
                }
            }

            // A missing file is not an error here; the method just returns null.
            if (System.IO.File.Exists(saveFilePath))
            {
                try
                {
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    // `OnLoad` decodes the whole file during `EndInit`, so the JPEG is not kept
                    // open and can be overwritten or deleted afterwards.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache; //動画のように書き換え対応
                    // 警告画像はデータフォルダ（相対パス）にあるので、絶対パスにして URI を作る
                    bitmap.UriSource = new Uri(Path.GetFullPath(saveFilePath));
                    bitmap.EndInit();
                    // Freezing makes the bitmap read-only, so it can be used from a thread other
                    // than the one that created it.
                    bitmap.Freeze();
                    ret = new System.Windows.Controls.Image() { Source = bitmap };
                }
                catch
                {
                }
            }
            // Any failure inside the try block, such as a corrupt JPEG, leaves `ret` null.
            return ret;
        }

        /// <summary>
        /// スナップショットをファイルを削除します.
        /// </summary>
        /// <param name="data">削除するスナップショット情報.</param>
        public void DeleteJpegFile(ThumbnailDataClass data)
        {
            // Only the "Model_IpAddress_vVersion" folder name is needed, because every snapshot
            // file of the device, channel files included, is stored under it.
            string targetModelPath = string.Format("{0}_{1}_v{2}", data.Model, data.IpAddress, data.Version);

            if (System.IO.Directory.Exists(_thumbnailTmpPath))
            {
                try
                {
                    // The folder is deleted recursively, so every file in it goes too. Exceptions
                    // are swallowed, so a missing or locked folder is silently ignored.
                    System.IO.Directory.Delete(Path.Combine(_thumbnailTmpPath, targetModelPath), true);
                }
                catch
                {
                }
            }
        }

        #region 機器情報DGデータ作成関連
        /// <summary>
        /// 機器情報用アイテムデータリストを作成します.
        /// </summary>
        /// <param name="devList">機器情報リスト.</param>
        /// <param name="isTmp">スナップショット用：trueの場合_tmpDevDataの情報を、falseの場合_devDataDicの情報を使用する.</param>
        /// <returns>作成した機器情報アイテムデータリスト.</returns>
        public List<ViewItemData> GetItemData_DetectResultView(List<TargetDeviceInfo> devList, bool isTmp)
        {
            // The result is filled first by `DGDataManager` with one entry per column ID, then
            // followed by the fixed items appended below.
            List<ViewItemData> ret = new List<ViewItemData>();
            ViewItemData vData;

            // These IDs pick the device-information columns to generate, in this order. The last
            // one comes from `GetColIDHTTP` rather than being fixed.
            List<int> colList = new List<int>();
            colList.Add(403);
            colList.Add(407);
            colList.Add(437);
            colList.Add(410);
            colList.Add(447);
            colList.Add(412);
            colList.Add(428);
            colList.Add(429);
            colList.Add(this.GetColIDHTTP()); //HTTPS対応：HTTPの有無をColData出力する

            Dictionary<int, DevSettingData> dataDic;

            // For live data, a dictionary is built containing only the listed devices. A device ID
            // that is missing from `DevDataDic` throws `KeyNotFoundException`, and an ID that
            // appears twice in `devList` throws `ArgumentException`.
            if (!isTmp)
            {
                dataDic = new Dictionary<int, DevSettingData>();
                foreach (TargetDeviceInfo info in devList)
                {
                    dataDic.Add(info.Id, DevDataDic[info.Id]);
                }
            }
            else
            {
                // For snapshot data, the whole `_tmpDevDataDic` is used, and `devList` is ignored.
                dataDic = _tmpDevDataDic;
            }

            DGDataManager tmpMgr = new DGDataManager(false);
            // Passing `ret` by reference lets `MakeDgData` add its items into the same list that
            // the fixed items are appended to.
            tmpMgr.MakeDgData(_objItemWordCtrl, colList, dataDic, ref ret, false);

            vData = new ViewItemData();
            vData.ItemID = 10236;
            // The item's text depends on whether snapshot or live data is shown.
            if (isTmp)
            {
                vData.Value = GetWord(13060006);
            }
            else
            {
                vData.Value = GetWord(13400002);
            }

            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10317;
            vData.Value = _optionData.UseContent;
            ret.Add(vData);

            // Credential items are sent only when `UseContent` is on.
            // `SetItemData_DetectResultView` reads these same IDs 10311 to 10316 back.
            if (_optionData.UseContent)
            {
                vData = new ViewItemData();
                vData.ItemID = 10311;
                vData.Value = _authMgr.DecodeUserPass(_authData.Camera.User);
                ret.Add(vData);

                // Passwords are decoded, then handed to the view inside a `SecureString`, while
                // user names stay plain strings.
                SecureString secPass = new SecureString();
                SecureStringEx.AppendString(secPass, _authMgr.DecodeUserPass(_authData.Camera.Password));
                vData = new ViewItemData();
                vData.ItemID = 10312;
                vData.Value = secPass;
                ret.Add(vData);

                vData = new ViewItemData();
                vData.ItemID = 10313;
                vData.Value = _authMgr.DecodeUserPass(_authData.RecNX.User);
                ret.Add(vData);

                secPass = new SecureString();
                SecureStringEx.AppendString(secPass, _authMgr.DecodeUserPass(_authData.RecNX.Password));
                vData = new ViewItemData();
                vData.ItemID = 10314;
                vData.Value = secPass;
                ret.Add(vData);

                vData = new ViewItemData();
                vData.ItemID = 10315;
                vData.Value = _authMgr.DecodeUserPass(_authData.Others.User);
                ret.Add(vData);

                secPass = new SecureString();
                SecureStringEx.AppendString(secPass, _authMgr.DecodeUserPass(_authData.Others.Password));
                vData = new ViewItemData();
                vData.ItemID = 10316;
                vData.Value = secPass;
                ret.Add(vData);
            }

            vData = new ViewItemData();
            vData.ItemID = 10238;
            // This item is always sent as `Collapsed`, whatever the other values are.
            vData.Value = Visibility.Collapsed;
            ret.Add(vData);

            return ret;
        }

        /// <summary>
        /// 機器情報アイテムデータリストの値にそれぞれ対応した値をセットする.
        /// </summary>
        /// <param name="itemDataList">機器情報アイテムデータリスト.</param>
        /// <param name="devList">機器情報リスト.</param>
        /// <param name="isTmp">スナップショット用：trueの場合_tmpDevDataの情報を、falseの場合_devDataDicの情報を使用する.</param>
        public void SetItemData_DetectResultView(List<ViewItemData> itemDataList, List<TargetDeviceInfo> devList, bool isTmp = false)
        {
            // Credentials default to empty strings. When the list has no credential items, for
            // example because `UseContent` was off, empty user and password values are written to
            // every listed device.
            string camUser = string.Empty;
            string camPass = string.Empty;
            string recUser = string.Empty;
            string recPass = string.Empty;
            string othUser = string.Empty;
            string othPass = string.Empty;

            // If an ID occurs more than once, the last value wins. A value of the wrong type makes
            // the cast throw `InvalidCastException`.
            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case 10311:
                        camUser = (string)data.Value;
                        break;
                    case 10312:
                        camPass = SecureStringEx.ConvertToString((SecureString)data.Value);
                        break;
                    case 10313:
                        recUser = (string)data.Value;
                        break;
                    case 10314:
                        recPass = SecureStringEx.ConvertToString((SecureString)data.Value);
                        break;
                    case 10315:
                        othUser = (string)data.Value;
                        break;
                    case 10316:
                        othPass = SecureStringEx.ConvertToString((SecureString)data.Value);
                        break;
                    default:
                        break;
                }
            }

            Dictionary<int, DevSettingData> targetDic;
            if (!isTmp)
            {
                targetDic = DevDataDic;
            }
            else
            {
                targetDic = _tmpDevDataDic;
            }

            foreach (TargetDeviceInfo info in devList)
            {
                // Devices missing from the chosen dictionary are skipped silently.
                if (targetDic.ContainsKey(info.Id))
                {
                    DevSettingData dData = targetDic[info.Id];
                    string usr;
                    string pwd;

                    // Device types 1 and 5 get the camera credentials, type 0 gets the RecNX
                    // credentials, and every other type gets the Others credentials.
                    switch (info.DevType)
                    {
                        case 1:
                            usr = camUser;
                            pwd = camPass;
                            break;
                        case 0:
                            usr = recUser;
                            pwd = recPass;
                            break;
                        case 5:
                            usr = camUser;
                            pwd = camPass;
                            break;
                        default:
                            usr = othUser;
                            pwd = othPass;
                            break;
                    }

                    dData.SetItemValue(DevSettingData.DeviceProperty.BasicUser, usr);
                    dData.SetItemValue(DevSettingData.DeviceProperty.BasicPass, pwd);
                }
            }

            // The shared stored credentials are updated and persisted only when `UseContent` is
            // on. Otherwise only the per-device settings above change.
            if (_optionData.UseContent)
            {
                _authData.Camera.User = _authMgr.EncodeUserPass(camUser);
                _authData.Camera.Password = _authMgr.EncodeUserPass(camPass);
                _authData.RecNX.User = _authMgr.EncodeUserPass(recUser);
                _authData.RecNX.Password = _authMgr.EncodeUserPass(recPass);
                _authData.Others.User = _authMgr.EncodeUserPass(othUser);
                _authData.Others.Password = _authMgr.EncodeUserPass(othPass);
                this.SaveAuthData();
            }
        }
        #endregion

        #region IPアドレス範囲指定追加関連
        /// <summary>
        /// IPアドレス範囲指定追加のアイテムデータリストを作成します.
        /// </summary>
        /// <returns>アイテムデータリスト.</returns>
        public List<ViewItemData> GetitemData_IpAddrRangeSearchView()
        {
            // `SetItemData_IpAddrRangeSearchView` reads back the same IDs 10320 to 10326, plus
            // 10318 and 10319 from the view.
            List<ViewItemData> ret = new List<ViewItemData>();

            ViewItemData vData = new ViewItemData();
            vData.ItemID = 10320;
            // The default HTTP port 80 and HTTPS port 443 are sent as strings.
            vData.Value = 80.ToString(); //80(stringで保持している)
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10321;
            vData.Value = 443.ToString(); //443(stringで保持している)
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10328;
            vData.Value = _itemValue.SegmentHopLimit;
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10326;
            vData.Value = _optionData.UseContent;
            ret.Add(vData);

            // With `UseContent` on, the camera and RecNX credentials are prefilled. In this view
            // the HTTP-only flag is also sent only in that case.
            if (_optionData.UseContent)
            {
                vData = new ViewItemData();
                vData.ItemID = 10322;
                vData.Value = _authMgr.DecodeUserPass(_authData.Camera.User);
                ret.Add(vData);

                SecureString secPass = new SecureString();
                SecureStringEx.AppendString(secPass, _authMgr.DecodeUserPass(_authData.Camera.Password));
                vData = new ViewItemData();
                vData.ItemID = 10323;
                vData.Value = secPass;
                ret.Add(vData);

                vData = new ViewItemData();
                vData.ItemID = 10324;
                vData.Value = _authMgr.DecodeUserPass(_authData.RecNX.User);
                ret.Add(vData);

                secPass = new SecureString();
                SecureStringEx.AppendString(secPass, _authMgr.DecodeUserPass(_authData.RecNX.Password));
                vData = new ViewItemData();
                vData.ItemID = 10325;
                vData.Value = secPass;
                ret.Add(vData);

                //HTTPオンリーフラグ
                vData = new ViewItemData();
                vData.ItemID = 10388;
                vData.Value = _itemValue.IsHttpOnly;
                ret.Add(vData);
            }

            return ret;
        }

        /// <summary>
        /// IPアドレス範囲追加のアイテムデータリストにそれぞれ対応した値にセットします.
        /// </summary>
        /// <param name="itemDataList">IPアドレス範囲指定追加のアイテムデータリスト.</param>
        public void SetItemData_IpAddrRangeSearchView(List<ViewItemData> itemDataList)
        {
            // Each recognised item is copied into `_itemValue`, and unknown IDs are ignored.
            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case 10318:
                        _itemValue.IPRangeIpAddr = (string)data.Value;
                        break;
                    case 10319:
                        _itemValue.IPRangeHTTPConnect = (bool)data.Value;
                        break;
                    case 10320:
                        _itemValue.IPRangePortNumHttp = (int)data.Value;
                        break;
                    case 10321:
                        _itemValue.IPRangePortNumHttps = (int)data.Value;
                        break;
                    case 10322:
                        _itemValue.IPRangeCamUser = (string)data.Value;
                        break;
                    case 10323:
                        _itemValue.IPRangeCamPass = SecureStringEx.ConvertToString((SecureString)data.Value);
                        break;
                    case 10324:
                        _itemValue.IPRangeRecUser = (string)data.Value;
                        break;
                    case 10325:
                        _itemValue.IPRangeRecPass = SecureStringEx.ConvertToString((SecureString)data.Value);
                        break;
                    // The option is saved to disk right away, and it is set before the credential
                    // check below. A value changed in this same list therefore decides whether
                    // credentials are stored.
                    case 10326:
                        _optionData.UseContent = (bool)data.Value;
                        _optionData.Save(SharedInstance.AppDataPath);
                        break;
                    default:
                        break;
                }
            }

            // Credentials come from `_itemValue`. If the list did not contain them, values left
            // there from an earlier call are what gets encoded and saved.
            if (_optionData.UseContent)
            {
                _authData.Camera.User = _authMgr.EncodeUserPass(_itemValue.IPRangeCamUser);
                _authData.Camera.Password = _authMgr.EncodeUserPass(_itemValue.IPRangeCamPass);
                _authData.RecNX.User = _authMgr.EncodeUserPass(_itemValue.IPRangeRecUser);
                _authData.RecNX.Password = _authMgr.EncodeUserPass(_itemValue.IPRangeRecPass);
                this.SaveAuthData();
            }

            // This flag is always set at the end, whatever the list contained.
            _itemValue.IPRangeNoFindTarget = true;
        }
        #endregion

        #region マニュアル追加関連
        /// <summary>
        /// マニュアル追加のアイテムデータリストを作成します.
        /// </summary>
        /// <returns>マニュアル追加のアイテムデータリスト.</returns>
        public List<ViewItemData> GetItemData_ManualAddView()
        {
            List<ViewItemData> ret = new List<ViewItemData>();
            ViewItemData vData;

            // The model choice list is built only once, on the first call, and the same list
            // instance is reused afterwards.
            if (_modelComboItemList == null)
            {
                _modelComboItemList = new List<ComboItemInfo>();

                //一般モデル
                List<LanguageItemInfo> widModelList = _objItemWordCtrl.ModelProperty;
                if (widModelList != null)
                {
                    // General models are added first, then recorder models. A null property list
                    // simply contributes no entries.
                    for (int i = 0; i < widModelList.Count; i++)
                    {
                        ComboItemInfo comboInfo2 = new ComboItemInfo();
                        comboInfo2.Value = widModelList[i].Value;
                        comboInfo2.ValueString = widModelList[i].ValueStr;
                        _modelComboItemList.Add(comboInfo2);
                    }
                }

                //ネットワークレコーダ
                List<LanguageItemInfo> widRecorderModelList = _objItemWordCtrl.RecorderModelProperty;
                if (widRecorderModelList != null)
                {
                    for (int i = 0; i < widRecorderModelList.Count; i++)
                    {
                        ComboItemInfo comboInfo3 = new ComboItemInfo();
                        comboInfo3.Value = widRecorderModelList[i].Value;
                        comboInfo3.ValueString = widRecorderModelList[i].ValueStr;
                        _modelComboItemList.Add(comboInfo3);
                    }
                }
            }
            else
            {
                // On later calls, the existing items only have their fonts reinitialized.
                foreach (ComboItemInfo info in _modelComboItemList)
                {
                    //各フォントを再度取得する（メモリリーク対応）
                    info.InitializeFont();
                }
            }

            vData = new ViewItemData();
            vData.ItemID = 10329;
            vData.Value = _modelComboItemList;
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10330;
            vData.Value = 208; //初期値は208(intで保持している)
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10331;
            vData.Value = _itemValue.ManualDefaultStIp;
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10332;
            vData.Value = _itemValue.ManualDefaultEnIp;
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10334;
            vData.Value = 80.ToString(); //80(stringで保持している)
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10335;
            vData.Value = 443.ToString(); //443(stringで保持している)
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10340;
            vData.Value = _optionData.UseContent;
            ret.Add(vData);

            vData = new ViewItemData();
            vData.ItemID = 10341;
            // The IP duplicate manager object itself is passed, so the view works on the same
            // instance that the model holds.
            vData.Value = _ipDuplicateMgr;
            ret.Add(vData);

            // Credential items are sent only with `UseContent` on; the HTTP-only flag below is
            // sent in every case.
            if (_optionData.UseContent)
            {
                vData = new ViewItemData();
                vData.ItemID = 10336;
                vData.Value = _authMgr.DecodeUserPass(_authData.Camera.User);
                ret.Add(vData);

                SecureString secPass = new SecureString();
                SecureStringEx.AppendString(secPass, _authMgr.DecodeUserPass(_authData.Camera.Password));
                vData = new ViewItemData();
                vData.ItemID = 10337;
                vData.Value = secPass;
                ret.Add(vData);

                vData = new ViewItemData();
                vData.ItemID = 10338;
                vData.Value = _authMgr.DecodeUserPass(_authData.RecNX.User);
                ret.Add(vData);

                secPass = new SecureString();
                SecureStringEx.AppendString(secPass, _authMgr.DecodeUserPass(_authData.RecNX.Password));
                vData = new ViewItemData();
                vData.ItemID = 10339;
                vData.Value = secPass;
                ret.Add(vData);
            }

            //HTTPオンリーフラグ
            vData = new ViewItemData();
            vData.ItemID = 10388;
            vData.Value = _itemValue.IsHttpOnly;
            ret.Add(vData);

            return ret;
        }

        /// <summary>
        /// マニュアル追加のアイテムデータリストにそれぞれ対応した値にセットします.
        /// </summary>
        /// <param name="itemDataList">マニュアル追加のアイテムデータリスト.</param>
        public void SetItemData_ManualAddView(List<ViewItemData> itemDataList)
        {
            // Each IP address is converted from a string with `ConvertIp.ToInt` before it is
            // stored in `_itemValue`.
            string ipdStart;
            string ipdEnd;

            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case 10329:
                        _itemValue.ManualDevModelName = (string)data.Value;
                        break;
                    case 10331:
                        ipdStart = (string)data.Value;
                        _itemValue.ManualStartIpAddr = ConvertIp.ToInt(ipdStart);
                        break;
                    case 10332:
                        // A null end address leaves the previously stored `ManualEndIpAddr`
                        // unchanged.
                        if (data.Value != null)
                        {
                            ipdEnd = (string)data.Value;
                            _itemValue.ManualEndIpAddr = ConvertIp.ToInt(ipdEnd);
                        }
                        break;
                    case 10333:
                        _itemValue.ManualHTTPConnect = (bool)data.Value;
                        break;
                    case 10334:
                        _itemValue.ManualPortNumHttp = (int)data.Value;
                        break;
                    case 10335:
                        _itemValue.ManualPortNumHttps = (int)data.Value;
                        break;
                    case 10336:
                        _itemValue.ManualCamUserName = (string)data.Value;
                        break;
                    case 10337:
                        _itemValue.ManualCamPassword = SecureStringEx.ConvertToString((SecureString)data.Value);
                        break;
                    case 10338:
                        _itemValue.ManualRecUserName = (string)data.Value;
                        break;
                    case 10339:
                        _itemValue.ManualRecPassword = SecureStringEx.ConvertToString((SecureString)data.Value);
                        break;
                    case 10340:
                        // The option is saved to disk right away and governs the credential update
                        // that follows the loop.
                        _optionData.UseContent = (bool)data.Value;
                        _optionData.Save(SharedInstance.AppDataPath);
                        break;
                    default:
                        break;
                }
            }

            // Stores and persists the manual-add camera and RecNX credentials as the shared
            // defaults, in encoded form, which the other views then decode and prefill.
            if (_optionData.UseContent)
            {
                _authData.Camera.User = _authMgr.EncodeUserPass(_itemValue.ManualCamUserName);
                _authData.Camera.Password = _authMgr.EncodeUserPass(_itemValue.ManualCamPassword);
                _authData.RecNX.User = _authMgr.EncodeUserPass(_itemValue.ManualRecUserName);
                _authData.RecNX.Password = _authMgr.EncodeUserPass(_itemValue.ManualRecPassword);
                this.SaveAuthData();
            }
        }
        #endregion
    }
}
