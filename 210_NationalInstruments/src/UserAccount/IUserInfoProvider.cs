namespace NationalInstruments.UserAccount
{
    // Written new (declared in no part): the service of an application (its feature set) that knows the signed-in user,
    // which the feedback dialog and the package distributions query for the user's name and e-mail.

    /// <summary>Provides the information of the signed-in user.</summary>
    public interface IUserInfoProvider
    {
        /// <summary>Gets the information of the signed-in user, or null when nobody is signed in.</summary>
        UserInfo UserInfo { get; }
    }
}
