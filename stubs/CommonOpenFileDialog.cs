// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (Windows API Code Pack), which is not served
// here: the folder picker the program uses, handed on to WinForms' FolderBrowserDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None = 0, Ok = 1, Cancel = 2 }

    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }
        public bool AllowNonFileSystemItems { get; set; }
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public string FileName { get; private set; }

        /// <summary>
        /// IsFolderPicker is ignored and a folder is always picked here, whereas the library picks
        /// files unless IsFolderPicker is set.
        /// </summary>
        public CommonFileDialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Title;
                dialog.SelectedPath = string.IsNullOrEmpty(DefaultFileName) ? InitialDirectory
                    : System.IO.Path.Combine(InitialDirectory ?? "", DefaultFileName);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                FileName = dialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
