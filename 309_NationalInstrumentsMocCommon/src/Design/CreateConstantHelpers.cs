using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using System;

#if NETCOREAPP3_0_OR_GREATER
    #nullable enable
#endif

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Helper class for "creating constants" (aka configured value providers) and wiring 
    /// them into terminals.
    /// The provided helper methods make use of the 
    /// INodeConfigurationConstantProvider.CreateConstantAsync(terminal) available via 
    /// DocumentEditControl.
    /// </summary>
    public static class CreateConstantHelpers
    {
        /// <summary>
        /// Returns an enumeration of <see cref="WireableTerminal"/> objects which can have
        /// a constant created and wired in. This is a context-sensitive method--where the GUI
        /// is utilizing a data accessor (and not the Configuration UI, the terminals returned
        /// from this method correlate to constant-capable Data Accessor terminals.
        /// </summary>
        /// <param name="nodeViewModel">The view model from which the query should be performed.</param>
        /// <param name="includeVisibleTerminalsOnly">If set to True, hidden (configuration only) terminals will
        /// not be included in the result set.</param>
        public static IEnumerable<WireableTerminal> ConstantCreatableTerminals(this TerminalOwnerViewModel nodeViewModel, bool includeVisibleTerminalsOnly)
        {
            if(nodeViewModel.DocumentEditor is INodeConfigurationConstantProvider constantProvider)
            {
                var returnSet = nodeViewModel.ConfigurableInputTerminals.Where(constantProvider.CanCreateConstant);
                if(includeVisibleTerminalsOnly)
                {
                    return returnSet.Where(t => t.Visible);
                }
                else
                {
                    return returnSet;
                }       
            }
            else
            {
                return new List<WireableTerminal>();
            }
        }

        /// <summary>
        /// Returns a True if a constant can be created from a terminal.<br/>
        /// NOTE: This method is dependent on the current editor context. See 
        /// <see cref="NationalInstruments.MocCommon.Design.CreateConstantHelpers.ConstantCreatableTerminals(TerminalOwnerViewModel, Boolean)"/>
        /// for more details.
        /// </summary>
        /// <param name="nodeViewModel">The view model containing the terminal.</param>
        public static bool SupportsConstantCreationFromTerminal(this TerminalOwnerViewModel nodeViewModel)
        {
            // DataAccessor does not support constant but may support configuration.
            // Default method finds configuration-only terminal.
            // Seperate method should be developed to support this finding.
            if (nodeViewModel.Model is DataAccessor)
            {
                return false;
            }
            return nodeViewModel.ConstantCreatableTerminals(false).Any();
        }

        /// <summary>
        /// Creates a constant on the document indicated by the owner node view and 
        /// asynchronously returns the resultant merge script. If the document is not
        /// configurable (node), null is returned.
        /// </summary>
        public static async Task<MergeScriptBuildResult?> CreateConstantForTerminalAsync(PlatformVisual ownerNodeView, WireableTerminal terminal, object value)
        {
            if(DocumentEditControl.GetDocumentEditControl(ownerNodeView) is INodeConfigurationConstantProvider constantProvider)
            {
                return await constantProvider.CreateConstantAsync(terminal, value);
            }
            return null;
        }

        /// <summary>
        /// Deletes the constant (configured value provider) that is wired into the terminal provided.
        /// </summary>
        public static void DeleteConstantForTerminal(WireableTerminal terminal, DesignerEditControlViewModel designer)
        {
            if(WireTerminalHelpers.GetConnectedValueProvider(terminal) is IConfiguredValueProvider connectedConstant)
            {
                terminal.ConnectedWireTerminal.Wire?.Delete();
                if(connectedConstant is Element eConstant)
                {
                    eConstant.Delete();
                }
            }
        }
    }
}
