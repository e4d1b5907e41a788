using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Exports a static factory method that creates the <see cref="Definition"/> of the given model definition type for an
    /// envoy (ModelDefinitionType metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ExportDefinitionFactoryAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the factory for <paramref name="modelDefinitionType"/>.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type, as a binding keyword string.</param>
        public ExportDefinitionFactoryAttribute(string modelDefinitionType)
            : base(ContractName, typeof(Func<IElementCreateInfo, Element>))
        {
            ModelDefinitionType = BindingKeyword.Parse(modelDefinitionType).ToString();
        }

        /// <summary>
        /// Exports the factory for the model definition type of a local name in an XML namespace.
        /// </summary>
        /// <param name="localName">The model definition type's local name.</param>
        /// <param name="xmlNamespace">The model definition type's namespace.</param>
        public ExportDefinitionFactoryAttribute(string localName, string xmlNamespace)
            : this(new BindingKeyword(localName, xmlNamespace).ToString())
        {
        }

        /// <summary>
        /// The contract name the definition factories are exported under.
        /// </summary>
        public const string ContractName = "ExportDefinitionFactory";

        /// <summary>
        /// Gets the model definition type in its expanded keyword form.
        /// </summary>
        public string ModelDefinitionType { get; }
    }
}
