using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Provides serialization of and for <see cref="SystemModelContentPath"/>.
    /// </summary>
    internal class SystemModelPathListSerializer : BaseSystemModelPropertySerializer
    {
        /// <summary>
        /// A single shared instance serves every property that uses this serializer, so the class
        /// must hold no per-parse state; the private constructor keeps it that way.
        /// </summary>
        private static readonly SystemModelPathListSerializer _instance = new SystemModelPathListSerializer();

        /// <summary>
        /// Gets an instance of the <see cref="SystemModelPathListSerializer"/>.
        /// </summary>
        public static SystemModelPathListSerializer Instance
        {
            get { return _instance; }
        }

        private SystemModelPathListSerializer() { }

        /// <inheritdoc/>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The value is cast directly, so a null list or another type throws here; IsSet
            // returning false for null or empty lists means such values are normally not written.
            var pathList = (List<SystemModelContentPath>)value;
            var escapedPaths = pathList.Select(x => x.EscapedAbsoluteModelContentPath);
            // Paths are joined with a bare comma, so the escaped form is relied on to keep a
            // literal comma out of each path, or the reader would split it in two.
            var commaSeparatedPaths = string.Join(",", escapedPaths);
            generator.WriteValue(commaSeparatedPaths);
        }

        /// <summary>
        /// Empty entries and whitespace-only items are dropped, so ",a, ,b," reads back as two
        /// paths and an empty string gives an empty list.
        /// </summary>
        private static IEnumerable<string> SplitSerializedSystemModelContentPathList(string serializedPathList) => serializedPathList
            .Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
            .Select(item => item.Trim())
            .Where(item => !string.IsNullOrEmpty(item));

        /// <summary>
        /// Converts a comma separated string to a list of System Model paths.
        /// </summary>
        /// <param name="serializedPathList">Serialized path list.</param>
        public static IEnumerable<SystemModelContentPath> ConvertCommaSeparatedStringToSystemModelContentPathList(string serializedPathList) => SplitSerializedSystemModelContentPathList(serializedPathList)
            .Select(path => new SystemModelContentPath(path));

        /// <inheritdoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            var serializedPathList = parser.PropertyValue;

            // Loading.
            if (parser.ParseReason == ParseReason.Load)
            {
                // On a plain load the escaped paths are used as written, with no ID remapping.
                value = ConvertCommaSeparatedStringToSystemModelContentPathList(serializedPathList).ToList();
            }
            // Porting.
            else
            {
                // Any other parse reason goes through resolvers, which may register ID fixups when
                // the reason includes IdResolveInPlace.
                var escapedPathList = SplitSerializedSystemModelContentPathList(serializedPathList).ToList();

                var valueList = new List<SystemModelContentPath>();
                // The list is handed out empty now and filled only when the post-parse fixup runs,
                // so anyone reading the value before that sees no paths.
                value = valueList;

                // This list must to be separate from the valueList because we must first resolve
                // all of the IDs, and then resolve our full SystemModelContentPath.
                // Resolving the SystemModelContentPath requires the contents to be in their final state,
                // which we don't potentially have yet, so we split it out for pre-resolution.
                var resolverList = new List<SystemModelPathResolver>();

                foreach (string path in escapedPathList)
                {
                    var resolver = new SystemModelPathResolver(path, parser);
                    resolverList.Add(resolver);
                }

                // The fixup runs after identifier fixups have rewritten the IDs, and it adds paths
                // in the same order as the serialized list.
                parser.RegisterPostParseFixup((owner, services) =>
                {
                    // At this point all of the IDs are resolved in the resolvers,
                    // and so we can resolve the SystemModelContentPath.
                    foreach (var resolver in resolverList)
                    {
                        var resolvedPath = resolver.Resolve();
                        valueList.Add(resolvedPath);
                    }
                });
            }

            // Parsing always reports success here; a malformed path throws from the resolver
            // constructor rather than returning false.
            return true;
        }

        /// <inheritdoc/>
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            var pathList = (List<SystemModelContentPath>)currentValue;
            // An empty list counts as unset, so it is left out of the file and reads back as null
            // rather than as an empty list.
            return pathList != null && pathList.Count > 0;
        }

        /// <inheritdoc/>
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Return false because SystemModelContentPath is currently immutable and thus never needs deep copied.
            copiedValue = null;
            // Returning false means no separate copy is made, which holds only while the paths
            // stay immutable.
            return false;
        }
    }
}
