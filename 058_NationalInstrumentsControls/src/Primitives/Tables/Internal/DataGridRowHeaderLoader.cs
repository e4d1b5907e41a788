using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Dynamically creates and configures DataGridRowHeader objects for use as headers for a <see cref="DataGridRow"/>.
    /// </summary>
    internal class DataGridRowHeaderLoader : TabularCellLoader
    {
        /// <summary>
        /// Initializes a new instance of the DataGridRowHeaderLoader class.
        /// </summary>
        /// <param name="contentTemplate">The DataTemplate containing the content of the row header.</param>
        /// <param name="isSelected">Whether or not the row the cell loader is for is selected.</param>
        public DataGridRowHeaderLoader(DataTemplate contentTemplate, bool isSelected) : base(contentTemplate)
        {
            // The selection state is fixed when the loader is created, so a change of selection
            // needs a new loader.
            IsSelected = isSelected;
        }

        /// <summary>
        /// Gets a value indicating whether the row is selected.
        /// </summary>
        protected bool IsSelected { get; private set; }

        /// <summary>
        /// Gets an object which describes the data that is desired from this cell loader.
        /// </summary>
        public override object ValueKey
        {
            get
            {
                // Adding IsSelected to the key gives the selected and unselected states of the
                // same content different keys, so cached headers for one state are not reused for
                // the other.
                return new Tuple<object, bool>(base.ValueKey, IsSelected);
            }
        }

        /// <summary>
        /// Loads and configures a DataGridRowHeader.
        /// </summary>
        /// <param name="existingElement">The element to reuse, if possible.</param>
        /// <returns>A DataGridRowHeader.</returns>
        public override FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
        {
            // An element that is not a DataGridRowHeader, or null, is replaced with a new header
            // instead of being reused.
            DataGridRowHeader rowHeader = existingElement as DataGridRowHeader;

            if (rowHeader == null)
            {
                rowHeader = new DataGridRowHeader();
                // The template is set only on new headers, so a reused header keeps its existing
                // template.
                rowHeader.ContentTemplate = Template;
            }

            // The selection state is applied on every load, because a reused header may still hold
            // the state of its previous row.
            rowHeader.IsSelected = IsSelected;
            return base.LoadFrameworkElement(rowHeader);
        }
    }
}
