/*
 * Fills the configuration pane for an empty accessory slot. It titles the identity group with a
 * string formatted from the slot's alias name and removes the model-swap command. It adds a
 * model-choice combo box only when the slot is a rooted process with adoptable catalog items and
 * its accessory, if one exists, allows manual hardware detection. As a command target service it
 * points commands at the accessory content under the slot. As a bindable service it binds to the
 * "SystemManagementDefinition" keyword and has no required or excluding keywords.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Content service for an empty accessory slot's commands.
    /// </summary>
    internal sealed class AccessorySlotContentService : CommandContentService, ICommandTargetContentService, IBindableService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The alias name is inserted into the localized title pattern using the current UI
            // culture.
            var markerLabelTitle = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_AccessorySlotIdentityGroupLabelTitle, content.AliasName);
            var identityGroupTitle = IdentityCommands.Group.SetLabelTitle(markerLabelTitle);

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(identityGroupTitle))
            {
                // Model swap is removed for every slot, whether or not the accessory model combo
                // box is added below.
                context.Remove(IdentityCommands.ModelSwap.UniqueId);

                // Both checks must pass; content that is not a process, or is not rooted, fails
                // the first check before the catalog is queried.
                if (HasAccessoryModelChoices(content) && SupportsManualHardwareDetection(content))
                {
                    context.Add(
                        IdentityCommands.SelectAccessoryModel,
                        ChoiceComboBoxFactory.ForConfigurationPane);
                }
            }
        }

        /// <inheritdoc/>
        public IEnumerable<ISystemModelContent> GetAlternateContent(ISystemModelContent content)
        {
            // The slot itself is included if it is of the accessory kind; the sequence is empty
            // when no accessory sits in the slot.
            return content.SelfAndDescendantContent.OfKind<AccessoryKind>();
        }

        /// <summary>
        /// The conditions short-circuit in order, so AdoptableCatalogItems is only called on a
        /// rooted process, and a single adoptable item is enough to return true.
        /// </summary>
        private static bool HasAccessoryModelChoices(ISystemModelContent diagramContent)
        {
            return diagramContent is IProcess process &&
                process.IsRooted() &&
                process.ProcessFactory.AdoptableCatalogItems(process).Any();
        }

        private static bool SupportsManualHardwareDetection(ISystemModelContent content)
        {
            // Only the first accessory found in the slot or its descendants decides the result.
            var accessory = content.SelfAndDescendantContent.OfKind<AccessoryKind>().FirstOrDefault();
            if(accessory == null)
            {
                // No content has been selected yet. Json validation does not allow setting AutomatedHardwareDetection for OtherProduct
                return true;
            }
            // An accessory whose hardware detection, or its kind's default, is OtherProduct hides
            // the model choice.
            return accessory.GetHardwareDetectionOrDefaultForKind() != HardwareDetection.OtherProduct;
        }

        /// <inheritdoc/>
        public IEnumerable<BindingKeyword> RequiredKeywords { get; } = Enumerable.Empty<BindingKeyword>();

        /// <inheritdoc/>
        public IEnumerable<BindingKeyword> BindsToKeywords { get; } = new[] { new BindingKeyword("SystemManagementDefinition") };

        /// <inheritdoc/>
        public IEnumerable<BindingKeyword> ExcludedIfKeywords { get; } = Enumerable.Empty<BindingKeyword>();
    }
}
