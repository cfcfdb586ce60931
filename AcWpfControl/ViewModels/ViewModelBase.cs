using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// MVVM base of every page. A page is fed through SetItemData and read back through GetItemData;
    /// it talks to its host only through AdminConsoleEvent, whose EventID the host switches on.
    /// </summary>
    public abstract partial class ViewModelBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Delegates

        /// <summary>
        /// Handler of AdminConsoleEvent. The handler may write Result_Bool / Result_Int back into args.
        /// </summary>
        public delegate void AdminConsoleEventHandler(object sender, AdminConsoleEventArgs args);

        #endregion

        #region Fields

        /// <summary>Errors per property name (INotifyDataErrorInfo). The empty name holds page-level errors.</summary>
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the view sizes and fonts to the current display scaling and font settings.
        /// </summary>
        protected ViewModelBase()
        {
            double ratioW = CalculationWidthScalingRatio();
            double ratioH = CalculationHeightScalingRatio();

            _iconSize = DefaultIconSize * ratioW;
            _fileIconSize = DefaultFileIconSize * ratioW;
            _buttonWidth = DefaultButtonWidth * ratioW;
            _buttonHeight = DefaultButtonHeight * ratioH;
            _controlMargin = new System.Windows.Thickness(Margin8pxW, Margin4pxH, Margin8pxW, Margin4pxH);
            // The first control bound to IsFocus gets the keyboard focus when the page is shown.
            _isFocus = true;

            this.LoadFont();
        }

        #endregion

        #region Events

        /// <summary>Request to the host (MainController). Raised synchronously.</summary>
        public event AdminConsoleEventHandler AdminConsoleEvent;

        /// <summary>Asks the device list to write one cell of the selected device.</summary>
        public event DeviceListSubWindowViewEventHandler DeviceListSubWindowViewEvent;

        /// <summary>The page finished with OK (raised by ExecutOKCommand).</summary>
        public event Action OKCommondEvent;

        /// <summary>The page was cancelled (raised by the hosting window's Cancel).</summary>
        public event Action CancelCommondEvent;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc/>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion

        #region Abstract / virtual members

        /// <summary>Sets the words of the current language into the page.</summary>
        public abstract void SetWord();

        /// <summary>Applies each item to the property that matches its ItemID.</summary>
        public abstract void SetItemData(List<ViewItemData> itemDataList);

        /// <summary>Returns the page's values as items.</summary>
        public abstract List<ViewItemData> GetItemData();

        /// <summary>Switches the edit area of a tab page. Does nothing by default.</summary>
        public virtual void ChangeTabPageEditArea(int wordID)
        {
        }

        /// <summary>
        /// Asked by the hosting window before it closes. True: can close, False: cannot.
        /// </summary>
        public virtual bool CanClose()
        {
            return true;
        }

        #endregion

        #region Event raisers

        /// <summary>Raises AdminConsoleEvent with the given id (sender is this view model).</summary>
        protected void GenerateAdminConsoleEvent(int eventId)
        {
            this.GenerateAdminConsoleEvent(new AdminConsoleEventArgs { EventID = eventId });
        }

        /// <summary>Raises AdminConsoleEvent with the given id (sender is this view model).</summary>
        protected void GenerateAdminConsoleEvent(uint eventId)
        {
            this.GenerateAdminConsoleEvent(unchecked((int)eventId));
        }

        /// <summary>
        /// Raises AdminConsoleEvent synchronously, so the caller can read the results the handlers
        /// wrote into args right after this call.
        /// </summary>
        protected void GenerateAdminConsoleEvent(AdminConsoleEventArgs args)
        {
            this.AdminConsoleEvent?.Invoke(this, args);
        }

        /// <summary>Raises DeviceListSubWindowViewEvent (sender is this view model).</summary>
        protected void GenerateDeviceListSubWindowViewEvent(DeviceListSubWindowViewEventArgs e)
        {
            this.DeviceListSubWindowViewEvent?.Invoke(this, e);
        }

        /// <summary>Finishes the page with OK: raises OKCommondEvent.</summary>
        protected void ExecutOKCommand()
        {
            this.OKCommondEvent?.Invoke();
        }

        /// <summary>Cancels the page: raises CancelCommondEvent. Called by the hosting window.</summary>
        internal void ExecutCancelCommand()
        {
            this.CancelCommondEvent?.Invoke();
        }

        #endregion

        #region Property change

        /// <summary>Raises PropertyChanged for the property (the caller's name when omitted).</summary>
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs from the field.
        /// Returns true when the value changed.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        #endregion

        #region Errors (INotifyDataErrorInfo)

        /// <summary>
        /// True while any property (of any section of the page) has an error.
        /// </summary>
        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        /// <summary>
        /// Sets the error message of a property. The latest check's message replaces an earlier one.
        /// </summary>
        protected void AddError(string propertyName, string message)
        {
            string key = propertyName ?? string.Empty;
            List<string> current;
            if (_errors.TryGetValue(key, out current) && current.Count == 1 && current[0] == message)
            {
                return;
            }
            _errors[key] = new List<string> { message };
            this.OnErrorsChanged(key);
        }

        /// <summary>Clears the errors of a property.</summary>
        protected void RemoveError(string propertyName)
        {
            string key = propertyName ?? string.Empty;
            if (_errors.Remove(key))
            {
                this.OnErrorsChanged(key);
            }
        }

        /// <inheritdoc/>
        public IEnumerable GetErrors(string propertyName)
        {
            List<string> list;
            if (_errors.TryGetValue(propertyName ?? string.Empty, out list))
            {
                return list.ToList();
            }
            return null;
        }

        private void OnErrorsChanged(string propertyName)
        {
            this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            this.RaisePropertyChanged(nameof(HasErrors));
        }

        #endregion
    }
}
