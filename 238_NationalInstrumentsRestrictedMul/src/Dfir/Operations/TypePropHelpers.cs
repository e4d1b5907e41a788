using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations
{
    /// <summary>
    /// TypePropHelpers class contains helper methods for the OperationProvider. 
    /// </summary>
    public static class TypePropHelpers
    {
        /// <summary>
        /// Set the type conflict error on the terminal - requiring an unsigned integer type, and cite the current wired type.
        /// </summary>
        public static void SetTypeConflictRequiresUnsignedIntegerError(this Terminal terminal, ValriTor wiredType)
        {
            // Reported as an error in the wire-breaking category.
            var message = new DfirMessage(
                NationalInstruments.SourceModel.MessageSeverity.Error,
                BuiltInMessageCategory.WireBreaking,
                Restricted.MultirateDiagram.UserMessages.DspDiagramErrorMessage.PolymorphicTypeConflictUnsignedInteger);
            // The wired type travels with the message under the key WiredType, so the message can
            // cite it.
            message.AddAttribute("WiredType", wiredType);
            DfirMessageHelper.SetDfirMessage(terminal, message);
        }

        /// <summary>
        /// Set the type conflict error on the terminal - array streams are not accepted.
        /// </summary>
        public static void SetTypeConflictCannotAcceptArrays(this Terminal terminal)
        {
            // Carries no attributes, unlike the unsigned-integer error.
            var message = new DfirMessage(
                NationalInstruments.SourceModel.MessageSeverity.Error,
                BuiltInMessageCategory.WireBreaking,
                Restricted.MultirateDiagram.UserMessages.DspDiagramErrorMessage.PolymorphicTypeConflictNoArrayStreams);
            DfirMessageHelper.SetDfirMessage(terminal, message);
        }


        /// <summary>
        /// Get the source model Node that corresponds to a given Dfir.Node.
        /// </summary>
        public static NationalInstruments.SourceModel.Node MapDfirNodeToSourceModelNode(this Node dfirNode, DfirToSourceModelMap map)
        {
            NationalInstruments.SourceModel.Node sourceModelNode = null;
            // A Dfir element may map to several model elements; only the first is used.
            var mappingInfo = map.GetAllModelElements(dfirNode).ToList();
            if (mappingInfo.Any())
            {
                // Stays null when the first mapped element is not a Node.
                sourceModelNode = mappingInfo.First().Item1 as NationalInstruments.SourceModel.Node;
            }

            return sourceModelNode;
        }

        /// <summary>
        /// Get the source model Terminal that corresponds to a given Dfir.Terminal.
        /// </summary>
        public static NationalInstruments.SourceModel.Terminal MapDfirTerminalToModelTerminal(this Terminal dfirTerminal, DfirToSourceModelMap map)
        {
            var mappingInfo = map.GetAllModelElements(dfirTerminal).ToList();

            if (mappingInfo.Any())
            {
                // The terminal is found on its owning Connectable, not mapped directly.
                var blockDiagramElement = mappingInfo.First().Item1 as NationalInstruments.SourceModel.Connectable;
                if (blockDiagramElement != null)
                {
                    // Matches on the subpart id of the first source-model id. Returns null when no
                    // terminal has it.
                    return blockDiagramElement.Terminals.FirstOrDefault(
                        term => term.TerminalIdentifier == dfirTerminal.SourceModelIds.First().First().SubpartId);
                }
            }
            // Reached when there is no mapping or the mapped element is not a Connectable.
            return null;
        }

        /// <summary>
        /// Get the source model Wire that corresponds to a given Dfir.Wire
        /// </summary>
        public static NationalInstruments.SourceModel.Wire MapDfirWireToSourceModelWire(this Wire dfirWire, DfirToSourceModelMap map)
        {
            NationalInstruments.SourceModel.Wire sourceModelWire = null;
            var mappingInfo = map.GetAllModelElements(dfirWire).ToList();
            if (mappingInfo.Any())
            {
                // Stays null when the first mapped element is not a Wire.
                sourceModelWire = mappingInfo.First().Item1 as NationalInstruments.SourceModel.Wire;
            }

            return sourceModelWire;
        }

        /// <summary>
        /// A stream is valid when its values are numeric or Boolean. For an array type the element
        /// type is checked, so an array of doubles passes and an array of strings fails.
        /// </summary>
        public static bool IsValidStreamType(ValriTor type)
        {
            var elementType = PFTypes.GetElementTypeIfArrayUsingEphemeral(type);
            return elementType.IsNumeric() || elementType.IsBoolean();
        }
    }
}
