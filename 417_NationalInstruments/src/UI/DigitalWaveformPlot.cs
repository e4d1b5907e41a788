/*
 * Exposes a digital waveform plot's settings as properties that check for disposal and then read
 * or write a DigitalWaveformPlotElement, which the plot makes for itself in CreateElement. The
 * element keeps the sample label font, colors and display mode under StateLabel names;
 * ToolTipsEnabled is the one setting held in a field of the plot. Setters reject a null font,
 * label format or transition style and a line width at or below zero before touching the element.
 * SignalPlots wraps the element's own collection of signal plots, and Clone copies the element's
 * state into a new plot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// A plot of a digital waveform graph that shows a whole digital waveform, sample by sample (written new:
	/// declared nowhere in the tree; built like <see cref="DigitalSignalPlot"/>, on DigitalWaveformPlotElement,
	/// with the members its styles, callers and the design editors of 125 and 369 read).
	/// </summary>
	[TypeConverter(typeof(NationalInstruments.UI.Converters.DigitalWaveformPlotConverter))]
	public class DigitalWaveformPlot : DigitalPlot, ICloneable
	{
		/// <summary>
		/// The public constructor always makes a plot that is not an item template.
		/// </summary>
		public DigitalWaveformPlot()
			: this(false)
		{
		}

		/// <summary>
		/// The flag goes to DigitalPlot, which reports it through ItemTemplateDescriptor.
		/// </summary>
		internal DigitalWaveformPlot(bool isItemTemplate)
			: base(isItemTemplate)
		{
		}

		/// <summary>
		/// "as" gives null instead of throwing if Element is of another type; CreateElement below
		/// makes it a DigitalWaveformPlotElement.
		/// </summary>
		private DigitalWaveformPlotElement WaveformElement
		{
			get { return Element as DigitalWaveformPlotElement; }
		}

		/// <summary>
		/// Held on the plot rather than in the element; it starts as true, which matches
		/// DefaultValue(true).
		/// </summary>
		private bool toolTipsEnabled = true;

		/// <summary>The signal plots under this waveform plot, one a signal of its waveform.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DigitalSignalPlotCollection SignalPlots
		{
			get
			{
				ThrowExceptionIfDisposed();
				// Each read builds a new wrapper over the same element collection, so two reads
				// give different objects with the same contents, and changes made through either
				// one reach the element.
				return new DigitalSignalPlotCollection(WaveformElement.SignalPlots);
			}
		}

		[Description("Whether the graph shows a tool tip with the sample under the mouse pointer."), Category("Behavior")]
		[DefaultValue(true)]
		public bool ToolTipsEnabled
		{
			get
			{
				ThrowExceptionIfDisposed();
				return toolTipsEnabled;
			}
			set
			{
				ThrowExceptionIfDisposed();
				toolTipsEnabled = value;
			}
		}

		/// <summary>The tool tip text of a sample: its value in the plot's sample label format.</summary>
		public string FormatDataToolTip(DigitalWaveformSample sample)
		{
			ThrowExceptionIfDisposed();
			// The element does the formatting; this plot only checks for disposal.
			return WaveformElement.FormatDataToolTip(sample);
		}

		[Description("The color of the lines of the plot."), Category("Appearance")]
		public Color LineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformElement.LineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				WaveformElement.LineColor = value;
			}
		}

		[Description("The width of the lines of the plot."), Category("Appearance")]
		public float LineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformElement.LineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A width of 0 or -1 throws here, while 0.5 is accepted.
				if (value <= 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				WaveformElement.LineWidth = value;
			}
		}

		[Description("The font of the sample labels."), Category("Appearance")]
		public Font SampleLabelFont
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The element stores the sample label font as StateLabelFont.
				return WaveformElement.StateLabelFont;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				WaveformElement.StateLabelFont = value;
			}
		}

		[Description("The text color of the sample labels."), Category("Appearance")]
		public Color SampleLabelForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformElement.StateLabelForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				WaveformElement.StateLabelForeColor = value;
			}
		}

		[Description("The background color of the sample labels."), Category("Appearance")]
		public Color SampleLabelBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformElement.StateLabelBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				WaveformElement.StateLabelBackColor = value;
			}
		}

		[Description("The format of the sample labels."), Category("Appearance")]
		public DigitalWaveformSampleFormat SampleLabelFormat
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformElement.SampleLabelFormat;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				WaveformElement.SampleLabelFormat = value;
			}
		}

		[Description("Whether the plot labels every sample or only the samples where a transition starts."), Category("Appearance")]
		[DefaultValue(DigitalLabelDisplayMode.PerTransition)]
		[Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformPlotDigitalLabelDisplayModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public DigitalLabelDisplayMode SampleLabelDisplayMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The element stores this setting as StateLabelDisplayMode.
				return WaveformElement.StateLabelDisplayMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				WaveformElement.StateLabelDisplayMode = value;
			}
		}

		[Description("How the plot draws the transitions between samples."), Category("Appearance")]
		[Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformPlotTransitionStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public DigitalWaveformSampleTransitionStyle TransitionStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformElement.TransitionStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				WaveformElement.TransitionStyle = value;
			}
		}

		/// <summary>
		/// TransitionStyle has no DefaultValue, so by the ComponentModel naming rule the designer
		/// calls this method and ResetTransitionStyle; the element decides from the value stored
		/// under DigitalPlotElement's key.
		/// </summary>
		private bool ShouldSerializeTransitionStyle()
		{
			return WaveformElement.ShouldSerializeValue(DigitalPlotElement.PropertyTransitionStyle);
		}

		private void ResetTransitionStyle()
		{
			// Hands the same key to the element's ResetValue, so the element, not the plot,
			// restores the default.
			WaveformElement.ResetValue(DigitalPlotElement.PropertyTransitionStyle);
		}

		internal override ControlElement CreateElement()
		{
			// WaveformElement and every property above depend on this returning a
			// DigitalWaveformPlotElement.
			return new DigitalWaveformPlotElement(this);
		}

		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			// The new plot gets its own element; WaveformElement.Clone then copies this plot's
			// element state into it, and the plot is returned as object, as ICloneable requires.
			DigitalWaveformPlot plot = new DigitalWaveformPlot();
			WaveformElement.Clone(plot.WaveformElement);
			return plot;
		}
	}
}
