using System.Globalization;


namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Stores a property identifier and a value.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This struct does not need to override equality operators.")]
    public sealed class XamlElementPropertyInfo
    {
        /// <summary>
        /// Property identifier.
        /// </summary>
        public PropertyIdentifier PropertyIdentifier
        {
            get; set; 
        }

        /// <summary>
        /// Value of the property.
        /// </summary>
        public object Value
        {
            get; set;
        }

        /// <summary>
        /// New property info defaults to use in both design and compile.
        /// </summary>
        private XamlUsage _xamlUsage = XamlUsage.DesignAndCompile;

        /// <summary>
        /// Seta and gets the <see cref="XamlUsage"/> associated with this property.
        /// </summary>
        public XamlUsage PropertyXamlUsage
        {
            get { return _xamlUsage; }
            set { _xamlUsage = value; }
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string version in "{Property Value}" format.</returns>
        public override string ToString()
        {
            // Doubled braces give literal braces, so a property Width with value 10 prints as
            // {Width 10}. A null Value or PropertyIdentifier throws here.
            return string.Format(CultureInfo.CurrentCulture, "{{{0} {1}}}",
                this.PropertyIdentifier.ToString(),
                this.Value.ToString());
        }
    }
}
