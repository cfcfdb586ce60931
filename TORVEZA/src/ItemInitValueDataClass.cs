/*
 * Holds the program's start-up values and the last-used choices of many setting screens, persisted
 * as one XML file whose root element is ItemInitValue. The constructor fills every default, and
 * Load(path) then either reads the file in that folder or, if it is absent, writes the current
 * values out to create it. Reading goes through a separate deserialized instance, and ImportData
 * copies a chosen subset of its members onto this one, so a member that ImportData does not copy
 * keeps the value it had before Load. Callers are expected to construct an instance and then call
 * Load, and to call Save after changing values they want kept.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic.ApplicationServices;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using static Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// The root element name is fixed here, so Save writes and Load expects a document rooted at
    /// ItemInitValue; renaming the class alone does not change the file format, but changing this
    /// name makes existing files unreadable by Load.
    /// </summary>
    [XmlRoot("ItemInitValue")]
    public class ItemInitValueDataClass
    {
        /// <summary>
        /// Load and Save both combine this name with the folder they are given, so a file written
        /// by Save in a folder is exactly the one Load reads from that folder.
        /// </summary>
        private static string FILENAME = "ItemInitValue.xml";

        //  ユーザ設定ではなく初期化で取得する情報のため画面設定アイテムとはしない。
        public List<ComboItemInfo> RecModelCmbList;
        /// <summary>
        /// These combo lists and the version dictionary (keyed by an int, with a list of combo
        /// entries per key) are created empty by the constructor and replaced by new empty
        /// instances in ImportData, so anything filled in before Load is discarded when a file is
        /// read.
        /// </summary>
        public Dictionary<int, List<ComboItemInfo>> RecVerCmbDic;
        // 変換機能 レコーダー機種コンボボックス
        public List<ComboItemInfo> RecConvertCmbList;
        /// <summary>
        /// Each int key maps to a string array; like the combo collections above, ImportData resets
        /// it to a new empty dictionary instead of copying it from the loaded data.
        /// </summary>
        public Dictionary<int, string[]> PropEditerArgDic;

        /// <summary>
        /// The constructor never assigns this array, so it stays null until some other code creates
        /// it; ImportData does not touch it either.
        /// </summary>
        public int[,] SearchIPAddress;
        /// <summary>
        /// The constructor sets the count to 0 even though the array it would describe is left
        /// null; ImportData does not copy it.
        /// </summary>
        public int SearchIPAddrCnt;
        /// <summary>
        /// Not created by the constructor, so it is null until assigned, and ImportData leaves it
        /// as it is.
        /// </summary>
        public List<TargetDeviceInfo> SearchIPRetryList;

        //------------------------------------------------------------
        // TargetDevice化対応
        //------------------------------------------------------------
        // 端末IPアドレス情報
        public int MyIPAddr { get; set; }
        /// <summary>
        /// Subnet and gateway are stored as ints in the same way as MyIPAddr; all three start at 0
        /// and are copied by ImportData.
        /// </summary>
        public int MySubnet { get; set; }
        /// <summary>
        /// Copied by ImportData along with MyIPAddr and MySubnet.
        /// </summary>
        public int MyGateway { get; set; }

        // 動的 DeviceTable の設定可能 IPアドレス下限値
        public int IPSettableMin { get; set; }

        // 動的 DeviceTable の設定可能 IPアドレス上限値
        public int IPSettableMax { get; set; }

        // 評価版フラグ
        public bool EvaluationFlag { get; set; }

        // 発注国＝中国フラグ
        public bool CountryIsCh { get; set; }

        // OnvifのHTTPONLYフラグ(false=TLS有効、ture=http
        public bool IsHttpOnly { get; set; }

        // ログ機能有効/無効
        public bool Logging { get; set; }

        // 動作ログ(情報)
        public bool LogInformation { get; set; }

        // 動作ログ(詳細)
        public bool LogVerbose { get; set; }

        // 動作ログ(エラー)
        public bool LogError { get; set; }

        // 動作ログ(警告)
        public bool LogWarning { get; set; }

        // 動作ログ(致命的なエラー)
        public bool LogCritical { get; set; }

        // 動作ログ(デバッグ情報)
        public bool LogDebug { get; set; }

        // ログファイル最大個数
        public int LogMaxCnt { get; set; }

        // ネットワークセグメント間IPパケットホップ数閾値
        public int SegmentHopLimit { get; set; }

        // 自PCからのIPパケットホップ数閾値
        public int SegmentHopLimitLocal { get; set; }

        /// <summary>
        /// The constructor sets this to 1200000; ImportData does not copy it, so a value stored in
        /// the XML file does not reach this instance through Load.
        /// </summary>
        public int TimeoutSendVersionUpFile { get; set; }

        /// <summary>
        /// No constructor value, so it starts at the int default 0, and ImportData does not copy
        /// it.
        /// </summary>
        public int TimeoutGetSetdata { get; set; }

        /// <summary>
        /// Starts at 0 like TimeoutGetSetdata and is likewise not copied by ImportData.
        /// </summary>
        public int TimeoutSetup_verup { get; set; }

        // ネットワーク関連
        public int HttpSendTimeout { get; set; }
        /// <summary>
        /// No constructor value, so it starts at 0; neither HTTP timeout is copied by ImportData.
        /// </summary>
        public int HttpRecvTimeout { get; set; }
        /// <summary>
        /// The constructor sets 3000; not copied by ImportData.
        /// </summary>
        public int PingTimeOut { get; set; }

        /// <summary>
        /// Starts at 0 and is not copied by ImportData.
        /// </summary>
        public int TimeoutDLSDCardSetting { get; set; }   // タイムアウト【DLSDCARD情報設定】

        /// <summary>
        /// The constructor sets 1024; ImportData leaves it unchanged.
        /// </summary>
        public int CameraRegistMax { get; set; }        // カメラ機器最大登録件数
        /// <summary>
        /// The constructor sets 8, and unlike CameraRegistMax this one is copied by ImportData.
        /// </summary>
        public int MaxParallel { get; set; }            // ツール同時起動最大件数

        /// <summary>
        /// The constructor fills this from the running assembly's version, but ImportData sets it
        /// to an empty string; after Load reads an existing file it is therefore empty, while a
        /// first run (no file) keeps the assembly version and Save writes it out.
        /// </summary>
        public string ToolVer_New { get; set; }         // 【ツール更新】 サーバーツールバージョン
        /// <summary>
        /// This URL and ToolDownloadURL are copied by ImportData; the three ToolMessage strings
        /// below are not and stay empty from the constructor.
        /// </summary>
        public string ToolVerDataURL { get; set; }      // 【ツール更新】 サーバーバージョン情報を保持するXML
        public string ToolDownloadURL { get; set; }     // 【ツール更新】 サーバーインストーラ
        /// <summary>
        /// None of the three language variants is copied by ImportData.
        /// </summary>
        public string ToolMessage_E { get; set; }       // 【ツール更新】 新バージョン案内メッセージ_E
        public string ToolMessage_J { get; set; }       // 【ツール更新】 新バージョン案内メッセージ_J
        public string ToolMessage_CH { get; set; }       // 【ツール更新】 新バージョン案内メッセージ_CH

        /// <summary>
        /// None of the advertisement members on these lines is copied by ImportData, so after Load
        /// they keep their constructor value, an empty string.
        /// </summary>
        public string AdvertisementSdtURL { get; set; }     // 【広告】 情報を保持するXML
        public string GotoAdBrowserURL { get; set; }     // 【広告】 広告のURL
        public string AdMessage_E { get; set; }         // 【広告】 新バージョン案内メッセージ_E
        public string AdMessage_J { get; set; }         // 【広告】 新バージョン案内メッセージ_J
        public string AdMessage_CH { get; set; }         // 【広告】 新バージョン案内メッセージ_CH

        /// <summary>
        /// Starts empty and is copied by ImportData.
        /// </summary>
        public string FirmVerDataURL { get; set; }      // 【ファーム更新】 サーバーバージョン情報を保持するXML

        /// <summary>
        /// The primary and secondary server URLs, ExtDownloadURL and both firmware URLs all start
        /// empty and are copied by ImportData.
        /// </summary>
        public string ExtSoftServerURL { get; set; }     // 【外部ソフトダウンロード】
        public string ExtSoftServerURL_Secondary { get; set; }     // 【外部ソフトダウンロード(セカンダリ)】
        public string ExtDownloadURL { get; set; }     // 【外部ソフト更新】 サーバー UX外部ソフトダウンロードパス
        public string FirmDownloadURL { get; set; }     // 【ファーム更新】 サーバーファームウェア
        public string FirmAiRelayURL { get; set; }     // 【ファーム更新】 サーバーファームウェア(AIリレー対象機器)

        /// <summary>
        /// Starts at 0 and is copied by ImportData.
        /// </summary>
        public int HDDCapacity { get; set; }            // HDD容量(HDD初期化時)

        /// <summary>
        /// The constructor sets 90; ImportData does not copy it.
        /// </summary>
        public int ReworkReStart { get; set; }          // 【ファーム設定】 設定後の再起動するまでの時間

        /// <summary>
        /// Neither LPR value has a constructor default, so both start at 0, and ImportData does not
        /// copy them.
        /// </summary>
        public int LprResultCgiCycTime { get; set; }    // ナンバー検索結果取得_CGI発行周期
        public int LprResultNum { get; set; }           // ナンバー検索結果取得_検索結果件数

        /// <summary>
        /// The constructor sets false and ImportData does not copy it.
        /// </summary>
        public bool ReadMode { get; set; }              // 参照ソフトモード

        /// <summary>
        /// The constructor sets 443, the standard HTTPS port; not copied by ImportData.
        /// </summary>
        public int RecPortHttps { get; set; }           // 参照ソフトモード:HTTPSポート番号

        /// <summary>
        /// Width and height both start at 0 and are both copied by ImportData.
        /// </summary>
        public int ResolLimitWidth { get; set; }        // 画像解像度_最大解像度(横)
        public int ResolLimitHeight { get; set; }       // 画像解像度_最大解像度(縦)

        /// <summary>
        /// Property initializers run before the constructor body, which assigns the same values
        /// again, so the constructor is where a change of default takes effect.
        /// </summary>
        public bool DispFirmVerDetails { get; set; } = false;   // PSSにてカメラファーム版数詳細情報を表示する
        public bool DispSendAnonData { get; set; } = true;      // アンケート送信する
        /// <summary>
        /// Both strings start empty and are copied by ImportData.
        /// </summary>
        public string SendUserDataURL { get; set; }
        public string ConfirmIctuxInfo { get; set; }

        /// <summary>
        /// REC InfoファイルにUXをつけるか否か
        /// </summary>
        public bool IsRecFirmNameAddUX { get; set; }   // true:つける false:つけない

        //------------------------------------------------------------
        // 初期化設定関連
        //------------------------------------------------------------
        //  IP自動割当選択 - 起点となるIPアドレス
        [XmlElement("IpAutoStartIP")]
        public int IpAutoStartIP { get; set; }

        // IP自動割当選択 - カメラソート
        [XmlElement("IpAutoSortID")]
        public int IpAutoSortID { get; set; }

        //　IP自動割当選択 - HTTPポート
        [XmlElement("IpAutoHttp")]
        public int IpAutoHttp { get; set; }

        //　IP自動割当選択 - HTTPSポート
        [XmlElement("IpAutoHttps")]
        public int IpAutoHttps { get; set; }

        //　IP自動割当選択 - サブネットマスク
        [XmlElement("IpAutoSubNet")]
        public string IpAutoSubNet { get; set; }

        //　IP自動割当選択 - デフォルトゲートウェイ
        [XmlElement("IpAutoGateway")]
        public string IpAutoGateway { get; set; }

        // ファームファイルチェック - フォルダ選択
        [XmlElement("MacIpSettingFirmPath")]
        public string MacIpSettingFirmPath { get; set; }

        //　管理者設定 - ユーザ(カメラ)
        [XmlElement("AdminInitCamUser")]
        public string AdminInitCamUser { get; set; }

        //　管理者設定 - パスワード(カメラ)
        [XmlElement("AdminInitCamPass")]
        public string AdminInitCamPass { get; set; }

        //　管理者設定 - ユーザ(レコーダ)
        [XmlElement("AdminInitRecUser")]
        public string AdminInitRecUser { get; set; }

        //　管理者設定 - パスワード(レコーダ)
        [XmlElement("AdminInitRecPass")]
        public string AdminInitRecPass { get; set; }

        //　特別接続回 - レックモード
        [XmlElement("RecSetMode")]
        public bool RecSetMode { get; set; }

        // プロパティ - エディター機種
        [XmlElement("EditorRecId")]
        public int EditorRecId { get; set; }

        // プロパティ - エディターバージョン
        [XmlElement("EditorVerId")]
        public int EditorVerId { get; set; }

        // 表示切替 - 変換機種
        [XmlElement("ConvertRecId")]
        public int ConvertRecId { get; set; }

        /// <summary>
        /// The constructor sets 1; copied by ImportData.
        /// </summary>
        [XmlElement("LanguageId")]
        public int LanguageId { get; set; }

        /// <summary>
        /// Starts empty; copied by ImportData.
        /// </summary>
        [XmlElement("BinTxtSaveLocation")]
        public string BinTxtSaveLocation { get; set; }

        //------------------------------------------------------------
        // AiSol
        //------------------------------------------------------------
        // CGI設定-json出力ファイルパス
        [XmlElement("CGIListPath")]
        public string CGIListPath { get; set; }

        //　CGI設定-レスポンス保存フォルダ                                   
        [XmlElement("SaveRespDir")]
        public string SaveRespDir { get; set; }

        //　CGI設定-レスポンスを保存する                  
        [XmlElement("IsSaveResp")]
        public bool IsSaveResp { get; set; }

        //　CGI設定-HTTPMethod選択状態                           
        [XmlElement("HttpMethod")]
        public int HttpMethod { get; set; }

        // ログ取得 - DownLoad
        [XmlElement("DownLoadDownLoad")]
        public bool DownLoadDownLoad { get; set; }

        // ログ取得 - ConfigFile
        [XmlElement("DownLoadConfigFile")]
        public bool DownLoadConfigFile { get; set; }

        // ログ取得 - LogFile
        [XmlElement("DownLoadLogFile")]
        public bool DownLoadLogFile { get; set; }

        //　ログ取得 - SceneFile                                               
        [XmlElement("DownLoadSenceFile")]
        public bool DownLoadSenceFile { get; set; }

        //　ログ取得 - DownLoadSnapShot　ACM拡張ソフトがシステムにインストール済みか
        [XmlElement("DownLoadSnapShot")]
        public bool DownLoadSnapShot { get; set; }

        //　ログ取得 - DownLoadReporting　ACM拡張ソフトがシステムにインストール済みか
        [XmlElement("DownLoadReporting")]
        public bool DownLoadReporting { get; set; }

        //　ログ取得 - systemCapState1　ACM拡張ソフトがシステムにインストール済みか
        public bool IsExistsExcel { get; set; }

        //　AIサーバ更新 - ファイルパス                                         
        [XmlElement("UploadFilePath")]
        public string UploadFilePath { get; set; }

        //　AIサーバ更新 - 更新項目                                             
        [XmlElement("UploadCategory")]
        public int UploadCategory { get; set; }

        //　全般設定 - ONVIFカメラタイトルを取得する                         
        [XmlElement("IsCamTitle")]
        public bool IsCamTitle { get; set; }

        //　全般設定 - H.264マルチキャストIP割当登録                         
        [XmlElement("IsH264MLADD")]
        public bool IsH264MLADD { get; set; }

        //　全般設定 - RecNetworkSetのCGIを使用する
        [XmlElement("IsRecNetwork")]
        public bool IsRecNetwork { get; set; }

        //　AIサーバ更新 - ModelNo
        public int UploadModelNo { get; set; }

        //　CU980置き換え - IPアドレス     
        [XmlElement("CU980IPAddr")]
        public string CU980IPAddr { get; set; }

        //　CU980置き換え - ファームファイルフォルダ選択
        [XmlElement("CU980FirmPath")]
        public string CU980FirmPath { get; set; }

        //　証明書管理 - 証明書操作選択                                                 
        [XmlElement("CertMngSetting")]
        public int CertMngSetting { get; set; }
        //　証明書管理 - ファイル選択                                                 
        [XmlElement("CertMngCaFilePath")]
        public string CertMngCaFilePath { get; set; }
        //　証明書管理 - IEEE802 1x ON / OFF                              
        [XmlElement("CertMngIEEE8021xOnOff")]
        public int CertMngIEEE8021xOnOff { get; set; }
        //　証明書管理 - ユーザ名                 
        [XmlElement("CertMngUser")]
        public string CertMngUser { get; set; }
        //　証明書管理 - パスワード 
        [XmlElement("CertMngPassword")]
        public string CertMngPassword { get; set; }
        //　証明書管理 - パスワード（確認）                                                           
        [XmlElement("CertMngRePassword")]
        public string CertMngRePassword { get; set; }
        //　証明書管理 - EAP認証方式                                                              
        [XmlElement("CertMngEAPMethods")]
        public int CertMngEAPMethods { get; set; }

        //　証明書作成ツール - 国名                                                    
        [XmlElement("CertMngCountryNm")]
        public string CertMngCountryNm { get; set; }
        //　証明書作成ツール - 都道府県名      
        [XmlElement("CertMngPrefecturesNm")]
        public string CertMngPrefecturesNm { get; set; }
        //　証明書作成ツール - 市区町村名                         
        [XmlElement("CertMngCityNm")]
        public string CertMngCityNm { get; set; }
        //　証明書作成ツール - 組織名                        
        [XmlElement("CertMngOrganizationNm")]
        public string CertMngOrganizationNm { get; set; }
        //　証明書作成ツール - 組織単位名                                                    
        [XmlElement("CertMngDepartmentNm")]
        public string CertMngDepartmentNm { get; set; }
        //　証明書作成ツール - 通信先ホスト                          
        [XmlElement("CertMngHostNm")]
        public int CertMngHostNm { get; set; }
        //　証明書作成ツール - HTTPS設定       
        [XmlElement("CertMngSelectHttpsItem")]
        public int CertMngSelectHttpsItem { get; set; }
        //　証明書作成ツール - 証明書作成内容                    
        [XmlElement("CertMngSelectTypeItem")]
        public int CertMngSelectTypeItem { get; set; }

        // 証明書作成ツール - 取得する証明書ファイル選択（証明書インストール） 
        [XmlElement("CertMngCertSelectFilePathInstall")]
        public string CertMngCertSelectFilePathInstall { get; set; }
        // 証明書作成ツール - 取得する証明書ファイル選択（秘密鍵）         
        [XmlElement("CertMngCertSelectFilePathSecret")]
        public string CertMngCertSelectFilePathSecret { get; set; }
        // 証明書作成ツール -  取得する証明書ファイル選択（証明書の保存先）        
        [XmlElement("CertMngCertSelectFilePathDown")] 
        public string CertMngCertSelectFilePathDown { get; set; }
        // 証明書作成ツール - 取得する証明書ファイルのパスワード
        [XmlElement("CertMngCertSelectPassword")]
        public string CertMngCertSelectPassword { get; set; }

        /// <summary>
        /// 初期化設定種別
        /// </summary>
        public int InitSetMode { get; set; }

        /// <summary>
        /// Without an XmlElement attribute the XmlSerializer still uses the member name as the
        /// element name; the constructor sets an empty string and ImportData copies it.
        /// </summary>
        public string LogAnalysisSelectFolder { get; set; }


        //　IP範囲指定選択 - IPアドレス                                         
        [XmlElement("IPRangeIpAddr")]
        public string IPRangeIpAddr { get; set; }

        //　IP範囲指定選択 - HTTPS接続                                 
        [XmlElement("IPRangeHTTPConnect")]
        public bool IPRangeHTTPConnect { get; set; }

        //　IP範囲指定 - ポート番号(HTTP)                           
        [XmlElement("IPRangePortNumHttp")]
        public int IPRangePortNumHttp { get; set; }

        // IP範囲指定 - ポート番号(HTTPS)                           
        [XmlElement("IPRangePortNumHttps")]
        public int IPRangePortNumHttps { get; set; }

        //　IP範囲指定 - ユーザ名(カメラ)                                      
        [XmlElement("IPRangeCamUser")]
        public string IPRangeCamUser { get; set; }

        // IP範囲指定 - パスワード(カメラ)                                      
        [XmlElement("IPRangeCamPass")]
        public string IPRangeCamPass { get; set; }

        //　IP範囲指定 - ユーザ名(レコーダ)
        [XmlElement("IPRangeRecUser")]
        public string IPRangeRecUser { get; set; }

        // IP範囲指定 - パスワード(レコーダ)
        [XmlElement("IPRangeRecPass")]
        public string IPRangeRecPass { get; set; }

        //　IP範囲指定 - 設定対象がないときエラー終了させない                  
        [XmlElement("IPRangeNoFindTarget")]
        public bool IPRangeNoFindTarget { get; set; }

        //　手動操作 - 機種名                                         
        [XmlElement("ManualDevModelName")]
        public string ManualDevModelName { get; set; }

        // 手動操作 - 初期設定時始点
        [XmlElement("ManualDefaultStIp")]
        public string ManualDefaultStIp { get; set; }

        // 手動操作 - 初期設定時終点
        [XmlElement("ManualDefaultEnIp")]
        public string ManualDefaultEnIp { get; set; }

        // 手動操作 - 始点
        [XmlElement("ManualStartIpAddr")]
        public int ManualStartIpAddr { get; set; }

        //　手動操作 - 終点                                         
        [XmlElement("ManualEndIpAddr")]
        public int ManualEndIpAddr { get; set; }

        //　手動操作 - HTTPS接続                            
        [XmlElement("ManualHTTPConnect")]
        public bool ManualHTTPConnect { get; set; }

        //　手動操作 - ポート番号(HTTP)         
        [XmlElement("ManualPortNumHttp")]
        public int ManualPortNumHttp { get; set; }

        //　手動操作 - ポート番号(HTTPS)                          
        [XmlElement("ManualPortNumHttps")]
        public int ManualPortNumHttps { get; set; }

        //　手動操作 - ユーザ名(カメラ)                                    
        [XmlElement("ManualCamUserName")]
        public string ManualCamUserName { get; set; }

        //　手動操作 - パスワード(カメラ)                        
        [XmlElement("ManualCamPassword")]
        public string ManualCamPassword { get; set; }

        //　手動操作 - ユーザ名(レコーダ)                                  
        [XmlElement("ManualRecUserName")]
        public string ManualRecUserName { get; set; }

        // 手動操作 - パスワード(レコーダ)                              
        [XmlElement("ManualRecPassword")]
        public string ManualRecPassword { get; set; }

        //cu980
        // CU980の置き換え - ファームファイルフォルダ選択           
        [XmlElement("ReworkFirmPath")]
        public string ReworkFirmPath { get; set; }

        // CU980の置き換え - ファームファイルパス                                       
        [XmlElement("ReworkFirmFilePath")]
        public string ReworkFirmFilePath { get; set; }

        // ファームウェア更新
        // CU980の置き換え/ファームウェア更新 - 指定したフォルダに直接アップデートファームが保存されている
        [XmlElement("ReworkIsFirmDirect")]
        public bool ReworkIsFirmDirect { get; set; }

        // ReWork - サーバ接続方法選択                           
        public string ReworkConnectMode { get; set; }

        //### system ###

        /// <summary>
        /// 外部ソフトインストール 選択状態
        /// </summary>
        [XmlElement("ExtInstSelExtKind")]
        public int ExtInstSelExtKind
        {
            // The constructor sets int.MinValue, distinct from 0 or any non-negative index, and
            // ImportData copies whatever the file held.
            get; set;
        }

        //　代理インストール - 代理カメラパス                                    
        [XmlElement("ExtInstExtPath")]
        public string ExtInstExtPath
        {
            // Starts empty and is copied by ImportData.
            get; set;
        }

        // 代理インストールの代理カメラパスチェックボックス
        // XMLタグを設けず初期化
        public bool ChkCamera1 { get; set; }
        /// <summary>
        /// None of the four checkboxes has a constructor value, so all start false, and ImportData
        /// does not copy them.
        /// </summary>
        public bool ChkCamera2 { get; set; }
        public bool ChkCamera3 { get; set; }
        public bool ChkCamera4 { get; set; }


        // 照合AI連携対応
        public List<ExtAppSupportData> AiRelayOtherExceptDuplicateList { get; set; }
        // 照合AI連携対応 代理インストール[AIリレー対象機器]の一覧表示項目(画面上選択されているもの)
        public List<ExtAppSupportData> AiRelaySelectedList { get; set; }

        /// <summary>
        /// 外部ソフトライセンス発行 選択状態
        /// </summary>
        [XmlElement("ExtKeyIssueSelExtKind")]
        public int ExtKeyIssueSelExtKind
        {
            // Like the other external-software selection states, this starts at int.MinValue and
            // is copied by ImportData.
            get; set;
        }

        /// <summary>
        /// 外部ソフトプロジェクトキー入力 選択状態
        /// </summary>
        [XmlElement("ExtKeyEntrySelExtKind")]
        public int ExtKeyEntrySelExtKind
        {
            // Starts at int.MinValue; copied by ImportData.
            get; set;
        }

        /// <summary>
        /// 外部ソフト設定 選択状態
        /// </summary>
        [XmlElement("ExtSettingSelExtKind")]
        public int ExtSettingSelExtKind
        {
            // Starts at int.MinValue; copied by ImportData.
            get; set;
        }

        /// <summary>
        /// 外部ソフト削除 選択状態
        /// </summary>
        [XmlElement("ExtUninstSelExtKind")]
        public int ExtUninstSelExtKind
        {
            // Starts at int.MinValue; copied by ImportData.
            get; set;
        }

        /// <summary>
        /// Kazool データ取得
        /// </summary>
        [XmlElement("KazoolSelKazGetData")]
        public bool KazoolSelKazGetData
        {
            // The constructor sets true; copied by ImportData.
            get; set;
        }

        /// <summary>
        /// Kazool レポートデータ出力
        /// </summary>
        [XmlElement("KazoolSelKazReporting")]
        public bool KazoolSelKazReporting
        {
            // The constructor sets false; copied by ImportData.
            get; set;
        }

        /// <summary>
        /// Kazool レポートデータ出力を使用可能か
        /// </summary>
        [XmlElement("KazoolSelKazReportingEnabled")]
        public bool KazoolSelKazReportingEnabled
        {
            // The constructor sets true; copied by ImportData.
            get; set;
        }

        /// <summary>
        /// Kazool データ編集
        /// </summary>
        [XmlElement("KazoolSelKazEditData")]
        public bool KazoolSelKazEditData
        {
            // The constructor sets false; copied by ImportData.
            get; set;
        }

        /// <summary>
        /// Kazool 期間（開始）
        /// </summary>
        [XmlElement("KazoolStartDate")]
        public DateTime KazoolStartDate
        {
            // The constructor stores DateTime.Now including the time of day; ImportData keeps only
            // the date part of the loaded value.
            get; set;
        }

        /// <summary>
        /// Kazool 期間（終了）
        /// </summary>
        [XmlElement("KazoolEndDate")]
        public DateTime KazoolEndDate
        {
            // Same treatment as KazoolStartDate: DateTime.Now by default, date part only after
            // ImportData.
            get; set;
        }

        /// <summary>
        /// Kazool 期間取得後、期間自動取得機能インストール後必ずこの実行を行う
        /// </summary>
        [XmlElement("KazoolIsGetAfterReport")]
        public bool KazoolIsGetAfterReport
        {
            // Whatever the file holds, ImportData sets this to false, so it is never carried over
            // from the XML file by Load.
            get; set;
        }

        // レポートデータ出力 ... この辺から
        /// <summary>
        /// Kazool 入込数出力単位
        /// </summary>
        [XmlElement("KazoolEnterCntOutputId")]
        public int KazoolEnterCntOutputId { get; set; }

        /// <summary>
        /// Kazool 滞在回数フラグ
        /// true=滞在回数、false=滞在人数
        /// </summary>
        [XmlElement("KazoolIsStayCntOutput")]
        public bool KazoolIsStayCntOutput { get; set; }

        /// <summary>
        /// Kazool 出力対象日時
        /// 0=入込数
        /// 1=滞在回数累計
        /// 2=滞在人数累計
        /// 3=対象日平均滞在時間
        /// 4=生年月日取得人数
        /// 5=対象日最小滞在時間
        /// 6=対象日最大滞在時間
        /// 7=対象日最頻滞在時間
        /// </summary>
        [XmlElement("KazoolOutputTagertId")]
        public int KazoolOutputTagertId { get; set; }

        /// <summary>
        /// Kazool データ取得年月日
        /// </summary>
        [XmlElement("KazoolDateTargetData")]
        public DateTime KazoolDateTargetData { get; set; }

        /// <summary>
        /// Kazool 時間（開始）
        /// IDは時間表記インデックス
        /// 0～23
        /// </summary>
        [XmlElement("KazoolStartHourId")]
        public int KazoolStartHourId { get; set; }

        /// <summary>
        /// Kazool 時間（終了）
        /// </summary>
        [XmlElement("KazoolEndHourId")]
        public int KazoolEndHourId { get; set; }
        /// <summary>
        /// Kazool データ比較を行うか
        /// true = 行う
        /// false = 行わない
        /// </summary>
        [XmlElement("KazoolIsDiffData")]
        public bool KazoolIsDiffData { get; set; }

        /// <summary>
        /// Kazool データ取得年月日
        /// </summary>
        [XmlElement("KazoolDateDiffTarget")]
        public DateTime KazoolDateDiffTarget { get; set; }

        // レポートデータ出力...ここまで

        /// <summary>
        /// Kazool ニックネーム
        /// </summary>
        [XmlElement("KazoolNickname")]
        public string KazoolNickname { get; set; }

        /// <summary>
        /// Kazool グループ名
        /// </summary>
        [XmlElement("KazoolGroupName")]
        public string KazoolGroupName { get; set; }

        /// <summary>
        /// 外部ソフトProcess エフハートコンテナ　使用動作設定
        /// </summary>
        [XmlElement("ExtEdgeContainerUseSetSelectId")]
        public int ExtEdgeContainerUseSetSelectId { get; set; }

        /// <summary>
        /// 外部ソフトProcess エフハートコンテナ　「選択」ファイルパス
        /// </summary>
        [XmlElement("ExtEdgeContainerInstallSelectFilePath")]
        public string ExtEdgeContainerInstallSelectFilePath { get; set; }

        /// <summary>
        /// 外部ソフトProcess エフハートコンテナ　「選択」ファイルパス
        /// </summary>
        [XmlElement("ExtEdgeContainerSelectSpecificSettingFilePath")]
        public string ExtEdgeContainerSelectSpecificSettingFilePath { get; set; }


        /// <summary>
        /// 外部ソフトProcess エフハートコンテナ　設定選択状態
        /// </summary>
        [XmlElement("ExtEdgeContainerSettingSelExtKind")]
        public int ExtEdgeContainerSettingSelExtKind { get; set; }


        /// <summary>
        /// 外部ソフトProcess エフハートコンテナ　削除選択状態
        /// </summary>
        [XmlElement("ExtEdgeContainerUninstallSelExtKind")]
        public int ExtEdgeContainerKeyEntrySelExtKind { get; set; }

        /// <summary>
        /// 外部ソフトProcess エフハートコンテナ　IOTIP設定タイプ
        /// </summary>
        [XmlElement("ExtEdgeContainer_IotSetType")]
        public eThreadCamIotSetType ExtEdgeContainer_IotSetType { get; set; }

        /// <summary>
        /// 現地研修の案内先初期値
        /// </summary>
        public string OnSiteLearningNavi { get; set; }

        /// <summary>
        /// Sets the default of each screen setting. The XmlSerializer also runs this constructor
        /// when Load deserializes, so any element missing from the file leaves the constructor
        /// value on the loaded instance before ImportData copies it.
        /// </summary>
        public ItemInitValueDataClass()
        {
            // ※ 初期化

            MyIPAddr = 0;
            // MyIPAddr, MySubnet and MyGateway all start at 0.
            MySubnet = 0;
            MyGateway = 0;

            IPSettableMin = 0;
            IPSettableMax = 0;

            // Evaluation, country and HTTP-only flags all start false.
            EvaluationFlag = false;
            CountryIsCh = false;
            IsHttpOnly = false;
            // Logging starts enabled with every level on except LogDebug.
            Logging = true;
            LogInformation = true;
            LogVerbose = true;
            LogError = true;
            LogWarning = true;
            LogCritical = true;
            LogDebug = false;
            // Keeps up to 30 log files by default.
            LogMaxCnt = 30;
            // The network-segment hop threshold starts at 3 and the threshold from the local PC at
            // 10.
            SegmentHopLimit = 3;
            SegmentHopLimitLocal = 10;
            // PingTimeOut starts at 3000.
            PingTimeOut = 3000;
            TimeoutSendVersionUpFile = 1200000;   // CGI送受信のタイムアウトはひな形を修正しているので、無Configure化対象から切り離す
            CameraRegistMax = 1024;
            MaxParallel = 8;
            // Server URLs and messages start empty rather than null, so string operations on them
            // before Load do not meet a null.
            ToolVerDataURL = String.Empty;
            ToolDownloadURL = String.Empty;
            ToolMessage_E = String.Empty;
            ToolMessage_J = String.Empty;
            ToolMessage_CH = String.Empty;
            FirmVerDataURL = String.Empty;
            ExtSoftServerURL = String.Empty;
            ExtSoftServerURL_Secondary = String.Empty;
            ExtDownloadURL = String.Empty;
            FirmDownloadURL = String.Empty;
            FirmAiRelayURL = String.Empty;
            AdvertisementSdtURL = String.Empty;
            GotoAdBrowserURL = String.Empty;
            AdMessage_E = String.Empty;
            AdMessage_J = String.Empty;
            AdMessage_CH = String.Empty;
            HDDCapacity = 0;
            // ReworkReStart starts at 90.
            ReworkReStart = 90;

            // アッセンブリーからバージョンの取得
            AssemblyInfo asm = new AssemblyInfo(Assembly.GetExecutingAssembly());
            // Version.ToString yields the four-part form major.minor.build.revision, for example
            // 1.2.3.4.
            this.ToolVer_New = asm.Version.ToString();

            ReadMode = false;   // 20191227参照ソフト追加時にPRM入力しているが、Configureにて初期化されないためここで初期化する
            // HTTPS port 443 is the default for the read-software mode.
            RecPortHttps = 443;
            ResolLimitWidth = 0;
            ResolLimitHeight = 0;
            DispFirmVerDetails = false;
            DispSendAnonData = true;
            SendUserDataURL = string.Empty;
            ConfirmIctuxInfo = string.Empty;
            // The flag that adds UX to REC info names starts false.
            IsRecFirmNameAddUX = false;

            //------------------------------------------------------------
            // 初期化設定関連
            //------------------------------------------------------------
            //  IP自動割当選択 - 起点となるIPアドレス
            IpAutoStartIP = ConvertIp.ToInt("192.168.0.10");
            // IP自動割当選択 - カメラソート
            IpAutoSortID = 0;
            //　IP自動割当選択 - HTTPポート
            IpAutoHttp = 80;
            //　IP自動割当選択 - HTTPSポート
            IpAutoHttps = 443;
            //　IP自動割当選択 - サブネットマスク
            IpAutoSubNet = "255.255.255.0";
            //　IP自動割当選択 - デフォルトゲートウェイ
            IpAutoGateway = "192.168.0.1";
            // ファームファイルチェック - フォルダ選択
            MacIpSettingFirmPath = String.Empty;
            //　管理者設定 - ユーザ(カメラ)
            AdminInitCamUser = String.Empty;
            //　管理者設定 - パスワード(カメラ)
            AdminInitCamPass = String.Empty;
            //　管理者設定 - ユーザ(レコーダ)
            AdminInitRecUser = String.Empty;
            //　管理者設定 - パスワード(レコーダ)
            AdminInitRecPass = String.Empty;

            //　特別接続回 - レックモード
            RecSetMode = true;

            // プロパティ - エディター機種
            EditorRecId = 7;
            // プロパティ - エディターバージョン
            EditorVerId = 0;

            // 表示切替 - 変換機種
            ConvertRecId = 7;

            // Default language index is 1.
            LanguageId = 1;

            BinTxtSaveLocation = String.Empty;

            // Fresh empty collections, so code that adds items before Load does not meet null;
            // ImportData later replaces them with new empty ones again.
            RecModelCmbList = new List<ComboItemInfo>();
            RecVerCmbDic = new Dictionary<int, List<ComboItemInfo>>();
            RecConvertCmbList = new List<ComboItemInfo>();
            PropEditerArgDic = new Dictionary<int, string[]>();

            //CGI初期化
            CGIListPath = String.Empty;                     //　CGI設定-CGIリスト格納パス
            SaveRespDir = String.Empty;                     //　CGI設定-レスポンス保存フォルダ
            // Saving CGI responses starts enabled.
            IsSaveResp = true;                              //　CGI設定-レスポンスを保存する
            HttpMethod = 0;                                 //　CGI設定-HTTPMethod選択状態
            // Download, config-file and log-file retrieval start checked; scene file, snapshot and
            // reporting start unchecked.
            DownLoadDownLoad = true;                        // ログ取得 - DownLoad
            DownLoadConfigFile = true;                      // ログ取得 - ConfigFile
            DownLoadLogFile = true;                         // ログ取得 - LogFile
            DownLoadSenceFile = false;                      //　ログ取得 - SceneFile
            DownLoadSnapShot = false;                       //　ログ取得 - DownLoadSnapShot  　418,419,420拡張ソフトがシステムにインストール済みか
            DownLoadReporting = false;                      //　ログ取得 - DownLoadSnapShot  　418,419,420拡張ソフトがシステムにインストール済みか
            UploadFilePath = String.Empty;                  //　AIサーバ更新 - ファイルパス
            UploadCategory = 0;                             //　AIサーバ更新 - 更新項目
            // ONVIF camera titles and H.264 multicast registration start enabled; the
            // RecNetworkSet CGI starts disabled.
            IsCamTitle = true;                              //　全般設定 - ONVIFカメラタイトルを取得する
            IsH264MLADD = true;                             //　全般設定 - H.264マルチキャストIP割当登録
            IsRecNetwork = false;                           //　全般設定 - RecNetworkSetのCGIを使用する
            // -1 marks no model number chosen yet, distinct from any non-negative value.
            UploadModelNo = -1;                             //　AIサーバ更新 - ModelNo
            CU980IPAddr = String.Empty;                     //　CU980置き換え - IPアドレス
            CU980FirmPath = String.Empty;                   //　CU980置き換え - ファームファイルフォルダ選択
            // Certificate operation and the IEEE 802.1X switch both start at 1, and the EAP method
            // at 0.
            CertMngSetting = 1;                             //　証明書管理 - 証明書操作選択
            CertMngCaFilePath = String.Empty;               //　証明書管理 - ファイル選択
            CertMngIEEE8021xOnOff = 1;                      //　証明書管理 - IEEE802 1x ON / OFF
            CertMngUser = String.Empty;                     //　証明書管理 - ユーザ名
            CertMngPassword = String.Empty;                 //　証明書管理 - パスワード
            CertMngRePassword = String.Empty;               //　証明書管理 - パスワード（確認）
            CertMngEAPMethods = 0;                          //　証明書管理 - EAP認証方式
            // -1 here, per the existing note, leaves the initial-setting list with nothing
            // selectable.
            InitSetMode = -1;                               // 初期化設定 リスト選択不可能設定

            // Starts as an empty string literal, equivalent to String.Empty.
            LogAnalysisSelectFolder = "";

            //IP範囲指定初期化
            IPRangeIpAddr = String.Empty;                   //　IP範囲指定選択 - IPアドレス
            // HTTPS connection starts off; ports start at 80 for HTTP and 443 for HTTPS.
            IPRangeHTTPConnect = false;                     //　IP範囲指定選択 - HTTPSポート
            IPRangePortNumHttp = 80;                        //　IP範囲指定 - ポート番号(HTTP)
            IPRangePortNumHttps = 443;                      //　IP範囲指定 - ポート番号(HTTPS)
            IPRangeCamUser = String.Empty;                  //　IP範囲指定 - ユーザ名(カメラ)
            IPRangeCamPass = String.Empty;                  //　IP範囲指定 - パスワード(カメラ)
            IPRangeRecUser = String.Empty;                  //　IP範囲指定 - ユーザ名(レコーダ)
            IPRangeRecPass = String.Empty;                  //　IP範囲指定 - パスワード(レコーダ)
            // Starts true, so by default a range with no matching target does not end in an error.
            IPRangeNoFindTarget = true;                     //　IP範囲指定 - 設定対象がないときエラー終了させない
            // The count starts at 0 while SearchIPAddress itself is left null.
            SearchIPAddrCnt = 0;

            //手動操作初期化
            ManualDevModelName = String.Empty;           //　手動操作 - 機種名
            // The manual default start and end addresses are kept as dotted strings, while
            // ManualStartIpAddr and ManualEndIpAddr below are ints starting at 0.
            ManualDefaultStIp = "192.168.0.10";
            ManualDefaultEnIp = "192.168.0.11";
            ManualStartIpAddr = 0;                          // 手動操作 - 始点
            ManualEndIpAddr = 0;                            //　手動操作 - 終点
            // Manual HTTPS connection starts off, with ports 80 and 443 as in the IP range
            // settings.
            ManualHTTPConnect = false;                      //　手動操作 - HTTPSポート
            ManualPortNumHttp = 80;                         //　手動操作 - ポート番号(HTTP)
            ManualPortNumHttps = 443;                       //　手動操作 - ポート番号(HTTPS)
            ManualCamUserName = String.Empty;               //　手動操作 - ユーザ名(カメラ)
            ManualCamPassword = String.Empty;               //　手動操作 - パスワード(カメラ)
            ManualRecUserName = String.Empty;               //　手動操作 - ユーザ名(レコーダ)
            ManualRecPassword = String.Empty;               // 手動操作 - パスワード(レコーダ)

            // ファームウェア更新 連携確認インポート
            ReworkFirmPath = String.Empty;                  //　CU980置き換え - ファームファイルフォルダ選択
            ReworkFirmFilePath = String.Empty;              //　CU980置き換え - ファームファイルパス
            ReworkIsFirmDirect = false;                     //　CU980置き換え/ファームウェア更新 - 指定したフォルダに直接アップデートファームが保存されている
            ReworkConnectMode = String.Empty;               // ReWork - サーバ接続方法選択

            //========== system =========
            // 外部ソフトインストール 選択状態
            ExtInstSelExtKind = int.MinValue;

            //　代理インストール - 代理カメラパス
            ExtInstExtPath = String.Empty;

            // 外部ソフトライセンス発行 選択状態
            ExtKeyIssueSelExtKind = int.MinValue;
            // 外部ソフトプロジェクトキー入力 選択状態
            ExtKeyEntrySelExtKind = int.MinValue;
            // 外部ソフト設定 選択状態
            ExtSettingSelExtKind = int.MinValue;
            // 外部ソフト削除 選択状態
            ExtUninstSelExtKind = int.MinValue;

            // Kazool データ取得
            KazoolSelKazGetData = true;
            // Kazool レポートデータ出力
            KazoolSelKazReporting = false;
            // Kazool レポートデータ出力を使用可能か
            KazoolSelKazReportingEnabled = true;
            // Kazool データ編集
            KazoolSelKazEditData = false;

            // Kazool 期間（開始）
            KazoolStartDate = System.DateTime.Now;
            // Kazool 期間（終了）
            KazoolEndDate = System.DateTime.Now;
            // Kazool 期間取得後、期間自動取得機能インストール後必ずこの実行を行う
            KazoolIsGetAfterReport = false;
            // Kazool 入込数出力単位
            KazoolEnterCntOutputId = 0;
            // Kazool 滞在回数フラグ
            KazoolIsStayCntOutput = true;
            // Kazool 出力対象日時
            KazoolOutputTagertId = 1;
            // Kazool データ取得年月日
            KazoolDateTargetData = System.DateTime.Now;
            // Kazool 時間（開始）
            KazoolStartHourId = 0;
            // Kazool 時間（終了）
            KazoolEndHourId = 24;
            // Kazool データ比較を行うか
            KazoolIsDiffData = false;
            // Kazool データ取得年月日
            KazoolDateDiffTarget = System.DateTime.Now;
            // Kazool ニックネーム
            KazoolNickname = string.Empty;
            // Kazool グループ名
            KazoolGroupName = string.Empty;

            // The other container members (UseSetSelectId, both file paths and IotSetType) get no
            // value here, so they hold their type defaults: 0, null and the enum's zero value.
            ExtEdgeContainerSettingSelExtKind = int.MinValue;
            // This property is written and read under the element name
            // ExtEdgeContainerUninstallSelExtKind, given by its XmlElement attribute.
            ExtEdgeContainerKeyEntrySelExtKind = int.MinValue;
        }

        /// <summary>
        /// Copies the persisted settings from data onto this instance member by member; data must
        /// be non-null, because it is read on the first line. Members not assigned here, such as
        /// the logging flags, timeouts, tool messages, advertisement strings, ReadMode and the
        /// certificate-creation fields, keep this instance's current values. Along the way it
        /// resets the combo collections to empty, blanks ToolVer_New, keeps only the date part of
        /// the four Kazool dates and forces KazoolIsGetAfterReport to false.
        /// </summary>
        public void ImportData(ItemInitValueDataClass data)
        {
            // Network identity and the settable IP range are copied unchanged.
            MyIPAddr = data.MyIPAddr;
            MySubnet = data.MySubnet;
            MyGateway = data.MyGateway;

            IPSettableMin = data.IPSettableMin;
            IPSettableMax = data.IPSettableMax;

            EvaluationFlag = data.EvaluationFlag;

            // MaxParallel is copied here, but CameraRegistMax is not.
            MaxParallel = data.MaxParallel;
            // Only the data and download URLs of the tool update are copied; the message strings
            // are not.
            ToolVerDataURL = data.ToolVerDataURL;
            ToolDownloadURL = data.ToolDownloadURL;
            FirmVerDataURL = data.FirmVerDataURL;

            // Both external-software server URLs and the firmware download URLs come from the
            // file.
            ExtSoftServerURL = data.ExtSoftServerURL;
            ExtSoftServerURL_Secondary = data.ExtSoftServerURL_Secondary;
            ExtDownloadURL = data.ExtDownloadURL;
            FirmDownloadURL = data.FirmDownloadURL;
            FirmAiRelayURL = data.FirmAiRelayURL;

            // HDDCapacity is copied; ReworkReStart, which sits near it in the constructor, is not.
            HDDCapacity = data.HDDCapacity;

            // The resolution limits, display flags and the two strings after them are copied as
            // they are.
            ResolLimitWidth = data.ResolLimitWidth;
            ResolLimitHeight = data.ResolLimitHeight;
            DispFirmVerDetails = data.DispFirmVerDetails;
            DispSendAnonData = data.DispSendAnonData;
            SendUserDataURL = data.SendUserDataURL;
            ConfirmIctuxInfo = data.ConfirmIctuxInfo;
            IsRecFirmNameAddUX = data.IsRecFirmNameAddUX;

            //------------------------------------------------------------
            // 初期化設定画面情報
            //------------------------------------------------------------
            IpAutoStartIP = data.IpAutoStartIP;
            IpAutoSortID = data.IpAutoSortID;
            IpAutoHttp = data.IpAutoHttp;
            IpAutoHttps = data.IpAutoHttps;
            IpAutoSubNet = data.IpAutoSubNet;
            IpAutoGateway = data.IpAutoGateway;
            
            MacIpSettingFirmPath = data.MacIpSettingFirmPath;

            // Administrator credentials are copied from data as they appear in the XML file.
            AdminInitCamUser = data.AdminInitCamUser;
            AdminInitCamPass = data.AdminInitCamPass;
            AdminInitRecUser = data.AdminInitRecUser;
            AdminInitRecPass = data.AdminInitRecPass;
            RecSetMode = data.RecSetMode;

            EditorRecId = data.EditorRecId;
            EditorVerId = data.EditorVerId;

            ConvertRecId = data.ConvertRecId;

            LanguageId = data.LanguageId;

            BinTxtSaveLocation = data.BinTxtSaveLocation;

            // Always blanked, so after a successful Load this no longer carries the assembly
            // version that the constructor set.
            ToolVer_New = String.Empty;

            //  ユーザ設定ではなく初期化で取得する情報のため画面設定アイテムとはしない。
            RecModelCmbList = new List<ComboItemInfo>();
            // New empty collections replace the ones on this instance, so the combo data has to be
            // rebuilt after each ImportData.
            RecVerCmbDic = new Dictionary<int, List<ComboItemInfo>>();
            RecConvertCmbList = new List<ComboItemInfo>();
            PropEditerArgDic = new Dictionary<int, string[]>();

            //CGI初期化
            CGIListPath = data.CGIListPath;                 //　CGI設定-CGIリスト格納パス
            // The CGI, log-retrieval, upload and general-setting values below are copied one for
            // one in the same order as in the constructor.
            SaveRespDir = data.SaveRespDir;                 //　CGI設定-レスポンス保存フォルダ
            IsSaveResp = data.IsSaveResp;                   //　CGI設定-レスポンスを保存する
            HttpMethod = data.HttpMethod;                   //　CGI設定-HTTPMethod選択状態
            DownLoadDownLoad = data.DownLoadDownLoad;       // ログ取得 - DownLoad
            DownLoadConfigFile = data.DownLoadConfigFile;   // ログ取得 - ConfigFile
            DownLoadLogFile = data.DownLoadLogFile;         // ログ取得 - LogFile
            DownLoadSenceFile = data.DownLoadSenceFile;     //　ログ取得 - SceneFile
            DownLoadSnapShot = data.DownLoadSnapShot;       //　ログ取得 - DownLoadSnapShot
            DownLoadReporting = data.DownLoadReporting;     //　ログ取得 - DownLoadSnapShot　419,420拡張ソフトがシステムにインストール済みか
            UploadFilePath = data.UploadFilePath;           //　AIサーバ更新 - ファイルパス
            UploadCategory = data.UploadCategory;           //　AIサーバ更新 - 更新項目
            IsCamTitle = data.IsCamTitle;                   //　全般設定 - ONVIFカメラタイトルを取得する
            IsH264MLADD = data.IsH264MLADD;                 //　全般設定 - H.264マルチキャストIP割当登録
            IsRecNetwork = data.IsRecNetwork;               //　全般設定 - RecNetworkSetのCGIを使用する
            UploadModelNo = data.UploadModelNo;             //　AIサーバ更新 - ModelNo
            CU980IPAddr = data.CU980IPAddr;                 //　CU980置き換え - IPアドレス
            CU980FirmPath = data.CU980FirmPath;             //　CU980置き換え - ファームファイルフォルダ選択
            CertMngSetting = data.CertMngSetting;           //　証明書管理 - 証明書操作選択
            CertMngCaFilePath = data.CertMngCaFilePath;     //　証明書管理 - ファイル選択
            // The certificate-management values are copied, but the certificate-creation-tool
            // fields (country, city, host and so on) are not.
            CertMngIEEE8021xOnOff = data.CertMngIEEE8021xOnOff;     //　証明書管理 - IEEE802 1x ON / OFF
            CertMngUser = data.CertMngUser;                 //　証明書管理 - ユーザ名
            CertMngPassword = data.CertMngPassword;         //　証明書管理 - パスワード
            CertMngRePassword = data.CertMngRePassword;     //　証明書管理 - パスワード（確認）
            CertMngEAPMethods = data.CertMngEAPMethods;     //　証明書管理 - EAP認証方式
            // Copied even though it has no XmlElement attribute, since the serializer still reads
            // it by its member name.
            LogAnalysisSelectFolder = data.LogAnalysisSelectFolder;

            //IP範囲指定初期化
            IPRangeIpAddr = data.IPRangeIpAddr;             //　IP範囲指定選択 - IPアドレス
            // IP range values, credentials included, are copied one for one.
            IPRangeHTTPConnect = data.IPRangeHTTPConnect;   //　IP範囲指定選択 - HTTPSポート
            IPRangePortNumHttp = data.IPRangePortNumHttp;   //　IP範囲指定 - ポート番号(HTTP)
            IPRangePortNumHttps = data.IPRangePortNumHttps; //　IP範囲指定 - ポート番号(HTTPS)
            IPRangeCamUser = data.IPRangeCamUser;           //　IP範囲指定 - ユーザ名(カメラ)
            IPRangeCamPass = data.IPRangeCamPass;           //　IP範囲指定 - パスワード(カメラ)
            IPRangeRecUser = data.IPRangeRecUser;           //　IP範囲指定 - ユーザ名(レコーダ)
            IPRangeRecPass = data.IPRangeRecPass;           //　IP範囲指定 - パスワード(レコーダ)
            IPRangeNoFindTarget = data.IPRangeNoFindTarget; //　IP範囲指定 - 設定対象がないときエラー終了させない

            //手動操作初期化
            ManualDevModelName = data.ManualDevModelName;           //　手動操作 - 機種名
            // The dotted default strings are copied along with the int start and end values.
            ManualDefaultStIp = data.ManualDefaultStIp;
            ManualDefaultEnIp = data.ManualDefaultEnIp;
            ManualStartIpAddr = data.ManualStartIpAddr;             // 手動操作 - 始点
            ManualEndIpAddr = data.ManualEndIpAddr;                 //　手動操作 - 終点
            ManualHTTPConnect = data.ManualHTTPConnect;             //　手動操作 - HTTPS接続
            ManualPortNumHttp = data.ManualPortNumHttp;             //　手動操作 - ポート番号(HTTP)
            ManualPortNumHttps = data.ManualPortNumHttps;           //　手動操作 - ポート番号(HTTPS)
            ManualCamUserName = data.ManualCamUserName;             //　手動操作 - ユーザ名(カメラ)
            ManualCamPassword = data.ManualCamPassword;             //　手動操作 - パスワード(カメラ)
            ManualRecUserName = data.ManualRecUserName;             //　手動操作 - ユーザ名(レコーダ)
            ManualRecPassword = data.ManualRecPassword;             // 手動操作 - パスワード(レコーダ)

            // ファームウェア更新
            ReworkFirmPath = data.ReworkFirmPath;              //　CU980置き換え - ファームファイルフォルダ選択
            ReworkFirmFilePath = data.ReworkFirmFilePath;          //　CU980置き換え - ファームファイルパス
            ReworkIsFirmDirect = data.ReworkIsFirmDirect;          //　CU980置き換え/ファームウェア更新 - 指定したフォルダに直接アップデートファームが保存されている
            ReworkConnectMode = data.ReworkConnectMode;            // ReWork - サーバ接続方法選択

            // ========== system ==========
            // 外部ソフトインストール 選択状態
            ExtInstSelExtKind = data.ExtInstSelExtKind;
            // 代理インストールフォルダ選択 選択状態
            ExtInstExtPath = data.ExtInstExtPath;

            // 外部ソフトライセンス発行 選択状態
            ExtKeyIssueSelExtKind = data.ExtKeyIssueSelExtKind;
            // 外部ソフトプロジェクトキー入力 選択状態
            ExtKeyEntrySelExtKind = data.ExtKeyEntrySelExtKind;
            // 外部ソフト設定 選択状態
            ExtSettingSelExtKind = data.ExtSettingSelExtKind;
            // 外部ソフト削除 選択状態
            ExtUninstSelExtKind = data.ExtUninstSelExtKind;

            // Kazool データ取得
            KazoolSelKazGetData = data.KazoolSelKazGetData;
            // Kazool レポートデータ出力
            KazoolSelKazReporting = data.KazoolSelKazReporting;
            // Kazool レポートデータ出力を使用可能か
            KazoolSelKazReportingEnabled = data.KazoolSelKazReportingEnabled;
            // Kazool データ編集
            KazoolSelKazEditData = data.KazoolSelKazEditData;

            // One local is reused for the four date members that are rebuilt from their year,
            // month and day.
            DateTime oDatetimeValue;

            // Kazool 期間（開始）
            oDatetimeValue = data.KazoolStartDate;
            // Rebuilding from year, month and day keeps only the date, so a loaded value at 14:35
            // becomes 00:00 of the same day, with DateTimeKind.Unspecified.
            KazoolStartDate = new DateTime(oDatetimeValue.Year, oDatetimeValue.Month, oDatetimeValue.Day);
            // Kazool 期間（終了）
            oDatetimeValue = data.KazoolEndDate;
            // Same truncation to midnight as KazoolStartDate.
            KazoolEndDate = new DateTime(oDatetimeValue.Year, oDatetimeValue.Month, oDatetimeValue.Day);
            // Kazool 期間取得後、期間自動取得機能インストール後必ずこの実行を行う
            KazoolIsGetAfterReport = false;
            // Kazool 入込数出力単位
            KazoolEnterCntOutputId = data.KazoolEnterCntOutputId;
            // Kazool 滞在回数フラグ
            KazoolIsStayCntOutput = data.KazoolIsStayCntOutput;
            // Kazool 出力対象日時
            KazoolOutputTagertId = data.KazoolOutputTagertId;

            // Kazool データ取得年月日
            oDatetimeValue = data.KazoolDateTargetData;
            // Truncated to the date in the same way as the period dates.
            KazoolDateTargetData = new DateTime(oDatetimeValue.Year, oDatetimeValue.Month, oDatetimeValue.Day);
            // Kazool 時間（開始）
            KazoolStartHourId = data.KazoolStartHourId;
            // Kazool 時間（終了）
            KazoolEndHourId = data.KazoolEndHourId;
            // Kazool データ比較を行うか
            KazoolIsDiffData = data.KazoolIsDiffData;
            // Kazool データ取得年月日
            oDatetimeValue = data.KazoolDateDiffTarget;
            // The comparison date is truncated to midnight like the other three dates.
            KazoolDateDiffTarget = new DateTime(oDatetimeValue.Year, oDatetimeValue.Month, oDatetimeValue.Day);

            // Kazool ニックネーム
            KazoolNickname = data.KazoolNickname;
            // Kazool グループ名
            KazoolGroupName = data.KazoolGroupName;

            // Only these two container selection states are copied; the other container members
            // keep their current values.
            ExtEdgeContainerSettingSelExtKind = data.ExtEdgeContainerSettingSelExtKind;
            // The last copy in ImportData, for the property whose XML element name is
            // ExtEdgeContainerUninstallSelExtKind.
            ExtEdgeContainerKeyEntrySelExtKind = data.ExtEdgeContainerKeyEntrySelExtKind;
        }

        /// <summary>
        /// Reads the settings file from the given folder into this instance, or creates the file
        /// from the current values when it does not exist. On a read error the exception reaches
        /// the caller and this instance is unchanged, because ImportData runs only after
        /// Deserialize returns.
        /// </summary>
        public void Load(string path)
        {
            // Path.Combine adds a separator between folder and file name when needed, so the
            // folder may be passed with or without a trailing one.
            String localFilePath = Path.Combine(path, FILENAME);

            // This default instance is replaced by the deserialized one when the file exists;
            // otherwise it is not used.
            ItemInitValueDataClass cl = new ItemInitValueDataClass();
            // Only the file's existence is checked; an empty or malformed file still goes to
            // Deserialize.
            if (File.Exists(localFilePath))
            {
                // Opened for reading with FileMode.Open, which requires the file to exist, as
                // checked just above.
                FileStream fs = new FileStream(localFilePath, FileMode.Open, FileAccess.Read);
                // The serializer is built for this class, so the type's XmlRoot and XmlElement
                // attributes decide which element maps to which member.
                XmlSerializer serializer = new XmlSerializer(typeof(ItemInitValueDataClass));
                // Deserialize first runs the parameterless constructor and then assigns the
                // elements present, so missing elements keep constructor defaults; a malformed
                // document or a different root element throws InvalidOperationException.
                cl = (ItemInitValueDataClass)serializer.Deserialize(fs);
                // The stream is closed before ImportData runs, so the file is released before any
                // copying.
                fs.Close();
                // Copies the chosen subset onto this instance instead of replacing it, which is
                // why members ImportData skips keep their earlier values.
                ImportData(cl);
            }
            else
            {
                // With no file present, the current values of this instance are written out, so on
                // a fresh instance the new file holds the constructor defaults. The folder itself
                // must already exist; otherwise a DirectoryNotFoundException is thrown.
                Save(path);
            }
        }

        /// <summary>
        /// Serializes this whole instance to the settings file in the given folder, replacing any
        /// existing one.
        /// </summary>
        public void Save(string path)
        {
            // FileMode.Create truncates an existing file, and Encoding.UTF8 writes a byte-order
            // mark at the start of the file.
            StreamWriter fs = new StreamWriter(new FileStream(Path.Combine(path, FILENAME), FileMode.Create), Encoding.UTF8);
            XmlSerializer serializer = new XmlSerializer(typeof(ItemInitValueDataClass));
            // The XML declaration written by the serializer reports the writer's encoding, here
            // UTF-8.
            serializer.Serialize(fs, this);
            // Flush pushes buffered text to the file stream, and Close on the writer also closes
            // the FileStream it wraps.
            fs.Flush();
            fs.Close();
        }
    }
}
