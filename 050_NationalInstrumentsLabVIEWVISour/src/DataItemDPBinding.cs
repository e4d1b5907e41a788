using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents a databinding between a proxy and a data item
    /// </summary>
    public class DataItemDPBinding
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataItemDPBinding"/> class.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        /// <param name="propertyName">The name of the property.</param>
        public DataItemDPBinding(XamlElement proxy, PropertyIdentifier propertyName)
        {
            Control = proxy;
            PropertyIdentifier = propertyName;
        }

        /// <summary>
        /// Returns whether <paramref name="obj"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>
        /// true if <c>obj</c> is a <see cref="DataItemDPBinding"/> whose proxy
        /// and scoped binding name match this instance; otherwise false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var binding = obj as DataItemDPBinding;
            if (binding != null)
            {
                // Bindings are equal when they have the same control and property.
                return binding.Control == this.Control &&
                       binding.PropertyIdentifier == this.PropertyIdentifier;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        /// <returns>Hashcode for this object.</returns>
        public override int GetHashCode()
        {
            // Combines the control and property so that bindings that compare equal share a hash code.
            int controlHash = (object)Control != null ? Control.GetHashCode() : 0;
            int propertyHash = (object)PropertyIdentifier != null ? PropertyIdentifier.GetHashCode() : 0;
            return (controlHash * 397) ^ propertyHash;
        }
        
        /// <summary>
        /// Gets the proxy.
        /// </summary>
        public XamlElement Control
        {
            get; private set;
        }

        /// <summary>
        /// Gets the name binds.
        /// </summary>
        /// <value>The property identifier.</value>
        public PropertyIdentifier PropertyIdentifier
        {
            get; private set;
        }

        /// <summary>
        /// Creates a string representation of this object.
        /// </summary>
        /// <returns>
        /// A string version of this object.
        /// </returns>
        public override string ToString()
        {
            // Formats the control name and property name joined by a dot.
            return QualifiedName.ToStringOrDefault(Control.Name) + "." + this.PropertyIdentifier.Name;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is default property.
        /// </summary>
        /// <value><c>true</c> if this instance is default property; otherwise, <c>false</c>.</value>
        public bool IsDefaultProperty
        {
            get
            {
                DependencyPropertyInfo defaultDpInfo;
                var found = this.Control.TryGetDefaultDependencyProperty(out defaultDpInfo);
                // Recomputed on each read from the control's current default property.
                return found && defaultDpInfo.PropertyName == this.PropertyIdentifier;
            }
        }
    }
}
