using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

// The descriptors of this library's data types. DataTypeDescriptors examines this assembly when
// it is first used, so the conversions and operations between the types below are found.
[assembly: AssemblyDataTypeDescriptors(
    typeof(BooleanDescriptor),
    typeof(ByteDescriptor),
    typeof(SByteDescriptor),
    typeof(Int16Descriptor),
    typeof(UInt16Descriptor),
    typeof(Int32Descriptor),
    typeof(UInt32Descriptor),
    typeof(Int64Descriptor),
    typeof(UInt64Descriptor),
    typeof(SingleDescriptor),
    typeof(DoubleDescriptor),
    typeof(StringDescriptor),
    typeof(TimeDescriptor),
    typeof(PrecisionTimeDescriptor),
    typeof(ComplexDoubleDescriptor),
    typeof(ComplexSingleDescriptor),
    typeof(ComplexInt16Descriptor),
    typeof(DigitalSampleDescriptor),
    typeof(DigitalWaveformDescriptor),
    typeof(Array1DDescriptor<>),
    typeof(Array2DDescriptor<>),
    typeof(EnumerableDescriptor<,>),
    typeof(ObservableCollectionDescriptor<,>),
    typeof(AnalogWaveformDescriptor<>),
    typeof(ComplexWaveformDescriptor<>),
    typeof(SpectrumDescriptor<>))]
