using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl.Resources.Images
{
    /// <summary>
    /// Pictures that ship with the library (Resources/Images), for {x:Static} use in the views.
    /// </summary>
    public static class AcWpfPictResource
    {
        #region Fields

        private static ImageSource _chevronRight;
        private static ImageSource _chevronLeft;

        #endregion

        #region Pictures

        /// <summary>Chevron pointing right (24 px).</summary>
        public static ImageSource chevron_right_24px
        {
            get { return _chevronRight ?? (_chevronRight = Load("chevron_right_24px.png")); }
        }

        /// <summary>Chevron pointing left (24 px).</summary>
        public static ImageSource chevron_left_24px
        {
            get { return _chevronLeft ?? (_chevronLeft = Load("chevron_left_24px.png")); }
        }

        #endregion

        #region Private

        /// <summary>Loads a picture of Resources/Images and freezes it.</summary>
        private static ImageSource Load(string fileName)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri("pack://application:,,,/AcWpfControl;component/Resources/Images/" + fileName, UriKind.Absolute);
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            image.Freeze();
            return image;
        }

        #endregion
    }
}
