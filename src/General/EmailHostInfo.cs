namespace rental.General
{
    /// <summary>
    /// The SMTP host a mail is sent through, as entered on the export form's settings page: the
    /// login is also the sender's address.
    /// </summary>
    public class EmailHostInfo
    {
        public string Server = "";
        public int Port = 25;
        public string Login = "";
        public string Password = "";
        public bool EnableSsl = true;
    }
}
