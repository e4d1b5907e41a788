using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The documentation of a field of a type (a property, an event, a filter's sub-item) that a type asset provider gives
    /// (<see cref="TypeAssetProvider.GetFieldDocumentation"/>), with the names the field is shown under, from the outermost.
    /// Written new: declared in no part; 309's property item terminals and 351's property menus read it, 351's type asset
    /// providers make it.
    /// </summary>
    public class FieldDocumentation
    {
        /// <summary>Initializes a new instance of the <see cref="FieldDocumentation"/> class.</summary>
        /// <param name="documentation">The field's documentation (its name, description).</param>
        /// <param name="displayHierarchy">The names the field is shown under, from the outermost.</param>
        /// <param name="hasUpdated">Whether the provider gave a name of its own (rather than the field path's).</param>
        public FieldDocumentation(IDocumentation documentation, IEnumerable<string> displayHierarchy, bool hasUpdated = false)
        {
            Documentation = documentation ?? new Documentation();
            DisplayHierarchy = (displayHierarchy ?? Enumerable.Empty<string>()).ToList();
            HasUpdated = hasUpdated;
        }

        /// <summary>Gets the field's documentation.</summary>
        public IDocumentation Documentation { get; }

        /// <summary>Gets the names the field is shown under, from the outermost.</summary>
        public IEnumerable<string> DisplayHierarchy { get; }

        /// <summary>Gets whether the provider gave a name of its own.</summary>
        public bool HasUpdated { get; }

        /// <summary>Gets or sets whether the first name of the hierarchy may be a filter's (a menu then leaves it out
        /// under a filter).</summary>
        public bool FirstElementInDisplayHierarchyCouldBeFilter { get; set; }
    }
}
