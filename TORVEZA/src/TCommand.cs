/*
 * Takes a screenshot of a window passed as the command parameter. It finds the
 * NumberCatchConfirmViewModel shown in that window, works out a folder and a suggested file name,
 * and asks the user for a save location. It then writes the window's rendering both as PNG and as
 * JPEG with the same base name. CanExecute always returns true, so the command is always enabled.
 */
using System;
using System.Windows.Input;
using System.Windows;
using System.IO;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class TCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {

            return true;
        }

        public void Execute(object parameter)
        {
            Window window = parameter as Window;
            // The window's root must be a Grid whose first child is a ContentControl holding the
            // view model. If that content is another type, viewModel is null and nothing is saved.
            NumberCatchConfirmViewModel viewModel = (((window.Content as System.Windows.Controls.Grid).Children[0])
                as System.Windows.Controls.ContentControl).Content as
                NumberCatchConfirmViewModel;

            if (window != null && viewModel != null)
            {

                // With no image path yet, the result CSV path is used as the folder and stored
                // back into ImageFilePath, so later runs reuse it. An empty or null CSV path ends
                // the command.
                if (viewModel.ImageFilePath == null)
                {
                    if (viewModel.ResultCsvFilePath == null || viewModel.ResultCsvFilePath == "")
                    {
                        return;
                    }
                    viewModel.ImageFilePath = viewModel.ResultCsvFilePath;
                    if (!Directory.Exists(viewModel.ImageFilePath))
                    {
                        Directory.CreateDirectory(viewModel.ImageFilePath);
                    }
                }

                string[] paths = viewModel.ImageFilePath.Split(new char[] { '\\' });
                // The name is built from the part before the first underscore of the
                // second-to-last segment plus the last segment. For example, C:\data\ABC_01\X7
                // gives ABC_X7_Plate_position.png, and a trailing backslash gives
                // ABC__Plate_position.png. A path with fewer than two segments throws here.
                string pngFilePath = paths[paths.Length - 2].Split(new char[] { '_' })[0] + "_" + paths[paths.Length - 1] + "_Plate_position.png";
                Microsoft.Win32.SaveFileDialog save_File = new Microsoft.Win32.SaveFileDialog();
                save_File.RestoreDirectory = true;
                save_File.Filter = "png(*.png)|*.png";
                save_File.InitialDirectory = viewModel.ImageFilePath;
                save_File.FileName = pngFilePath;
                if (save_File.ShowDialog() == true)
                {
                    // SaveFileDialog.FileName is a full path, and Path.Combine returns its second
                    // argument when that argument is rooted, so the user's chosen location wins
                    // over ImageFilePath.
                    pngFilePath = Path.Combine(viewModel.ImageFilePath, save_File.FileName);

                    // The JPEG copy goes beside the PNG with the same base name, so D:\out\a.png
                    // becomes D:\out\a.jpg.
                    string jpgFilePath = Path.GetDirectoryName(pngFilePath) + @"\" + Path.GetFileNameWithoutExtension(pngFilePath) + @".jpg";

                    // Any exception from either save is caught and discarded. If the PNG write
                    // fails, the JPEG is not attempted.
                    try
                    {

                        SaveImage(window, pngFilePath);
                        SaveImage(window, jpgFilePath);
                    }
                    catch
                    {

                    }

                }
            }
        }

        /// <summary>
        /// Renders the whole window at 96 DPI into a bitmap of its actual size and writes it with a
        /// PNG encoder for a .png file name and a JPEG encoder otherwise.
        /// </summary>
        private static void SaveImage(Window window, string filePath)
        {

            // FileMode.Create replaces an existing file of the same name.
            FileStream stream = new FileStream(filePath, FileMode.Create);
            // Width and height are truncated to whole pixels, so an ActualWidth of 1280.6 gives
            // 1280.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)window.ActualWidth,
                (int)window.ActualHeight, 96d, 96d, PixelFormats.Pbgra32);
            bitmap.Render(window);

            BitmapEncoder encoder = string.Equals(Path.GetExtension(filePath), ".png", StringComparison.OrdinalIgnoreCase)
                ? (BitmapEncoder)new PngBitmapEncoder() : new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);

            stream.Close();
            stream.Dispose();
        }

    }
}
