// Stand-in for the Windows API Code Pack's CommonOpenFileDialog, which no package registry here serves: only the members ObsaTra calls.
// Folders are picked with Windows Forms' FolderBrowserDialog, files with its OpenFileDialog.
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

        /// <summary>True to pick a folder rather than a file.</summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>The chosen folder (or file) after <see cref="ShowDialog"/> returned Ok.</summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { ShowNewFolderButton = true })
                {
                    if (!string.IsNullOrEmpty(InitialDirectory))
                    {
                        dialog.SelectedPath = InitialDirectory;
                    }
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    FileName = dialog.SelectedPath;
                    return CommonFileDialogResult.Ok;
                }
            }

            using (var dialog = new OpenFileDialog { InitialDirectory = InitialDirectory ?? string.Empty })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                FileName = dialog.FileName;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
