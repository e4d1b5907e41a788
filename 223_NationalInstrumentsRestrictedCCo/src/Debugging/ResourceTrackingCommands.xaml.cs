/*
 * Defines the Clear command for the resource tracking window. The command looks up the shared
 * resource data through the composition host, allows execution only when that data reports it can
 * clear, and when run clears the data and disposes the tracked resources.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    public static class DebugCommands
    {
        /// <summary>
        /// The icon is loaded from this assembly's embedded resources, and the label comes from the
        /// localized resource strings.
        /// </summary>
        public static readonly ShellRelayCommand ClearCommand = new ShellRelayCommand(OnExecute, OnCanExecute)
        {
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DebugCommands), "Resources/Images/Delete_16x16.png"),
            LabelTitle = NationalInstruments.Restricted.CCode.Resources.ResourceTrackingControl.ClearButtonLabel,
        };

        private static void OnExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ResourceTrackingViewModelSharedData data = host.GetSharedExportedValue<ResourceTrackingViewModelSharedData>();
            // Passing true disposes each tracked native resource as well as removing it from the
            // list. Nothing happens if no shared data is exported.
            data?.Clear(true);
        }

        private static bool OnCanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ResourceTrackingViewModelSharedData data = host.GetSharedExportedValue<ResourceTrackingViewModelSharedData>();
            // The command is disabled when the shared data is missing, when the list is empty, or
            // while a native debugger is attached.
            return data != null && data.CanClear();
        }
    }
}
