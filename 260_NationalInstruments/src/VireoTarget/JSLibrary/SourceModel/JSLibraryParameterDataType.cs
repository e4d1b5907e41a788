using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    // Models the internal data type of a parameter in an JSLibrary external library
    // contains separate internal and diagram types
    /// <summary>
    /// JSLibraryParameterDataType is the data type of each parameter in a JS entry point function. In JavaScript, all
    /// objects have no (static) type, but this data type is valuable for drag and drop negotiation.
    /// </summary>
    public class JSLibraryParameterDataType : ParameterDataType, IDataTypeReferenceOwner
    {
        /// <summary>
        /// This name is shared by the parser attribute and XmlElementName, so saved data types are
        /// located by it.
        /// </summary>
        private const string ElementName = "JavaScriptType";
        /// <summary>
        /// New instances start as Undefined, while the property symbol's default is ValriTor.Unset.
        /// </summary>
        private ValriTor _actualDataType = JSTypes.Undefined;

        /// <summary>
        /// The actual data type that is the JSType
        /// </summary>
        public ValriTor ActualDataType
        {
            get { return _actualDataType; }
            set
            {
                // Assigning an equal type does nothing and records no transaction item.
                if (!_actualDataType.Equals(value))
                {
                    ValriTor oldValue = _actualDataType;
                    _actualDataType = value;
                    // This modifies a persisted value so we need to enlist a transaction item
                    // to handle undoing the operation.
                    TransactionRecruiter.EnlistPropertyItem(this, "ActualDataType", oldValue, value, (ValriTor v, TransactionItemCallbackReason _)  =>
                    {
                        // Undo and redo write the field directly, so the callback never enlists a
                        // second item.
                        _actualDataType = v;
                    }, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// <see cref="PropertySymbol"/> for <see cref="ActualDataType"/>
        /// </summary>
        public static readonly PropertySymbol ActualDataTypeSymbol =
            Element.ExposeStaticProperty<JSLibraryParameterDataType>(
                "ActualDataType",
                obj => obj.ActualDataType,
                (obj, value) => obj.ActualDataType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer,
                ValriTor.Unset);

        /// <summary>
        /// ElementFactory for JSLibraryParameterDataTypeInternal.
        /// </summary>
        /// <param name="info">IElementCreateInfo.</param>
        /// <returns>New JSLibraryParameterDataTypeInternal.</returns>
        [XmlParserFactoryMethod(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        public static JSLibraryParameterDataType CreateDefault(IElementCreateInfo info)
        {
            // On the parser path, the type stays Undefined here.
            var dataType = new JSLibraryParameterDataType();
            dataType.Init(info);
            return dataType;
        }

        /// <summary>
        /// The static binding keyword create function for the JSLibraryParameterDataType.
        /// </summary>
        /// <param name="info">IElementCreateInfo.</param>
        /// <param name="dataType">The type to wrap within this data type.</param>
        /// <returns>New JSLibraryParameterDataTypeInternal.</returns>
        public static JSLibraryParameterDataType CreateDefault(IElementCreateInfo info, ValriTor dataType)
        {
            var internalDataType = new JSLibraryParameterDataType();
            internalDataType.Init(info);
            // The type is assigned after Init through the setter, so the element is initialized
            // before its transaction item is enlisted.
            internalDataType.ActualDataType = dataType;
            return internalDataType;
        }

        /// <summary>
        /// <see cref="ParameterDataType.MethodCallParameterType"/>
        /// </summary>
        public override ValriTor MethodCallParameterType()
        {
            // The method call sees the attributed JavaScript type unchanged.
            return ActualDataType;
        }

        /// <summary>
        /// <see cref="ParameterDataType.DiagramParameterType()"/>
        /// </summary>
        public override ValriTor DiagramParameterType()
        {
            // Strips the attribute, so JSTypes.Undefined reports as the plain void type. The
            // IsVoid check in JSLibraryParameter depends on this.
            return MethodCallParameterType().GetTypeWithoutAttribute();
        }

        /// <summary>
        /// <see cref="Element.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Implements <see cref="IDataTypeReferenceOwner"/>
        /// </summary>
        /// <param name="dataType">The new type to own.</param>
        /// <param name="symbol">The symbol representing the property.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // This goes through the setter, so replacing the owned type can be undone and equal
            // types are ignored.
            ActualDataType = dataType;
        }

        /// <summary>
        /// Implements <see cref="IDataTypeReferenceOwner"/>
        /// </summary>
        /// <param name="symbol">The symbol representing the property.</param>
        /// <returns>Type represented by this symbol.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ActualDataType;
        }
    }
}
