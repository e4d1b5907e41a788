/*
 * Defines three buttons that post a test banner of the info, warning or error category for the
 * system selected in the active document. Each button's handler builds a message naming that
 * system and hands it to SetAlert, which starts SetAlertCoreAsync without awaiting it. That method
 * looks up the document's FilteredAlertManager, waits, then removes and re-adds the alert under
 * one shared id, so a new banner replaces the one left by an earlier click for that system.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    internal static class FakeBannerCommands
    {
        /// <summary>
        /// Created once in the static constructor; each is a button with multiple selection
        /// disabled, and their weights rise from 0.90 to 0.92 so the three keep a fixed relative
        /// order.
        /// </summary>
        public static readonly ICommandEx AddInfoBanner, AddWarningBanner, AddErrorBanner;

        /// <summary>
        /// The weight constants are compile-time values, and _alertId is set by its field
        /// initializer before this body runs, so their later position in the class is harmless.
        /// </summary>
        static FakeBannerCommands()
        {
            AddInfoBanner = new ShellSelectionRelayCommand(OnAddInfoBanner)
            {
                LabelTitle = "Info Banner",
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(FakeBannerCommands), nameof(AddInfoBanner)),
                SmallImageSource = DocumentAlertIcons.Info,
                LargeImageSource = DocumentAlertIcons.Info,
                UIType = "button",
                MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
                Weight = AddInfoBannerWeight,
            };
            AddWarningBanner = new ShellSelectionRelayCommand(OnAddWarningBanner)
            {
                LabelTitle = "Warning Banner",
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(FakeBannerCommands), nameof(AddWarningBanner)),
                SmallImageSource = DocumentAlertIcons.Warning,
                LargeImageSource = DocumentAlertIcons.Warning,
                UIType = "button",
                MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
                Weight = AddWarningBannerWeight,
            };
            AddErrorBanner = new ShellSelectionRelayCommand(OnAddErrorBanner)
            {
                LabelTitle = "Error Banner",
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(FakeBannerCommands), nameof(AddErrorBanner)),
                SmallImageSource = DocumentAlertIcons.Error,
                LargeImageSource = DocumentAlertIcons.Error,
                UIType = "button",
                MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
                Weight = AddErrorBannerWeight,
            };
        }

        /// <summary>
        /// All three commands share this id, so every test banner for a system is stored and
        /// removed under this one id.
        /// </summary>
        private static readonly Guid _alertId = new("{7fbc0632-8c21-4e4e-814a-0038e7e06794}");

        private const double AddInfoBannerWeight = 0.90;
        private const double AddWarningBannerWeight = 0.91;
        private const double AddErrorBannerWeight = 0.92;

        /// <summary>
        /// The parameter, selection and host arguments are not used; only the edit site's active
        /// document matters.
        /// </summary>
        private static void OnAddInfoBanner(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument;
            // The banner is filed under this system id, so FilteredAlertManager shows it on the
            // document only while that system is selected.
            string selectedSystemId = document.GetSelectedSystemId();
            string message = "Informational Test Banner for system " + selectedSystemId;
            SetAlert(document, selectedSystemId, message, DocumentAlertIcons.Info, AlertCategory.Informational);
        }

        private static void OnAddWarningBanner(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument;
            string selectedSystemId = document.GetSelectedSystemId();
            string message = "Warning Test Banner for system " + selectedSystemId;
            SetAlert(document, selectedSystemId, message, DocumentAlertIcons.Warning, AlertCategory.Warning);
        }

        private static void OnAddErrorBanner(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument;
            string selectedSystemId = document.GetSelectedSystemId();
            string message = "Error Test Banner for system " + selectedSystemId;
            SetAlert(document, selectedSystemId, message, DocumentAlertIcons.Error, AlertCategory.Error);
        }

        /// <summary>
        /// Starts the asynchronous work without awaiting it, so the command handler returns at once
        /// and the delay below does not hold it up.
        /// </summary>
        private static void SetAlert(Document document, string systemId, string message, System.Windows.Media.ImageSource icon, AlertCategory alertCategory)
        {
            AsyncHelpers.IgnoreAwait(SetAlertCoreAsync(document, systemId, message, icon, alertCategory), nameof(SetAlert));
        }

        private static async Task SetAlertCoreAsync(Document document, string systemId, string message, System.Windows.Media.ImageSource icon, AlertCategory alertCategory)
        {
            // If the document has no FilteredAlertManager service, nothing happens, not even the
            // delay.
            FilteredAlertManager? alertManager = document.QueryService<FilteredAlertManager>().FirstOrDefault();
            if (alertManager is not null)
            {
                // Wait for the click animation of the command to finish (to make sure that command went from "pressed" to "mouse over" state)
                await Task.Delay(TimeSpan.FromSeconds(5));
                // Removing first means a new click replaces the earlier banner rather than adding
                // a second stored entry with the same id to that system's list.
                alertManager.RemoveAlert(systemId, _alertId);
                // Priority 0, UserCanClose and a visible close button mean the banner stays until the
                // user closes it or another command replaces it.
                alertManager.AddAlert(systemId, icon, message, message, 0, _alertId, string.Empty, alertCategory, AlertCloseBehavior.UserCanClose, true);
            }
        }
    }
}
