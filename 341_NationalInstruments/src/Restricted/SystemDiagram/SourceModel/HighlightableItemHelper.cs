/*
 * Holds a highlight flag and tells one observer, held by weak reference, only when the flag
 * actually changes; AttachObserver replaces any earlier observer, and setting the same value again
 * sends nothing.
 */
using System;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Helper class for <see cref="IHighlightable"/>
	/// </summary>
	class HighlightableItemHelper : IHighlightable
	{
		/// <inheritdoc />
		public bool Highlight
		{
			get { return _highlighted; }
			set
			{
				if (_highlighted != value)
				{
					_highlighted = value;
					NotifyObservers();
				}
			}
		}

		/// <inheritdoc />
		public void AttachObserver(IObservePathHighlights observer)
		{
			_observer = new WeakReference<IObservePathHighlights>(observer);
		}

		private void NotifyObservers()
		{
			IObservePathHighlights observer;
			// A collected or never-attached observer is skipped without error.
			if (_observer != null && _observer.TryGetTarget(out observer))
			{
				observer.OnHighlightChanged(_highlighted);
			}
		}

		private bool _highlighted;
		private WeakReference<IObservePathHighlights> _observer;
	}
}
