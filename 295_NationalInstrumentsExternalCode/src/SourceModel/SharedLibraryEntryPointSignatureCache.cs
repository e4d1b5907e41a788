/*
 * Caches the function signature of a shared library entry point and adds an AllowInlining flag to
 * what the base cache keeps. The flag is copied from the entry point's SharedLibraryDefinition
 * when the cache is initialized from the model. It is re-read when a transaction on a
 * SharedLibraryEntryPoint changes a property named AllowInlining, and such a change also counts as
 * a signature change. When the function type is built, the flag and IsReentrant together decide
 * inlining into the caller, and the function is always marked static.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    internal class SharedLibraryEntryPointSignatureCache : ExternalLibraryEntryPointSignatureCache
    {
        /// <summary>
        /// Value of the 'XmlElementName' XML element.
        /// </summary>
        private const string ElementName = "SharedLibraryEntryPointSignatureCache";

        /// <inheritdoc />
        public bool AllowInlining { get; set; }

        /// <summary>
        /// Registers AllowInlining as a dynamic property with a boolean serializer and false as its
        /// default.
        /// </summary>
        public static readonly PropertySymbol AllowInliningPropertySymbol = ExposeStaticProperty<SharedLibraryEntryPointSignatureCache>(
            "AllowInlining",
            obj => obj.AllowInlining,
            (obj, value) => obj.AllowInlining = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// The constructor is protected, so outside code gets instances through the factory method,
        /// which also runs Initialize.
        /// </summary>
        protected SharedLibraryEntryPointSignatureCache(){}

        /// <summary>
        /// A model entry point used by xml serialization framework.
        /// </summary>
        /// <param name="elementCreateInfo"> Create information containing xml reader, subelement namespaces, and source model partition. </param>
        /// <returns> Returns an instance of this element type which was deserialized from the current XML document. </returns>
        [XmlParserFactoryMethodAttribute(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        public static SharedLibraryEntryPointSignatureCache SharedLibraryEntryPointSignatureCacheFactory(IElementCreateInfo elementCreateInfo)
        {
            var result = new SharedLibraryEntryPointSignatureCache();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <inheritdoc />
        protected override FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // New caches come from the same XML factory entry point, so they are built and
            // initialized the same way as parsed ones.
            return SharedLibraryEntryPointSignatureCacheFactory(elementCreateInfo);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Yields the prefix followed by the envoy's name, or just the prefix ending in "= "
            // when no envoy is associated.
            return "SharedLibraryEntryPointSignatureCache = " + (AssociatedEnvoy == null ? string.Empty : AssociatedEnvoy.Name.ToString());
        }

        /// <inheritdoc />
        protected override void InitializeFromModelInternal(Element model)
        {
            // The cast throws InvalidCastException for any element that is not a
            // SharedLibraryEntryPoint. AllowInlining is set before the base initialization runs.
            var entryPoint = (SharedLibraryEntryPoint)model;
            AllowInlining = entryPoint.SharedLibraryDefinition.AllowInlining;
            base.InitializeFromModelInternal(model);
        }

        /// <inheritdoc />
        protected override ExternalLibraryDiagramParameterCacheInfo CreateDiagramParameterCacheInfo(ExternalLibraryDiagramParameter diagramParameter, ConnectorPaneTerminal terminal)
        {
            return SharedLibraryDiagramParameterCacheInfo.CreateDataItemCacheInfo(ElementCreateInfo.ForNew, (SharedLibraryDiagramParameter)diagramParameter, terminal);
        }

        /// <inheritdoc />
        protected override bool IsSignatureChange(TransactionItem transaction)
        {
            // For example, a transaction on a SharedLibraryEntryPoint with PropertyName
            // AllowInlining is a signature change even when the base check says no. The same
            // property name on any other element type is left to the base check.
            var affectedElementIsTarget = transaction.TargetElement is SharedLibraryEntryPoint;
            var isAllowInliningProperty = transaction.PropertyName == nameof(AllowInlining);
            return base.IsSignatureChange(transaction) || affectedElementIsTarget && isAllowInliningProperty;
        }

        /// <inheritdoc />
        protected override void ModifyFunctionBuilderBeforeCreatingType(NIFunctionBuilder builder)
        {
            // The base adjustments run first, so the two settings below override anything the base
            // sets. A reentrant cache with AllowInlining true inlines, but AllowInlining true on a
            // non-reentrant cache does not.
            base.ModifyFunctionBuilderBeforeCreatingType(builder);
            builder.InlineIntoCaller = IsReentrant && AllowInlining;
            builder.IsStatic = true;
        }

        /// <inheritdoc/>
        protected override void HandleFunctionSignaturePropertyChanges(TransactionItem transactionItem)
        {
            // Refreshes the cached flag from the entry point's definition before the base handler
            // sees the change. Other property names and other target elements skip the refresh.
            var entryPoint = transactionItem.TargetElement as SharedLibraryEntryPoint;
            if (entryPoint != null && transactionItem.PropertyName == nameof(AllowInlining))
            {
                AllowInlining = entryPoint.SharedLibraryDefinition.AllowInlining;
            }
            base.HandleFunctionSignaturePropertyChanges(transactionItem);
        }

        /// <summary>
        /// Gets the ParsableNamespaceVersionCompatibility list for this element.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var item in base.ParsableNamespaceVersionCompatibility)
                    yield return item;
                // Appends this namespace at VersionZero after every entry the base reports.
                yield return new ParsableNamespaceVersionCompatibility(ExternalCodeNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
