namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// Provides the UI for a customized user login experience (LoginOptions.CustomContentProvider).
    /// </summary>
    public interface ILoginDialogContentProvider
    {
    }
}
