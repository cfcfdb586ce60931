/*
 * Converts GetCgiRequestT identifiers into the key strings sent to the camera, using a dictionary
 * that the static field initializer builds once. CreateKeyTable registers the model names and
 * detection-rate keys, and it calls AddLabelKeys for each model-1 label item, which covers five
 * consecutive identifiers at a time. GetKey is a pure lookup that throws for any identifier that
 * was not registered.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.IProSetting.CgiParam
{
    /// <summary>
    /// CGIパラメーター管理
    /// GetCgiRequestT の識別子をカメラへ送る CGI のキー名に変換する。
    /// </summary>
    public static class CgiParamMgr
    {
        #region Field
        /// <summary>
        /// 識別子 → CGIキー名 の対応表
        /// </summary>
        private static readonly Dictionary<GetCgiRequestT, string> _keyTable = CreateKeyTable();
        #endregion

        #region Method
        /// <summary>
        /// CGIのキー名を取得する
        /// </summary>
        /// <param name="cgiReq">CGIパラメーター識別子</param>
        /// <returns>CGIのキー名</returns>
        /// <exception cref="ArgumentOutOfRangeException">表にない識別子</exception>
        public static string GetKey(GetCgiRequestT cgiReq)
        {
            string key;
            // TryGetValue turns a missing entry into ArgumentOutOfRangeException that carries the
            // identifier, instead of the dictionary's KeyNotFoundException.
            if (!_keyTable.TryGetValue(cgiReq, out key))
            {
                throw new ArgumentOutOfRangeException(nameof(cgiReq), cgiReq, "No CGI key for this request id.");
            }
            return key;
        }

        /// <summary>
        /// 対応表を作成する
        /// </summary>
        private static Dictionary<GetCgiRequestT, string> CreateKeyTable()
        {
            var table = new Dictionary<GetCgiRequestT, string>();

            // モデル名
            table.Add(GetCgiRequestT.MODEL_NAME_1, "model1_name");
            table.Add(GetCgiRequestT.MODEL_NAME_2, "model2_name");
            table.Add(GetCgiRequestT.MODEL_NAME_3, "model3_name");

            // 検知率: ラベル1～5、人物、車両、二輪車
            for (int i = 1; i <= 5; i++)
            {
                // Enum arithmetic reaches the identifiers that follow DETNUM_SETDETRATE_1 by
                // value; for example, i = 3 maps DETNUM_SETDETRATE_1 + 2 to "label3_level".
                table.Add(GetCgiRequestT.DETNUM_SETDETRATE_1 + (i - 1), string.Format("label{0}_level", i));
            }
            table.Add(GetCgiRequestT.DETNUM_SETDETRATE_6, "human_level");
            table.Add(GetCgiRequestT.DETNUM_SETDETRATE_7, "car_level");
            table.Add(GetCgiRequestT.DETNUM_SETDETRATE_8, "bike_level");

            // モデル1 ラベル1～5 の各項目
            AddLabelKeys(table, GetCgiRequestT.MODEL1_LABEL1_NAME, "model1_label{0}_name");
            AddLabelKeys(table, GetCgiRequestT.MODEL1_LABEL1_FALSEPOSITIVE_SWITCH, "model1_label{0}_falsepositive_switch");
            AddLabelKeys(table, GetCgiRequestT.MODEL1_LABEL1_LOSTREPORT_SWITCH, "model1_label{0}_lostreport_switch");
            AddLabelKeys(table, GetCgiRequestT.MODEL1_LABEL1_ADDTARGET_SWITCH, "model1_label{0}_addtarget_switch");
            AddLabelKeys(table, GetCgiRequestT.MODEL1_LABEL1_TARGET, "model1_label{0}_target");
            AddLabelKeys(table, GetCgiRequestT.MODEL1_LABEL1_STAT, "model1_label{0}_stat");

            return table;
        }

        /// <summary>
        /// ラベル1～5 の連続した5つの識別子にキー名を登録する
        /// </summary>
        private static void AddLabelKeys(Dictionary<GetCgiRequestT, string> table, GetCgiRequestT label1, string format)
        {
            for (int i = 1; i <= 5; i++)
            {
                // For example, MODEL1_LABEL1_STAT with i = 5 registers MODEL1_LABEL1_STAT + 4 as
                // "model1_label5_stat". Dictionary.Add throws on a duplicate key, so if any two
                // ranges overlapped in value, building the table would fail inside the static
                // initializer and surface as a TypeInitializationException on first use.
                table.Add(label1 + (i - 1), string.Format(format, i));
            }
        }
        #endregion
    }
}
