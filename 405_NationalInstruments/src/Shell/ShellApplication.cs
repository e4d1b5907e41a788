using System.Globalization;
using System.Windows;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059's ShellApplication is the older one): the desktop
    // application of the shell, as far as the search plug-ins (334) read it. Its start is the host program's.

    /// <summary>The application that hosts the shell.</summary>
    public abstract class ShellApplication : Application
    {
        /// <summary>Gets the name of the culture the user interface is shown in (e.g. "en-US").</summary>
        public virtual string UILanguage => CultureInfo.CurrentUICulture.Name;
    }
}
