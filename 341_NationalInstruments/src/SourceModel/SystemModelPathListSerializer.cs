using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Serializes and deserializes a comma separated list of system model content paths.
    /// </summary>
    internal sealed class SystemModelPathListSerializer : BaseSystemModelPropertySerializer
    {
        public static SystemModelPathListSerializer Instance { get { return _instance; } }

        private SystemModelPathListSerializer() { }

        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var systemModelContentPathList = (List<SystemModelContentPath>)value;
            // Paths are written joined by commas with no spaces; parsing trims each entry and
            // drops empty ones, so "a, ,b" reads back as two paths.
            var stringToWrite = string.Join(",", systemModelContentPathList.Select(x => x.EscapedAbsoluteModelContentPath));
            generator.WriteValue(stringToWrite);
        }

        /// <summary>
        /// Splits a serialized list of SystemModelContentPaths at the comma and removes and empty values.
        /// </summary>
        /// <remarks>This was refactored out of TryParse so the logic could be tested directly.</remarks>
        /// <param name="serializedPathList">The serialized path list to split and process.</param>
        private static IEnumerable<string> SplitSerializedSystemModelContentPathList(string serializedPathList)
        {
            return serializedPathList
                .Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(item => item.Trim())
                .Where(item => !string.IsNullOrEmpty(item));
        }

        /// <summary>
        /// This converts a path string of hierarchies separated by commas into a list of <see cref="SystemModelContentPath" />
        /// </summary>
        /// <param name="serializedPathList">The comma separated list of paths.</param>
        public static IEnumerable<SystemModelContentPath> ConvertCommaSeparatedStringToSystemModelContentPathList(string serializedPathList)
        {
            return SplitSerializedSystemModelContentPathList(serializedPathList)
                .Select(path => new SystemModelContentPath(path));
        }

        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            var propertyValue = parser.PropertyValue;

            // For a cut, ids are kept as they are; otherwise each path is resolved after the whole
            // document has been parsed.
            if (parser.ParseReason == ParseReason.PropertyCut)
            {
                value = ConvertCommaSeparatedStringToSystemModelContentPathList(propertyValue).ToList();
            }
            else
            {
                var paths = SplitSerializedSystemModelContentPathList(propertyValue).ToList();
                var valueList = new List<SystemModelContentPath>();
                // The list is returned empty and only filled by the fixup, so it stays empty until
                // post-parse fixups have run.
                value = valueList;

                var resolverList = new List<SystemModelPathResolver>();

                foreach (var path in paths)
                {
                    // Create the resolver here in order to collect all the associated IdContainers.
                    var resolver = new SystemModelPathResolver(path, parser);
                    resolverList.Add(resolver);
                }

                parser.RegisterPostParseFixup((owner, services) =>
                    {
                        // Fix up the propertyValue to contain updated content identifiers.
                        foreach (var resolver in resolverList)
                        {
                            var resolvedPath = resolver.Resolve();
                            valueList.Add(resolvedPath);
                        }
                    });
            }

            return true;
        }

        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            var systemModelContentPaths = (List<SystemModelContentPath>)currentValue;
            return systemModelContentPaths != null && systemModelContentPaths.Count > 0;
        }

        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            copiedValue = null;
            // Returning false refuses a deep copy, so the copy logic has to handle the list some
            // other way.
            return false;
        }

        private static readonly SystemModelPathListSerializer _instance = new SystemModelPathListSerializer();
    }
}
