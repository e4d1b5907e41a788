using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (the system designer's envoy management makes an envoy for each system model content it shows in
    // the project, and reads the content's name back from it): the content reference envoys' service, their creation
    // under an envoy or an envoy manager, and the ways a reference finds its content again.

    /// <summary>
    /// How a content reference finds its content again: by the content's name (its path in its model), or by its
    /// place (its identifier).
    /// </summary>
    public enum ContentReferenceStyle
    {
        /// <summary>The reference finds its content by the content's name.</summary>
        NameBased,

        /// <summary>The reference finds its content by the content's identifier.</summary>
        PositionBased,
    }

    /// <summary>
    /// The service of an envoy that references content inside a definition: the name of that content.
    /// </summary>
    public interface IContentReferenceService
    {
        /// <summary>Gets or sets the name of the referenced content (its path in its model).</summary>
        string ContentName { get; set; }
    }

    /// <summary>
    /// Creates content reference envoys.
    /// </summary>
    public static class ContentReferenceExtensions
    {
        /// <summary>
        /// Creates a reference to content under an envoy.
        /// </summary>
        /// <param name="parent">The envoy the reference is added to.</param>
        /// <param name="content">The referenced content.</param>
        /// <param name="contentName">The name of the content (its path in its model).</param>
        /// <param name="overridingModelDefinitionType">The overriding model definition type, or the empty keyword.</param>
        /// <param name="name">The name of the envoy.</param>
        /// <param name="scopeRequirement">Where the envoy's name must be unique.</param>
        /// <param name="style">How the reference finds its content again.</param>
        /// <param name="bindingKeywords">The binding keywords of the envoy.</param>
        /// <returns>The new envoy.</returns>
        public static Envoy CreateContentReferenceByName(this Envoy parent, Content content, string contentName, BindingKeyword overridingModelDefinitionType, QualifiedName name, NameUniqueness scopeRequirement, ContentReferenceStyle style, IEnumerable<BindingKeyword> bindingKeywords)
        {
            return CreateContentReference(parent.Host, parent.AddEnvoy, parent.RemoveEnvoy, content, contentName, overridingModelDefinitionType, name, scopeRequirement, bindingKeywords);
        }

        /// <summary>
        /// Creates a reference to content directly in an envoy manager (a definition that holds envoys).
        /// </summary>
        /// <param name="definition">The envoy manager.</param>
        /// <param name="content">The referenced content.</param>
        /// <param name="contentName">The name of the content (its path in its model).</param>
        /// <param name="overridingModelDefinitionType">The overriding model definition type, or the empty keyword.</param>
        /// <param name="name">The name of the envoy.</param>
        /// <param name="scopeRequirement">Where the envoy's name must be unique.</param>
        /// <param name="style">How the reference finds its content again.</param>
        /// <param name="bindingKeywords">The binding keywords of the envoy.</param>
        /// <returns>The new envoy.</returns>
        public static Envoy CreateContentReference(this Definition definition, Content content, string contentName, BindingKeyword overridingModelDefinitionType, QualifiedName name, NameUniqueness scopeRequirement, ContentReferenceStyle style, IEnumerable<BindingKeyword> bindingKeywords)
        {
            var manager = definition as EnvoyManager;
            if (manager == null)
            {
                throw new ArgumentException("Content references are created in an envoy manager.", nameof(definition));
            }
            return CreateContentReference(manager.Host, manager.AddEnvoy, manager.RemoveEnvoy, content, contentName, overridingModelDefinitionType, name, scopeRequirement, bindingKeywords);
        }

        // The reference is added before it is initialized (as envoy references are), and taken out again when its
        // initialization fails.
        private static Envoy CreateContentReference(Composition.ICompositionHost host, Action<Envoy> add, Func<Envoy, bool> remove, Content content, string contentName, BindingKeyword overridingModelDefinitionType, QualifiedName name, NameUniqueness scopeRequirement, IEnumerable<BindingKeyword> bindingKeywords)
        {
            var reference = ContentReference.CreateContentReference(new ElementCreateInfo(host));
            add(reference);
            try
            {
                reference.Initialize(content, overridingModelDefinitionType, name, scopeRequirement);
                reference.ContentName = contentName;
                foreach (var keyword in bindingKeywords ?? Array.Empty<BindingKeyword>())
                {
                    reference.AddBindingKeyword(keyword);
                }
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                remove(reference);
                throw;
            }
            return reference;
        }
    }
}
