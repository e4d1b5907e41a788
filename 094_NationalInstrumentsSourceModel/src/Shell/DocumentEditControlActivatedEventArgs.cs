using System.Windows;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Event args for the DocumentEditControlActivatedEvent.
	/// </summary>
	public sealed class DocumentEditControlActivatedEventArgs : RoutedEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the DocumentEditControlActivatedEventArgs class.
		/// </summary>
		/// <param name="routedEvent">The event that is raising these args.</param>
		/// <param name="source">The source of the event.</param>
		public DocumentEditControlActivatedEventArgs(RoutedEvent routedEvent, DocumentEditControl source)
            : base(routedEvent, source)
		{
			// Source is stored as its concrete type, so handlers need not cast
			// RoutedEventArgs.Source.
			EditControl = source;
		}

		/// <summary>
		/// Gets the edit control that this is coming from.
		/// </summary>
        public DocumentEditControl EditControl
        {
            get;
            // Set only by the constructor, so it always equals the source passed at creation.
            private set;
        }
	}
}
