/*
 * Serializes SystemModelContentPath property values through one shared instance. Generate writes
 * the path's escaped absolute form. TryParse defers resolution: it builds a
 * SystemModelPathResolver from the raw property text and registers a post-parse fixup that later
 * resolves the path and sets it on the element. IsSet treats a null path or an empty escaped path
 * as not set, and deep copy is always declined.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal sealed class SystemModelPathSerializer : BaseSystemModelPropertySerializer
    {
        #region Static

        public static SystemModelPathSerializer Instance
        {
            get { return _instance; }
        }
        /// <summary>
        /// The private constructor makes this field the only instance, and Instance returns it.
        /// </summary>
        private static readonly SystemModelPathSerializer _instance = new SystemModelPathSerializer();

        #endregion
        #region Consturctors

        private SystemModelPathSerializer() { }

        #endregion
        #region Generation

        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The cast throws InvalidCastException if value is not a SystemModelContentPath.
            generator.WriteValue(((SystemModelContentPath) value).EscapedAbsoluteModelContentPath);
        }
        #endregion
        #region Parsing

        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // value stays null even on success, because the resolved path is set on the element by
            // the fixup, not returned here.
            value = null;
            try
            {
                var resolver = new SystemModelPathResolver(parser.PropertyValue, parser);
                // The path is resolved only after parsing is done, through the resolver captured
                // by this closure.
                parser.RegisterPostParseFixup((element, services) =>
                {
                    var systemModelContentPath = resolver.Resolve();

                    element.SetPropertyValue(symbol, systemModelContentPath);
                });
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // This only catches failures from creating the resolver or registering the fixup,
                // since Resolve runs later, outside this try.
                return false;
            }
            return true;
        }

        #endregion
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            var systemModelContentPath = currentValue as SystemModelContentPath;
            // The default value is not used; only a non-empty escaped path counts as set.
            return systemModelContentPath != null && !string.IsNullOrEmpty(systemModelContentPath.EscapedAbsoluteModelContentPath);
        }

        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            copiedValue = null;
            // No copy is ever produced, and copiedValue is left null.
            return false;
        }
    }
}
