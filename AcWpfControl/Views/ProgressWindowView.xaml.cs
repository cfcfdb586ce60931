using System;
using System.Windows;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Modeless "processing" window. Its DataContext is a ProgressWindowViewModel (created by the
    /// XAML); the view model shows and closes it through OpenWindow and CloseWindow.
    /// </summary>
    public partial class ProgressWindowView : Window
    {
        #region Constructor

        /// <summary>Creates the window and subscribes the view model's open and close requests.</summary>
        public ProgressWindowView()
        {
            InitializeComponent();

            // Title of the window (also used by the task switcher) follows WindowTitleWordID.
            this.SetBinding(TitleProperty, new Binding(nameof(ViewModelBase_Window.WindowTitleWordID)) { Converter = new WordIdConverter() });

            if (this.DataContext is ViewModelBase_Window viewModel)
            {
                viewModel.OpenSubWindowEvent += this.OpenSubWindowEvent;
                viewModel.CloseSubWindowEvent += this.CloseSubWindowEvent;
                this.Closed += (s, e) =>
                {
                    viewModel.OpenSubWindowEvent -= this.OpenSubWindowEvent;
                    viewModel.CloseSubWindowEvent -= this.CloseSubWindowEvent;
                };
            }
        }

        #endregion

        #region Private

        /// <summary>Shows the window; the sender, when a window, becomes the owner.</summary>
        private void OpenSubWindowEvent(object sender, EventArgs e)
        {
            if (sender is Window owner && owner != this)
            {
                this.Owner = owner;
            }
            this.Show();
        }

        /// <summary>Closes the window on the UI thread (the request may come from a worker thread).</summary>
        private void CloseSubWindowEvent(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(this.Close));
        }

        #endregion
    }
}
