/*
 * Holds the localized texts for the recorder settings panel. SetWord reads each of its twelve
 * strings from the shared wording service by ID and overwrites all of them on every call. The
 * class raises no change notifications, so its owner announces the whole model after calling
 * SetWord. Some strings drive behavior, not just labels: FilterOpenFile becomes a file dialog
 * filter, FileNotFound an error message, and the two tooltip texts the start button's tooltip.
 */
using System;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    #region class宣言

    /// <summary>
    /// 本体設定タブ情報用語クラス
    /// </summary>
    public class WordModel_RecorderSettingsView
    {
        /// <summary>
        /// 利用するレコーダー：レコーダーモデル
        /// </summary>
        public string SelectRecOfflineEditor { get; set; }
        public string SelectRecConvertText { get; set; }
        public string RecModel { get; set; }
        public string Version { get; set; }
        public string Language { get; set; }
        public string FileName { get; set; }
        public string OpenFile { get; set; }
        /// <summary>
        /// Used as OpenFileDialog.Filter, so the wording must follow the "description|pattern"
        /// filter syntax.
        /// </summary>
        public string FilterOpenFile { get; set; }
        public string StartProcess { get; set; }
        /// <summary>
        /// ViewDispUpdate attaches this text to SaveLocation when the chosen file does not exist in
        /// conversion mode.
        /// </summary>
        public string FileNotFound { get; set; }
        /// <summary>
        /// This and ConvertFileTooltip are swapped in as the start tooltip according to the
        /// selected mode.
        /// </summary>
        public string LaunchEditorTooltip { get; set; }
        public string ConvertFileTooltip { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WordModel_RecorderSettingsView() { }

        /// <summary>
        /// 内容を言語に合わせて変更
        /// </summary>
        public void SetWord()
        {
            // Every property is null until the first call. Each call uses whatever language the
            // shared wording service currently provides.
            SelectRecOfflineEditor = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.SelectRecOfflineEditor);
            SelectRecConvertText = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.SelectRecConvertText);
            RecModel = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.RecModel);
            Version = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.Version);
            Language = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.Language);
            FileName = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.FileName);
            OpenFile = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.OpenFile);
            FilterOpenFile = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.FilterOpenFile);
            StartProcess = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.StartProcess);
            FileNotFound = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.FileNotFound);
            LaunchEditorTooltip = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.LaunchEditorTooltip);
            ConvertFileTooltip = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD009.RecorderSettingsView.Word.Id.ConvertFileTooltip);
        }
    }

    #endregion
}
