using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies a single digital signal plot.
    /// </summary>
    public sealed class DigitalSignalPlot : PlotBase, IChildPlot, IPlot
    {
		/// <summary>
		/// Initialize new instance of the DigitalSignalPlot class.
		/// </summary>
		public DigitalSignalPlot()
		{
		}

        /// <summary>
        /// Initialize a new instance of the DigitalSignalPlot.
        /// </summary>
        /// <param name="label">The label of the signal plot to be included in the legend.</param>
        public DigitalSignalPlot(object label)
        {
            Label = label;
        }

        #region IChildPlot Members
        /// <summary>
        /// Gets the graph that this plot belongs to.
        /// </summary>
        /// <remarks>
        /// If the plot does not belong to a graph then this value can be null.
        /// </remarks>
        IGraph IChildPlot.GraphParent
        {
            get
            {
                return PlotParent?.GraphParent;
            }
        }

        /// <exclude />
        IPlot IChildPlot.PlotParent
        {
            get
            {
                return PlotParent;
            }
        }
        #endregion

        /// <summary>
        /// Returns a value indicating whether the horizontal axis adjust itself automatically according to the visibility of the plot. 
        /// </summary>
        protected override bool AdjustHorizontalScaleCore
        {
            // Line visibility does not rescale the axes, since the parent digital plot owns the
            // layout.
            get { return false; }
        }

        /// <summary>
        /// Returns a value indicating whether the vertical axis adjust itself automatically according to the visibility of the plot. 
        /// </summary>
        protected override bool AdjustVerticalScaleCore
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the <see cref="DigitalPlot"/> that this plot belongs to.
        /// </summary>
        public DigitalPlot PlotParent { get; private set; }

        /// <summary>
        /// Raised to notify that the visibility of the plot has been changed.
        /// </summary>
        /// <param name="oldValue">The old value of the plot visibility.</param>
        /// <param name="newValue">The new value of the plot visibility.</param>
        protected override void OnVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
            base.OnVisibilityChanged(oldValue, newValue);
            DigitalPlot parentPlot = PlotParent;
            DigitalAxis parentAxis = parentPlot?.GraphParent?.DigitalAxis;
            // The axis redraws only the parent's row, keyed by this signal's index; nothing
            // happens if the plot has no parent, graph or axis.
            parentAxis?.InvalidatePlot(parentPlot.Index, Index + ".Visibility");
        }

        #region Plot Parent Interactions
        internal void RegisterParent(DigitalPlot parent)
        {
            // Registering twice without unregistering is rejected, so a plot never belongs to two
            // parents.
            DalneLix.GuardValue(PlotParent, "parent").ParentNotRegistered("Child");
            PlotParent = parent;
        }

        internal void Initialize(ExtendedPropertyDictionary metadata)
        {
            // The index is the position among the parent's signal plots, so the parent must be
            // registered before this runs and must already list this plot.
            Index = PlotParent.AllSignalPlots.IndexOf(this);
            Metadata = metadata;
        }

        internal void UnregisterParent(DigitalPlot parent)
        {
            // Only the parent that registered this plot may detach it; the index resets to -1 to
            // mark it as unattached.
            DalneLix.GuardValue(PlotParent, "parent").SameParentRegistered(parent, "Child");
            PlotParent = null;
            Index = -1;
        }
        #endregion

        internal override string GetMetadataLabel(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            string[] lineNames;
            if (metadata != null && metadata.Contains("NI_LineNames"))
            {
                // A missing entry or one that is not a string gives an empty array, which makes
                // every index out of range.
                lineNames = (metadata["NI_LineNames"] as string)?.Split(',') ?? Default<string>.EmptyArray;
            }
            else
            {
                lineNames = Default<string>.EmptyArray;
            }

            // We reverse lineIndex because the Extended Property for Line Names is in the reverse order of what we want.
            var lineIndex = lineNames.Length - 1 - plotIndex;

            // Line names are stored last-first, so plot 0 takes the last name. With "a,b,c", plot
            // 0 gets "c" and plot 2 gets "a". An index past the list, or a negative one, yields
            // null so the caller can fall back to the default label.
            return lineIndex >= 0 && lineIndex < lineNames.Length ? lineNames[lineIndex].Trim() : null;
        }

        internal override string CreateDefaultLabel(int plotIndex)
        {
            // The text is intentionally left unlocalized, and the number is the zero-based plot
            // index.
            return LocalizationHelpers.NotLocalized("Signal {0}").FormatWithCurrentCulture(plotIndex);
        }
    }
}
