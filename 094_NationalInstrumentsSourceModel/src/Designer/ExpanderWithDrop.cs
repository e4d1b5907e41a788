/*
 * An Expander that always accepts drops and, once loaded, routes drops on itself to the
 * CategoryDrop handler of the palette found through the inherited InternalPaletteProperty value.
 * The handler is attached only if that palette exists when Loaded fires.
 */
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls;
using DragDrop = NationalInstruments.Core.DragDrop;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Control that can handle drag/drop.
    /// </summary>
    public class ExpanderWithDrop : Expander
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExpanderWithDrop()
        {
            DragDrop.SetAllowDrop(this, true);
            // The palette lookup waits for Loaded because the inherited value depends on the
            // element's surroundings, which the constructor cannot see yet.
            Loaded += ExpanderWithDrop_Loaded;
        }

        /// <summary>
        /// The palette.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private DesignerHierarchicalSingleBoxPalette InternalPalette
        {
            get { return (DesignerHierarchicalSingleBoxPalette)UIElementHelpers.GetInheritedValue(this, DesignerHierarchicalSingleBoxPalette.InternalPaletteProperty); }
            set { SetValue(DesignerHierarchicalSingleBoxPalette.InternalPaletteProperty, value); }
        }

        private void ExpanderWithDrop_Loaded(object sender, RoutedEventArgs e)
        {
            // With no palette, drops stay allowed but no handler is added.
            if (InternalPalette != null)
            {
                DragDrop.AddDropHandler(this, InternalPalette.CategoryDrop);
            }
        }
    }
}
