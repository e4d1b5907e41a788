using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Says how a view model's view is kept: a view that something else manages (an array's element shown through the
    /// array's template) takes from the view model only the properties the entry lets it update.
    /// </summary>
    public partial class ViewEntry
    {
        /// <summary>Initializes a new instance of the <see cref="ViewEntry"/> class.</summary>
        /// <param name="isExternallyManaged">Whether something other than the view model manages the view.</param>
        public ViewEntry(bool isExternallyManaged)
        {
            IsExternallyManaged = isExternallyManaged;
        }

        /// <summary>Gets whether something other than the view model manages the view.</summary>
        public bool IsExternallyManaged { get; }

        /// <summary>Gets whether the view model may update a property of the view: any property, unless the view is
        /// managed by something else.</summary>
        /// <param name="identifier">The property.</param>
        /// <returns>Whether the property may be updated.</returns>
        public virtual bool CanUpdateViewProperty(PropertySymbol identifier)
        {
            return !IsExternallyManaged;
        }
    }
}
