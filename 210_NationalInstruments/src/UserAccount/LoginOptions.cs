/*
 * Holds the login dialog settings: the locale starts as the current UI culture name, and the
 * taskbar entry, user info and custom content start off.
 */
using System.Globalization;

namespace NationalInstruments.UserAccount
{
    public class LoginOptions
    {
        public LoginOptions()
        {
            // Name gives a culture tag such as "en-US". It is read once, when the options are
            // created.
            Locale = CultureInfo.CurrentUICulture.Name;
            ShowInTaskbar = false;
            ShowUserInfo = false;
            CustomContentProvider = null;            
        }

        public string Locale { get; set; }
        public bool ShowInTaskbar { get; set; }
        public ILoginDialogContentProvider CustomContentProvider { get; set; }
        public bool ShowUserInfo { get; set; }
    }

}
