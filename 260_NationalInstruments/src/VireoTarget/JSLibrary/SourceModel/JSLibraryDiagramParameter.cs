using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// A class representing different types of external data items.
    /// </summary>
    public class JSLibraryDiagramParameter : ExternalLibraryDiagramParameter
    {
        /// <summary>
        /// The property symbol of the IsError property.
        /// </summary>
        public static readonly PropertySymbol IsErrorSymbol = Element.ExposeStaticProperty<JSLibraryDiagramParameter>(nameof(IsError),
            obj => obj.IsError, (obj, value) => obj.SetIsError((bool)value), PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// This changes only through SetIsError, which enlists the change in the current
        /// transaction.
        /// </summary>
        private bool _isError;

        private const string ElementName = "JavaScriptLibraryDiagramParameter";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// The main factory that is called by the persistence framework.
        /// </summary>
        /// <param name="elementCreateInfo">The information for creating this element.</param>
        /// <param name="isError">True, if IsError in parameter is true. Default is false.</param>
        /// <returns>The diagram parameter object.</returns>
        public static JSLibraryDiagramParameter Create(IElementCreateInfo elementCreateInfo, bool isError)
        {
            JSLibraryDiagramParameter result = new JSLibraryDiagramParameter();
            // IsError is set before Initialize, so it already holds when initialization runs.
            result.SetIsError(isError);
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// The default Create method.
        /// </summary>
        /// <param name="elementCreateInfo">The information for creating this element.</param>
        /// <returns>The diagram parameter object.</returns>
        [XmlParserFactoryMethod(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        public static JSLibraryDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            // On the parse path IsError starts false and takes its persisted value through
            // IsErrorSymbol.
            JSLibraryDiagramParameter result = new JSLibraryDiagramParameter();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected sealed override void FixUpDataType(Element newOwner)
        {
            if (IsError)
            {
                // Error parameters always take the error type, whatever the owning parameter
                // declares.
                DataType = PFTypes.Error;
            }
            else
            {
                // If the owner is not a JSLibraryParameter, DataType is left unchanged.
                var parameter = Owner as JSLibraryParameter;
                if (parameter != null)
                {
                    DataType = parameter.ParameterDataType.DiagramParameterType();
                }
            }
        }

        /// <summary>
        /// Gets the namespace and version that this element can parse elements from. This enables elements that have moved to new namespaces and versions to be loaded by old and new elements without
        /// resorting to fix-up passes.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var ns in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return ns;
                }
                // This is appended after the base entries, so the JSLI namespace at version zero
                // is also accepted.
                yield return new ParsableNamespaceVersionCompatibility(JSLibraryNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <inheritdoc/>
        public override bool IsError
        {
            get
            {
                return _isError;
            }
        }

        private void SetIsError(bool value)
        {
            if (_isError != value)
            {
                // This enlists with the old and new values before assigning. The rollback delegate
                // writes the field directly, so undo does not enlist again.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(IsError), _isError, value, (c, _) => _isError = c, TransactionHints.Semantic);
                _isError = value;
            }
        }
    }
}
