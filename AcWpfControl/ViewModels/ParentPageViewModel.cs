using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Page that shows one of several pages, chosen by menu id (DispView) from DispPageDic.
    /// </summary>
    public class ParentPageViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>Pages by menu id.</summary>
        public Dictionary<int, ViewModelBase> DispPageDic { get; set; }

        private ViewModelBase _dispPageViewModel;
        /// <summary>Page shown now (null: none).</summary>
        public ViewModelBase DispPageViewModel
        {
            get { return _dispPageViewModel; }
            private set { _dispPageViewModel = value; this.RaisePropertyChanged(nameof(DispPageViewModel)); }
        }

        #endregion

        #region Methods

        /// <summary>Shows the page of the menu id; a menu id without a page shows nothing.</summary>
        public void DispView(int menuID)
        {
            ViewModelBase page = null;
            if (this.DispPageDic != null)
            {
                this.DispPageDic.TryGetValue(menuID, out page);
            }
            this.DispPageViewModel = page;
        }

        #endregion

        #region ViewModelBase

        /// <summary>The shown page sets its own words.</summary>
        public override void SetWord()
        {
        }

        /// <summary>The page takes no items.</summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
        }

        /// <summary>The page gives no items.</summary>
        public override List<ViewItemData> GetItemData()
        {
            return new List<ViewItemData>();
        }

        #endregion
    }
}
