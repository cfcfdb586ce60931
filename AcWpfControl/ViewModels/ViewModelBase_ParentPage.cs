namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Base of a parent page that hosts a child page view model (PageViewModel). Each time the
    /// child changes PageViewModelChanged runs, where the subclass subscribes the child's events.
    /// </summary>
    public abstract class ViewModelBase_ParentPage : ViewModelBase
    {
        #region PageViewModel

        private ViewModelBase _pageViewModel;
        /// <summary>Child page shown inside this page.</summary>
        public ViewModelBase PageViewModel
        {
            get { return _pageViewModel; }
            set
            {
                _pageViewModel = value;
                this.RaisePropertyChanged(nameof(PageViewModel));
                if (value != null)
                {
                    this.PageViewModelChanged();
                }
            }
        }

        /// <summary>
        /// Runs after PageViewModel changed. Override it to subscribe what every child page needs.
        /// </summary>
        protected virtual void PageViewModelChanged()
        {
        }

        #endregion
    }
}
