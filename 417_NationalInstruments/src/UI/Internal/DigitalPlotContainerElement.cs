/*
 * Lays out and hit-tests a vertical stack of digital waveform plots held as children.
 * GetNumberDataBuses sets how many children take part: every child in design mode, otherwise the
 * data service's waveform count capped at the child count. SetAllPlotBounds, run from Layout,
 * stacks those children top to bottom using heights and paddings from the graph service. The
 * hit-test methods walk the same children in order and stop at the first hit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.Design;

namespace NationalInstruments.UI.Internal
{
    internal class DigitalPlotContainerElement : PlotContainerElement
    {
        #region Construction

        public DigitalPlotContainerElement()
            : this(null)
        {
        }

        public DigitalPlotContainerElement(object obj)
            : base(Empty, obj)
        {
        }

        #endregion

        #region Overrides

        protected override ControlElement CreateClone()
        {
            return new DigitalPlotContainerElement();
        }


		/// <summary>
		/// In design mode a fresh collection is built on every read, with the service's waveform
		/// plot template at index 0 and each base child moved up one; the counts and indexes in the
		/// other methods follow this shifted list.
		/// </summary>
		public override ControlElementCollection Children
		{
			get
			{
				if (DesignMode)
				{
					ControlElementCollection children = new ControlElementCollection();
					IDigitalGraphService graphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
					children.Add(graphService.WaveformPlotTemplate.Element);
					foreach (ControlElement element in base.Children)
					{
						children.Add(element); 
					}
					return children;
				}
				return base.Children;
			}
		}
        
        #endregion

        #region Public

        /// <summary>
        /// Only acts in design mode: it clears the data service, then has each counted child, the
        /// template included, generate its own bus data.
        /// </summary>
        public void GenerateDesignSampleData()
        {
            if (DesignMode)
            {
                int numPlots = GetNumberDataBuses();
                IDigitalDataService dataService = GetService(typeof(IDigitalDataService)) as IDigitalDataService;
                dataService.ResetData();
                for (int i = 0; i < numPlots; i++)
                {
                    DigitalWaveformPlotElement p = Children[i] as DigitalWaveformPlotElement;
                    p.GenerateDesignBusData();
                }
            }
        }

        /// <summary>
        /// Returns the first signal plot, scanning waveforms and then their signals in order, whose
        /// HitTest succeeds, or null. The out values start at -1, but each HitTest call overwrites
        /// them, so on a miss they hold what the last tested plot wrote.
        /// </summary>
        public DigitalSignalPlotElement GetSignalPlotAt(int x, int y, out int waveIndex, out int sampleIndex, out int signalIndex)
        {
            waveIndex = -1;
            signalIndex = -1;
            sampleIndex = -1;

            int numPlots = GetNumberDataBuses();
            DigitalSignalPlotElement signalPlot = null;
            for (int i = 0; i < numPlots; i++)
            {
                DigitalWaveformPlotElement waveformPlot = Children[i] as DigitalWaveformPlotElement;
                int numSignalPlots = waveformPlot.GetNumberDataSignals();
                for (int j = 0; j < numSignalPlots; j++)
                {
                    DigitalSignalPlotElement sPlot = waveformPlot.SignalPlots[j] as DigitalSignalPlotElement;
                    if (sPlot.HitTest(x, y, out waveIndex, out sampleIndex, out signalIndex))
                    {
                        signalPlot = sPlot;
                        break;
                    }
                }
                if (signalPlot != null)
                {
                    break;
                }
            }
            return signalPlot;
        }

        public DigitalWaveformPlotElement GetWaveformPlotAt(int x, int y, out int waveIndex, out int sampleIndex)
        {
            waveIndex = -1;
            sampleIndex = -1;

            int numPlots = GetNumberDataBuses();
            DigitalWaveformPlotElement waveformPlot = null;
            for (int i = 0; i < numPlots; i++)
            {
                DigitalWaveformPlotElement plot = Children[i] as DigitalWaveformPlotElement;
                if (plot.HitTest(x, y, out waveIndex, out sampleIndex))
                {
                    waveformPlot = plot;
                    break;
                }
            }
            return waveformPlot;
        }

        /// <summary>
        /// At runtime, 5 waveforms and 3 children give 3, while 2 waveforms give 2.
        /// </summary>
        public int GetNumberDataBuses()
        {
            IDigitalDataService dataService = GetService(typeof(IDigitalDataService)) as IDigitalDataService;
            
            int numPlots = 0;
            if (!DesignMode)
            {
                DigitalWaveform[] waveforms = dataService.GetWaveforms();
                numPlots = waveforms.Length;
                if (numPlots >= Children.Count)
                {
                    numPlots = Children.Count;
                }
            }
            else
            {
                numPlots = Children.Count;
            }

            return numPlots;
        }

        /// <summary>
        /// In WaveformAndSignals mode, or for a collapsed plot, the plot gets a row PlotHeight
        /// tall, offset by half the signal padding for the first row and by the full waveform
        /// padding after that. With Top 0, SignalPlotPadding 10 and PlotHeight 20, row one spans 5
        /// to 25.
        /// </summary>
        public int SetAllPlotBounds(LayoutArgs layoutArgs)
        {
            int y = layoutArgs.ClientRectangle.Top;
            IDigitalGraphService graphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
            Rectangle r = new Rectangle(InnerBounds.X, y, InnerBounds.Width, 0);
            int numPlots = GetNumberDataBuses();
            for (int i = 0; i < numPlots; i++)
            {
                DigitalWaveformPlotElement p = Children[i] as DigitalWaveformPlotElement;
                if (graphService.DisplayMode == DigitalWaveformGraphDisplayMode.WaveformAndSignals || p.CollapseSignals)
                {
                    if (i == 0)
                    {
                        r = new Rectangle(r.X, y + graphService.SignalPlotPadding / 2, r.Width, graphService.PlotHeight);
                    }
                    else
                    {
                        r = new Rectangle(r.X, y + graphService.WaveformPlotPadding, r.Width, graphService.PlotHeight); 
                    }
                    p.Padding = graphService.WaveformPlotPadding;
                    p.Bounds = r;
                    y = r.Bottom;
                    r = new Rectangle(r.X, y, r.Width, 0);
                }
                // The child is laid out in r, which has zero height when no row was assigned. The
                // next row starts at the bottom its layout args report afterwards.
                LayoutArgs childLayoutArgs = new LayoutArgs(layoutArgs.Graphics, r);
                p.Layout(childLayoutArgs);
                y = childLayoutArgs.ClientRectangle.Bottom;
                r = new Rectangle(r.X, y, r.Width, 0);
            }
            // Adds half the signal padding below the last plot, matching the first row's top
            // offset, and returns the bottom of the stack.
            return y + graphService.SignalPlotPadding / 2; 
        }

		#endregion
        
        #region Internal

        internal override void Layout(LayoutArgs layoutArgs)
		{
            // Uses InnerBounds rather than the passed rectangle and discards the returned bottom.
            SetAllPlotBounds(new LayoutArgs(layoutArgs.Graphics, InnerBounds));
		}

		#endregion
    }

}
