/*
 * Holds the state of one device being worked on: connection details and credentials, versions,
 * firmware file paths, progress and result values, and maps of target channels and connected
 * cameras. Most values start as empty strings or as sentinels such as HttpPort 80, State and
 * IotExtContainerMode -1, and DateTime.MinValue for the dates. Clone gives an independent copy. It
 * takes a shallow member copy and then swaps the mutable reference members declared here for new
 * instances, so changing the copy does not reach the original.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 処理対象の装置情報。各処理スレッドとコールバックで受け渡す。
    /// </summary>
    public class TargetDeviceInfo : DeviceInfoBasic
    {
        #region プロパティ

        /// <summary>IPアドレス</summary>
        public IPAddress IpAddress { get; set; }

        /// <summary>機種名</summary>
        public string ModelName { get; set; } = string.Empty;

        /// <summary>機種名（マルチチャンネル表示用）</summary>
        public string ModelName_Multi { get; set; } = string.Empty;

        /// <summary>異名機種名称</summary>
        public string AltName { get; set; } = string.Empty;

        /// <summary>機種名の接尾辞</summary>
        public string Suffix { get; set; } = string.Empty;

        /// <summary>処理進捗状態</summary>
        public SystemAdmin.eProgressDeviceStates DeviceState { get; set; } = SystemAdmin.eProgressDeviceStates.notSet;

        /// <summary>装置状態（SystemAdmin.eState。-1 は未設定）</summary>
        public int State { get; set; } = -1;

        /// <summary>ユーザー名</summary>
        public string UserName { get; set; } = string.Empty;

        /// <summary>パスワード</summary>
        public string Password { get; set; } = string.Empty;

        /// <summary>HTTPポート番号</summary>
        public int HttpPort { get; set; } = 80;

        /// <summary>HTTPS通信</summary>
        public bool Https { get; set; }

        /// <summary>レコーダーのHTTPSポート番号</summary>
        public int RecHttpsPort { get; set; }

        /// <summary>FTPポート番号</summary>
        public int FtpPort { get; set; }

        /// <summary>Telnetポート番号</summary>
        public int TelnetPort { get; set; }

        /// <summary>ソフトウェアバージョン</summary>
        public string Version { get; set; } = string.Empty;

        /// <summary>更新後のバージョン</summary>
        public string AfterVersion { get; set; } = string.Empty;

        /// <summary>拡張バージョン情報</summary>
        public string VersionExt { get; set; } = string.Empty;

        /// <summary>更新前バージョンのログ</summary>
        public string PreVersionLog { get; set; } = string.Empty;

        /// <summary>表示メッセージ</summary>
        public string Message { get; set; } = string.Empty;

        /// <summary>選択状態</summary>
        public bool CheckBox { get; set; }

        /// <summary>MACアドレス</summary>
        public byte[] MacAddr { get; set; }

        /// <summary>拡張ソフト種別</summary>
        public string ExtKind { get; set; } = string.Empty;

        /// <summary>対象チャンネル（チャンネル番号 → 対象）</summary>
        public Dictionary<int, bool> TargetCh { get; set; } = new Dictionary<int, bool>();

        /// <summary>製造番号</summary>
        public string SerialNo { get; set; } = string.Empty;

        /// <summary>ファームウェアのパス1（ダウンロード時は取得元URL）</summary>
        public string FirmwarePath1 { get; set; } = string.Empty;

        /// <summary>ファームウェアのパス2（ダウンロード時は保存先）</summary>
        public string FirmwarePath2 { get; set; } = string.Empty;

        /// <summary>ファームウェアのパス3（ダウンロード時は期待するSHA-256、小文字16進）</summary>
        public string FirmwarePath3 { get; set; } = string.Empty;

        /// <summary>ファームウェアのパス4</summary>
        public string FirmwarePath4 { get; set; } = string.Empty;

        /// <summary>ファームウェアのパス5</summary>
        public string FirmwarePath5 { get; set; } = string.Empty;

        /// <summary>ファームウェア名</summary>
        public string Firmware { get; set; } = string.Empty;

        /// <summary>最後のファームウェアファイルか</summary>
        public bool FirmwareLastFile { get; set; }

        /// <summary>進捗率（%。-1 は失敗）</summary>
        public int Quantity { get; set; }

        /// <summary>KMS機能ID</summary>
        public string KMS_FuncID { get; set; } = string.Empty;

        /// <summary>KMSアプリ名</summary>
        public string KMS_AppName { get; set; } = string.Empty;

        /// <summary>ONVIFサービスURI（ONVIF機器のみ）</summary>
        public string Onvif_ServiceUri { get; set; }

        /// <summary>ONVIFスナップショットURI</summary>
        public string Onvif_snapshotUri { get; set; }

        /// <summary>登録キー</summary>
        public string RegKey { get; set; } = string.Empty;

        /// <summary>証明書の有効期限（MinValue はなし）</summary>
        public DateTime CertExpiratDate { get; set; } = DateTime.MinValue;

        /// <summary>拡張結果コード</summary>
        public int ResultExt { get; set; }

        /// <summary>暗号化状態（DeviceInfoBasic.eEncryptState）</summary>
        public int EncryptState { get; set; }

        /// <summary>UX機か</summary>
        public bool IsUxFlg { get; set; }

        /// <summary>DB登録済みカメラか</summary>
        public bool IsDbRegCamera { get; set; }

        /// <summary>フェールオーバー状態</summary>
        public int FailOverState { get; set; }

        /// <summary>MPR ID</summary>
        public string MprId { get; set; } = string.Empty;

        /// <summary>インストール済みか</summary>
        public bool InstallFlg { get; set; }

        /// <summary>統合機種</summary>
        public int IntegrateModel { get; set; }

        /// <summary>レコーダーに接続されているカメラ</summary>
        public List<CamModelNoIp> RecConDeviceList { get; set; } = new List<CamModelNoIp>();

        /// <summary>チャンネル番号</summary>
        public int ChNo { get; set; }

        /// <summary>ファーム更新の終了時刻（最後の進捗報告時刻）</summary>
        public DateTime FirmUpEnd { get; set; } = DateTime.MinValue;

        /// <summary>ファームバージョン詳細を表示するか</summary>
        public bool DispFirmVerDetails { get; set; }

        /// <summary>ファーム更新方式</summary>
        public int FirmVerUpType { get; set; }

        /// <summary>ファーム更新の待ち時間</summary>
        public int FirmVerUpWaitTime { get; set; }

        /// <summary>撮像モードを変更したか</summary>
        public bool ImageCaptureModeChanged { get; set; }

        /// <summary>機能ビット</summary>
        public int FunctionBits { get; set; }

        /// <summary>IoT拡張コンテナモード（-1 はなし）</summary>
        public int IotExtContainerMode { get; set; } = -1;

        /// <summary>ログのダウンロード先</summary>
        public string DownloadLogPath { get; set; } = string.Empty;

        /// <summary>稼働時間</summary>
        public string ActiveTime { get; set; } = string.Empty;

        /// <summary>カメラログのパス</summary>
        public string CameraLogPath { get; set; } = string.Empty;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 複製を作成する。複製を変更しても元の情報は変わらない。
        /// </summary>
        /// <returns>複製</returns>
        public TargetDeviceInfo Clone()
        {
            // MemberwiseClone copies every field, including those declared in DeviceInfoBasic, but
            // reference-type fields still point at the original's objects. Strings are immutable,
            // so sharing them is harmless. The steps below replace the four mutable members of
            // this class, while base-class fields keep this shallow copy.
            TargetDeviceInfo clone = (TargetDeviceInfo)MemberwiseClone();
            // A null member stays null in the clone because the memberwise copy already carried
            // the null across; each replacement below is guarded the same way.
            if (IpAddress != null)
            {
                clone.IpAddress = new IPAddress(IpAddress.GetAddressBytes());
            }
            if (MacAddr != null)
            {
                // Array.Clone returns a new array of the same length and bytes, so writing
                // clone.MacAddr[0] leaves the original array unchanged.
                clone.MacAddr = (byte[])MacAddr.Clone();
            }
            if (TargetCh != null)
            {
                // The copy constructor copies every channel entry, so adding, removing or flipping
                // a channel flag on the clone does not alter the original map.
                clone.TargetCh = new Dictionary<int, bool>(TargetCh);
            }
            if (RecConDeviceList != null)
            {
                // A new list with the same elements in the same order, so adding or removing
                // cameras on the clone leaves the original list as it was; the elements are put in
                // as they are, with no per-element copy.
                clone.RecConDeviceList = new List<CamModelNoIp>(RecConDeviceList);
            }
            return clone;
        }

        #endregion
    }
}
