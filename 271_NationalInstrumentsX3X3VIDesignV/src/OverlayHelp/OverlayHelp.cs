/*
 * Declares an attached integer property "Id", defaulting to 0, which tags UI elements with an
 * overlay help key; OverlayHelpCatalog sets it to keys of its layout table.
 */
using System.Windows;

namespace NationalInstruments.X3.X3VI.Design.View.OverlayHelp
{
    public class OverlayHelp : DependencyObject
    {
        public static readonly DependencyProperty IdProperty = DependencyProperty.RegisterAttached("Id", typeof(int), typeof(OverlayHelp), new PropertyMetadata(0));

        public static int GetId(DependencyObject obj)
        {
            return (int)obj.GetValue(IdProperty);
        }

        public static void SetId(DependencyObject obj, int value)
        {
            obj.SetValue(IdProperty, value);
        }
    }
}
