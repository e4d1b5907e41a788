using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Regions;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A control that encapsulates an input data plot area.
    /// </summary>
    [TemplatePart(Name = "PART_Root", Type = typeof(RegionPanel))]
    public abstract class InputPlotArea : Control
    {
        private bool _dataPlotAreaRegistered;
        private Size? _dataSize;
        private bool _renderingPostponed;

        /// <summary>
        /// Gets the input data plot area used by this plot area.
        /// </summary>
        protected abstract InputDataPlotArea DataPlotArea { get; }

        /// <summary>
        /// Redraws the last rendered image.
        /// </summary>
        public void RenderData()
        {
            // Drawing needs a non-zero size. Otherwise the redraw is deferred until OnSizeChanged
            // sees a usable size.
            if (HasNonZeroSize)
            {
                _renderingPostponed = false;
                DataPlotArea.RenderData();
            }
            else
            {
                //Input data plot area reports zero size.
                _renderingPostponed = true;
            }
        }

        /// <summary>
        /// Refreshes all the images in the cached data.
        /// </summary>
        public void Refresh()
        {
            DataPlotArea.RenderAll();
        }

        /// <summary>
        /// Sets data for a given plot with the specified index.
        /// </summary>
        /// <param name="plotIndex">The index of the plot.</param>
        /// <param name="plot">The plot object, used for retrieving the style.</param>
        /// <param name="relativeData">The relative data to show.</param>
        public void SetData(int plotIndex, IRenderablePlot plot, RelativeDataCollection relativeData)
        {
            DataPlotArea.SetData(plotIndex, plot, relativeData);
        }

        /// <summary>
        /// Clears the plot data at a given index.
        /// </summary>
        /// <param name="index">The index to clear.</param>
        public void ClearData(int index)
        {
            DataPlotArea.ClearData(index);
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Size.Empty marks the drawn size as stale after each measure pass.
            _dataSize = Size.Empty;
            return base.MeasureOverride(availableSize);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
             Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeRoot(RegionPanel oldRoot, RegionPanel newRoot)
        {
            // The data plot area is moved from the old template root to the new one so it is never
            // a region child of both.
            if (oldRoot != null)
            {
                // Clean up the root (this removes all references to the plots on the RegionChildren collection)
                oldRoot.RegionChildren.Remove(DataPlotArea);
            }
            if (newRoot != null)
            {
                // Subscribes only once, even when the template is applied many times, so a handler
                // is never added twice.
                if (!_dataPlotAreaRegistered)
                {
                    DataPlotArea.RedrawNeeded += OnDataPlotAreaRedrawNeeded;
                    _dataPlotAreaRegistered = true;
                }
                //Add the DataPlotArea class as a region to draw.
                newRoot.RegionChildren.Add(DataPlotArea);
            }
        }

        private void InitializeTemplateParts()
        {
            base.OnApplyTemplate();
            OnRedrawNeeded(EventArgs.Empty);
        }

        private void OnDataPlotAreaRedrawNeeded(object sender, EventArgs e)
        {
            // A redraw request also drops the recorded drawn size.
            _dataSize = null;
            OnRedrawNeeded(e);
        }

        private void OnDataPlotAreaDataDrawn(Size size)
        {
            _dataSize = size;
        }

        private void InitializeInstance()
        {
            SizeChanged += OnSizeChanged;
        }

        private bool HasNonZeroSize { get; set; }

        /// <summary>
        /// A public setting to pause rendering.  Can be useful for updating a maximal 
        /// amount of data, so that you only render the plot area one time when you are finished.
        /// </summary>
        public bool SuspendRendering
        {
            get { return DataPlotArea.SuspendRendering; }
            set { DataPlotArea.SuspendRendering = value; }
        }

        /// <summary>
        /// Called when the size the plot area changes.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Width and height must both be positive; a size of 0 by 100 counts as zero.
            HasNonZeroSize = e.NewSize.Width > 0 && e.NewSize.Height > 0;
            if (_renderingPostponed)
            {
                // The flag is reset before RenderData runs; RenderData sets it again if the size
                // is still zero.
                _renderingPostponed = false;
                RenderData();
            }
        }

        /// <summary>
        /// Initializes a new instance of the InputPlotArea class.
        /// </summary>
        protected InputPlotArea()
        {
            IsTabStop = false;

            InitializeInstance();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var oldRoot = Root;
            // A template without PART_Root yields null, which detaches the data plot area from the
            // old root without attaching it anywhere.
            Root = GetTemplateChild("PART_Root") as RegionPanel;
            InitializeRoot(oldRoot, Root);
            InitializeTemplateParts();
        }

        internal event EventHandler RedrawNeeded;

        /// <summary>
        /// Raises the redraw needed event.
        /// </summary>
        /// <param name="e">The event information.</param>
        protected virtual void OnRedrawNeeded(EventArgs e)
        {
            DalneLix.NotNull(e, "e");
            EventHandler handler = RedrawNeeded;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The template root.
        /// </summary>
        protected RegionPanel Root { get; private set; }
    }
}
