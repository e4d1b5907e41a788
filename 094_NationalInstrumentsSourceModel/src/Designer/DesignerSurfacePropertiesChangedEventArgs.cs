/*
 * Carries the name of a changed designer surface property in a routed event that is tied to
 * DesignerSurfacePropertyChangedEvent and the given source.
 */
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    public class DesignerSurfacePropertiesChangedEventArgs : RoutedEventArgs
    {
        public DesignerSurfacePropertiesChangedEventArgs(string property, DependencyObject source)
            : base(DesignerSurfaceProperties.DesignerSurfacePropertyChangedEvent, source)
        {
            Property = property;
        }
        /// <summary>
        /// Starts as the constructor's property name, but any handler can still replace it.
        /// </summary>
        public string Property { get; set; }
    }
}
