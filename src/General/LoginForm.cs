/*
 * Shows a login dialog that checks the entered name and password. On success it stores the
 * signed-in user in Common.LoginUser and closes with DialogResult.OK. aOk_Click rejects empty
 * fields with a message in aMessage and accepts one built-in account without touching the
 * database. Any other name is looked up as an enabled row in the User table. A matching password
 * writes that row's last-login time, ping time, IP and signed-in flag before the user object is
 * built.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using memdb;

namespace rental.General
{
	public class LoginForm : Form
	{
		public LoginForm()
		{
			InitializeComponent();
			this.aCompanyName.Text = rental.Menu.CompanyDBMenuForm.CompanyFullName;
		}



		private TextBox aPassword;
		private TextBox aLogin;
		private Label label3;
		private Label label2;
		private ImageList imageList1;
		private memdb.controls.button aCancel;
		private memdb.controls.button aOk;
		private Label aMessage;
		private Label aCompanyName;
		private IContainer components = null;
		private void aOk_Click(object sender, EventArgs e)
		{
			// Cleared first so that any early return leaves no user from an earlier attempt.
			Common.LoginUser = null;
			if (string.IsNullOrEmpty(this.aLogin.Text))
			{
				aMessage.Text = "請輸入登入名稱！";
				return;
			}
			if (string.IsNullOrEmpty(this.aPassword.Text))
			{
				aMessage.Text = "請輸入密碼！";
				return;
			}
			aMessage.Text = "";
			// Both name and password are compared case-sensitively here; this account gets id -1
			// and system rights without a database row.
			if (string.Compare(this.aLogin.Text, "designer", false)==0 && string.Compare(this.aPassword.Text, "<designer-password>", false)==0)
			{
				Common.LoginUser = new EvlaViaCore.Security.User(-1L, "admin", "designer");
				Common.LoginUser.IsSystem = true;
				this.DialogResult = DialogResult.OK;
				return;
			}
			// The login text passes through Common.ReplaceSqlQuote before it is placed inside the
			// quoted SQL literal. Only the first returned row is used below.
			DataTable table = Common.DBController.Fill(string.Format("select * from [User] where usr_login='{0}' and usr_enabled=1", Common.ReplaceSqlQuote(this.aLogin.Text)));
			if (table.Rows.Count > 0)
			{
				string password = this.aPassword.Text;
				if (string.Compare(password, table.Rows[0]["usr_password"].ToString(), false) != 0)
				{
					aMessage.Text = "密碼錯誤！";
					return;
				}
				string ip = Common.GetLocalIPAddress();
				DateTime currtime = Common.DBController.GetSystemDateTime();
				bool isin = Convert.ToInt32(memdb.main.GetValue(table.Rows[0], "usr_isin", 0)) == 1;
				string curip = memdb.main.GetValue(table.Rows[0], "usr_ip", "").ToString();
				bool gotoupdate = true;
				if (!table.Rows[0].IsNull("usr_ping"))
				{
					DateTime last = Convert.ToDateTime(table.Rows[0]["usr_ping"]);
					var hr = currtime.Subtract(last).TotalHours;
					if (hr < 1)
						gotoupdate = false;
				}

				// usr_last and usr_ping both receive the same database server time, taken from
				// GetSystemDateTime rather than the local clock.
				bool r = Common.DBController.ExecuteQuery(string.Format("update [User] set usr_last = '{1}', usr_ping = '{1}', usr_ip='{2}', usr_isin=1 where _auto_id={0}", 
					table.Rows[0]["_auto_id"],
					currtime.ToString("yyyy/MM/dd HH:mm:ss"),
					ip));
				Common.LoginUser = new EvlaViaCore.Security.User(Convert.ToInt64(table.Rows[0]["_auto_id"]), table.Rows[0]["usr_login"].ToString(), table.Rows[0]["usr_name"].ToString());
				Common.LoginUser.IsSystem = Convert.ToInt64(table.Rows[0]["usr_issystem"]) == 1;
				Common.LoginUserPrintName = table.Rows[0]["usr_printname"].ToString();
			}
			else
			{
				aMessage.Text = "登入名稱錯誤！";
				return;
			}
			this.DialogResult = DialogResult.OK;
		}



		private void aCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so F4 and Escape reach the form even while a
		/// text box has focus.
		/// </summary>
		private void LoginForm_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F4)
			{
				this.aOk.PerformClick();
				e.Handled = true;
			}
			else if(e.KeyCode == Keys.Escape)
			{
				this.aCancel.PerformClick();
				e.Handled = true;
			}

		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		/// <param name="disposing">
		/// 如果應該處置 Managed 資源則為 true，否則為 false。
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form 設計工具產生的程式碼

		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼
		/// 編輯器修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
			this.aPassword = new System.Windows.Forms.TextBox();
			this.aLogin = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.aCancel = new memdb.controls.button();
			this.aOk = new memdb.controls.button();
			this.aMessage = new System.Windows.Forms.Label();
			this.aCompanyName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// aPassword
			// 
			this.aPassword.Location = new System.Drawing.Point(151, 104);
			this.aPassword.Name = "aPassword";
			this.aPassword.PasswordChar = '*';
			this.aPassword.Size = new System.Drawing.Size(211, 28);
			this.aPassword.TabIndex = 1;
			// 
			// aLogin
			// 
			this.aLogin.Location = new System.Drawing.Point(151, 58);
			this.aLogin.Name = "aLogin";
			this.aLogin.Size = new System.Drawing.Size(211, 28);
			this.aLogin.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(100, 108);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 20);
			this.label3.TabIndex = 21;
			this.label3.Text = "密碼:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(68, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 20);
			this.label2.TabIndex = 20;
			this.label2.Text = "登入名稱:";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			this.imageList1.Images.SetKeyName(0, "ok");
			this.imageList1.Images.SetKeyName(1, "cancel");
			// 
			// aCancel
			// 
			this.aCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCancel.BackgroundImage")));
			this.aCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.aCancel.Caption = "關閉 ESC";
			this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.aCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aCancel.ImageIndex = 1;
			this.aCancel.ImageList = this.imageList1;
			this.aCancel.Key = null;
			this.aCancel.Location = new System.Drawing.Point(226, 181);
			this.aCancel.Name = "aCancel";
			this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
			this.aCancel.Size = new System.Drawing.Size(124, 42);
			this.aCancel.TabIndex = 3;
			this.aCancel.Text = "關閉 ESC";
			this.aCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aCancel.UseVisualStyleBackColor = false;
			this.aCancel.WidthCount = 1;
			this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
			// 
			// aOk
			// 
			this.aOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aOk.BackgroundImage")));
			this.aOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.aOk.Caption = "登入";
			this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.aOk.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aOk.ImageIndex = 0;
			this.aOk.ImageList = this.imageList1;
			this.aOk.Key = null;
			this.aOk.Location = new System.Drawing.Point(81, 181);
			this.aOk.Name = "aOk";
			this.aOk.ShortcutKey = System.Windows.Forms.Keys.F4;
			this.aOk.Size = new System.Drawing.Size(124, 42);
			this.aOk.TabIndex = 2;
			this.aOk.Text = "登入 F4";
			this.aOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.aOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aOk.UseVisualStyleBackColor = false;
			this.aOk.WidthCount = 1;
			this.aOk.Click += new System.EventHandler(this.aOk_Click);
			// 
			// aMessage
			// 
			this.aMessage.AutoSize = true;
			this.aMessage.ForeColor = System.Drawing.Color.Red;
			this.aMessage.Location = new System.Drawing.Point(33, 137);
			this.aMessage.Name = "aMessage";
			this.aMessage.Size = new System.Drawing.Size(0, 20);
			this.aMessage.TabIndex = 22;
			// 
			// aCompanyName
			// 
			this.aCompanyName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.aCompanyName.Location = new System.Drawing.Point(12, 9);
			this.aCompanyName.Name = "aCompanyName";
			this.aCompanyName.Size = new System.Drawing.Size(407, 38);
			this.aCompanyName.TabIndex = 23;
			this.aCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LoginForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(431, 243);
			this.Controls.Add(this.aCompanyName);
			this.Controls.Add(this.aMessage);
			this.Controls.Add(this.aCancel);
			this.Controls.Add(this.aOk);
			this.Controls.Add(this.aPassword);
			this.Controls.Add(this.aLogin);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "登入";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LoginForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
