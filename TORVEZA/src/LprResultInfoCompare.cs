using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 独自比較判断
    /// </summary>
    public class LprResultInfoCompare : IEqualityComparer<LprResultInfo>
    {
        /// <summary>
        /// 等しい場合に True
        /// </summary>
        /// <param name="x">比較対象データ</param> 
        /// <param name="y">比較対象データ</param> 
        /// <returns>比較結果</returns> 
        public bool Equals(LprResultInfo x, LprResultInfo y)
        {
            // Equality looks only at FourNumber, so two results with the same FourNumber count as
            // duplicates even if other fields differ.
            return x.FourNumber == y.FourNumber;
        }

        /// <summary>
        /// HashCode
        /// </summary>
        /// <param name="obj">比較対象データ</param>
        /// <returns>変換したHashCode</returns> 
        public int GetHashCode(LprResultInfo obj)
        {
            // The hash comes from the lower-cased ToString() rather than from FourNumber, so equal
            // items only land in the same bucket if ToString() agrees for them.
            return obj.ToString().ToLower().GetHashCode();
        }
    }
}
