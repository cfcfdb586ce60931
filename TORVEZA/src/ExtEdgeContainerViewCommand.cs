/*
 * Exposes three ICommand properties for the edge container view: start, install file selection and
 * specific-setting file selection. Each is a ModelCommand built over the one shared view-model
 * factory, with a lambda that calls a method on the ExtEdgeContainerViewModel it is handed. The
 * two file commands differ only in the file-type constant they pass to DispOpenFileDialog.
 */
using System.Windows.Input;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.ViewModel;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class ExtEdgeContainerViewCommand
    {


        /// <summary>
        /// Kept after construction; all three commands below are built from this same factory
        /// instance.
        /// </summary>
        private ViewModelFactory<ExtEdgeContainerViewModel> _factory;

        /// <summary>
        /// スタートボタンコマンド
        /// </summary>
        public ICommand StartCommand { get; }

        /// <summary>
        /// 入力欄ファイル選択ボタンコマンド
        /// </summary>
        public ICommand InstallFileSelectCommand { get; }

        /// <summary>
        /// 特定設定規格データファイル選択ボタンコマンド
        /// </summary>
        public ICommand SpecificSettingFileSelectCommand { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtEdgeContainerViewCommand(
              ViewModelFactory<ExtEdgeContainerViewModel> factory
        )
        {
            this._factory = factory;

            // スタート
            this.StartCommand = new ModelCommand<ExtEdgeContainerViewModel>(
                _factory,
                p => p.StartCommand(),
                false
            );

            // 入力欄ファイル選択ダイアログを開く
            this.InstallFileSelectCommand = new ModelCommand<ExtEdgeContainerViewModel>(
                _factory,
                p => p.DispOpenFileDialog(PageSettingConst.FILE_TYPE_INSTALL),
                false
            );

            // 特定設定規格データファイル選択ダイアログを開く
            this.SpecificSettingFileSelectCommand = new ModelCommand<ExtEdgeContainerViewModel>(
                _factory,
                p => p.DispOpenFileDialog(PageSettingConst.FILE_TYPE_SPECIFIC_SETTING),
                false
            );

        }

    }
}
