/*
 * Mirrors one division-values dependency property of a scale host into a NotifyingCollection it
 * owns. While initialized, a collection listener on the host reports changes to that property.
 * Once each change completes, the owned collection is tagged with an ideal-range value and its
 * contents are replaced. The presenter reports itself always compatible and collapsed, so it
 * supplies data but no visuals. Factories bind it to the major or minor property, or SetAll
 * installs a fresh collection on a target for each property and returns the synchronizers in
 * property order.
 */
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
	internal sealed class DivisionValuesSynchronizer<TData> : ScaleComponentPresenter
	{
		/// <summary>
		/// Bound to the division-values property in the constructor; it watches the host passed to
		/// Listen and stops when Listen gets null.
		/// </summary>
		private readonly DependencyPropertyCollectionListener _dependentDivisionsListener;
		/// <summary>
		/// The owned collection is updated in place and never replaced, so whoever holds it keeps
		/// seeing current values.
		/// </summary>
		private readonly NotifyingCollection<TData> _divisions;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types",
			Justification="By design.")]
		public static DivisionValuesSynchronizer<TData> Major(NotifyingCollection<TData> divisions)
		{
			return new DivisionValuesSynchronizer<TData>(divisions, ScaleDivisions.MajorDivisionValuesProperty);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types",
			Justification="By design.")]
		public static DivisionValuesSynchronizer<TData> Minor(NotifyingCollection<TData> divisions)
		{
			return new DivisionValuesSynchronizer<TData>(divisions, ScaleDivisions.MinorDivisionValuesProperty);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types",
			Justification="By design.")]
		public static DivisionValuesSynchronizer<TData>[] SetAll(DependencyObject target)
		{
			var properties = ScaleDivisions.AllDivisionValuesProperties;
			var synchronizers = new DivisionValuesSynchronizer<TData>[properties.Count];
			for (var index = 0; index < synchronizers.Length; index++)
			{
				var property = properties[index];
				var divisions = new NotifyingCollection<TData>();
				// The target's property holds the new collection before the synchronizer exists,
				// so the target refers to the instance that later updates will fill.
				target.SetValue(property, divisions);
				synchronizers[index] = new DivisionValuesSynchronizer<TData>(divisions, property);
			}
			return synchronizers;
		}

		protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
		{
			return true;
		}

		protected override Visibility CalculateDesiredVisibility(IScale scale)
		{
			// Collapsed so the presenter takes no layout space; it exists only to keep the
			// collection in step.
			return Visibility.Collapsed;
		}

		protected override void InitializeCore(ScaleHost host, IScale scale)
		{
			_dependentDivisionsListener.Listen(host);
		}

		protected override void UninitializeCore(ScaleHost host, IScale scale)
		{
			_dependentDivisionsListener.Listen(null);
		}

		private DivisionValuesSynchronizer(NotifyingCollection<TData> divisions, DependencyProperty divisionValuesProperty)
		{
			_dependentDivisionsListener = new DependencyPropertyCollectionListener(OnDependentDivisionsChanged, divisionValuesProperty);
			_divisions = divisions;
		}

		private void OnDependentDivisionsChanged(object sender, NotifyCollectionChangingEventArgs e)
		{
			// A null sender is treated as an empty array, so the update below always receives a
			// sequence.
			var newValues = (sender ?? Default<TData>.EmptyArray).AssertType<IEnumerable<TData>>();
			// The replacement is deferred until the change is complete, so it copies the finished
			// contents rather than a collection mid-change.
			e.AddChangeCompleteCallback(() => UpdateSubdivisions(newValues));
		}

		private void UpdateSubdivisions(IEnumerable<TData> newValues)
		{
			// The tag is set before ReplaceAll, so handlers raised by the replacement can already
			// read it.
			_divisions.Tag = RelativeIdealRange.TryGetTagValue(newValues ?? Default<TData>.EmptyList, "Ideal Range");
			_divisions.ReplaceAll(newValues ?? Default<TData>.EmptyList, true);
			Log.Verbose(LogCategory, "Synchronized {0} division value{1} for scale: {2}", _divisions.Count, Log.Plural(_divisions.Count, "s"), HostScale);
		}
	}
}
