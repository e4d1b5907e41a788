using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <devdoc>
    /// This class represents the relationship between a DataItem and a XamlElement
    /// </devdoc>
    public sealed class DataItemBinding
    {
        /// <devdoc>
        /// Gets the DataItem in the BDD.
        /// </devdoc>
        public DataItem DataItem
        {
            get;
            private set;
        }

        /// <devdoc>
        /// Gets the ControlModel in the FPD.
        /// </devdoc>
        public XamlElement ControlModel
        {
            // This is the bound panel element, paired with Property to name the exact target the
            // data item feeds.
            get;
            private set;
        }

        /// <devdoc>
        /// Gets the property.
        /// </devdoc>
        public PropertyIdentifier Property
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructor for a DataItem and a Binding.
        /// </summary>
        /// <param name="dataItem">The data item to bind against.</param>
        /// <param name="controlModel">The xaml element.</param>
        /// <param name="property">The property.</param>
        public DataItemBinding(DataItem dataItem, XamlElement controlModel, PropertyIdentifier property)
        {
            // The three values are set only here and are read-only afterwards, so a binding never
            // changes target; a different link needs a new instance.
            DataItem = dataItem;
            ControlModel = controlModel;
            Property = property;
        }
    }
}
