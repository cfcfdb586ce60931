/*
 * Extends the ONVIF camera batch-setting view model with one more menu tree node, MQTT, for
 * devices set over CGI. The node has three pieces of state. Its selection rebuilds the device list
 * through SetTable with the Mqtt menu event. Its error mark visibility and error icon are
 * refreshed by DispErrIcon after the base nodes. The constructor swaps in a word model that
 * carries the MQTT label and fills the words again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// カメラ一括設定のメイン画面（CameraSettingMainView）のViewModel。
    /// ONVIF以外のタブの機器（CGIで設定する機器）が対象です。機器一覧・編集エリア・一括貼付け・
    /// 設定開始（OpenCameraSet の確認後に OK で閉じる）は ONVIF 版と同じ処理を
    /// CameraSettingManager の CGI 側で行い、メニューツリーには CGI 機器だけが持つ MQTT を加えます。
    /// </summary>
    public class CameraSettingMainViewModel : CameraSettingMainViewModelOnvif
    {
        #region プロパティ

        private bool _mqttSelected;
        /// <summary>メニューツリー「MQTT」の選択状態。選ぶと MQTT の設定項目で機器一覧を作り直します。</summary>
        public bool MqttSelected
        {
            get { return _mqttSelected; }
            set
            {
                // Setting false only records the deselection; the table is rebuilt only when the
                // node becomes selected.
                _mqttSelected = value;
                RaisePropertyChanged("MqttSelected");
                if (value)
                {
                    SetTable((int)CameraSettingManager.MenuTreeEvent.Mqtt);
                }
            }
        }

        private Visibility _mqttVisible;
        /// <summary>メニューツリー「MQTT」のエラー記号の表示状態</summary>
        public Visibility MqttVisible
        {
            get { return _mqttVisible; }
            set
            {
                _mqttVisible = value;
                RaisePropertyChanged("MqttVisible");
            }
        }

        private Viewbox _iconMqttContent;
        /// <summary>メニューツリー「MQTT」のエラー記号</summary>
        public Viewbox IconMqttContent
        {
            get { return _iconMqttContent; }
            set
            {
                _iconMqttContent = value;
                RaisePropertyChanged("IconMqttContent");
            }
        }

        /// <summary>メニューツリー「MQTT」の余白</summary>
        public Thickness Padding_tvMqtt { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="onlyONVIF">ONVIF機器だけを対象にするか（false: CGIで設定する機器）</param>
        public CameraSettingMainViewModel(bool onlyONVIF)
            : base(onlyONVIF)
        {
            // MQTT の語句を持つ名称モデルに置き換える
            this.WordModel = new WordModel_CameraSettingMainView();
            // Run again after the swap, because the new word model has no words filled in until
            // SetWord writes TvMqtt and the base words into it.
            this.SetWord();

            // Copies the QoS node's padding once so the MQTT node uses the same spacing; a later
            // change to Padding_tvQos is not followed.
            this.Padding_tvMqtt = this.Padding_tvQos;
            // Hidden until DispErrIcon decides, from the Mqtt menu event, whether an error mark is
            // shown.
            this.MqttVisible = Visibility.Collapsed;
            this.IconMqttContent = new IconItemData("FirmNotExists", Brushes.Red).Icon;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ワード情報を更新します（MQTT の語句を含む）。
        /// </summary>
        public override void SetWord()
        {
            WordModel_CameraSettingMainView word = this.WordModel as WordModel_CameraSettingMainView;
            // With any other word model type the cast gives null, and only the base words are set.
            if (word != null)
            {
                word.TvMqtt = SharedInstance.Wording.GetWord(WordModel_CameraSettingMainView.WORDID_MQTT);
            }
            base.SetWord();
        }

        /// <summary>
        /// メニューツリーのエラー記号を描画します（MQTT を含む）。
        /// </summary>
        protected override void DispErrIcon()
        {
            base.DispErrIcon();

            // A property cannot be passed by ref, so the icon goes through a local and is written
            // back through the setter, which raises its change notification.
            Viewbox iconItem = this.IconMqttContent;
            this.MqttVisible = IsErrDispClass((int)CameraSettingManager.MenuTreeEvent.Mqtt, ref iconItem);
            this.IconMqttContent = iconItem;
        }

        #endregion

        #region 名称モデル

        /// <summary>
        /// 画面表示用ワード（ONVIF 版の語句に MQTT を加えたもの）
        /// </summary>
        public class WordModel_CameraSettingMainView : WordModel_DeviceListSubWindowView
        {
            /// <summary>MQTT（MQTTクライアント設定の語句）</summary>
            public const int WORDID_MQTT = 11270009;

            /// <summary>MQTTノード</summary>
            public string TvMqtt { get; set; }
        }

        #endregion
    }
}
