using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// A plot of digital data (the other piece of this class, written new: its members are those the digital
	/// plots, their site provider, the legends and the design editors of 125 and 369 call).
	/// </summary>
	public abstract partial class DigitalPlot
	{
		private static readonly object EventLegendItemChanged = new object();

		private readonly bool isItemTemplate;

		protected DigitalPlot()
			: this(false)
		{
		}

		/// <summary>An item template (the plot a collection copies for new items) says so through ItemTemplateDescriptor.</summary>
		internal DigitalPlot(bool isItemTemplate)
		{
			this.isItemTemplate = isItemTemplate;
			DigitalPlotElement.LegendItemChanged += new EventHandler(OnElementLegendItemChanged);
		}

		internal DigitalPlotElement DigitalPlotElement
		{
			get { return (DigitalPlotElement)Element; }
		}

		/// <summary>Where the plot draws the transitions in their samples.</summary>
		[System.ComponentModel.Description("Where the plot draws the transitions in their samples."), System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(DigitalTransitionLocation.Edge)]
		public DigitalTransitionLocation TransitionLocation
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalPlotElement.TransitionLocation;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalPlotElement.TransitionLocation = value;
			}
		}

		/// <summary>Occurs when the look of the plot's legend item changed.</summary>
		public event EventHandler LegendItemChanged
		{
			add { AddEventHandler(EventLegendItemChanged, value); }
			remove { RemoveEventHandler(EventLegendItemChanged, value); }
		}

		/// <summary>Draws the plot's legend item.</summary>
		public virtual void DrawLegendItem(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			DigitalPlotElement.DrawLegendItem(args);
		}

		private void OnElementLegendItemChanged(object sender, EventArgs e)
		{
			RaiseEvent(EventLegendItemChanged, e);
		}

		protected override object GetService(Type service)
		{
			if (service == typeof(UnsitedObjectProvider))
			{
				return new DigitalPlotSiteProvider(this);
			}
			if (service == typeof(ItemTemplateDescriptor))
			{
				return new ItemTemplateDescriptor(isItemTemplate);
			}
			return base.GetService(service);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !IsDisposed)
			{
				DigitalPlotElement.LegendItemChanged -= new EventHandler(OnElementLegendItemChanged);
			}
			base.Dispose(disposing);
		}
	}
}
