// Stand-in for the Windows API Code Pack's CommonOpenFileDialog, which no package registry here serves: only the members ObsaTra calls.
// Folders are picked with Windows Forms' FolderBrowserDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel,
    }

    public class CommonOpenFileDialog
    {
        /// <summary>Folder the dialog starts in.</summary>
        public string InitialDirectory { get; set; }

        /// <summary>ObsaTra picks folders only.</summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>The chosen folder after <see cref="ShowDialog"/> returned Ok.</summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = InitialDirectory ?? "" })
            {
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
