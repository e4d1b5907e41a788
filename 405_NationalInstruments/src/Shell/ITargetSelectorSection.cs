using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

// Written new from its callers (341's system diagram target selector section and those of 023 and 325 derived from it,
// which 325 asks for through the exported sections; the contract name NationalInstruments.Shell.ITargetSelectorSection
// as 154's, 326's and 342's caches list it): no part holds them.
namespace NationalInstruments.Shell
{
    /// <summary>
    /// A section of the target selector: the targets it shows, how it shows them and how it navigates to one.
    /// </summary>
    public interface ITargetSelectorSection
    {
        /// <summary>Gets the section's display name.</summary>
        string DisplayName { get; }

        /// <summary>Gets the weight that orders the sections in the selector.</summary>
        double DisplayWeight { get; }

        /// <summary>Gets the weight that chooses among the sections that include the same target (the highest wins).</summary>
        double ExportWeight { get; }

        /// <summary>Gets the tool tip of the action navigating to a target.</summary>
        string NavigateToTargetToolTip { get; }

        /// <summary>Gets whether the section shows the target.</summary>
        /// <param name="target">The target.</param>
        /// <returns>Whether the section shows it.</returns>
        bool ShouldIncludeTarget(Envoy target);

        /// <summary>Navigates to the target and flashes it.</summary>
        /// <param name="target">The target.</param>
        /// <returns>The navigation.</returns>
        Task NavigateAndFlashAsync(Envoy target);

        /// <summary>Gets the rows of the target's tool tip.</summary>
        /// <param name="target">The target.</param>
        /// <returns>The labels with their values, in order.</returns>
        Task<IEnumerable<TargetToolTipLabelValuePair>> GetToolTipInfoAsync(Envoy target);
    }

    /// <summary>
    /// One row of a target's tool tip: a label and its value.
    /// </summary>
    public sealed class TargetToolTipLabelValuePair
    {
        /// <summary>Initializes a new instance of the <see cref="TargetToolTipLabelValuePair"/> class.</summary>
        /// <param name="label">The label.</param>
        /// <param name="value">The value.</param>
        public TargetToolTipLabelValuePair(string label, string value)
        {
            Label = label;
            Value = value;
        }

        /// <summary>Gets the label.</summary>
        public string Label { get; }

        /// <summary>Gets the value.</summary>
        public string Value { get; }
    }

    /// <summary>
    /// Exports a target selector section.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportTargetSelectorSectionAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportTargetSelectorSectionAttribute"/> class.</summary>
        public ExportTargetSelectorSectionAttribute()
            : base(typeof(ITargetSelectorSection))
        {
        }
    }
}
