using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Composition
{
    // Written new (declared in no part): 309's TerminalOwnerViewModelListener marks its export with it.

    /// <summary>
    /// Names, as the export's metadata, the kind of application an export applies to (<see cref="ApplicationCategories"/>).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AppliesToAttribute : Attribute
    {
        /// <summary>
        /// Marks an export as applying to an application category.
        /// </summary>
        /// <param name="appliesTo">The category.</param>
        public AppliesToAttribute(string appliesTo)
        {
            AppliesTo = appliesTo;
        }

        /// <summary>Gets the category the export applies to.</summary>
        public string AppliesTo { get; }
    }

    /// <summary>
    /// The application categories an export may apply to (<see cref="AppliesToAttribute"/>).
    /// </summary>
    public static class ApplicationCategories
    {
        /// <summary>The editors of VIs.</summary>
        public const string VIDesigner = "VIDesigner";

        /// <summary>The system diagram (368's RTSI command content service names it as ApplicationCapabilities.SystemDiagram).</summary>
        public const string SystemDiagram = "SystemDiagram";
    }
}
