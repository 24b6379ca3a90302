// Stand-in for DevExpress.XtraSplashScreen: a small wait window shown while a long task runs.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        private static Form _WaitForm;

        public static void ShowDefaultWaitForm(string pCaption, string pDescription)
        {
            CloseDefaultWaitForm();
            _WaitForm = new Form
            {
                Text = pCaption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                ControlBox = false,
                TopMost = true,
                ShowInTaskbar = false,
                ClientSize = new Size(320, 80)
            };
            _WaitForm.Controls.Add(new Label { Text = pDescription, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            // The form shows on the calling thread here, while DevExpress runs its wait form on a
            // thread of its own.
            _WaitForm.Show();
            _WaitForm.Refresh();
        }

        public static void CloseDefaultWaitForm()
        {
            if (_WaitForm == null) return;
            _WaitForm.Close();
            _WaitForm.Dispose();
            _WaitForm = null;
        }
    }
}
