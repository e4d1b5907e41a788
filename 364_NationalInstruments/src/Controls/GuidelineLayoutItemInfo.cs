using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using NationalInstruments.Core;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// An object that holds guideline information about an item that is placed inside of a GuidelinePanel.
    /// </summary>
    public class GuidelineLayoutItemInfo
    {
        /// <summary>
        /// The position mode for the left side of the element.
        /// </summary>
        public GuidelineItemPositionMode LeftPositionMode { get; set; }

        /// <summary>
        /// The position mode for the top side of the element.
        /// </summary>
        public GuidelineItemPositionMode TopPositionMode { get; set; }

        /// <summary>
        /// The guideline to put the left side of the element on.
        /// </summary>
        public string LeftGuideline { get; set; }

        /// <summary>
        /// The guideline to put the top side of the element on.
        /// </summary>
        public string TopGuideline { get; set; }

        /// <summary>
        /// The guideline to put the right side of the element on.
        /// </summary>
        public string RightGuideline { get; set; }

        /// <summary>
        /// The guideline to put the bottom side of the element on.
        /// </summary>
        public string BottomGuideline { get; set; }

        /// <summary>
        /// The element that is contained in the guideline information.
        /// </summary>
        public PlatformVisual Element { get; set; }

        /// <summary>
        /// The renderdata to place on the guidelines.
        /// </summary>
        public RenderData RenderData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidelineLayoutItemInfo"/> class.
        /// </summary>
        public GuidelineLayoutItemInfo()
        {
            // Both modes start as PositionOnGuideline so an item filled in by hand behaves like
            // one with no explicit mode; the other constructors overwrite these.
            LeftPositionMode = GuidelineItemPositionMode.PositionOnGuideline;
            TopPositionMode = GuidelineItemPositionMode.PositionOnGuideline;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidelineLayoutItemInfo"/> class.
        /// </summary>
        /// <param name="element">The element to get the guideline information from.</param>
        public GuidelineLayoutItemInfo(PlatformVisual element)
        {
            // Edges and modes come from the resolved attached values on the element rather than
            // raw property reads, so what this item holds matches what the panel itself would use
            // for layout.
            LeftGuideline = GuidelinePanel.GetResolvedLeftGuideline(element);
            TopGuideline = GuidelinePanel.GetResolvedTopGuideline(element);
            RightGuideline = GuidelinePanel.GetResolvedRightGuideline(element);
            BottomGuideline = GuidelinePanel.GetResolvedBottomGuideline(element);
            LeftPositionMode = GuidelinePanel.GetResolvedLeftPositionMode(element);
            TopPositionMode = GuidelinePanel.GetResolvedTopPositionMode(element);
            // Element is set only by this constructor and RenderData only by the next one, so each
            // constructor leaves exactly one source for DesiredSize.
            Element = element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidelineLayoutItemInfo"/> class.
        /// </summary>
        /// <param name="renderData">The renderdata to get the guideline information from.</param>
        public GuidelineLayoutItemInfo(RenderData renderData)
        {
            // Copies the guideline names and modes once; later changes to renderData are not
            // reflected here, though RenderData still points at the same object.
            LeftGuideline = renderData.LeftGuideline;
            TopGuideline = renderData.TopGuideline;
            RightGuideline = renderData.RightGuideline;
            BottomGuideline = renderData.BottomGuideline;
            LeftPositionMode = renderData.LeftPositionMode;
            TopPositionMode = renderData.TopPositionMode;
            RenderData = renderData;
        }

        /// <summary>
        /// Returns the size that this platform visual thinks it needs.
        /// </summary>
        /// <returns>The platform visual's desired size.</returns>
        public SMSize DesiredSize
        {
            get
            {
                // Element takes precedence: if both Element and RenderData are set, the visual's
                // own desired size wins.
                if (Element != null)
                {
                    return Element.DesiredSize;
                }
                else
                {
                    // Falls back to RenderData whenever Element is null, so an instance built with
                    // the parameterless constructor and given neither must not be asked for its
                    // size, or this throws NullReferenceException.
                    return RenderData.DesiredSize;
                }
            }
        }
    }
}
