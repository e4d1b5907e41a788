/*
 * Login states that AvatarViewModel.CurrentLogInStatus derives from the credentials.
 */
namespace NationalInstruments.UserAccount.ClientAdapter
{
    public enum LogInStatus
    {
        NotLogIn,
        LoggedIn,
        Processing
    }
}
