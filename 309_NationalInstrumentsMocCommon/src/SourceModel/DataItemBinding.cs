using System;
using NationalInstruments.PanelCommon.SourceModel;
using System.Text;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents an association between a data item and a bindable object as generated from the PanelLink files.
    /// </summary>
    public class DataItemBinding : IControlBinding<DataItem>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public DataItemBinding(DataItem dataItem, IPanelBindable bindable, PropertySymbol propertySymbol)
        {
            DataItem = dataItem;
            Bindable = bindable;
            PropertySymbol = propertySymbol;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the target DataItem.
        /// </summary>
        /// <value>The DataItem.</value>
        public DataItem Target
        {
            get
            {
                // Returns DataItem so the binding satisfies IControlBinding<DataItem>.
                return DataItem;
            }
        }

        /// <summary>
        /// Gets the value of the DataItem property of the DataItemBinding object.
        /// </summary>
        /// <value>The DataItem.</value>
        public DataItem DataItem
        {
            get; private set;
        }

        /// <summary>
        /// Gets the value of the Bindable property of the DataItemBinding object.
        /// </summary>
        /// <value>The Bindable.</value>
        public IPanelBindable Bindable
        {
            get; private set;
        }

        /// <summary>
        /// Gets the value of the PropertySymbol property of the DataItemBinding object.
        /// </summary>
        /// <value>The PropertySymbol.</value>
        public PropertySymbol PropertySymbol
        {
            get; private set;
        }

        /// <summary>
        /// Gets the name of the bound property according to the bindable spec.
        /// </summary>
        /// <value>The property name.</value>
        public string PropertyName
        {
            get
            {
                // Reads the name from the symbol, so a null PropertySymbol throws here.
                return this.PropertySymbol.Name;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is the default property.
        /// </summary>
        /// <value><c>true</c> if this is the default property; otherwise, <c>false</c>.</value>
        /// <remarks>Note that this property may return false if the default remains unset.</remarks>
        public bool IsDefaultProperty
        {
            get
            {
                // Returns false when the bindable has no default property, even if the property
                // symbol would otherwise match.
                return Bindable.DefaultBindableProperty != null && Bindable.DefaultBindableProperty.Equals(PropertySymbol);
            }
        }

        /// <summary>
        /// Gets a display-friendly string for this binding for use in error reporting.
        /// </summary>
        public string DisplayName
        {
            get
            {
                StringBuilder displayStr = new StringBuilder();

                // An unplaced control has no useful name of its own, so the data item's name is
                // shown in its place, e.g. "Count.Value" rather than the control's name.
                if (DataItem.DataItemOwner.IsUnplaced(this.Bindable.Element))
                {
                    displayStr.Append(DataItem.Name);
                }
                else
                {
                    displayStr.Append(Bindable.Name);
                }

                displayStr.Append('.');
                displayStr.Append(PropertySymbol.Name);

                return displayStr.ToString();
            }
        }

        #endregion

        #region Object Overrides

        ///<summary>
        /// Returns a string that represents the current object.
        ///</summary>
        public override string ToString()
        {
            return DisplayName;
        }

        ///<summary>
        /// Returns a value indicating whether the object is equivalent to this object.
        ///</summary>
        public override bool Equals(object obj)
        {
            DataItemBinding other = obj as DataItemBinding;

            if (other != null)
            {
                // we only look at the bindable and property for equality
                return other.Bindable.Equals(this.Bindable) && other.PropertySymbol == this.PropertySymbol;
            }

            // Anything that is not a DataItemBinding falls back to reference equality.
            return base.Equals(obj);
        }

        ///<summary>
        /// Returns a value indicating the hash code for this object.
        ///</summary>
        public override int GetHashCode()
        {
            // The hash comes from the bindable and property used for equality.
            unchecked
            {
                int bindableHash = ReferenceEquals(Bindable, null) ? 0 : Bindable.GetHashCode();
                int propertyHash = ReferenceEquals(PropertySymbol, null) ? 0 : PropertySymbol.GetHashCode();
                return (bindableHash * 397) ^ propertyHash;
            }
        }

        #endregion
    }
}
