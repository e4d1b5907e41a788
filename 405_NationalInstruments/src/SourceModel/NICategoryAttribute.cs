using System;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the category of an element class, beside its NIElementInfo; 309's
    // DataflowFunctionDefinition carries one (CategorizedElementDefinitionInfo's categories). Nothing in the tree reads
    // it yet.

    /// <summary>
    /// Gives the category an element class is listed under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class NICategoryAttribute : Attribute
    {
        /// <summary>Gets or sets the category (one of <see cref="CategorizedElementDefinitionInfo.CategorizedElementDefinitionCategories"/>).</summary>
        public string Category { get; set; }
    }
}
