/*
 * An observer of a scale that picks which property list to watch by checking whether the scale is
 * a cartesian axis. It also tracks an orientation, which is null for scales that are not axes.
 */
using System.ComponentModel;
using NationalInstruments.Controls.Internal;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
	/// <exclude/>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CartesianScaleObserver : ScaleObserver
	{
		private Orientation? _actualOrientation;

		public CartesianScaleObserver(IQueryableGraph parent, IScale component)
			: base(
				parent,
				component,
				component is ICartesianAxis
					? ObserverConstants.CartesianScaleProperties
					: ObserverConstants.NonCartesianScaleProperties)
		{
			var axis = component as ICartesianAxis;
			// The orientation is read from the axis only once, and later changes arrive only
			// through the internal setter.
			_actualOrientation = (axis != null) ? (Orientation?)axis.Orientation : null;
		}

		public Orientation? ActualOrientation
		{
			get
			{
				return _actualOrientation;
			}
			internal set
			{
				// The change notification is raised only when the value really differs, and it
				// carries both the old and new values.
				if (_actualOrientation != value)
				{
					Orientation? oldValue = _actualOrientation;
					_actualOrientation = value;
					OnObserverPropertyChanged("ActualOrientation", oldValue, value);
				}
			}
		}
	}
}
