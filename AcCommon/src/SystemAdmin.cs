namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// システム全体で使う定数と列挙型。
    /// Several enums carry more than one name for the same value (aliases used by different
    /// callers); aliases always share their value.
    /// </summary>
    public static class SystemAdmin
    {
        #region 応答クラス（DLL戻り値のクラス部）

        /// <summary>正常</summary>
        public const int RESPONSE_CLASS_OK = DeviceDataInfo.SUCCESS_CLASS;
        /// <summary>拒否（警告）</summary>
        public const int RESPONSE_CLASS_REJECT_WARNING = 201;
        /// <summary>拒否（エラー）</summary>
        public const int RESPONSE_CLASS_REJECT_ERROR = 202;
        /// <summary>ホストなし</summary>
        public const int RESPONSE_CLASS_NOTHING_HOST = 203;
        /// <summary>応答なし</summary>
        public const int RESPONSE_CLASS_NO_RESPONSE = 204;
        /// <summary>接続クライアント過多</summary>
        public const int RESPONSE_CLASS_TOO_MANY_CLIENT = 205;
        /// <summary>OSエラー</summary>
        public const int RESPONSE_CLASS_OS = 206;
        /// <summary>送信エラー</summary>
        public const int RESPONSE_CLASS_SEND_ERROR = 207;

        #endregion

        #region 装置エラー状態（DevSettingData.DeviceError）

        /// <summary>エラーなし</summary>
        public const int ERROR_NONE = 0;
        /// <summary>通信エラー</summary>
        public const int ERROR_COMM = 10;
        /// <summary>証明書の時刻エラー</summary>
        public const int ERROR_TIME = 11;
        /// <summary>証明書の有効期限切れ</summary>
        public const int ERROR_EXPIRATION = 12;
        /// <summary>証明書の有効期限が近い（警告）</summary>
        public const int ERROR_EXPIRATION_CV = 13;

        #endregion

        #region 列挙型

        /// <summary>
        /// カメラ機種番号（TargetDeviceInfo.ModelNo）。
        /// The DB column model_value is converted to this enum by member name.
        /// </summary>
        public enum ModelCamera
        {
            /// <summary>SC-NAVI101</summary>
            SC_NAVI101 = 5,
            /// <summary>任意のカメラ</summary>
            EN_AcCrMAny = 100,
            /// <summary>NX-WV1D</summary>
            NX_WV1D = 101,
            /// <summary>WJ-NX400</summary>
            MODEL_WJ_NX400 = 102,
            /// <summary>VP-H3262/M1</summary>
            MODEL_VP_H3262M1 = 103,
            /// <summary>WR-S21</summary>
            WR_S21 = 104,
            /// <summary>AW-UE40CG</summary>
            AW_UE40CG = 105,
            /// <summary>AW-UE40CWG</summary>
            AW_UE40CWG = 106,
            /// <summary>HD951A-1</summary>
            HD951A_1 = 107,
            /// <summary>KXC200P</summary>
            KXC200P = 108,
            /// <summary>WJNX202P</summary>
            WJNX202P = 109,
            /// <summary>最大機種（範囲外の番兵。この値の機種はNG）</summary>
            MaximumValue = 9999,
        }

        /// <summary>
        /// 機器種別コード（Rec/Cam/Onvif）とレコーダー機種番号
        /// </summary>
        public enum ModelRecorder
        {
            /// <summary>レコーダー</summary>
            Rec = 0,
            /// <summary>カメラ</summary>
            Cam = 1,
            /// <summary>ONVIF機器</summary>
            Onvif = 5,
            /// <summary>NXレコーダー 1ch</summary>
            NX_1CH = 201,
            /// <summary>NXレコーダー 4ch</summary>
            NX_4CH = 202,
            /// <summary>NXレコーダー 8ch</summary>
            NX_8CH = 203,
            /// <summary>NXレコーダー 16ch</summary>
            NX_16CH = 204,
            /// <summary>NXレコーダー 32ch</summary>
            NX_32CH = 205,
        }

        /// <summary>
        /// デコーダー機種番号（DBの model_value 名から変換）
        /// </summary>
        public enum ModelDecoder
        {
        }

        /// <summary>
        /// MNO機種番号（DBの model_value 名から変換）
        /// </summary>
        public enum ModelMNO
        {
        }

        /// <summary>
        /// 装置ごとの処理進捗状態（TargetDeviceInfo.DeviceState）。
        /// "Ended" has one value whatever the outcome: the result code (Result) tells success from
        /// failure. The failure names mark devices rejected or failed before/without a device result.
        /// </summary>
        public enum eProgressDeviceStates
        {
            /// <summary>未設定（既定値）</summary>
            notSet = 0,
            /// <summary>待機中</summary>
            WAIT = 1,
            /// <summary>待機中（装置から）</summary>
            ProcessWaiting = WAIT,
            /// <summary>処理開始済み</summary>
            ProcessStart = 2,
            /// <summary>送信中</summary>
            SENDING = ProcessStart,
            /// <summary>実行中</summary>
            Executing = ProcessStart,
            /// <summary>ダウンロード中</summary>
            Loading = 3,
            /// <summary>HTTPS設定送信済み</summary>
            SendSetHttps = 4,
            /// <summary>ユーザー認証確認済み</summary>
            UserAuthChecked = 5,
            /// <summary>対象外機種のため処理しない（成功扱い）</summary>
            Skip = 6,
            /// <summary>未対応</summary>
            NotSupported = 7,
            /// <summary>処理終了（結果はResultで判定）</summary>
            ProcessEnd = 8,
            /// <summary>処理終了</summary>
            OperationEnded = ProcessEnd,
            /// <summary>処理終了</summary>
            Finished = ProcessEnd,
            /// <summary>処理終了</summary>
            FIN = ProcessEnd,
            /// <summary>処理終了</summary>
            EN_FINISHED = ProcessEnd,
            /// <summary>処理終了</summary>
            State_End = ProcessEnd,
            /// <summary>処理完了</summary>
            COMPLETED = ProcessEnd,
            /// <summary>処理完了（スレッド終了時に設定）</summary>
            DEFINED_STATES = ProcessEnd,
            /// <summary>処理完了</summary>
            Success = ProcessEnd,
            /// <summary>処理完了</summary>
            SUCCESS = ProcessEnd,
            /// <summary>処理完了</summary>
            OK = ProcessEnd,
            /// <summary>処理完了</summary>
            CompletedOK = ProcessEnd,
            /// <summary>接続処理完了（装置稼働中）</summary>
            running = ProcessEnd,
            /// <summary>失敗</summary>
            ERROR = 9,
            /// <summary>失敗</summary>
            Error = ERROR,
            /// <summary>失敗</summary>
            ERR = ERROR,
            /// <summary>失敗</summary>
            Failed = ERROR,
            /// <summary>異常終了</summary>
            AbnormalEnd = ERROR,
        }

        /// <summary>
        /// 仕向地
        /// </summary>
        public enum CountryDestinationTypes
        {
            /// <summary>日本</summary>
            Japan = 0,
            /// <summary>日本（ファイル接頭辞 J）</summary>
            J = Japan,
            /// <summary>日本</summary>
            JPM = Japan,
            /// <summary>日本</summary>
            Jp = Japan,
            /// <summary>中国</summary>
            China = 1,
            /// <summary>中国（ファイル接頭辞 CH）</summary>
            CH = China,
            /// <summary>中国</summary>
            CHINESE_JAPANESE = China,
            /// <summary>海外（その他）</summary>
            Overseas = 2,
            /// <summary>その他（ファイル接頭辞 G）</summary>
            G = Overseas,
            /// <summary>その他</summary>
            JPD = Overseas,
            /// <summary>その他</summary>
            Global = Overseas,
            /// <summary>北米</summary>
            Praclus_NorthAmerica = 3,
            /// <summary>北米（ファイル接頭辞 P）</summary>
            P = Praclus_NorthAmerica,
            /// <summary>北米</summary>
            JPP = Praclus_NorthAmerica,
            /// <summary>新興国</summary>
            Evia = 4,
        }

        /// <summary>
        /// 機器種別（DeviceInfoBasic.DeviceModelNames のキー。値は機器種別コード/DBの model_types）
        /// </summary>
        public enum eSaDeviceKinds
        {
            /// <summary>レコーダー</summary>
            Recorder = 0,
            /// <summary>レコーダー</summary>
            RECORDER = Recorder,
            /// <summary>カメラ</summary>
            Camera = 1,
            /// <summary>カメラ</summary>
            CAMERA = Camera,
            /// <summary>カメラ</summary>
            DEVICE_KINDS_CAMERA = Camera,
            /// <summary>デコーダー</summary>
            Decoder = 3,
            /// <summary>MNOスイッチ</summary>
            MNO = 4,
        }

        /// <summary>
        /// 機器種別コード（DevType / ModelType）
        /// </summary>
        public enum DevType
        {
            /// <summary>レコーダー</summary>
            Recorder = 0,
            /// <summary>カメラ</summary>
            Camera = 1,
            /// <summary>エンコーダー</summary>
            Encoder = 2,
            /// <summary>アダプター</summary>
            Adapter = 3,
        }

        /// <summary>
        /// 機器種別（TargetDeviceInfo.DevType との比較用）
        /// </summary>
        public enum DeviceType
        {
            /// <summary>管理装置（レコーダー）</summary>
            Manager = 0,
            /// <summary>カメラ</summary>
            Camera = 1,
        }

        /// <summary>
        /// 機器クラス（int と直接比較する定数）
        /// </summary>
        public static class DeviceClass
        {
            /// <summary>レコーダー</summary>
            public const int Recorder = 0;
        }

        /// <summary>
        /// 装置状態（TargetDeviceInfo.State。-1 は未設定）
        /// </summary>
        public enum eState
        {
            /// <summary>正常（チェックできる行。DGDataManagerOnvif の対の処理は 2 と比べる）</summary>
            NORMAL = 2,
        }

        /// <summary>
        /// アップロードファイルの種類
        /// </summary>
        public enum UpFileCategory
        {
            /// <summary>拡張アプリ（FileUploadModel が AI 機に絞り機器ごとの設定を渡す分類 9。分類コンボの値とは重ならない）</summary>
            ExtApplication = 9,
            /// <summary>言語ファイル</summary>
            Lang = 2,
            /// <summary>グループファイル（分類コンボの 1: GroupFileUpload があるときの一覧にだけ載り、アップロード画面は全体更新の確認を出す）</summary>
            Group = 1,
            /// <summary>カメラ</summary>
            Camera = 3,
            /// <summary>キャプチャ</summary>
            capture = 4,
            /// <summary>サーバー003</summary>
            server003 = 5,
            /// <summary>サーバー007</summary>
            server007 = 6,
        }

        /// <summary>
        /// イーサネット設定
        /// </summary>
        public enum eEthernetSetting
        {
            /// <summary>自動</summary>
            Auto = 0,
        }

        /// <summary>
        /// バージョンアップのモード
        /// </summary>
        public enum VersionUpMode
        {
            /// <summary>ツールのバージョンアップ</summary>
            VersionUpTool = 0,
        }

        /// <summary>
        /// プログレスバーの色
        /// </summary>
        public enum eProgressBarColor
        {
            /// <summary>赤</summary>
            RED = 0,
        }

        /// <summary>
        /// API実行状態（eProgressDeviceStates に変換して比較する）
        /// </summary>
        public enum APIExecStates
        {
            /// <summary>完了（MPG）</summary>
            CompletedMPG = eProgressDeviceStates.ProcessEnd,
        }

        /// <summary>
        /// 設定値
        /// </summary>
        public enum SetValue
        {
            /// <summary>無効</summary>
            EN_SetDisable = 0,
        }

        #endregion

        #region 入れ子のクラス

        /// <summary>
        /// 定義値
        /// </summary>
        public static class Define
        {
            /// <summary>
            /// 拡張アプリの登録キー状態（RegKeyState と比較）
            /// </summary>
            public enum ExtAppRegKeyState
            {
                /// <summary>初期状態（キー未登録）</summary>
                InitState = 0,
            }
        }

        #endregion
    }
}
