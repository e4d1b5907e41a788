/*
 * Declares the delegates, flag sets and enums semantic analysis uses to verify and merge types,
 * drive type propagation across nodes, diagrams and structures, and report validity. Verifier,
 * merger and calculator delegates take types by ref, so an implementation can replace the caller's
 * types, and they report results as flags combined bitwise.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    public delegate ValriTor ArrayShapeMerger(ValriTor elementType, ValriTor typeX, ValriTor typeY);

    public enum ArraySizeInferenceResult
    {
        PropagateArrayInput,
        FixedSizeInferred,
        DefaultValueForType,
        VariableArray
    }

    /// <summary>
    /// X uses bits 1 and 2, Y uses 4 and 8, and Incompatible uses 16; InvalidX together with
    /// CoercedY gives 1|8 = 9. Valid is zero, meaning no bit set, so test it by equality.
    /// </summary>
    [Flags]
    public enum BinaryTypeValidityFlags
    {
        Valid = 0,
        InvalidX = 1,
        CoercedX = 2,
        InvalidY = 4,
        CoercedY = 8,
        Incompatible = 16,
        /// <summary>
        /// Coerced is 2|8 = 10, so (flags &amp; Coerced) != 0 is true when either input was
        /// coerced, while HasFlag(Coerced) needs both.
        /// </summary>
        Coerced = CoercedX | CoercedY
    }

    /// <summary>
    /// The ref types let the verifier hand back replacement types, for example coerced ones, that
    /// the caller sees after the call.
    /// </summary>
    public delegate BinaryTypeValidityFlags BinaryTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor typeX, ref ValriTor typeY, Terminal inputTerminalX, Terminal inputTerminalY);

    public delegate void BorderNodesCallback(NodeByNodeTypePropagationVisitor propagator, Structure structure, TypePropPhase phase);

    public enum ClusterRecursiveVerifyMode
    {
        None,
        FirstOnly,
        Any,
        All
    }

    public enum ClusterScalarIncompatibility
    {
        NotPresent,
        PresentWithXBeingCluster,
        PresentWithYBeingCluster
    }

    public delegate DfirMessage CreateError();

    [Flags]
    public enum FormatModifiers
    {
        /// <summary>
        /// None is bit 1 rather than zero, so it sits in a flag set like any other modifier; Minus
        /// with Width is 4|128 = 132.
        /// </summary>
        None = 1,
        Dollar = 2,
        Minus = 4,
        Plus = 8,
        Caret = 16,
        Pound = 32,
        Zero = 64,
        Width = 128,
        Precision = 256,
        SignificantDigits = 512,
        Unit = 1024,
        EmbeddedTimeFormat = 2048
    }

    public enum GTypeAccessScopeValidity
    {
        Valid,
        InvalidPrivateAccess,
        InvalidProtectedAccess,
        InvalidCommunityAccess,
        InvalidInternalAccess,
        InvalidUnknownAccess
    }

    public delegate ValriTor GetDefaultElementTypeFromReferenceType(ValriTor referenceInTerminalType);

    public delegate ValriTor GetReferenceTypeFromElementType(ValriTor elementTerminalType);

    public interface IAdditionalErrorInfo
    {
        string GetErrorString();

        bool ErrorAlreadySet { get; set; }
    }

    public interface IBorderNodeTypePropagationImplementation
    {
        void DoTypePropagation(ITypePropagationAccessor typePropagationAccessor);
    }

    public interface INodeOverloadDisambiguator
    {
        Task<DisambiguationResult> DisambiguateAsync(InternalTypePropagationVisitor typePropagationVisitor, Node originalNode, CompileCancellationToken cancellationToken, bool overloadGroupsAreAllowedToLoadInBackground);
    }

    public interface IPropertyNodeTypePropagation
    {
        void CheckPropertyNode(PropertyNode node);
    }

    public interface ISemanticAnalysisTargetInfo
    {
        string TargetKind { get; }

        ValriTor GetDefaultNumericType(Terminal terminal, ValriTor defaultType);

        string ConvertToValidCompiledName(string name);

        IEnumerable<string> GetReservedPropertyNames();

        Task TargetCheckNodeAsync(Node targetDfirNode);

        bool IsRecursionSupported();

        CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType);

        bool SupportsErrorTerminalsOnPropertyNode { get; }

        bool SupportsDebugging { get; }

        int MaximumInferredFixedSizeArraySize { get; }

        ITargetTypeSerializer TargetTypeSerializer { get; }
    }

    public interface ITypeAndErrorAcceptor
    {
        void AcceptType(object thisArgs, ValriTor type);

        void AcceptMessage(object thisArgs, DfirMessage message, Terminal messageSourceTerminal);

        void AcceptUsage(object thisArgs, Dfir.TerminalUsage usage);
    }

    public interface ITypePropagationAccessor
    {
        void SetRepeatStructureToken(BorderNode borderNode);

        TypePropPhase GetStructureTypePropPhase(BorderNode borderNode);

        void MarkOnlyThisNodeNeedsTypeProp(Node node);

        CompileCancellationToken CancellationToken { get; }

        ISemanticAnalysisTargetInfo Target { get; }
    }

    public interface ITypePropagationImplementation
    {
        Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken);
    }

    public enum IncompatibleElementType
    {
        Cluster,
        Array,
        Scalar
    }

    public delegate bool IsSpecificType(ValriTor type);

    public delegate void NodesCallback(NodeByNodeTypePropagationVisitor propagator, Diagram diagram, TypePropPhase phase);

    /// <summary>
    /// The merged type is the return value; the input types are ref, and the out validity flags
    /// must be assigned on every return.
    /// </summary>
    public delegate ValriTor NumericTypeMerger(ref ValriTor typeX, ref ValriTor typeY, out BinaryTypeValidityFlags validityFlags, Terminal inputX, Terminal inputY, Terminal outputTerminal);

    public enum StringNodeMode
    {
        FormatIntoString,
        ScanFromString
    }

    public delegate ValriTor TypeConverter(ValriTor scalarType);

    /// <summary>
    /// BorderNodesCallback and NodesCallback each receive one of these phases beside the structure
    /// or diagram they handle.
    /// </summary>
    public enum TypePropPhase
    {
        FirstIteration,
        NextIterationStart,
        IterationEnd,
        StructureDone
    }

    /// <summary>
    /// validityFlags is passed by ref, so the calculator both reads it and can update it for the
    /// caller.
    /// </summary>
    public delegate ValriTor UnaryTypeCalculator(ref ValriTor inputType, Terminal inputTerminal, Terminal outputTerminal, ref UnaryTypeValidityResult validityFlags);

    [Flags]
    public enum UnaryTypeValidityFlags
    {
        Valid = 0,
        InvalidType = 1,
        // Named by 351's timestamp unary type verifier.
        ValidType = Valid,
        InvalidNonI = InvalidType
    }

    public delegate UnaryTypeValidityResult UnaryTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal);

    public enum WaveformUnaryNodeUnsupported
    {
        WaveformAbsoluteValuePrimitive,
        WaveformNegatePrimitive,
        // Named by 351's waveform absolute value and negate nodes: the node that rejected the unsigned integer waveform.
        UnsignedIntegerWaveform = WaveformAbsoluteValuePrimitive,
        Negate = WaveformNegatePrimitive
    }
}
