using System;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Draw.Common
{
    /// <summary>
    /// オンサイト学習データのプロパティに、対応するCGIパラメーター識別子を付ける属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class OnsiteExtendAttribute : Attribute
    {
        #region Property
        /// <summary>
        /// CGIパラメーター識別子
        /// </summary>
        public GetCgiRequestT CgiReq { get; set; }
        #endregion
    }
}
