using System.Collections.Generic;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A diagram element that can be displayed or edited.
	/// </summary>
	public interface IViewElement
	{
		/// <summary>
		/// Gets the logical model.
		/// </summary>
		Element LogicalModel { get; }
		
		/// <summary>
		/// Gets or sets the position relative to <see cref="Diagram.LogicalModel"/>.
		/// </summary>
		double Left { get; set; } 
		
		/// <summary>
		/// Gets or sets the position relative to <see cref="Diagram.LogicalModel"/>.
		/// </summary>
		double Top { get; set; } 
		
		/// <summary>
		/// Gets or sets a width of the element.
		/// </summary>
		double Width { get; set; }
		
		/// <summary>
		/// Gets or sets a height of the element.
		/// </summary>
		double Height { get; set; }
		
		/// <summary>
		/// Gets or sets a bounds of the element in the visual model.
		/// </summary>
		System.Windows.Rect Bounds { get; set; }

		/// <summary>
		/// Gets or sets the minimum size for the element.
		/// </summary>
		System.Windows.Size MinimumSize { get; set; }

		/// <summary>
		/// Gets or sets a rotation angle of the element.
		/// </summary>
		double Angle { get; set; } 
		
		/// <summary>
		/// Gets or sets a scale of the element.
		/// </summary>
		double Scale { get; set; } 
		
		/// <summary>
		/// Gets a transform matrix of this element.
		/// </summary>
		System.Windows.Media.Transform Transform { get; }

		/// <summary>
		/// Gets a value indicating whether this element can be selected.
		/// </summary>
		bool Selectable { get; }
		
		/// <summary>
		/// Gets a value indicating whether theis a container to a selectable element.
		/// </summary>
		bool FavorChildSelection { get; }
		
		/// <summary>
		/// Gets a value indicating whether this element can be resized. These 
		/// values can be overridden by designer to disable resizing.
		/// </summary>
		bool Resizable { get; }
		
		/// <summary>
		/// Gets a value indicating whether this element can be reparented by 
		/// changing its parent in the logical model.  These values can be 
		/// overridden by designer to disable reparenting.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparentable", Justification = "TODO")]
		bool Reparentable { get; }
		
		/// <summary>
		/// Returns true if no visual layout error has been detected.
		/// 
		/// It is immutable - caller cannot change it's real state.  But you may call EnsureView for double checking it inside transaction.		
		/// </summary>
		/// <param name="context">The <see cref="ValidationContext"/> in which we are to check the view.</param>
		/// <returns>True if the given element's view passes all validation checks.</returns>
		bool CheckView(ValidationContext context);

		/// <summary>
		/// Runs any checks against the view to make sure that the view is valid according to any rules associated with it.
		/// Throws a <see cref="TransactionManagerException"/> if the element has a validation error during the locked validation run. 
		/// </summary>
		/// <param name="context">The <see cref="ValidationContext"/> in which we are to ensure the correctness
		/// of the view. This call may only be made within the context of
		/// the transaction context.</param>
		/// <exception cref="WorkbenchException"/>
		void EnsureView(ValidationContext context);

		/// <summary>
		/// Checks the element in a new transaction and cancels if the element is invalid.
		/// </summary>
		void EnsureView();

		/// <summary>
		/// Gets the list of elements at the given point on this element's container
		/// that are part of this element's hit test zone.
		/// </summary>
		/// <param name="r">A location on the container to hit test</param>
		/// <remarks>For most element types, this method will return only the element being tested.
		/// This is where special elements, ie nested diagrams, should specialize their hit testing.</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "r",Justification = "TODO")]
		IEnumerable<IViewElement> HitTest(System.Windows.Rect r);	
		
		/// <summary>
		/// Gets or sets the template.
		/// </summary>
		/// <value>The template.</value>
		string Template { get; set; }		
	}

	/// <summary>
	/// A view element that exposes terminals.
	/// </summary>
	public interface IViewConnectable : IViewElement
	{
		/// <summary>
		/// Gets a set of terminals visible to wires.
		/// </summary>
		/// <value>The visible terminals.</value>
		IEnumerable<Terminal> VisibleTerminals { get; }
	}

	/// <summary>
	/// A view element that contains child view elements.
	/// </summary>
	public interface IViewDiagram : IViewConnectable
	{
		/// <summary>
		/// Points to visible diagram.
		/// </summary>
		/// <param name="point">The point map to relative to visible diagram element.</param>
		/// <returns>Visible diagram.</returns>
		Diagram PointToVisibleDiagram(System.Windows.Point point);
	}

	/// <summary>
	/// A <see cref="IViewConnectable"/> with a special shape for displaying
	/// nested diagrams.
	/// </summary>
	public interface IViewStructure : IViewNode
	{
		/// <summary>
		/// Gets or sets the inner border thickness.
		/// </summary>
		/// <value>The inner border thickness.</value>
		double InnerBorderThickness { get; set; }
		
		/// <summary>
		/// Gets or sets the outer border thickness.
		/// </summary>
		/// <value>The outer border thickness.</value>
		System.Windows.Thickness OuterBorderThickness { get; set; }

		/// <summary>
		/// Gets the nested diagram children that are visible.
		/// </summary>
		/// <value>The visible nested diagrams</value>
		IEnumerable<NestedDiagram> VisibleNestedDiagrams { get; }
		
		/// <summary>
		/// Gets a nested diagram's primary nested diagram.
		/// </summary>
		/// <value>The primary nested diagram</value>
		NestedDiagram PrimaryNestedDiagram { get; }

		/// <summary>
		/// Gets guide for the given <see cref="BorderNode"/>.
		/// </summary>
		/// <param name="borderNode">The <see cref="BorderNode"/> to find the guide for.</param>
		/// <returns>A guide or <c>null</c> if no guide is currently available for the given <see cref="BorderNode"/>.</returns>
		IBorderNodeGuide GetGuide(BorderNode borderNode);
	}

	/// <summary>
	/// A node that sits on a structure's border, docked to one of its sides.
	/// </summary>
	public interface IViewBorderNode : IViewNode
	{
		/// <summary>
		/// Gets or sets the docking.
		/// </summary>
		/// <value>The docking.</value>
		BorderNodeDocking Docking { get; set; }
	}
	
	/// <summary>
	/// A node whose terminals grow in vertical chunks; the margins and chunk height give its layout
	/// height.
	/// </summary>
	public interface IViewVerticalGrowNode : IViewNode, IVerticalGrowNode
	{
		/// <summary>
		/// Gets the height of the vertical chunk.
		/// </summary>
		/// <value>The height of the vertical chunk.</value>
		double VerticalChunkHeight { get; }
		
		/// <summary>
		/// Gets the top margin.
		/// </summary>
		/// <value>The top margin.</value>
		double TopMargin { get; }
		
		/// <summary>
		/// Gets the bottom margin.
		/// </summary>
		/// <value>The bottom margin.</value>
		double BottomMargin { get; }
	}
}
