/*
 * Holds one row of the extension-kind table, together with values derived while loading it: a
 * numeric model number and a flag telling whether the row can be used for lookups.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張機能情報
    /// </summary>
    public class ExtKindInfoData
    {
        /// <summary>ファイル記載用の機種</summary>
        public string NoUsingModel { get; set; }

        /// <summary>本来の機種</summary>
        public string Model { get; set; }

        /// <summary>型番</summary>
        public int ModelNo { get; set; }

        /// <summary>対象か</summary>
        public string AkNo { get; set; }

        /// <summary>説明</summary>
        public string FuncID { get; set; }

        /// <summary>拡張種別</summary>
        public string FirmKind { get; set; }

        /// <summary>条件</summary>
        public string FirmType { get; set; }

        /// <summary>適合</summary>
        public bool Compliant { get; set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtKindInfoData()
        {
            NoUsingModel = string.Empty;
            Model = string.Empty;
            // -1 marks a model number not yet computed; ExtKindInfoDataClass overwrites it from
            // the model name when the row is decrypted.
            ModelNo = -1;
            AkNo = string.Empty;
            FuncID = string.Empty;
            FirmKind = string.Empty;
            FirmType = string.Empty;

            Compliant = false;
        }
    }
}
