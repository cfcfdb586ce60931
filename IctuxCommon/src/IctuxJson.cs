/*
 * Holds unit folder and data file names, plus one JSON document describing an install: identity
 * and timing strings, host OS, resolution and locale, setup-screen options, per-menu and
 * per-button enable flags, and raw per-unit data. Deserialize and Serialize wrap Newtonsoft.Json
 * directly. Constructors build every nested object and list, so a new instance, or one read from
 * JSON that omits a section, has no null sub-object unless the JSON gives null explicitly. Scalars
 * without an initializer keep type defaults: strings null, ints 0, bools false, ushort flags 0.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.IctuxCommon
{
    /// <summary>
    /// These are static readonly rather than const, so they cannot be used as switch case labels or
    /// attribute arguments and are read at run time, not copied into callers at compile time.
    /// </summary>
    public class IctuxConstants
    {
        // ユニットフォルダ名
        public static readonly string UNIT_DIRECTORY_TOOL = "tool";
        public static readonly string UNIT_DIRECTORY_CAMERA = "camera";
        public static readonly string UNIT_DIRECTORY_RECORDER = "recorder";

        // ファイル名
        public static readonly string FILE_NAME_GETINFO = "getinfo.dat";
        public static readonly string FILE_NAME_SETDATA = "setdata.dat";
        public static readonly string FILE_NAME_STATUS = "status.dat";
        /// <summary>
        /// Unlike the other three names, this one ends with an underscore and has no extension.
        /// </summary>
        public static readonly string FILE_NAME_EXTINFO = "extinfo_";
    }
    /// <summary>
    /// guid, install, start, version and destination get no initializer, so they are null on a new
    /// instance and serialize as JSON null unless assigned.
    /// </summary>
    public class IctuxJson
    {
        public IctuxJson()
        {
            // Omitted sections stay as these empty objects after deserialization, because the
            // constructor runs before keys are applied.
            local_info = new LocalInfo();
            setup_option = new SetupOption();
            operation = new Operation();
            // unit_list and unit_data are independent lists; nothing in this class keeps their
            // counts or order in step.
            unit_list = new List<string>();
            unit_data = new List<UnitData>();
        }

        // データ識別ＩＤ(ui.json有)
        public string guid { get; set; }

        // インストール時間(ui.json有)
        public string install { get; set; }

        // 起動時間(ui.json有)
        public string start { get; set; }
        // バージョン
        public string version { get; set; }
        // 仕向け先
        public string destination { get; set; }
        //　起動時HOST情報
        public LocalInfo local_info { get; set; }

        public class LocalInfo
        {
            /// <summary>
            /// Unlike the top-level strings, these start empty, so an unset host description
            /// serializes as "" rather than null.
            /// </summary>
            public LocalInfo()
            {
                os = string.Empty;
                resolution = string.Empty;
                locale = string.Empty;
            }
            // OS
            public string os { get; set; }
            // 解像度
            public string resolution { get; set; }
            // ロケール
            public string locale { get; set; }

        }
        // 設定画面
        public SetupOption setup_option { get; set; }

        public class SetupOption
        {
            public SetupOption()
            {
                select_menu = new SelectMenu();
                communication = new Communication();
                general = new General();
            }
            // 初期選択メニュー設定
            public SelectMenu select_menu { get; set; }
            // 通信設定
            public Communication communication { get; set; }
            // 一般設定
            public General general { get; set; }

            public class SelectMenu
            {
                /// <summary>
                /// Only menu_items is initialized; mode stays null and both bools default to false,
                /// so auto-detection and hiding the startup screen are off unless set.
                /// </summary>
                public SelectMenu()
                {
                    menu_items = new List<string>();
                }
                // 起動時の画面
                public string mode { get; set; }
                // 初期選択メニュー
                public List<string> menu_items { get; set; }
                // 初期選択メニュー自動判断
                public bool auto_detection { get; set; }
                // 次回以降の起動時には本画面を自動表示しない
                public bool hide_startup { get; set; }
            }
            /// <summary>
            /// Nothing is set here, so both second-based waits start at 0 and every switch at
            /// false; a caller needing nonzero waits must assign them or read them from JSON.
            /// </summary>
            public class Communication
            {
                public Communication()
                {

                }
                // 処理状態確認時間（秒）
                public int operations { get; set; }
                // 探索時候補問い合わせ待ち時間（秒）
                public int detection { get; set; }
                // ping実行前通信
                public bool ping { get; set; }
                // 前回の設定を自動保存する
                public bool backup { get; set; }
                // CU980無線機へアクセスできない場合の拡張機設定メンテナンスを行う
                public bool cu980 { get; set; }
            }
            /// <summary>
            /// All four selectors start at 0, which matches none of the codes listed for language,
            /// browser and character_size, so a new instance has no valid choice for them until
            /// assigned.
            /// </summary>
            public class General
            {
                public General() { }
                // Broserに表示する言語
                public int language { get; set; } // 1:JP,2:EN,3:FR,4:DE,5:ES,6:IT,7:CN,8RU,9TW
                // Browser
                public int browser { get; set; }  //1 : internet_explorer,2 : chrome,3 : edge
                // Browserの文字サイズ
                public int character_size { get; set; } //1: large, 2: medium, 3: small
                // Host PCの設定テーマ
                public int theme { get; set; }
            }
        }
        // 各操作制御
        public Operation operation { get; set; }

        public class Operation
        {
            public Operation()
            {
                menu = new Menu();
                button = new Button();
            }
            // メニュー制御
            public Menu menu { get; set; }
            // 各ボタン制御
            public Button button { get; set; }
            /// <summary>
            /// Each flag is a ushort used as 0 for disabled and 1 for enabled; a new instance
            /// therefore has every menu item disabled.
            /// </summary>
            public class Menu
            {
                public Menu()
                {

                }
                // 初期選択メニュー        
                public ushort select_menu { get; set; } // 0 : disable, 1 : enable
                // カメラIPｱﾄﾞﾚｽ
                public ushort ipaddress { get; set; } // 0 : disable, 1 : enable
                // カメラ管理者
                public ushort administrator { get; set; } // 0 : disable, 1 : enable
                // カメラ設定
                public ushort configure_cameras { get; set; } // 0 : disable, 1 : enable
                // レコーダ設定
                public ushort configure_recorders { get; set; } // 0 : disable, 1 : enable
                // CGIコマンド
                public ushort cgi { get; set; } // 0 : disable, 1 : enable
                // 8021X設定
                public ushort configure_8021x { get; set; } // 0 : disable, 1 : enable
                // 拡張機能ｲﾝｽﾄｰﾙ
                public ushort extensionInstall { get; set; } // 0 : disable, 1 : enable
                // ﾗｲｾﾝｽｷｰ発行
                public ushort extensionKeyIssue { get; set; } // 0 : disable, 1 : enable
                // ﾗｲｾﾝｽｷｰ登録
                public ushort extensionKeyEntry { get; set; } // 0 : disable, 1 : enable
                // 拡張機能設定
                public ushort extensionSetting { get; set; } // 0 : disable, 1 : enable
                // 拡張機能ｱﾝｲﾝｽﾄｰﾙ
                public ushort extensionUnInstall { get; set; } // 0 : disable, 1 : enable
                // 復元ﾃﾞｰﾀ作成
                public ushort upload { get; set; } // 0 : disable, 1 : enable
                // 復元ﾃﾞｰﾀ反映
                public ushort download { get; set; } // 0 : disable, 1 : enable
                // ﾌｧｰﾑｳｪｱ更新
                public ushort firmware { get; set; } // 0 : disable, 1 : enable
                // 再起動
                public ushort restart { get; set; } // 0 : disable, 1 : enable
                // 状態
                public ushort status_camera { get; set; } // 0 : disable, 1 : enable
                // ONVIFメンテナンス
                public ushort ONVIFMaintenance { get; set; } // 0 : disable, 1 : enable
                // ONVIF IP設定・暗号鍵設定
                public ushort ONVIFIPSetting { get; set; } // 0 : disable, 1 : enable
            }
            /// <summary>
            /// Same 0/1 convention as Menu; every button starts at 0, disabled, until set.
            /// </summary>
            public class Button
            {
                public Button()
                {

                }
                // 読み込み
                public ushort load { get; set; } // 0 : disable, 1 : enable
                // 書き込み
                public ushort save { get; set; } // 0 : disable, 1 : enable
                // IPｱﾄﾞﾚｽ手動入力
                public ushort manual { get; set; } // 0 : disable, 1 : enable
                // 探索範囲のオプション
                public ushort option { get; set; } // 0 : disable, 1 : enable
                // 探索TAG ｵｰﾄ
                public ushort detection_auto { get; set; } // 0 : disable, 1 : enable
                // 探索TAG 番号範囲指定
                public ushort detection_range { get; set; } // 0 : disable, 1 : enable
                // 探索TAG 手動入力 
                public ushort detection_manual { get; set; } // 0 : disable, 1 : enable
            }
        }
        // 各ユニットファイル名
        public List<string> unit_list { get; set; }
        // ユニットデータ
        public List<UnitData> unit_data { get; set; }
        /// <summary>
        /// One unit's data: the three strings are named after the getinfo, setdata and status file
        /// names in IctuxConstants, and extData lists extension entries as name/text pairs.
        /// </summary>
        public class UnitData
        {
            public UnitData()
            {
                getinfo = string.Empty;
                setdata = string.Empty;
                status = string.Empty;
                extData = new List<ExtData>();
            }

            // getinfoデータ
            public string getinfo { get; set; }
            // setdataデータ
            public string setdata { get; set; }
            // statusデータ
            public string status { get; set; }
            // extInfoデータ
            public List<ExtData> extData { get; set; }
            // 拡張機能データ
            public class ExtData
            {
                public ExtData()
                {
                    extName = string.Empty;
                    // As a string, this is written as one JSON string value, so any structured
                    // content inside it appears escaped rather than as a nested object.
                    extInfoData = string.Empty;
                }

                public string extName { get; set; }
                public string extInfoData { get; set; }

            }

        }

        // Deserialize
        public static IctuxJson Deserialize(string json)
        {
            // Keys map to the declared names, such as setup_option or ONVIFMaintenance, with no
            // renaming; a number outside 0 to 65535 for a ushort flag, or malformed JSON, makes
            // the call throw.
            return JsonConvert.DeserializeObject<IctuxJson>(json);
        }
        // Serialize
        public static string Serialize(IctuxJson json, bool formatting = false)
        {
            // true gives indented text; otherwise one compact line, with null top-level strings
            // still written as null keys rather than skipped.
            if (formatting == true)
            {
                return JsonConvert.SerializeObject(json, Formatting.Indented);
            }
            else
            {
                return JsonConvert.SerializeObject(json, Formatting.None);

            }

        }
    }
}
