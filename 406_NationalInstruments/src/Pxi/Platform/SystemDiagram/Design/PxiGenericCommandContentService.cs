/*
 * Replaces the standard model name, model swap and vendor name commands in the configuration
 * pane's identity group with the generic PXI model and vendor name commands. Content matched to
 * any hardware gets read-only static text for both. Unmatched content gets editable text boxes.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Defines the command content service for generic PXI hardware.
    /// </summary>
    internal class PxiGenericCommandContentService : CommandContentService
    {
        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(IdentityCommands.ModelName);
                context.Remove(IdentityCommands.ModelSwap);
                context.Remove(IdentityCommands.VendorName);

                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // Both commands share one factory, so model and vendor name are either both
                    // editable or both read-only.
                    var textBoxFactory = content.GetMatchState().IsMatchedAny() ?
                        StaticTextFactory.ForConfigurationPane as ICommandVisualFactory :
                        TextBoxFactory.ForConfigurationPane;

                    context.Add(PxiResourceCommands.PxiGenericModelName, textBoxFactory);
                    context.Add(PxiResourceCommands.PxiGenericVendorName, textBoxFactory);
                }
            }
        }
    }
}
