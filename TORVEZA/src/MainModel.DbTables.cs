/*
 * Loads device-model and parameter lookup tables from SQL tables into dictionaries on MainModel,
 * then hands several of them to collaborators: DeviceInfoBasic.DeviceModelNames, _objCgiCreate,
 * _objSetdataConversion and _objDeviceModel. DBfromTableCreate runs a fixed sequence of selects
 * through _objDB.SelectDB and turns text columns into enum ints with ConvertWordToEnumValue; rows
 * where that conversion returns false are skipped. The order of the sections matters. The three
 * property-id tables and _cgiParamIDTbl must exist before the CGI section reads them, and the
 * recorder, camera and decoder DataTables are read again for support levels.
 * DBfromWordsTableCreate forwards _objItemWordCtrl by reference to an overload.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using System;
    using System.Windows;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Net.Sockets;
    using System.Web;
    using System.Text;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Lorvolin.Bus.AdminConsole.dbAccess;
    using Lorvolin.Bus.AdminConsole.AcSettingCtrl.SettingItem;
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
    using System.Data;

    public partial class MainModel
    {
        #region private

        /// <summary>
        /// SQLデータベーステーブルからクラスの各パラメータテーブルを作成する
        /// </summary>
        private void DBfromTableCreate()
        {
            // Each device kind gets a new list. ReadOnlyCollection wraps its list rather than
            // copying it, so reusing one list would change the collections already stored in
            // TypDeviceModelName.
            List<ModelInfo> TmpModel = null;

            // All tables are recreated on each call, so a second call replaces the earlier
            // contents. This also keeps the Add calls below from throwing on keys left over from a
            // previous load.
            TypDeviceModelName = new Dictionary<eSaDeviceKinds, ReadOnlyCollection<ModelInfo>>();
            _firmUpWaitTimeTbl_Internal_Rec = new Dictionary<int, int>();
            _firmUpWaitTimeTbl_Display_Rec = new Dictionary<int, int>();
            _firmUpWaitTimeTbl_Cam = new Dictionary<int, int>();
            _firmUpWaitTimeTbl_Dec = new Dictionary<int, int>();
            _firmUploadTypeTbl = new Dictionary<int, int>();

            #region レコーダ

            _modelIdTbl_Rec = new Dictionary<int, int>();

            // Only rows whose model_types equals the numeric value of
            // DatabaseTable.DeviceKinds.Recorder are selected.
            string strSQLCmd = string.Format("select * from t_model_info where model_types = {0};", (int)DatabaseTable.DeviceKinds.Recorder);
            var dtModelInfRec = new DataTable();
            // SelectDB fills dtModelInfRec. The table is kept and scanned again in the
            // SupportedModel section to read destination and supportlevel.
            this._objDB.SelectDB(dtModelInfRec, strSQLCmd);
            TmpModel = new List<ModelInfo>();
            foreach (DataRow dr in dtModelInfRec.Rows)
            {
                // int.Parse throws on a non-numeric or null column, because DBNull converts to an
                // empty string. One bad row aborts the whole load.
                int id = int.Parse(dr["id_model"].ToString());
                string strName = dr["model_name"].ToString();
                string strValue = dr["model_value"].ToString();
                int mR = -1;
                // mR receives the enum value through ref. A row whose model_value does not convert
                // to a ModelRecorder value is left out of every recorder table.
                if (this.ConvertWordToEnumValue(strValue, typeof(SystemAdmin.ModelRecorder), ref mR))
                {
                    int ipinf = int.Parse(dr["model_info"].ToString());
                    // model_info is cast straight to IPAddrChangeable, and an int outside the
                    // enum's defined members is accepted without error.
                    TmpModel.Add(new ModelRecorderInfo(mR, strName, (ModelRecorderInfo.IPAddrChangeable)ipinf));
                    // Every converted row goes into the name list, but the id and both timers come
                    // only from the first row for a model value. For example, rows with ids 10 and
                    // 11 that both convert to 3 give _modelIdTbl_Rec[3] = 10.
                    if (!_modelIdTbl_Rec.ContainsKey(mR))
                    {
                        _modelIdTbl_Rec.Add(mR, id);
                        int timeInternal = int.Parse(dr["timer_internal"].ToString());
                        int timeDisplay = int.Parse(dr["timer_display"].ToString());
                        // Both timer tables are filled together with _modelIdTbl_Rec, so all three
                        // hold the same set of keys.
                        _firmUpWaitTimeTbl_Internal_Rec.Add(mR, timeInternal);
                        _firmUpWaitTimeTbl_Display_Rec.Add(mR, timeDisplay);
                    }
                }
            }
            //Create DeviceModelName Table
            TypDeviceModelName.Add(eSaDeviceKinds.Recorder, new ReadOnlyCollection<ModelInfo>(TmpModel));

            #endregion

            #region カメラ

            _modelIdTbl_Cam = new Dictionary<int, int>();
            _channelNumTbl_Cam = new Dictionary<int, int>();

            // One query covers both plain cameras and STB cameras, so both land in the single
            // Camera entry of TypDeviceModelName.
            strSQLCmd = string.Format("select * from t_model_info where model_types = {0} or model_types = {1};", (int)DatabaseTable.DeviceKinds.Camera, (int)DatabaseTable.DeviceKinds.STBCamera);
            var dtModelInfCam = new DataTable();
            this._objDB.SelectDB(dtModelInfCam, strSQLCmd);
            TmpModel = new List<ModelInfo>();
            foreach (DataRow dr in dtModelInfCam.Rows)
            {
                int id = int.Parse(dr["id_model"].ToString());
                string strName = dr["model_name"].ToString();
                string strValue = dr["model_value"].ToString();
                int ct = -1;
                if (this.ConvertWordToEnumValue(strValue, typeof(SystemAdmin.ModelCamera), ref ct))
                {
                    int CamType = int.Parse(dr["model_types"].ToString());
                    // model_types is compared here against DatabaseTable.ModelCamTypes, not the
                    // DeviceKinds values used in the query. Only a row matching Internal or
                    // STBCamera of that enum is kept, and the value is then cast to CameraTypes.
                    if (CamType == (int)DatabaseTable.ModelCamTypes.Internal)
                    {
                        CamType = (int)DatabaseTable.ModelCamTypes.Internal;
                    }
                    else if (CamType == (int)DatabaseTable.ModelCamTypes.STBCamera)
                    {
                        CamType = (int)DatabaseTable.ModelCamTypes.STBCamera;
                    }
                    else
                    {
                        // A selected row whose type matches neither camera type is skipped before
                        // any camera table is touched.
                        continue;
                    }
                    int unit = int.Parse(dr["model_info"].ToString());
                    int att = int.Parse(dr["attributes"].ToString());
                    // model_info becomes the UniPhierTypes value and attributes becomes the
                    // CameraAttributes value, both by direct cast.
                    ModelCameraInfo camInfo = new ModelCameraInfo(ct, strName, (ModelCameraInfo.CameraTypes)CamType, (ModelCameraInfo.UniPhierTypes)unit, (ModelCameraInfo.CameraAttributes)att);
                    // Whether a repeated model is dropped depends on the equality ModelCameraInfo
                    // defines. The tables below are deduplicated separately by the model int, and
                    // the first row wins.
                    if (!TmpModel.Contains(camInfo))
                    {
                        TmpModel.Add(camInfo);
                    }
                    if (!_modelIdTbl_Cam.ContainsKey(ct))
                    {
                        _modelIdTbl_Cam.Add(ct, id);
                    }
                    // timer_internal is parsed before the key check, so a malformed value in a
                    // duplicate row still throws. The same applies to upload_type and channel
                    // below.
                    int timeInternal = int.Parse(dr["timer_internal"].ToString());
                    if (!_firmUpWaitTimeTbl_Cam.ContainsKey(ct))
                    {
                        _firmUpWaitTimeTbl_Cam.Add(ct, timeInternal);
                    }
                    int uploadType = int.Parse(dr["upload_type"].ToString());
                    if (!_firmUploadTypeTbl.ContainsKey(ct))
                    {
                        _firmUploadTypeTbl.Add(ct, uploadType);
                    }
                    int channel = int.Parse(dr["channel"].ToString());
                    if (!_channelNumTbl_Cam.ContainsKey(ct))
                    {
                        _channelNumTbl_Cam.Add(ct, channel);
                    }
                }
            }
            //Create DeviceModelName Table
            TypDeviceModelName.Add(eSaDeviceKinds.Camera, new ReadOnlyCollection<ModelInfo>(TmpModel));

            #endregion

            #region デコーダ

            _modelIdTbl_Dec = new Dictionary<int, int>();

            // This filter uses SystemAdmin.eSaDeviceKinds.Decoder, while the recorder and camera
            // queries use DatabaseTable.DeviceKinds.
            strSQLCmd = string.Format("select * from t_model_info where model_types = {0};", (int)SystemAdmin.eSaDeviceKinds.Decoder);
            var dtModelInfDec = new DataTable();
            this._objDB.SelectDB(dtModelInfDec, strSQLCmd);
            TmpModel = new List<ModelInfo>();
            foreach (DataRow dr in dtModelInfDec.Rows)
            {
                int id = int.Parse(dr["id_model"].ToString());
                string strName = dr["model_name"].ToString();
                string strValue = dr["model_value"].ToString();
                int mD = -1;
                if (this.ConvertWordToEnumValue(strValue, typeof(SystemAdmin.ModelDecoder), ref mD))
                {
                    TmpModel.Add(new ModelInfo(mD, strName));
                    // Decoders have no ContainsKey guard. If two decoder rows convert to the same
                    // value, Dictionary.Add throws ArgumentException and the load stops.
                    _modelIdTbl_Dec.Add(mD, id);
                    int timeInternal = int.Parse(dr["timer_internal"].ToString());
                    _firmUpWaitTimeTbl_Dec.Add(mD, timeInternal);
                }
            }
            //Create DeviceModelName Table
            TypDeviceModelName.Add(eSaDeviceKinds.Decoder, new ReadOnlyCollection<ModelInfo>(TmpModel));

            #endregion

            #region MNO

            // MNO rows only feed the name list; no id, timer or support-level table is built for
            // them.
            strSQLCmd = string.Format("select * from t_model_info where model_types = {0};", (int)SystemAdmin.eSaDeviceKinds.MNO);
            var dtModelInfMNO = new DataTable();
            this._objDB.SelectDB(dtModelInfMNO, strSQLCmd);
            TmpModel = new List<ModelInfo>();
            foreach (DataRow dr in dtModelInfMNO.Rows)
            {
                string strName = dr["model_name"].ToString();
                string strValue = dr["model_value"].ToString();
                int mNO = -1;
                if (this.ConvertWordToEnumValue(strValue, typeof(SystemAdmin.ModelMNO), ref mNO))
                {
                    TmpModel.Add(new ModelInfo(mNO, strName));
                }
            }
            //Create DeviceModelName Table
            TypDeviceModelName.Add(eSaDeviceKinds.MNO, new ReadOnlyCollection<ModelInfo>(TmpModel));

            // The dictionary is published only after all four device kinds have been added.
            // DeviceInfoBasic receives the same instance held in TypDeviceModelName.
            AcCommon.DeviceInfoBasic.DeviceModelNames = TypDeviceModelName;

            #endregion

            #region 共通パラメータ

            // dicProperty maps a database id_deviceproperty to its enum int. _propertyDataTypeTbl
            // maps that enum int to itemtype. A duplicate id or a duplicate enum value makes Add
            // throw.
            Dictionary<int, int> dicProperty = new Dictionary<int, int>();
            _propertyDataTypeTbl = new Dictionary<int, int>();
            strSQLCmd = string.Empty;
            strSQLCmd = string.Format("select * from t_deviceproperty_id");
            var dtDevPropID = new DataTable();
            this._objDB.SelectDB(dtDevPropID, strSQLCmd);
            foreach (DataRow dr in dtDevPropID.Rows)
            {
                string strValue = dr["deviceproperty_value"].ToString();
                int prop = -1;
                if (this.ConvertWordToEnumValue(strValue, typeof(AcSettingCtrl.AcSettingCtrl), ref prop))
                {
                    dicProperty.Add(int.Parse(dr["id_deviceproperty"].ToString()), prop);
                    _propertyDataTypeTbl.Add(prop, int.Parse(dr["itemtype"].ToString()));
                }
            }
            // The field keeps this dictionary. The local is pointed at a new dictionary before
            // reuse, so the field is not changed by later sections.
            _devicePropertyTbl = dicProperty;
            #endregion

            #region チャンネル別パラメータ

            // The per-channel table follows the same pattern as the common table, with its own
            // id-to-enum map and its own enum-to-itemtype map.
            dicProperty = new Dictionary<int, int>();
            _propertyDataTypeTbl_Ch = new Dictionary<int, int>();
            strSQLCmd = string.Format("select * from t_deviceproperty_ch_id");
            var dtDevPropChID = new DataTable();
            this._objDB.SelectDB(dtDevPropChID, strSQLCmd);
            foreach (DataRow dr in dtDevPropChID.Rows)
            {
                string strValue = dr["deviceproperty_value"].ToString();
                int prop = -1;
                if (this.ConvertWordToEnumValue(strValue, typeof(AcSettingCtrl.AcSettingCtrl), ref prop))
                {
                    dicProperty.Add(int.Parse(dr["id_deviceproperty"].ToString()), prop);
                    _propertyDataTypeTbl_Ch.Add(prop, int.Parse(dr["itemtype"].ToString()));
                }
            }
            _devicePropertyTbl_Ch = dicProperty;
            #endregion

            #region 時間帯別パラメータ

            // The time-of-day table follows the same pattern, with separate maps.
            dicProperty = new Dictionary<int, int>();
            _propertyDataTypeTbl_DayTime = new Dictionary<int, int>();
            strSQLCmd = string.Format("select * from t_deviceproperty_daytime_id");
            var dtDevPropDayTimeID = new DataTable();
            this._objDB.SelectDB(dtDevPropDayTimeID, strSQLCmd);
            foreach (DataRow dr in dtDevPropDayTimeID.Rows)
            {
                string strValue = dr["deviceproperty_value"].ToString();
                int prop = -1;
                if (this.ConvertWordToEnumValue(strValue, typeof(AcSettingCtrl.AcSettingCtrl), ref prop))
                {
                    dicProperty.Add(int.Parse(dr["id_deviceproperty"].ToString()), prop);
                    _propertyDataTypeTbl_DayTime.Add(prop, int.Parse(dr["itemtype"].ToString()));
                }
            }
            _devicePropertyTbl_DayTime = dicProperty;
            #endregion

            #region CgiParam

            // dicParamID maps id_cgi_param_kinds to the enum value of cgi_param_kinds_value.
            Dictionary<int, int> dicParamID = new Dictionary<int, int>();

            strSQLCmd = string.Format("select * from t_cgiparamkinds_id");
            var dtCgiParamKindID = new DataTable();
            this._objDB.SelectDB(dtCgiParamKindID, strSQLCmd);
            foreach (DataRow dr in dtCgiParamKindID.Rows)
            {
                string strValue = dr["cgi_param_kinds_value"].ToString();
                int prop = -1;
                if (this.ConvertWordToEnumValue(strValue, typeof(AcSettingCtrl.AcSettingCtrl), ref prop))
                {
                    dicParamID.Add(int.Parse(dr["id_cgi_param_kinds"].ToString()), prop);
                }
            }
            _cgiParamIDTbl = dicParamID;

            // Each t_item_relevance row links a device property id to a CGI parameter. The table
            // is read twice: once here and once in the loop that builds the set and get tables.
            strSQLCmd = string.Format("select * from t_item_relevance");
            var dtItemRelevance = new DataTable();
            this._objDB.SelectDB(dtItemRelevance, strSQLCmd);
            Dictionary<int, int> dicReleventInfo = new Dictionary<int, int>();
            foreach (DataRow dr in dtItemRelevance.Rows)
            {
                int propertyID = int.Parse(dr["id_deviceproperty"].ToString());
                string cgiParamValue = dr["cgi_param_value"].ToString();

                /// Enumに変換
                int cgiParam = -1;
                if (this.ConvertWordToEnumValue(cgiParamValue, typeof(AcSettingCtrl.AcSettingCtrl), ref cgiParam))
                {
                    // The common property table is checked before the channel table, so an id
                    // found in both resolves to the common enum. An id in neither is skipped. A
                    // repeated cgiParam makes Add throw.
                    if (_devicePropertyTbl.ContainsKey(propertyID))
                    {
                        dicReleventInfo.Add(cgiParam, _devicePropertyTbl[propertyID]);
                    }
                    else if (_devicePropertyTbl_Ch.ContainsKey(propertyID))
                    {
                        dicReleventInfo.Add(cgiParam, _devicePropertyTbl_Ch[propertyID]);
                    }
                }
            }

            strSQLCmd = string.Format("select * from t_cgi_kinds");
            var dtCgiKinds = new DataTable();
            this._objDB.SelectDB(dtCgiKinds, strSQLCmd);
            Dictionary<int, string> dicCgiKindsInfo = new Dictionary<int, string>();
            foreach (DataRow dr in dtCgiKinds.Rows)
            {
                string cgiItemKinds = dr["cgi_kinds_value"].ToString();

                /// Enumに変換
                int cgiItem = -1;
                if (this.ConvertWordToEnumValue(cgiItemKinds, typeof(AcSettingCtrl.AcSettingCtrl), ref cgiItem))
                {
                    dicCgiKindsInfo.Add(cgiItem, dr["cgi_kinds_name"].ToString());
                }
            }
            // CgiKindTable maps each CGI kind enum value to its cgi_kinds_name text.
            _objCgiCreate.CgiKindTable = dicCgiKindsInfo;

            // Both tables are keyed by the CGI parameter enum from t_item_relevance, and each
            // value is the list of CgiParamInfo built for that parameter.
            Dictionary<int, List<CgiParamInfo>> cgiparamNameSetTbl = new Dictionary<int, List<CgiParamInfo>>();
            Dictionary<int, List<CgiParamInfo>> cgiparamNameGetTbl = new Dictionary<int, List<CgiParamInfo>>();
            // This pass relies on _devicePropertyTbl, _devicePropertyTbl_Ch and _cgiParamIDTbl
            // already being built. It runs three selects per converted relevance row, so 50 such
            // rows cost 150 queries.
            foreach (DataRow dr in dtItemRelevance.Rows)
            {
                string cgiParamValue = dr["cgi_param_value"].ToString();

                /// Enumに変換
                int cgiParam = -1;
                if (this.ConvertWordToEnumValue(cgiParamValue, typeof(AcSettingCtrl.AcSettingCtrl), ref cgiParam))
                {
                    int cgiparamID = int.Parse(dr["id_cgi_param"].ToString());
                    int proparyID = int.Parse(dr["id_deviceproperty"].ToString());
                    // Each value stays at -1 when its lookup finds nothing. Unlike the lookup
                    // above, the common and channel tables are checked independently here, so both
                    // values can be set.
                    int deviceProperty = -1;
                    int deviceProparyCh = -1;
                    int cgiParamKinds = -1;
                    CgiParamInfo cgiParameter;
                    List<CgiParamInfo> cgiParameterInfo = new List<CgiParamInfo>();
                    List<CgiParamInfo> cgiParameterGetInfo = new List<CgiParamInfo>();
                    ///t_cgi_param取得子
                    string strSQLCmd1 = string.Format("select * from t_cgi_param where id_cgi_param = {0};", cgiparamID);
                    ///t_setdata_item_set取得子
                    string strSQLCmd2 = string.Format("select * from t_setdata_item_set where id_cgi_param = {0};", cgiparamID);
                    ///t_setdata_item_get取得子
                    string strSQLCmd3 = string.Format("select * from t_setdata_item_get where id_cgi_param = {0};", cgiparamID);
                    var dtCgiParam = new DataTable();
                    var dtSetDataItemSet = new DataTable();
                    var dtSetDataItemGet = new DataTable();
                    this._objDB.SelectDB(dtCgiParam, strSQLCmd1);
                    this._objDB.SelectDB(dtSetDataItemSet, strSQLCmd2);
                    this._objDB.SelectDB(dtSetDataItemGet, strSQLCmd3);

                    if (_devicePropertyTbl.ContainsKey(proparyID))
                    {
                        deviceProperty = _devicePropertyTbl[proparyID];
                    }
                    if (_devicePropertyTbl_Ch.ContainsKey(proparyID))
                    {
                        deviceProparyCh = _devicePropertyTbl_Ch[proparyID];
                    }
                    if (_cgiParamIDTbl.ContainsKey(cgiparamID))
                    {
                        cgiParamKinds = _cgiParamIDTbl[cgiparamID];
                    }

                    // t_cgi_param と t_setdata_item_set を連結して、CGIパラメータ名称テーブルを作成する
                    if (dtCgiParam.Rows.Count != 0)
                    {
                        // Runs only when t_cgi_param has rows for this id. In that case the
                        // t_setdata_item_set rows are not used for the set list, and a row whose
                        // cgi_param_value does not convert is dropped.
                        foreach (DataRow dr1 in dtCgiParam.Rows)
                        {
                            cgiParameter = new CgiParamInfo();
                            cgiParameter.CgiParamName = dr1["cgi_param_name"].ToString();
                            cgiParamValue = dr1["cgi_param_value"].ToString();
                            int cgiValue = -1;
                            if (this.ConvertWordToEnumValue(cgiParamValue, typeof(AcSettingCtrl.AcSettingCtrl), ref cgiValue))
                            {
                                cgiParameter.CgiParamValue = cgiValue;
                                cgiParameter.CgiValueName = dr1["cgi_value_name"].ToString();
                                cgiParameter.DeviceProperty = deviceProperty;
                                cgiParameter.DevicePropertyCh = deviceProparyCh;
                                cgiParameter.CgiParamKinds = cgiParamKinds;
                                cgiParameterInfo.Add(cgiParameter);
                            }
                        }
                    }
                    else if (dtSetDataItemSet.Rows.Count != 0)
                    {
                        // Reached only when t_cgi_param returned no rows. The parameter name then
                        // comes from setdata_param_name and the enum from setdata_value.
                        foreach (DataRow dr1 in dtSetDataItemSet.Rows)
                        {
                            cgiParameter = new CgiParamInfo();
                            cgiParameter.CgiParamName = dr1["setdata_param_name"].ToString();
                            string cgiValueInfo = dr1["setdata_value"].ToString();
                            int cgiValue = -1;
                            if (this.ConvertWordToEnumValue(cgiValueInfo, typeof(AcSettingCtrl.AcSettingCtrl), ref cgiValue))
                            {
                                cgiParameter.CgiParamValue = cgiValue;
                                cgiParameter.CgiValueName = dr1["cgi_value_name"].ToString();
                                cgiParameter.DeviceProperty = deviceProperty;
                                cgiParameter.DevicePropertyCh = deviceProparyCh;
                                cgiParameter.CgiParamKinds = cgiParamKinds;
                                cgiParameterInfo.Add(cgiParameter);
                            }
                        }
                    }

                    // The list is added even when it is empty, so every converted relevance row
                    // has a set entry. Two relevance rows with the same cgiParam make Add throw.
                    cgiparamNameSetTbl.Add(cgiParam, cgiParameterInfo);

                    // The get list is built whatever the set branch found. Unlike set entries,
                    // each get entry also carries the channel number from the channel column.
                    foreach (DataRow dr1 in dtSetDataItemGet.Rows)
                    {
                        cgiParameter = new CgiParamInfo();
                        cgiParameter.CgiParamName = dr1["setdata_param_name"].ToString();
                        string cgiGetValueInfo = dr1["setdata_value"].ToString();
                        int cgiGetValue = -1;
                        if (this.ConvertWordToEnumValue(cgiGetValueInfo, typeof(AcSettingCtrl.AcSettingCtrl), ref cgiGetValue))
                        {
                            cgiParameter.CgiParamValue = cgiGetValue;
                            cgiParameter.CgiValueName = dr1["cgi_value_name"].ToString();
                            cgiParameter.DeviceProperty = deviceProperty;
                            cgiParameter.DevicePropertyCh = deviceProparyCh;
                            cgiParameter.CgiParamKinds = cgiParamKinds;
                            cgiParameter.ChNo = int.Parse(dr1["channel"].ToString());
                            cgiParameterGetInfo.Add(cgiParameter);
                        }
                    }
                    // The get entry is also added even when empty, and it uses the same cgiParam
                    // key as the set table.
                    cgiparamNameGetTbl.Add(cgiParam, cgiParameterGetInfo);
                }
            }
            // The same get-table instance is given to both _objCgiCreate and
            // _objSetdataConversion, so both share one copy.
            _objCgiCreate.CgiParamNameSetTable = cgiparamNameSetTbl;
            _objCgiCreate.CgiParamNameGetTable = cgiparamNameGetTbl;
            _objSetdataConversion.CgiParamNameGetTable = cgiparamNameGetTbl;
            #endregion

            #region SupportedModel
            // For DevcieModelカメラ
            Dictionary<int, int> supportedCameraLevel = new Dictionary<int, int>();

            // dtModelInfCam from the camera section is reused instead of querying again. Only rows
            // with destination equal to 1 count, and the first supportlevel seen for a model value
            // is kept.
            foreach (DataRow dr in dtModelInfCam.Rows)
            {
                // destination is parsed for every camera row, including rows skipped earlier, so a
                // null destination anywhere throws here.
                if (int.Parse(dr["destination"].ToString()) == 1)
                {
                    int modeltype = int.Parse(dr["model_types"].ToString());
                    if (modeltype == (int)DatabaseTable.ModelCamTypes.Internal ||
                        modeltype == (int)DatabaseTable.ModelCamTypes.STBCamera)
                    {
                        string strValue = dr["model_value"].ToString();
                        int ct = -1;

                        if (this.ConvertWordToEnumValue(strValue, typeof(SystemAdmin.ModelCamera), ref ct))
                        {
                            int modelLevel = int.Parse(dr["supportlevel"].ToString());
                            if (!supportedCameraLevel.ContainsKey(ct))
                            {
                                supportedCameraLevel.Add(ct, modelLevel);
                            }
                        }
                    }
                }
            }
            // For DevcieModelレコーダ
            Dictionary<int, int> supportedRecorderLevel = new Dictionary<int, int>();
            // The recorder rows come from the same dtModelInfRec used earlier, filtered again by
            // destination 1 and model type. The first supportlevel seen for a model value is kept.
            foreach (DataRow dr in dtModelInfRec.Rows)
            {
                if (int.Parse(dr["destination"].ToString()) == 1)
                {
                    if (int.Parse(dr["model_types"].ToString()) == (int)DatabaseTable.DeviceKinds.Recorder)
                    {
                        string strValue = dr["model_value"].ToString();
                        int r = -1;

                        if (this.ConvertWordToEnumValue(strValue, typeof(SystemAdmin.ModelRecorder), ref r))
                        {
                            int modelLevel = int.Parse(dr["supportlevel"].ToString());
                            if (!supportedRecorderLevel.ContainsKey(r))
                            {
                                supportedRecorderLevel.Add(r, modelLevel);
                            }
                        }
                    }
                }
            }
            // For DevcieModelデコーダ
            Dictionary<int, int> supportedDecoderLevel = new Dictionary<int, int>();
            // Decoder levels are added without a ContainsKey guard. A duplicate converted value
            // would already have stopped the load at the _modelIdTbl_Dec Add above.
            foreach (DataRow dr in dtModelInfDec.Rows)
            {
                if (int.Parse(dr["destination"].ToString()) == 1)
                {
                    if (int.Parse(dr["model_types"].ToString()) == (int)SystemAdmin.eSaDeviceKinds.Decoder)
                    {
                        string strValue = dr["model_value"].ToString();
                        int d = -1;

                        if (this.ConvertWordToEnumValue(strValue, typeof(SystemAdmin.ModelDecoder), ref d))
                        {
                            int modelLevel = int.Parse(dr["supportlevel"].ToString());
                            supportedDecoderLevel.Add(d, modelLevel);
                        }
                    }
                }
            }

            // _objDeviceModel receives these dictionaries only after all three have been filled.
            _objDeviceModel.SupportedCameraLevel = supportedCameraLevel;
            _objDeviceModel.SupportedRecorderLevel = supportedRecorderLevel;
            _objDeviceModel.SupportedDecorderLevel = supportedDecoderLevel;

            // Each combination table is nested. The outer key is device_firmver, the inner key is
            // designation_firmver, and the value is the list of need_firmver values.
            _firmverupCombination_999 = new Dictionary<int, Dictionary<int, List<int>>>();
            _firmverupCombination_40x = new Dictionary<int, Dictionary<int, List<int>>>();

            strSQLCmd = string.Empty;
            // Both indexes run from 0 to 5 inclusive, which gives 36 queries per table and 72 in
            // all. Every pair gets an entry, even when its list is empty.
            for (int eFirmver_device = 0; eFirmver_device <= 5; eFirmver_device++)
            {
                Dictionary<int, List<int>> combination = new Dictionary<int, List<int>>();
                for (int eFirmver_designation = 0; eFirmver_designation <= 5; eFirmver_designation++)
                {
                    // For example, device 2 and designation 4 select the rows with those two
                    // values, and [2][4] becomes their need_firmver values in the order SelectDB
                    // returned them.
                    strSQLCmd = string.Format("select * from t_firmverup_combination_999 where device_firmver = {0} and designation_firmver = {1};", eFirmver_device, eFirmver_designation);
                    var sqlTable = new DataTable();
                    this._objDB.SelectDB(sqlTable, strSQLCmd);
                    List<int> tmplist = new List<int>();

                    foreach (DataRow dr in sqlTable.Rows)
                    {
                        int need = int.Parse(dr["need_firmver"].ToString());
                        tmplist.Add(need);
                    }

                    combination.Add(eFirmver_designation, tmplist);
                }
                _firmverupCombination_999.Add(eFirmver_device, combination);
            }

            // This loop repeats the same 6 by 6 scan against t_firmverup_combination_40x.
            for (int eFirmver_device = 0; eFirmver_device <= 5; eFirmver_device++)
            {
                Dictionary<int, List<int>> combination = new Dictionary<int, List<int>>();
                for (int eFirmver_designation = 0; eFirmver_designation <= 5; eFirmver_designation++)
                {
                    strSQLCmd = string.Format("select * from t_firmverup_combination_40x where device_firmver = {0} and designation_firmver = {1};", eFirmver_device, eFirmver_designation);
                    var sqlTable = new DataTable();
                    this._objDB.SelectDB(sqlTable, strSQLCmd);
                    List<int> tmplist = new List<int>();

                    foreach (DataRow dr in sqlTable.Rows)
                    {
                        int need = int.Parse(dr["need_firmver"].ToString());
                        tmplist.Add(need);
                    }
                    combination.Add(eFirmver_designation, tmplist);
                }
                _firmverupCombination_40x.Add(eFirmver_device, combination);
            }

            // _objDeviceModel receives the same dictionary instances held in the
            // _firmverupCombination fields.
            _objDeviceModel.FirmverupCombination_999 = _firmverupCombination_999;
            _objDeviceModel.FirmverupCombination_40x = _firmverupCombination_40x;
            #endregion
        }

        #endregion

        #region public

        /// <summary>
        /// The public entry point takes no arguments and forwards to the overload.
        /// </summary>
        public void DBfromWordsTableCreate()
        {
            // Because _objItemWordCtrl is passed by ref, the overload can replace the object the
            // field refers to, as well as change its contents.
            DBfromWordsTableCreate(ref _objItemWordCtrl);
        }

        #endregion
    }
}
