/*
 * Small window that shows the configured database and runs an import from the single database.
 * LoadInfo enables the start button only when the configured type string equals the name of
 * DatabaseType.Single. The start button asks for confirmation first; StartConvert then creates a
 * fresh Converter, routes its events to the status label and the log box, and runs the import
 * synchronously on the UI thread.
 */
using System;
using System.Windows.Forms;
using EvlaViaCore.Database;
using VistaDB.Provider;
using System.Data.Common;

namespace rental.Master.DB
{
    public class ConverterForm : Form
    {
        private Button aStart;
        private Button aClose;
        private Label aMessage;
        private TextBox aLog;
        private System.ComponentModel.IContainer components = null;

        public ConverterForm()
        {
            InitializeComponent();
            LoadInfo();
        }

        public void LoadInfo() {
            var _DatabaseInfo = Common.GetDatabaseInfo();
            // The comparison is case-sensitive against the enum name, so a stored type that
            // differs only in case leaves the button disabled.
            aStart.Enabled = string.Compare(_DatabaseInfo.Type, DatabaseType.Single.ToString(), StringComparison.CurrentCulture) == 0;
            aMessage.Text = string.Format("Server: {0}\r\nDatabase: {1}\r\nType: {2}",_DatabaseInfo.Server, _DatabaseInfo.Database, _DatabaseInfo.Type);
        }

        private void aStart_Click(object sender, EventArgs e)
        {
            if (Common.ShowMessage("All data in MSSQL will be removed. Are you sure to import data from single database to MSSQL?", EvlaViaCore.General.Message.MessageType.OKCancel) == DialogResult.OK)
            {
                StartConvert();
            }
        }

        /// <summary>
        /// A new Converter per run means handlers never pile up across runs. Because
        /// ImportDataTable blocks the UI thread, the handlers call Refresh to repaint the label and
        /// the log between rows.
        /// </summary>
        public void StartConvert() {
            Converter _Converter = new Converter();          
            AddLog("Started");
            _Converter.TableUpdate += new EventHandler<Converter.TableUpdateArgs>((sender, e) => {
                aMessage.Text = string.Format("Converting...{0} ({1}/{2})", e.TableName,e.CurrentIndex,e.TotalCount);
                aMessage.Refresh();
            });
            _Converter.TableFinished += new EventHandler<Converter.TableUpdateArgs>((sender, e) => {
                AddLog(string.Format("Finished - {0} ({1})",e.TableName, e.TotalCount));
            });       
            _Converter.UpdateFinished += new EventHandler((sender, e) => {
                AddLog("Finished");
            });
            _Converter.UpdateError += new EventHandler<Converter.ErrorArgs>((sender, e) => {
                AddLog(string.Format("Error - {0} ({1}) - {2}", e.TableName, e.CurrentIndex, e.ErrorMessage));
            });
            _Converter.ImportDataTable();
        }

        private void aClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        public void AddLog(string pMessage) {
            // Each entry is prefixed with the local time as HH:mm:ss and ends with CRLF.
            aLog.AppendText(string.Format("[{0}] - {1}", DateTime.Now.ToString("HH:mm:ss"),pMessage + "\r\n"));
            aLog.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.aStart = new System.Windows.Forms.Button();
            this.aClose = new System.Windows.Forms.Button();
            this.aMessage = new System.Windows.Forms.Label();
            this.aLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // aStart
            // 
            this.aStart.Location = new System.Drawing.Point(589, 13);
            this.aStart.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aStart.Name = "aStart";
            this.aStart.Size = new System.Drawing.Size(167, 34);
            this.aStart.TabIndex = 0;
            this.aStart.Text = "Start Convert";
            this.aStart.UseVisualStyleBackColor = true;
            this.aStart.Click += new System.EventHandler(this.aStart_Click);
            // 
            // aClose
            // 
            this.aClose.Location = new System.Drawing.Point(766, 13);
            this.aClose.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aClose.Name = "aClose";
            this.aClose.Size = new System.Drawing.Size(105, 34);
            this.aClose.TabIndex = 0;
            this.aClose.Text = "Close";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new System.EventHandler(this.aClose_Click);
            // 
            // aMessage
            // 
            this.aMessage.Location = new System.Drawing.Point(20, 13);
            this.aMessage.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.aMessage.Name = "aMessage";
            this.aMessage.Size = new System.Drawing.Size(559, 72);
            this.aMessage.TabIndex = 1;
            this.aMessage.Text = "-";
            // 
            // aLog
            // 
            this.aLog.Location = new System.Drawing.Point(20, 89);
            this.aLog.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aLog.Multiline = true;
            this.aLog.Name = "aLog";
            this.aLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aLog.Size = new System.Drawing.Size(851, 363);
            this.aLog.TabIndex = 2;
            this.aLog.WordWrap = false;
            // 
            // ConverterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 464);
            this.Controls.Add(this.aLog);
            this.Controls.Add(this.aMessage);
            this.Controls.Add(this.aClose);
            this.Controls.Add(this.aStart);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConverterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Converter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
