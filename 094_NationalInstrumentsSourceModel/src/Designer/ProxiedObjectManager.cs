using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using TypeHelpers = NationalInstruments.SourceModel.Modeling.Proxy.TypeHelpers;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Represents the default implementation of a <see cref="IProxiedObjectManager"/>.
    /// </summary>
    [Export(typeof(IProxiedObjectManager))]
    [ExportMetadata("ModelType", typeof(XamlElement))]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification="TODO")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProxiedObjectManager : IProxiedObjectManager
    {
        private List<ProxiedElementEntry> _proxiedObjects;
        private XamlElement _owner;

        /// <summary>
        /// Gets the owner of the proxy manager.
        /// </summary>
        protected XamlElement Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxiedObjectManager"/> class.
        /// </summary>
        public ProxiedObjectManager()
        {
            _proxiedObjects = new List<ProxiedElementEntry>();
        }

        /// <summary>
        /// Initializes the proxy manager.  This should be called as soon as possible after object
        /// creation and before use.
        /// </summary>
        /// <param name="owner">The <see cref="XamlElement"/> that owns the proxy manager.</param>
        public void Initialize(XamlElement owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Gets the <see cref="ProxiedElementEntry"/> that the designer element is associated with
        /// </summary>
        public IEnumerable<ProxiedElementEntry> ProxiedEntries
        {
            get { return _proxiedObjects ?? (IEnumerable<ProxiedElementEntry>)Enumerable.Empty<ProxiedElementEntry>(); }
        }

        /// <inheritdoc/>
        public virtual void AddProxiedObject(ProxiedElementEntry entry)
        {
            if (_proxiedObjects == null)
            {
                _proxiedObjects = new List<ProxiedElementEntry>();
            }

            _proxiedObjects.Add(entry);
            // The entry is stored before the owner is told, so the owner's handlers can already
            // find it through ProxiedEntries.
            _owner.DoAddProxiedObject(entry);
            _owner.OnViewAdded(entry);
        }

        /// <inheritdoc/>
        public void RemoveProxiedObject(int id)
        {
            ProxiedElementEntry entry = this.GetProxiedEntry(id);
            if (entry != null)
            {
                RemoveProxiedEntry(entry);
            }
        }

        /// <summary>
        /// Removes the given entry and notifies the owner.
        /// </summary>
        /// <param name="entry">The entry to remove.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification="TODO")]
        protected virtual void RemoveProxiedEntry(ProxiedElementEntry entry)
        {
            _proxiedObjects.Remove(entry);
            // Removal is quiet when the entry is absent, but the owner is notified regardless.
            _owner.OnViewRemoved(entry);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification="TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
        public void PushPropertyToEntry(ProxiedElementEntry entry, PropertyPushInfo pushInfo)
        {
            
            object propObj = pushInfo.Property.GetPropertyObject(_owner.ReflectedType, pushInfo.FavorDependencyProperty);

            IEditingElementPropertyDiscriminator disc = _owner;
                        
            if (propObj is PropertyInfo)
            {
                PropertyInfo publicProp = propObj as PropertyInfo;

                // Resources are never pushed, and OnPropertyPushed is not raised for them.
                if (publicProp.Name == "Resources")
                {
                    return;
                }
                else
                {
                    //If value is set in the model to a string, and the property is not string, convert the push value
                    object pushValue = pushInfo.Value;
                    // A model value of another type is converted when possible. For example, the
                    // string "12" becomes a double through the property's or the type's
                    // TypeConverter. If no converter can convert it, the value is pushed
                    // unchanged.
                    if (pushInfo.Value != null && !publicProp.PropertyType.IsAssignableFrom(pushInfo.Value.GetType()))
                    {
                        TypeConverterAttribute tca = ReflectionHelpers.GetTypeConverterAttributeForProperty(publicProp) ?? ReflectionHelpers.GetTypeConverterAttributeForType(publicProp.PropertyType);
                        if (tca != null)
                        {
                            TypeConverter converter = Activator.CreateInstance(Type.GetType(tca.ConverterTypeName)) as TypeConverter;
                            if (converter != null && converter.CanConvertFrom(pushInfo.Value.GetType()))
                            {
                                pushValue = converter.ConvertFrom(pushInfo.Value);
                            }
                        }
                    }

                    // Only the leaf of a qualified name is set on the element.
                    if (publicProp.Name.Equals("Name") && pushValue is QualifiedName)
                    {
                        publicProp.SetValue(entry.ProxiedElement, ((QualifiedName)pushValue).Leaf, null);
                    }
                    else
                    {
                        // The owner decides, for each entry, whether the preview element, the
                        // editing element, or both receive the value.
                        if (disc.ShouldPushPropertyToProxyElement(pushInfo.Property, entry))
                        {
                            publicProp.SetValue(entry.ProxiedElement, pushValue, null);
                        }

                        if (disc.ShouldPushPropertyToEditingElement(pushInfo.Property, entry))
                        {
                            publicProp.SetValue(entry.EditingElement, pushValue, null);
                        }

                    }
                }
            }
            else if (propObj is DependencyProperty)
            {
                DependencyProperty difProp = (DependencyProperty)propObj;
                if ((difProp == FrameworkElement.NameProperty) && (pushInfo.Value is QualifiedName))
                {
                    // In this branch pushInfo.Value itself is replaced by the leaf, so
                    // OnPropertyPushed receives the leaf. In the PropertyInfo branch it receives
                    // the original value.
                    pushInfo.Value = ((QualifiedName)pushInfo.Value).Leaf;
                }

                if (disc.ShouldPushPropertyToProxyElement(pushInfo.Property, entry))
                {
                    (entry.ProxiedElement as DependencyObject).SetValue(propObj as DependencyProperty, pushInfo.Value);
                }
                
                if (disc.ShouldPushPropertyToEditingElement(pushInfo.Property, entry))
                {
                    (entry.EditingElement as DependencyObject).SetValue(propObj as DependencyProperty, pushInfo.Value);
                }
            }
            else
            { //Indicates neither Dependency Property nor public PropertyInfo
                // A property found neither as a dependency property nor as a public CLR property
                // raises an exception before the owner is notified.
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The property {0} does not exist for type {1}.", pushInfo.Property.FullName, _owner.ReflectedType.Name));
            }

            // The owner is notified even if the discriminator skipped both elements.
            _owner.OnPropertyPushed(entry, pushInfo.Property, pushInfo.Value);
        }

        /// <inheritdoc/>
        public void ClearPropertyOnAll(PropertyIdentifier property)
        {
            foreach (ProxiedElementEntry entry in _proxiedObjects)
            {
                ClearProperty(entry, property);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
        private void ClearProperty(ProxiedElementEntry entry, PropertyIdentifier property)
        {
            object propObj = property.GetPropertyObject(_owner.ReflectedType, true);

            // A dependency property is cleared only on the preview element. A CLR property instead
            // receives its type's default through a normal push, which may reach both elements.
            if (propObj is DependencyProperty)
            {
                (entry.ProxiedElement as DependencyObject).ClearValue(propObj as DependencyProperty);
            }
            else
            {
                object defaultValue = TypeHelpers.DefaultValue((propObj as PropertyInfo).PropertyType);
                PushPropertyToEntry(entry, new PropertyPushInfo() { Property = property, FavorDependencyProperty = false, Value = defaultValue });
            }
        }

        /// <inheritdoc/>
        public void UpdateEditingElement(FrameworkElement proxiedElement, DependencyObject editingElement)
        {
            // Find the entry containing this element.
            ProxiedElementEntry entry = _proxiedObjects
                .FirstOrDefault(
                entry_ =>
                entry_.ProxiedElement == proxiedElement);
            
            if (entry != null)
            {
                // Save the index it was found at an remove it so a new one
                // may be created.
                int index = _proxiedObjects.IndexOf(entry);
                // The old entry is replaced at the same index, so the order of entries is kept.
                // GeneratedFromTemplate is carried over to the new entry.
                _proxiedObjects.Remove(entry);

                // Set the editing element's appearance to be completely
                // transparent.  We can no longer do this via style due
                // to problems with the Fill property of Shapes.
                (editingElement as Grid).Background = Brushes.Transparent;

                // Configure the editing element.
                DesignerNodeProperties.SetModelElement(editingElement, Owner);
                // The editing element is tied back to the owning model, so that hit tests on it
                // resolve to that model.
                DesignerNodeProperties.SetLocalModelElement(editingElement, Owner);

                // Re-add the entry to the collection
                ProxiedElementEntry newEntry = new ProxiedElementEntry();
                newEntry.ProxiedElement = proxiedElement;
                newEntry.EditingElement = editingElement;
                newEntry.GeneratedFromTemplate = entry.GeneratedFromTemplate;
                _proxiedObjects.Insert(index, newEntry);
            }
        }

        /// <inheritdoc/>
        public void ClearProxiedObjects()
        {
            // RemoveProxiedEntry takes items out of the list, so the first item is removed until
            // none are left. The owner is notified once for each item.
            while (_proxiedObjects.Count != 0)
            {
                RemoveProxiedEntry(_proxiedObjects[0]);
            }
        }

        /// <inheritdoc/>
        public virtual void ClearTemplateProxiedEntries()
        {
            // The matches are copied with ToList before removal, because removing while
            // enumerating the live list would throw.
            var toRemove = _proxiedObjects.Where(entry => entry.GeneratedFromTemplate).ToList();
            foreach (var entry in toRemove)
            {
                RemoveProxiedEntry(entry);
            }
        }

        /// <summary>
        /// Called when the owner is added to the visual tree. The default implementation does nothing.
        /// </summary>
        public virtual void OnAddedToVisualTree()
        {

        }

        /// <summary>
        /// Called when the owner is removed from the visual tree. The default implementation does nothing.
        /// </summary>
        public virtual void OnRemovedFromVisualTree()
        {

        }
    }
}
