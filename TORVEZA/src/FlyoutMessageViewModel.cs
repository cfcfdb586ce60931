/*
 * Keeps at most one current notification per kind and shows each one as a MessagePanel in the
 * flyout. SetItemData merges incoming notifications into _msgCtrlListEvacuation, replacing one of
 * the same kind in place, and then rebuilds every panel. Each panel builds its own text from the
 * wording table and reports button presses and checkbox changes back to its owner. The owner then
 * raises the notification's events and may remove the notification. The notification list and the
 * panel list are kept in step, and MsgCtrlListEvacuation is raised after every change so the bell
 * count follows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// フライアウトメッセージ（通知ベルのパネル）のViewModel
    /// 通知（FlyoutMessageCtrl）ごとにパネルを1つ表示する。パネル番号は通知の種類
    /// （FlyoutMessageCtrl.FlyMessageType）+1：1=ファームダウンロード、2=ファームバージョンアップ、
    /// 3=ツールの新バージョン、4=空き容量、5=広告、6=ユーザー情報送信。
    /// 同じ種類の通知は1つだけ持ち、新しい通知で置き換える。
    /// </summary>
    public class FlyoutMessageViewModel : ViewModelBase
    {
        #region 定数

        /// <summary>
        /// フライアウトメッセージの項目ID（ViewItemData.ItemID、値は FlyoutMessageCtrl）
        /// </summary>
        private const int ITEM_FLYOUT = 10025;

        #endregion

        #region 変数宣言

        /// <summary>
        /// Bound to the flyout. The Close command only clears this flag and leaves the
        /// notifications in place.
        /// </summary>
        private bool _flyoutMessagePanelOpen;

        /// <summary>
        /// The four brushes are set from outside. Their setters notify, and ColorUpdate repeats the
        /// notices when needed.
        /// </summary>
        private SolidColorBrush _ctrlBackGroundColor;

        private SolidColorBrush _ctrlItemBackGroundColor;

        private SolidColorBrush _ctrlItemForeGroundColor;

        private SolidColorBrush _ctrlItemButtonColor;

        /// <summary>
        /// 現在の通知（一度も通知を受けていない間は null）
        /// </summary>
        private List<FlyoutMessageCtrl> _msgCtrlListEvacuation;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlyoutMessageViewModel()
        {
            // Only the constructor sets this collection, so views bound to it keep the same
            // instance for the object's whole life.
            this.MsgPanelList = new ObservableCollection<MessagePanel>();
            this.CloseCommand = new DelegateCommand(() => this.FlyoutMessagePanelOpen = false);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// フライアウトの開閉（True:開いている）
        /// </summary>
        public bool FlyoutMessagePanelOpen
        {
            get { return this._flyoutMessagePanelOpen; }
            // Change is raised on every set, even when the value is the same.
            set { this._flyoutMessagePanelOpen = value; this.RaisePropertyChanged(nameof(FlyoutMessagePanelOpen)); }
        }

        /// <summary>
        /// フライアウトの背景色
        /// </summary>
        public SolidColorBrush CtrlBackGroundColor
        {
            get { return this._ctrlBackGroundColor; }
            set { this._ctrlBackGroundColor = value; this.RaisePropertyChanged(nameof(CtrlBackGroundColor)); }
        }

        /// <summary>
        /// パネルの背景色
        /// </summary>
        public SolidColorBrush CtrlItemBackGroundColor
        {
            get { return this._ctrlItemBackGroundColor; }
            set { this._ctrlItemBackGroundColor = value; this.RaisePropertyChanged(nameof(CtrlItemBackGroundColor)); }
        }

        /// <summary>
        /// パネルの文字色
        /// </summary>
        public SolidColorBrush CtrlItemForeGroundColor
        {
            get { return this._ctrlItemForeGroundColor; }
            set { this._ctrlItemForeGroundColor = value; this.RaisePropertyChanged(nameof(CtrlItemForeGroundColor)); }
        }

        /// <summary>
        /// パネルのボタンの色
        /// </summary>
        public SolidColorBrush CtrlItemButtonColor
        {
            get { return this._ctrlItemButtonColor; }
            set { this._ctrlItemButtonColor = value; this.RaisePropertyChanged(nameof(CtrlItemButtonColor)); }
        }

        /// <summary>
        /// 現在の通知。通知ベルの件数表示に使う（null と空は件数なし）。
        /// </summary>
        public ICollection<FlyoutMessageCtrl> MsgCtrlListEvacuation
        {
            // This returns the list itself, not a copy. It stays null until SetItemData receives
            // its first valid notification.
            get { return this._msgCtrlListEvacuation; }
        }

        /// <summary>
        /// 表示するパネル（通知ごとに1つ）
        /// </summary>
        public ObservableCollection<MessagePanel> MsgPanelList { get; private set; }

        /// <summary>
        /// フライアウトを閉じる
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        #endregion

        #region メソッド

        /// <summary>
        /// 色の更新（Ctrl*Color を設定し直した後に呼ぶ）
        /// </summary>
        public void ColorUpdate()
        {
            // Raising the notices again without setting anything makes bindings re-read the
            // brushes, which picks up changes made inside the same brush objects.
            this.RaisePropertyChanged(nameof(CtrlBackGroundColor));
            this.RaisePropertyChanged(nameof(CtrlItemBackGroundColor));
            this.RaisePropertyChanged(nameof(CtrlItemForeGroundColor));
            this.RaisePropertyChanged(nameof(CtrlItemButtonColor));
        }

        /// <summary>
        /// 文言の更新（言語の変更後に呼ぶ）
        /// </summary>
        public void WordUpdate()
        {
            // Each panel rebuilds its texts from its stored notification, and its checkbox state
            // is kept.
            foreach (MessagePanel panel in this.MsgPanelList)
            {
                panel.UpdateWord();
            }
        }

        /// <summary>
        /// 指定したパネル（通知の種類+1）の通知を削除する
        /// </summary>
        /// <param name="panelNo">パネル番号（1:ファームダウンロード 2:ファームバージョンアップ …）</param>
        public void DeleteMessagePanel(int panelNo)
        {
            // Before any notification has arrived there is nothing to remove, and no change is
            // raised.
            if (this._msgCtrlListEvacuation == null)
            {
                return;
            }
            // A panel number is the kind plus one, so panelNo 2 removes every notification of kind
            // 1.
            this._msgCtrlListEvacuation.RemoveAll(ctrl => ctrl.MessageKind + 1 == panelNo);
            // A snapshot is taken because removing items from the collection while enumerating it
            // would throw.
            foreach (MessagePanel panel in this.MsgPanelList.Where(p => p.PanelNo == panelNo).ToList())
            {
                this.MsgPanelList.Remove(panel);
            }
            this.RaisePropertyChanged(nameof(MsgCtrlListEvacuation));
        }

        /// <summary>
        /// フライアウトを開き、すべての通知のパネルを表示し直す
        /// </summary>
        public void OpenAllPanel()
        {
            // The panels are rebuilt before the flyout opens. Because this creates new
            // MessagePanel objects, every checkbox starts unchecked.
            this.RebuildPanels();
            this.FlyoutMessagePanelOpen = true;
        }

        /// <summary>
        /// 通知のパネルを作り直す（通知の順に表示する）
        /// </summary>
        private void RebuildPanels()
        {
            // When no notification has arrived yet, the panel list is simply left empty.
            this.MsgPanelList.Clear();
            if (this._msgCtrlListEvacuation == null)
            {
                return;
            }
            foreach (FlyoutMessageCtrl ctrl in this._msgCtrlListEvacuation)
            {
                this.MsgPanelList.Add(new MessagePanel(this, ctrl));
            }
        }

        /// <summary>
        /// パネルのボタン押下：通知のイベントを通知する
        /// </summary>
        private void PanelButtonClicked(MessagePanel panel)
        {
            // The panel's notification supplies the event ID, and the view model does not change
            // any state here.
            this.GenerateAdminConsoleEvent(panel.Ctrl.EventID);
        }

        /// <summary>
        /// パネルのチェックボックス変更
        /// ユーザー情報送信：チェックで同意、チェック解除で不同意のイベントを通知する。
        /// それ以外（次回から表示しない）：チェックでその通知を削除し、イベントを通知する。
        /// </summary>
        private void PanelCheckChanged(MessagePanel panel, bool isChecked)
        {
            FlyoutMessageCtrl ctrl = panel.Ctrl;
            if (ctrl.MessageKind == (int)FlyoutMessageCtrl.FlyMessageType.SendUserInfo)
            {
                // For the user-info notice both checking and unchecking raise an event, and an ID
                // of 0 means no event. The notice and its panel stay in place.
                int eventId = isChecked ? ctrl.ChkSendUserInfoEventID : ctrl.NoChkSendUserInfoEventID;
                if (eventId != 0)
                {
                    this.GenerateAdminConsoleEvent(eventId);
                }
                return;
            }

            // For the other kinds, unchecking does nothing. A notice that has been removed cannot
            // be brought back from this panel.
            if (!isChecked)
            {
                return;
            }
            // The notification is removed and its panel is dropped from the list while that
            // panel's IsChecked setter is still running.
            this._msgCtrlListEvacuation?.Remove(ctrl);
            this.MsgPanelList.Remove(panel);
            this.RaisePropertyChanged(nameof(MsgCtrlListEvacuation));
            if (ctrl.ChkNextDispPostEventID != 0)
            {
                this.GenerateAdminConsoleEvent(ctrl.ChkNextDispPostEventID);
            }
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// 言語表示文字の設定
        /// </summary>
        public override void SetWord()
        {
            // Wording changes go through WordUpdate, so a language switch rebuilds the text of
            // every panel that is open.
            this.WordUpdate();
        }

        /// <summary>
        /// 通知を追加する。同じ種類の通知が既にあれば置き換える。
        /// </summary>
        /// <param name="itemDataList">項目ID 10025、値 FlyoutMessageCtrl の項目</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored entirely, with no rebuild and no change notice.
            if (itemDataList == null)
            {
                return;
            }
            foreach (ViewItemData itemData in itemDataList)
            {
                FlyoutMessageCtrl ctrl = itemData.Value as FlyoutMessageCtrl;
                // Items with another ID, or whose value is not a FlyoutMessageCtrl, are skipped.
                if (itemData.ItemID != ITEM_FLYOUT || ctrl == null)
                {
                    continue;
                }
                if (this._msgCtrlListEvacuation == null)
                {
                    this._msgCtrlListEvacuation = new List<FlyoutMessageCtrl>();
                }
                // Replacing at the same index keeps the order of first arrival. With [kind0,
                // kind3], a new kind0 replaces index 0 and kind3 stays second.
                int index = this._msgCtrlListEvacuation.FindIndex(c => c.MessageKind == ctrl.MessageKind);
                if (index >= 0)
                {
                    this._msgCtrlListEvacuation[index] = ctrl;
                }
                else
                {
                    this._msgCtrlListEvacuation.Add(ctrl);
                }
            }
            // The panels are rebuilt once after the loop, even when no item was accepted, so the
            // checkboxes on panels already shown are reset.
            this.RebuildPanels();
            this.RaisePropertyChanged(nameof(MsgCtrlListEvacuation));
        }

        /// <summary>
        /// 画面の値を返す（現在の通知）
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // A new list is returned each time, but it holds the same notification objects. It is
            // empty when no notification exists.
            List<ViewItemData> list = new List<ViewItemData>();
            if (this._msgCtrlListEvacuation != null)
            {
                foreach (FlyoutMessageCtrl ctrl in this._msgCtrlListEvacuation)
                {
                    list.Add(new ViewItemData { ItemID = ITEM_FLYOUT, Value = ctrl });
                }
            }
            return list;
        }

        #endregion

        #region パネル

        /// <summary>
        /// 通知1件のパネル（文言、ボタン、チェックボックス）
        /// </summary>
        public class MessagePanel : System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// The owner receives this panel's button and checkbox callbacks.
            /// </summary>
            private readonly FlyoutMessageViewModel _owner;

            private string _message;

            private string _buttonText;

            private string _checkText;

            private bool _isChecked;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public MessagePanel(FlyoutMessageViewModel owner, FlyoutMessageCtrl ctrl)
            {
                // Ctrl is set before UpdateWord because UpdateWord reads it.
                this._owner = owner;
                this.Ctrl = ctrl;
                this.ButtonCommand = new DelegateCommand(() => this._owner.PanelButtonClicked(this));
                this.UpdateWord();
            }

            /// <inheritdoc/>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// 通知
            /// </summary>
            public FlyoutMessageCtrl Ctrl { get; private set; }

            /// <summary>
            /// パネル番号（通知の種類+1）
            /// </summary>
            public int PanelNo
            {
                // This matches the panel numbers DeleteMessagePanel receives.
                get { return this.Ctrl.MessageKind + 1; }
            }

            /// <summary>
            /// 表示する文言（CtrlMessageID の文言を書式の引数で埋め、改行でつなぐ）
            /// </summary>
            public string Message
            {
                get { return this._message; }
                private set { this._message = value; this.OnPropertyChanged(nameof(Message)); }
            }

            /// <summary>
            /// ボタンの文言
            /// </summary>
            public string ButtonText
            {
                get { return this._buttonText; }
                private set { this._buttonText = value; this.OnPropertyChanged(nameof(ButtonText)); }
            }

            /// <summary>
            /// ボタンの表示（CtrlControlID が -1 なら非表示）
            /// </summary>
            public Visibility ButtonVisibility
            {
                // Ctrl is fixed after construction, so this visibility never changes and never
                // raises a notice.
                get { return this.Ctrl.CtrlControlID == -1 ? Visibility.Collapsed : Visibility.Visible; }
            }

            /// <summary>
            /// チェックボックスの文言
            /// </summary>
            public string CheckText
            {
                get { return this._checkText; }
                private set { this._checkText = value; this.OnPropertyChanged(nameof(CheckText)); }
            }

            /// <summary>
            /// チェックボックスの表示（CtrlChkNextDispID が 0 なら非表示）
            /// </summary>
            public Visibility CheckVisibility
            {
                get { return this.Ctrl.CtrlChkNextDispID == 0 ? Visibility.Collapsed : Visibility.Visible; }
            }

            /// <summary>
            /// チェックボックスの状態
            /// </summary>
            public bool IsChecked
            {
                get { return this._isChecked; }
                set
                {
                    // The guard stops a binding that writes back the same value from raising the
                    // owner's callback a second time.
                    if (this._isChecked == value)
                    {
                        return;
                    }
                    this._isChecked = value;
                    this.OnPropertyChanged(nameof(IsChecked));
                    // The callback comes after the notice. For a kind other than user info,
                    // checking the box makes the owner remove this panel at once.
                    this._owner.PanelCheckChanged(this, value);
                }
            }

            /// <summary>
            /// ボタン押下
            /// </summary>
            public ICommand ButtonCommand { get; private set; }

            /// <summary>
            /// 現在の言語の文言を設定し直す
            /// </summary>
            public void UpdateWord()
            {
                // Each CtrlMessageID entry pairs a wording ID with its format arguments and
                // becomes one line of the message.
                StringBuilder message = new StringBuilder();
                if (this.Ctrl.CtrlMessageID != null)
                {
                    foreach (KeyValuePair<int, object[]> pair in this.Ctrl.CtrlMessageID)
                    {
                        string word = SharedInstance.Wording.GetWord(pair.Key);
                        // Only words that come with arguments are formatted, so braces in a word
                        // without arguments are shown as they are.
                        if (pair.Value != null && pair.Value.Length > 0)
                        {
                            try
                            {
                                // If a format string is invalid, string.Format throws
                                // FormatException and the unformatted word is kept.
                                word = string.Format(word, pair.Value);
                            }
                            catch (FormatException)
                            {
                                // 書式の無い文言はそのまま表示する
                            }
                        }
                        // The line break goes before every entry except the first, so entries "A"
                        // and "B" give "A", a newline, then "B", with no trailing break.
                        if (message.Length > 0)
                        {
                            message.AppendLine();
                        }
                        message.Append(word);
                    }
                }
                this.Message = message.ToString();
                // An ID of -1 hides the button and leaves its text empty. For the checkbox the ID
                // that does this is 0.
                this.ButtonText = this.Ctrl.CtrlControlID == -1 ? string.Empty : SharedInstance.Wording.GetWord(this.Ctrl.CtrlControlID);
                this.CheckText = this.Ctrl.CtrlChkNextDispID == 0 ? string.Empty : SharedInstance.Wording.GetWord(this.Ctrl.CtrlChkNextDispID);
            }

            private void OnPropertyChanged(string propertyName)
            {
                // Handlers run on the thread that set the property.
                this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
