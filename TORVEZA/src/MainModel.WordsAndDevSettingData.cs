/*
 * Builds model name lists, setting-item labels and per-model device setting objects for the admin
 * console from database tables. DBfromWordsTableCreate fills an ItemWordCtrl with model names and
 * setting-item labels. It turns each stored "Type::Member" word into an enum value through
 * ConvertWordToEnumValue, and each id_name into text through WordCtrl.
 * DevSettingDataInstanceCreate picks the model row that applies to one device, then loads that
 * row's value ranges and initial values for the device and for each extra channel into a
 * DevSettingData. Both methods rely on lookup tables in the class fields, such as the device
 * property maps and the wait time and model id tables, being loaded before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Input;

using Lorvolin.Bus.AdminConsole.dbAccess;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        //-------------------------------------
        // Word table create
        //-------------------------------------
        public void DBfromWordsTableCreate(ref ItemWordCtrl itemWordCtrl)
        {
            // class create
            itemWordCtrl = new ItemWordCtrl();

            //-------------------------------------
            // camera model type/string
            //-------------------------------------
            //
            // Get camera type words (model_types 0 / 1)
            //
            List<LanguageItemInfo> cameraModelPropertys = new List<LanguageItemInfo>();
            // Model types 0 and 1 are read in one query. Ordering by model_value fixes the order
            // in which the entries are added to cameraModelPropertys.
            string str = string.Format("select * from t_model_info where model_types = {0} or model_types = {1} order by model_value;", 0, 1);
            System.Data.DataTable tbl = new System.Data.DataTable();
            _objDB.SelectDB(tbl, str);
            // A row counts only when destination is 1 and its support level is neither
            // EN_AcCrSupNon nor EN_AcCrSupMonitorOnly. int.Parse throws on a non-numeric column
            // value, which ends the whole build with an exception.
            foreach (DataRow dr in tbl.Rows)
            {
                // Get camera type
                if ((int.Parse(dr["destination"].ToString()) == 1) &&
                    (int.Parse(dr["supportlevel"].ToString()) != (int)AcDevSetting.EN_CameraSupportLevel.EN_AcCrSupNon) &&
                    (int.Parse(dr["supportlevel"].ToString()) != (int)AcDevSetting.EN_CameraSupportLevel.EN_AcCrSupMonitorOnly))
                {
                    // The query already limits model_types to 0 or 1, so this check repeats that
                    // filter for the rows read here.
                    int modeltype = int.Parse(dr["model_types"].ToString());
                    if ((modeltype == 0) ||
                        (modeltype == 1))
                    {
                        // Get camera model string
                        string word = dr["model_value"].ToString();
                        // value stays -1 unless the conversion succeeds. An empty model_value
                        // converts successfully to -2 and "NONE" converts to -1, so such rows also
                        // pass the conversion check below.
                        int value = -1;
                        // Convert string to DEVSETTING_整数::XXX enum value
                        if (ConvertWordToEnumValue(word, typeof(SystemAdmin.ModelCamera), ref value))
                        {
                            // カメラモデルが AW-HE 40W／AW-HE 41W 以外のモデル
                            if (value != (int)AcDevSetting.ModelCamera.EN_AcCrMIscAWHE_Old && value != (int)EN_ModelNoCam.EN_AnyCamera)
                            {
                                // get Camera modelstring
                                int mID = int.Parse(dr["id_name"].ToString());
                                // Rows whose value is the old AW-HE model or EN_AnyCamera were
                                // excluded just above. When id_name is -1 the label stays empty
                                // text and the entry is still added, without a word lookup.
                                string s = string.Empty;
                                if (mID != -1)
                                {
                                    // WordCtrl turns the id_name into the label text. Every list
                                    // built in this method uses the same id-to-text step.
                                    s = this.WordCtrl.GetWord(mID);
                                }
                                // Each entry pairs the label text with the converted enum value.
                                cameraModelPropertys.Add(new LanguageItemInfo(s, value));
                            }
                        }
                    }
                }
            }

            //-------------------------------------
            // recorder modle type/string
            //-------------------------------------
            List<LanguageItemInfo> recorderModelPropertys = new List<LanguageItemInfo>();
            //
            // Get recorder type words (model_types 2)
            //
            str = string.Format("select * from t_model_info where model_types = {0} order by model_value;", 2);
            // A new DataTable is created before each query, so each loop reads only the rows of
            // its own query.
            tbl = new System.Data.DataTable();
            _objDB.SelectDB(tbl, str);
            // Recorder rows use the same destination and support level filters as cameras, plus a
            // model_types check of 2.
            foreach (DataRow dr in tbl.Rows)
            {
                // Get recorder type
                if ((int.Parse(dr["destination"].ToString()) == 1) &&
                    (int.Parse(dr["supportlevel"].ToString()) != (int)AcDevSetting.EN_CameraSupportLevel.EN_AcCrSupNon) &&
                    (int.Parse(dr["supportlevel"].ToString()) != (int)AcDevSetting.EN_CameraSupportLevel.EN_AcCrSupMonitorOnly) &&
                    (int.Parse(dr["model_types"].ToString()) == 2))
                {
                    // Get recorder model string
                    string word = dr["model_value"].ToString();
                    // The type passed to the converter only selects the assembly that is searched.
                    // The enum actually used is the one named before "::" in model_value, so a row
                    // resolves against whichever enum of that name the assembly holds.
                    int value = -1;
                    // Convert string to DEVSETTING_整数::XXX enum value
                    if (ConvertWordToEnumValue(word, typeof(SystemAdmin.ModelRecorder), ref value))
                    {
                        // get recorder modelstring
                        int mID = int.Parse(dr["id_name"].ToString());
                        // Same empty-label rule as for cameras: an id_name of -1 gives an entry
                        // with empty text.
                        string s = string.Empty;
                        if (mID != -1)
                        {
                            s = this.WordCtrl.GetWord(mID);
                        }
                        // Unlike cameras, no model value is excluded here. Every converted
                        // recorder row is added.
                        recorderModelPropertys.Add(new LanguageItemInfo(s, value));
                    }
                }
            }

            //-------------------------------------
            // decoder modle type/string
            //-------------------------------------
            //
            // Get decoder type words (model_types 3)
            //
            str = string.Format("select * from t_model_info where model_types = {0} order by model_value;",
                                                                          3);
            // Fresh table for the decoder query, for the same reason as above.
            tbl = new System.Data.DataTable();
            _objDB.SelectDB(tbl, str);
            // Decoder rows use the same filters with model_types 3. Their converted entries are
            // appended to recorderModelPropertys rather than to a list of their own.
            foreach (DataRow dr in tbl.Rows)
            {
                // Get decoder type
                if ((int.Parse(dr["destination"].ToString()) == 1) &&
                    (int.Parse(dr["supportlevel"].ToString()) != (int)AcDevSetting.EN_CameraSupportLevel.EN_AcCrSupNon) &&
                    (int.Parse(dr["supportlevel"].ToString()) != (int)AcDevSetting.EN_CameraSupportLevel.EN_AcCrSupMonitorOnly) &&
                    (int.Parse(dr["model_types"].ToString()) == 3))
                {
                    // Get decoder model string
                    string word = dr["model_value"].ToString();
                    // Conversion starts from -1 as in the other loops. Here the lookup assembly
                    // comes from SystemAdmin.ModelDecoder.
                    int value = -1;
                    // Convert string to DEVSETTING_整数::XXX enum value
                    if (ConvertWordToEnumValue(word, typeof(SystemAdmin.ModelDecoder), ref value))
                    {
                        // get decoder modelstring
                        int mID = int.Parse(dr["id_name"].ToString());
                        string s = string.Empty;
                        if (mID != -1)
                        {
                            s = this.WordCtrl.GetWord(mID);
                        }
                        recorderModelPropertys.Add(new LanguageItemInfo(s, value));
                    }
                }
            }

            // Set to collection
            itemWordCtrl.ModelProperty = cameraModelPropertys;
            // RecorderModelProperty therefore holds the recorder entries followed by the decoder
            // entries, each group ordered by model_value. Camera entries go only into
            // ModelProperty.
            itemWordCtrl.RecorderModelProperty = recorderModelPropertys;

            //-------------------------------------
            // setting item string
            //-------------------------------------
            str = string.Empty;

            // Get property string
            Dictionary<DevSettingData.DeviceProperty, List<LanguageItemInfo>> propertyString = new Dictionary<DevSettingData.DeviceProperty, List<LanguageItemInfo>>();

            // Get channel item property string
            Dictionary<DevSettingData.DevicePropertyCh, List<LanguageItemInfo>> propertyString_Ch = new Dictionary<DevSettingData.DevicePropertyCh, List<LanguageItemInfo>>();

            // Get day/night property string
            Dictionary<DevSettingData.DateTimeProperty, List<LanguageItemInfo>> dateTimeString = new Dictionary<DevSettingData.DateTimeProperty, List<LanguageItemInfo>>();
            // _devicePropertyTbl maps a database id_deviceproperty (the key, used in the query) to
            // a DeviceProperty value (the value, used as dictionary key). Example: an entry {12,
            // 3} queries id_deviceproperty = 12 and stores the labels under (DeviceProperty)3.
            foreach (KeyValuePair<int, int> dp in this._devicePropertyTbl)
            {
                // A new table for each property keeps rows of the previous property out of this
                // one.
                tbl = new System.Data.DataTable();
                // Get param string
                str = string.Format("select * from t_name_param where id_deviceproperty = {0};", dp.Key);
                _objDB.SelectDB(tbl, str);
                List<LanguageItemInfo> propertyDataString = new List<LanguageItemInfo>();
                // Each t_name_param row supplies a param_value word, converted to an enum value,
                // and an id_name, turned into label text.
                foreach (DataRow dr in tbl.Rows)
                {
                    string word = dr["param_value"].ToString();
                    int value = -1;
                    // Conbert value(enum value)
                    if (ConvertWordToEnumValue(word, typeof(AcSettingCtrl.AcSettingCtrl), ref value))
                    {
                        // get string
                        int mID = int.Parse(dr["id_name"].ToString());
                        string s = string.Empty;
                        if (mID != -1)
                        {
                            s = this.WordCtrl.GetWord(mID);
                        }
                        // Set object
                        propertyDataString.Add(new LanguageItemInfo(s, value));
                    }
                }
                // A property with no convertible rows gets no dictionary entry, so readers of
                // PropertyString must check for the key. Add throws if two database ids map to the
                // same property value.
                if (propertyDataString.Count != 0)
                {
                    propertyString.Add((DevSettingData.DeviceProperty)dp.Value, propertyDataString);
                }
            }
            // Same steps as above for per-channel properties, stored under DevicePropertyCh keys.
            foreach (KeyValuePair<int, int> dp in this._devicePropertyTbl_Ch)
            {
                tbl = new System.Data.DataTable();
                // Get param string
                str = string.Format("select * from t_name_param where id_deviceproperty = {0};", dp.Key);
                _objDB.SelectDB(tbl, str);
                List<LanguageItemInfo> propertyDataString = new List<LanguageItemInfo>();
                foreach (DataRow dr in tbl.Rows)
                {
                    string word = dr["param_value"].ToString();
                    int value = -1;
                    // Conbert value(enum value)
                    if (ConvertWordToEnumValue(word, typeof(AcSettingCtrl.AcSettingCtrl), ref value))
                    {
                        // get string
                        int mID = int.Parse(dr["id_name"].ToString());
                        string s = string.Empty;
                        if (mID != -1)
                        {
                            s = this.WordCtrl.GetWord(mID);
                        }
                        // Set object
                        propertyDataString.Add(new LanguageItemInfo(s, value));
                    }
                }
                if (propertyDataString.Count != 0)
                {
                    propertyString_Ch.Add((DevSettingData.DevicePropertyCh)dp.Value, propertyDataString);
                }
            }
            // Same steps again for day/time properties, stored under DateTimeProperty keys.
            foreach (KeyValuePair<int, int> dp in this._devicePropertyTbl_DayTime)
            {
                tbl = new System.Data.DataTable();
                // Get param string
                str = string.Format("select * from t_name_param where id_deviceproperty = {0};", dp.Key);
                _objDB.SelectDB(tbl, str);
                List<LanguageItemInfo> propertyDataString = new List<LanguageItemInfo>();
                foreach (DataRow dr in tbl.Rows)
                {
                    string word = dr["param_value"].ToString();
                    int value = -1;
                    // Conbert value(enum value)
                    if (ConvertWordToEnumValue(word, typeof(AcSettingCtrl.AcSettingCtrl), ref value))
                    {
                        // get string
                        int mID = int.Parse(dr["id_name"].ToString());
                        string s = string.Empty;
                        if (mID != -1)
                        {
                            s = this.WordCtrl.GetWord(mID);
                        }
                        // Set object
                        propertyDataString.Add(new LanguageItemInfo(s, value));
                    }
                }
                if (propertyDataString.Count != 0)
                {
                    dateTimeString.Add((DevSettingData.DateTimeProperty)dp.Value, propertyDataString);
                }
            }
            //-------------------------------------
            // langugage item collection
            //-------------------------------------
            itemWordCtrl.PropertyString = propertyString;
            // The three label dictionaries are handed over only after all three loops have
            // finished.
            itemWordCtrl.PropertyString_Ch = propertyString_Ch;
            itemWordCtrl.DateTimeString = dateTimeString;
        }

        /// <summary>
        /// WORD文字列をEnum値へ変換
        /// </summary>
        /// <param name="word">WORD文字列</param>
        /// <param name="baseType">タイプインスタンス(Enumの基底タイプ)</param>
        /// <param name="value">変換後の値</param>
        /// <returns>結果</returns>
        private bool ConvertWordToEnumValue(string word, Type baseType, ref int value)
        {
            // The result is true only on the empty or "NONE" shortcuts or after a successful
            // Enum.Parse. On a false result value keeps what the caller passed in, except after a
            // parse exception, where it becomes -1.
            bool ret = false;
            if (baseType == null)
            {
                // A null baseType gives false and leaves value unchanged, because there is no
                // assembly to search.
                return ret;
            }
            if (string.IsNullOrEmpty(word))
            {
                // A null or empty word succeeds with -2, which keeps it apart from the explicit
                // "NONE" word, which succeeds with -1.
                value = -2;
                return true;
            }
            else
            {
                // CompareTo is case-sensitive, so "none" or "None" skip this shortcut. Lacking
                // "::", they then match no type and return false.
                if (word.CompareTo("NONE") == 0)
                {
                    value = -1;
                    return true;
                }
            }
            string[] sep = new string[] { "::" };
            // Example: "MyEnum::Member" splits into baseWord "MyEnum" and enumWord "Member". A
            // word without "::" leaves both parts empty, so no type matches and false is returned.
            // With more than one "::", only the first two parts are used.
            string[] words = word.Split(sep, StringSplitOptions.None);
            string baseWord = string.Empty;
            string enumWord = string.Empty;
            if (words.Length > 1)
            {
                baseWord = words[0];
                enumWord = words[1];
            }
            // basewordをもつタイプ検索
            foreach (TypeInfo typeInfo in baseType.Assembly.DefinedTypes)
            {
                if (typeInfo.Name == baseWord)
                {
                    // enumwordをメンバーにもつか調査
                    foreach (string name in Enum.GetNames(typeInfo))
                    {
                        // The member name must match exactly and with the same case. Enum.Parse
                        // then gives the member, which is cast to int.
                        if (name == enumWord)
                        {
                            // 一致検索
                            try
                            {
                                // Get type
                                Type t = typeInfo.AsType();
                                value = (int)Enum.Parse(t, name);
                                ret = true;
                            }
                            catch (Exception)
                            {
                                // A failed parse or cast returns false with value -1.
                                value = -1;
                            }
                            // The method returns at the first member match. If a type of that name
                            // lacks the member, the search goes on with later types of the same
                            // name.
                            return ret;
                        }
                    }

                }
            }
            return ret;
        }

        /// <summary>
        /// 機器情報格納クラスインスタンス作成
        /// </summary>
        /// <param name="modelType">機器タイプ</param>
        /// <param name="modelno">モデルNo</param>
        /// <param name="version">バージョン</param>
        /// <returns>機器情報格納クラスインスタンス</returns>
        public DevSettingData DevSettingDataInstanceCreate(int modelType, int modelno, string version)
        {
            // mID becomes the model row id used in every t_param_range and t_initialdata query
            // below. mIDtw and mID_any stay -1 when the camera model id table has no entry for
            // them, and those queries then run with id_model = -1.
            int mID = -1;
            int mIDtw = -1;
            int mID_any = -1;
            // Only the camera branch can set a channel count. For every other device type it stays
            // -1, so both channel loops are skipped.
            int channelNum = -1;
            DevSettingData data = new DevSettingData();

            // プロパティテーブル或いは機種テーブルが読み込まれていない場合にはnull
            if ((this._devicePropertyTbl == null) ||
                (this._devicePropertyTbl_Ch == null) ||
                (this._firmUpWaitTimeTbl_Cam == null) ||
                (this._firmUpWaitTimeTbl_Internal_Rec == null) ||
                (this._firmUpWaitTimeTbl_Display_Rec == null) ||
                (this._firmUpWaitTimeTbl_Dec == null) ||
                (this._firmUploadTypeTbl == null) ||
                (this._propertyDataTypeTbl == null) ||
                (this._propertyDataTypeTbl_Ch == null) ||
                (this._propertyDataTypeTbl_DayTime == null))
            {
                // Any missing table ends the method with null before any query runs, so callers
                // must handle a null result.
                return null;
            }

            // 対応カメラデフォルト値 PTZ
            if (_modelIdTbl_Cam.ContainsKey((int)AcDevSetting.ModelCamera.EN_AcCrMIscAWHE_Old))
            {
                // mIDtw is the model row of the old AW-HE camera. It is shared by Low and PTZ
                // support levels of cameras, recorders and decoders alike.
                mIDtw = _modelIdTbl_Cam[(int)AcDevSetting.ModelCamera.EN_AcCrMIscAWHE_Old];
            }
            // 対応カメラデフォルト値
            if (_modelIdTbl_Cam.ContainsKey((int)EN_ModelNoCam.EN_AnyCamera))
            {
                mID_any = _modelIdTbl_Cam[(int)EN_ModelNoCam.EN_AnyCamera];
            }

            // FTP is the default upload type. Only the camera branch below can replace it from
            // _firmUploadTypeTbl.
            data.FirmUploadType = (int)AcDevSetting.EN_FirmVerUpType.EN_FirmVerUpTypeFTP;
            // インスタンスの生成とDB情報からの機器情報設定
            if (modelType == (int)DevSettingModelInfo.TargetMasterInfo.EN_TargetModelKind.EN_TargetModelKindCamera)
            {   // 機器タイプ：カメラ
                // A camera with no specific model gets the default camera wait times and the
                // common model row, and version is forced to "0".
                if (modelno == (int)SystemAdmin.ModelCamera.EN_AcCrMAny)
                {   // モデルNo：None
                    data.FirmVerUpWaitTimeInternal = (int)AcDevSetting.EN_FirmVerUpWaitTime.EN_FirmVerWaitCam;
                    data.FirmVerUpWaitTimeDisplay = data.FirmVerUpWaitTimeInternal;
                    mID = mID_any;
                    version = "0";
                }
                else
                {   // モデルNo：None以外
                    // 対応カメラ内部処理時間セット
                    if (_firmUpWaitTimeTbl_Cam.ContainsKey(modelno))
                    {
                        // Models listed in the wait time table use their own value for both the
                        // internal and the display wait time. Others fall back to the camera
                        // default.
                        data.FirmVerUpWaitTimeInternal = _firmUpWaitTimeTbl_Cam[modelno];
                        data.FirmVerUpWaitTimeDisplay = _firmUpWaitTimeTbl_Cam[modelno];
                    }
                    else
                    {
                        data.FirmVerUpWaitTimeInternal = (int)AcDevSetting.EN_FirmVerUpWaitTime.EN_FirmVerWaitCam;
                        data.FirmVerUpWaitTimeDisplay = (int)AcDevSetting.EN_FirmVerUpWaitTime.EN_FirmVerWaitCam;
                    }   // 対応カメラ処理時間セット完了

                    // FWアップロードタイプセット
                    if (_firmUploadTypeTbl.ContainsKey(modelno))
                    {
                        data.FirmUploadType = _firmUploadTypeTbl[modelno];
                    }

                    // Ch数
                    if (_channelNumTbl_Cam.ContainsKey(modelno))
                    {
                        channelNum = _channelNumTbl_Cam[modelno];
                        // The channel count is passed to DevSettingData here and also kept in
                        // channelNum for the channel queries further down.
                        data.ChannelNumDesignation(channelNum);
                    }
                    // A model missing from either the model id table or the support level map uses
                    // the common row, and SupportedLevel is then not assigned here.
                    if ((!_modelIdTbl_Cam.ContainsKey(modelno)) || (!_objDeviceModel.SupportedCameraLevel.ContainsKey(modelno)))
                    {   // 当該機種がモデルテーブルに存在しない場合
                        mID = mID_any;   // 機種が不明なので共通値
                    }
                    else
                    {   // 当該機種がモデルテーブルに存在する場合
                        // 当該機種の対応レベルでデフォルト値の当該機種ローテーブルIDを取得
                        if (_objDeviceModel.SupportedCameraLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelHigh)
                        {   // 当該機種テーブルに設定する
                            // Level choice: High uses the model's own row, Low or PTZ use the
                            // shared row in mIDtw, and any other level uses the common row.
                            mID = _modelIdTbl_Cam[modelno];
                        }
                        else if (((_objDeviceModel.SupportedCameraLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelLow)) ||
                                ((_objDeviceModel.SupportedCameraLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelPTZ)))
                        {   // PTZまたは対応カメラPTZ相当の時は対応カメラ　PTZ
                            mID = mIDtw;
                        }
                        else
                        {   // 未対応　共通値の設定
                            // SupportedLevel is recorded after the row choice. It later decides
                            // whether memory card direct access is restricted.
                            mID = mID_any;
                        }
                        // 対応カメラレベル取得
                        data.SupportedLevel = _objDeviceModel.SupportedCameraLevel[modelno];
                    }
                }
            }
            else if (modelType == (int)DevSettingModelInfo.TargetMasterInfo.EN_TargetModelKind.EN_TargetModelKindRecorder)
            {   // 機器タイプ：レコーダ
                // Recorders take their internal and display wait times from separate tables. Each
                // falls back to EN_FirmVerWaitRec on its own when the model is not listed.
                if (_firmUpWaitTimeTbl_Internal_Rec.ContainsKey(modelno))
                {
                    data.FirmVerUpWaitTimeInternal = _firmUpWaitTimeTbl_Internal_Rec[modelno];
                }
                else
                {
                    data.FirmVerUpWaitTimeInternal = (int)AcDevSetting.EN_FirmVerUpWaitTime.EN_FirmVerWaitRec;
                }
                if (_firmUpWaitTimeTbl_Display_Rec.ContainsKey(modelno))
                {
                    data.FirmVerUpWaitTimeDisplay = _firmUpWaitTimeTbl_Display_Rec[modelno];
                }
                else
                {
                    data.FirmVerUpWaitTimeDisplay = (int)AcDevSetting.EN_FirmVerUpWaitTime.EN_FirmVerWaitRec;
                }

                // Same row choice as for cameras, using the recorder model id table and recorder
                // support levels.
                if ((!_modelIdTbl_Rec.ContainsKey(modelno)) || (!_objDeviceModel.SupportedRecorderLevel.ContainsKey(modelno)))
                {   // 当該機種がモデルテーブルに存在しない場合
                    mID = mID_any;   // 機種が不明なので共通値
                }
                else
                {   // 当該機種がモデルテーブルに存在する場合
                    // 当該機種の対応レベルでデフォルト値の当該機種ローテーブルIDを取得
                    if (_objDeviceModel.SupportedRecorderLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelHigh)
                    {   // 当該機種テーブルに設定する
                        mID = _modelIdTbl_Rec[modelno];
                    }
                    else if (((_objDeviceModel.SupportedRecorderLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelLow)) ||
                            ((_objDeviceModel.SupportedRecorderLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelPTZ)))
                    {   // PTZまたは対応カメラPTZ相当の時は対応カメラ　PTZ
                        // Recorders at Low or PTZ level use mIDtw, which comes from the camera
                        // model id table.
                        mID = mIDtw;
                    }
                    else
                    {   // 未対応　共通値の設定
                        mID = mID_any;
                    }
                    // 対応カメラレベル取得
                    data.SupportedLevel = _objDeviceModel.SupportedRecorderLevel[modelno];
                }
            }
            else if (modelType == (int)DevSettingModelInfo.TargetMasterInfo.EN_TargetModelKind.EN_TargetModelKindDecoder)
            {   // 機器タイプ：デコーダー
                // 対応カメラ内部処理時間セット
                if (_firmUpWaitTimeTbl_Dec.ContainsKey(modelno))
                {
                    // Decoders use one table for both wait times, with EN_FirmVerWaitDec as the
                    // fallback.
                    data.FirmVerUpWaitTimeInternal = _firmUpWaitTimeTbl_Dec[modelno];
                    data.FirmVerUpWaitTimeDisplay = _firmUpWaitTimeTbl_Dec[modelno];
                }
                else
                {
                    data.FirmVerUpWaitTimeInternal = (int)AcDevSetting.EN_FirmVerUpWaitTime.EN_FirmVerWaitDec;
                    data.FirmVerUpWaitTimeDisplay = (int)AcDevSetting.EN_FirmVerUpWaitTime.EN_FirmVerWaitDec;
                }   // 対応カメラ処理時間セット完了
                // Same row choice again, using the decoder model id table and decoder support
                // levels.
                if ((!_modelIdTbl_Dec.ContainsKey(modelno)) || (!_objDeviceModel.SupportedDecorderLevel.ContainsKey(modelno)))
                {   // 当該機種がモデルテーブルに存在しない場合
                    mID = mID_any;   // 機種が不明なので共通値
                }
                else
                {   // 当該機種がモデルテーブルに存在する場合
                    // 当該機種の対応レベルでデフォルト値の当該機種ローテーブルIDを取得
                    if (_objDeviceModel.SupportedDecorderLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelHigh)
                    {   // 当該機種テーブルに設定する
                        mID = _modelIdTbl_Dec[modelno];
                    }
                    else if (((_objDeviceModel.SupportedDecorderLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelLow)) ||
                            ((_objDeviceModel.SupportedDecorderLevel[modelno] == (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelPTZ)))
                    {   // PTZまたは対応カメラPTZ相当の時は対応カメラ　PTZ
                        mID = mIDtw;
                    }
                    else
                    {   // 未対応　共通値の設定
                        mID = mID_any;
                    }
                    // 対応カメラレベル取得
                    data.SupportedLevel = _objDeviceModel.SupportedDecorderLevel[modelno];
                }
            }
            else if (modelType == (int)DevSettingModelInfo.TargetMasterInfo.EN_TargetModelKind.EN_TargetModelKindTwin)
            {   // 機器タイプ：ツイン
                // Twin devices get zero wait times and the common row, and version is forced to
                // "0".
                data.FirmVerUpWaitTimeInternal = 0;
                data.FirmVerUpWaitTimeDisplay = 0;
                mID = mID_any;
                version = "0";
            }
            else
            {   // 機器タイプ：不明
                // Any unrecognised model type is handled the same way as a twin.
                data.FirmVerUpWaitTimeInternal = 0;
                data.FirmVerUpWaitTimeDisplay = 0;
                // 機種が不明なので共通値
                mID = mID_any;
                version = "0";
            }
            // Model number and type are stored as passed in, whatever branch was taken.
            data.ModelNo = modelno;
            data.ModelType = modelType;

            // These three tables come from the class fields that were checked for null at the
            // start.
            data.PropertyDataType = this._propertyDataTypeTbl;
            data.PropertyDataTypeCh = this._propertyDataTypeTbl_Ch;
            data.PropertyDataTypeDayTime = this._propertyDataTypeTbl_DayTime;

            // 設定アイテムの初期化
            DataTable tbl = new System.Data.DataTable();

            // 設定アイテムの初期化
            DataTable tbl_Ch = new System.Data.DataTable();

            string str = string.Empty;
            // paramRangeTbl is keyed by DeviceProperty value. paramRangeTbl_Ch is keyed by 0-based
            // channel index, then by DevicePropertyCh value.
            Dictionary<int, List<int>> paramRangeTbl = new Dictionary<int, List<int>>();
            Dictionary<int, Dictionary<int, List<int>>> paramRangeTbl_Ch =
                new Dictionary<int, Dictionary<int, List<int>>>();
            //
            // Param range get
            //
            str = string.Format("select * from t_param_range where id_model = {0} order by id_deviceproperty;", mID);
            // The ORDER BY keeps each property's rows together, which the grouping below needs. A
            // list is flushed each time id_deviceproperty changes, so a property split into two
            // runs would be added twice and Dictionary.Add would throw.
            _objDB.SelectDB(tbl, str);
            List<int> rangeList = new List<int>();
            // -1 means no group has started yet.
            int beforeDeviceproperty = -1;
            foreach (DataRow dr in tbl.Rows)
            {
                int deviceProperty = int.Parse(dr["id_deviceproperty"].ToString());
                // Rows for properties absent from _devicePropertyTbl are skipped entirely and
                // never start or end a group.
                if (this._devicePropertyTbl.ContainsKey(deviceProperty))
                {
                    // The first mapped row starts the group even when its word later fails to
                    // convert. A property whose words all fail leaves an empty list and is not
                    // added.
                    if (beforeDeviceproperty == -1)
                    {
                        beforeDeviceproperty = deviceProperty;
                    }
                    string word = dr["param_value"].ToString();
                    int value = -1;
                    // convert enum value
                    if (ConvertWordToEnumValue(word, typeof(AcSettingCtrl.AcSettingCtrl), ref value))
                    {
                        // Example: rows (5,"A"), (5,"B"), (8,"C") give {map[5]: [A,B], map[8]:
                        // [C]}. The change from 5 to 8 flushes [A,B], and [C] is flushed after the
                        // loop.
                        if (beforeDeviceproperty != deviceProperty)
                        {
                            if (rangeList.Count != 0)
                            {
                                paramRangeTbl.Add(this._devicePropertyTbl[beforeDeviceproperty], rangeList);
                            }
                            rangeList = new List<int>();
                            beforeDeviceproperty = deviceProperty;
                        }
                        rangeList.Add(value);
                    }
                }
            }
            // The last group is never followed by a property change, so it is flushed here.
            if (rangeList.Count != 0)
            {
                paramRangeTbl.Add(this._devicePropertyTbl[beforeDeviceproperty], rangeList);
            }
            data.ParamRange = paramRangeTbl;

            // Subtracting one leaves the number of additional channels. Example: 4 channels become
            // 3, and the loop runs i = 0..2, querying channels 1..3 and storing them under keys
            // 0..2. A count of 1 becomes 0 and an unset count becomes -2, so no channel is read.
            channelNum -= 1;
            for (int i = 0; (channelNum > 0) && (i < channelNum); i++)
            {
                Dictionary<int, List<int>> paramRangeTbl2 =
                    new Dictionary<int, List<int>>();

                //
                // Channel param range get
                //
                str = string.Format("select * from t_param_range where id_model = {0} and channel = {1} order by id_deviceproperty;", mID, i+1);
                _objDB.SelectDB(tbl_Ch, str);
                rangeList = new List<int>();
                // Each channel restarts the grouping with an empty list and no current property.
                beforeDeviceproperty = -1;
                foreach (DataRow dr in tbl_Ch.Rows)
                {
                    int deviceProperty = int.Parse(dr["id_deviceproperty"].ToString());
                    // Channel rows are filtered by the per-channel property map instead of the
                    // device-wide one.
                    if (this._devicePropertyTbl_Ch.ContainsKey(deviceProperty))
                    {
                        if (beforeDeviceproperty == -1)
                        {
                            beforeDeviceproperty = deviceProperty;
                        }
                        string word = dr["param_value"].ToString();
                        int value = -1;
                        // convert enum value
                        if (ConvertWordToEnumValue(word, typeof(AcSettingCtrl.AcSettingCtrl), ref value))
                        {
                            if (beforeDeviceproperty != deviceProperty)
                            {
                                if (rangeList.Count != 0)
                                {
                                    // Same flush-on-change grouping as the device-wide ranges,
                                    // keyed by DevicePropertyCh value.
                                    paramRangeTbl2.Add(this._devicePropertyTbl_Ch[beforeDeviceproperty], rangeList);
                                }
                                rangeList = new List<int>();
                                beforeDeviceproperty = deviceProperty;
                            }
                            rangeList.Add(value);
                        }
                    }
                }
                if (rangeList.Count != 0)
                {
                    paramRangeTbl2.Add(this._devicePropertyTbl_Ch[beforeDeviceproperty], rangeList);
                }
                // Every pass adds its channel key, even when the channel has no ranges, so
                // ParamRange_Ch gets one entry per additional channel.
                paramRangeTbl_Ch.Add(i, paramRangeTbl2);
            }

            // Add to master database data
            data.ParamRange_Ch = paramRangeTbl_Ch;


            // 初期値
            DataTable tblIniData = new System.Data.DataTable();
            Dictionary<int, string> iniDataTbl = new Dictionary<int, string>();
            Dictionary<int, Dictionary<int, string>> iniDataTbl_Ch = new Dictionary<int, Dictionary<int, string>>();

            // Rows with channel 0 hold the device-wide initial values, and channels 1 and up are
            // read in the loop further down.
            str = string.Format("select * from t_initialdata where id_model = {0} and channel = 0;", mID);
            _objDB.SelectDB(tblIniData, str);
            foreach (DataRow dr in tblIniData.Rows)
            {
                int deviceProperty = int.Parse(dr["id_deviceproperty"].ToString());
                string value = dr["initial_val"].ToString();
                if (this._devicePropertyTbl.ContainsKey(deviceProperty))
                {
                    // Add throws if two rows map to the same property value.
                    iniDataTbl.Add(this._devicePropertyTbl[deviceProperty], value);
                }
            }

            foreach (KeyValuePair<int, string> kvp in iniDataTbl)
            {
                // SupportedLevel is assigned only when the model was found in both its model id
                // table and its support level map; otherwise its default value decides this check.
                // The narrowing runs inside the loop over initial values, so it happens only when
                // the model has at least one device-wide initial value.
                if (data.SupportedLevel != (int)DevSettingModelInfo.DevInfo.ServiceLevelResolveType.EN_ServiceLevelHigh)
                {   // 対応装置レベル高以外は略低でFixedPoint拡張を認めないためメモリカードダイレクトをDISABLEにする
                    // The break ends the key enumeration right after the value is replaced, so
                    // enumeration never continues after the dictionary has changed.
                    foreach (int key in data.ParamRange.Keys)
                    {
                        if (key == (int)DevSettingData.DeviceProperty.MemoryCardDirectAccess)
                        {
                            List<int> setRangeTbl = new List<int>();
                            setRangeTbl.Add((int)SystemAdmin.SetValue.EN_SetDisable);
                            data.ParamRange[key] = setRangeTbl;
                            break;
                        }
                    }
                }
                // The stored int key is cast back to DeviceProperty for SetItemValue.
                data.SetItemValue((DevSettingData.DeviceProperty)(kvp.Key), kvp.Value);
            }

            for (int i = 0; (channelNum > 0) && (i < channelNum); i++)
            {
                Dictionary<int, string> iniDataTbl2 = new Dictionary<int, string>();
                // The query uses channel i+1 while the result is stored under i, matching the
                // 0-based keys of ParamRange_Ch.
                str = string.Format("select * from t_initialdata where id_model = {0} and channel = {1};", mID, i+1);
                _objDB.SelectDB(tblIniData, str);
                foreach (DataRow dr in tblIniData.Rows)
                {
                    int deviceProperty = int.Parse(dr["id_deviceproperty"].ToString());
                    string value = dr["initial_val"].ToString();
                    if (this._devicePropertyTbl_Ch.ContainsKey(deviceProperty))
                    {
                        iniDataTbl2.Add(this._devicePropertyTbl_Ch[deviceProperty], value);
                    }
                }
                // As with the ranges, each channel gets a key even when no initial value was
                // found.
                iniDataTbl_Ch.Add(i, iniDataTbl2);
            }

            foreach (KeyValuePair<int, Dictionary<int, string>> kvp in iniDataTbl_Ch)
            {
                foreach (KeyValuePair<int, string> kvp2 in kvp.Value)
                {
                    // The channel overload of SetItemValue gets the 0-based channel index from the
                    // outer key.
                    data.SetItemValue((DevSettingData.DevicePropertyCh)(kvp2.Key), kvp2.Value, kvp.Key);
                }
            }
            // Called only after all device-wide and channel initial values have been applied, so
            // it sees the complete set.
            data.SetItemBeforeValue();

            // 拡張プロパティの設定
            this.SetExtAppDataToDevSetting(data);

            // The filled object is returned. The missing-table check at the start gives the only
            // null result.
            return data;
        }

        /// <summary>
        /// FWアップデートタイプ入替
        /// </summary>
        /// <param name="devInfos">機器情報リスト</param>
        public void GetFirmUploadType(List<TargetDeviceInfo> devInfos)
        {
            // Entries are updated in place and none are added or removed. Devices that are
            // DB-registered cameras, have no firmware string, or whose firmware model number is
            // not in _firmUploadTypeTbl keep their current FirmVerUpType.
            for (int cnt = 0; cnt < devInfos.Count; cnt++)
            {
                TargetDeviceInfo devInfo = devInfos[cnt];
                if (!devInfo.IsDbRegCamera)
                {
                    if (String.IsNullOrEmpty(devInfo.Firmware) == false)
                    {
                        int firmModel = -1;
                        int fwModelno = -1;
                        // ChangeModelNo derives the model numbers from the firmware string. If it
                        // leaves fwModelno at -1, that value is looked up like any other key.
                        DeviceInfoBasic.ChangeModelNo(devInfo.Firmware, ref firmModel, ref fwModelno);
                        if (_firmUploadTypeTbl.ContainsKey(fwModelno))
                        {
                            // Only the upload type changes. The device's other fields are left as
                            // they are.
                            devInfo.FirmVerUpType = _firmUploadTypeTbl[fwModelno];
                        }
                    }
                }
            }
        }

        //--------------------------------------------
        // log
        //--------------------------------------------
        public void LogWinOpen(string winName, string method)
        {
            // Writes an info-level entry with the window and method names and the text "opened".
            // The other fields are empty strings.
            SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.EN_LOG_INFO, "", "", winName, method, "opened", "", "");
        }
        public void LogWinClose(string winName, string method)
        {
            // Same entry as LogWinOpen, with the text "closed" instead.
            SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.EN_LOG_INFO, "", "", winName, method, "closed", "", "");
        }
    }
}
