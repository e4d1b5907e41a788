using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// The behavior of a package table: each cell gets a <see cref="TextForegroundPropertyName"/> property, the brush
    /// of its row's text (<see cref="GetTextForegroundBrush"/>), which derived tables change per row.
    /// </summary>
    public class PackageTableDataViewerBehavior : ShellSctDataViewerBehavior
    {
        /// <summary>The name of the cells' text brush property.</summary>
        public const string TextForegroundPropertyName = "TextForeground";

        /// <inheritdoc />
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
        {
            var propertyDescriptors = new List<PropertyDescriptor>(base.GetColumnPropertyDescriptors(columnDescriptor));
            propertyDescriptors.Add(PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(
                TextForegroundPropertyName,
                row => row is PackageTableRowViewModel packageRow ? GetTextForegroundBrush(packageRow) : PlatformBrushes.NIBlackBrush));
            return propertyDescriptors;
        }

        /// <summary>
        /// Gets the brush of the row's text (black by default).
        /// </summary>
        protected virtual PlatformBrush GetTextForegroundBrush(PackageTableRowViewModel rowViewModel)
        {
            return PlatformBrushes.NIBlackBrush;
        }
    }
}
