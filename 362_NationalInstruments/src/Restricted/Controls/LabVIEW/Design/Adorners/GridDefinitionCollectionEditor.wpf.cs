/*
 * A WPF user control, built by InitializeComponent, that keeps the Grid passed to its constructor
 * and exposes it through AdornedGrid. Helper classes such as RowDefinitionEditorImpl read that
 * grid's definitions and actual sizes through this control, and look up thumb styles in its
 * Resources.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;
using Point = System.Windows.Point;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Interaction logic for GridDefinitionCollectionEditor.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class GridDefinitionCollectionEditor : UserControl
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every reader of AdornedGrid sees the
        /// same grid.
        /// </summary>
        private readonly Grid _adornedGrid;
        
        /// <summary>
        /// Creates a new instance of the GridDefinitionCollectionEditor
        /// </summary>
        /// <param name="adornedGrid">The Grid element to edit.</param>
        /// <param name="definitionType">Type of definition to manipulate.</param>
        public GridDefinitionCollectionEditor(Grid adornedGrid, DefinitionType definitionType)
        {
            InitializeComponent();
            _adornedGrid = adornedGrid;
        }

        private void OnAddSplitterMouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void OnAddSplitterMouseMove(object sender, MouseEventArgs e)
        {
        }

        private void OnAddSplitterMouseLeave(object sender, MouseEventArgs e)
        {
            RemoveTempSplitter();
        }

        private void RemoveTempSplitter()
        {
        }

        private void OnAddSplitterMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// RowDefinitionEditorImpl reads this to copy the grid's RowDefinitions into specs and to
        /// build its extent and offset caches from their ActualHeight values.
        /// </summary>
        internal Grid AdornedGrid
        {
            get { return _adornedGrid; }
        }
    }
}
