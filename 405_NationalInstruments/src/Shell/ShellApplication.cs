using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059's ShellApplication is the older one): the desktop
    // application of the shell, as far as the search plug-ins (334) read it, and the host set-up the command-line
    // host (245) calls. Its start is the host program's.

    /// <summary>The application that hosts the shell.</summary>
    public abstract class ShellApplication : Application
    {
        /// <summary>Gets the name of the culture the user interface is shown in (e.g. "en-US").</summary>
        public virtual string UILanguage => CultureInfo.CurrentUICulture.Name;

        /// <summary>Sets up a composition host for the application: its feature set becomes the host's shared export.</summary>
        public static void SetupHost(ICompositionHost host, IApplicationFeatureSet featureSet)
        {
            var batch = new CompositionBatch();
            batch.AddExportedValue(featureSet);
            host.Compose(batch);
        }
    }
}
