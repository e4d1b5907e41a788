using System.Diagnostics.CodeAnalysis;

namespace System.Windows.Input
{
   /// <summary>
   /// Represents the method that handles bubbled Microsoft.Windows.Input.CanExecuteRoutedEvents routed events.
   /// </summary>
   /// <param name="sender">The object where the handler is attached.</param>
   /// <param name="e">The event data.</param>
   [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances",
           Justification = @"This is needed to preserve C back character compatibility for existing code.")]
   public delegate void CanExecuteRoutedEventHandler(object sender, CanExecuteRoutedEventArgs e);
}
