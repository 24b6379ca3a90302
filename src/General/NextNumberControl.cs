/*
 * Wraps a caption label, a prefix label and a number input so that callers can read and set all
 * three as strings. Number uses the "f0" format, so it carries no decimals.
 */
using System.Data;
using System.Windows.Forms;

namespace rental.General
{
	public partial class NextNumberControl : UserControl
	{
		public NextNumberControl()
		{
			InitializeComponent();
		}

		public string Caption
		{
			get
			{
				return this.aCaption.Text;
			}
			set
			{
				this.aCaption.Text = value;
			}
		}
		public string Prefix
		{
			get
			{
				return this.aPrefix.Text;
			}
			set
			{
				this.aPrefix.Text = value;
			}
		}
		public string Number
		{
			get
			{
				return this.aNumber.GetValue().ToString("f0");
			}
			set
			{
				this.aNumber.SetValue(value, "f0");
				this.aNumber.TextAlign = HorizontalAlignment.Left;
			}
		}

	}
}
