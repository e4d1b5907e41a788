/*
 * Declares a visitor over the classic type model that returns a value: there is one method per
 * concrete type class in NationalInstruments.Conversion.Classic.Types, and each takes that object
 * and returns a T. T appears only as a return value, so it is marked out; a visitor producing
 * strings can be passed wherever a visitor producing objects is expected. The interface has no
 * implementation of its own, so the caller alone decides which method runs for a given object. It
 * parallels the void-returning IBaseTypeVisitor, whose methods have the same names and parameters.
 * Adding a kind to either interface stops every implementer from compiling until it adds the
 * matching method.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types
{
    /// <summary>
    /// Defines a visitor for types which return a value.
    /// </summary>
    /// <typeparam name="T">The value to return.</typeparam>
    public interface IBaseTypeVisitor<out T>
    {
        /// <summary>
        /// Aligned, sized, repeated and void blocks each have their own method, separate from the
        /// plain BlockType entry. An implementation that wants one shared rule for blocks has to
        /// forward between these methods itself.
        /// </summary>
        T VisitAlignedBlockType(NationalInstruments.Conversion.Classic.Types.AlignedBlockType type);
        /// <summary>
        /// This is the only generic method here. TData is inferred from the argument, so a single
        /// implementation must serve every numeric element type a caller passes. The NumberType
        /// constraint with new() lets the body create a TData by calling new TData() when it needs
        /// an instance of the element type.
        /// </summary>
        T VisitAnalogWaveformType<TData>(NationalInstruments.Conversion.Classic.Types.AnalogWaveformType<TData> type) where TData : NationalInstruments.Conversion.Classic.Types.NumberType, new();
        /// <summary>
        /// Plain arrays, array data pointers and subarrays are three separate entries, so handling
        /// one of them does not cover the others.
        /// </summary>
        T VisitArrayType(NationalInstruments.Conversion.Classic.Types.ArrayType type);
        T VisitArrayDataPointerType(NationalInstruments.Conversion.Classic.Types.ArrayDataPointerType type);
        T VisitBlockContainerType(NationalInstruments.Conversion.Classic.Types.BlockContainerType type);
        T VisitBlockType(NationalInstruments.Conversion.Classic.Types.BlockType type);
        T VisitBooleanType(NationalInstruments.Conversion.Classic.Types.BooleanType type);
        T VisitClusterType(NationalInstruments.Conversion.Classic.Types.ClusterType type);
        /// <summary>
        /// ContainerType, SingleContainerType, MultiContainerType and BlockContainerType each have
        /// their own method. Nothing in this interface sends the specialized kinds to this general
        /// one.
        /// </summary>
        T VisitContainerType(NationalInstruments.Conversion.Classic.Types.ContainerType type);
        /// <summary>
        /// Each numeric kind has its own method for every width and signedness. A result that
        /// depends only on the numeric family therefore has to be repeated or forwarded across all
        /// of these entries.
        /// </summary>
        T VisitSingleType(NationalInstruments.Conversion.Classic.Types.SingleType type);
        T VisitDoubleType(NationalInstruments.Conversion.Classic.Types.DoubleType type);
        T VisitExtendedType(NationalInstruments.Conversion.Classic.Types.ExtendedType type);
        T VisitFunctionType(NationalInstruments.Conversion.Classic.Types.FunctionType type);
        T VisitInt16Type(NationalInstruments.Conversion.Classic.Types.Int16Type type);
        T VisitInt32Type(NationalInstruments.Conversion.Classic.Types.Int32Type type);
        T VisitInt64Type(NationalInstruments.Conversion.Classic.Types.Int64Type type);
        T VisitInt8Type(NationalInstruments.Conversion.Classic.Types.Int8Type type);
        T VisitInterfaceToDataType(NationalInstruments.Conversion.Classic.Types.InterfaceToDataType type);
        T VisitMultiContainerType(NationalInstruments.Conversion.Classic.Types.MultiContainerType type);
        T VisitPictureType(NationalInstruments.Conversion.Classic.Types.PictureType type);
        T VisitPointerToCodeType(NationalInstruments.Conversion.Classic.Types.PointerToType type);
        T VisitPointerType(NationalInstruments.Conversion.Classic.Types.PointerType type);
        T VisitRepeatedBlockType(NationalInstruments.Conversion.Classic.Types.RepeatedBlockType type);
        T VisitSingleContainerType(NationalInstruments.Conversion.Classic.Types.SingleContainerType type);
        T VisitSizedBlockType(NationalInstruments.Conversion.Classic.Types.SizedBlockType type);
        T VisitStringType(NationalInstruments.Conversion.Classic.Types.StringType type);
        T VisitUInt16Type(NationalInstruments.Conversion.Classic.Types.UInt16Type type);
        T VisitUInt32Type(NationalInstruments.Conversion.Classic.Types.UInt32Type type);
        T VisitUInt64Type(NationalInstruments.Conversion.Classic.Types.UInt64Type type);
        T VisitUInt8Type(NationalInstruments.Conversion.Classic.Types.UInt8Type type);
        T VisitVoidType(NationalInstruments.Conversion.Classic.Types.VoidType type);
        /// <summary>
        /// The complex numerics are separate from their real counterparts, so a SingleType result
        /// does not extend to ComplexSingleType on its own.
        /// </summary>
        T VisitComplexDoubleType(NationalInstruments.Conversion.Classic.Types.ComplexDoubleType type);
        T VisitComplexSingleType(NationalInstruments.Conversion.Classic.Types.ComplexSingleType type);
        T VisitComplexExtendedType(NationalInstruments.Conversion.Classic.Types.ComplexExtendedType type);
        T VisitPathType(NationalInstruments.Conversion.Classic.Types.PathType type);
        T VisitVariantType(NationalInstruments.Conversion.Classic.Types.VariantType type);
        T VisitAlignmentMarkerType(NationalInstruments.Conversion.Classic.Types.AlignmentMarkerType type);
        /// <summary>
        /// From here on, each refnum flavor has a dedicated method next to the GenericRefnumType
        /// and SimpleRefnumType entries. An implementation must therefore give every flavor a
        /// result of its own.
        /// </summary>
        T VisitAutomationRefnumType(NationalInstruments.Conversion.Classic.Types.AutomationRefnumType type);
        T VisitBluetoothRefnumType(NationalInstruments.Conversion.Classic.Types.BluetoothRefnumType type);
        T VisitByteStreamRefnumType(NationalInstruments.Conversion.Classic.Types.ByteStreamRefnumType type);
        T VisitCallbackRefnumType(NationalInstruments.Conversion.Classic.Types.CallbackRefnumType type);
        T VisitContainerRefnumType(NationalInstruments.Conversion.Classic.Types.ContainerRefnumType type);
        /// <summary>
        /// C strings are kept apart from StringType, PascalString and SubstringType, so each string
        /// representation is visited on its own.
        /// </summary>
        T VisitCStringType(NationalInstruments.Conversion.Classic.Types.CStringType type);
        T VisitDataLogRefnumType(NationalInstruments.Conversion.Classic.Types.DataLogRefnumType type);
        T VisitDataSocketRefnumType(NationalInstruments.Conversion.Classic.Types.DataSocketRefnumType type);
        T VisitDataValueRefnumType(NationalInstruments.Conversion.Classic.Types.DataValueRefnumType type);
        T VisitDeviceRefnumType(NationalInstruments.Conversion.Classic.Types.DeviceRefnumType type);
        T VisitDigitalTableType(NationalInstruments.Conversion.Classic.Types.DigitalTableType type);
        T VisitDigitalWaveformType(NationalInstruments.Conversion.Classic.Types.DigitalWaveformType type);
        T VisitDotNetRefnumType(NationalInstruments.Conversion.Classic.Types.DotNetRefnumType type);
        T VisitEventRegistrationReferenceType(NationalInstruments.Conversion.Classic.Types.EventRegistrationReferenceType type);
        T VisitExpressType(NationalInstruments.Conversion.Classic.Types.ExpressType type);
        T VisitExternalDataType(NationalInstruments.Conversion.Classic.Types.ExternalDataType type);
        T VisitExternalRefnumType(NationalInstruments.Conversion.Classic.Types.ExternalRefnumType type);
        /// <summary>
        /// Fixed-point values have their own method and are not visited through any of the integer
        /// or floating-point entries.
        /// </summary>
        T VisitFixedPointType(NationalInstruments.Conversion.Classic.Types.FixedPointType type);
        T VisitGenericRefnumType(NationalInstruments.Conversion.Classic.Types.GenericRefnumType type);
        T VisitIMAQRefnumType(NationalInstruments.Conversion.Classic.Types.IMAQRefnumType type);
        T VisitIORefnumType(NationalInstruments.Conversion.Classic.Types.IORefnumType type);
        T VisitIrDARefnumType(NationalInstruments.Conversion.Classic.Types.IrDARefnumType type);
        T VisitIVIRefnumType(NationalInstruments.Conversion.Classic.Types.IVIRefnumType type);
        T VisitLabVIEWObjectRefnumType(NationalInstruments.Conversion.Classic.Types.LabVIEWObjectRefnumType type);
        T VisitMenuRefnumType(NationalInstruments.Conversion.Classic.Types.MenuRefnumType type);
        T VisitNotifierRefnumType(NationalInstruments.Conversion.Classic.Types.NotifierRefnumType type);
        T VisitOccurrenceRefnumType(NationalInstruments.Conversion.Classic.Types.OccurrenceRefnumType type);
        T VisitPascalString(NationalInstruments.Conversion.Classic.Types.PascalString type);
        T VisitPythonSessionRefnumType(NationalInstruments.Conversion.Classic.Types.PythonSessionRefnumType type);
        T VisitTransportLayerSecurityConfigurationRefnumType(NationalInstruments.Conversion.Classic.Types.TransportLayerSecurityConfigurationRefnumType type);
        T VisitQueueRefnumType(NationalInstruments.Conversion.Classic.Types.QueueRefnumType type);
        T VisitSimpleRefnumType(NationalInstruments.Conversion.Classic.Types.SimpleRefnumType type);
        T VisitSubArrayType(NationalInstruments.Conversion.Classic.Types.SubArrayType type);
        T VisitSubstringType(NationalInstruments.Conversion.Classic.Types.SubstringType type);
        /// <summary>
        /// TagType, UserDefinedTagType and the two user-defined tag refnum kinds are four distinct
        /// methods that all have to be implemented.
        /// </summary>
        T VisitTagType(NationalInstruments.Conversion.Classic.Types.TagType type);
        T VisitTCPRefnumType(NationalInstruments.Conversion.Classic.Types.TCPRefnumType type);
        T VisitTDMSFileRefnumType(NationalInstruments.Conversion.Classic.Types.TDMSFileRefnumType type);
        T VisitTimestampType(NationalInstruments.Conversion.Classic.Types.TimestampType type);
        T VisitUDPRefnumType(NationalInstruments.Conversion.Classic.Types.UDPRefnumType type);
        T VisitUserDefinedClassInstanceRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedClassInstanceRefnumType type);
        T VisitUserDefinedRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedRefnumType type);
        T VisitUserDefinedTagFlattenRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedTagFlattenRefnumType type);
        T VisitUserDefinedTagRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedTagRefnumType type);
        T VisitUserDefinedTagType(NationalInstruments.Conversion.Classic.Types.UserDefinedTagType type);
        T VisitUserEventRefnumType(NationalInstruments.Conversion.Classic.Types.UserEventRefnumType type);
        T VisitVISARefnumType(NationalInstruments.Conversion.Classic.Types.VISARefnumType type);
        T VisitFIFORefnumType(NationalInstruments.Conversion.Classic.Types.FIFORefnumType type);
        /// <summary>
        /// NullType is separate from VoidType and VoidBlockType, so each of these empty kinds needs
        /// its own return value.
        /// </summary>
        T VisitNullType(NationalInstruments.Conversion.Classic.Types.NullType type);
        T VisitVoidBlockType(NationalInstruments.Conversion.Classic.Types.VoidBlockType type);
        T VisitPolyVIType(NationalInstruments.Conversion.Classic.Types.PolyVIType type);
        /// <summary>
        /// Map and set collections are the last two entries. Each returns its own T, independent of
        /// the array and cluster methods.
        /// </summary>
        T VisitMapCollectionType(NationalInstruments.Conversion.Classic.Types.MapCollectionType type);
        T VisitSetCollectionType(NationalInstruments.Conversion.Classic.Types.SetCollectionType type);
    }
}
