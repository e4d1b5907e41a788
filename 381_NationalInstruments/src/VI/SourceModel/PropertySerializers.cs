/*
 * Supplies custom property serializers for case structures. The pattern serializer writes a case
 * diagram's pattern string as is, but on load it does not apply it at once: it registers a
 * post-parse fixup that sets and normalizes the pattern on the owning CaseDiagram, ordered to run
 * after the data type serializer's fixup. The data type serializer parses a type string and passes
 * the result to the owner's SetOwnedDataType. It also accepts the VI namespace at version zero.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Reflection;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

#pragma warning disable 1570

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Serialize the Case Diagram's Pattern</summary>
    public class CaseDiagramPatternSerializer : BaseVIPropertySerializer
    {
        /// <summary>
        /// InPostParseFixup is raised only around SetAndNormalizePattern; any owner other than a
        /// CaseDiagram throws.
        /// </summary>
        static void FixupCaseDiagramPattern(Element owner, string pattern)
        {
            CaseDiagram cd = owner as CaseDiagram;
            if (cd != null)
            {
                cd.InPostParseFixup = true;
                cd.SetAndNormalizePattern(pattern);
                cd.InPostParseFixup = false;
            }
            else
            {
                throw new InvalidOperationException("FixupDiagramPattern expects owner to be a CaseDiagram.");
            }   
        }

        /// <inheritdoc/>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            string pattern = value as string;
            if (value != null)
            {
                generator.WriteValue(pattern);
            }
        }

        /// <inheritdoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // The property first gets the default value; the real pattern text is captured here
            // and applied later by the fixup.
            value = symbol.GetDefaultValue(parser.Owner);
            string pattern = parser.PropertyValue;

            // This ordering makes the pattern fixup run after the data type fixup has been
            // applied.
            parser.Parser.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, CaseDiagramPatternSerializerPostParseFixupName);
            parser.RegisterPostParseFixup((element, services) => FixupCaseDiagramPattern(element, pattern), CaseDiagramPatternSerializerPostParseFixupName);
            return true;
        }

        /// <summary>Static field for PostParseFixup Name</summary>
        public static readonly string CaseDiagramPatternSerializerPostParseFixupName = NationalInstruments.Core.LocalizationHelpers.NotLocalized("FixupCaseDiagramPattern");
    }

    /// <summary>Serializes the data type of a case structure.</summary>
    public class CaseStructureDataTypeSerializer : DataTypeSerializer
    {
        /// <inheritdoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            IDataTypeReferenceOwner dataTypeOwner = parser.Owner as IDataTypeReferenceOwner;
            // The parsed type is stored through the owner's SetOwnedDataType under this symbol.
            value = DataTypeSerializationHelpers.ParseTypeStringRunPostParseSetter(symbol, parser, parser.PropertyValue,
                dataType => dataTypeOwner.SetOwnedDataType(dataType, symbol));
            return true;
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Version zero of the VI namespace is listed first, followed by every version the
                // base serializer accepts.
                yield return new ParsableNamespaceVersionCompatibility(VINAMESPACES.VI, NamespaceSchema.VersionZero);
                foreach (var parsableVersion in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return parsableVersion;
                }
            }
        }
    }
    
}
