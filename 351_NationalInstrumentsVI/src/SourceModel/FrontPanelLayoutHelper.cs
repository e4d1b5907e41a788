using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class to get useful layout informatin to the front panel controls
    /// </summary>
    public static class FrontPanelLayoutHelper
    {
        /// <summary>
        /// Margin In pixel in the panel edtior for the selection adorner
        /// </summary>
        public const int MarginForAdorner = 4;

        /// <summary>
        /// Gets the leaders bounds and its grouped controls.
        /// </summary>
        public static SMRect GetBoundsUnion(IViewElement leaderControl)
        {
            // SMRect is treated as a value copy here, so the union widens this local copy and does
            // not change the leader's own bounds.
            SMRect leaderControlBounds = leaderControl.Bounds;

            IGroupedControlInfoService groupedControlInfoService = leaderControl.QueryService<IGroupedControlInfoService>().FirstOrDefault();

            if (groupedControlInfoService != null)
            {
                // Hidden grouped controls are left out, so they do not enlarge the bounds.
                foreach (IViewElement groupedControl in groupedControlInfoService.GetHasGroupedControlsInfo(leaderControl as UIModel).Controls.Where(s => { return s.Visible; }))
                {
                    leaderControlBounds.Union(groupedControl.Bounds);
                }
            }

            return leaderControlBounds;
        }

        /// <summary>
        /// For a given list of visual models return the minimal width for the given directionality
        /// and the maximum width for the given directionality
        /// </summary>
        /// <param name="panelItems">The list of visual model objects</param>
        /// <param name="direction">The directionality to consider</param>
        /// <returns>A tuple with the minimal and the maximal witdh</returns>
        public static Tuple<float, float> GetMinMaxWidth(IEnumerable<VisualModel> panelItems, Directionality direction)
        {
            // If no item matches the direction, the result stays (float.MaxValue, 0), and callers
            // have to handle that pair.
            float min = float.MaxValue;
            float max = 0;

            foreach (VisualModel control in panelItems)
            {
                VisualModel visualModel = control as VisualModel;

                if (visualModel != null)
                {
                    if (visualModel.ToBindable().Directionality == direction)
                    {
                        SMRect bounds = GetBoundsUnion(control);

                        min = Math.Min(bounds.Width, min);
                        max = Math.Max(bounds.Width, max);
                    }
                }
            }

            return new Tuple<float, float>(min, max);
        }

        /// <summary>
        /// For a given value determine the next grid value.
        /// </summary>
        /// <param name="position">The position of the object.</param>
        /// <returns>The nearest grid position.</returns>
        public static int CeilToGrid(float position)
        {
            const int GridSpacing = 16;

            // Rounds up to a multiple of 16: for example, 17 gives 32, 32 stays 32 and 0 stays 0.
            return (int)(Math.Ceiling(position / GridSpacing) * GridSpacing);
        }

        /// <summary>
        ///  Get the designed label size for its content
        /// </summary>
        /// <param name="label">The label</param>
        /// <returns>The size</returns>
        public static SMSize GetLabelSize(LabelModel label)
        {
            // Measuring with unbounded width and height gives the label's natural single-layout
            // size without wrapping.
            SMSize size = new TextData()
            {
                FontFamily = label.Font.Family,
                FontSize = (float)label.Font.AsWpfFontSize,
                Text = label.Text
            }.ComputeFitSize(new SMSize(Double.PositiveInfinity, Double.PositiveInfinity));

            // The size is rounded up to whole pixels so the text is never clipped; for example,
            // 41.2 x 15.6 becomes 42 x 16.
            return new SMSize(Math.Ceiling(size.Width), Math.Ceiling(size.Height));
        }
    }
}
