/*
 * Identifiers for the on-site learning app's settings, grouped as model names, then detection
 * rates, then model 1 label settings arranged by kind with labels 1 to 5 in each kind. No member
 * has an explicit value, so each value is its position: MODEL_NAME_1 is 0, DETNUM_SETDETRATE_1 is
 * 3 and MODEL1_LABEL1_NAME is 11. Inserting or reordering members shifts every later value, which
 * matters anywhere the integer is stored or compared.
 */
namespace Lorvolin.Bus.AdminConsole.IProSetting
{
    #region enum宣言
    /// <summary>
    /// カメラへ送るCGIパラメーターの識別子(オンサイト学習アプリの設定項目)
    /// CgiParam.CgiParamMgr.GetKey で CGI のキー名に変換する。
    /// </summary>
    public enum GetCgiRequestT
    {
        /// <summary>モデル1の名前</summary>
        MODEL_NAME_1,
        /// <summary>モデル2の名前</summary>
        MODEL_NAME_2,
        /// <summary>モデル3の名前</summary>
        MODEL_NAME_3,

        /// <summary>ラベル1～5の検知率</summary>
        DETNUM_SETDETRATE_1,
        /// <summary>
        /// Detection rates for labels 2 to 5, with values 4 to 7; the description above belongs
        /// only to DETNUM_SETDETRATE_1.
        /// </summary>
        DETNUM_SETDETRATE_2,
        DETNUM_SETDETRATE_3,
        DETNUM_SETDETRATE_4,
        DETNUM_SETDETRATE_5,
        /// <summary>人物の検知率</summary>
        DETNUM_SETDETRATE_6,
        /// <summary>車両の検知率</summary>
        DETNUM_SETDETRATE_7,
        /// <summary>二輪車の検知率</summary>
        DETNUM_SETDETRATE_8,

        /// <summary>モデル1 ラベル1～5 の名前</summary>
        MODEL1_LABEL1_NAME, MODEL1_LABEL2_NAME, MODEL1_LABEL3_NAME, MODEL1_LABEL4_NAME, MODEL1_LABEL5_NAME,
        /// <summary>モデル1 ラベル1～5 の誤検知学習スイッチ</summary>
        MODEL1_LABEL1_FALSEPOSITIVE_SWITCH, MODEL1_LABEL2_FALSEPOSITIVE_SWITCH, MODEL1_LABEL3_FALSEPOSITIVE_SWITCH, MODEL1_LABEL4_FALSEPOSITIVE_SWITCH, MODEL1_LABEL5_FALSEPOSITIVE_SWITCH,
        /// <summary>モデル1 ラベル1～5 の失報学習スイッチ</summary>
        MODEL1_LABEL1_LOSTREPORT_SWITCH, MODEL1_LABEL2_LOSTREPORT_SWITCH, MODEL1_LABEL3_LOSTREPORT_SWITCH, MODEL1_LABEL4_LOSTREPORT_SWITCH, MODEL1_LABEL5_LOSTREPORT_SWITCH,
        /// <summary>モデル1 ラベル1～5 の対象追加スイッチ</summary>
        MODEL1_LABEL1_ADDTARGET_SWITCH, MODEL1_LABEL2_ADDTARGET_SWITCH, MODEL1_LABEL3_ADDTARGET_SWITCH, MODEL1_LABEL4_ADDTARGET_SWITCH, MODEL1_LABEL5_ADDTARGET_SWITCH,
        /// <summary>モデル1 ラベル1～5 の学習対象</summary>
        MODEL1_LABEL1_TARGET, MODEL1_LABEL2_TARGET, MODEL1_LABEL3_TARGET, MODEL1_LABEL4_TARGET, MODEL1_LABEL5_TARGET,
        /// <summary>モデル1 ラベル1～5 の学習状態</summary>
        MODEL1_LABEL1_STAT, MODEL1_LABEL2_STAT, MODEL1_LABEL3_STAT, MODEL1_LABEL4_STAT, MODEL1_LABEL5_STAT,
    }
    #endregion
}
