namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// The steps of the sign-in window: what the model is asked to do, what the embedded page answered,
    /// and the views the model asks the window to show.
    /// </summary>
    public enum LoginWindowState
    {
        ReadyForLogin,
        ReadyForLogout,
        ReadyForUserInfo,
        ReadyForUse,
        UserClickLogout,
        Login,
        Logout,
        LoggedIn,
        LoggedOut,
        UserInfo,
        WaitingView,
        CloseView,
        InternetError,
        ServerSideError,
        InvalidClient,
        InvalidScope
    }
}
