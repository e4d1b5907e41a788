using System;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    // Written new (declared in no part): the colour box's view model states how its control is offered (the palette
    // category, its help page, whether it jumps to the diagram, the editors it runs in, whether the ribbon shows it).
    // Its pairing with its model is made by ControlsViewModelProvider; nothing in the tree reads these values.

    /// <summary>
    /// The palette categories a control is offered under.
    /// </summary>
    public static class CategoryNames
    {
        /// <summary>The category of the older controls.</summary>
        public const string Legacy = "Legacy";
    }

    /// <summary>
    /// The editors a control runs in.
    /// </summary>
    [Flags]
    public enum AssemblyRestrictions
    {
        /// <summary>No editor.</summary>
        None = 0,

        /// <summary>The main editor.</summary>
        LabVIEW = 1,

        /// <summary>The VI editor.</summary>
        VIEditor = 2
    }

    /// <summary>
    /// Describes how the control of a view model is offered to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportControlViewModelFactoryAttribute : Attribute
    {
        /// <summary>Gets or sets the palette category the control is offered under.</summary>
        public string Category { get; set; }

        /// <summary>Gets or sets the help page of the control.</summary>
        public string HelpReference { get; set; }

        /// <summary>Gets or sets whether placing the control shows the diagram.</summary>
        public bool JumpToBlockDiagram { get; set; }

        /// <summary>Gets or sets the editors the control runs in.</summary>
        public AssemblyRestrictions RunTimeSupport { get; set; }

        /// <summary>Gets or sets whether the ribbon leaves the control out.</summary>
        public bool SuppressInRibbon { get; set; }
    }
}
