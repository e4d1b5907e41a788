using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Expression involving a Binding markup extension.
    /// </summary>
    public class BindingExpression : MarkupExtensionExpression
    {
        #region Source

        /// <summary>
        /// This backing field can hold null or empty while the extension carries no ElementName
        /// entry; the two stay in step only through the setter.
        /// </summary>
        private string _elementName;
        /// <summary>
        /// Gets or sets the ElementName value for binding.
        /// </summary>
        public string ElementName
        {
            get
            {
                return _elementName;
            }
            set
            {
                _elementName = value;
                // A null or empty value removes the entry, so the written Binding never contains
                // an empty ElementName=.
                if (!string.IsNullOrEmpty(value))
                {
                    Expression.Properties["ElementName"] = value;
                }
                else
                {
                    Expression.Properties.Remove("ElementName");
                }
            }
        }

        private string _path;
        /// <summary>
        /// Gets or sets the Path value for binding.
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
                // As with ElementName, an empty path is removed from the markup rather than
                // written as Path=.
                if (!string.IsNullOrEmpty(value))
                {
                    Expression.Properties["Path"] = value;
                }
                else
                {
                    Expression.Properties.Remove("Path");
                }
            }
        }

        /// <summary>
        /// Gets and sets the binding source.
        /// </summary>
        public XamlElement BindingSource { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingExpression"/> class.
        /// </summary>
        /// <param name="elementName">The name of the element to bind to.</param>
        /// <param name="path">The path to us for binding.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        public BindingExpression(string elementName, string path)
            : base(new MarkupExtension())
        {
            Expression.Name = "Binding";
            // These go through the setters so that the initial values also reach
            // Expression.Properties.
            ElementName = elementName;
            Path = path;
        }

        /// <summary>
        /// Update the proxied entry.
        /// </summary>
        /// <param name="owner">The owning element.</param>
        /// <param name="entry">The element entry to update.</param>
        /// <param name="property">The property to update.</param>
        /// <param name="isNew">Boolean indicating whether this is a new element.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override void UpdateProxiedEntry(XamlElement owner, ProxiedElementEntry entry, PropertyIdentifier property, bool isNew)
        {
            // Set ElementName & Path
            if (BindingSource != null)
            {
                // The favored lookup is used because SetBinding needs the static
                // DependencyProperty. A property that resolves only to a CLR PropertyInfo is
                // skipped.
                object propObj = property.GetPropertyObject(owner.ReflectedType, true);
                if (propObj is System.Windows.DependencyProperty)
                {
                    SetElementNameBinding(entry, propObj as System.Windows.DependencyProperty);
                }
            }

        }

        private void SetElementNameBinding(ProxiedElementEntry entry, object property)
        {
            System.Windows.FrameworkElement fe = entry.ProxiedElement as System.Windows.FrameworkElement;

            // A pure model has no proxied objects to bind to, so no live binding is made.
            if (fe != null && BindingSource != null && !BindingSource.IsPureModel)
            {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                // The source is the bound element's proxied object for the same entry Id, so each
                // proxy instance binds within its own tree.
                binding.Source = BindingSource.GetProxiedEntryById(entry.Id).ProxiedElement;
                // The parentheses are stripped so an attached-style path such as "(Value)" becomes
                // "Value". A null Path throws here.
                binding.Path = new System.Windows.PropertyPath(Path.Trim('(', ')'));
                fe.SetBinding(property as System.Windows.DependencyProperty, binding);
            }
        }
    }
}
