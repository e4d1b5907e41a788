using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

// Written new: the designer's types that no part of the tree declares, with the members its tools,
// adorners and edit control use (SelectionTool, WiringTool, WiringTerminalAdorner, ShapeBuilderTool,
// AdornerManager, PlacementHelper, DesignerEditControl, DesignerSurfaceProperties, the shell's PopupOverlay).
namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>A selected (or selectable) item of a designer: a model element and the visual that shows it.</summary>
	public class DesignerItem : IDesignerItem
	{
		/// <summary>Makes the item of a visual; its model is the visual's model.</summary>
		public DesignerItem(FrameworkElement view)
			: this(DesignerNodeHelpers.GetModelForVisual(view), view)
		{
		}

		/// <summary>Makes the item of a model element shown in a designer; its view is the designer's visual for it.</summary>
		public DesignerItem(Element model, DesignerEditControl designer)
			: this(model, designer != null ? designer.TryGetVisualForModel(model) : null)
		{
		}

		/// <summary>Makes the item of a model element and its visual.</summary>
		public DesignerItem(Element model, FrameworkElement view)
		{
			Model = model;
			View = view;
		}

		/// <inheritdoc />
		public Element Model { get; private set; }

		/// <inheritdoc />
		public FrameworkElement View { get; private set; }

		/// <summary>Gets the visual the designer selects, moves and adorns (the view).</summary>
		public FrameworkElement ContentPresenter
		{
			get { return View; }
		}

		/// <inheritdoc />
		public IElementViewModel ViewModel
		{
			get { return View != null ? View.DataContext as IElementViewModel : null; }
		}

		/// <inheritdoc />
		public T QueryService<T>() where T : class
		{
			return View as T ?? ViewModel as T ?? Model as T;
		}

		/// <summary>Two items are equal when they show the same model in the same visual.</summary>
		public override bool Equals(object obj)
		{
			var other = obj as DesignerItem;
			return other != null && ReferenceEquals(other.Model, Model) && ReferenceEquals(other.View, View);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			return (Model != null ? Model.GetHashCode() : 0) ^ (View != null ? View.GetHashCode() : 0);
		}
	}

	/// <summary>The items a selection tool holds, in selection order.</summary>
	public class DesignerItemCollection : List<DesignerItem>
	{
		/// <summary>Gets the models of the items.</summary>
		public IEnumerable<Element> Models
		{
			get { return this.Select(item => item.Model); }
		}

		/// <summary>Finds the item of a model, or null.</summary>
		public DesignerItem Find(Element model)
		{
			return this.FirstOrDefault(item => ReferenceEquals(item.Model, model));
		}

		/// <summary>Finds the item of a visual, or null.</summary>
		public DesignerItem Find(FrameworkElement view)
		{
			return this.FirstOrDefault(item => ReferenceEquals(item.View, view));
		}
	}

	/// <summary>An adorner (or adorner visual) that draws a soft (hover) selection until it is made hard.</summary>
	public interface ISoftSelectionAdorder
	{
		/// <summary>Draws the selection as a hard selection.</summary>
		void UpdateToHardSelection();
	}

	/// <summary>Marks the adorners that show a selection; they stay when the designer hides the others.</summary>
	public interface IShowsSelectionAdorner
	{
	}

	/// <summary>Makes the adorners a designer surface shows on an element while a wire is drawn from one of its terminals.</summary>
	public interface IWiringAdornerProvider
	{
		/// <summary>Makes the adorners for the element and the terminal the wire starts at, or returns null.</summary>
		IEnumerable<ControlAdorner> CreateWireAdorners(FrameworkElement element, WireableTerminal terminal);
	}

	/// <summary>The states a wire's path is drawn in.</summary>
	public enum WirePathPresentationState
	{
		/// <summary>Drawn as it is.</summary>
		Normal,
		/// <summary>Highlighted as the start or the end of a wire being drawn.</summary>
		Wiring
	}

	/// <summary>A visual that draws a wire's path.</summary>
	public interface IWirePathPresentation
	{
		/// <summary>Gets the thickness of the drawn stroke.</summary>
		double StrokeThickness { get; }

		/// <summary>Draws the stroke in a state.</summary>
		void UpdateStroke(WirePathPresentationState state);
	}

	/// <summary>The visual of a terminal that the wiring adorner shows.</summary>
	public interface ITerminalVisual
	{
		/// <summary>Gets whether the adorner shows the terminal's name beside it.</summary>
		bool ShouldShowTerminalNames { get; }

		/// <summary>Sets the visual up for where it stands.</summary>
		void Initialize(TerminalVisualPositioning positioning);

		/// <summary>Scales the visual; returns false when it doesn't scale.</summary>
		bool ScaleTo(double scale);

		/// <summary>Shows the terminal highlighted or not.</summary>
		void HighlightTerminal(bool highlight);

		/// <summary>Gets the rectangle the visual is arranged in.</summary>
		Rect UpdateArrangeRect(Rect defaultArrangeRect, Point transformedHotspot, TerminalVisualPositioning determinedPositioning, Terminal terminal, bool isHighlighted);
	}

	/// <summary>Makes the builders that draw one kind of shape (exported with <see cref="IShapeBuilderInfo"/> metadata).</summary>
	public interface IShapeBuilder
	{
		/// <summary>Makes a builder that draws into the element.</summary>
		ShapeBuilderBase CreateShapeBuilder(XamlElement el);
	}

	/// <summary>The metadata of an exported <see cref="IShapeBuilder"/>.</summary>
	public interface IShapeBuilderInfo
	{
		/// <summary>Gets the kind of shape (the element's <see cref="ShapeBuilderBase.ShapeTypeProperty"/>).</summary>
		string ShapeType { get; }

		/// <summary>Gets the type of panel the builder draws on.</summary>
		Type PanelType { get; }
	}

	/// <summary>A content control whose <see cref="Transform"/> is applied during layout (the designer's zoom).</summary>
	public class LayoutTransformControl : ContentControl
	{
		/// <summary>Gets or sets the transform applied during layout.</summary>
		public Transform Transform
		{
			get { return LayoutTransform; }
			set { LayoutTransform = value; }
		}
	}

	/// <summary>A panel shown in a popup overlay; its template's close button asks the overlay to close it.</summary>
	[TemplatePart(Name = "PART_closeButton", Type = typeof(ButtonBase))]
	public class AdornerPopupPanel : ContentControl
	{
		/// <summary>Raised (with the panel as sender) when the close button is clicked.</summary>
		public event RoutedEventHandler CloseButtonClicked;

		/// <inheritdoc />
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			var closeButton = GetTemplateChild("PART_closeButton") as ButtonBase;
			if (closeButton != null)
			{
				closeButton.Click += (sender, e) =>
				{
					if (CloseButtonClicked != null)
					{
						CloseButtonClicked(this, e);
					}
				};
			}
		}
	}
}
