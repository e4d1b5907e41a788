/*
 * Sets the default style key and captures PART_TabularView each time the template is applied,
 * passing the old and new parts to InitializeTabularView.
 */
namespace NationalInstruments.Controls
{
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives.Tables;
    using System.Windows;
    using System.Windows.Controls;

    public partial class DataGrid
    {
        static DataGrid()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGrid), new FrameworkPropertyMetadata(typeof(DataGrid)));
        }

        /// <summary>
        /// Gets the tabular view taken from the control template.
        /// </summary>
        protected TabularView TabularView { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var oldTabularView = TabularView;
            // A missing or wrongly typed part gives null through the as cast.
            TabularView = GetTemplateChild("PART_TabularView") as TabularView;
            InitializeTabularView(oldTabularView, TabularView);
        }
    }
}
