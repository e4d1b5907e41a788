#region Using directives

using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;

#endregion

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A proxy for <see cref="FrameworkElement"/>.
    /// </summary>
    public class FrameworkElementModel : UIElementModel
    {
        /// <summary>
        /// Creates a new <see cref="FrameworkElementModel"/> instance.
        /// </summary>
        public FrameworkElementModel()
        {
        }

        #region Resources

        /// <summary>
        /// An identifier representing the <see cref="FrameworkElement.Resources"/> property.
        /// </summary>
        public static readonly PropertyIdentifier ResourcesIdentifier = new PropertyIdentifier("Resources");

        /// <summary>
        /// Add resources to the Resource dictionary defined on this FrameworkElement
        /// </summary>
        /// <param name="key">Key in the resource dictionary used to locate resource</param>
        /// <param name="resource">Resource object</param>
        public void AddResource(string key, XamlElement resource)
        {
            // Passing true lets the resource dictionary be created when it does not exist; the
            // assert checks that this produced one.
            ResourceDictionaryModelElement resDictionary = GetReferenceProperty(ResourcesIdentifier, true) as ResourceDictionaryModelElement;
            Debug.Assert(resDictionary != null, "Could not obtain resource dictionary from the FrameworkElement");
            resDictionary.Add(key, resource);
        }

        /// <summary>
        /// Removes resources from the Resource dictionary defined on this FrameworkElement
        /// </summary>
        /// <param name="key">Key in the resource dictionary used to locate resource to remove</param>
        public void RemoveResource(string key)
        {
            // Without the create flag, removing from an element that has no dictionary does
            // nothing.
            ResourceDictionaryModelElement resDictionary = GetReferenceProperty(ResourcesIdentifier) as ResourceDictionaryModelElement;
            if (resDictionary != null)
            {
                resDictionary.Remove(key);
            }
        }

        /// <summary>
        /// Bind a property in this model element to a dynamic resource.  Do not use for static resources, as we know how to look up
        /// static resources in the proxy objects already.  This is currently only supported for dependency properties.
        /// </summary>
        /// <param name="identifier">Property identifier</param>
        /// <param name="key">Dynamic resource key</param>
        /// <param name="useTransactions">Should this executed atomically?</param>
        public void SetPropertyAsDynamicResource(PropertyIdentifier identifier, string key, bool useTransactions)
        {
            // Right now we don't support setting a dynamic resource for a property that's not a dependency property.  However, it is easy to add support for this, using
            // WeakEventListeners on property changed events.
            object dpObj = identifier.GetPropertyObject(ReflectedType, true);
            // Only dependency properties are accepted; a missing or ordinary CLR property throws
            // ArgumentException.
            if ((dpObj == null) || (!(dpObj is DependencyProperty)))
            {
                throw new ArgumentException("Only dependency properties may be bound to DynamicResources.", "identifier");
            }
            MarkupExtension ext = new MarkupExtension();
            ext.Name = "DynamicResource";
            // The resource key is stored as a property name with an empty value.
            ext.Properties[key] = string.Empty;
            SetValueProperty(identifier, ext, useTransactions);
        }

        /// <inheritdoc />
        protected override PropertyExpression CreatePropertyExpression(PropertyIdentifier propIdent, object value)
        {
            return base.CreatePropertyExpression(propIdent, value);
        }

        /// <summary>
        /// Compare a key and the list of key-resourceobjects in the Resource dictionary
        /// </summary>
        /// <param name="key">The name of resource key to search in Resource dictionary</param>
        /// <returns>True if search is successful</returns>
        protected internal override bool HasResource(string key)
        {
            ResourceDictionaryModelElement resDictionary = GetReferenceProperty(ResourcesIdentifier) as ResourceDictionaryModelElement;
            // Keys are compared as objects, so only a key equal to this string matches.
            if ((resDictionary != null) && resDictionary.Keys.Cast<object>().Contains(key))
                return true;
            return base.HasResource(key);
        }

        /// <summary>
        /// Compare a key with the list of key-resourceobjects in the Resource dictionary
        /// </summary>
        /// <param name="key">The name of resource key in Resource dictionary</param>
        /// <returns>itself</returns>
        protected internal override XamlElement AncestorWithResource(string key)
        {
            ResourceDictionaryModelElement resDictionary = GetReferenceProperty(ResourcesIdentifier) as ResourceDictionaryModelElement;
            if ((resDictionary != null) && resDictionary.Keys.Cast<object>().Contains(key))
                return this;
            return base.AncestorWithResource(key);
        }

        #endregion
    }
}
