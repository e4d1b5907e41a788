using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Provides serialization for SystemModelContentPaths.
    /// </summary>
    internal class SystemModelPathSerializer : BaseSystemModelPropertySerializer
    {
        /// <summary>
        /// One shared instance serves every property, so no per-parse state may live on it.
        /// </summary>
        private static readonly SystemModelPathSerializer _instance = new SystemModelPathSerializer();

        /// <summary>
        /// Gets an instance of the <see cref="SystemModelPathSerializer"/>.
        /// </summary>
        public static SystemModelPathSerializer Instance
        {
            get { return _instance; }
        }

        private SystemModelPathSerializer() {}

        /// <inheritdoc/>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The value is cast directly, so a null or non-path value throws here.
            generator.WriteValue(((SystemModelContentPath)value).EscapedAbsoluteModelContentPath);
        }

        /// <inheritdoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // The value stays null on success too; the real path is set on the element later by
            // the post-parse fixup.
            value = null;
            try
            {
                // Resolve path immediately and store it into resolver if it has any ID need to be resolved.
                var resolver = new SystemModelPathResolver(parser.PropertyValue, parser);
                parser.RegisterPostParseFixup((element, services) =>
                {
                    // At this point root and other path references should be resolved.
                    var resolvedPath = resolver.Resolve();
                    // The property is set through the element rather than through the out value,
                    // because IDs are only final once the fixup runs.
                    element.SetPropertyValue(symbol, resolvedPath);
                });
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            var path = currentValue as SystemModelContentPath;
            // A path whose escaped text is empty counts as unset and is not written.
            return path != null && !string.IsNullOrEmpty(path.EscapedAbsoluteModelContentPath);
        }

        /// <inheritdoc/>
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Return false because SystemModelContentPath is currently immutable and thus never needs deep copied.
            copiedValue = null;
            // Returning false skips the copy, which relies on paths being immutable.
            return false;
        }
    }
}
