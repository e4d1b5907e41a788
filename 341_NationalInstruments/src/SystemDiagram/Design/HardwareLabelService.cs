/*
 * Supplies the default label and sub-label for hardware content and extends the inherited label
 * options with hardware-specific choices. The default label depends on whether the content is
 * rooted under a definition other than a system design. The sub-label is always the combined
 * hardware name and model. Option lists pass the incoming options through first, then append the
 * hardware ones, offering serial number only when a non-empty value is stored.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Label service for hardware.
    /// This service also adds options for the hardware name, model, product family and serial number.
    /// </summary>
    public class HardwareLabelService : AliasLabelService
    {
        /// <inheritdoc/>
        protected override string GetDefaultLabelValueCore(ISystemModelContent content)
        {
            // The cast to Element assumes that rooted content is an Element. For example, hardware
            // rooted in a non-system-design definition defaults to the product family, while
            // unrooted hardware or hardware in a system design falls through to the alias name.
            if (content.IsRooted()
                    && ((Element)content).Definition.ModelDefinitionType !=
                            SystemDesignDefinition.ModelDefinitionTypeKeyword)
            {
                return LiveProductFamily;
            }

            return LiveAliasName;
        }

        /// <inheritdoc/>
        protected override string GetDefaultSubLabelValueCore(ISystemModelContent content)
        {
            return LiveHardwareNameAndModelName;
        }

        /// <inheritdoc/>
        protected override IEnumerable<LabelOption> GetLabelOptionsCore(
                ISystemModelContent content,
                IEnumerable<LabelOption> currentOptions)
        {
            // Incoming options are yielded unchanged and ahead of the hardware entries, so those
            // entries are appended rather than replacing earlier choices.
            foreach (var option in currentOptions)
            {
                yield return option;
            }

            // Fetched once and reused for both the combined option and the plain hardware-name
            // option.
            var hardwareNameString = HardwareAliasDisplayService
                    .GetHardwareAliasLabel(content);
            yield return new LabelOption(
                    LiveHardwareNameAndModelName,
                    hardwareNameString + ", " + LocalizedStrings.SystemDiagramCommands_Model);
            yield return new LabelOption(LiveHardwareName, hardwareNameString);
            yield return new LabelOption(LiveModelName, LocalizedStrings.SystemDiagramCommands_Model);
            yield return new LabelOption(LiveProductFamily, LocalizedStrings.SymbolDisplayName_ProductFamilyName);

            // The serial number option appears only when the stored value is a non-null, non-empty
            // string.
            if (content.CheckValue(
                    DiscoverySymbols.SerialNumber,
                    (string sn) => !String.IsNullOrEmpty(sn)))
            {
                yield return new LabelOption(
                        LiveSerialNumber,
                        LocalizedStrings.SystemDiagramCommands_SerialNumberLabelTitle);
            }
        }
    }
}
