/*
 * Imports GAEB files that are dropped on the window or picked in a file dialog, and both paths
 * lead to Import. During a drag, the view model's ValidateFiles sets the drop effect and its
 * reason is shown in ErrorText. Import validates again and then passes the files to HandleImport
 * one at a time, sorted by the last two characters of their extension.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// GAEB import window: files are dropped on it or picked with a file dialog.
    /// </summary>
    public partial class SideView : Window
    {
        private readonly SideViewViewModel _viewModel;

        public SideView(SideViewViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            DataContext = viewModel;
        }

        /// <summary>
        /// This returns null when the drag carries no file list, and Import treats null as nothing
        /// to do.
        /// </summary>
        private static string[] DroppedFiles(DragEventArgs e)
            => e.Data.GetDataPresent(DataFormats.FileDrop) ? e.Data.GetData(DataFormats.FileDrop) as string[] : null;

        private void Window_DragOver(object sender, DragEventArgs e)
        {
            var (valid, reason) = _viewModel.ValidateFiles(DroppedFiles(e));
            e.Effects = valid ? DragDropEffects.Copy : DragDropEffects.None;
            ErrorText.Text = valid ? string.Empty : reason;
            e.Handled = true;
        }

        private void Window_DragLeave(object sender, DragEventArgs e)
        {
            // This clears the hover message so it does not remain after the drag leaves the
            // window.
            ErrorText.Text = string.Empty;
        }

        private void Window_Drop(object sender, DragEventArgs e)
        {
            e.Handled = true;
            Import(DroppedFiles(e));
        }

        private void DropZone_Click(object sender, MouseButtonEventArgs e)
        {
            string filter = _viewModel.DialogFilter;
            if (string.IsNullOrEmpty(filter))
            {
                return;
            }

            var dialog = new OpenFileDialog
            {
                Filter = filter,
                Multiselect = true,
                Title = FormTexts.ImportWindow_Title
            };

            // ShowDialog returns a nullable bool, and only an explicit true counts as confirmed.
            if (dialog.ShowDialog(this) == true)
            {
                Import(dialog.FileNames);
            }
        }

        /// <summary>
        /// This is the sort key for Import: ".D83" gives "83". An extension shorter than two
        /// characters is returned unchanged, and a file without an extension gives an empty string.
        /// </summary>
        private static string LastTwoCharsOfExtension(string file)
        {
            string ext = Path.GetExtension(file);
            return ext.Length >= 2 ? ext[^2..] : ext;
        }

        private void Import(string[] files)
        {
            if (files == null || files.Length == 0)
            {
                return;
            }

            var (valid, reason) = _viewModel.ValidateFiles(files);
            if (!valid)
            {
                // If the view model gives no reason, a message for the first file is shown
                // instead.
                ErrorText.Text = string.IsNullOrEmpty(reason) ? _viewModel.DropErrorText(files[0]) : reason;
                return;
            }

            ErrorText.Text = string.Empty;

            // 83 before 84: the D84 import then merges its prices into the D83 positions.
            foreach (string file in files.OrderBy(LastTwoCharsOfExtension, StringComparer.OrdinalIgnoreCase))
            {
                // OrderBy is stable, so files with the same key keep the order in which they were
                // dropped or selected.
                _viewModel.HandleImport(file);
            }
        }
    }
}
