using NationalInstruments.DAQmx.NameValidation;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Internal
{
    /// <summary>
    /// Implements the HardwareAliasService.
    /// </summary>
    internal class DaqHardwareAliasService : NationalInstruments.SystemDiagram.SourceModel.HardwareAliasService
    {
        /// <summary>
        /// Gets the default alias of hardware.
        /// </summary>
        /// <param name="content"> The content. </param>
        /// <returns> The default name. </returns>
        public override string GetDefaultHardwareAlias(ISystemModelContent content)
        {
            string suggestedAliasFormat;
            string hardwareAlias;
            int increment;

            if (content.IsFieldDAQBank())
            {
                // Single throws unless exactly one fieldDAQ device is an ancestor. For example,
                // device "FD1" gives the format "FD1-Bank{0}" and the first try "FD1-Bank1".
                suggestedAliasFormat = content.AncestorContent.Single(ancestor => ancestor.IsFieldDAQDevice())
                    .GetUserAlias() + "-Bank{0}";
                increment = FieldDAQStartAliasNumbersWith1;
                hardwareAlias = string.Format(CultureInfo.InvariantCulture, suggestedAliasFormat, increment);
            }
            else
            {
                if (content.IsKind<CompactDAQModuleKind>())
                {
                    // A cDAQ module's first try has no suffix, for example "Mod3"; if that is
                    // taken, "Mod3_2" is next.
                    hardwareAlias = GetModuleDefaultDeviceName(content);
                    increment = CdaqStartAliasNumbersWith1;
                    suggestedAliasFormat = hardwareAlias + "_{0}";
                }
                else
                {
                    // Parentheses become underscores and leading or trailing ones are trimmed, so
                    // "NI PXI-1 (A)" becomes "NIPXI-1_A".
                    string suggestedAlias = ReplaceParentheses(SystemDocumentContentUtilities.GetModelName(content).RemoveAllWhiteSpace());
                    suggestedAliasFormat = suggestedAlias + "_{0}";
                    // The first try has no suffix, so the loop's first increment gives "_1".
                    increment = DefaultStartAliasNumbersWithNothing;
                    hardwareAlias = suggestedAlias;
                }
            }

            // Keep creating new aliases with names varying with increment until we get an alias which is not taken
            while (IsAliasTaken(content, hardwareAlias))
            {
                increment++;
                hardwareAlias = string.Format(CultureInfo.InvariantCulture, suggestedAliasFormat, increment);
            }

            return hardwareAlias;
        }

        /// <summary>
        /// Validates whether the hardware alias is valid or not.
        /// </summary>
        /// <param name="hardwareAlias"> Hardware alias </param>
        /// <param name="content"> System Model Content</param>
        /// <param name="message"> Error message for the result</param>
        /// <returns>True if valid alias name</returns>
        public override bool ValidateHardwareAlias(
            String hardwareAlias,
            ISystemModelContent content,
            out String message)
        {
            var isAliasNameValid = true;
            message = null;

            // Check if the chosen hardware alias is already taken. If yes, then fail validation
            if (IsAliasTaken(content, hardwareAlias))
            {
                {
                    message = LocalizedStrings.NameInUse;
                    isAliasNameValid = false;
                }
            }
            // Check for grammar rules for names enforced by DAQmx. If alias does not follow 
            // then the Alias name is invalid and the validation will fail if not handled
            else if (NameValidator.ValidateName(hardwareAlias, NameValidationType.Device) != NameValidationResult.Valid)
            {
                message = LocalizedStrings.InvalidHardwareAlias;
                isAliasNameValid = false;
            }

            return isAliasNameValid;
        }

        private static string ReplaceParentheses(string alias)
        {
            // Trim removes only underscores at the ends, so existing underscores there are
            // stripped too.
            return alias.Replace('(', '_').Replace(')', '_').Trim('_');
        }

        private bool IsAliasTaken(ISystemModelContent content, string alias)
        {
            var tree = content.Tree;

            // If we checking for fieldDAQ banks, then the scc tree would be SCC where field DAQ device is the top level element under the SCC and not necessarily the chassis.
            // Checking for chassis while adding ancestor content so that it would work both for the system level SCC and also the SCC with FieldDAQ device
            ISystemModelContent parentChassis = content.AncestorContent.OfKind<ChassisKind>().FirstOrDefault();

            // Only DAQ kinds are compared. cDAQ modules clash only within the same chassis; all
            // other kinds clash across the whole tree.
            return tree.SelfAndDescendantContent.Where(c => c.IsDaqKind()).Any(daqContent =>
                daqContent.GetUserAlias() == alias && daqContent != content &&
                (!daqContent.IsCompactDaqModuleKind() || daqContent.IsUnderChassis(parentChassis)));
        }

        private String GetModuleDefaultDeviceName(ISystemModelContent content)
        {
            string deviceName = string.Empty;
            var slotParent = content.AncestorContent.OfKind<SlotKind>().FirstOrDefault();
            if (slotParent != null)
            {
                int slotNumber;
                // A slot with no SlotNumber leaves the name empty, so the content Name is used
                // below.
                if (slotParent.TryGetValue(Symbols.SlotNumber, out slotNumber))
                {
                    deviceName = "Mod" + slotNumber.ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // Only spaces are removed here, unlike the other path, which removes all white
                // space and replaces parentheses.
                deviceName = SystemDocumentContentUtilities.GetModelName(content).Replace(" ", string.Empty);
            }
            if (string.IsNullOrEmpty(deviceName))
            {
                deviceName = content.Name;
            }
            return deviceName;
        }

        private const int CdaqStartAliasNumbersWith1 = 1;
        private const int DefaultStartAliasNumbersWithNothing = 0;
        private const int FieldDAQStartAliasNumbersWith1 = 1;
    }
}
