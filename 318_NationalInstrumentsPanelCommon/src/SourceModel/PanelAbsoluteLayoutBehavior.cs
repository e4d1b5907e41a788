using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The panel layout behavior.
    /// </summary>
    public class PanelAbsoluteLayoutBehavior : AbsoluteLayoutBehavior
    {
        /// <summary>
        /// One shared instance serves every panel; Lazy defers creation to the first read of
        /// Instance and builds it only once, even with concurrent first callers.
        /// </summary>
        private static readonly Lazy<PanelAbsoluteLayoutBehavior> _layoutBehavior =
            new Lazy<PanelAbsoluteLayoutBehavior>(() =>
            {
                return new PanelAbsoluteLayoutBehavior();
            });

        /// <summary>
        /// Gets the instance of the panel behavior.
        /// </summary>
        public static PanelAbsoluteLayoutBehavior Instance => _layoutBehavior.Value;

        /// <inheritdoc />
        protected override IZOrderBehavior CreateZOrderBehavior()
        {
            // Panels differ from the base absolute layout only in stacking order, which is
            // supplied here by a panel-specific z-order behavior.
            return new PanelZOrderBehavior();
        }
    }
}
