/*
 * A designer-only user control: at 1020 by 58 pixels, it sets its font, margins and scaling, with
 * no fields, events or search logic of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace rental.Report
{
    public class FlatExpenseSearch : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public FlatExpenseSearch()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FlatExpenseSearch";
            this.Size = new System.Drawing.Size(1020, 58);
            this.ResumeLayout(false);
        }
    }
}
