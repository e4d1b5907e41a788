using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Expression involving a StaticResource markup extension.
    /// </summary>
    public class StaticResourceExpression : MarkupExtensionExpression
    {
        /// <summary>
        /// Gets or sets the dictionary key for the resource.
        /// </summary>
        public String Key { get; set; }

        /// <summary>
        /// Gets or sets the cached model for the resource.
        /// </summary>
        public XamlElement CachedModel { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="StaticResourceExpression"/> class.
        /// </summary>
        /// <param name="key">The StaticResource dictionary key.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "TODO")]
        public StaticResourceExpression(string key) : base(new MarkupExtension())
        {
            // Expression is read through the virtual getter, which is why the constructor carries
            // the CA2214 suppression.
            Expression.Name = "StaticResource";
            // The key is stored as a property name with an empty value, so the extension is
            // written as just the key, with no key=value pair.
            Expression.Properties[key] = string.Empty;
            Key = key;
            // There is no resolved model until UpdateProxiedEntry runs.
            CachedModel = null;
        }

        /// <summary>
        /// Update the proxied entry.
        /// </summary>
        /// <param name="owner">The owning element.</param>
        /// <param name="entry">The element entry to update.</param>
        /// <param name="property">The property to update.</param>
        /// <param name="isNew">Boolean indicating whether this is a new element.</param>
        public override void UpdateProxiedEntry(XamlElement owner, ProxiedElementEntry entry, PropertyIdentifier property, bool isNew)
        {
            // The key is copied once so the lookup and the indexer below use the same value even
            // if Key is reassigned.
            string key = Key;

            // The resource is resolved from the nearest ancestor that declares the key, as a
            // StaticResource lookup does.
            XamlElement cachedModel = owner.AncestorWithResource(key) as XamlElement;
            FrameworkElementModel model = cachedModel as FrameworkElementModel;

            // If no ancestor holds the key, or the holder is not a FrameworkElementModel, nothing
            // is pushed and the property keeps its previous proxied value.
            if (model != null)
            {
                // The live resource is read from the ancestor's proxied element that shares this
                // entry's Id, not from the model's own dictionary.
                ProxiedElementEntry modelEntry = model.GetProxiedEntryById(entry.Id, true);
                // The cast assumes the ancestor's proxied element is a FrameworkElement. If it is
                // not, this line throws a NullReferenceException.
                object resource = (modelEntry.ProxiedElement as FrameworkElement).Resources[key];
                owner.ProxiedObjectManager.PushPropertyToEntry(entry, new PropertyPushInfo()
                {
                    Property = property,
                    FavorDependencyProperty = true,     // the StaticResource markup extension is only valid for DependencyProperty
                    Value = resource,
                });
            }
        }
    }
}
