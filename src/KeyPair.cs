namespace rental
{
    /// <summary>
    /// A list item that keeps an id with the caption shown for it. Combo boxes display ToString,
    /// so the caption is what the user sees.
    /// </summary>
    public class KeyPair
    {
        public long AutoID = -1;
        public string Caption = "";

        public override string ToString()
        {
            return Caption;
        }
    }
}
