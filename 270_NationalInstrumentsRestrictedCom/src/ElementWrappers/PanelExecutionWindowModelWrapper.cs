using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;


namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Represents a Panel Execution Window Model in VI Compare operation.
    /// It is used for compare Panel Execution Window Model elements.
    /// </summary>
    public class PanelExecutionWindowModelWrapper : ContentWrapper
    {
        /// <summary>
        /// Gets a Boolean indicating whether this wrapper participates in ZOrder comparison.
        /// </summary>
        /// <value>Boolean indicates whether this wrapper participate in zorder comparison</value>
        public override Boolean ParticipateZOrderComparison
        {
            // Always false. This wrapper is never included when z-order differences are computed,
            // so reordering a panel execution window model relative to its siblings reports
            // nothing.
            get { return false; }
        }

        /// <summary>
        /// A constructor of PanelExecutionWindowModelWrapper.
        /// </summary>
        /// <param name="windowModel">A PanelExecutionWindowModel wrapped in this PanelExecutionWindowModelWrapper.</param>
        /// <param name="ownerWrapper">The PanelExecutionWindowModelWrapper of the PanelExecutionWindowModel.</param>
        public PanelExecutionWindowModelWrapper(PanelExecutionWindowModel windowModel, ElementWrapper ownerWrapper)
            : base(windowModel, ownerWrapper)
        {
        }
    }
}
