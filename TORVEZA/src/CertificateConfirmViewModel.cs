/*
 * Turns a dictionary of per-device certificate check results into a DataTable and a matching
 * column list for display. The static COLUMNS array drives both. MakeColumnList names each column
 * with the enum name of a DevSettingData.DeviceProperty, and MakeDataTable adds DataTable columns
 * with the same names and fills each cell from GetItemValue, so grid columns and table columns
 * line up by name. Both are built once in the constructor. SetWord rebuilds only the columns, and
 * SetItemData and GetItemData let the caller replace or read the table and columns as whole
 * objects.
 */
using System.Collections.Generic;
using System.Data;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 証明書の確認結果画面のViewModel（MainModel.CertificateMngConfirm が開く）
    /// 機器ごとの確認結果（DevSettingData）を1行にした一覧を持つ。列は確認結果のCSVと同じ項目・順。
    /// </summary>
    public class CertificateConfirmViewModel : ViewModelBase
    {
        #region 定数

        /// <summary>
        /// 一覧の列（確認結果のCSVと同じ項目・順）
        /// </summary>
        private static readonly DevSettingData.DeviceProperty[] COLUMNS = new DevSettingData.DeviceProperty[]
        {
            DevSettingData.DeviceProperty.DEVICE_IP,
            DevSettingData.DeviceProperty.CA_CERT_STATUS_KIKAKU_TEKI,
            DevSettingData.DeviceProperty.CRT_CERT_STATUS_KIKAKU_TEKI,
            DevSettingData.DeviceProperty.ADMIN_PASS,
            DevSettingData.DeviceProperty.SECRET_TYPE,
            DevSettingData.DeviceProperty.SECRET_CERT_STATUS_KIKAKU_TEKI,
            DevSettingData.DeviceProperty.VALID_FROM_OBJECT1,
            DevSettingData.DeviceProperty.VALID_FROM_OBJECT2,
            DevSettingData.DeviceProperty.SERIAL_NUMBER_OBJECT1,
            DevSettingData.DeviceProperty.SERIAL_NUMBER_OBJECT2,
            DevSettingData.DeviceProperty.VALID_UNTIL_OBJECT1,
            DevSettingData.DeviceProperty.VALID_UNTIL_OBJECT2,
            DevSettingData.DeviceProperty.ISSUED_BY_OBJECT1,
            DevSettingData.DeviceProperty.ISSUED_BY_OBJECT2,
            DevSettingData.DeviceProperty.ISSUED_TO_OBJECT1,
            DevSettingData.DeviceProperty.ISSUED_TO_OBJECT2,
            DevSettingData.DeviceProperty.ALGORITHM_TYPE_OBJECT1,
        };

        #endregion

        #region 変数宣言

        /// <summary>
        /// Replaced as a whole rather than edited in place by this class; each assignment raises a
        /// change so the grid rebinds.
        /// </summary>
        private DataTable _deviceDataTable;

        /// <summary>
        /// Built from COLUMNS in the same order as the table's columns.
        /// </summary>
        private List<DataGridCustomColumnData> _columnList;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="confirmRes">確認結果（キーは1からの通し番号）</param>
        public CertificateConfirmViewModel(Dictionary<int, DevSettingData> confirmRes)
        {
            // A null argument becomes an empty dictionary, which gives a table with all seventeen
            // columns and no rows.
            this.ConfirmResults = confirmRes ?? new Dictionary<int, DevSettingData>();
            this.MakeColumnList();
            this.MakeDataTable();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 確認結果
        /// </summary>
        public Dictionary<int, DevSettingData> ConfirmResults { get; private set; }

        /// <summary>
        /// 一覧の表示データ（1行 = 1機器）
        /// </summary>
        public DataTable DeviceDataTable
        {
            get { return this._deviceDataTable; }
            set { this._deviceDataTable = value; this.RaisePropertyChanged(nameof(DeviceDataTable)); }
        }

        /// <summary>
        /// 一覧の列
        /// </summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get { return this._columnList; }
            set { this._columnList = value; this.RaisePropertyChanged(nameof(ColumnList)); }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 列を作る。IPアドレスの見出しは文言、それ以外は項目名。
        /// </summary>
        private void MakeColumnList()
        {
            List<DataGridCustomColumnData> list = new List<DataGridCustomColumnData>();
            foreach (DevSettingData.DeviceProperty property in COLUMNS)
            {
                // Every column is sortable and has a text header; only ADMIN_PASS gets the
                // Visiblity type, while its table cell is still a string like every other cell.
                list.Add(new DataGridCustomColumnData
                {
                    // The password is shown as a mark, not as text.
                    Type = property == DevSettingData.DeviceProperty.ADMIN_PASS
                        ? DataGridCustomColumnData.ColumnType.Visiblity
                        : DataGridCustomColumnData.ColumnType.Text,
                    HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                    ColumnName = property.ToString(),
                    HeaderDispWord = GetHeaderWord(property),
                    IsNeedSortCol = true,
                });
            }
            // Assigning a new list raises the ColumnList change, which the grid's ColumnList
            // binding picks up.
            this.ColumnList = list;
        }

        /// <summary>
        /// 確認結果から一覧の表示データを作る（確認結果の順）
        /// </summary>
        private void MakeDataTable()
        {
            DataTable table = new DataTable();
            foreach (DevSettingData.DeviceProperty property in COLUMNS)
            {
                // All columns are typed string, so every value shows as its ToString text, and
                // numbers sort as text, for example "10" before "9".
                table.Columns.Add(property.ToString(), typeof(string));
            }
            // Rows follow the dictionary's enumeration order, not a sort by key.
            foreach (KeyValuePair<int, DevSettingData> result in this.ConfirmResults)
            {
                DataRow row = table.NewRow();
                foreach (DevSettingData.DeviceProperty property in COLUMNS)
                {
                    // Preset to empty so that a property GetItemValue leaves untouched shows as an
                    // empty cell; a null written by GetItemValue is also turned into empty below.
                    object value = string.Empty;
                    result.Value.GetItemValue(property, ref value);
                    row[property.ToString()] = value?.ToString() ?? string.Empty;
                }
                table.Rows.Add(row);
            }
            this.DeviceDataTable = table;
        }

        /// <summary>
        /// 列の見出し
        /// </summary>
        private static string GetHeaderWord(DevSettingData.DeviceProperty property)
        {
            // Only the IP address header comes from the wording; the others show the enum name
            // itself, for example SERIAL_NUMBER_OBJECT1, in every language.
            if (property == DevSettingData.DeviceProperty.DEVICE_IP)
            {
                return AcCommon.SharedInstance.Wording.GetWord(WinMsgCode.I11114_LabelIpAddress);
            }
            return property.ToString();
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// 言語表示文字の設定（列の見出し）
        /// </summary>
        public override void SetWord()
        {
            // Only the IP header depends on the language, so the data table is left as it is and
            // only the columns are rebuilt.
            this.MakeColumnList();
        }

        /// <summary>
        /// 外部から設定したい値を設定する（一覧の表示データと列）
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            if (itemDataList == null)
            {
                return;
            }
            foreach (ViewItemData itemData in itemDataList)
            {
                // Unknown IDs are skipped and a repeated ID keeps the last value; a value of the
                // wrong type throws InvalidCastException, while a null value is stored as null.
                switch (itemData.ItemID)
                {
                    case (int)Define.ItemID.CertificateConfirm_DataTable:
                        this.DeviceDataTable = (DataTable)itemData.Value;
                        break;
                    case (int)Define.ItemID.CertificateConfirm_ColumnList:
                        this.ColumnList = (List<DataGridCustomColumnData>)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 画面の値を返す（一覧の表示データと列）
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Returns the current table and column list objects themselves, so changes the caller
            // makes to them affect what this view model holds.
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = (int)Define.ItemID.CertificateConfirm_DataTable, Value = this.DeviceDataTable },
                new ViewItemData { ItemID = (int)Define.ItemID.CertificateConfirm_ColumnList, Value = this.ColumnList },
            };
        }

        #endregion
    }
}
