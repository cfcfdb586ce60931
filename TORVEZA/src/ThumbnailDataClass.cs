/*
 * Holds one device thumbnail's display data: identity and address text, model and version strings,
 * the WPF Image, capture time, channel, HTTP settings and ONVIF endpoint strings. The constructor
 * gives every property a default, with strings empty rather than null, and setting ImgGetTime also
 * rewrites ImgGetTimeStr.
 */
using System;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// サムネイル情報を保持するクラス
    /// </summary>
    public class ThumbnailDataClass
    {
        /// <summary>
        /// Backing field for ImgGetTime, kept separate so the setter can refresh the text form.
        /// </summary>
        private DateTime _imgGetTime;

        #region プロパティ

        /// <summary>
        /// グリッド上のNo
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 機器情報へのID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// カメラタイトル
        /// </summary>
        public string CamTitle { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// サムネイル画像
        /// </summary>
        public System.Windows.Controls.Image Img { get; set; }

        /// <summary>
        /// 機種
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 機種別名
        /// </summary>
        public string AltName { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 暗号化状態
        /// </summary>
        public int EncryptState { get; set; }

        /// <summary>
        /// 画像の取得時間
        /// </summary>
        public DateTime ImgGetTime
        {
            set
            {
                _imgGetTime = value;
                // Formats the new value as 24-hour hours, minutes and seconds, e.g. 14:05:09;
                // ImgGetTimeStr can also be set on its own, so the two can differ after a direct
                // assignment.
                ImgGetTimeStr = ImgGetTime.ToString("HH:mm:ss");
            }
            get
            {
                return _imgGetTime;
            }
        }

        /// <summary>
        /// 複数チャンネルを持つカメラの情報を含むかどうか
        /// </summary>
        public bool IsMulti { get; set; }

        /// <summary>
        /// 画像の取得時刻（文字列）
        /// </summary>
        public string ImgGetTimeStr { get; set; }

        /// <summary>
        /// サムネイルに表示するツールチップ
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// チャンネル
        /// </summary>
        public int Channel { get; set; }

        /// <summary>
        /// アイコンタイプのデバイスであるか？
        /// </summary>
        public bool IsIconType { get; set; }

        /// <summary>
        /// HTTPのポート番号（API通信を伴う機能で使用します。）
        /// </summary>
        public int HttpPort { get; set; }

        /// <summary>
        /// HTTPSを使用するか否か（API通信を伴う機能で使用します。）
        /// </summary>
        public bool HttpsState { get; set; }

        // ONVIF
        public string OnvifProfileTokenH264 { get; set; }
        public string OnvifProfileTokenJPEG { get; set; }
        public string OnvifPTZServiceURI { get; set; }

        public string OnvifServiceURI { get; set; }
        #endregion プロパティ

        public ThumbnailDataClass()
        {
            No = string.Empty;
            // ID starts at -1 rather than at any device Id; No and the address fields start empty.
            ID = -1;
            IpAddress = string.Empty;
            MacAddress = string.Empty;
            CamTitle = string.Empty;
            Title = string.Empty;
            // Creating a WPF Image needs an STA thread, so constructing this class on any other
            // thread throws.
            Img = new System.Windows.Controls.Image();
            Model = string.Empty;
            AltName = string.Empty;
            Version = string.Empty;
            EncryptState = 0;
            // Assigning ImgGetTime sets ImgGetTimeStr to the current time text, but the next line
            // clears it, so a new instance holds the construction time with an empty time string.
            ImgGetTime = DateTime.Now;
            ImgGetTimeStr = string.Empty;
            ToolTip = string.Empty;
            IsMulti = false;
            // HTTP defaults to the standard port 80 without HTTPS.
            HttpPort = 80;
            HttpsState = false;

            // A single channel and a non-icon device are the defaults until set.
            this.IsIconType = false;
            this.Channel = 1;

            // ONVIF tokens and service addresses start empty.
            this.OnvifProfileTokenH264 = "";
            this.OnvifProfileTokenJPEG = "";
            this.OnvifPTZServiceURI = "";
            this.OnvifServiceURI = "";
        }
    }
}
