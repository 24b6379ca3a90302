// Stand-in for the maker's memdb.updateip: asks the maker's address service for the database
// server's address. That service is not reachable here, so it answers nothing.
namespace memdb
{
    public static class updateip
    {
        public static string GetInfo()
        {
            return "";
        }
    }
}
