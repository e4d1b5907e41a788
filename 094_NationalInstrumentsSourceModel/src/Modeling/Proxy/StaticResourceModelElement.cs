using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Xml;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A model element representing a StaticResource.
    /// </summary>
    public class StaticResourceModelElement : XamlElement
    {
        /// <summary>
        /// Gets the string identifying the resource being referenced.
        /// </summary>
        public string ResourceKey 
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="StaticResourceModelElement"/> class.
        /// </summary>
        /// <param name="resourceKey">The key for the resource being referenced.</param>
        public StaticResourceModelElement(string resourceKey) : base()
        {
            // The key is stored as given; it is only resolved against ancestor resources when
            // ResourceReferent is read.
            ResourceKey = resourceKey;
        }
        
        /// <summary>
        /// Gets the XamlElement being referred to.
        /// </summary>
        public XamlElement ResourceReferent
        {
            get
            {
                // Resolved afresh on every access, never cached: the nearest ancestor holding the
                // key must be a FrameworkElementModel, otherwise the result is null.
                var parent = AncestorWithResource(ResourceKey) as FrameworkElementModel;
                if (parent != null)
                {
                    // The referent lives in that ancestor's Resources dictionary; a missing or
                    // differently typed dictionary yields null.
                    var resources = parent.GetReferenceProperty(new PropertyIdentifier("Resources"))
                        as ResourceDictionaryModelElement;
                    if (resources == null)
                    {
                        return null;
                    }
                    return resources[ResourceKey];
                }
                return null;
            }
        }

        /// <summary>
        /// Creates the proxied object.
        /// </summary>
        /// <param name="proxiedEntryId">the entry for which to create a proxy.</param>
        /// <returns>The proxied object entry.</returns>
        protected override ProxiedElementEntry CreateProxiedObject(int proxiedEntryId)
        {
            // A reference with neither a parent nor an owning element has no ancestors to search,
            // so its key cannot resolve.
            if (Parent == null && OwningXamlElement == null)
            {
                throw new InvalidOperationException();
            }

            XamlElement referent = ResourceReferent;
            if (referent != null)
            {
                // The proxy is the referent's own entry, so the reference shares the referent's
                // proxied object rather than building one.
                return referent.GetProxiedEntryById(proxiedEntryId, true);
            }
            throw new InvalidOperationException("There must be a model for the resource referred to.");
        }

        /// <summary>
        /// Gets type info about this model element.
        /// </summary>
        /// <param name="hints">Additional hints that may influence the type of object created.</param>
        /// <returns>The type info.</returns>
        public override XamlElementTypeInfo GetTypeInfo(XamlGeneratingHints hints)
        {
            // Hints are ignored: the type is always null, with the name StaticResource and an
            // empty namespace.
            return new XamlElementTypeInfo(null, "StaticResource", string.Empty);
        }
        
        /// <summary>
        /// Gets the underlying CLR type of the this element.
        /// </summary>
        public override Type ReflectedType
        {
            get
            {
                // Falls back to the base type when the key does not resolve; ResourceReferent is
                // resolved twice here.
                return ResourceReferent != null ? ResourceReferent.ReflectedType : base.ReflectedType;
            }
        }

        /// <summary>
        /// Gets the value of a property indicated by the supplied PropertyIdentifier.
        /// </summary>
        /// <param name="propIdent">Indicates the property.</param>
        /// <returns>The value of the property.</returns>
        public override object GetValueProperty(PropertyIdentifier propIdent)
        {
            // Property reads and writes are forwarded to the referent. The reference holds no
            // property state, so an unresolved key throws instead of storing anything.
            var referent = ResourceReferent;
            if (referent != null)
            {
                return referent.GetValueProperty(propIdent);
            }
            throw new InvalidOperationException("There must be a model for the resource referred to.");
        }
        
        /// <summary>
        /// Gets the value of a property indicated by the supplied PropertyIdentifier.
        /// </summary>
        /// <param name="propIdent"> Indicates the property.</param>
        /// <param name="createIfNotExists">Create the XamlElement if it doesn't exist.</param>
        /// <returns>The value of the property.</returns>
        public override XamlElement GetReferenceProperty(PropertyIdentifier propIdent, bool createIfNotExists)
        {
            // Forwarded like GetValueProperty; throws when the key does not resolve.
            var referent = ResourceReferent;
            if (referent != null)
            {
                return referent.GetReferenceProperty(propIdent, createIfNotExists);
            }
            throw new InvalidOperationException("There must be a model for the resource referred to.");
        }
        
        /// <summary>
        /// Sets the value of the property indicated by the supplied PropertyIdentifier.
        /// </summary>
        /// <param name="property">Indicates the property.</param>
        /// <param name="value">Value to set.</param>
        /// <param name="useTransactions">Description.</param>
        public override void SetValueProperty(PropertyIdentifier property, object value, bool useTransactions)
        {
            // Forwarded like GetValueProperty; throws when the key does not resolve.
            var referent = ResourceReferent;
            if (referent != null)
            {
                referent.SetValueProperty(property, value, useTransactions);
                return;
            }
            throw new InvalidOperationException("There must be a model for the resource referred to.");
        }
    }

    /// <summary>
    /// Generates XAML for a StaticResourceModelElement.
    /// </summary>
    [Export(typeof(IXamlElementGenerator))]
    [ExportMetadata("GeneratedType", typeof(StaticResourceModelElement))]
    public class StaticResourceModelGenerator : IXamlElementGenerator
    {
        /// <summary>
        /// Generates part of a XAML document from a XamlModel.
        /// </summary>
        /// <param name="generator">The top level xaml generator.</param>
        /// <param name="xamlElement">The XamlElement to be generated.</param>
        /// <param name="hints">The generating hints.</param>
        public void GenerateXamlElement(XamlModelGenerator generator, XamlElement xamlElement, XamlGeneratingHints hints)
        {
            // The export metadata registers this generator for StaticResourceModelElement, which
            // the cast expects.
            var staticResourceModel = xamlElement as StaticResourceModelElement;
            // Emits a StaticResource element carrying only the ResourceKey attribute; the referent
            // itself is not written.
            generator.XmlWriter.WriteStartElement("StaticResource");
            generator.XmlWriter.WriteAttributeString("ResourceKey", staticResourceModel.ResourceKey);
            generator.XmlWriter.WriteEndElement();
        }
    }
}
