/*
 * Measures where a guideline sits on its panel, as a distance from the start or end edge or as a
 * fraction of the panel, taking the panel's width for horizontal guidelines and its height
 * otherwise.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public static class GuidelinePanelHelpers
    {
        public const int GridSize = 16;
        public static readonly SMSize DefaultPanelMinimumSize = new SMSize(32, 32);

        public static double CalculateMargin(GuidelineModel guideline, GuidelinePanelModel panel, bool startMargin)
        {
            double panelSize = guideline.IsHorizontal ? panel.Width : panel.Height;
            double resolvedPosition = guideline.GetResolvedPosition(panelSize);

            // For the end margin, the distance is taken back from the panel size: width 200 with
            // resolved position 50 gives 150.
            if (!startMargin)
            {
                return panelSize - resolvedPosition;
            }

            return resolvedPosition;
        }

        public static double CalculatePercentage(GuidelineModel guideline, GuidelinePanelModel panel)
        {
            double panelSize = guideline.IsHorizontal ? panel.Width : panel.Height;
            double resolvedPosition = guideline.GetResolvedPosition(panelSize);

            // Position 50 on width 200 gives 0.25; a zero panel size gives infinity or NaN, since
            // this is double division and does not throw.
            return resolvedPosition / panelSize;
        }
    }
}
