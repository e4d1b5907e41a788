/*
 * Extends the base background task's host-ready handling for the conversion wizard. After the base
 * handling, it logs the wizard's UI settings, saves them and copies them into the host's shared
 * ConvertSettings. It then configures the shared password prompter from those settings. The
 * prompter is fetched as IPasswordPrompt and cast to InteractivePasswordPrompter, so the host must
 * export that concrete type or the cast throws.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.VI;

namespace NationalInstruments.Restricted.Conversion.Classic.ConversionWizard
{
    internal class ConversionWizardBackgroundTask : NationalInstruments.Conversion.Classic.ConversionWizard.ConversionBackgroundTask
    {
        public ConversionWizardBackgroundTask(IHostConfiguration hostConfiguration, DispatcherManager dispatcherManager)
            : base(hostConfiguration, dispatcherManager)
        {
        }

        internal override void OnHostReady(ICompositionHost host)
        {
            // The base handling runs first, so the settings below are read and copied only after
            // it has finished.
            base.OnHostReady(host);

            var uiInformation = ConversionInfo.UserInterfaceSettings;
            var convertSettings = host.GetSharedExportedValue<ConvertSettings>();

            ConversionUsageMessage.LogSettings("UISettings", uiInformation);

            //save the settings for next time.
            uiInformation.SaveSettings();

            //Copy the ui settings to the convert settings.
            uiInformation.CopyToConvertSettings(convertSettings);

            var passwordPrompt = (InteractivePasswordPrompter)host.GetSharedExportedValue<IPasswordPrompt>();

            // Prompting is off whenever AutoRun is set, even if PromptForPasswords is true:
            // PromptForPasswords true with AutoRun true gives false, and only true with false
            // gives true.
            passwordPrompt.PromptForPasswords = uiInformation.PromptForPasswords && !uiInformation.AutoRun;
            passwordPrompt.WindowParent = ConversionInfo.ConversionWindow;
            passwordPrompt.UserInterfaceSettings = uiInformation;
            passwordPrompt.AllowSkip = true;
        }
    }
}
