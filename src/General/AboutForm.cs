using System;
using System.Drawing;
using System.Windows.Forms;
using EvlaVia;

namespace rental.General
{
    /// <summary>
    /// The about and registration dialog: the product, its version, the company, this machine's
    /// key and a serial box. A serial is saved only when lic.SaveSerial accepts it.
    /// </summary>
    public class AboutForm : Form
    {
        private readonly TextBox aCompany = new TextBox();
        private readonly NumericUpDown aUserCount = new NumericUpDown();
        private readonly TextBox aSerial = new TextBox();
        private readonly Label aMessage = new Label();

        public AboutForm()
        {
            lic _Licence = lic.Licence ?? new lic(false);
            Text = "關於我們";
            Font = Common.GetFont(11F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(520, 330);

            var _Layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(12) };
            _Layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            _Layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // The layout has two columns and fills row by row, so each call must add exactly a
            // caption and a control to keep the pairs aligned.
            Action<string, Control> _AddRow = (_Caption, _Control) =>
            {
                _Control.Dock = DockStyle.Fill;
                _Layout.Controls.Add(new Label { Text = _Caption, AutoSize = true, Anchor = AnchorStyles.Left });
                _Layout.Controls.Add(_Control);
            };
            _AddRow("產品", new Label { Text = _Licence.AppName, AutoSize = true });
            _AddRow("版本", new Label { Text = Common.GetVersion() + Common.GetServerType(), AutoSize = true });
            _AddRow("機器碼", new TextBox { Text = _Licence.HD, ReadOnly = true });
            aCompany.Text = _Licence.Company;
            _AddRow("公司", aCompany);
            aUserCount.Minimum = 1;
            // Minimum and Maximum are set before Value, because the default range stops at 100 and
            // a larger user count would be refused.
            aUserCount.Maximum = 999;
            // Kept at 1 or more, since a Value below Minimum throws.
            aUserCount.Value = Math.Max(1, _Licence.UserCount);
            _AddRow("用戶數目", aUserCount);
            aSerial.Text = _Licence.SerialNo;
            _AddRow("序號", aSerial);
            aMessage.ForeColor = Color.Red;
            aMessage.AutoSize = true;
            // The empty caption keeps the message in the second column.
            _AddRow("", aMessage);

            var _Register = new Button { Text = "註冊", AutoSize = true };
            _Register.Click += (sender, e) =>
            {
                if (_Licence.SaveSerial(aSerial.Text.Trim(), aCompany.Text.Trim(), (int)aUserCount.Value))
                {
                    Common.ShowMessage("註冊成功！", EvlaViaCore.General.Message.MessageType.Information);
                    // Setting DialogResult closes the modal dialog; on failure the dialog stays
                    // open with the message shown.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    aMessage.Text = "序號錯誤！";
                }
            };
            var _Close = new Button { Text = "關閉", AutoSize = true, DialogResult = DialogResult.Cancel };
            var _Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 44 };
            // The strip flows right to left, so the button added first, 關閉, sits rightmost.
            _Buttons.Controls.Add(_Close);
            _Buttons.Controls.Add(_Register);
            CancelButton = _Close;

            Controls.Add(_Layout);
            // Docking is laid out from the control added last, so the button strip takes the
            // bottom first and the layout fills only what is left.
            Controls.Add(_Buttons);
        }
    }
}
