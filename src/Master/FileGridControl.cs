/*
 * Lets a user attach files to a record. A grid lists each file's name and size in kilobytes, and
 * the file bytes stay in the same DataTable row under blob_data. LoadFlatFile binds the grid to a
 * DataView over the table Common loads for a key. AddFile, DeleteFile, OpenFile and SaveFile then
 * work on that table in memory, and AddFile needs that binding first or it reports an error.
 * Removed rows that already had a stored id are kept in DeleteList, and SaveFlatFile passes that
 * list and the edited table back to Common under the same key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using EvlaViaCore.General;
using static EvlaViaCore.General.Message;
using EvlaViaCore.Database;

namespace rental.Master
{
    public partial class FileGridControl : UserControl
    {
        /// <summary>
        /// Ids of removed rows that came from storage (an _auto_id above zero). Rows added in this
        /// session have no id and are simply dropped from the table. Each id is added at most once,
        /// and InitFileControl empties the list.
        /// </summary>
        public List<long> DeleteList = new List<long>();

        /// <summary>
        /// Dialog filter written as description|pattern pairs, used by both the open and the save
        /// dialog.
        /// </summary>
        public string Filter = "PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*";
        /// <summary>
        /// Upper limit in bytes for one added file: 5242880 / 1048576 = 5, so the warning shown by
        /// AddFile reads 5MB.
        /// </summary>
        public int MaxSize = 5242880;

        public FileGridControl()
        {
            InitializeComponent();
            InitFileControl();
        }

        public void InitFileControl()
        {
            Common.InitGridControl(aFileGrid, Common.GetFont(14, FontStyle.Regular), false);
            // The name column takes most of the width. The size column has a fixed width and shows
            // one decimal, so a stored 1.5 appears as 1.5.
            Common.AddNewColumn(aFileGridView, "檔案", "blob_name", 1000);
            Common.AddNewColumn(aFileGridView, "大小 (KB)", "blob_size", 200, FormatType.Numeric, "n1", HorzAlignment.Far, true).OptionsColumn.FixedWidth = true;
            DeleteList.Clear();
        }

        public void SaveFlatFile(string _Key)
        {
            DataView dv = aFileGrid.DataSource as DataView;
            // With no bound DataView nothing is sent, not even the pending removals.
            if (dv != null)
            {
                // Removals are sent before the table, both under the key the caller passes, which
                // should be the one the files were loaded with.
                Common.DeleteBlobList(_Key, DeleteList);

                Common.SaveBlobDataTable(_Key, dv.Table);
            }
        }

        public void LoadFlatFile(string _Key)
        {
            // When no table comes back, the grid keeps whatever source it already had.
            DataTable dt = Common.LoadBlobDataTable(_Key);
            if (dt != null)
            {
                aFileGrid.DataSource = new DataView(dt);
            }
        }

        private void aFileAdd_Click(object sender, EventArgs e)
        {
            AddFile();
        }

        private void aFileDelete_Click(object sender, EventArgs e)
        {
            DeleteFile();
        }

        private void aFileOpen_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void aFileSave_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        private void aFileGridView_DoubleClick(object sender, EventArgs e)
        {
            OpenFile();
        }

        public void DeleteFile()
        {
            DataRow dr = aFileGridView.GetFocusedDataRow();
            if (dr != null)
            {
                if (Common.ShowMessage("是否確定刪除？", MessageType.OKCancel) == DialogResult.OK)
                {
                    // -1 is passed as the fallback, so a row without an id fails the > 0 test and
                    // is only removed locally.
                    long _auto_id = Convert.ToInt64(memdb.main.GetValue(dr, "_auto_id", -1));
                    if (_auto_id > 0)
                    {
                        if (!DeleteList.Contains(_auto_id))
                            DeleteList.Add(_auto_id);
                    }
                    // Removing the row from the bound table also removes it from the grid, even
                    // when it was never stored.
                    dr.Table.Rows.Remove(dr);
                }
            }
        }

        public void SaveFile()
        {
            DataRow dr = aFileGridView.GetFocusedDataRow();
            if (dr != null)
            {
                string _blob_name = "";
                byte[] blob_data = null;

                _blob_name = memdb.main.GetValue(dr, "blob_name", "").ToString();
                // A DBNull or non-byte[] value leaves blob_data null, which stops the export below
                // with a message.
                if (!dr.IsNull("blob_data")) blob_data = dr["blob_data"] as byte[];
                if (blob_data == null)
                {
                    Common.ShowMessage("沒有檔案！", MessageType.Stop);
                    return;
                }

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = Filter;
                sfd.FileName = _blob_name;
                sfd.OverwritePrompt = true;
                sfd.CheckPathExists = true;

                // The file is written only on OK, and the stored name is offered as the default
                // file name.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string filepath = sfd.FileName;
                    try
                    {
                        if (System.IO.File.Exists(filepath))
                        {
                            System.IO.File.Delete(filepath);
                        }
                        System.IO.File.WriteAllBytes(filepath, blob_data);
                        if (Common.ShowMessage(string.Format("檔案已儲存 [{0}]，是否開啟？", filepath), MessageType.OKCancel) == DialogResult.OK)
                        {
                            System.Diagnostics.Process process = Common.OpenFile(filepath);
                            if (process != null)
                            {
                                // When Common.OpenFile returns a process, WaitForExit blocks this
                                // control until that process ends.
                                process.WaitForExit();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.ShowMessage("發生錯誤！" + ex.Message, MessageType.Stop);
                    }
                }
            }
        }

        public void OpenFile()
        {
            DataRow dr = aFileGridView.GetFocusedDataRow();
            if (dr != null)
            {
                string _blob_name = "";
                byte[] blob_data = null;

                _blob_name = memdb.main.GetValue(dr, "blob_name", "").ToString();
                if (!dr.IsNull("blob_data")) blob_data = dr["blob_data"] as byte[];

                // GetTempFileName creates an empty temp file, and only its directory is used. The
                // bytes are written there under the stored name, so the opening program sees the
                // file's own name and extension.
                string tmpFile = System.IO.Path.GetTempFileName();
                System.IO.FileInfo fiTmpFile = new System.IO.FileInfo(tmpFile);
                string filepath = System.IO.Path.Combine(fiTmpFile.DirectoryName, _blob_name);
                try
                {
                    // An earlier copy with the same name in the temp directory is removed before
                    // writing.
                    if (System.IO.File.Exists(filepath))
                    {
                        System.IO.File.Delete(filepath);
                    }
                    System.IO.File.WriteAllBytes(filepath, blob_data);
                    System.Diagnostics.Process process = Common.OpenFile(filepath);
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤！" + ex.Message, MessageType.Stop);
                }
            }
        }

        public void AddFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Filter;
            ofd.ShowReadOnly = false;
            // Several files can be chosen at once, and each one becomes its own row.
            ofd.Multiselect = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                // Each selected file is handled alone. A file that is too large is reported and
                // skipped, while an error ends the loop and keeps the files added before it in the
                // table.
                foreach (string filepath in ofd.FileNames)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(filepath);
                    if (fi.Length > MaxSize)
                    {
                        // The format takes the path from the second argument and the limit in MB
                        // from the first.
                        Common.ShowMessage(string.Format("檔案 {1} 不可大過 {0:n0}MB！", MaxSize / 1048576f, filepath), MessageType.Stop);
                        continue;
                    }
                    try
                    {
                        DataView dv = aFileGrid.DataSource as DataView;
                        if (dv != null)
                        {
                            var dr = dv.Table.NewRow();
                            dr["blob_name"] = fi.Name;
                            dr["blob_data"] = System.IO.File.ReadAllBytes(filepath);
                            // Size in KB as a float, e.g. 2048 bytes gives 2.0. The new row has no
                            // _auto_id, so deleting it later records nothing in DeleteList.
                            dr["blob_size"] = fi.Length / 1024f;
                            dv.Table.Rows.Add(dr);
                        }
                        else
                        {
                            // Thrown when LoadFlatFile has not bound a table, so the catch below
                            // shows the message and stops adding.
                            throw new Exception("DataView not found!");
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.ShowMessage("發生錯誤！" + ex.Message, MessageType.Stop);
                        break;
                    }
                }
                // Reached after the loop ends, whether it finished, skipped files or broke on an
                // error.
                this.Cursor = Cursors.Default;
            }
        }
    }
}
