/*
 * Builds a hardware arrow on a diagram panel and anchors both of its ends to items under the
 * pointer; the helper class creates the builder for the exported shape name. A mouse down before
 * drawing starts captures the panel's first child canvas, converts the point to canvas
 * coordinates, and sets and anchors the head. While drawing, mouse moves retarget the element
 * under the pointer. Mouse up sets and anchors the tail, and holding Shift adjusts the tail point
 * first. Finishing updates the arrow geometry and clears preview highlights. Move and up convert
 * points only after the canvas has been captured.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using SourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
	[ExportShapeBuilder("SystemHardwareArrow", typeof(Panel))]
	internal sealed class SystemHardwareArrowShapeBuilderHelper : IShapeBuilder
	{
		public ShapeBuilderBase CreateShapeBuilder(NationalInstruments.SourceModel.ShapeModel model)
		{
			return new SystemHardwareArrowShapeBuilder(model);
		}
	}

	internal sealed class SystemHardwareArrowShapeBuilder : LineShapeBuilder
	{
		/// <summary>
		/// Stays null until a mouse down arrives while the panel has children; until then, points
		/// reach the base unconverted.
		/// </summary>
		private Canvas _parentCanvas;
		private readonly SystemHardwareArrow _arrowModel;
		private readonly AnchoringHelper _anchoringHelper;
		/// <summary>
		/// Holds the last element found under the pointer; hover, move and both endpoint steps
		/// overwrite it.
		/// </summary>
		private NationalInstruments.SourceModel.ISystemModelContent _possibleTarget;

		public SystemHardwareArrowShapeBuilder(NationalInstruments.SourceModel.ShapeModel model)
			: base(model)
		{
			_arrowModel = (SystemHardwareArrow)model;
			_anchoringHelper = Host.GetSharedExportedValue<AnchoringHelper>();
		}

		public override void PrePlacementHover(Point mousePositionRelativeToPanel, Panel overPanel)
		{
			if (!Drawing)
			{
				// Hover looks for targets only before drawing begins, and the out value it returns
				// is discarded.
				_possibleTarget = _anchoringHelper.GetAnchorableElement((FrameworkElement)overPanel, mousePositionRelativeToPanel, out _);
			}
		}

		public override void ClearShapeBuilderInfo()
		{
			_anchoringHelper?.RemovePreviewHighlights();
		}

		public override void OnMouseDown(Point position)
		{
			var posSpecified = position;
			var uiPosition = new UIPosition(Panel, position);
			if (!Drawing && Panel.Children != null && Panel.Children.Count > 0)
			{
				// The as cast leaves this null when the first child is not a Canvas, and later
				// coordinate conversion needs it.
				_parentCanvas = Panel.Children[0] as Canvas;

				posSpecified = GetCorrectedPointFromPanelPosition(uiPosition);

				// Setting the head and anchoring it share one transaction, so both changes commit
				// together.
				using (var trans = CurrentShapeElement.TransactionManager.BeginTransaction("Handle head endpoint anchoring"))
				{
					_arrowModel.HeadCoordinate = new Point { X = posSpecified.X, Y = posSpecified.Y };
					_possibleTarget = _anchoringHelper.GetAnchorableElement(_parentCanvas, posSpecified);
					_anchoringHelper.HandleAnchoringOperation(_arrowModel, EndpointOperation.Head, _possibleTarget, false);

					trans.Commit();
				}
			}

			// The base receives the canvas-corrected point whenever the conversion above ran.
			base.OnMouseDown(posSpecified);
		}

		public override void OnMouseMove(Point position)
		{
			var posSpecified = position;
			var uiPosition = new UIPosition(Panel, position);
			if ((Panel.Children != null) && (Panel.Children.Count > 0) && (_parentCanvas != null))
			{
				posSpecified = GetCorrectedPointFromPanelPosition(uiPosition);
				if (Drawing)
				{
					_possibleTarget = _anchoringHelper.GetAnchorableElement(_parentCanvas, posSpecified);
				}
			}

			base.OnMouseMove(posSpecified);
		}

		private Point GetCorrectedPointFromPanelPosition(UIPosition panelPosition)
		{
			// Converts from the panel to the captured canvas's coordinate space, so _parentCanvas
			// must already be set.
			var panelLevelPoint = new UIPosition(Panel, panelPosition.GetPosition(Panel));
			return panelLevelPoint.GetPosition(_parentCanvas);
		}

		public override bool OnMouseUp(Point position)
		{
			var posSpecified = position;
			var uiPosition = new UIPosition(Panel, position);
			if (_parentCanvas != null)
			{
				posSpecified = GetCorrectedPointFromPanelPosition(uiPosition);

				if (KeyboardHelpers.IsShiftKeyDown())
				{
					// With Shift held, GetNextPoint replaces the tail point relative to the head
					// before the base sees it.
					posSpecified = GetNextPoint(_arrowModel.HeadCoordinate, posSpecified);
				}
			}

			// The base handles the mouse up first; the tail is then set and anchored at the same
			// corrected point.
			var retValue = base.OnMouseUp(posSpecified);

			if ((Panel.Children != null) && (Panel.Children.Count > 0) && (_parentCanvas != null))
			{
				using (var trans = CurrentShapeElement.TransactionManager.BeginTransaction("Handle tail endpoint anchoring"))
				{
					_arrowModel.TailCoordinate = new Point { X = posSpecified.X, Y = posSpecified.Y };
					_possibleTarget = _anchoringHelper.GetAnchorableElement(_parentCanvas, posSpecified);
					_anchoringHelper.HandleAnchoringOperation(_arrowModel, EndpointOperation.Tail, _possibleTarget, false);

					trans.Commit();
				}
			}

			return retValue;
		}

		public override void ShapeFinished()
		{
			base.ShapeFinished();
			// Geometry is recalculated only after the base has finished the shape, so it uses the
			// final head and tail.
			using (var trans = CurrentShapeElement.TransactionManager.BeginTransaction("Finish arrow shape"))
			{
				_arrowModel.UpdateArrowGeometry();
				_anchoringHelper.RemovePreviewHighlights();
				trans.Commit();
			}
		}

		public override bool CancelShape()
		{
			// Highlights are removed before the base cancels, and the null-conditional skips this
			// step when no helper was obtained.
			_anchoringHelper?.RemovePreviewHighlights();
			return base.CancelShape();
		}
	}
}
