/*
 * Drives the designer shell from script code, acting on whichever document editor is active. Every
 * property resolves the edit site, editor, designer or a tool through Host each time it is read,
 * so nothing is cached between calls. PlaceAllNodes reads the active editor's palette and drops
 * each leaf through PlacePaletteEntryTransacted, PlacePaletteEntry and BeginManualPlacement, then
 * stacks the results in one column per category. PlaceAllNodes and ScrollAroundDiagram are
 * iterators: nothing runs until the caller enumerates them, and each yielded 1 marks a point where
 * the caller can let the UI catch up before the next step.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Design;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Diagnostics;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
	/// <summary>
	/// NonShared creation gives each importer its own instance; Host is filled by composition, and
	/// every other member reads from it, so Host must be set before any member is used.
	/// </summary>
	[Export(typeof(ShellScripter)), PartCreationPolicy(CreationPolicy.NonShared)]
	public class ShellScripter
	{
		[Import]
		public ICompositionHost Host { get; set; }

		public ScheduledActivityManager ScheduledActivityManager
		{
			get { return Host.GetSharedExportedValue<ScheduledActivityManager>(); }
		}

		protected PlatformVisual RootVisual { get { return DocumentEditSite.RootVisual; } }

		public DocumentEditSite DocumentEditSite
		{
			// Looked up again on every read, so it follows whichever edit site is current at that
			// moment.
			get { return DocumentEditSite.GuessEditSite(Host); }
		}

		public IDocumentManager DocumentManager
		{
			get { return Host.GetSharedExportedValue<IDocumentManager>(); }
		}

		public PaletteController PaletteController
		{
			get { return Host.GetSharedExportedValue<PaletteController>(); }
		}

		public DesignerEditControl ActiveDesigner
		{
			// These getters chain: no edit site gives no editor, which gives no designer and no
			// view model, so each returns null rather than throwing.
			get { return (ActiveEditor != null) ? ActiveEditor.Designer : null; }
		}

		public DesignerEditControlViewModel ActiveDesignerViewModel
		{
			get { return (ActiveDesigner != null) ? ActiveDesigner.ViewModel : null; }
		}

		public DocumentEditControl ActiveEditor
		{
			get { return (DocumentEditSite != null) ? DocumentEditSite.ActiveDocumentEditor : null; }
		}

		public PlatformVisual ActiveRootElement
		{
			// Returns PlatformVisual.NullVisual instead of null when no designer is active.
			get { return (ActiveDesigner != null) ? DesignerNodeHelpers.GetRootElement((PlatformVisual)ActiveDesigner.EditPanel) : PlatformVisual.NullVisual; }
		}

		public ITransactionManager ActiveTransactionManager
		{
			// Null when there is no designer or its view model has no definition.
			get { return (ActiveDesigner != null && ActiveDesigner.ViewModel.Definition != null) ? ActiveDesigner.ViewModel.Definition.TransactionManager : null; }
		}

		public TextToolViewModel TextTool
		{
			get { return TextToolViewModel.GetTextTool(ActiveDesignerViewModel); }
		}

		public SelectionToolViewModel SelectionTool
		{
			get { return SelectionToolViewModel.GetSelectionTool(ActiveDesignerViewModel); }
		}

		public PlacementViewModel PlacementTool
		{
			get { return PlacementViewModel.GetPlacementTool(ActiveDesignerViewModel); }
		}

		public PaletteEditorToolViewModel PaletteEditorTool
		{
			get { return PaletteEditorToolViewModel.GetPaletteEditorTool(ActiveDesignerViewModel); }
		}

		public WiringTool WiringTool
		{
			get { return WiringToolViewModel.GetWiringTool(ActiveDesignerViewModel).WiringTool; }
		}

		public Element RootElement
		{
			get { return (ActiveDesigner != null) ? DesignerNodeHelpers.GetModelForVisual((PlatformVisual)ActiveDesigner.EditPanel) : null; }
		}

		public IEnumerable<int> PlaceAllNodes()
		{
			// An empty category name disables the category filter, so every palette leaf is
			// placed.
			return PlaceAllNodes(null, null, string.Empty);
		}

		public IEnumerable<int> PlaceAllNodes(Action<Element> perMergeItemInMergeScriptDropAction,
			Action<IEnumerable<Element>> perMergeScriptDropAction, string categoryName)
		{
			DocumentEditSite site = DocumentEditSite;
			DocumentEditControl editor = ActiveEditor;
			if (editor == null || editor.Designer == null)
			{
				RecordFailure("No Active Editor with designer");
				yield break;
			}
			// The palette is chosen by the editor's palette identifier together with the active
			// document envoy's inherited binding keywords.
			Palette palette = Host.GetSharedExportedValue<PaletteController>().GetPalette(site.ActiveDocument.Envoy, editor.EditorInfo.PaletteIdentifier, site.ActiveDocument.Envoy.InheritedBindingKeywords);
			if (palette == null)
			{
				RecordFailure("Failed to get palette: " + editor.EditorInfo.PaletteIdentifier);
				yield break;
			}
			DesignerEditControl activeDesigner = editor.Designer;
			float xOffset = 0;
			float yOffset = 0;
			// Layout state: each new category opens a column 50 units right of the widest right
			// edge seen so far. The first column therefore starts at 200. If its widest element
			// ends at 320, the next column starts at 370.
			float maxRight = 150;
			PaletteElementCategory currentCategory = null;
			// The scope covers the whole loop and is disposed when enumeration finishes or the
			// caller disposes the enumerator early.
			using (CommandExtensions.BeginIgnoreInvalidateRequery())
			{
				// ToArray takes a snapshot of the leaves before any entry is placed.
				foreach (PaletteElementLeaf pe in palette.PaletteElements.OfType<PaletteElementLeaf>().ToArray())
				{
					// With a category name given, leaves that have no parent are skipped too.
					if (!string.IsNullOrEmpty(categoryName) && (pe.Parent == null || !pe.Parent.UniqueId.Equals(categoryName)))
					{
						continue;
					}
					// The comparison is by reference and only against the previous leaf. If leaves
					// of one category are not contiguous, that category gets a new column each
					// time it reappears.
					if (!ReferenceEquals(currentCategory, pe.Parent))
					{
						maxRight += 50;
						currentCategory = pe.Parent;
						xOffset = maxRight;
						yOffset = 0;
					}
					// Every entry is dropped at the edit panel's origin and only afterwards moved
					// to its column slot.
					IEnumerable<Element> result = PlacePaletteEntryTransacted(pe, new UIPosition(activeDesigner.EditPanel, new SMPoint(0f, 0f)));
					if (result == null || 0 == result.Count())
					{

						RecordFailure("Failed to drop element: " + pe.UniqueId);
						continue;
					}
					foreach (Element e in result)
					{
						// Yields before and after focusing the designer, so the caller gets two UI
						// turns per placed element.
						yield return 1; 
						if (e == null || e.TransactionManager == null)
						{
							RecordFailure("Failed to drop element: " + pe.UniqueId);
							continue;
						}
						activeDesigner.Focus();
						yield return 1; 
						IViewElement ve = e as IViewElement;
						if (ve != null && !(e is Wire)) //Wires have no Layout and do not align with their bounding boxes.
						{
							// Each move is its own committed transaction, named after the palette
							// entry.
							using (IActiveTransaction tr = e.TransactionManager.BeginTransaction("move element: " + pe.UniqueId))
							{
								ve.Left = xOffset;
								ve.Top = yOffset;
								// The next element in the column goes 5 units below this one.
								yOffset += ve.Height + 5;
								RecordCommit(tr.Commit());
							}
							maxRight = Math.Max(maxRight, ve.Bounds.Right);
						}
					}
					// The callbacks run after all of this entry's elements are laid out. They
					// receive every element in result, including any that failed the check above.
					if (perMergeItemInMergeScriptDropAction != null)
					{
						foreach (Element element in result)
						{
							perMergeItemInMergeScriptDropAction(element);
						}
					}
					if (perMergeScriptDropAction!= null)
					{
						perMergeScriptDropAction(result);
					}
					
				}
			}
		}
		private void RecordCommit(ICompletedTransaction commit)
		{
		}
		public IEnumerable<Element> PlacePaletteEntry(PaletteElementLeaf entry, UIPosition position)
		{
			return PlacePaletteEntry(entry, position, true);
		}
		public IEnumerable<Element> PlacePaletteEntry(PaletteElementLeaf entry, UIPosition position, bool isTopLeftPlacement)
		{
			PlacementTool.View.UpdateLayout();
			string entryId = entry.Target;
			PlacementViewModel placeTool = PlacementTool;
			// The entry is identified by its Target. placeTool keeps the tool instance resolved
			// here, while PlacementTool is looked up again on each use.
			PlacementToolState state = BeginManualPlacement(PlacementTool, new[] { entryId }, position, null, isTopLeftPlacement);

			// The result is read from placeTool before the shape step completes. A
			// ShapeBuilderTool gets a simulated move, press, release and double-click at (100,100)
			// on the edit panel. Any other tool is finished with the current view models.
			if (state == PlacementToolState.Shape)
			{
				// we are active in another tool.   Trigger it.
				// The placed element will automatically get selected.
				Element[] result = placeTool.Elements.ToArray();
				ShapeBuilderTool sbt = (ActiveDesigner.ActiveTool as DesignerToolViewModel)?.Tool as ShapeBuilderTool;
				if (sbt == null)
				{
					placeTool.PlacementHelperToolFinished(placeTool.CurrentViewModels);
				} else {
					sbt.ProcessMouseMove(new UIPosition(ActiveDesigner.EditPanel, (SMPoint)new Point(100,100)));
					sbt.ProcessMouseLeftButtonDown(new UIPosition(ActiveDesigner.EditPanel, (SMPoint)new Point(100, 100)));
					sbt.ProcessMouseLeftButtonUp(new UIPosition(ActiveDesigner.EditPanel, (SMPoint)new Point(100, 100)));
					sbt.ProcessMouseDoubleClick();
				}
				return result;
			}
			else if (state == PlacementToolState.Active)
			{
				// The elements are copied before EndPlacement is called at the same position the
				// placement began at.
				Element[] result = PlacementTool.Elements.ToArray();
				PlacementTool.EndPlacement(position);
				return result;
			}
			// Any other state returns an empty list, which PlaceAllNodes records as a failed drop.
			return new List<Element>();
		}
		public IEnumerable<Element> PlacePaletteEntryTransacted(PaletteElementLeaf entry, UIPosition position)
		{
			return PlacePaletteEntryTransacted(entry, position, true);
		}
		public IEnumerable<Element> PlacePaletteEntryTransacted(PaletteElementLeaf entry, UIPosition position, bool isTopLeftPlacement)
		{
			IEnumerable<Element> result = PlacePaletteEntry(entry, position, isTopLeftPlacement);
			// The designer's pending operations are completed before the result is returned, so
			// callers get the elements only after this step.
			ActiveDesigner.CompletePendingOperations(false);
			return result;
		}
		private void RecordFailure(string message)
		{
		}

		/// <summary>
		/// Wraps each id as MergeScriptData with the editor's clipboard format and palette
		/// identifier. It publishes the list through the static DesignerPalette setter before
		/// placement begins. The flag selects top-left or regular anchoring.
		/// </summary>
		public static PlacementToolState BeginManualPlacement(PlacementViewModel tool, IEnumerable<string> elements, UIPosition uiPosition, Action customMovementAction, bool isTopLeftPlacement)
		{
			// This exercises the command, but not the real UI.  It sets the palette so that code that has to deal with it (eg, boundarycreator) can query.
			IDocumentEditControlInfo editorInfo = tool.Designer.DocumentEditor.EditorInfo;
			string clipboardFormat = editorInfo.ClipboardDataFormat;
			var placeables = elements
				.Select(element => new MergeScriptData(element, clipboardFormat, editorInfo.PaletteIdentifier))
				.ToList();
			DesignerPalette.SetSelectedPaletteElements(placeables);

			return isTopLeftPlacement ? tool.BeginPlacementFromTopLeft(placeables, uiPosition, customMovementAction) : tool.BeginPlacement(placeables, uiPosition, customMovementAction);
		}

		public static IEnumerable<int> ScrollAroundDiagram(ICompositionHost host)
		{
			// No null checks: an active editor with a designer must exist when enumeration starts.
			DocumentEditControl editArea = DocumentEditSite.GuessEditSite(host).ActiveDocumentEditor;
			DesignerEditControl activeDesigner = editArea.Designer;
			Rect entireBounds = DesignerSurfaceProperties.GetNeededBounds((PlatformVisual)activeDesigner.EditPanel);
			Element rootElement = DesignerNodeHelpers.GetModelForVisual((PlatformVisual)activeDesigner.EditPanel);
			// Raster scan over the needed bounds: X advances by 100 and, once past the right edge,
			// returns to the left edge while Y drops by the designer's height. With Left 0 and
			// Right 250, X visits 0, 100 and 200 in a row, and 300 wraps. The scan ends when Y
			// reaches Bottom.
			for (Point p = entireBounds.TopLeft; p.Y < entireBounds.Bottom; )
			{
				// Brings model point p to the designer's own origin.
				activeDesigner.MoveModelPositionToUIPosition(p, rootElement, new UIPosition((PlatformVisual)activeDesigner, default(SMPoint)));
				yield return 1; //This actually injects an await
				//That *has* to happen while editArea is attached to the UI.
				p.X += 100;
				if (p.X > entireBounds.Right)		//We've reached the right, go down a row
				{
					p.X = entireBounds.Left;
					p.Y += activeDesigner.ActualHeight;
				}				
			}
		}

	}
}
