/*
 * Defines shared static command objects for the System Designer shell, along with the handlers
 * they call. The commands are created once at class initialization, and each gets a help id built
 * from names. The shell calls the private handlers with the command parameter, the composition
 * host and the edit site. One handler starts an async operation without awaiting it. The other
 * acts only as a can-execute check that fills a nine-grid parameter.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A container for System Designer commands.
    /// </summary>
    public static class SystemDiagramCommands
    {
        /// <summary>
        /// The help id passes both the class name and the command name, while the two commands
        /// below pass only the command name.
        /// </summary>
        public static readonly ICommandEx ShowHardwareInNewProject = new ShellRelayCommand(OnShowHardwareInNewProject)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(SystemDiagramCommands), nameof(ShowHardwareInNewProject))
        };

        /// <summary>
        /// There is no execute handler. It is a labelled entry with UIType "group" and weight 2.4,
        /// and it follows the AllEqual rule when several items are selected.
        /// </summary>
        public static readonly ICommandEx ExternalProgramGroupCommand = new ShellSelectionRelayCommand(executeHandler: null)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_ExternalProgramGroupLabelTitle,
            Weight = 2.4,
            UIType = "group",
            MultipleSelectionBehavior = MultipleSelectionSupport.AllEqual,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ExternalProgramGroupCommand))
        };

        public static readonly ICommandEx IconCommand = new ShellRelayCommand(execute: null, canExecute: CanEditIcon)
        {
             UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(IconCommand))
        };

        private static void OnShowHardwareInNewProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The task is handed to IgnoreAwait with this method's name rather than awaited, so
            // the handler returns before the live system opens.
            AsyncHelpers.IgnoreAwait(LiveSystemUtilities.OpenLiveSystemForNewProjectAsync(host), nameof(OnShowHardwareInNewProject));
        }

        private static bool CanEditIcon(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var documentToUse = SystemDiagramCommandHelpers.GetSystemDiagramDocument(site);

            if (documentToUse != null)
            {
                var nineGridParameter = parameter.QueryService<NineGridCommandParameter>().FirstOrDefault();
                if (nineGridParameter != null)
                {
                    var data = NineGridData.CreateStretchNineGrid();
                    data.ImageSource = documentToUse.LargeDocumentIcon;

                    var toReturn = new RenderDataCollection(data);

                    nineGridParameter.Data = toReturn;
                }
            }
            // This always returns false, so the command never runs. The call matters only because
            // it sets the nine-grid data to the document's large icon when both a system diagram
            // document and a nine-grid parameter are present.
            return false;
        }
    }
}
