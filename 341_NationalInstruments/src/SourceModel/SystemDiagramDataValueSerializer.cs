/*
 * Provides a single shared serializer for system diagram data values that extends the base data
 * value serializer in two ways. When a parser is prepared, it adds an ordering between the mapping
 * post-parse fixup and this serializer's fixup, then lets the base class add its own orderings. It
 * also reports the SystemModelCore namespace at version zero as parsable, ahead of every
 * compatibility entry the base class yields.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// SourceModel DataValue serializer for system diagrams
    /// </summary>
    public class SystemDiagramDataValueSerializer : DataValueSerializer
    {
        /// <summary>
        /// This is the only instance, because the constructor is protected. Callers reach it
        /// through Instance.
        /// </summary>
        private static readonly SystemDiagramDataValueSerializer _singletonInstance = new SystemDiagramDataValueSerializer();

        /// <summary>
        /// Protected constructor for SystemDiagramDataValueSerializer
        /// </summary>
        protected SystemDiagramDataValueSerializer()
        {
        }

        /// <summary>
        /// The singleton instance of <see cref="SystemDiagramDataValueSerializer"/>
        /// </summary>
        public static IElementPropertySerializer Instance => _singletonInstance;

        /// <inheritdoc />
        public override void AddPostParseFixupOrder(IElementPropertyParser parser, string dataValueSerializerPostParseFixupName)
        {
            // The mapping fixup name is passed first and this serializer's fixup name second. The
            // call is made before the base class registers its own ordering.
            parser.Parser.AddPostParseFixupOrder("MappingPostParseFixup", dataValueSerializerPostParseFixupName);
            base.AddPostParseFixupOrder(parser, dataValueSerializerPostParseFixupName);
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // The iterator runs lazily, yielding this entry first and then the base entries in
                // their original order.
                yield return new ParsableNamespaceVersionCompatibility(
                    "http://www.ni.com/SystemDesigner/SystemModelCore",
                    NamespaceSchema.VersionZero);
                foreach (var compatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compatibility;
                }
            }
        }
    }
}
