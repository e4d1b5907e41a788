/*
 * Holds the shared shape and lowering of the property-request nodes. Each subclass adds one value
 * terminal and supplies a configuration key and a Required or Optional usage. DecomposeAsync
 * replaces the node with a coercion, a to-variant conversion and a RequestPropertyPrimitiveWrapper
 * that receives key, usage, value, reference and error, while the reference passes from in to out.
 * Type propagation on these nodes throws.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    public abstract class RequestPropertyBaseNode : DataCommsCoreBaseNode
    {
        protected RequestPropertyBaseNode(Node parentNode)
            : base(parentNode)
        {
            // Creation order sets the indices: RefIn and RefOut read positions 2 and 3, and each
            // subclass's value terminal, created after this constructor returns, is read at
            // position 4.
            CreateTerminal(ReferenceInTerminalName, Direction.Output, DataCommsRefnumTypes.MakeConfiguration(DefaultDataType));
            CreateTerminal(ReferenceOutTerminalName, Direction.Input, DataCommsRefnumTypes.MakeConfiguration(DefaultDataType));
        }

        protected RequestPropertyBaseNode(Node parentNode, RequestPropertyBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public Terminal RefIn => Terminals[2];

        public Terminal RefOut => Terminals[3];

        public override bool CausesRuntimeSideEffects => false;

        /// <summary>
        /// Each subclass supplies the key sent to the primitive, the terminal whose value is sent,
        /// and whether the property is Required or Optional.
        /// </summary>
        protected abstract string ConfigurationKey { get; }

        public abstract Terminal ConfigurationValue { get; }

        internal abstract Restricted.DataComms.Compiler.PropertyUsage PropertyUsage { get; }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // A coercion from the value's type to that same type gives the decomposed diagram an
            // input that the outer value terminal is mapped onto below.
            var coerceToValueDataType = CoercionNode.Create(diagram, ConfigurationValue.DataType, ConfigurationValue.DataType);
            var toVariant = ToVariantPrimitive.Create(diagram);
            // The primitive is typed from the reference-in terminal, matching the reference
            // associated to its RefInTerm below.
            var settingPrimitive = RequestPropertyPrimitiveWrapper.Create(diagram, RefIn.DataType);
            
            WiringHelpers.WireTogether(coerceToValueDataType.OutputTerminal, toVariant.InputTerminal);
            // Set explicitly after wiring so the converter's input carries the value terminal's
            // type, for example UInt16 for RequestScopeNode.
            toVariant.InputTerminal.DataType = ConfigurationValue.DataType;
            WiringHelpers.WireTogether(toVariant.OutputTerminal, settingPrimitive.ValueInTerm);
            
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, settingPrimitive.RefInTerm);
            // Maps outer reference in onto reference out, so the reference passes through the
            // decomposed node while the primitive's RefInTerm also receives it.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTerminalName, ReferenceOutTerminalName);
            DataCommsDfirExtensions.AssociateOrWireConstantWithDefaultValue(terminalAssociator, GetTerminalByName(ErrorInTerminalName), settingPrimitive.ErrorInTerm, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, settingPrimitive.ErrorOutTerm);
            
            var keyInTerm = Constant.Create(diagram, ConfigurationKey).OutputTerminal;
            // The usage enum is sent as its integer value; Convert.ToInt32 with the invariant
            // culture turns Required or Optional into the number wired to UsageTerm.
            var usageInTerm = System.Convert.ToInt32(PropertyUsage, CultureInfo.InvariantCulture);
            WiringHelpers.WireTogether(keyInTerm, settingPrimitive.KeyInTerm);
            WiringHelpers.WireTogether(Constant.Create(diagram, usageInTerm).OutputTerminal, settingPrimitive.UsageTerm);
            // The value terminal is matched by its name, so renaming a subclass's terminal
            // constant changes the identifier the outer wiring maps to; its data enters at the
            // coercion input.
            terminalAssociator.AssociateTerminalByIdentifier(ConfigurationValue.Name, coerceToValueDataType.InputTerminal);
            
            // All work here is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Always throws; these nodes offer no type propagation of their own.
            throw new NotImplementedException("Type prop should not be called on nodes that resulted from decomposition");
        }
    }
}
