using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Binds a service factory to envoys of the given model definition type (BindsToModelDefinitionType metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class BindsToModelDefinitionTypeAttribute : Attribute
    {
        /// <summary>
        /// Binds to the model definition type <paramref name="modelDefinitionType"/>.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type, as a binding keyword string.</param>
        public BindsToModelDefinitionTypeAttribute(string modelDefinitionType)
        {
            BindsToModelDefinitionType = BindingKeyword.Parse(modelDefinitionType).ToString();
        }

        /// <summary>
        /// Binds to the model definition type <paramref name="localName"/> of the XML namespace <paramref name="namespaceName"/>.
        /// </summary>
        public BindsToModelDefinitionTypeAttribute(string localName, string namespaceName)
        {
            BindsToModelDefinitionType = new BindingKeyword(localName, namespaceName).ToString();
        }

        /// <summary>
        /// Gets the model definition type in its expanded keyword form.
        /// </summary>
        public string BindsToModelDefinitionType { get; }
    }
}
