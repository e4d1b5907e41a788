/*
 * Parses inline text with MixedInlineParser and turns the resulting node tree into either a
 * runtime value or an IDataType. For values, an empty root gives string.Empty and a lone scalar is
 * converted directly. Anything else is first examined by InlineTypeConverter. When no type was
 * written, InlineInferredTypeConverter infers one, and InlineDataConverter then builds the value
 * for that type. Each call replaces the parser, which the instance owns until it is disposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    public sealed class MixedInlineConverter : IDisposable
    {
        private MixedInlineParser _parser;

        /// <summary>
        /// Disposes any parser left from an earlier call before creating a new one, so one instance
        /// can convert several strings in turn.
        /// </summary>
        private void InitializeParser(string text, InlineConverterModes tokenizerMode)
        {
            if (_parser != null)
            {
                _parser.Dispose();
                _parser = null;
            }

            _parser = new MixedInlineParser(text, tokenizerMode);
        }

        /// <summary>
        /// Creates, uses and disposes a converter for a single type conversion in DataType mode.
        /// </summary>
        public static IDataType ToDataType(string encodedText)
        {
            using (MixedInlineConverter element = new MixedInlineConverter())
            {
                return element.ConvertDataType(encodedText, InlineConverterModes.DataType);
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tokenizer", Justification = "TODO")]
        public object ConvertData(string text, IDataType expectedDataType, InlineConverterModes tokenizerMode)
        {
            // If we don't reinitialize our parser, then 
            // ConvertData can't be called again.  InitializeParser will
            // dispose of the old one and create a new one.
            InitializeParser(text, tokenizerMode);
            InlineNode rootNode = _parser.Parse();
            InlineEmptyNode empty = rootNode as InlineEmptyNode;
            if (empty != null)
            {
                // Empty text converts to the empty string whatever expectedDataType is.
                return string.Empty;
            }

            InlineScalarLiteral scalarLiteral = rootNode as InlineScalarLiteral;
            if (scalarLiteral != null)
            {
                // A root scalar uses the caller's tokenizerMode. Scalars inside arrays go through
                // the three-argument Convert, which passes InlineConverterModes.Data instead.
                return scalarLiteral.Convert(CultureInfo.InvariantCulture, expectedDataType, tokenizerMode);
            }

            InlineTypeConverter conv = new InlineTypeConverter();
            rootNode.AcceptVisitor(conv);

            if (conv.HasData)
            {
                Type specifiedType = conv.SpecifiedType;
                // No type was written, so one is inferred from the literal contents.
                if (specifiedType == null)
                {
                    InlineInferredTypeConverter inferredTypeConverter = new InlineInferredTypeConverter(CultureInfo.InvariantCulture, expectedDataType);
                    rootNode.AcceptVisitor(inferredTypeConverter);
                    specifiedType = inferredTypeConverter.InferredType;
                }

                if (specifiedType != null)
                {
                    // All data is built with the invariant culture, so number formats do not
                    // depend on the current culture.
                    InlineDataConverter dataConverter = new InlineDataConverter(specifiedType, CultureInfo.InvariantCulture, expectedDataType);
                    rootNode.AcceptVisitor(dataConverter);
                    return dataConverter.Data;
                }

                throw new InlineConverterException("cannot create data from text");
            }

            // When the tree holds a type but no data, the value is the default value of the
            // BuiltinDataType for that type.
            return BuiltinDataType.FromType(conv.SpecifiedType).CreateDefaultValue();
        }


        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tokenizer", Justification = "TODO")]
        public IDataType ConvertDataType(string text, InlineConverterModes tokenizerMode)
        {
            InitializeParser(text, tokenizerMode);
            InlineNode rootNode = _parser.Parse();
            InlineEmptyNode empty = rootNode as InlineEmptyNode;
            if (empty != null)
            {
                // Unlike ConvertData, empty text is an error when a type is requested.
                throw new InlineConverterException("cannot create type from an empty string");
            }

            InlineTypeConverter conv = new InlineTypeConverter();
            rootNode.AcceptVisitor(conv);

            return BuiltinDataType.FromType(conv.SpecifiedType);
        }

        /// <summary>
        /// Releases unmanaged and managed resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            if (_parser != null)
            {
                _parser.Dispose();
            }
        }
    }
}
