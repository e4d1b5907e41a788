using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: a property of an element written otherwise into a merge script (its MergeScriptBuilder's
    // PropertyContext holds them; 341's image persistence writes a path so, 309's and 341's merge code leave properties
    // out so).

    /// <summary>
    /// A property of an element that a generator writes with another value, or leaves out.
    /// </summary>
    public class PropertySubstitution
    {
        /// <summary>Gets or sets the element whose property is substituted.</summary>
        public Element Element { get; set; }

        /// <summary>Gets or sets the name of the property.</summary>
        public string PropertyName { get; set; }

        /// <summary>Gets or sets the value written in place of the element's own (the text of the saved attribute).</summary>
        public string PropertyValue { get; set; }

        /// <summary>Gets or sets whether the property is left out.</summary>
        public bool DoNotGenerate { get; set; }
    }
}
