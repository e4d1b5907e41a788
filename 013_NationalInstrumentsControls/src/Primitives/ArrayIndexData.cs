using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Controls;
using NationalInstruments.Restricted;


namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents the data bound to the array index control.
	/// </summary>
	public sealed class ArrayIndexData : INotifyPropertyChanged
	{
		/// <summary>
		/// The name sent in PropertyChanged; a rename must keep bindings to "Index" in step.
		/// </summary>
		public const string IndexPropertyName = "Index";

		private readonly Control _privateBackingFieldForProperty_Parent;

		/// <summary>
		/// Initializes a new instance of the <see cref="ArrayIndexData"/> class.
		/// </summary>
		/// <param name="parent">The parent control.</param>
		public ArrayIndexData(Control parent)
		{
			_privateBackingFieldForProperty_Parent = parent;
		}

		/// <summary>
		/// Gets the parent control that displays UI components for entering user input.
		/// </summary>
		public Control Parent
		{
			get
			{
				return _privateBackingFieldForProperty_Parent;
			}
		}

		private int _privateBackingFieldForProperty_Index;

		/// <summary>
		/// Gets or sets the index of the array as a nonnegative, 32-bit signed integer.
		/// </summary>
		public int Index
		{
			get
			{
				return _privateBackingFieldForProperty_Index;
			}
			
			set
			{
				// Negative indexes are rejected before the stored value changes, so Index is never
				// negative.
				DalneLix.GuardParam(value, "value").Satisfies(
					value >= 0,
					"Value must be greater than or equal to zero.");
					
				// PropertyChanged is raised only when the value really changes; setting the same
				// index again raises nothing.
				if (!EqualityComparer<int>.Default.Equals(_privateBackingFieldForProperty_Index, value))
				{
					_privateBackingFieldForProperty_Index = value;
					
					OnPropertyChanged(IndexPropertyName);
				}
			}
		}

		#region PropertyChanged

		/// <summary>
		/// The add and remove accessors work on this field directly, so the raise path reads it
		/// atomically.
		/// </summary>
		private PropertyChangedEventHandler _privateBackingFieldForEvent_PropertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this._privateBackingFieldForEvent_PropertyChanged += value;
			}
			remove
			{
				this._privateBackingFieldForEvent_PropertyChanged -= value;
			}
		}

		private void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			DalneLix.NotNull(
				DalneLix.GuardParam(e, "e"));
			
			// A CompareExchange of null with null reads the delegate atomically without changing
			// it. Invoking that copy means a handler removed on another thread at the same moment
			// cannot cause a null call.
			var localHandler =
				 Interlocked.CompareExchange(
					ref this._privateBackingFieldForEvent_PropertyChanged,
					null,
					null);
					
			if (localHandler != null)
			{
				localHandler(this, e);
			}
		}
		
		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event with
		/// a property name specified.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			var eventArgs = new PropertyChangedEventArgs(propertyName);
			OnPropertyChanged(
				eventArgs);
		}
		#endregion

		#region Debugging

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string of format: [Type Name]: Index=[The value of <see cref="Index"/> property]
		/// </returns>
		public override string ToString()
		{
			// The index is formatted with the current culture, so the text can differ between
			// locales.
			return CommonExtensions.FormatWithCurrentCulture("{0}: {1}={2}",
				this.GetType().Name,
				IndexPropertyName,
				this.Index);
		}

		#endregion
	}
}
