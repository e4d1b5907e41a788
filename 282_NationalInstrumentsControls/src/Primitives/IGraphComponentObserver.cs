using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents a type of object that may observe child objects in a graph.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IGraphComponentObserver
	{
		/// <summary>
		/// Gets the parent graph associated with the observer object.
		/// </summary>
		IGraph GraphParent { get; }

		/// <summary>
		/// Gets whether the observer is in a valid state.  An invalid state
		/// occurs when a component is unregistered, but is still being observed.  If a component
		/// is replaced for instance, this can is normally a momentary state.
		/// </summary>
		bool IsValid { get; }

		/// <summary>
		/// Occurs when a component property, its own property, or some other event occurs
		/// inside the observer.
		/// </summary>
		event EventHandler<ObservedChangeEventArgs> Change;
	}

	/// <summary>
	/// Specifies the type of the observed change.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum ObservedChangeSource
	{
		/// <summary>
		/// The observed change is originates during the observed object's property change.
		/// </summary>
		ObserverProperty,
		/// <summary>
		/// The observed change is originates during a  change of a property in the component.
		/// </summary>
		ComponentProperty,
		/// <summary>
		/// The observed change originates during an event associated with the observed object.
		/// </summary>
		Event,
	}
}
