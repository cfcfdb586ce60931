namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// オプション通信設定画面（OptionTransInfoViewModel）の項目ID（値は <see cref="Define.ItemID"/>）
    /// </summary>
    public enum CategoryID
    {
        /// <summary>同時処理数の上限（選択肢 1..n を作る）</summary>
        Transinfo_WorkNo = (int)Define.ItemID.OptionTrans_ProcessMax,
        /// <summary>同時処理数</summary>
        Transinfo_ConnectedWorkNo = (int)Define.ItemID.OptionTrans_ProcessNum,
        /// <summary>検出時間</summary>
        NwSearchTime = (int)Define.ItemID.OptionTrans_DetectTime,
        /// <summary>起動時のPing確認</summary>
        PingBootCheck = (int)Define.ItemID.OptionTrans_PingCheck,
        /// <summary>無線NICも表示する</summary>
        Transinfo_WiredNic = (int)Define.ItemID.OptionTrans_Wireless,
        /// <summary>使用するネットワークアダプタの選択ID</summary>
        NetWorkNic = (int)Define.ItemID.OptionTrans_NetAdapter,
        /// <summary>選択中のIPアドレス</summary>
        IpAddress = (int)Define.ItemID.OptionTrans_SelectIpAddr,
        /// <summary>ネットワークアダプタのMACアドレス</summary>
        Transinfo_MacAddr = (int)Define.ItemID.OptionTrans_NetMacAddr,
        /// <summary>ファームウェアの強制更新</summary>
        Sc10ForceUpdate = (int)Define.ItemID.OptionTrans_FarmVerUp,
        /// <summary>CU980エリアの表示（1: 表示、0: 非表示）</summary>
        Cu980AreaVisible = (int)Define.ItemID.CU980_Visible,
        /// <summary>セキュリティ情報の表示</summary>
        VisibilCertValidInfo = (int)Define.ItemID.OptionSecure_Visibil,
        /// <summary>証明書の有効期限確認</summary>
        CertValid_valid = (int)Define.ItemID.OptionSecure_CertValid,
        /// <summary>証明書の有効期限確認（時刻）</summary>
        CertValid_ValidTime = (int)Define.ItemID.OptionSecure_CertValidTime,
    }
}
