/*
 * Three login states; Processing is reported while credentials validate.
 */
namespace NationalInstruments.UserAccount.ClientAdapter
{
    public enum LogInStatus
    {
        NotLogIn = 0,
        LoggedIn = 1,
        Processing = 2
    }
}
