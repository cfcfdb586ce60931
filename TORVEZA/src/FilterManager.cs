/*
 * Turns a column list into filter choices and a filter setting for a data grid. MakeFilterItemList
 * offers a wildcard entry with ID -1 plus one entry per String or StringGroup column, using the
 * column's position as its ID. MakeFilterSetting maps a chosen ID back through
 * GetDeviceListDataFilter to one column name, or to every text column joined by commas, and
 * escapes the typed text for pattern matching.
 */
using System;
using System.Collections.Generic;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 検索フィルタ機能 コントローラクラス
    ///
    /// インスタンスは解析情報タブ、端末選択タブで使われるのでそれぞれのタブで生成すること
    /// </summary>
    public class FilterManager
    {
        /// <summary>カラム全検索を示すID</summary>
        public const int WILDCARD_ID = -1;

        /// <summary>
        /// カラム表示情報
        /// </summary>
        public List<DataGridCustomColumnData> ColDataList { get; set; }

        /// <summary> コンストラクタ </summary>
        public FilterManager(List<DataGridCustomColumnData> colDataList)
        {
            // A null list is replaced with an empty one, so the other methods can enumerate it
            // without a null check; a non-null list is kept by reference.
            if (colDataList == null)
            {
                this.ColDataList = new List<DataGridCustomColumnData>();
            }
            else
            {
                this.ColDataList = colDataList;
            }
        }

        /// <summary>
        /// コンボボックスに表示する値リスト生成
        /// </summary>
        /// <returns></returns>
        public List<ComboItemInfo> MakeFilterItemList()
        {
            List<ComboItemInfo> itemList = new List<ComboItemInfo>();

            // 可変部分で項目リストを生成
            string itemStr = string.Format("*({0})",
                                           SharedInstance.Wording.GetWord(11130049));
            itemList.Add(new ComboItemInfo(WILDCARD_ID, itemStr));

            // ColDataList has a public setter, so it can still be null here even though the
            // constructor never leaves it null.
            if (this.ColDataList == null)
            {
                return itemList;
            }

            // ColDataList都合、Indexが０周りは無いことが確定しているので分岐を除外する
            int index = 0;
            foreach (DataGridCustomColumnData colData in this.ColDataList)
            {
                // ColumnTypeが0：String,9：StringGroupの場合のみフィルタリングを有効にする
                if (colData.Type == DataGridCustomColumnData.ColumnType.String ||
                    colData.Type == DataGridCustomColumnData.ColumnType.StringGroup)
                {
                    // The ID is the position in the full list, counting skipped columns too. For
                    // columns [String, other, StringGroup], the IDs are 0 and 2, which
                    // GetDeviceListDataFilter uses as indexes.
                    itemList.Add(new ComboItemInfo(index, colData.HeaderDispWord));
                }

                ++index;
            }

            return itemList;
        }

        /// <summary>
        /// DataGridのFilterSettingを生成 コントローラクラス
        /// </summary>
        /// <param name="selID">選択したコンボボックスのID</param>
        /// <param name="filterWord">フィルタ対象テキストボックスに入力された文字列</param>
        /// <returns></returns>
        public DataGridCustomFilterSetting MakeFilterSetting(
            int selID, string filterWord)
        {
            string columnName = this.GetDeviceListDataFilter(selID);

            return new DataGridCustomFilterSetting()
            {
                ColumnName = columnName,
                FilterWord = this.ConvertFilterStr(filterWord),
                Condition = true,
            };
        }

        /// <summary>
        /// DeviceListDataクラスでのフィルター用文字列の取得
        /// </summary>
        /// <param name="selID">コンボボックスIDリスト</param>
        /// <returns>DeviceListDataクラスでのフィルター用文字列</returns>
        public string GetDeviceListDataFilter(int selID)
        {
            string retStr = string.Empty;

            // A non-negative ID must be a valid index into ColDataList; otherwise the indexer
            // throws.
            if (selID >= 0)
            {
                //selIDから変数名を取得
                retStr = this.ColDataList[selID].ColumnName;
            }
            else
            {
                // For the wildcard, the names of all text columns are joined, e.g. Name,Group;
                // with no text column, the result is an empty string.
                System.Text.StringBuilder strBld = new System.Text.StringBuilder();

                // 全検索の場合
                foreach (DataGridCustomColumnData columnInfo in this.ColDataList)
                {
                    // ColumnTypeが0：String,9：StringGroupの場合のみフィルタリングを有効にする
                    if (columnInfo.Type == DataGridCustomColumnData.ColumnType.String ||
                        columnInfo.Type == DataGridCustomColumnData.ColumnType.StringGroup)
                    {
                        if (strBld.Length > 0)
                        {
                            strBld.Append(",");
                        }

                        strBld.Append(columnInfo.ColumnName);
                    }
                }

                retStr = strBld.ToString();
            }

            return retStr;
        }

        /// <summary>
        /// フィルター指定文字列 → ワードマッチ用文字列に変換する
        /// </summary>
        ///
        /// <param name="filterStr">実行条件文字列</param>
        /// <returns>置き換え処理後の条件文字列</returns>
        private string ConvertFilterStr(string filterStr)
        {
            if (string.IsNullOrEmpty(filterStr))
            {
                // Null or empty input is returned unchanged.
                return filterStr;
            }

            // '[' is escaped first because the later replacements insert '['; escaping it last
            // would escape those again. Example: a*b'c becomes a[*]b''c.
            return filterStr
                .Replace(@"[", "[[]")
                .Replace(@"*", "[*]")
                .Replace(@"%", "[%]")
                .Replace(@"'", "''");
        }
    }
}
