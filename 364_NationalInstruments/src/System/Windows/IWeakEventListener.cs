using System.Diagnostics.CodeAnalysis;

namespace System.Windows
{
/// <summary>
/// If you implement this interface, you can be a target of WeakEventManager.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = @"This is identical from SL API and its a marker interface.")]
public interface IWeakEventListener
   {
      /// <summary>
      /// ReceiveWeakEvent() is called when a manager delivers an event to a listener.
      /// This is for advanced users only.
      /// <param name="managerType">
      /// Type implementing the WeakEventManager.
      /// </param>
      /// <param name="sender">
      /// The object that is the source of the event.
      /// </param>
      /// <param name="e">
      /// An object that contains the event data.
      /// </param>
      /// <returns>
      /// boolean value, True is event proccessed successfully; False if unsuccessful.
      /// </returns>
      /// </summary>
   bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e);
}
}
