using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.SourceModel.Modeling;
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Implements <see cref="IViewElement"/>. Designed to be used as a backing field in an Element-derived class for convenience.
	/// </summary>
	/// <typeparam name="T">The <see cref="Element"/>-derived type that <see cref="IViewElement"/> is being implemented on.</typeparam>
	public class ViewElementHelper<T> where T : Element, IViewElement
	{
		/// <summary>
		/// Stays null after the parameterless constructor, so any setter that enlists a change or
		/// any hit test will then fail on a null element.
		/// </summary>
		private T _outerElement;
		private Rect _bounds = new Rect();
		private double _angle;
		/// <summary>
		/// Starts at 1.0 so a new element is drawn at its natural size; a zero scale would collapse
		/// it.
		/// </summary>
		private double _scale = 1.0;
		private Size _minimumSize = new Size();

		/// <summary>
		/// Initializes a new instance of the ViewElementHelper class.
		/// </summary>
		public ViewElementHelper()
		{
			_outerElement = default(T);
		}

		/// <summary>
		/// Initializes a new instance of the ViewElementHelper class.
		/// </summary>
		/// <param name="outerElement">The <see cref="Element"/>-derived type that <see cref="IViewElement"/> is being implemented on.</param>
		public ViewElementHelper(T outerElement)
		{
			_outerElement = outerElement;
		}

		/// <summary>
		/// Gets or sets the left-most coordinate of this element's Bounds.
		/// </summary>
		public double Left
		{
			get
			{
				return _bounds.X;
			}

			set
			{
				if (_bounds.X != value)
				{
					// Rect is a struct, so this keeps a copy of the full bounds before X changes,
					// and undo restores all four values at once.
					var oldValue = _bounds;
					_bounds.X = value;

#pragma warning disable 56520
					// Enlisted under "Bounds" rather than "Left", so undoing restores the whole
					// rectangle through the callback.
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"Bounds",
						oldValue,
						_bounds,
						(Rect b, TransactionItemCallbackReason _) => _bounds = b,
						TransactionHints.Visual);
#pragma warning restore 56520
				}
			}
		}

		/// <summary>
		/// Gets or sets the top-most coordinate of this element's Bounds.
		/// </summary>
		public double Top
		{
			get
			{
				return _bounds.Y;
			}

			set
			{ 
				if (_bounds.Y != value)
				{
					var oldValue = _bounds;
					_bounds.Y = value;

#pragma warning disable 56520
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"Bounds",
						oldValue,
						_bounds,
						(Rect b, TransactionItemCallbackReason _) => _bounds = b,
						TransactionHints.Visual);
#pragma warning restore 56520
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of this element.
		/// </summary>
		public double Width
		{
			get
			{
				return _bounds.Width;
			}

			set
			{
				if (_bounds.Width != value)
				{
					var oldValue = _bounds;
					_bounds.Width = value;

#pragma warning disable 56520
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"Bounds",
						oldValue,
						_bounds,
						(Rect b, TransactionItemCallbackReason _) => _bounds = b,
						TransactionHints.Visual);
#pragma warning restore 56520
				}
			}
		}

		/// <summary>
		/// Gets or sets the height of this element.
		/// </summary>
		public double Height
		{
			get
			{
				return _bounds.Height;
			}

			set
			{
				if (_bounds.Height != value)
				{
					var oldValue = _bounds;
					_bounds.Height = value;

#pragma warning disable 56520
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"Bounds",
						oldValue,
						_bounds,
						(Rect b, TransactionItemCallbackReason _) => _bounds = b,
						TransactionHints.Visual);
#pragma warning restore 56520
				}
			}
		}

		/// <summary>
		/// Gets or sets the bounds of this element (position and size).
		/// </summary>
		public Rect Bounds
		{
			get
			{
				return _bounds;
			}

			set
			{
				// Skipping equal values keeps no-op assignments out of the transaction and raises
				// no change for them.
				if (_bounds != value)
				{
					var oldValue = _bounds;
					_bounds = value;

#pragma warning disable 56520
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"Bounds",
						oldValue,
						_bounds,
						(Rect b, TransactionItemCallbackReason _) => _bounds = b,
						TransactionHints.Visual);
#pragma warning restore 56520
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum size of this element.
		/// </summary>
		public Size MinimumSize
		{
			get
			{
				return _minimumSize;
			}

			set
			{
				if (_minimumSize != value)
				{
					// Unlike the other setters, this enlists before assigning, passing the old and
					// new values explicitly, so the field is still unchanged while the item is
					// recorded.
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"MinimumSize",
						_minimumSize,
						value,
						(Size a, TransactionItemCallbackReason _) => _minimumSize = a,
						TransactionHints.Visual);
					_minimumSize = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets this element's visual rotation, in degrees.
		/// </summary>
		public double Angle
		{
			get
			{
				return _angle;
			}

			set
			{ 
				if (_angle != value)
				{
					var oldValue = _angle;
					_angle = value;

#pragma warning disable 56520
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"Angle",
						oldValue,
						_angle,
						(double a, TransactionItemCallbackReason _) => _angle = a,
						TransactionHints.Visual);
#pragma warning restore 56520
				}
			}
		}

		/// <summary>
		/// Gets or sets this element's visual scaling factor.
		/// </summary>
		public double Scale
		{
			get
			{
				return _scale;
			}

			set
			{ 
				if (_scale != value)
				{
					var oldValue = _scale;
					_scale = value;

#pragma warning disable 56520
					_outerElement.TransactionRecruiter.EnlistPropertyItem(
						_outerElement,
						"Scale",
						oldValue,
						_scale,
						(double s, TransactionItemCallbackReason _) => _scale = s,
						TransactionHints.Visual);
#pragma warning restore 56520
				}
			}
		}

		/// <summary>
		/// Gets this element's transform matrix.
		/// </summary>
		public Transform Transform
		{
			get
			{
				// Builds a new transform on each read from the element's current state, so callers
				// never share or mutate a cached instance.
				return new MatrixTransform { Matrix = IViewElementHelper.GetMatrix(_outerElement) };
			}
		}

		/// <summary>
		/// Checks the view, validating the <paramref name="context"/> for the backing element.
		/// </summary>
		/// <param name="context">The validation context.</param>
		/// <returns>True if verification passed.</returns>
		public bool CheckView(ValidationContext context)
		{
			// Reports only whether the context holds no errors; the view itself is not examined.
			return context.IsValid;
		}

		/// <summary>
		/// Ensures the view is valid, given a validation <paramref name="context"/>.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
		public void EnsureView(ValidationContext context)
		{
		}

		/// <summary>
		/// Ensures the view is valid.
		/// </summary>
		public void EnsureView()
		{
		}

		/// <summary>
		/// Hit tests this element given a rectangle.
		/// </summary>
		/// <param name="r">The rectangle to use for hit testing.</param>
		/// <returns>An IEnumerable collection of all intersecting elements.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "r", Justification = "TODO")]
		public IEnumerable<IViewElement> HitTest(Rect r)
		{
			// Child bounds are mapped into this element's coordinates before testing, so rotated
			// or scaled children are tested by their transformed box.
			return from child in _outerElement.Children.OfType<IViewElement>()
				   let bounds = IViewElementHelper.TransformRect(child, new Rect(0, 0, child.Width, child.Height), _outerElement)
				   let distance = HitTestDistance(r, bounds)
				   where r.IntersectsWith(bounds)
				   orderby distance
				   select child;
		}

		/// <summary>
		/// Computes the distance used in hit testing: the smallest distance from the center of the
		/// test rectangle to any edge line of the element bounds.
		/// </summary>
		/// <param name="a">Test rectangle.</param>
		/// <param name="b">Bounds of an element.</param>
		/// <returns>Distance used in hit testing.</returns>
		private static double HitTestDistance(Rect a, Rect b)
		{
			// Non-intersecting rectangles get infinity so they sort after every real hit.
			if (a.IntersectsWith(b))
			{
				var centerX = a.Left + a.Width / 2.0;
				var centerY = a.Top + a.Height / 2.0;
				// Measured to the edge lines, not to the area: a centre deep inside a large
				// element yields a large distance, ranking small or edge-near elements first.
				var distance = Math.Abs(centerX - b.Left);
				distance = Math.Min(distance, Math.Abs(centerX - b.Right));
				distance = Math.Min(distance, Math.Abs(centerY - b.Top));
				distance = Math.Min(distance, Math.Abs(centerY - b.Bottom));
				return distance;
			}
			else
			{
				return double.PositiveInfinity;
			}
		}

		#region NotifyPropertyChanged
		/// <summary>
		/// Reacts to changed properties, firing other property changed events as appropriate.
		/// </summary>
		/// <param name="propertyName">The name of the changed property.</param>
		public void OnPropertyChanged(string propertyName)
		{
			// Bounds backs Top, Left, Width, Height, Size and TopLeft, so each derived name is
			// raised so bindings to any of them refresh.
			if (propertyName.Equals("Bounds"))
			{
				_outerElement.OnPropertyChanged("Top");
				_outerElement.OnPropertyChanged("Left");
				_outerElement.OnPropertyChanged("Width");
				_outerElement.OnPropertyChanged("Height");
				_outerElement.OnPropertyChanged("Size");
				_outerElement.OnPropertyChanged("TopLeft");
			}
			else if (propertyName.Equals("Scale") || propertyName.Equals("Angle"))
			{
				// Rotation or scaling changes the element's visual extent, so the Bounds
				// notifications cascade and the transform is reported as changed as well.
				this.OnPropertyChanged("Bounds");
				_outerElement.OnPropertyChanged("Transform");
			}
		}
		#endregion NotifyPropertyChanged

		/// <summary>
		/// Grows the width and height to at least the minimum size.
		/// </summary>
		internal void EnsureMinimumSize()
		{
			// Each dimension is grown only when it is below the minimum; larger sizes are never
			// shrunk. Going through the setters keeps the change undoable.
			if (this.Width < this.MinimumSize.Width)
			{
				this.Width = this.MinimumSize.Width;
			}

			if (this.Height < this.MinimumSize.Height)
			{
				this.Height = this.MinimumSize.Height;
			}
		}
	}
}
