using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    public partial class PathSelector
    {
        #region helpers

        /// <summary>
        /// Collects the nine-grid pieces for the fast look in drawing order: backgrounds first,
        /// then button parts.
        /// </summary>
        private List<NineGridData> GetRenderDataForLayout()
        {
            var renderData = new List<NineGridData>();
            var backgroundRenderData = CommonRenderProperties.GetBackgroundImage(this);

            if (backgroundRenderData != null)
            {
                // Entries that are not NineGridData are added as null.
                backgroundRenderData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
            }

            var textBoxBackgroundRenderData = StringRenderProperties.GetTextBoxBackgroundImage(this);

            if (textBoxBackgroundRenderData != null)
            {
                textBoxBackgroundRenderData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
            }

            // The not-a-path parts are drawn when null selection is allowed or the control is
            // shown as an indicator.
            if (InteractionMode.HasFlag(PathSelectorInteractionModes.AllowNullPathSelection) ||
                ViewAppearance.GetRenderIndicator(this))
            {
                var notAPathButtonBackgroundRenderData = StringRenderProperties.GetNotAPathButtonBackgroundImage(this);

                if (notAPathButtonBackgroundRenderData != null)
                {
                    notAPathButtonBackgroundRenderData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
                }

                var notAPathButtonGlyph = StringRenderProperties.GetNotAPathButtonGlyph(this);

                if (notAPathButtonGlyph != null)
                {
                    notAPathButtonGlyph.DataSource.ForEach(x => renderData.Add(x as NineGridData));
                }
            }

            // The browse parts are drawn only when the browse dialog is enabled.
            if (InteractionMode.HasFlag(PathSelectorInteractionModes.BrowseDialog))
            {
                var browseButtonRenderData = StringRenderProperties.GetBrowseButtonBackgroundImage(this);

                if (browseButtonRenderData != null)
                {
                    browseButtonRenderData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
                }

                var browseButtonGlyph = StringRenderProperties.GetBrowseButtonImage(this);

                if (browseButtonGlyph != null)
                {
                    browseButtonGlyph.DataSource.ForEach(x => renderData.Add(x as NineGridData));
                }
            }

            return renderData;
        }

        #endregion

        #region view methods

        /// <summary>
        /// When implemented in a derived class, returns class-specific <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> subclass to associate with the
        /// <see cref="T:System.Windows.Controls.Control" /> subclass.
        /// </summary>
        /// <returns>
        /// The class-specific subclass of <see cref="T:System.Windows.Automation.Peers.AutomationPeer" />.
        /// </returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new PathSelectorAutomationPeer(this);
        }

        /// <summary>
        /// When implemented in a derived class, measures the size in layout required for child elements and determines a size for the FrameworkElement-derived class.
        /// </summary>
        /// <param name="constraint">
        /// An upper limit System.Windows.Size that should not be exceeded.
        /// </param>
        /// <returns>
        /// The <see cref="T:System.Windows.Size" /> that this element determines it needs during layout, based on its calculations of child element sizes.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Built before the base measure so the guideline layout uses the current mode and
            // images.
            var renderData = GetRenderDataForLayout();

            // The base measure runs even when its result is discarded, so the template children
            // are still measured.
            var targetDesiredSize = base.MeasureOverride(constraint);

            if (_renderedTextElement != null)
            {
                // With a rendered text element, the guideline layout decides the size instead of
                // the template.
                return GuidelineLayout
                    .BeginLayout(
                        renderData,
                        _renderedTextElement.ToEnumerable(),
                        GuidelineCollection.GetHorizontalGuidelines(this),
                        GuidelineCollection.GetVerticalGuidelines(this),
                        (SMSize)constraint)
                    .MeasureAll();
            }
            else
            {
                return targetDesiredSize;
            }
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement" /> derived class.
        /// </summary>
        /// <param name="arrangeBounds">
        /// The final area within the parent that this object should use to arrange itself and its children.
        /// </param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (_renderedTextElement != null)
            {
                GuidelineLayout
                    .BeginLayout(
                        GetRenderDataForLayout(),
                        _renderedTextElement.ToEnumerable(),
                        GuidelineCollection.GetHorizontalGuidelines(this),
                        GuidelineCollection.GetVerticalGuidelines(this),
                        (SMSize)arrangeBounds)
                    .ArrangeAll();
            }
            else
            {
                // Without the rendered text element the normal template arrange is used and no
                // template swap is tried.
                return base.ArrangeOverride(arrangeBounds);
            }
            // Runs after the guideline arrange so the swap check sees the final layout.
            RenderHelpers.TrySwapTemplatesIfNecessary(this);
            return arrangeBounds;
        }

        /// <summary>
        /// Renders the content.
        /// </summary>
        /// <param name="drawingContext">
        /// The drawing context to use when rendering.
        /// </param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // When the fast look is off, the template draws everything and this adds nothing.
            if (!CommonRenderProperties.ShouldRenderFastTemplate(this))
            {
                // Used for the composite parts to control their fast rendering template.
                // Just return, we don't want to do any custom rendering in this case.
                return;
            }

            var renderData = GetRenderDataForLayout();

            // Skips the guideline pass when there is nothing to draw.
            if (renderData.Any())
            {
                GuidelineLayout
                    .BeginLayout(
                        renderData,
                        GuidelineCollection.GetHorizontalGuidelines(this),
                        GuidelineCollection.GetVerticalGuidelines(this),
                        (SMSize)RenderSize)
                    .RenderAll(this, drawingContext);
            }
            base.OnRender(drawingContext);
        }
        #endregion
    }
}
