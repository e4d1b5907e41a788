/*
 * An observer for a plot nested under a parent plot inside a graph. It stores both parents and
 * recomputes IsValid whenever the observed plot changes a property or is swapped in through
 * UpdatePlot. As a proxy it exposes the plot as read-only: CanUpdate is false and Update throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <exclude />
	/// <threadsafety static="true" instance="false" />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ChildPlotObserver<TPlot> : PlotObserverBase<TPlot>, IChildPlot, IProxy<IChildPlot>
		where TPlot : class, IChildPlot
	{
		public ChildPlotObserver(IGraph graphParent, IPlot plotParent, TPlot component)
			: this(graphParent, plotParent, component, ObserverConstants.PlotBaseProperties)
		{
		}

		/// <summary>
		/// Derived observers use this constructor to supply their own list of properties to watch.
		/// </summary>
		protected ChildPlotObserver(IGraph graphParent, IPlot plotParent, TPlot component, params string[] componentProperties)
			: base(graphParent, component, componentProperties)
		{
			DalneLix.NotNull(DalneLix.GuardParam(plotParent, "plotParent"));
			PlotParent = plotParent;
		}

		protected override void OnComponentPropertyChanged(string propertyName, object oldValue, object newValue)
		{
			// IsValid is refreshed before the base handles the change, so whatever the base does
			// with it sees the current validity.
			UpdateIsValid();
			base.OnComponentPropertyChanged(propertyName, oldValue, newValue);
		}

		public IPlot PlotParent
		{
			get;
		}

		[SuppressMessage(
			"StyleCop.CSharp.DocumentationRules",
			"SA1604:ElementDocumentationMustHaveSummary",
			Justification = "Bug in rule")]
		bool IProxy<IChildPlot>.CanUpdate
		{
			get
			{
				return false;
			}
		}

		[SuppressMessage(
			"StyleCop.CSharp.DocumentationRules",
			"SA1604:ElementDocumentationMustHaveSummary",
			Justification = "Bug in rule")]
		IChildPlot IProxy<IChildPlot>.Value
		{
			get
			{
				return Plot;
			}
		}

		[SuppressMessage(
			"StyleCop.CSharp.DocumentationRules",
			"SA1604:ElementDocumentationMustHaveSummary",
			Justification = "Bug in rule")]
		[SuppressMessage(
			"StyleCop.CSharp.DocumentationRules",
			"SA1611:ElementParametersMustBeDocumented",
			Justification = "Bug in rule")]
		void IProxy<IChildPlot>.Update(
			IChildPlot value)
		{
			throw ExceptionBuilderBase.NotSupported();
		}

		internal void UpdatePlot(TPlot plot)
		{
			// The component is replaced first, so UpdateIsValid checks the new plot and not the
			// old one.
			Component = plot;
			UpdateIsValid();
		}

		internal void UpdateScales(IEnumerable<IScaleObserver> scaleObservers)
		{
			// The whole scale list is replaced instead of merged.
			ScalesCore.ReplaceAll(scaleObservers);
		}

		internal void UpdateIsValid()
		{
			// Both parents must equal the plot's own parents and Index must be non-negative. For
			// example, a plot with matching parents but Index -1 is still invalid.
			IsValid = (GraphParent.Equals(Plot.GraphParent) && PlotParent.Equals(Plot.PlotParent) && Plot.Index >= 0);
		}
	}
}
