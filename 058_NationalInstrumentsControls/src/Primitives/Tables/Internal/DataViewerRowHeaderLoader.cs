/*
 * Loads the row header element for a DataViewer row from a content template. It reuses the element
 * it is given when that element is already a DataViewerRowHeader and otherwise creates a new one
 * with the template. It then applies the selection state and hands the element to the base loader.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    internal sealed class DataViewerRowHeaderLoader : TabularCellLoader
    {
        public DataViewerRowHeaderLoader(DataTemplate contentTemplate, bool isSelected)
            : base(contentTemplate)
        {
            IsSelected = isSelected;
        }

        private bool IsSelected { get; }

        /// <summary>
        /// Tuple equality compares both items, so loaders with the same base key but different
        /// selection states give unequal keys.
        /// </summary>
        public override object ValueKey { get => Tuple.Create(base.ValueKey, IsSelected); }

        public override FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
        {
            // Any other element type, or null, makes the "as" cast fail, so a fresh header is
            // created instead.
            var cellHeader = existingElement as DataViewerRowHeader;

            if (cellHeader == null)
            {
                cellHeader = new DataViewerRowHeader
                {
                    ContentTemplate = Template
                };
            }

            // Selection is set on every load, including on reused headers, so a recycled header
            // never keeps the state of its previous row.
            cellHeader.IsSelected = IsSelected;
            return base.LoadFrameworkElement(cellHeader);
        }
    }
}
