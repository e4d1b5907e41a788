using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// One user-facing property of a resource card's system model content, as the card's template parts bind to it:
    /// the value is read from and written to the content through the property, and the card tells it when the
    /// content's property changed.
    /// </summary>
    public sealed class ResourceViewProperty : ViewModelBase
    {
        private readonly ISystemModelContent _content;
        private readonly IUserFacingProperty<ISystemModelContent> _property;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceViewProperty"/> class.
        /// </summary>
        /// <param name="content">The card's system model content.</param>
        /// <param name="property">The user-facing property shown; null when the card's mapper has none of that name.</param>
        public ResourceViewProperty(ISystemModelContent content, IUserFacingProperty<ISystemModelContent> property)
        {
            _content = content;
            _property = property;
        }

        /// <summary>
        /// Gets the property's label.
        /// </summary>
        public string Label => _property?.Label;

        /// <summary>
        /// Gets whether the property can be edited.
        /// </summary>
        public bool CanEdit => _property != null && _property.CanEdit;

        /// <summary>
        /// Gets or sets the property's value on the content.
        /// </summary>
        public object Value
        {
            get { return _property != null && _property.TryGetValue(_content, out var value) ? value : null; }
            set
            {
                if (CanEdit)
                {
                    _property.SetValue(_content, value);
                }
            }
        }

        /// <summary>
        /// Tells the bound views that the content's property changed.
        /// </summary>
        public void NotifyPropertiesChanged()
        {
            NotifyPropertyChanged(nameof(Value));
            NotifyPropertyChanged(nameof(CanEdit));
        }
    }
}
