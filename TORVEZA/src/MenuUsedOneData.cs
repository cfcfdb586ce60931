namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// One entry of the option data's menu use list: a navigation menu id (MenuId) and whether the
    /// user chose to use that menu on the first view.
    /// </summary>
    public class MenuUsedOneData
    {
        #region Properties

        /// <summary>
        /// メニューID（MenuId の値）
        /// </summary>
        public int MenuID { get; set; }

        /// <summary>
        /// メニューを利用するか
        /// </summary>
        public bool IsUsed { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an entry for the given menu id and use flag.
        /// </summary>
        public MenuUsedOneData(int menuID, bool isUsed)
        {
            MenuID = menuID;
            IsUsed = isUsed;
        }

        #endregion
    }
}
