/*
 * Drives the capture screen through two flags. IsCapturing swaps the start and stop buttons and
 * locks the inputs. StartButtonIsEnable feeds CanStart together with the project-name and time
 * checks. StartCommand sets both flags and raises a NumberCatchCapture event. The console later
 * calls SwitchItemVisibility, NumCatchCancel or SetResultButtonVisible. SetItemData and
 * GetItemData move the two inputs in and out as ViewItemData.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナンバーキャッチの新規キャプチャー画面のViewModel（MainController.OpenNewCapture が開く）
    /// プロジェクト名（認識結果のフォルダ名）と最大検出時間[s]を入力してキャプチャーを開始・停止する。
    /// 認識結果が取れると結果ボタンを表示し、結果ボタンで画面を OK で閉じる（確認画面へ進む）。
    /// </summary>
    public class NewCaptureViewModel : ViewModelBase
    {
        #region 変数宣言

        private string _projectName = string.Empty;

        private long _maxNumCatchTime;

        /// <summary>
        /// Starts true so a fresh screen can start once the inputs are valid.
        /// </summary>
        private bool _startButtonIsEnable = true;

        private bool _isCapturing;

        /// <summary>
        /// Stays collapsed until SetResultButtonVisible receives a finished state.
        /// </summary>
        private Visibility _resultButtonVisible = Visibility.Collapsed;

        private WordModel_NewCaptureView _wordModel;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NewCaptureViewModel()
        {
            this.StartCommand = new DelegateCommand(this.StartCommandProcess);
            // Stop changes no local state. It only raises NumberCatchStopCapture, and the capture
            // state ends when SwitchItemVisibility is called.
            this.StopCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.NumberCatchStopCapture));
            this.ResetCommand = new DelegateCommand(this.ResetCommandProcess);
            this.ResultCommand = new DelegateCommand(this.ExecutOKCommand);
            this._wordModel = new WordModel_NewCaptureView();
            // SetWord runs after the word model is created because it calls into that model.
            this.SetWord();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 文言
        /// </summary>
        public WordModel_NewCaptureView WordModel
        {
            get { return this._wordModel; }
            set { this._wordModel = value; this.RaisePropertyChanged(nameof(WordModel)); }
        }

        /// <summary>
        /// プロジェクト名（認識結果のフォルダ名）
        /// </summary>
        public string ProjectName
        {
            get { return this._projectName; }
            set
            {
                // Null becomes an empty string so CanStart can call Trim and IndexOfAny without a
                // null check.
                this._projectName = value ?? string.Empty;
                this.RaisePropertyChanged(nameof(ProjectName));
                // Each setter that feeds CanStart also raises CanStart's notice, so the bound
                // start button re-evaluates.
                this.RaisePropertyChanged(nameof(CanStart));
            }
        }

        /// <summary>
        /// 最大検出時間[s]
        /// </summary>
        public long MaxNumCatchTime
        {
            get { return this._maxNumCatchTime; }
            set
            {
                this._maxNumCatchTime = value;
                this.RaisePropertyChanged(nameof(MaxNumCatchTime));
                this.RaisePropertyChanged(nameof(CanStart));
            }
        }

        /// <summary>
        /// 開始ボタンの活性状態（キャプチャー中は false、終了後にコンソールが true に戻す）
        /// </summary>
        public bool StartButtonIsEnable
        {
            get { return this._startButtonIsEnable; }
            set
            {
                this._startButtonIsEnable = value;
                this.RaisePropertyChanged(nameof(StartButtonIsEnable));
                this.RaisePropertyChanged(nameof(CanStart));
            }
        }

        /// <summary>
        /// 開始できるか：開始ボタンが活性で、プロジェクト名がフォルダ名に使え、最大検出時間が正
        /// </summary>
        public bool CanStart
        {
            get
            {
                // Example: name "cam01" with time 30 can start. "   " fails the trim test,
                // "cam:01" fails because ':' is not allowed in Windows file names, and time 0
                // fails the positive test.
                return this._startButtonIsEnable
                    && this._maxNumCatchTime > 0
                    && this._projectName.Trim().Length > 0
                    && this._projectName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
            }
        }

        /// <summary>
        /// キャプチャー中か
        /// </summary>
        public bool IsCapturing
        {
            get { return this._isCapturing; }
            private set
            {
                this._isCapturing = value;
                this.RaisePropertyChanged(nameof(IsCapturing));
                // The three derived properties are raised too, since they are computed from
                // _isCapturing and have no setters of their own.
                this.RaisePropertyChanged(nameof(IsInputEnable));
                this.RaisePropertyChanged(nameof(StartButtonVisible));
                this.RaisePropertyChanged(nameof(StopButtonVisible));
            }
        }

        /// <summary>
        /// 入力（プロジェクト名・最大検出時間）の活性状態（キャプチャー中は入力できない）
        /// </summary>
        public bool IsInputEnable
        {
            get { return !this._isCapturing; }
        }

        /// <summary>
        /// 開始ボタンの表示（キャプチャー中は停止ボタンに替わる）
        /// </summary>
        public Visibility StartButtonVisible
        {
            get { return this._isCapturing ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// 停止ボタンの表示
        /// </summary>
        public Visibility StopButtonVisible
        {
            get { return this._isCapturing ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// 結果ボタン・リセットボタンの表示（認識結果が取れた後）
        /// </summary>
        public Visibility ResultButtonVisible
        {
            get { return this._resultButtonVisible; }
            set { this._resultButtonVisible = value; this.RaisePropertyChanged(nameof(ResultButtonVisible)); }
        }

        /// <summary>
        /// 開始
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }

        /// <summary>
        /// 停止
        /// </summary>
        public DelegateCommand StopCommand { get; private set; }

        /// <summary>
        /// リセット（認識結果の削除）
        /// </summary>
        public DelegateCommand ResetCommand { get; private set; }

        /// <summary>
        /// 結果（画面を OK で閉じ、確認画面へ進む）
        /// </summary>
        public DelegateCommand ResultCommand { get; private set; }

        #endregion

        #region メソッド

        /// <summary>
        /// キャプチャーの中止（対象機器が無い場合）：開始前の状態に戻す
        /// </summary>
        public void NumCatchCancel()
        {
            // Both flags are reset here because cancelling returns to the state before start.
            // SwitchItemVisibility clears only IsCapturing.
            this.IsCapturing = false;
            this.StartButtonIsEnable = true;
        }

        /// <summary>
        /// 認識結果が取れた機器の状態を受けて、結果ボタンを表示する
        /// </summary>
        /// <param name="state">機器の処理状態（CompletedOK / CompletedMPG）</param>
        public void SetResultButtonVisible(SystemAdmin.eProgressDeviceStates state)
        {
            // Other states leave the button as it is, so a failed device after a successful one
            // does not hide it. CompletedMPG is an APIExecStates value cast to
            // eProgressDeviceStates, so the match is by the underlying number.
            if (state == SystemAdmin.eProgressDeviceStates.CompletedOK
                || state == (SystemAdmin.eProgressDeviceStates)SystemAdmin.APIExecStates.CompletedMPG)
            {
                this.ResultButtonVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// キャプチャー終了：停止ボタンを開始ボタンに戻し、入力を活性にする
        /// </summary>
        public void SwitchItemVisibility()
        {
            // StartButtonIsEnable stays false here, so CanStart keeps the start button disabled
            // until it is set back to true from outside.
            this.IsCapturing = false;
        }

        /// <summary>
        /// 開始：キャプチャー中の表示にしてコンソールに通知する
        /// </summary>
        private void StartCommandProcess()
        {
            // The command has no can-execute check of its own, so CanStart is tested again here.
            if (!this.CanStart)
            {
                return;
            }
            // The flags change before the event is raised, so the screen already shows the capture
            // state while the console handles the event.
            this.StartButtonIsEnable = false;
            this.IsCapturing = true;
            this.GenerateAdminConsoleEvent((int)MessageEventID.NumberCatchCapture);
        }

        /// <summary>
        /// リセット：確認の上で認識結果を削除し、削除できたら結果ボタンを隠す
        /// </summary>
        private void ResetCommandProcess()
        {
            // Result_Int 0 asks the console to confirm before deleting.
            AdminConsoleEventArgs args = new AdminConsoleEventArgs
            {
                EventID = (int)MessageEventID.NumberCatchCaptureImageCancel,
                Result_Int = 0,
            };
            // Result_Bool is read right after the call returns, so only a value the handler sets
            // during that call counts. False leaves the result and reset buttons shown.
            this.GenerateAdminConsoleEvent(args);
            if (args.Result_Bool)
            {
                this.ResultButtonVisible = Visibility.Collapsed;
            }
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// 言語表示文字の設定
        /// </summary>
        public override void SetWord()
        {
            this._wordModel.SetWord();
            // The notice is raised even though the same object is kept, so the WordModel bindings
            // re-read the new strings.
            this.RaisePropertyChanged(nameof(WordModel));
        }

        /// <summary>
        /// 外部から設定したい値を設定する（プロジェクト名・最大検出時間）
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored, and item IDs not listed in the switch are skipped.
            if (itemDataList == null)
            {
                return;
            }
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)Define.ItemID.OptionNumberCatch_SavedProjectName:
                        // A null Value becomes an empty project name through the ProjectName
                        // setter.
                        this.ProjectName = itemData.Value?.ToString();
                        break;
                    case (int)Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime:
                        long time;
                        // Text that does not parse, such as "abc" or null, keeps the current time;
                        // "30" sets 30.
                        if (long.TryParse(itemData.Value?.ToString(), out time))
                        {
                            this.MaxNumCatchTime = time;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 画面の値を返す（NumberCatch.xml に保存する値：プロジェクト名・最大検出時間）
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // The name goes out as a string and the time as a boxed long, under the same item IDs
            // that SetItemData reads, so both values survive a save and reload.
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = (int)Define.ItemID.OptionNumberCatch_SavedProjectName, Value = this.ProjectName },
                new ViewItemData { ItemID = (int)Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime, Value = this.MaxNumCatchTime },
            };
        }

        #endregion

        #region 文言

        /// <summary>
        /// 新規キャプチャー画面の文言
        /// </summary>
        public class WordModel_NewCaptureView
        {
            /// <summary>
            /// 文言ID。画面タイトルは 50000（MainController.OpenNewCapture）。項目の文言は
            /// コードに番号が無いため、タイトルに続く未使用番号 50001-50006。
            /// </summary>
            private enum WordIds
            {
                ProjectName = 50001,
                MaxNumCatchTime = 50002,
                BtnStart = 50003,
                BtnStop = 50004,
                BtnResult = 50005,
                BtnReset = 50006,
            }

            public string ProjectName { get; set; }
            public string MaxNumCatchTime { get; set; }
            public string BtnStart { get; set; }
            public string BtnStop { get; set; }
            public string BtnResult { get; set; }
            public string BtnReset { get; set; }

            /// <summary>
            /// 現在の言語の文言を設定する
            /// </summary>
            public void SetWord()
            {
                this.ProjectName = GetWord(WordIds.ProjectName);
                this.MaxNumCatchTime = GetWord(WordIds.MaxNumCatchTime);
                this.BtnStart = GetWord(WordIds.BtnStart);
                this.BtnStop = GetWord(WordIds.BtnStop);
                this.BtnResult = GetWord(WordIds.BtnResult);
                this.BtnReset = GetWord(WordIds.BtnReset);
            }

            /// <summary>
            /// Casts the enum to its number for the shared wording lookup.
            /// </summary>
            private static string GetWord(WordIds id)
            {
                return SharedInstance.Wording.GetWord((int)id);
            }
        }

        #endregion
    }
}
