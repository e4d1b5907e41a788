using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// the following are required so that ReSharper doesn't think these are unused
#pragma warning disable 1591

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Provides the ability to access the new file ribbon group.
    /// </summary>
    /// <UsedImplicitly />
    public partial class ProjectRibbonTab
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ProjectRibbonTab()
        {
            // The tab's only content, the new-item bar, is declared in the markup.
            InitializeComponent();
        }

        /// <summary>
        /// Gives access to the group of commands to create new items for projects.
        /// </summary>
        public RibbonGroup NewItemRibbonGroup
        {
            get
            {
                // Returns the ItemsRibbonBar declared in the markup, exposed as a plain
                // RibbonGroup so callers can reach the new-item commands without depending on the
                // bar's own type.
                return _newRibbonGroup;
            }
        }
    }
}
#pragma warning restore 1591
