using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This class caches a given DotNetEntryPoint's signature.  
    /// </summary>
    internal class DotNetEntryPointSignatureCache : ExternalLibraryEntryPointSignatureCache, IDataTypeReferenceOwner
    {
        /// <summary>
        /// Must match the name in the XmlParserFactoryMethod attribute on
        /// CreateDotNetEntryPointSignatureCache, since the parser pairs the two by name and
        /// namespace.
        /// </summary>
        private const string ElementName = "DotNetEntryPointSignatureCache";

        /// <summary>
        /// Gets the Xml element name for this instance. If the specific instance has a corresponding factory
        /// method registered with <see cref="T:NationalInstruments.SourceModel.ParserFactoryMethodRuntimeRegistry"/>, the name
        /// returned from this property must match the name defined in the attribute on the factory method.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler"); }
        }

        #region Constructor and static creation methods

        /// <summary>
        /// Factory method for creating a DotNetEntryPointSignatureCache element from its serialized form.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the element that wil be created, such as it's
        /// XmlAttribute values and owning Document.</param>
        /// <returns>The created DotNetEntryPointSignatureCache element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        public static DotNetEntryPointSignatureCache CreateDotNetEntryPointSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            var ret = new DotNetEntryPointSignatureCache();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Create a function signature cache for this entry point.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to crate the instance.</param>
        /// <returns>The new function signature storage instance with DotNetEntryPointSignatureCache type.</returns>
        protected override FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // The base class calls this to make new cache instances, so overriding it keeps copies
            // of this cache the .NET-specific type.
            return CreateDotNetEntryPointSignatureCache(elementCreateInfo);
        }
        #endregion

        #region Common Properties in 'IsStatic', 'IsConstructor', 'ActualDotNetFunctionName', 'DeclaringType'
        /// <summary>
        /// This property symbol is used to get/set the IsStatic for the method or constructor.
        /// </summary>
        public static readonly PropertySymbol IsStaticSymbol = Element.ExposeStaticProperty<DotNetEntryPointSignatureCache>(
            "IsStatic",
            (obj) => obj.IsStatic,
            (obj, value) => obj.IsStatic = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// This property symbol is used to get/set the IsConstructor setting.
        /// </summary>
        public static readonly PropertySymbol IsConstructorSymbol = Element.ExposeStaticProperty<DotNetEntryPointSignatureCache>(
            "IsConstructor",
            (obj) => obj.IsConstructor,
            (obj, value) => obj.IsConstructor = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// This property symbol is used to get/set the actual DotNet function name of the method of constructor called by the VI.
        /// </summary>
        public static readonly PropertySymbol ActualDotNetFunctionNameSymbol = Element.ExposeStaticProperty<DotNetEntryPointSignatureCache>(
            "ActualDotNetFunctionName",
            (obj) => obj.ActualDotNetFunctionName,
            (obj, value) => obj.ActualDotNetFunctionName = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// This property symbol is used to get/set the actual DotNet declaring type of the method of constructor called by the VI.
        /// </summary>
        public static readonly PropertySymbol DeclaringTypeSymbol = Element.ExposeStaticProperty<DotNetEntryPointSignatureCache>(
            "DeclaringType",
            (obj) => obj.DeclaringType,
            (obj, value) => obj.DeclaringType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);
        #endregion

        /// <summary>
        /// Gets the declaring type of the method/constructor that is associated with this call node.
        /// </summary>
        public ValriTor DeclaringType { get; private set; }

        /// <summary>
        /// Gets whether the method for the node is a DotNetClassConstructor.
        /// </summary>
        public bool IsConstructor { get; private set; }

        /// <summary>
        /// Gets a value that indicates whether or not the DotNetEntryPoint
        /// is a static method.
        /// </summary>
        public bool IsStatic { get; private set; }

        /// <summary>
        /// Gets the Actual function name of the method/Constructor that is associated with this call node
        /// </summary>
        public string ActualDotNetFunctionName { get; private set; }

        /// <summary>
        /// Gets the declaring type name for this .NET call node
        /// </summary>
        public string DeclaringTypeName
        {
            get
            {
                // Only the last dotted segment is kept, so a user-defined name like
                // "System.IO.File" gives "File"; an unset type gives an empty string rather than
                // throwing.
                return (!DeclaringType.IsUnset()) ? DeclaringType.GetUserDefinedName().Split(new[] { '.' }).Last() : string.Empty;
            }
        }

        /// <summary>
        /// Initialize this object with the properties from the model
        /// </summary>
        /// <param name="model">The model used to initialize the cache.</param>
        protected override void InitializeFromModelInternal(Element model)
        {
            // The cast throws if the model is not a DotNetEntryPoint; this cache is only meant to
            // be made from one.
            var dotNetModel = (DotNetEntryPoint)model;
            DeclaringType = dotNetModel.EntryPointClassType;
            IsStatic = dotNetModel.IsStatic;
            IsConstructor = dotNetModel.IsConstructor;
            ActualDotNetFunctionName = dotNetModel.Symbol;
            // The .NET fields are set before the base call so that anything the base builds from
            // the model can already see them.
            base.InitializeFromModelInternal(model);
        }

        /// <summary>
        /// Add the actual .NET method name and .NET declaring type to the parameter type.
        /// These attributes will cause the parameter type to match if the method is exactly the same.
        /// </summary>
        /// <param name="builder">The builder of the parameter type.</param>
        protected override void ModifyFunctionBuilderBeforeCreatingType(NIFunctionBuilder builder)
        {
            // Base attributes are added first, then the method name and short declaring type name,
            // so two signatures match only when the called .NET member is the same.
            base.ModifyFunctionBuilderBeforeCreatingType(builder);
            builder.AddAttributesForDotNetEntryPointSignatureType(ActualDotNetFunctionName, DeclaringTypeName);
            // The cached signature type is always marked static, whatever IsStatic says for the
            // real member; IsStatic is stored separately for that.
            builder.IsStatic = true;
        }

        /// <summary>
        /// Create the diagram parameter cache information for this DotNetEntryPointSignatureCache.
        /// </summary>
        /// <param name="diagramParameter">The diagram parameter to create the cache info.</param>
        /// <param name="terminal">The terminal affiliated with the diagram parameter.</param>
        /// <returns>
        /// A DotNetEntryPointDiagramParameterCacheInfo instance.
        /// </returns>
        protected override ExternalLibraryDiagramParameterCacheInfo CreateDiagramParameterCacheInfo(ExternalLibraryDiagramParameter diagramParameter, ConnectorPaneTerminal terminal)
        {
            // The cast assumes every diagram parameter reaching a .NET signature cache is a
            // DotNetEntryPointDiagramParameter, and throws otherwise.
            return DotNetEntryPointDiagramParameterCacheInfo.CreateDataItemCacheInfo(new ElementCreateInfo(diagramParameter.Host), (DotNetEntryPointDiagramParameter)diagramParameter, terminal);
        }

        /// <summary>
        /// This member overrides <see cref="NationalInstruments.SourceModel.Element.ParsableNamespaceVersionCompatibility" />.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Base compatibilities are yielded first, then this namespace is added at
                // VersionZero so files written with it still load.
                foreach (var compatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compatibility;
                }
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.NativeBackEndCompiler", NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// If a passed in transaction is a function signature change, returns true. 
        /// </summary>
        /// <param name="transaction">The passed in transaction.</param>
        /// <returns>True if transaction is a signature change, returns false otherwise.</returns>
        protected override bool IsSignatureChange(TransactionItem transaction)
        {
            // "TypeModel" and "Symbol" are the DotNetEntryPoint properties that carry the
            // declaring type and the member name; changes to them count as signature changes along
            // with whatever the base class treats as such.
            return transaction.PropertyName.Equals("TypeModel") ||
                   transaction.PropertyName.Equals("Symbol") ||
                   base.IsSignatureChange(transaction);
        }

        /// <summary>
        /// Align the transaction based on DotNetEntryPointSignatureCache.DeclaringType and DotNetEntryPointSignatureCache.ActualFunctionName.
        /// </summary>
        /// <param name="transactionItem">The transaction item that matters.</param>
        protected override void HandleFunctionSignaturePropertyChanges(TransactionItem transactionItem)
        {
            // Transactions from other element types are ignored here but are still passed to the
            // base handler below.
            var dotNet = transactionItem.TargetElement as DotNetEntryPoint;
            if (dotNet != null)
            {
                switch (transactionItem.PropertyName)
                {
                    case "TypeModel":
                        // The new declaring type is read from the entry point itself rather than
                        // from the transaction value.
                        DeclaringType = dotNet.EntryPointClassType;
                        break;
                    case "Symbol":
                        // Only property transactions carry NewValue; any other kind of "Symbol"
                        // transaction leaves the name unchanged.
                        var asp = transactionItem as PropertyTransactionItem;
                        if (asp != null)
                        {
                            ActualDotNetFunctionName = (string)asp.NewValue;
                        }
                        break;
                }
            }
            // The base runs after DeclaringType and ActualDotNetFunctionName are updated, so it
            // works with the new values.
            base.HandleFunctionSignaturePropertyChanges(transactionItem);
        }

        /// <summary>
        /// Check if it is the transaction item about this cache.
        /// </summary>
        /// <param name="transaction">.NET entry point transactions</param>
        /// <returns>True if the function is being called with a DotNetEntryPoint</returns>
        protected override bool ShouldProcessTransactionItem(TransactionItem transaction)
        {
            // Processes a transaction only when its target, or its nearest DotNetEntryPoint
            // ancestor, is the entry point this cache's envoy refers to; with no envoy the left
            // side is null, so only targets with no such ancestor pass.
            return AssociatedEnvoy?.ReferenceDefinition == transaction.TargetElement.GetFirstSelfAndAncestorOfType<DotNetEntryPoint>();
        }

        /// <summary>
        /// Sets the data type for an owned parameter with the
        /// specified symbol.
        /// </summary>
        /// <param name="dataType">The data type to set.</param>
        /// <param name="symbol">The symbol of the owned parameter.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // DeclaringType is the only owned type, so the symbol is ignored and every symbol maps
            // to it.
            DeclaringType = dataType;
        }

        /// <summary>
        /// Gets the owned data type for the specified parameter.
        /// </summary>
        /// <param name="symbol">The symbol of the owned parameter.</param>
        /// <returns>The specified data type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // Like SetOwnedDataType, any symbol returns DeclaringType.
            return DeclaringType;
        }
    }
}
