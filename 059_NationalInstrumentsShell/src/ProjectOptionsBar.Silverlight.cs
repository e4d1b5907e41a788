using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Shell;

// the following are required so that ReSharper doesn't think these are unused
#pragma warning disable 1591

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Provides the ability to create and manage projects.
    /// </summary>
    /// <UsedImplicitly />
    public partial class ProjectOptionsBar
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ProjectOptionsBar()
        {
            // All content, a single skin selection combo box, is declared in the markup. Nothing
            // is wired up in code.
            InitializeComponent();
        }
    }
}
#pragma warning restore 1591
