/*
 * Declares the visitor over the classic type model that returns no value: each method receives one
 * concrete type class from NationalInstruments.Conversion.Classic.Types. The methods return void,
 * so any outcome of a visit has to be stored in the implementer's own fields or applied to the
 * visited object. An instance that builds up such state carries it from one call to the next.
 * Every kind has to be implemented, because the interface supplies no default and forwards nothing
 * between its methods.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types
{
    /// <summary>
    /// Defines a visitor for types which do not return a value.
    /// </summary>
    public interface IBaseTypeVisitor
    {
        void VisitAlignedBlockType(NationalInstruments.Conversion.Classic.Types.AlignedBlockType type);
        /// <summary>
        /// This generic method takes a TData that is inferred from the argument, so one body covers
        /// every numeric element type. The new() constraint lets the body construct an element
        /// instance when it needs one. No T return exists here, so anything learned about the
        /// waveform must be kept elsewhere.
        /// </summary>
        void VisitAnalogWaveformType<TData>(NationalInstruments.Conversion.Classic.Types.AnalogWaveformType<TData> type) where TData : NationalInstruments.Conversion.Classic.Types.NumberType, new();
        void VisitArrayType(NationalInstruments.Conversion.Classic.Types.ArrayType type);
        void VisitArrayDataPointerType(NationalInstruments.Conversion.Classic.Types.ArrayDataPointerType type);
        /// <summary>
        /// BlockContainerType is visited separately from the general ContainerType,
        /// SingleContainerType and MultiContainerType entries. A visitor that gathers contained
        /// types must handle each of these itself.
        /// </summary>
        void VisitBlockContainerType(NationalInstruments.Conversion.Classic.Types.BlockContainerType type);
        void VisitBlockType(NationalInstruments.Conversion.Classic.Types.BlockType type);
        /// <summary>
        /// Booleans have exactly one entry here, and it receives a BooleanType.
        /// </summary>
        void VisitBooleanType(NationalInstruments.Conversion.Classic.Types.BooleanType type);
        void VisitClusterType(NationalInstruments.Conversion.Classic.Types.ClusterType type);
        void VisitContainerType(NationalInstruments.Conversion.Classic.Types.ContainerType type);
        void VisitSingleType(NationalInstruments.Conversion.Classic.Types.SingleType type);
        void VisitDoubleType(NationalInstruments.Conversion.Classic.Types.DoubleType type);
        void VisitExtendedType(NationalInstruments.Conversion.Classic.Types.ExtendedType type);
        /// <summary>
        /// Functions and polymorphic VIs arrive through separate methods, FunctionType here and
        /// PolyVIType further down.
        /// </summary>
        void VisitFunctionType(NationalInstruments.Conversion.Classic.Types.FunctionType type);
        void VisitInt16Type(NationalInstruments.Conversion.Classic.Types.Int16Type type);
        void VisitInt32Type(NationalInstruments.Conversion.Classic.Types.Int32Type type);
        void VisitInt64Type(NationalInstruments.Conversion.Classic.Types.Int64Type type);
        void VisitInt8Type(NationalInstruments.Conversion.Classic.Types.Int8Type type);
        /// <summary>
        /// InterfaceToDataType is distinct from ArrayDataPointerType and PointerType, each of which
        /// has its own void method.
        /// </summary>
        void VisitInterfaceToDataType(NationalInstruments.Conversion.Classic.Types.InterfaceToDataType type);
        void VisitMultiContainerType(NationalInstruments.Conversion.Classic.Types.MultiContainerType type);
        void VisitPictureType(NationalInstruments.Conversion.Classic.Types.PictureType type);
        void VisitPointerToCodeType(NationalInstruments.Conversion.Classic.Types.PointerToType type);
        void VisitPointerType(NationalInstruments.Conversion.Classic.Types.PointerType type);
        void VisitRepeatedBlockType(NationalInstruments.Conversion.Classic.Types.RepeatedBlockType type);
        void VisitSingleContainerType(NationalInstruments.Conversion.Classic.Types.SingleContainerType type);
        void VisitSizedBlockType(NationalInstruments.Conversion.Classic.Types.SizedBlockType type);
        void VisitStringType(NationalInstruments.Conversion.Classic.Types.StringType type);
        void VisitUInt16Type(NationalInstruments.Conversion.Classic.Types.UInt16Type type);
        void VisitUInt32Type(NationalInstruments.Conversion.Classic.Types.UInt32Type type);
        void VisitUInt64Type(NationalInstruments.Conversion.Classic.Types.UInt64Type type);
        void VisitUInt8Type(NationalInstruments.Conversion.Classic.Types.UInt8Type type);
        /// <summary>
        /// VoidType, VoidBlockType and NullType are three separate empty kinds, so a visitor that
        /// records state must decide what each of them stores.
        /// </summary>
        void VisitVoidType(NationalInstruments.Conversion.Classic.Types.VoidType type);
        void VisitComplexDoubleType(NationalInstruments.Conversion.Classic.Types.ComplexDoubleType type);
        void VisitComplexSingleType(NationalInstruments.Conversion.Classic.Types.ComplexSingleType type);
        void VisitComplexExtendedType(NationalInstruments.Conversion.Classic.Types.ComplexExtendedType type);
        /// <summary>
        /// Paths are visited here, apart from every string kind.
        /// </summary>
        void VisitPathType(NationalInstruments.Conversion.Classic.Types.PathType type);
        /// <summary>
        /// Variants have a single entry, separate from the many refnum methods.
        /// </summary>
        void VisitVariantType(NationalInstruments.Conversion.Classic.Types.VariantType type);
        /// <summary>
        /// Alignment markers have their own entry, separate from AlignedBlockType, so a visitor
        /// that tracks layout has to handle both.
        /// </summary>
        void VisitAlignmentMarkerType(NationalInstruments.Conversion.Classic.Types.AlignmentMarkerType type);
        void VisitAutomationRefnumType(NationalInstruments.Conversion.Classic.Types.AutomationRefnumType type);
        void VisitBluetoothRefnumType(NationalInstruments.Conversion.Classic.Types.BluetoothRefnumType type);
        void VisitByteStreamRefnumType(NationalInstruments.Conversion.Classic.Types.ByteStreamRefnumType type);
        void VisitCallbackRefnumType(NationalInstruments.Conversion.Classic.Types.CallbackRefnumType type);
        void VisitContainerRefnumType(NationalInstruments.Conversion.Classic.Types.ContainerRefnumType type);
        void VisitCStringType(NationalInstruments.Conversion.Classic.Types.CStringType type);
        void VisitDataLogRefnumType(NationalInstruments.Conversion.Classic.Types.DataLogRefnumType type);
        void VisitDataSocketRefnumType(NationalInstruments.Conversion.Classic.Types.DataSocketRefnumType type);
        void VisitDataValueRefnumType(NationalInstruments.Conversion.Classic.Types.DataValueRefnumType type);
        void VisitDeviceRefnumType(NationalInstruments.Conversion.Classic.Types.DeviceRefnumType type);
        void VisitDigitalTableType(NationalInstruments.Conversion.Classic.Types.DigitalTableType type);
        void VisitDigitalWaveformType(NationalInstruments.Conversion.Classic.Types.DigitalWaveformType type);
        /// <summary>
        /// .NET, automation and Python session refnums each arrive through a distinct method, with
        /// nothing shared between them.
        /// </summary>
        void VisitDotNetRefnumType(NationalInstruments.Conversion.Classic.Types.DotNetRefnumType type);
        void VisitEventRegistrationReferenceType(NationalInstruments.Conversion.Classic.Types.EventRegistrationReferenceType type);
        void VisitExpressType(NationalInstruments.Conversion.Classic.Types.ExpressType type);
        void VisitExternalDataType(NationalInstruments.Conversion.Classic.Types.ExternalDataType type);
        void VisitExternalRefnumType(NationalInstruments.Conversion.Classic.Types.ExternalRefnumType type);
        void VisitFixedPointType(NationalInstruments.Conversion.Classic.Types.FixedPointType type);
        void VisitGenericRefnumType(NationalInstruments.Conversion.Classic.Types.GenericRefnumType type);
        void VisitIMAQRefnumType(NationalInstruments.Conversion.Classic.Types.IMAQRefnumType type);
        void VisitIORefnumType(NationalInstruments.Conversion.Classic.Types.IORefnumType type);
        void VisitIrDARefnumType(NationalInstruments.Conversion.Classic.Types.IrDARefnumType type);
        void VisitIVIRefnumType(NationalInstruments.Conversion.Classic.Types.IVIRefnumType type);
        void VisitLabVIEWObjectRefnumType(NationalInstruments.Conversion.Classic.Types.LabVIEWObjectRefnumType type);
        void VisitMenuRefnumType(NationalInstruments.Conversion.Classic.Types.MenuRefnumType type);
        void VisitNotifierRefnumType(NationalInstruments.Conversion.Classic.Types.NotifierRefnumType type);
        void VisitOccurrenceRefnumType(NationalInstruments.Conversion.Classic.Types.OccurrenceRefnumType type);
        void VisitPascalString(NationalInstruments.Conversion.Classic.Types.PascalString type);
        void VisitPythonSessionRefnumType(NationalInstruments.Conversion.Classic.Types.PythonSessionRefnumType type);
        void VisitTransportLayerSecurityConfigurationRefnumType(NationalInstruments.Conversion.Classic.Types.TransportLayerSecurityConfigurationRefnumType type);
        void VisitQueueRefnumType(NationalInstruments.Conversion.Classic.Types.QueueRefnumType type);
        void VisitSimpleRefnumType(NationalInstruments.Conversion.Classic.Types.SimpleRefnumType type);
        void VisitSubArrayType(NationalInstruments.Conversion.Classic.Types.SubArrayType type);
        void VisitSubstringType(NationalInstruments.Conversion.Classic.Types.SubstringType type);
        /// <summary>
        /// TagType is separate from UserDefinedTagType and from the tag refnum kinds, so recording
        /// a tag means covering all four entries.
        /// </summary>
        void VisitTagType(NationalInstruments.Conversion.Classic.Types.TagType type);
        void VisitTCPRefnumType(NationalInstruments.Conversion.Classic.Types.TCPRefnumType type);
        void VisitTDMSFileRefnumType(NationalInstruments.Conversion.Classic.Types.TDMSFileRefnumType type);
        /// <summary>
        /// Timestamps have their own method and are not visited through the numeric entries.
        /// </summary>
        void VisitTimestampType(NationalInstruments.Conversion.Classic.Types.TimestampType type);
        void VisitUDPRefnumType(NationalInstruments.Conversion.Classic.Types.UDPRefnumType type);
        void VisitUserDefinedClassInstanceRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedClassInstanceRefnumType type);
        void VisitUserDefinedRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedRefnumType type);
        void VisitUserDefinedTagFlattenRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedTagFlattenRefnumType type);
        void VisitUserDefinedTagRefnumType(NationalInstruments.Conversion.Classic.Types.UserDefinedTagRefnumType type);
        void VisitUserDefinedTagType(NationalInstruments.Conversion.Classic.Types.UserDefinedTagType type);
        void VisitUserEventRefnumType(NationalInstruments.Conversion.Classic.Types.UserEventRefnumType type);
        void VisitVISARefnumType(NationalInstruments.Conversion.Classic.Types.VISARefnumType type);
        void VisitFIFORefnumType(NationalInstruments.Conversion.Classic.Types.FIFORefnumType type);
        void VisitNullType(NationalInstruments.Conversion.Classic.Types.NullType type);
        void VisitVoidBlockType(NationalInstruments.Conversion.Classic.Types.VoidBlockType type);
        /// <summary>
        /// Polymorphic VI types are visited apart from FunctionType.
        /// </summary>
        void VisitPolyVIType(NationalInstruments.Conversion.Classic.Types.PolyVIType type);
        void VisitMapCollectionType(NationalInstruments.Conversion.Classic.Types.MapCollectionType type);
        /// <summary>
        /// Set and map collections close the list. Each receives its own collection class and has
        /// no result to return.
        /// </summary>
        void VisitSetCollectionType(NationalInstruments.Conversion.Classic.Types.SetCollectionType type);
    }
}
