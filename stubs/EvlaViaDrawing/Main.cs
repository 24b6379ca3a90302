// Stand-in for the maker's EvlaViaDrawing library: its licence call, which refuses every key.
namespace EvlaViaDrawing
{
    public static class Main
    {
        /// <summary>
        /// The licence of the library: no key is valid here.
        /// </summary>
        public static bool Update(string pKey)
        {
            return false;
        }
    }
}
