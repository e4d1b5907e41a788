using System;
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap.Interfaces;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// This parser is used by DataControlObject and DataDisplayObject special parsers.
    /// Since DCOs and DDOs take on the value of another type in the heap, this parser will read that value, the uninterpretted byte data,
    /// and assign it the value of the DCO or DDO.
    /// This special parser is also reused by expression node special parsers, whose values are contextless expressions.
    /// </summary>
    [Export("DDOOrDCOValueTypeParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DDOOrDCOValueTypeParser : CommonSpecialParser
    {
        /// <summary>
        /// Created once per instance and reused for every complex read.
        /// </summary>
        private ExpectedTags _expectedTags;

        public DDOOrDCOValueTypeParser()
            : base()
        {
            _expectedTags = new ExpectedTags();
        }

        /// <summary>
        /// Parses a complex number as made up of two scalar components by invoking a provided construcor.
        /// </summary>
        /// <typeparam name="TComplexContainer">The type of the complex number.</typeparam>
        /// <typeparam name="TContained">The type of the scalar components.</typeparam>
        /// <param name="tagParser">The tag parser whose current tag value is that of a complex.</param>
        /// <param name="readValue">A function that reads the next value from the tag parser.</param>
        /// <param name="constructor">A constructor for the complex value type.</param>
        /// <returns>The constructed complex value.</returns>
        private TComplexContainer ParseComplex<TComplexContainer, TContained>(ITagParser tagParser, Func<TContained> readValue, Func<TContained, TContained, TComplexContainer> constructor)
        {
            // A component whose tag never appears keeps the default value, so a missing imaginary
            // tag yields zero.
            TContained real = default(TContained);
            TContained imaginary = default(TContained);

            while (tagParser.Parse(_expectedTags))
            {
                switch (tagParser.Scope)
                {
                    // Components arrive as self-contained tags; the value is read before the name
                    // is checked, so an unknown tag still consumes its data before the exception.
                    case TagScope.SelfContained:
                        var value = readValue();


                        switch (tagParser.Name)
                        {
                            // The data value tag carries the real part, and the scale prefix tag
                            // is reused for the imaginary part.
                            case (int)DCOTag.DataValue:
                                real = value;
                                break;
                            case (int)DCOTag.ScalePrefix:
                                imaginary = value;
                                break;
                            default:
                                throw new InvalidDataException("Invalid tag name when reading complex value");
                        }
                        break;

                    case TagScope.End:
                        // Everything is read at this point - we are done.
                        return constructor(real, imaginary);
                }
            }
            // Reached only if the tag stream runs out before the closing end tag.
            throw new InvalidDataException("Could not parse complex double value");
        }

        /// <summary>
        /// Parser for the DCO or DDO object id 69 and 68.
        /// </summary>
        /// <param name="data">The DCO or DDO object being parsed.</param>
        /// <param name="heapParser">The tag parser over the heap.</param>
        /// <returns>Returns the controls data bytes if the type is not understood</returns>
        public override object Parse(object data, ITagParser heapParser)
        {
            BaseType controlValueType = null;
            var dco = data as DataController;
            // Only display objects take the complex path; a controller holding a complex type goes
            // on to the generic unflattening below.
            if (dco == null)
            {
                var ddo = data as DataDisplay;
                if (ddo == null)
                {
                    throw new InvalidStateException("Expected either a DataController or DataDisplay");
                }
                controlValueType = ddo.Type;

                // Special branching for complex values because they can have different base sizes than what is
                // given by the constants for DoubleType, SingleType, and ExtendedType
                if (controlValueType is ComplexDoubleType)
                {
                    var value = ParseComplex(heapParser, heapParser.GetDouble, 
                            (real, imaginary) => new ComplexDouble(real, imaginary));
                    return new ClassicValue(value);
                }
                else if (controlValueType is ComplexSingleType)
                {
                    var value = ParseComplex(heapParser, heapParser.GetSingle,
                            (real, imaginary) => new ComplexSingle(real, imaginary));
                    return new ClassicValue(value);
                }
                else if (controlValueType is ComplexExtendedType)
                {
                    // We still want to read the extended value even though we only support doubles.
                    ErrorLog.LogMessage(ConversionMessageFactory.ComplexExtendedChangedToComplexDouble());
                    // Each extended component is read at full width so the stream stays aligned,
                    // then narrowed to double, which may lose precision.
                    var getExtendedFake = new GetExtendedFake() { ErrorLog = ErrorLog, HeapParser = heapParser };
                    var value = ParseComplex(heapParser, getExtendedFake.GetExtended, 
                        (real, imaginary) => new ComplexDouble(real, imaginary));
                    return new ClassicValue(value);
                }
            }
            else
            {
                controlValueType = dco.Type;
            }

            // The hook lets subclasses substitute a different type for special clusters before the
            // bytes are unflattened.
            if (controlValueType is ClusterType)
            {
                controlValueType = HandleCluster(controlValueType as ClusterType);
            }

            FixedPointType fixedType = controlValueType as FixedPointType;

            // The raw bytes are read before either path and kept on the object when it retains
            // heap data.
            var binaryData = heapParser.GetRawData();
            (data as IRetainBinaryHeapData)?.SetData(binaryData);

            // Fixed-point values with overflow status go through tag parsing only when a subclass
            // opts in; otherwise they are unflattened from the raw bytes like other types.
            if (fixedType != null && fixedType.HasOverflowStatus && UseSpecialFixedPointParsing())
            {
                return new ClassicValue(UnflattenFixedPointWithOverflow(fixedType, heapParser));
            }

            // The bytes are unflattened with the parser's bit converter and the shared string
            // encoding, so byte order matches the source heap.
            using (var ms = new MemoryStream(binaryData))
            using (var reader = heapParser.Host.GetSharedExportedValue<EndianBinaryReaderFactory>()
                .CreateInstance(ms, heapParser.CompressedBitConverter, StringEncoding))
            {
                return new ClassicValue(ValueUnflattener.UnflattenValueOfType(
                    controlValueType, 
                    reader, 
                    null, 
                    heapParser.Host,
                    ErrorLog,
                    heapParser.Version));
            }
        }

        /// <summary>
        /// Gets the type of cluster. Useful if you need to to take action for a special cluster.
        /// </summary>
        /// <param name="cluster">The cluster to check.</param>
        /// <returns>The cluster type.</returns>
        protected virtual BaseType HandleCluster(ClusterType cluster)
        {
            return cluster;
        }

        /// <summary>
        /// Implementers can choose whether to handle reading of fixed point types
        /// by calling ValueUnflattener.FlattenValueOfType, or handling fixed point parsing explicitly.
        /// </summary>
        /// <returns>True if the latter is required.</returns>
        protected virtual bool UseSpecialFixedPointParsing()
        {
            return false;
        }

        #region Fixed Points with Overflow

        // FPWOF special parsing adapted from C++ component call 
        // gSLFixedPointWithOFTags : gsl.c RL_Load203_DCODDO_Value_c
        [ClassicSource("//labview/branches/2013/dev/source/panel/loaddata.cpp#7", Symbol = "ReadItemOfTypeCore")]

        private object UnflattenFixedPointWithOverflow(FixedPointType type, ITagParser heapParser)
        {
            // The unflattener collects the overflow flag and the raw value from the tags, and
            // these are converted only after the end tag.
            var state = new FixedPointWithOverflowUnflattener(type);
            object value = null;
            ParseAllTagsUntilEndRecursive(heapParser, state.FoundTag, null, null, true, ref value);
            return ValueUnflattener.ConvertFlatFixedPointValue(state.FixedPointValue, type, state.Overflow, ErrorLog);
        }

        #region Private classes

        private class GetExtendedFake
        {
            public ITagParser HeapParser { get; set; }

            public NationalInstruments.Conversion.Classic.Reporting.IMessageLog ErrorLog { get; set; }

            public double GetExtended()
            {
                // The narrowing cast assumes GetExtended returns a value that can be converted to
                // double.
                return (double)HeapParser.GetExtended(ErrorLog);
            }
        }

        [ClassicSource("//labview/branches/2013/dev/source/panel/loaddata.cpp#7", Symbol = "gSLFixedPointWithOFTags")]
        private class FixedPointWithOverflowUnflattener
        {
            public bool Overflow { get; private set; }
            public ulong FixedPointValue { get; private set; }

            public FixedPointType DataType { get; private set; }

            public FixedPointWithOverflowUnflattener(FixedPointType type)
            {
                DataType = type;
            }

            public void FoundTag(ITagParser tagParser, ref object value)
            {
                // Tags other than the overflow and value tags are ignored here.
                switch ((DCOTag)tagParser.Name)
                {
                    // Overflow
                    case DCOTag.CDTOverflow:
                        Overflow = tagParser.GetBoolean();
                        break;
                    // Value
                    case DCOTag.CDTValue:
                        if (DataType.IsSigned)
                        {
                            // Bring along the signedness semantics through the cast. Since this value will not be used
                            // as a number, no worries there. We're just reading bytes.
                            FixedPointValue = (ulong)tagParser.GetInt64();
                        }
                        else
                        {
                            FixedPointValue = tagParser.GetUInt64();
                        }
                        break;
                }
            }
        }

        #endregion

        #endregion
        #region Visitor overrides

        /// <inheritdoc />
        public virtual void Visit(BaseType type, ValueUnflattener valueUnflattener)
        {
            type.AcceptVisitor(valueUnflattener);
        }
        #endregion
    }
}
