/*
 * Gathers the input controls passed to SetItemData into an observable list that the view binds to,
 * and gives each control a fixed margin built from margin values in the base class. The
 * constructor creates this list before SetMargin sets the stack spacing, so AddItemData works
 * right away. SetItemData takes only the items whose ItemID is 0, and GetItemData always returns a
 * new empty list.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// カメラ画像保存定義作成のViewModel
    /// </summary>
    public class CameraContentCreateViewModel : ViewModelBase
    {
        /// <summary>
        /// 定義が存在しない場合のデフォルト画面ラベル表示位置
        /// </summary>
        private const int CONTENT_VIEWHEIGHTBASE = 50;
        /// <summary>
        /// データ型
        /// </summary>
        public enum DataKind
        {
            /// <summary>
            /// CtrlData
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
            CtrlData
        };

        #region フィールド

        /// <summary>
        /// 定義画面制御情報
        /// </summary>
        private ObservableCollection<SettingInputCtrl> _conChkCtrlList;
        /// <summary>
        /// 定義
        /// </summary>
        private DataRowView _selectRowData;

        #endregion


        #region プロパティ

        /// <summary>
        /// 定義画面制御情報
        /// </summary>
        public ObservableCollection<SettingInputCtrl> ConChkCtrlList
        {
            get
            {
                return _conChkCtrlList;
            }
            set
            {
                _conChkCtrlList = value;
                // Raises the change notification under the property's name so a bound items
                // control switches to the new collection; items added to the existing collection
                // send their own notifications.
                RaisePropertyChanged("ConChkCtrlList");
            }
        }

        /// <summary>
        /// 定義
        /// </summary>
        public DataRowView SelectRowData
        {
            get
            {
                return _selectRowData;
            }
            set
            {
                _selectRowData = value;
            }
        }
        /// <summary>
        /// 編集コントロール余白マージン
        /// </summary>
        public Thickness Margin_stk_ContentCtrl { get; set; }
        #endregion


        #region メソッド

        /// <summary>
        /// CameraContentCreateViewModel
        /// </summary>
        public CameraContentCreateViewModel()
        {
            // This must run before SetItemData or AddItemData, because both add to this collection
            // without checking it for null.
            ConChkCtrlList = new ObservableCollection<SettingInputCtrl>();

            SetMargin();
        }

        /// <summary>
        /// 表示文言の取得・設定
        /// </summary>
        public override void SetWord()
        {
        }

        /// <summary>
        /// 情報を画面に設定
        /// </summary>
        /// <param name="itemDataList">画面表示情報</param>
        public override void SetItemData(System.Collections.Generic.List<ViewItemData> itemDataList)
        {
            // Items are handled in list order and appended, so the display order follows
            // itemDataList. An empty list adds nothing, and a second call adds to the existing
            // controls rather than replacing them.
            foreach (ViewItemData viewData in itemDataList)
            {
                if (viewData.ItemID == 0)
                {
                    // For an item with ItemID 0, Value must be a SettingInputCtrl. Any other
                    // object makes this cast throw InvalidCastException and ends the loop, while
                    // controls added earlier in the loop stay in the list.
                    SettingInputCtrl conCtrl = (SettingInputCtrl)viewData.Value;
                    // The left and right margins differ while the top and bottom both use
                    // Margin2pxH. The margin is set on the control instance itself, so a caller
                    // that holds the same control also sees the new margin.
                    conCtrl.Margin = new Thickness(Margin8pxW, Margin2pxH, Margin12pxW, Margin2pxH);
                    AddItemData(conCtrl);
                }
            }
        }

        /// <summary>
        /// 内容コントロールの追加
        /// </summary>
        /// <param name="itemData">設定項目情報</param>
        public void AddItemData(SettingInputCtrl itemData)
        {
            // Adding to the ObservableCollection raises CollectionChanged, which is how the bound
            // view shows each new control.
            ConChkCtrlList.Add(itemData);
        }

        /// <summary>
        /// 情報の取得
        /// </summary>
        /// <returns>設定値</returns>
        public override System.Collections.Generic.List<ViewItemData> GetItemData()
        {
            System.Collections.Generic.List<ViewItemData> itemDataList = new System.Collections.Generic.List<ViewItemData>();

            // Nothing is read back from the controls in ConChkCtrlList, so the caller always gets
            // an empty list.
            return itemDataList;
        }

        /// <summary>
        /// マージン計算
        /// </summary>
        public void SetMargin()
        {
            // This sets only vertical spacing, Margin4pxH above and below; horizontal spacing
            // comes from the margin that SetItemData gives each control.
            Margin_stk_ContentCtrl = new Thickness(0, Margin4pxH, 0, Margin4pxH);
        }
        #endregion

    }
}
