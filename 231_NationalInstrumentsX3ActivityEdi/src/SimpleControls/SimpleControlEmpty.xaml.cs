/*
 * Registers, under the unique ID Empty, a control that shows its placeholder layout in edit mode
 * and collapses it otherwise.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// The Shared creation policy gives one instance of this type descriptor per composition
    /// container.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleControlType))]
    [ExportMetadata("UniqueID", "Empty")]
    public sealed class SimpleControlEmptyType : SimpleControlType<SimpleControlEmpty>
    {
    }

    public partial class SimpleControlEmpty : UserControl, ISimpleControl
    {
        public SimpleControlEmpty()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// True makes LayoutRoot visible; false collapses it, so it takes no space in the layout.
        /// </summary>
        public void SetMode(bool editMode)
        {
            if (editMode)
            {
                LayoutRoot.Visibility = Visibility.Visible;
            }
            else
            {
                LayoutRoot.Visibility = Visibility.Collapsed;
            }
        }
    }
}
