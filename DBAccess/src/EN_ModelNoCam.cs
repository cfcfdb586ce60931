using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.dbAccess
{
    /// <summary>
    /// 機種テーブルで特別に扱うカメラ機種番号
    /// </summary>
    public enum EN_ModelNoCam
    {
        /// <summary>任意のカメラ（機種が分からないときの設定範囲・初期値）</summary>
        EN_AnyCamera = SystemAdmin.ModelCamera.EN_AcCrMAny,
    }
}
