/*
 * Lays out unplaced elements in two columns and then hands them to a drag. PlaceAllElementsAsync
 * positions the elements inside one transaction and passes the positioned sequence to the
 * unplaced-items palette drag. On a diagram, the left column holds static control references and
 * input data accessors, and the right column holds output data accessors. On a panel, the columns
 * hold visual models whose bindable directionality is control or indicator. Within each column,
 * items whose data type is an error type sort after the rest, and each item's top-left corner is
 * rounded to the grid of the edit surface.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Encapsulates behaviors that VI applications may perform when placing new models, and converting
    /// them to SourceModel Elements.
    /// </summary>
    internal class VIDesignerPlacementBehavior : DesignerPlacementBehavior
    {
        /// <summary>
        /// The vertical values are the gaps between items stacked in one column, and the horizontal
        /// values are the gaps between the controls column's right edge and the indicators column;
        /// the panel uses larger gaps than the diagram.
        /// </summary>
        private const float VerticalPaddingBetweenUnplacedItemsOnPanel = 32f;
        private const float HorizontalPaddingBetweenUnplacedItemsOnPanel = 96f;
        private const float VerticalPaddingBetweenUnplacedItemsOnDiagram = 20f;
        private const float HorizontalPaddingBetweenUnplacedItemsOnDiagram = 30f;

        /// <inheritdoc/>
        public override Task PlaceAllElementsAsync(IEnumerable<Element> elementsToPlace, DocumentEditControl documentEditControl, string elementId)
        {
            // Layout runs, and its transaction commits, before the drag starts, so the drag
            // receives elements that already have their new bounds.
            var unplacedElements = UpdateElementLayoutForPlaceAll(elementsToPlace, documentEditControl);

            return UnplacedItemsPaletteUtilities.StartDraggingUnplacedPaletteItemAsync(documentEditControl.Designer.ViewModel, true, unplacedElements, elementId);
        }

        private IEnumerable<Element> UpdateElementLayoutForPlaceAll(IEnumerable<Element> elements, DocumentEditControl documentEditControl)
        {
            // Stays empty when the edit control is neither a VIDiagramControl nor a
            // VIPanelControl, so then nothing is laid out and an empty sequence goes to the drag.
            IEnumerable<Element> unplacedElements = Enumerable.Empty<Element>();

            // All bounds changes are grouped in one transaction, which is committed even when
            // nothing was moved.
            using (var transaction = documentEditControl.Designer.ViewModel.TransactionManager.BeginTransaction("Update layout", TransactionPurpose.SelectionChange))
            {
                if (documentEditControl is VIDiagramControl)
                {
                    unplacedElements = UpdateUnplacedDiagramElementBounds(elements, documentEditControl.Designer.EditPanel);
                }

                if (documentEditControl is VIPanelControl)
                {
                    // The panel is laid out against its front panel canvas, while the diagram uses
                    // the designer's edit panel, so grid rounding follows the surface the items
                    // belong to.
                    unplacedElements = UpdateUnplacedPanelElementBounds(elements, ((VIPanelControl)documentEditControl).FrontPanelCanvas);
                }

                transaction.Commit();
            }

            return unplacedElements;
        }

        private static IEnumerable<Element> UpdateUnplacedDiagramElementBounds(IEnumerable<Element> elements, PlatformVisual editPanel)
        {
            var unplacedControls = GetUnplacedDiagramControls(elements);
            // The right edge of the controls column is passed on so that the indicators column
            // starts past it.
            var rightOfControlsColumn = LayoutUnplacedControls(unplacedControls, VerticalPaddingBetweenUnplacedItemsOnDiagram, editPanel);

            var unplacedIndicators = GetUnplacedDiagramIndicators(elements);
            LayoutUnplacedIndicators(unplacedIndicators, rightOfControlsColumn, VerticalPaddingBetweenUnplacedItemsOnDiagram, HorizontalPaddingBetweenUnplacedItemsOnDiagram, editPanel);

            // Controls come before indicators in the returned sequence; the cast holds because
            // each item came from the Element sequence through OfType.
            return unplacedControls.Concat(unplacedIndicators).Cast<Element>();
        }

        private static IEnumerable<IViewElement> GetUnplacedDiagramControls(IEnumerable<Element> elements)
        {
            // OrderBy is a stable sort, so accessors keep their incoming order within the
            // non-error group and within the error group.
            IEnumerable<IViewElement> dataAccessors = elements.OfType<DataAccessor>()
                .Where(d => d.Direction == Direction.Input)
                .OrderBy(NonErrorBeforeError);

            // Static control references lead the column in their incoming order and are not sorted
            // by error type; only the input data accessors after them are sorted.
            IEnumerable<IViewElement> unplacedDiagramControls = elements.OfType<StaticControlReference>().Concat(dataAccessors);

            return unplacedDiagramControls;
        }

        private static IEnumerable<IViewElement> GetUnplacedDiagramIndicators(IEnumerable<Element> elements)
        {
            var unplacedDiagramIndicators = elements.OfType<DataAccessor>()
                .Where(d => d.Direction == Direction.Output)
                .OrderBy(NonErrorBeforeError);

            return unplacedDiagramIndicators;
        }

        private static IEnumerable<Element> UpdateUnplacedPanelElementBounds(IEnumerable<Element> elements, PlatformVisual panelCanvas)
        {
            var unplacedControls = GetUnplacedPanelControls(elements);
            var rightOfControlsColumn = LayoutUnplacedControls(unplacedControls, VerticalPaddingBetweenUnplacedItemsOnPanel, panelCanvas);

            var unplacedIndicators = GetUnplacedPanelIndicators(elements);
            LayoutUnplacedIndicators(unplacedIndicators, rightOfControlsColumn, VerticalPaddingBetweenUnplacedItemsOnPanel, HorizontalPaddingBetweenUnplacedItemsOnPanel, panelCanvas);

            return unplacedControls.Concat(unplacedIndicators).Cast<Element>();
        }

        private static IEnumerable<IViewElement> GetUnplacedPanelControls(IEnumerable<Element> elements)
        {
            // Directionality is read through ToBindable, and visual models with any directionality
            // other than control or indicator fall into neither column.
            var unplacedPanelControls = elements.OfType<VisualModel>()
                .Where(v => v.ToBindable().Directionality == Directionality.Control)
                .OrderBy(NonErrorBeforeError);

            return unplacedPanelControls;
        }

        private static IEnumerable<IViewElement> GetUnplacedPanelIndicators(IEnumerable<Element> elements)
        {
            var unplacedPanelIndicators = elements.OfType<VisualModel>()
                .Where(v => v.ToBindable().Directionality == Directionality.Indicator)
                .OrderBy(NonErrorBeforeError);

            return unplacedPanelIndicators;
        }

        /// <summary>
        /// Sort key for OrderBy: 1 for non-error items and 2 for error items, so error items sort
        /// last.
        /// </summary>
        private static int NonErrorBeforeError(IViewElement item)
        {
            return IsErrorType(item) ? 2 : 1;
        }

        private static bool IsErrorType(IViewElement item)
        {
            // A visual model counts as an error item when the data type of its bindable's default
            // property data item is an error type.
            if (item is VisualModel visual)
            {
                return visual.ToBindable().GetDefaultPropertyDataItem().DataType.IsError();
            }
            else
            {
                // Items that are neither a visual model nor a data accessor count as non-error.
                var dataAccessor = item as DataAccessor;
                return dataAccessor != null && dataAccessor.DataItem.DataType.IsError();
            }
        }

        private static float LayoutUnplacedControls(IEnumerable<IViewElement> controls, float verticalPadding, PlatformVisual editPanel)
        {
            // The controls column always starts at x = 0.
            var leftOfControlsColumn = 0f;
            var rightOfControlsColumn = LayoutUnplacedItemsInColumn(controls, leftOfControlsColumn, verticalPadding, editPanel);

            return rightOfControlsColumn;
        }

        private static void LayoutUnplacedIndicators(IEnumerable<IViewElement> indicators, float rightOfControlsColumn, float verticalPadding, float horizontalPadding, PlatformVisual editPanel)
        {
            // Example: with no controls the right edge is 0 and is raised to the padding, so
            // indicators start at 30 + 30 = 60 on the diagram and at 96 + 96 = 192 on the panel;
            // if the controls end at 150 on the diagram, indicators start at 180.
            rightOfControlsColumn = Math.Max(rightOfControlsColumn, horizontalPadding);
            var leftOfIndicatorsColumn = rightOfControlsColumn + horizontalPadding;

            LayoutUnplacedItemsInColumn(indicators, leftOfIndicatorsColumn, verticalPadding, editPanel);
        }

        private static float LayoutUnplacedItemsInColumn(IEnumerable<IViewElement> items, float leftOfColumn, float verticalPadding, PlatformVisual editPanel)
        {
            var rightOfColumn = 0f;
            // Starting at minus the padding makes the first item's top 0; each later top is the
            // previous item's bottom, read after rounding, plus the padding, so on the diagram an
            // item 40 high at top 0 puts the next top at 60 before rounding.
            var previousLayoutedElementBottom = -verticalPadding;

            foreach (var item in items)
            {
                var top = previousLayoutedElementBottom + verticalPadding;

                AlignToGrid(item, leftOfColumn, top, editPanel);

                previousLayoutedElementBottom = item.Bounds.Bottom;
                // The column's width is tracked as its largest right edge, which stays 0 for an
                // empty column.
                rightOfColumn = Math.Max(rightOfColumn, item.Bounds.Right);
            }

            return rightOfColumn; // Return how wide the column is for laying out the second column if needed
        }

        private static void AlignToGrid(IViewElement viewElement, float left, float top, PlatformVisual editPanel)
        {
            // Only the position is rounded to the grid; the element keeps its own width and
            // height.
            var gridPoint = new SMPoint(left, top);
            gridPoint = (SMPoint)DesignerSurfaceProperties.RoundToGrid((DependencyObject)editPanel, (Point)gridPoint, 1);
            viewElement.Bounds = new SMRect(gridPoint.X, gridPoint.Y, viewElement.Width, viewElement.Height);
        }
    }
}
