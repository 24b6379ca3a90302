// Stand-in for the maker's EvlaViaCore.Main: the library's licence call refuses every key.
namespace EvlaViaCore
{
    public static class Main
    {
        public static bool Update(string pKey)
        {
            return false;
        }
    }
}
