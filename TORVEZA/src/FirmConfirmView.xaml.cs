/*
 * Builds a confirmation screen whose labels, device grid, start button, download links and check
 * boxes take their values from paths on the data context, wired up once in the constructor through
 * AcWpfUtility.SetBindControl. One dependency property, AiRelayOtherExceptDuplicateList, is itself
 * bound to the data context. Each time its value changes, the static change callback hands control
 * to MakeCheckBoxes. That method clears the check boxes and rows it made last time, then lays out
 * one new check box per list entry, three to a row. The count of rows it added is kept in
 * addedRowCount between builds so the next build can remove exactly those rows.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	/// <summary>
	/// FirmConfirmView.xaml の相互作用ロジック
	/// </summary>
	public partial class FirmConfirmView : UserControl
	{
		private const string STR_POINT = ".";
		/// <summary>
		/// Number of check boxes placed side by side before wrapping to the next row; it also
		/// divides the item count when working out how many rows to add.
		/// </summary>
		private const int  EXT_DISP_COLUMN_COUNT = 3;
		/// <summary>
		/// Added once to the computed row count and also used as the first row index for the built
		/// check boxes, so those boxes start at grid row 1 and never go into row 0.
		/// </summary>
		private const int CAMERANO_ROW_COUNT = 1;

        /// <summary>
        /// Star weight given to each added row; with every added row at weight 1 they split their
        /// share of the height equally with each other.
        /// </summary>
        private const int CAMERA_EXT_ROW_HEIGHT = 1;

		/// <summary>
		/// Number of rows added by the last check box build.
		/// </summary>
		private int addedRowCount = 0;

		#region 画面表示更新
		#region DependencyProperty

		/// <summary>
		/// Registered with a null default and a change callback; WPF calls the callback only when
		/// the stored value changes, so assigning the same list instance again or adding items to
		/// it in place does not rebuild the check boxes.
		/// </summary>
		public static readonly DependencyProperty AiRelayOtherExceptDuplicateListProperty =
			DependencyProperty.Register(nameof(AiRelayOtherExceptDuplicateList),
										typeof(List<ExtAppSupportData>),
										typeof(FirmConfirmView),
										new PropertyMetadata(null, AiRelayOtherExceptDuplicateListCallBack));
		#endregion
		/// <summary>
		/// This wrapper and the binding set in the constructor both end at the same dependency
		/// property; bindings write through SetValue directly, not through this setter, so logic
		/// placed in the setter would not run for bound updates.
		/// </summary>
		public List<ExtAppSupportData> AiRelayOtherExceptDuplicateList
		{
			get { return (List<ExtAppSupportData>)GetValue(AiRelayOtherExceptDuplicateListProperty); }
			set {                 
                SetValue(AiRelayOtherExceptDuplicateListProperty, value); }
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FirmConfirmView()
		{
			// Must come first: the named controls used in every binding call below are fields that
			// InitializeComponent assigns from the XAML, and they are null before it runs.
			this.InitializeComponent();

			//メッセージ
			AcWpfUtility.SetBindControl(lblUpdateMessage, TextBlock.TextProperty,
				"UpdateMessage", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(lblUpdateMessage, FrameworkElement.MarginProperty,
				"Margion_UpdateMessage", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(cdFirmFolderDrawArea, FrameworkElement.MarginProperty,
				"Margion_UpdateMessage", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//ファームフォルダ名
			AcWpfUtility.SetBindControl(lblFirmFolder, TextBlock.TextProperty,
				"FolderTitle", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(lblFirmFolder, FrameworkElement.MarginProperty,
				"Margion_FirmFolder", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//ファームフォルダパス
			AcWpfUtility.SetBindControl(lblFirmFolderPath, TextBlock.TextProperty,
				"FirmFolderPath", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(lblFirmFolderPath, FrameworkElement.MarginProperty,
				"Margion_FirmFolderPath", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//PCアイコン
			AcWpfUtility.SetBindControl(lblPCIcon, ContentControl.ContentProperty,
				"DispIcon", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(lblPCIcon, FrameworkElement.MarginProperty,
				"Margion_BtnFolderIcon", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//アイコンサイズ
			AcWpfUtility.SetBindControl(lblPCIcon, FrameworkElement.WidthProperty,
				"IconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//アイコンサイズ
			AcWpfUtility.SetBindControl(lblPCIcon, FrameworkElement.HeightProperty,
				"IconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(cdDeviceListArea, FrameworkElement.MarginProperty,
				"Margion_DeviceListArea", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


			// The device grid's rows come from the DeviceDataTable path; column list, filter,
			// check count and frozen column count follow, and only the check count is TwoWay, so
			// the grid's count of ticked rows flows back to the source.
			AcWpfUtility.SetBindControl(dgDeviceList, ItemsControl.ItemsSourceProperty,
				"DeviceDataTable", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//列リスト
			AcWpfUtility.SetBindControl(dgDeviceList, DataGridCustom.ColumnListProperty,
				"ColumnList", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//フィルタ設定
			AcWpfUtility.SetBindControl(dgDeviceList, DataGridCustom.FilterSettingProperty,
				"FilterSet", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(dgDeviceList, FrameworkElement.MarginProperty,
				"Margion_DgDeviceList", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//チェック件数
			AcWpfUtility.SetBindControl(dgDeviceList, DataGridCustom.CheckCountProperty,
				"DgCheckCount", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//固定列
			AcWpfUtility.SetBindControl(dgDeviceList, DataGrid.FrozenColumnCountProperty,
				"GridFrozenColumn", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//ボタン表示
			AcWpfUtility.SetBindControl(btnStart, ContentControl.ContentProperty,
				"WordModel.Start", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//ボタン実行イベント
			AcWpfUtility.SetBindControl(btnStart, Button.CommandProperty,
				"StartButtonCommand", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(btnStart, FrameworkElement.MarginProperty,
				"Margion_BtnStart", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//ボタンサイズ
			AcWpfUtility.SetBindControl(btnStart, FrameworkElement.WidthProperty,
				"ButtonWidth", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//ボタン活性
			AcWpfUtility.SetBindControl(btnStart, FrameworkElement.IsEnabledProperty,
				"StartEnable", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//ボタンの説明
			AcWpfUtility.SetBindControl(btnStart, FrameworkElement.ToolTipProperty,
				"StartTooltip", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(lvlExtDownload, FrameworkElement.MarginProperty,
				"Margion_ExtDownload", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク表示
			AcWpfUtility.SetBindControl(lvlExtDownload, UIElement.VisibilityProperty,
				"ExtLinkVisible", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク名
			AcWpfUtility.SetBindControl(hlExtDownloadText, TextBlock.TextProperty,
				"WordModel.ExtDownloadText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク名前
			AcWpfUtility.SetBindControl(hlExtDownloadText, FrameworkElement.ToolTipProperty,
				"WordModel.ExtDownloadTextToolTip", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//余白
			AcWpfUtility.SetBindControl(lvlCamDownload, FrameworkElement.MarginProperty,
				"Margion_CamDownload", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク表示
			AcWpfUtility.SetBindControl(lvlCamDownload, UIElement.VisibilityProperty,
				"ExtLinkVisible", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク名
			AcWpfUtility.SetBindControl(hlCamDownloadText, TextBlock.TextProperty,
				"WordModel.CamDownloadText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク名前
			AcWpfUtility.SetBindControl(hlCamDownloadText, FrameworkElement.ToolTipProperty,
				"WordModel.CamDownloadTextToolTip", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			// Binds this control's own list property to the path of the same name on the data
			// context, so a new list set there reaches AiRelayOtherExceptDuplicateListCallBack and
			// rebuilds the check boxes.
			AcWpfUtility.SetBindControl(this, AiRelayOtherExceptDuplicateListProperty,
				"AiRelayOtherExceptDuplicateList", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			// The area's visibility and, further down, the AI relay download link's visibility
			// share the AiRelayAreaVisibility path, so they show and hide together.
			AcWpfUtility.SetBindControl(cdAiRelayArea, UIElement.VisibilityProperty,
				"AiRelayAreaVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(cdAiRelayArea, Control.MarginProperty,
				"Margin_AiRelayArea", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			// TwoWay lets the user's tick on this named box flow back to the model's IsChecked;
			// IsEnabled and DispText only flow from model to box.
			AcWpfUtility.SetBindControl(chkAplCamera2, ToggleButton.IsCheckedProperty,
				"ChkAiRelayCamera2Model.IsChecked", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera2, UIElement.IsEnabledProperty,
				"ChkAiRelayCamera2Model.IsEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera2, CheckBoxCustom.DispTextProperty,
				"ChkAiRelayCamera2Model.DispText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);




			AcWpfUtility.SetBindControl(chkAplCamera3, ToggleButton.IsCheckedProperty,
				"ChkAiRelayCamera3Model.IsChecked", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera3, UIElement.IsEnabledProperty,
				"ChkAiRelayCamera3Model.IsEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera3, CheckBoxCustom.DispTextProperty,
				"ChkAiRelayCamera3Model.DispText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);




			AcWpfUtility.SetBindControl(chkAplCamera4, ToggleButton.IsCheckedProperty,
				"ChkAiRelayCamera4Model.IsChecked", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera4, UIElement.IsEnabledProperty,
				"ChkAiRelayCamera4Model.IsEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera4, CheckBoxCustom.DispTextProperty,
				"ChkAiRelayCamera4Model.DispText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


			AcWpfUtility.SetBindControl(this, AiRelayOtherExceptDuplicateListProperty,
				"AiRelayOtherExceptDuplicateList", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);



			AcWpfUtility.SetBindControl(cdAiRelayArea, UIElement.VisibilityProperty,
				"AiRelayAreaVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(cdAiRelayArea, Control.MarginProperty,
				"Margin_AiRelayArea", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera2, CheckBoxCustom.IsCheckedProperty,
				"ChkAiRelayCamera2Model.IsChecked", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera2, CheckBoxCustom.IsEnabledProperty,
				"ChkAiRelayCamera2Model.IsEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera2, CheckBoxCustom.DispTextProperty,
				"ChkAiRelayCamera2Model.DispText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);



			AcWpfUtility.SetBindControl(chkAplCamera3, CheckBoxCustom.IsCheckedProperty,
				"ChkAiRelayCamera3Model.IsChecked", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera3, CheckBoxCustom.IsEnabledProperty,
				"ChkAiRelayCamera3Model.IsEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera3, CheckBoxCustom.DispTextProperty,
				"ChkAiRelayCamera3Model.DispText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera4, CheckBoxCustom.IsCheckedProperty,
				"ChkAiRelayCamera4Model.IsChecked", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera4, CheckBoxCustom.IsEnabledProperty,
				"ChkAiRelayCamera4Model.IsEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			AcWpfUtility.SetBindControl(chkAplCamera4, CheckBoxCustom.DispTextProperty,
				"ChkAiRelayCamera4Model.DispText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);



			//余白
			AcWpfUtility.SetBindControl(lvlAiRelayDownload, FrameworkElement.MarginProperty,
				"Margin_AiRelayDownload", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク表示
			AcWpfUtility.SetBindControl(lvlAiRelayDownload, UIElement.VisibilityProperty,
				"AiRelayAreaVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク名
			AcWpfUtility.SetBindControl(hlAiRelayDownloadText, TextBlock.TextProperty,
				"WordModel.AiRelayDownloadText", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

			//リンク名前
			AcWpfUtility.SetBindControl(hlAiRelayDownloadText, FrameworkElement.ToolTipProperty,
				"WordModel.AiRelayDownloadTextToolTip", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

		}

		/// <summary>
		/// リンク
		/// </summary>
		private void link_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// Hands the link's absolute URI to Process.Start so the link is opened by a separate
			// process rather than through WPF navigation.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
			// Marks the routed event handled so it stops bubbling and no navigation host above
			// this control also acts on it.
			e.Handled = true;
		}

		/// <summary>
		/// AIレコの変更時
		/// </summary>
		/// <param name="d"></param>
		/// <param name="e"></param>
		private static void AiRelayOtherExceptDuplicateListCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The as cast yields null if the callback is raised for another DependencyObject type;
			// the check then skips the rebuild instead of throwing.
			FirmConfirmView view = d as FirmConfirmView;
			if (view != null)
			{
				// Every change, including a change to null, goes through the rebuild; a null list
				// just leaves the area cleared.
				view.MakeCheckBoxes();
			}

		}


		/// <summary>
		/// 行作成
		/// </summary>
		private void MakeCheckBoxes()
		{
			// Rows and check boxes from an earlier build are taken away first.
			for (int i = gridAiRelayArea.Children.Count - 1; i >= 0; i--)
			{
				// Walking from the end keeps RemoveAt from shifting children that are yet to be
				// checked; with 5 children, removing index 3 leaves indexes 0 to 2 in place for
				// the next steps.
				CheckBoxCustom old = gridAiRelayArea.Children[i] as CheckBoxCustom;
				// Only boxes whose Tag holds an ExtAppSupportData are removed, which is how the
				// boxes made below are marked; other children of the grid stay whatever their
				// type.
				if (old != null && old.Tag is ExtAppSupportData)
				{
					gridAiRelayArea.Children.RemoveAt(i);
				}
			}
			// The rows the last build appended are still the last entries in RowDefinitions, so
			// removing addedRowCount rows from the end takes away exactly those and leaves the
			// rows the grid declares itself.
			for (int i = 0; i < addedRowCount; i++)
			{
				gridAiRelayArea.RowDefinitions.RemoveAt(gridAiRelayArea.RowDefinitions.Count - 1);
			}
			// Reset before the null check so that when the new list is null, the next build has no
			// rows to remove.
			addedRowCount = 0;

			if (AiRelayOtherExceptDuplicateList != null)
			{
				//行作成
				int rowCount;
				// One row per three items, rounded up, plus CAMERANO_ROW_COUNT. For 7 items, 7 /
				// 3.0 = 2.33, the ceiling is 3, and adding 1 gives 4; for an empty list the result
				// is 0 + 1 = 1, so one row is still added with no boxes. Dividing by a double
				// keeps the fraction that integer division would drop before Ceiling.
				rowCount = (int)System.Math.Ceiling(AiRelayOtherExceptDuplicateList.Count / (double)EXT_DISP_COLUMN_COUNT) + CAMERANO_ROW_COUNT;
				for (int i = 0; i < rowCount; i++)
				{
					// Rows are appended after the rows the grid already declares; their count is
					// kept so the next build can take them away again.
					gridAiRelayArea.RowDefinitions.Add(new RowDefinition()
					{
						Height = new GridLength(CAMERA_EXT_ROW_HEIGHT, GridUnitType.Star)
					});
				}
				// Stored so the next MakeCheckBoxes call removes the same number of rows.
				addedRowCount = rowCount;


				// The row index counts from the top of the whole grid, not from the first appended
				// row.
				int row = CAMERANO_ROW_COUNT;
				int column = 0;

				// Boxes fill row by row, left to right: 7 items land at (row, column) (1,0),
				// (1,1), (1,2), (2,0), (2,1), (2,2), (3,0).
				foreach (var b in AiRelayOtherExceptDuplicateList)
				{
					// The Tag holds the list entry; it is the marker the clearing loop looks for
					// on the next build.
					CheckBoxCustom cb = new CheckBoxCustom() { Tag = b };
					// Builds an indexer path into ExtCheckBoxModels keyed by the entry's ExtKind;
					// an ExtKind that prints as 2 gives paths such as
					// ExtCheckBoxModels[2].IsChecked. Two entries with the same ExtKind bind to
					// the same model entry and so show and change the same state.
					var baseName = $"ExtCheckBoxModels[{b.ExtKind}].";

					// The PropertyChanged trigger pushes each tick to the source as it happens;
					// all three bindings here are TwoWay, unlike the OneWay IsEnabled and DispText
					// of the named boxes in the constructor.
					AcWpfUtility.SetBindControl(cb, CheckBoxCustom.IsCheckedProperty,
						baseName + "IsChecked", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

					AcWpfUtility.SetBindControl(cb, CheckBoxCustom.IsEnabledProperty,
						baseName + "IsEnabled", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

					AcWpfUtility.SetBindControl(cb, CheckBoxCustom.DispTextProperty,
						baseName + "DispText", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

					// Adding the box to the grid's children is what makes it part of the layout;
					// the row and column set next place it in the cells.
					gridAiRelayArea.Children.Add(cb);
					Grid.SetColumn(cb, column);
					Grid.SetRow(cb, row);
					column++;
					// Wraps after every third box: column goes back to 0 and row moves down one.
					// The last box's row index is at most the rounded-up item count over three,
					// which the rows added above cover.
					if (column==EXT_DISP_COLUMN_COUNT)
					{
						column = 0;
						row++;
					}

				}
			}
		}
	}
}
