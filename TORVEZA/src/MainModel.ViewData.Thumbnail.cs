/*
 * Produces the view data for the thumbnail list and the image preview from the registered devices
 * in `DevDataDic`. It also answers login and ONVIF lookups and formats the PC's NIC address. The
 * shared cache `_thumbnailDataList` is keyed by thumbnail ID, which is the device ID plus
 * `(channel - 1) × 10000`. `UpdateThumbnailDataList` resynchronizes that cache with `DevDataDic`,
 * and the thumbnail views and `MakeThumbnailModel` call it before reading. The preview calls it
 * only when the ID is missing from the cache. The lookups for login and ONVIF details map a
 * thumbnail ID back to the device ID and read `DevDataDic` directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Threading;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（サムネイル・画像プレビュー・ONVIF情報・PCのNIC情報）
    /// </summary>
    public partial class MainModel
    {
        #region 定数

        /// <summary>
        /// 追加チャンネルのサムネイルIDの刻み（2ch目は ID+10000、3ch目は ID+20000、4ch目は ID+30000）
        /// </summary>
        private const int THUMBNAIL_CH_ID_STEP = 10000;

        /// <summary>
        /// 1台で表示するサムネイルの最大チャンネル数
        /// </summary>
        private const int THUMBNAIL_MAX_CH = 4;

        /// <summary>
        /// 画像プレビューの更新間隔の初期選択（秒。ComboItemManager.ItemID.ImgUpdateSpan の先頭の値）
        /// </summary>
        private const int IMAGE_PREVIEW_INTERVAL_DEFAULT = 1;

        #endregion

        #region サムネイル

        /// <summary>
        /// サムネイル画面の表示データを作成する。
        /// 登録機器（DevDataDic）からサムネイル情報（_thumbnailDataList）を作り直し、機器ID順の一覧を渡す。
        /// 複数チャンネル機器は2ch目以降を ID+10000×(ch-1) の項目として持つ。
        /// </summary>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_ThumbnailView()
        {
            // Resync first, so devices added or removed since the last call are reflected before
            // the list is built.
            UpdateThumbnailDataList();

            ObservableCollection<ThumbnailDataClass> thumbnails = new ObservableCollection<ThumbnailDataClass>();
            // Sorting the keys orders thumbnails by device ID. For example, keys 12, 3 and 7
            // become 3, 7, 12, and each device's extra channels follow it directly.
            List<int> ids = new List<int>(DevDataDic.Keys);
            ids.Sort();
            foreach (int id in ids)
            {
                AddThumbnailOfDevice(thumbnails, id);
            }

            return MakeThumbnailItemData(thumbnails);
        }

        /// <summary>
        /// 機器一覧の表示（並べ替え・絞り込み後の行）の順にサムネイル画面の表示データを作成する
        /// </summary>
        /// <param name="drawDataTable">機器一覧の表示中の行（DataRowView）</param>
        /// <param name="deviceDataTable">機器一覧のデータ（表示中の行が無い場合に使う）</param>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_ThumbnailView_Update(ItemCollection drawDataTable, DataTable deviceDataTable)
        {
            UpdateThumbnailDataList();

            // A non-null `drawDataTable` wins even when it is empty; in that case the result is an
            // empty thumbnail list, with no fallback to `deviceDataTable`. If both arguments are
            // null, the list is also empty.
            List<int> ids = new List<int>();
            if (drawDataTable != null)
            {
                foreach (object item in drawDataTable)
                {
                    DataRowView rowView = item as DataRowView;
                    // Items that are not `DataRowView` instances, or whose Index value is not an
                    // int (for example `DBNull`), are skipped rather than causing an error.
                    if (rowView != null && rowView.Row.Table.Columns.Contains(Define.DataGridColumnName.Index) && rowView[Define.DataGridColumnName.Index] is int)
                    {
                        ids.Add((int)rowView[Define.DataGridColumnName.Index]);
                    }
                }
            }
            else if (deviceDataTable != null && deviceDataTable.Columns.Contains(Define.DataGridColumnName.Index))
            {
                // Going through `DefaultView` means any sort or filter set on that view decides
                // the order.
                foreach (DataRowView rowView in deviceDataTable.DefaultView)
                {
                    if (rowView[Define.DataGridColumnName.Index] is int)
                    {
                        ids.Add((int)rowView[Define.DataGridColumnName.Index]);
                    }
                }
            }

            ObservableCollection<ThumbnailDataClass> thumbnails = new ObservableCollection<ThumbnailDataClass>();
            foreach (int id in ids)
            {
                // IDs taken from the grid that are no longer registered add nothing, because
                // `AddThumbnailOfDevice` finds no channel-1 entry for them.
                AddThumbnailOfDevice(thumbnails, id);
            }

            return MakeThumbnailItemData(thumbnails);
        }

        /// <summary>
        /// サムネイル取得処理（ThumbnailModel）を作成する。画像はサムネイル用の一時フォルダに保存される。
        /// </summary>
        /// <param name="devInfos">対象機器</param>
        /// <param name="cancelTokenSrc">キャンセルトークン</param>
        /// <returns>サムネイル取得処理</returns>
        public ThumbnailModel MakeThumbnailModel(List<TargetDeviceInfo> devInfos, CancellationTokenSource cancelTokenSrc)
        {
            // 取得結果（SetCameraJpeg）はサムネイル情報の項目に書くので、先に登録機器の項目を揃える
            UpdateThumbnailDataList();

            ThumbnailModel model = new ThumbnailModel();
            // The worker gets its parallel count, ping check setting and output folder from the
            // current option data.
            model.InitializeBasic(devInfos, _optionData.ParallelCnt, cancelTokenSrc);
            model.InitializeThumbnail(_optionData.PingCheck, _thumbnailTmpPath);
            return model;
        }

        /// <summary>
        /// 登録機器の情報でサムネイル情報を更新する。
        /// 既存の項目（取得時刻・ツールチップ）は残し、登録から消えた機器の項目は削除する。
        /// </summary>
        private void UpdateThumbnailDataList()
        {
            // Collects every thumbnail ID that is still valid, so stale cache entries can be
            // removed afterwards.
            HashSet<int> validIds = new HashSet<int>();

            foreach (KeyValuePair<int, DevSettingData> pair in DevDataDic)
            {
                DevSettingData devData = pair.Value;
                bool isMulti = IsThumbnailMultiChannel(devData);
                // Clamps the channel count to the range 1 to 4 for multi-channel devices. For
                // example, ChannelNum 0 gives 1, 2 gives 2, and 6 gives 4. A device that is not
                // multi-channel gets exactly 1, whatever its ChannelNum is.
                int chCount = isMulti ? Math.Min(Math.Max(devData.ChannelNum, 1), THUMBNAIL_MAX_CH) : 1;

                for (int ch = 1; ch <= chCount; ch++)
                {
                    // For example, device 5 channel 3 gives `5 + 2 × 10000 = 20005`, and channel 1
                    // keeps the plain device ID 5.
                    int thumbId = pair.Key + ((ch - 1) * THUMBNAIL_CH_ID_STEP);
                    ThumbnailDataClass data;
                    // Reusing the existing object keeps the same instance that earlier thumbnail
                    // collections hold. It also keeps every field that `SetThumbnailData` does not
                    // write.
                    if (!_thumbnailDataList.TryGetValue(thumbId, out data))
                    {
                        data = new ThumbnailDataClass();
                        _thumbnailDataList.Add(thumbId, data);
                    }
                    SetThumbnailData(data, pair.Key, thumbId, ch, isMulti, devData);
                    validIds.Add(thumbId);
                }
            }

            // The keys are copied into a new list first, because removing from a `Dictionary`
            // while enumerating its `Keys` throws `InvalidOperationException`.
            foreach (int id in new List<int>(_thumbnailDataList.Keys))
            {
                if (!validIds.Contains(id))
                {
                    // For example, if device 5 drops from 4 channels to 2, the entries 20005 and
                    // 30005 are removed here.
                    _thumbnailDataList.Remove(id);
                }
            }
        }

        /// <summary>
        /// サムネイル情報に機器の情報を書く
        /// </summary>
        private void SetThumbnailData(ThumbnailDataClass data, int devId, int thumbId, int ch, bool isMulti, DevSettingData devData)
        {
            // `ID` is the per-channel thumbnail ID, while `No` is the device ID, so every channel
            // of one device shows the same number.
            data.ID = thumbId;
            data.No = devId.ToString();
            data.IpAddress = GetDevString(devData, DevSettingData.DeviceProperty.IP);
            data.MacAddress = GetDevString(devData, DevSettingData.DeviceProperty.MAC);
            data.CamTitle = GetDevString(devData, DevSettingData.DeviceProperty.CAM_TITLE);
            data.Model = GetDevString(devData, DevSettingData.DeviceProperty.MODEL_NAME);
            data.Version = GetDevString(devData, DevSettingData.DeviceProperty.VERSION);
            data.AltName = devData.AltName ?? string.Empty;
            data.EncryptState = devData.EncryptState;
            data.HttpsState = devData.HttpsState;
            data.IsMulti = isMulti;
            data.Channel = ch;
            // カメラ以外（レコーダー等）は画像を持たないのでアイコン表示にする（ModelType 1:カメラ 5:加工解析カメラ）
            data.IsIconType = (devData.ModelType != 1 && devData.ModelType != 5);

            int port;
            // If the HTTP value does not parse as an int, `HttpPort` is left untouched. A reused
            // entry keeps its previous port and a new entry keeps the default.
            if (int.TryParse(GetDevString(devData, DevSettingData.DeviceProperty.HTTP), out port))
            {
                data.HttpPort = port;
            }

            // The model name stands in when the camera title is empty. For a multi-channel device
            // the channel is appended, so title "Entrance" on channel 2 becomes "Entrance Ch2".
            string title = string.IsNullOrEmpty(data.CamTitle) ? data.Model : data.CamTitle;
            data.Title = isMulti ? string.Format("{0} Ch{1}", title, ch) : title;

            // The `as` cast yields null when no control is attached or it is another type; the
            // helpers below then return empty strings.
            OnvifDeviceCtrl onvifCtrl = devData.m_oOnvifDeviceCtrl as OnvifDeviceCtrl;
            data.OnvifProfileTokenH264 = GetOnvifProfileTokenH264(onvifCtrl);
            data.OnvifProfileTokenJPEG = GetOnvifProfileTokenJPEG(onvifCtrl);
            data.OnvifPTZServiceURI = GetOnvifPTZServiceURI(onvifCtrl);
            data.OnvifServiceURI = GetOnvifServiceURI(devData, onvifCtrl);
        }

        /// <summary>
        /// 機器のサムネイル（複数チャンネルは全チャンネル）を一覧に加える
        /// </summary>
        private void AddThumbnailOfDevice(ObservableCollection<ThumbnailDataClass> thumbnails, int devId)
        {
            // All four channel slots are probed. For device 7 with entries 7 and 10007, both are
            // added, and the loop goes on to check 20007 and 30007. A missing channel 1 ends the
            // search at once, so an unregistered device adds nothing.
            for (int ch = 1; ch <= THUMBNAIL_MAX_CH; ch++)
            {
                ThumbnailDataClass data;
                if (_thumbnailDataList.TryGetValue(devId + ((ch - 1) * THUMBNAIL_CH_ID_STEP), out data))
                {
                    thumbnails.Add(data);
                }
                else if (ch == 1)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// サムネイル一覧を表示データにする
        /// </summary>
        private static List<ViewItemData> MakeThumbnailItemData(ObservableCollection<ThumbnailDataClass> thumbnails)
        {
            List<ViewItemData> list = new List<ViewItemData>();
            // Both thumbnail entry points share this single item ID for the collection.
            list.Add(new ViewItemData() { ItemID = (int)AdminConsoleItems.ID_ActiveDeviceInfoList, Value = thumbnails });
            return list;
        }

        /// <summary>
        /// チャンネルごとのサムネイルを持つ機器か（SetCameraJpeg と同じ判定）
        /// </summary>
        private static bool IsThumbnailMultiChannel(DevSettingData devData)
        {
            // The result decides both how many thumbnail IDs a device gets and whether its titles
            // carry a channel suffix.
            return DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)devData.ModelNo) || devData.ModelNo == 86;
        }

        /// <summary>
        /// 機器情報の文字列値を取得する（値が無ければ空文字）
        /// </summary>
        private static string GetDevString(DevSettingData devData, DevSettingData.DeviceProperty property)
        {
            // `GetItemValue` fills `value` through `ref`. If it stays null, the result is an empty
            // string; values that are not strings, such as numbers, go through `ToString`.
            object value = null;
            devData.GetItemValue(property, ref value);
            return (value == null) ? string.Empty : value.ToString();
        }

        #endregion

        #region 画像プレビュー

        /// <summary>
        /// 画像プレビュー画面の表示データを作成する（サムネイルIDで指定した機器・チャンネル）
        /// </summary>
        /// <param name="id">サムネイルID（2ch目以降は ID+10000×(ch-1)）</param>
        /// <param name="isUpdate">画像の更新後の呼び出しか（false の場合は更新間隔の初期選択も渡す）</param>
        /// <returns>表示データ（対象が無い場合は空）</returns>
        public List<ViewItemData> GetItemData_ImagePreviewView(int id, bool isUpdate)
        {
            List<ViewItemData> list = new List<ViewItemData>();

            ThumbnailDataClass data;
            // On a cache miss, the cache is resynced once and the lookup retried, so a newly
            // registered device can be previewed. If the ID is still missing, the caller gets an
            // empty list.
            if (!_thumbnailDataList.TryGetValue(id, out data))
            {
                UpdateThumbnailDataList();
                if (!_thumbnailDataList.TryGetValue(id, out data))
                {
                    return list;
                }
            }

            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_Image, Value = ReadJpegFile(data) });
            // 番号はチャンネル番号（iPro設定ツールの起動管理がチャンネルごとに数値で使う）
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_No, Value = data.Channel.ToString() });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_MACAddress, Value = data.MacAddress });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_IPAddress, Value = data.IpAddress });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_CamTitle, Value = data.CamTitle });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_Model, Value = data.Model });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_Version, Value = data.Version });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_HttpPort, Value = data.HttpPort });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_HttpsState, Value = data.HttpsState });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_Channel, Value = data.Channel });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.Onvif_ProfileToken_H264, Value = data.OnvifProfileTokenH264 });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.Onvif_ProfileToken_JPEG, Value = data.OnvifProfileTokenJPEG });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.Onvif_PTZ_ServiceURI, Value = data.OnvifPTZServiceURI });
            list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.Onvif_ServiceURI, Value = data.OnvifServiceURI });

            // The default interval of 1 is sent only on the first build. Refresh calls leave it
            // out, so the selection already made in the view is not reset.
            if (!isUpdate)
            {
                list.Add(new ViewItemData() { ItemID = (int)Define.ItemID.ImagePreview_SelectInterval, Value = IMAGE_PREVIEW_INTERVAL_DEFAULT });
            }

            return list;
        }

        #endregion

        #region 機器のログイン情報

        /// <summary>
        /// 機器のログインユーザー名とパスワードを取得する
        /// </summary>
        /// <param name="id">機器ID（チャンネルのサムネイルID 10000以上 は機器IDに戻す）</param>
        /// <returns>(ユーザー名, パスワード)。機器が無ければ空文字</returns>
        public (string, string) GetCameraUserInfo(int id)
        {
            // Thumbnail IDs for extra channels resolve to the owning device, so every channel
            // shares the device's credentials.
            DevSettingData devData = GetDevSettingDataByThumbnailId(id);
            if (devData == null)
            {
                return (string.Empty, string.Empty);
            }

            return (GetDevString(devData, DevSettingData.DeviceProperty.USERNAME),
                    GetDevString(devData, DevSettingData.DeviceProperty.PASSWORD));
        }

        /// <summary>
        /// サムネイルID（または機器ID）から機器情報を取得する
        /// </summary>
        private DevSettingData GetDevSettingDataByThumbnailId(int id)
        {
            // IDs at or above 10000 are reduced modulo 10000, so 20005 becomes device 5, while 5
            // is used as is.
            int devId = (id >= THUMBNAIL_CH_ID_STEP) ? (id % THUMBNAIL_CH_ID_STEP) : id;
            DevSettingData devData;
            return DevDataDic.TryGetValue(devId, out devData) ? devData : null;
        }

        #endregion

        #region ONVIF情報

        /// <summary>
        /// ONVIFのH.264プロファイルトークンを取得する
        /// </summary>
        /// <param name="index">サムネイルID（または機器ID）</param>
        public string getOnvifProfileTokenH264(int index)
        {
            DevSettingData devData = GetDevSettingDataByThumbnailId(index);
            // An unknown ID gives an empty string, as it does in the three sibling getters below.
            return (devData == null) ? string.Empty : GetOnvifProfileTokenH264(devData.m_oOnvifDeviceCtrl as OnvifDeviceCtrl);
        }

        /// <summary>
        /// ONVIFのJPEGプロファイルトークンを取得する
        /// </summary>
        /// <param name="index">サムネイルID（または機器ID）</param>
        public string getOnvifProfileTokenJPEG(int index)
        {
            DevSettingData devData = GetDevSettingDataByThumbnailId(index);
            return (devData == null) ? string.Empty : GetOnvifProfileTokenJPEG(devData.m_oOnvifDeviceCtrl as OnvifDeviceCtrl);
        }

        /// <summary>
        /// ONVIFのPTZサービスURIを取得する
        /// </summary>
        /// <param name="index">サムネイルID（または機器ID）</param>
        public string getOnvifPTZServiceURI(int index)
        {
            DevSettingData devData = GetDevSettingDataByThumbnailId(index);
            return (devData == null) ? string.Empty : GetOnvifPTZServiceURI(devData.m_oOnvifDeviceCtrl as OnvifDeviceCtrl);
        }

        /// <summary>
        /// ONVIFのデバイスサービスURIを取得する
        /// </summary>
        /// <param name="index">サムネイルID（または機器ID）</param>
        public string getOnvifServiceURI(int index)
        {
            DevSettingData devData = GetDevSettingDataByThumbnailId(index);
            return (devData == null) ? string.Empty : GetOnvifServiceURI(devData, devData.m_oOnvifDeviceCtrl as OnvifDeviceCtrl);
        }

        /// <summary>
        /// Each step of the chain is null-checked, so a missing control, profile or token all give
        /// an empty string.
        /// </summary>
        private static string GetOnvifProfileTokenH264(OnvifDeviceCtrl onvifCtrl)
        {
            return (onvifCtrl != null && onvifCtrl._targetProfH264 != null) ? (onvifCtrl._targetProfH264.token ?? string.Empty) : string.Empty;
        }

        private static string GetOnvifProfileTokenJPEG(OnvifDeviceCtrl onvifCtrl)
        {
            return (onvifCtrl != null && onvifCtrl._targetProfJpeg != null) ? (onvifCtrl._targetProfJpeg.token ?? string.Empty) : string.Empty;
        }

        private static string GetOnvifPTZServiceURI(OnvifDeviceCtrl onvifCtrl)
        {
            return (onvifCtrl != null && onvifCtrl._OnvifDeviceInfo != null) ? (onvifCtrl._OnvifDeviceInfo.PTZServiceURI ?? string.Empty) : string.Empty;
        }

        /// <summary>
        /// デバイスサービスURI（接続済みの制御があればその値、無ければ登録情報の値）
        /// </summary>
        private static string GetOnvifServiceURI(DevSettingData devData, OnvifDeviceCtrl onvifCtrl)
        {
            // The URI from the connected control wins. An empty string there counts the same as
            // having no control, and the registered value is used instead.
            if (onvifCtrl != null && !string.IsNullOrEmpty(onvifCtrl.m_ServiceUri))
            {
                return onvifCtrl.m_ServiceUri;
            }
            return GetDevString(devData, DevSettingData.DeviceProperty.ONVIF_SERVICE_URI);
        }

        #endregion

        #region PCのNIC情報

        /// <summary>
        /// 画面に表示する使用中NICのIPアドレス（"IPアドレス / サブネットマスク"）を取得する。
        /// UpdatePCNicData で取り込んだ値を使う。
        /// </summary>
        public string GetNicIPSubString()
        {
            // An address of 0 is treated as no NIC data loaded yet, and an empty string is
            // returned instead of a formatted zero address.
            if (_itemValue.MyIPAddr == 0)
            {
                return string.Empty;
            }
            return string.Format("{0} / {1}", ConvertIp.ToString(_itemValue.MyIPAddr), ConvertIp.ToString(_itemValue.MySubnet));
        }

        /// <summary>
        /// 使用中NICのIPアドレス（機器検出・範囲検索の送信元）を取得する。UpdatePCNicData で取り込んだ値を使う。
        /// </summary>
        public string GetNicIPAdrs()
        {
            // Uses the same zero check as `GetNicIPSubString`, so both return empty together.
            if (_itemValue.MyIPAddr == 0)
            {
                return string.Empty;
            }
            return ConvertIp.ToString(_itemValue.MyIPAddr);
        }

        #endregion
    }
}
