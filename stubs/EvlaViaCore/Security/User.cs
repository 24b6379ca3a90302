// Stand-in for the maker's EvlaViaCore.Security.User: the logged-in user as the program builds it.
namespace EvlaViaCore.Security
{
    public class User
    {
        public long ID;
        public string Login;
        public string Name;
        public bool IsSystem;

        public User(long pID, string pLogin, string pName)
        {
            ID = pID;
            Login = pLogin;
            Name = pName;
        }
    }
}
