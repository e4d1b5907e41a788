namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// The signed-in user's cached basic information: the name to show, the e-mail address and the company.
    /// </summary>
    public class UserInfo
    {
        public UserInfo(string userName, string email, string companyName)
        {
            UserName = userName;
            Email = email;
            CompanyName = companyName;
        }

        public string UserName { get; }

        public string Email { get; }

        public string CompanyName { get; }
    }
}
