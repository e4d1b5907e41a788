using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Property serializer for safely serializing a <see cref="ISystemModelContent"/> reference on an <see cref="Element"/>.
    /// </summary>
    public class SystemModelContentSerializer : BaseSystemModelPropertySerializer
    {
        private const string FixupName = "SystemModelContentSerializerParseCompleteFixup";

        /// <summary>
        /// Gets the singleton instance which will throw an exception in PostParseFixup
        /// if the resolve of the ModelContentPath fails to succeed.
        /// </summary>
        public static SystemModelContentSerializer Instance { get; } = new SystemModelContentSerializer(true);

        /// <summary>
        /// Gets the singleton instance which will not throw an exception in PostParseFixup
        /// if the resolve of the ModelContentPath fails to succeed.
        /// Instead, it will set the value of the content to null.
        /// </summary>
        /// <remarks>This should only be used by ExecutionFramework's MethodCallEditInfoSerializer.</remarks>
        public static SystemModelContentSerializer InstanceNoThrow { get; } = new SystemModelContentSerializer(false);

        private readonly bool _throwIfNotResolved;

        /// <summary>
        /// Serializer that serializes from an <see cref="SystemModelContent"/> property on an <see cref="Element"/>,
        /// deserializes the text represenation of the <see cref="SystemModelContent"/> as an relative model content path, and resolves that back to an actual
        /// model element when in post-parse fixup. This ensures that the post-parse fixup does primarily happen after ID references
        /// are fixed up thus ensuring containment.
        /// </summary>
        protected SystemModelContentSerializer(bool throwIfNotResolved)
            : base()
        {
            _throwIfNotResolved = throwIfNotResolved;
        }

        /// <summary>
        /// Generates the content path based on the containing element next to the value and puts that onto the generator.
        /// </summary>
        /// <param name="symbol">Property being serialized.</param>
        /// <param name="generator">Element property generator used to write properties on other elements.</param>
        /// <param name="value">The value of the property to persist.</param>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The facade check runs only under tests, so production writes go ahead without it.
            if (GlobalTestingState.IsInTestCode)
            {
                Log.Assert(3224522348, SystemModelCoreUtilities.FindSystemModelFacade<IFacade>(generator.Owner) != null, "Owner must be under a system model facade.");
            }

            string escapedAbsolutePath = SystemModelSerializationUtilities.GetSystemModelPath((SystemModelContent)value);

            generator.WriteValue(escapedAbsolutePath);
        }

        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            // A missing or empty value leaves the property unset instead of resolving to null
            // content.
            if (string.IsNullOrEmpty(parser.PropertyValue))
            {
                // treat null or empty strings as null
                return false;
            }

            var resolver = new SystemModelPathResolver(parser.PropertyValue, parser);
            // Resolution is put off until the whole file is parsed, because the target content may
            // appear later in the document or not exist until mappings are fixed up.
            parser.RegisterPostParseFixup(
                (Element element, IElementServices services) =>
                {
                    PostParseFixup(resolver, symbol, element, services, parser, _throwIfNotResolved);
                },
                FixupName);

            // we need to ensure that the SystemModel content id references have been parsed and resolved first
            // we also need the post parse fixups of the Mapping itself in case we need to reapply superimpositions
            // (because remember that a given Mapping that we are looking up from, may or may not have happened its post parse fixup yet).
            parser.Parser.AddPostParseFixupOrder("IdReferenceFixup", FixupName);
            // Mapping fixups may reapply superimpositions, so the content being looked up must
            // exist before this fixup runs.
            parser.Parser.AddPostParseFixupOrder("MappingPostParseFixup", FixupName);
            parser.Parser.AddPostParseFixupOrder("NationalInstruments.Restricted.SourceModel.SystemModelContentPostParseFixup", FixupName);
            return true;
        }

        private static void PostParseFixup(SystemModelPathResolver resolver, SerializablePropertySymbol symbol, Element element, IElementServices services, IElementPropertyParser parser, bool throwIfNotResolved)
        {
            var newContentPathUnescaped = resolver.Resolve();

            IEnvoyFacade envoyFacade = SystemModelCoreUtilities.FindSystemModelFacade<IEnvoyFacade>(element);

            ISystemModelContent content = null;
            try
            {
                // Always passes true, so failures throw; for the no-throw instance the catch below
                // turns that into a null value.
                content = SystemModelSerializationUtilities.ResolveSuperimposedContent(
                    envoyFacade.RootSuperimpositionIdentifier,
                    element.TransactionRecruiter,
                    newContentPathUnescaped.EscapedAbsoluteModelContentPath,
                    true);
            }
            // EFSDK30485: Handling ModelParserException when ResolveSuperimposedContent is unable to resolve a Process/Instance exported adapter.
            // Setting the value to null - this aligns with the old behavior for Process/Instance exported adapters to be resolved in ERG tree code.
            catch (ModelParserException) when (!throwIfNotResolved)
            {
            }

            // Runs even when resolution failed, so the property is then set to null.
            element.SetPropertyValue(symbol, content);
        }

        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return (SystemModelContent)currentValue != null;
        }

        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Deep copy is refused, so a copy cannot carry a reference into another model.
            copiedValue = null;
            return false;
        }
    }

    /// <summary>
    /// Base class that provides common functionality for property serializers related to the system model.
    /// </summary>
    public class BaseSystemModelPropertySerializer : BasePropertySerializer
    {
        public override IEnumerable<NationalInstruments.DynamicProperties.ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                yield return new NationalInstruments.DynamicProperties.ParsableNamespaceVersionCompatibility(SystemModelCoreNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
