using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
#region Using Directives

#endregion

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Provides the documentation for XamlModelElements
    /// </summary>
    public class XamlElementDocumentation : Documentation
    {
        /// <summary>
        /// Gets or sets the name of the instance property.
        /// </summary>
        /// <value>The name of the instance property.</value>
        private string InstancePropertyName { get; set; }

        /// <summary>
        /// Gets a reference to the owner as a XamlModelElement.
        /// </summary>
        /// <value>The name of the element.</value>
        private XamlElement XamlElement
        {
            get
            {
                return Owner as XamlElement;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XamlElementDocumentation"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public XamlElementDocumentation(XamlElement owner) : base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XamlElementDocumentation"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="instancePropertyName">Name of the instance property.</param>
        public XamlElementDocumentation(XamlElement owner, string instancePropertyName) : base(owner)
        {
            InstancePropertyName = instancePropertyName;
        }

        /// <summary>
        /// Gets the name of the instance.
        /// </summary>
        public override string InstanceName
        {
            get
            {
                // Without an instance property name, naming follows the base rules; with one, the
                // value of that property on the element is used instead.
                if(string.IsNullOrEmpty(InstancePropertyName))
                {
                    return base.InstanceName;
                }
                // A property value that is not a string gives null here rather than falling back
                // to the base name.
                return XamlElement.GetValueProperty(new PropertyIdentifier(InstancePropertyName)) as string;
            }
        }
    }
}
