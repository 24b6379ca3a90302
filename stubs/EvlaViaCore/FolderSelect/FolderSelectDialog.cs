// Stand-in for the maker's EvlaViaCore.FolderSelect.FolderSelectDialog: picks a folder with the WinForms folder dialog.
using System.Windows.Forms;

namespace EvlaViaCore.FolderSelect
{
    public class FolderSelectDialog
    {
        public string Title { get; set; } = "";
        public string InitialDirectory { get; set; } = "";

        /// <summary>
        /// The folder picked.
        /// </summary>
        public string FileName { get; set; } = "";

        /// <summary>
        /// True when the user picked a folder.
        /// </summary>
        public bool ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = Title;
                dialog.SelectedPath = string.IsNullOrEmpty(FileName) ? InitialDirectory : FileName;
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
