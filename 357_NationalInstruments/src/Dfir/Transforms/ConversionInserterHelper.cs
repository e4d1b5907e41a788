using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Provies helper functions for attaching and inserting conversion primitives to primitives.
    /// </summary>
    public static class ConversionInserterHelper
    {
        /// <summary>
        /// Inserts and attaches a conversion primitive between the primitive on the input terminal, and the source terminal and the desired data type.
        /// </summary>
        /// <param name="diagram">The diagram the conversion primitive is to be inserted into. </param>
        /// <param name="desiredType">The desired data type after this conversion. </param>
        /// <param name="sourceModelIds">The source model Ids for any inserted nodes. </param>
        /// <param name="inputTerminal">The input terminal of the conversion primitive. </param>
        /// <param name="outputTerminal">The output terminal of the conversion primitve. </param>
        /// <returns>The inserted conversion nodes. </returns>
        public static IList<Node> InsertConversionPrimitive(
            Diagram diagram,
            ValriTor desiredType,
            SourceModelIdCollection sourceModelIds,
            out Terminal inputTerminal,
            out Terminal outputTerminal)
        {
            inputTerminal = null;
            outputTerminal = null;

            var insertedNodes = new List<Node>();
            var conversionNode = AddConversionPrimitive(diagram, desiredType);

            // Types with no conversion primitive give an empty list and leave both out terminals
            // null.
            if (conversionNode == null)
            {
                return insertedNodes;
            }
            insertedNodes.Add(conversionNode);
            // These are the default terminals. Fixed-point conversions replace the input below,
            // because their first input may not be the value input.
            inputTerminal = conversionNode.InputTerminals.First();
            outputTerminal = conversionNode.OutputTerminals.First();

            var ctfc = conversionNode as ToFixedPointPrimitive;
            var ctcfc = conversionNode as ToComplexFixedPointPrimitive;
            if (ctfc != null || ctcfc != null)
            {
                Terminal typeTerminal;
                if (ctfc != null)
                {
                    typeTerminal = ctfc.TypeTerminal;
                    inputTerminal = ctfc.ValueInTerminal;
                }
                else
                {
                    // ctcfc != null
                    typeTerminal = ctcfc.TypeTerminal;
                    inputTerminal = ctcfc.ValueInTerminal;
                }

                // The type terminal takes only the target type, so a default value of the desired
                // type is wired in to carry it.
                var zeroTypeConstant = Constant.Create(
                    diagram,
                    desiredType.CreateDefaultValue(),
                    desiredType);

                insertedNodes.Add(zeroTypeConstant);
                WiringHelpers.WireTogether(zeroTypeConstant.OutputTerminal, typeTerminal, sourceModelIds);
            }
            return insertedNodes;
        }

        /// <summary>
        /// Adds the appropriate conversion primitive for the provided data type.
        /// </summary>
        /// <param name="diagram">The diagram to add the conversion primitive to. </param>
        /// <param name="desiredType">The data type to convert to. </param>
        /// <returns>The primitive that converts to the desired type. </returns>
        public static Node AddConversionPrimitive(Diagram diagram, ValriTor desiredType)
        {
            Node conversionNode = null;
            // An enumeration is converted by using its underlying integer kind.
            switch (desiredType.IsEnumeration() ? desiredType.GetDataType().GetKind() : desiredType.GetKind())
            {
                case ValriTorKind.UInt8:
                    conversionNode = ToUnsigned8BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.UInt16:
                    conversionNode = ToUnsigned16BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.UInt32:
                    conversionNode = ToUnsigned32BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.UInt64:
                    conversionNode = ToUnsigned64BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.Int8:
                    conversionNode = ToSigned8BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.Int16:
                    conversionNode = ToSigned16BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.Int32:
                    conversionNode = ToSigned32BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.Int64:
                    conversionNode = ToSigned64BitIntegerPrimitive.Create(diagram);
                    break;
                case ValriTorKind.Single:
                    conversionNode = ToSinglePrecisionFloatPrimitive.Create(diagram);
                    break;
                case ValriTorKind.Double:
                    conversionNode = ToDoublePrecisionFloatPrimitive.Create(diagram);
                    break;
                case ValriTorKind.ComplexDouble:
                    conversionNode = ToDoublePrecisionComplexPrimitive.Create(diagram);
                    break;
                case ValriTorKind.ComplexSingle:
                    conversionNode = ToSinglePrecisionComplexPrimitive.Create(diagram);
                    break;
                case ValriTorKind.SignedFixedPoint:
                case ValriTorKind.UnsignedFixedPoint:
                case ValriTorKind.BigFixedPoint:
                    conversionNode = ToFixedPointPrimitive.Create(diagram);
                    break;
                case ValriTorKind.SignedComplexFixedPoint:
                case ValriTorKind.UnsignedComplexFixedPoint:
                case ValriTorKind.BigComplexFixedPoint:
                    conversionNode = ToComplexFixedPointPrimitive.Create(diagram);
                    break;
                // Any other kind returns null, and callers must check for it.
                default:
                    break;
            }
            return conversionNode;
        }
    }
}
