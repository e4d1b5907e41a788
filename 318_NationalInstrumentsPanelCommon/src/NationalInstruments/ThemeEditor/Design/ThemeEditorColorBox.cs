using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.ThemeEditor.Design
{
    /// <summary>
    /// A color box customized to invoke the BrushUpdated with a parameter when the source brush is updated.
    /// This allows for two way binding for a selected list item.
    /// </summary>
    public class ThemeEditorColorBox : LVColorBox
    {
        /// <summary>Dependency property for BrushUpdated</summary>
        public static readonly DependencyProperty BrushUpdatedProperty =
            DependencyProperty.Register("BrushUpdated", typeof(ICommand), typeof(ThemeEditorColorBox));

        /// <summary>Dependency property for BrushUpdatedInfo</summary>
        public static readonly DependencyProperty BrushUpdatedInfoProperty =
            DependencyProperty.Register("BrushUpdatedInfo", typeof(object), typeof(ThemeEditorColorBox));

        /// <summary>
        /// ThemeEditorColorBox constructor
        /// </summary>
        public ThemeEditorColorBox()
        {
            // Points the default style lookup at this type, so a style keyed to
            // ThemeEditorColorBox applies instead of the LVColorBox style.
            this.DefaultStyleKey = typeof(ThemeEditorColorBox);
        }

        /// <summary>
        /// Command that will be invoked when the Brush property of this control is changed to a new value.
        /// </summary>
        public ICommand BrushUpdated
        {
            get { return (ICommand)GetValue(BrushUpdatedProperty); }
            set { SetValue(BrushUpdatedProperty, value); }
        }

        /// <summary>
        /// When the BrushUpdated property is invoked it will also give the object passed by the
        /// value of BrushUpdatedInfo, this can then be customized based on the visual it's called
        /// from.
        /// </summary>
        public object BrushUpdatedInfo
        {
            // Passed unchanged as the command parameter, so one shared command can tell which list
            // item was edited.
            get { return GetValue(BrushUpdatedInfoProperty); }
            set { SetValue(BrushUpdatedInfoProperty, value); }
        }

        /// <summary>
        /// OnApplyTemplate override
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Subscribed each time the template is applied; any earlier subscription is removed first
            // so the command runs once per brush change.
            BrushChanged -= ThemeEditorColorBoxBrushChanged;
            BrushChanged += ThemeEditorColorBoxBrushChanged;
        }

        private void ThemeEditorColorBoxBrushChanged(object sender, System.EventArgs e)
        {
            // With no command bound, brush changes are ignored.
            if (BrushUpdated != null)
            {
                // CanExecute is not checked before Execute runs.
                BrushUpdated.Execute(BrushUpdatedInfo);
            }
        }

    }

}
