using Lorvolin.Bus.AdminConsole.IProSetting.Draw.Common;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data
{
    /// <summary>
    /// オンサイト学習アプリの設定値(OnsiteCgiParameter.json)
    /// プロパティ名はアプリ情報JSONの設定名(PrefName)と大文字小文字を区別せずに一致させ、
    /// 値はすべて文字列で保持する。
    /// 全ての公開プロパティに OnsiteExtendAttribute を付けること(CGIキーへの変換に使う)。
    /// </summary>
    public class OnsiteCgiJsonData
    {
        #region モデル名
        /// <summary>モデル1の名前</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL_NAME_1)]
        public string model1_name { get; set; }

        /// <summary>モデル2の名前</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL_NAME_2)]
        public string model2_name { get; set; }

        /// <summary>モデル3の名前</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL_NAME_3)]
        public string model3_name { get; set; }

        #endregion

        #region 検知率
        /// <summary>ラベル1の検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_1)]
        public string label1_level { get; set; }

        /// <summary>ラベル2の検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_2)]
        public string label2_level { get; set; }

        /// <summary>ラベル3の検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_3)]
        public string label3_level { get; set; }

        /// <summary>ラベル4の検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_4)]
        public string label4_level { get; set; }

        /// <summary>ラベル5の検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_5)]
        public string label5_level { get; set; }

        /// <summary>humanの検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_6)]
        public string human_level { get; set; }

        /// <summary>carの検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_7)]
        public string car_level { get; set; }

        /// <summary>bikeの検知率</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.DETNUM_SETDETRATE_8)]
        public string bike_level { get; set; }

        #endregion

        #region モデル1 ラベル設定
        /// <summary>モデル1 ラベル1 name</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL1_NAME)]
        public string model1_label1_name { get; set; }

        /// <summary>モデル1 ラベル1 falsepositive_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL1_FALSEPOSITIVE_SWITCH)]
        public string model1_label1_falsepositive_switch { get; set; }

        /// <summary>モデル1 ラベル1 lostreport_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL1_LOSTREPORT_SWITCH)]
        public string model1_label1_lostreport_switch { get; set; }

        /// <summary>モデル1 ラベル1 addtarget_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL1_ADDTARGET_SWITCH)]
        public string model1_label1_addtarget_switch { get; set; }

        /// <summary>モデル1 ラベル1 target</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL1_TARGET)]
        public string model1_label1_target { get; set; }

        /// <summary>モデル1 ラベル1 stat</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL1_STAT)]
        public string model1_label1_stat { get; set; }

        /// <summary>モデル1 ラベル2 name</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL2_NAME)]
        public string model1_label2_name { get; set; }

        /// <summary>モデル1 ラベル2 falsepositive_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL2_FALSEPOSITIVE_SWITCH)]
        public string model1_label2_falsepositive_switch { get; set; }

        /// <summary>モデル1 ラベル2 lostreport_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL2_LOSTREPORT_SWITCH)]
        public string model1_label2_lostreport_switch { get; set; }

        /// <summary>モデル1 ラベル2 addtarget_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL2_ADDTARGET_SWITCH)]
        public string model1_label2_addtarget_switch { get; set; }

        /// <summary>モデル1 ラベル2 target</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL2_TARGET)]
        public string model1_label2_target { get; set; }

        /// <summary>モデル1 ラベル2 stat</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL2_STAT)]
        public string model1_label2_stat { get; set; }

        /// <summary>モデル1 ラベル3 name</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL3_NAME)]
        public string model1_label3_name { get; set; }

        /// <summary>モデル1 ラベル3 falsepositive_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL3_FALSEPOSITIVE_SWITCH)]
        public string model1_label3_falsepositive_switch { get; set; }

        /// <summary>モデル1 ラベル3 lostreport_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL3_LOSTREPORT_SWITCH)]
        public string model1_label3_lostreport_switch { get; set; }

        /// <summary>モデル1 ラベル3 addtarget_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL3_ADDTARGET_SWITCH)]
        public string model1_label3_addtarget_switch { get; set; }

        /// <summary>モデル1 ラベル3 target</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL3_TARGET)]
        public string model1_label3_target { get; set; }

        /// <summary>モデル1 ラベル3 stat</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL3_STAT)]
        public string model1_label3_stat { get; set; }

        /// <summary>モデル1 ラベル4 name</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL4_NAME)]
        public string model1_label4_name { get; set; }

        /// <summary>モデル1 ラベル4 falsepositive_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL4_FALSEPOSITIVE_SWITCH)]
        public string model1_label4_falsepositive_switch { get; set; }

        /// <summary>モデル1 ラベル4 lostreport_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL4_LOSTREPORT_SWITCH)]
        public string model1_label4_lostreport_switch { get; set; }

        /// <summary>モデル1 ラベル4 addtarget_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL4_ADDTARGET_SWITCH)]
        public string model1_label4_addtarget_switch { get; set; }

        /// <summary>モデル1 ラベル4 target</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL4_TARGET)]
        public string model1_label4_target { get; set; }

        /// <summary>モデル1 ラベル4 stat</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL4_STAT)]
        public string model1_label4_stat { get; set; }

        /// <summary>モデル1 ラベル5 name</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL5_NAME)]
        public string model1_label5_name { get; set; }

        /// <summary>モデル1 ラベル5 falsepositive_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL5_FALSEPOSITIVE_SWITCH)]
        public string model1_label5_falsepositive_switch { get; set; }

        /// <summary>モデル1 ラベル5 lostreport_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL5_LOSTREPORT_SWITCH)]
        public string model1_label5_lostreport_switch { get; set; }

        /// <summary>モデル1 ラベル5 addtarget_switch</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL5_ADDTARGET_SWITCH)]
        public string model1_label5_addtarget_switch { get; set; }

        /// <summary>モデル1 ラベル5 target</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL5_TARGET)]
        public string model1_label5_target { get; set; }

        /// <summary>モデル1 ラベル5 stat</summary>
        [OnsiteExtend(CgiReq = GetCgiRequestT.MODEL1_LABEL5_STAT)]
        public string model1_label5_stat { get; set; }

        #endregion
    }
}
