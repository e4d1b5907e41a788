namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System.Collections.ObjectModel;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.ShellControls.Ribbon;

    /// <summary>
    /// Describes the GraphSelectionContext
    /// </summary>
    [ExportContextualRibbonTabGroup("GraphSelectionContext")]
    public class GraphSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Tab names shown for a selected graph; they match the tabs GraphSubToolsContext creates.
        /// </summary>
        private ReadOnlyCollection<string> _tabNames = new ReadOnlyCollection<string>(
            new[]
            {
                "Axes",
                "Cursors",
                "Plots"
            });

        /// <summary>
        /// Gets the prefix portion of the property name
        /// </summary>
        public const string GraphPrefix = "Graph";

        /// <summary>
        /// Gets the prefix portion of the property name
        /// </summary>
        public override string ControlPrefix
        {
            get { return GraphPrefix; }
        }

        /// <summary>
        /// Gets the tab names
        /// </summary>
        public override ReadOnlyCollection<string> TabNames
        {
            get { return _tabNames; }
        }
    }
}
