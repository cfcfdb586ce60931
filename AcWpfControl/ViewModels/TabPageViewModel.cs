using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Tab control page: the tabs (TabPageItems) and the selected one. A change of the selected
    /// tab raises AdminConsoleEvent ChangeTabDeviceList.
    /// </summary>
    public class TabPageViewModel : ViewModelBase
    {
        #region Constructor

        /// <summary>Page without tabs.</summary>
        public TabPageViewModel()
        {
            this.TabPageItems = new ObservableCollection<TabPageItem>();
            _selectTabIndex = -1;
        }

        #endregion

        #region Properties

        /// <summary>Tabs in display order.</summary>
        public ObservableCollection<TabPageItem> TabPageItems { get; private set; }

        private int _selectTabIndex;
        /// <summary>Index of the selected tab (-1: none). A change raises ChangeTabDeviceList.</summary>
        public int SelectTabIndex
        {
            get { return _selectTabIndex; }
            set
            {
                if (_selectTabIndex == value)
                {
                    return;
                }
                _selectTabIndex = value;
                this.RaisePropertyChanged(nameof(SelectTabIndex));
                this.GenerateAdminConsoleEvent((int)MessageEventID.ChangeTabDeviceList);
            }
        }

        #endregion

        #region Methods

        /// <summary>Replaces the tabs and selects one (the initial selection raises no event).</summary>
        public void SetTabPage(List<TabPageItem> items, int selectIndex)
        {
            this.TabPageItems.Clear();
            if (items != null)
            {
                foreach (TabPageItem item in items)
                {
                    this.TabPageItems.Add(item);
                }
            }
            _selectTabIndex = selectIndex;
            this.RaisePropertyChanged(nameof(SelectTabIndex));
        }

        /// <summary>Adds a tab at the end.</summary>
        public void AddTabPage(TabPageItem item)
        {
            this.TabPageItems.Add(item);
        }

        /// <summary>Draws the tabs again (headers and pages).</summary>
        public void Refresh()
        {
            this.RaisePropertyChanged(nameof(TabPageItems));
            this.RaisePropertyChanged(nameof(SelectTabIndex));
        }

        #endregion

        #region ViewModelBase

        /// <summary>Header texts follow the current language.</summary>
        public override void SetWord()
        {
            this.Refresh();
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
