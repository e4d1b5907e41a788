/*
 * Manages the plot area of a digital waveform graph. It passes bus counts, layout and hit tests to
 * the DigitalPlotContainerElement that CreatePlotContainer supplies, which the
 * DigitalPlotContainer property casts back. Drawing clips to the given bounds and draws the base
 * XY grids. It then lays out again when asked and adds a minor and a major horizontal gridline per
 * visible row. A bounds change resets the cached mapped points of every waveform and signal, so
 * the next draw maps them again.
 */
using System;
using System.Drawing;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class DigitalGraphPlotAreaManager : XYGraphPlotAreaManager
    {
        /// <summary>
        /// Parent used by the constructors that take no explicit parent.
        /// </summary>
        private static readonly ControlElement s_parent = ControlElement.Empty;
        
        public DigitalGraphPlotAreaManager() : this(s_parent, ControlElement.DefaultObject)
        {
        }

        public DigitalGraphPlotAreaManager(object obj)
            : this(s_parent, obj)
        {
        }

        public DigitalGraphPlotAreaManager(ControlElement parent, object obj)
            : base(parent, obj)
        {            
        }

        public ControlElementCollection WaveformPlots
        {
            get
            {
                return DigitalPlotContainer.Children;
            }
        }

        public int GetNumberDataBuses()
        {
            return DigitalPlotContainer.GetNumberDataBuses();
        }

        public int SetAllPlotBounds(LayoutArgs layoutArgs)
        {
            return DigitalPlotContainer.SetAllPlotBounds(layoutArgs);
        }

        public void GenerateDesignSampleData()
        {
            DigitalPlotContainer.GenerateDesignSampleData();
        }

        /// <summary>
        /// Gets the waveform whose bounds intersect the specified client position
        /// </summary>
        /// <param name="x">client x position</param>
        /// <param name="y">client y position</param>
        /// <param name="waveIndex">waveform index</param>
        /// <param name="sampleIndex">sample index contained within waveform</param>
        /// <returns>DigitalWaveformPlotElement element that contains the specified position</returns>
        public DigitalWaveformPlotElement GetWaveformPlotAt(int x, int y, out int waveIndex, out int sampleIndex)
        {
            waveIndex = -1;
            sampleIndex = -1;

            // Points outside InnerBounds never reach the container and keep the -1 indexes.
            if (InnerBounds.Contains(x, y))
                return DigitalPlotContainer.GetWaveformPlotAt(x, y, out waveIndex, out sampleIndex);
            else
                return (null);
        }

        public DigitalSignalPlotElement GetSignalPlotAt(int x, int y, out int waveIndex, out int sampleIndex, out int signalIndex)
        {
            waveIndex = -1;
            signalIndex = -1;
            sampleIndex = -1;

            if (InnerBounds.Contains(x, y))
                return DigitalPlotContainer.GetSignalPlotAt(x, y, out waveIndex, out sampleIndex, out signalIndex);
            else
                return null;
        }

        /// <summary>
        /// numSignals counts the rows drawn before this one, so the first row gets no minor line.
        /// Example: padding 6 and Top 40 put the minor line at y 37. Height 21 puts the major line
        /// at 40 + 10 = 50.
        /// </summary>
        private void DrawGridLines(Graphics graphics, Rectangle bounds, int numSignals, int padding, IDigitalYAxisService yAxis)
        {
            IDigitalGraphService digitalGraph = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;


            if (numSignals > 0)
            {
                int halfPadding = padding / 2;

                PointF minorGridStart = new PointF(bounds.X, bounds.Top - halfPadding);
                PointF minorGridEnd = new PointF(bounds.Right, bounds.Top - halfPadding);

                if (yAxis.MinorGridVisible)
                   using (Pen pen = new Pen(yAxis.MinorGridColor))
                        graphics.DrawLine(pen, minorGridStart, minorGridEnd);
            }
            
            int majorGridY = bounds.Top + (bounds.Height - 1) / 2;
            PointF majorGridStart = new PointF(bounds.X, majorGridY);
            PointF majorGridEnd = new PointF(bounds.Right, majorGridY);
            if (yAxis.MajorGridVisible)
                using (Pen pen = new Pen(yAxis.MajorGridColor))
                    graphics.DrawLine(pen, majorGridStart, majorGridEnd);
        }

        public override void DrawGridLines(ComponentDrawArgsInternal args, bool layout)
        {
            using (GraphicsScope scope = GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
            {
                base.DrawGridLines(args, layout);

                // Layout must run before the row bounds below are read, so they match the current
                // bounds.
                if (layout)
                    Layout(new LayoutArgs(args.Graphics, args.Bounds));

                IDigitalYAxisService yAxis = GetService(typeof(IDigitalYAxisService)) as IDigitalYAxisService;
                IDigitalGraphService digitalGraph = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
                int totalSignalCount = 0;
                for (int i = 0; i < GetNumberDataBuses(); i++)
                {
                    DigitalWaveformPlotElement wave = WaveformPlots[i] as DigitalWaveformPlotElement;
                    // A waveform gets its own row when collapsed or when the display mode shows
                    // waveforms together with signals. An expanded waveform also gets one row per
                    // signal.
                    if (wave.CollapseSignals || digitalGraph.DisplayMode == DigitalWaveformGraphDisplayMode.WaveformAndSignals)
                    {
                        DrawGridLines(args.Graphics, wave.Bounds, totalSignalCount, wave.Padding, yAxis);
                        totalSignalCount++;
                    }
                    if (!wave.CollapseSignals)
                    {
                        int signalCount = wave.GetNumberDataSignals();
                        for (int j = 0; j < signalCount; j++)
                        {
                            DigitalSignalPlotElement signal = wave.SignalPlots[j] as DigitalSignalPlotElement;
                            DrawGridLines(args.Graphics, signal.Bounds, totalSignalCount, signal.Padding, yAxis);
                            totalSignalCount++;
                        }
                    }
                }

                if (layout)
                    OnLayoutChanged();
            }
        }

        public override void DrawComponents(ComponentDrawArgsInternal args)
        {
            using (GraphicsScope scope = GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
            {
                // Bounds is updated to the drawing bounds before the base draws its children.
                Bounds = args.Bounds;
                base.DrawComponents(args);
            }
        }

        protected override void OnPropertyChanged(Restricted.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (!IsDisposed)
            {
                // A bounds change makes every cached mapping stale, because the target domains
                // come from the bounds.
                if (e.PropertyKey == ControlElement.PropertyBounds)
                    ResetAllCachedPoints();
            }
        }

        public void ResetAllCachedPoints()
        {
            foreach (DigitalWaveformPlotElement waveformElement in WaveformPlots)
                ResetWaveformPlotCachedPoints(waveformElement);
        }

        /// <summary>
        /// Resets the waveform's own cache first and then each of its signal plots.
        /// </summary>
        public static void ResetWaveformPlotCachedPoints(DigitalWaveformPlotElement waveformElement)
        {
            waveformElement.ResetCachedPoints();
            foreach (DigitalSignalPlotElement signalElement in waveformElement.SignalPlots)
                signalElement.ResetCachedPoints();
        }

        private DigitalPlotContainerElement DigitalPlotContainer
        {
            get
            {
                return PlotContainer as DigitalPlotContainerElement;
            }
        }

        protected override PlotContainerElement CreatePlotContainer()
        {
            return new DigitalPlotContainerElement(null);
        }

        protected override ControlElement CreateClone()
        {
            return new DigitalGraphPlotAreaManager(null);
        }
    }
}
