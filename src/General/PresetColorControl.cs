using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// A row of preset fore/back colour pairs. Clicking one raises ColorClicked with its two
    /// colours, so the owner can copy them into its own colour pickers.
    /// </summary>
    public partial class PresetColorControl : UserControl
    {
        public class ColorClickedArgs : EventArgs
        {
            /// <summary>
            /// Black on white unless the sender sets both colours.
            /// </summary>
            public Color ForeColor = Color.Black;
            public Color BackColor = Color.White;
        }

        public event EventHandler<ColorClickedArgs> ColorClicked;

        /// <summary>
        /// Fore colour first, back colour second.
        /// </summary>
        static readonly Color[,] _PresetList = new Color[,]
        {
            { Color.White, Color.RoyalBlue },
            { Color.White, Color.Red },
            { Color.White, Color.Green },
            { Color.Black, Color.Yellow },
            { Color.Black, Color.Orange },
            { Color.White, Color.Purple },
            { Color.Black, Color.LightGray },
            { Color.White, Color.Black },
        };

        public PresetColorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds one button per row of _PresetList, drawn in that row's colours. _Fore and _Back
        /// are declared inside the loop, so each click handler captures its own row's pair and not
        /// whatever the last row held.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            var _Panel = new FlowLayoutPanel();
            _Panel.Dock = DockStyle.Fill;
            _Panel.WrapContents = false;
            _Panel.Margin = new Padding(0);
            _Panel.Padding = new Padding(0);
            for (int i = 0; i < _PresetList.GetLength(0); i++)
            {
                Color _Fore = _PresetList[i, 0];
                Color _Back = _PresetList[i, 1];
                var _Button = new Button();
                _Button.Text = "A";
                _Button.Size = new Size(40, 36);
                _Button.Margin = new Padding(2);
                _Button.FlatStyle = FlatStyle.Flat;
                _Button.ForeColor = _Fore;
                _Button.BackColor = _Back;
                _Button.UseVisualStyleBackColor = false;
                _Button.Click += (sender, e) =>
                {
                    if (ColorClicked != null)
                        ColorClicked(this, new ColorClickedArgs() { ForeColor = _Fore, BackColor = _Back });
                };
                _Panel.Controls.Add(_Button);
            }
            this.Controls.Add(_Panel);
            this.Name = "PresetColorControl";
            this.Size = new Size(382, 42);
            this.ResumeLayout(false);
        }
    }
}
