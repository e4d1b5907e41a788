using System.Diagnostics.CodeAnalysis;

namespace System.Windows.Input
{
   /// <summary>
   /// Represents the method that handles Microsoft.Windows.Input.ExecutedRoutedEvents events.
   /// </summary>
   /// <param name="sender">
   ///  The object that raised this event.
   /// </param>
   /// <param name="e">
   ///  Provides information that is used when raising the event.
   /// </param>
   [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances",
           Justification = @"This is needed to preserve C back character compatibility for existing code.")]
   public delegate void ExecutedRoutedEventHandler(object sender, ExecutedRoutedEventArgs e);
}
