using System.Drawing;

namespace rental.Properties
{
    /// <summary>
    /// The pictures of the program's buttons, drawn as a sign on a small square.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each property read builds a new 16 by 16 bitmap with the sign centred on a transparent
        /// background, so two reads never return the same instance.
        /// </summary>
        private static Bitmap Draw(string pSign, Color pColor)
        {
            var image = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold))
            using (var brush = new SolidBrush(pColor))
            {
                g.Clear(Color.Transparent);
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(pSign, font, brush, new RectangleF(0, 0, 16, 16), format);
            }
            return image;
        }

        internal static Bitmap query { get { return Draw("?", Color.RoyalBlue); } }
        internal static Bitmap insert { get { return Draw("+", Color.ForestGreen); } }
        internal static Bitmap edit { get { return Draw("E", Color.DarkOrange); } }
        internal static Bitmap delete { get { return Draw("X", Color.Firebrick); } }
    }
}
