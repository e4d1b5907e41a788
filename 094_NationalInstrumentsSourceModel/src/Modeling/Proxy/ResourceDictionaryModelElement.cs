using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Xml;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// An IDictionary implementation representing a resource dictionary.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "TODO")]
    [SuppressMessage(
        "Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers", 
        Justification = "Doesn'tneedtobestronglytyped.")]
    public class ResourceDictionaryModelElement : DictionaryModelElement
    {
        /// <summary>
        /// The constructor the generator will use. No other constructors are allowed.
        /// </summary>
        internal ResourceDictionaryModelElement()
        { }

        /// <summary>
        /// An attempt to replace Initialize, which does not receive the generating hints.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="oldModel">The old XamlElement model.</param>
        protected override void InitializeFromXamlElementModelProperty(ICompositionHost host, XamlElement oldModel)
        {
            base.InitializeFromXamlElementModelProperty(host, oldModel);

            // workaround for resource dictionaries in resource dictionaries
            var rdeOld = (ResourceDictionaryModelElement)oldModel;
            // The keys are snapshotted with ToArray because entries are removed from rdeOld while
            // the loop runs.
            foreach (object key in rdeOld.Keys.ToArray())
            {
                XamlElement value = rdeOld[key];
                // Each value is removed from the old dictionary before it is added here, so a
                // nested element is never held by both dictionaries at once.
                rdeOld.Remove(key);
                this[key] = value;
            }
        }
    }

    /// <summary>
    /// Generator for ResourceDictionaryModel XamlElements.
    /// </summary>
    [ExportMetadata("GeneratedType", typeof(ResourceDictionaryModelElement))]
    [Export(typeof(IXamlElementGenerator))]
    public class ResourceDictionaryModelElementGenerator : IXamlElementGenerator
    {
        /// <summary>
        /// Overriden from IXamlElementGenerator.
        /// </summary>
        /// <param name="generator">The generator that calls this method.</param>
        /// <param name="xamlElement">The xaml element to generate.</param>
        /// <param name="hints">The generation hints.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public void GenerateXamlElement(XamlModelGenerator generator, XamlElement xamlElement, XamlGeneratingHints hints)
        {
            // This assumes the generator is only called for ResourceDictionaryModelElement. Any
            // other element gives null and fails when the properties are enumerated.
            var element = xamlElement as ResourceDictionaryModelElement;
            
            // We need a "materialized" enumerable, as some writers will write immediately
            var properties = element.PropertyEnumerator(hints).ToList();
            
            // NativeXamlWriter is fastidious about the XAML being NOT namespaced on the top element
            // if there's no properties at all being exported. On the other hand, ResourceDictionary needs
            // a namespace. To avoid doing something stupid with the namespace, we just make sure that if there are
            // no properties at all is exported, we write the element inline. And if there are any attributes, we
            // write it in namespaced form.
            var writeInline = (hints & XamlGeneratingHints.WriteInline) != 0 && !properties.Any();
            // When the element is not written inline it is opened in the presentation namespace,
            // and it must be closed by the matching check at the end.
            if (!writeInline)
            {
                generator.XmlWriter.WriteStartElement(
                    "ResourceDictionary", 
                    "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            }

            // set the attributes first followed by any elements
            foreach (var info in properties)
            {
                // Source is written first because XML attributes must precede any child element.
                // Writing it after MergedDictionaries would fail.
                if (info.PropertyIdentifier.Name == "Source")
                {
                    DefaultXamlElementGenerator.WritePropertyAttribute(generator, element, hints, info);
                }
            }
            foreach (var info in properties)
            {
                // Merged dictionaries are written as a property element ahead of the keyed
                // resources. Properties other than Source and MergedDictionaries are not written.
                if (info.PropertyIdentifier.Name == "MergedDictionaries")
                {
                    DefaultXamlElementGenerator.WritePropertyElement(info, element, generator, hints);
                }
            }

            // write all resources
            foreach (object key in element.Keys)
            {
                // The key is assumed to be a string. The cast below throws for any other key type.
                var value = element[key];
                if (value is XamlElement)
                {
                    (value as XamlElement).Key = (string)key;
                    // The key is set on the child so it is written as x:Key. Root-attribute
                    // suppression is cleared because each resource is written as a full element.
                    generator.GenerateXamlElement(value as XamlElement, (hints & ~XamlGeneratingHints.DontWriteRootAttributes) | XamlGeneratingHints.WriteKey);
                }
                else
                {
                    // A non-model value is written as an object under its key's string form.
                    generator.WriteObject(value, key.ToString());
                }
            }

            // close the XmlWriter if we wrote a ResourceDictionary namespaced element above.
            if (!writeInline)
            {
                generator.XmlWriter.WriteEndElement();
            }
        }
    }
}
