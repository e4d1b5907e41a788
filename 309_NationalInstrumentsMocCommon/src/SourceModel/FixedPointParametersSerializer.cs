/*
 * Writes fixed point parameters as a nested XML element, reads them back, copies them and compares
 * them. Generate writes nothing for null parameters or ones not set by the user. Otherwise it
 * writes the scalar settings as attributes, then uses SerializeParameter to write one empty child
 * element per operator class, holding its limit, strategy and "overflow:quantization" modes.
 * TryParse reads in the same order: attributes first, then child elements through
 * ConvertToParameter, and marks the result as user-set. If the element name does not match, it
 * returns fresh parameters without setting IsUserSet. TryDeepCopy and AreEqual rely on the
 * FixedPointParameters copy constructor and Equals.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Globalization;
using System.Xml;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Property serializer for fixed point parameters.
    /// </summary>
    internal sealed partial class FixedPointParametersSerializer : BaseMocCommonPropertySerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // A reference cast lets null through to the check below; a value of any other type
            // throws here.
            FixedPointParameters parameters = (FixedPointParameters)value;
            if (parameters == null)
            {
                return;
            }
            // Parameters the user never set are left out entirely. TryParse sets IsUserSet back to
            // true only when it reads this element.
            if (!parameters.IsUserSet)
            {
                return;
            }

            var xmlWriter = generator.Generator.XmlWriter;
            // The element is namespaced only when the symbol has a namespace. TryParse compares
            // the local name alone, so both forms read back.
            if (!string.IsNullOrEmpty(symbol.FullyQualifiedName.NamespaceName))
            {
                xmlWriter.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name, symbol.FullyQualifiedName.NamespaceName);
            }
            else
            {
                xmlWriter.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name);
            }

            // These two are written only when they differ from 64 and 32. When either attribute is
            // absent, TryParse leaves the value a fresh FixedPointParameters holds.
            if (parameters.TargetMaximumWordLength != 64)
            {
                xmlWriter.WriteAttributeString(
                     "TargetMaximumWordLength", parameters.TargetMaximumWordLength.ToString(CultureInfo.InvariantCulture));
            }
            if (parameters.MaximumTrigFunctionWordLength != 32)
            {
                xmlWriter.WriteAttributeString(
                     "MaximumTrigFunctionWordLength", parameters.MaximumTrigFunctionWordLength.ToString(CultureInfo.InvariantCulture));
            }

            // Enums are written with ToString to match the Enum.Parse calls in TryParse. Numbers
            // use the invariant culture, so a file reads the same under any locale.
            xmlWriter.WriteAttributeString("ExampleTarget", parameters.ExampleTarget.ToString());
            xmlWriter.WriteAttributeString(
                 "DefaultWordLength", parameters.DefaultWordLength.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteAttributeString(
                 "MaximumWordLength", parameters.MaximumWordLength.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteAttributeString(
                 "DefaultGuardBits", parameters.DefaultGuardBits.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteAttributeString(
                 "MaximumAccumulatorSize", parameters.MaximumAccumulatorSize.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteAttributeString("StrategyModel", parameters.StrategyModel.ToString());
            // TryParse reads StrategySNRValue back with uint.Parse, so only a value that prints as
            // an unsigned integer round-trips.
            xmlWriter.WriteAttributeString("StrategySNRValue", parameters.StrategySNRValue.ToString(CultureInfo.InvariantCulture));

            // Four entries are written, each an empty element carrying one operator class's
            // settings. The Default entry uses the Add output limits to fill its limit attributes.
            SerializeParameter(xmlWriter, "Default", parameters.DefaultOutputLimitsForAdd, parameters.DefaultOverflowMode, parameters.DefaultQuantizationMode);
            SerializeParameter(xmlWriter, "AddOperator", parameters.DefaultOutputLimitsForAdd, parameters.DefaultOverflowModeForAdd, parameters.DefaultQuantizationModeForAdd);
            // No entry is written for multiply-accumulate. TryParse derives those settings from
            // the MultiplyOperator entry.
            SerializeParameter(xmlWriter, "MultiplyOperator", parameters.DefaultOutputLimitsForMultiply, parameters.DefaultOverflowModeForMultiply, parameters.DefaultQuantizationModeForMultiply);
            SerializeParameter(xmlWriter, "DivideOperator", parameters.DefaultOutputLimitsForDivide, parameters.DefaultOverflowModeForDivide, parameters.DefaultQuantizationModeForDivide);

            xmlWriter.WriteEndElement();
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;

            var xmlReader = parser.Parser.XmlReader;

            var parameter = new FixedPointParameters();
            // Only the local name is compared, so the element matches with or without a namespace.
            // On a mismatch, the fresh parameters are returned untouched.
            if (xmlReader.LocalName.Equals(PropertySymbol.NestedXmlElementPrefix + symbol.Name))
            {
                // Attributes are matched by name in any order, and unknown names are skipped.
                // Enum.Parse and the numeric Parse calls throw on a value they cannot read.
                while (xmlReader.MoveToNextAttribute())
                {
                    if (xmlReader.LocalName.Equals("ExampleTarget"))
                    {
                        parameter.ExampleTarget = (ExampleTargetHardware)Enum.Parse(typeof(ExampleTargetHardware), xmlReader.Value);
                    }
                    else if (xmlReader.LocalName.Equals("TargetMaximumWordLength"))
                    {
                        parameter.TargetMaximumWordLength = int.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                    }
                    else if (xmlReader.LocalName.Equals("MaximumTrigFunctionWordLength"))
                    {
                        parameter.MaximumTrigFunctionWordLength = int.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                    }
                    else if (xmlReader.LocalName.Equals("DefaultWordLength"))
                    {
                        parameter.DefaultWordLength = int.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                    }
                    else if (xmlReader.LocalName.Equals("MaximumWordLength"))
                    {
                        parameter.MaximumWordLength = int.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                    }
                    else if (xmlReader.LocalName.Equals("DefaultGuardBits"))
                    {
                        parameter.DefaultGuardBits = int.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                    }
                    else if (xmlReader.LocalName.Equals("MaximumAccumulatorSize"))
                    {
                        parameter.MaximumAccumulatorSize = int.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                    }
                    else if (xmlReader.LocalName.Equals("StrategyModel"))
                    {
                        parameter.StrategyModel = (StrategyType)Enum.Parse(typeof(StrategyType), xmlReader.Value);
                    }
                    else if (xmlReader.LocalName.Equals("StrategySNRValue"))
                    {
                        parameter.StrategySNRValue = uint.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                    }
                }

                // After the attribute loop the reader sits on the last attribute, so Read moves
                // into the children. Each entry is an empty element and yields no EndElement, so
                // the loop stops at this element's own end tag.
                while (xmlReader.Read() && xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && string.Equals(xmlReader.LocalName, "Default"))
                    {
                        // Only the modes of the Default entry are used; the limits it carries are
                        // discarded.
                        ConvertToParameter(xmlReader, out var overflow, out var rounding);
                        parameter.DefaultOverflowMode = overflow;
                        parameter.DefaultQuantizationMode = rounding;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element && string.Equals(xmlReader.LocalName, "AddOperator"))
                    {
                        var configuration = ConvertToParameter(xmlReader, out var overflow, out var rounding);
                        parameter.DefaultOutputLimitsForAdd = configuration;
                        parameter.DefaultOverflowModeForAdd = overflow;
                        parameter.DefaultQuantizationModeForAdd = rounding;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element && string.Equals(xmlReader.LocalName, "MultiplyOperator"))
                    {
                        var configuration = ConvertToParameter(xmlReader, out var overflow, out var rounding);
                        parameter.DefaultOutputLimitsForMultiply = configuration;
                        parameter.DefaultOverflowModeForMultiply = overflow;
                        parameter.DefaultQuantizationModeForMultiply = rounding;
                        // Multiply-accumulate copies the multiply strategy and word length limit
                        // reference with a Specific override kind, and takes the same overflow and
                        // quantization modes as multiply.
                        parameter.DefaultOutputLimitsForMultiplyAccumulate = FixedPointOutputLimits.Create(TypeOverrideKind.Specific, configuration.Strategy, configuration.WordLengthLimitReference);
                        parameter.DefaultOverflowModeForMultiplyAccumulate = overflow;
                        parameter.DefaultQuantizationModeForMultiplyAccumulate = rounding;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element && string.Equals(xmlReader.LocalName, "DivideOperator"))
                    {
                        var configuration = ConvertToParameter(xmlReader, out var overflow, out var rounding);
                        parameter.DefaultOutputLimitsForDivide = configuration;
                        parameter.DefaultOverflowModeForDivide = overflow;
                        parameter.DefaultQuantizationModeForDivide = rounding;
                    }
                }
                // Set only after a matching element was read, so a later Generate writes these
                // parameters out again.
                parameter.IsUserSet = true;
            }
            value = parameter;
            // TryParse always returns true: malformed input throws from a Parse call rather than
            // returning false.
            return true;
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            copiedValue = null;
            // With as, a missing value or one of another type returns false, leaving copiedValue
            // null.
            var parameters = owner.GetPropertyValue(symbol) as FixedPointParameters;
            if (parameters == null)
            {
                return false;
            }
            copiedValue = new FixedPointParameters(parameters);
            return true;
        }

        /// <summary>
        /// Reads back an operator entry written by <see cref="SerializeParameter"/>: its word length limit (and the offset
        /// of a target-relative limit), its limit strategy and its overflow and quantization modes ("overflow:quantize").
        /// </summary>
        /// <param name="xmlReader">The reader, on the operator's element.</param>
        /// <param name="overflow">The overflow mode of the entry.</param>
        /// <param name="rounding">The quantization mode of the entry.</param>
        /// <returns>The output limits of the entry.</returns>
        private static FixedPointOutputLimits ConvertToParameter(XmlReader xmlReader, out OverflowMode overflow, out QuantizationMode rounding)
        {
            // Values used when an attribute is absent: full precision, the maximum word length and
            // an offset of 0. The two modes start at their enum's zero value.
            var limit = FixedPointWordLengthLimit.MaximumWordLength;
            var offset = 0;
            var strategy = FixedPointOutputLimitsStrategy.FullPrecision;
            overflow = default(OverflowMode);
            rounding = default(QuantizationMode);
            while (xmlReader.MoveToNextAttribute())
            {
                switch (xmlReader.LocalName)
                {
                    case "WordLengthLimit":
                        limit = FixedPointWordLengthLimit.Parse(xmlReader.Value);
                        break;
                    case "WordLengthLimitOffset":
                        offset = int.Parse(xmlReader.Value, CultureInfo.InvariantCulture);
                        break;
                    case "LimitStrategy":
                        strategy = (FixedPointOutputLimitsStrategy)Enum.Parse(typeof(FixedPointOutputLimitsStrategy), xmlReader.Value);
                        break;
                    case "WordLengthReductionMode":
                        // The value has the form overflow:quantization. For example, "X:Y" gives
                        // the overflow mode X and the quantization mode Y. With no colon, only the
                        // overflow mode is set and rounding keeps its zero value. Any parts after
                        // a second colon are ignored.
                        var modes = xmlReader.Value.Split(':');
                        overflow = (OverflowMode)Enum.Parse(typeof(OverflowMode), modes[0]);
                        if (modes.Length > 1)
                        {
                            rounding = (QuantizationMode)Enum.Parse(typeof(QuantizationMode), modes[1]);
                        }
                        break;
                }
            }
            // Moves the reader from the attributes back to the element node, so the outer Read
            // loop continues past this entry.
            xmlReader.MoveToElement();
            // Every entry read back gets FixedPointRange as its range argument.
            return FixedPointOutputLimits.Create(strategy, FixedPointWordLengthLimit.FixedPointRange, limit, offset);
        }

        private void SerializeParameter(XmlWriter xmlWriter, string operatorClass, FixedPointOutputLimits outputLimits, OverflowMode overflow, QuantizationMode quantize)
        {
            xmlWriter.WriteStartElement(operatorClass);

            var limit = outputLimits.WordLengthLimitReference;
            xmlWriter.WriteAttributeString("WordLengthLimit", limit.ToString());
            // Only a TargetLimit writes its offset. Other limits write none and are read back with
            // an offset of 0.
            if (limit == FixedPointWordLengthLimit.TargetLimit)
            {
                xmlWriter.WriteAttributeString("WordLengthLimitOffset", outputLimits.WordLengthLimitOffset.ToString(CultureInfo.InvariantCulture));
            }
            xmlWriter.WriteAttributeString("LimitStrategy", outputLimits.Strategy.ToString());
            // Both modes share one attribute joined by a colon, and ConvertToParameter splits them
            // apart again.
            xmlWriter.WriteAttributeString("WordLengthReductionMode", overflow.ToString() + ":" + quantize.ToString());

            xmlWriter.WriteEndElement();
        }

        /// <inheritdoc />
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            // Two parameter objects compare with Equals, and two nulls count as equal. A null
            // against a value, or any value that is not FixedPointParameters, is unequal.
            if (sourceValue is FixedPointParameters && targetValue is FixedPointParameters)
            {
                return sourceValue.Equals(targetValue);
            }
            if (sourceValue == null && targetValue == null)
            {
                return true;
            }
            return false;
        }
    }
}
