/*
 * Keeps a system diagram view element's visibility in line with its content when it initializes,
 * and answers all four arrow-key move requests through one shared check on the element's owner.
 * Context help services come from the base class, with the shared diagram help services added
 * after them.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// View element view model for <see cref="SystemDiagramViewElement"/>.
	/// </summary>
	public class SystemDiagramViewElementViewModel : SystemDocumentViewElementViewModel
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="viewElement">View element.</param>
		public SystemDiagramViewElementViewModel(Element viewElement)
			: base(viewElement)
		{
		}

		#region Overrides

		/// <inheritdoc />
		protected override void OnInitialized()
		{
			base.OnInitialized();

			var systemDiagramContent = Element as ISystemDiagramContent;
			// When the element does not implement ISystemDiagramContent, Visible keeps whatever
			// value the base initialization left.
			if (systemDiagramContent != null)
			{
				Visible = systemDiagramContent.IsContentVisible;
			}
		}

		private bool HandleMoveSelected()
		{
			// Returns true only when the owner is a nested diagram block that manages its own
			// layout; any other owner, including none, gives false.
			var nestedDiagramBlock = Element.Owner as SystemDiagramNestedDiagram;
			if (nestedDiagramBlock != null && nestedDiagramBlock.ManagesLayout)
			{
				return true;
			}
			return false;
		}

		/// <inheritdoc/>
		public override bool MoveSelectedUp()
		{
			return HandleMoveSelected();
		}

		/// <inheritdoc/>
		public override bool MoveSelectedDown()
		{
			return HandleMoveSelected();
		}

		/// <inheritdoc/>
		public override bool MoveSelectedLeft()
		{
			return HandleMoveSelected();
		}

		/// <inheritdoc/>
		public override bool MoveSelectedRight()
		{
			return HandleMoveSelected();
		}

		/// <inheritdoc/>
		public override void CreateContextHelpServices()
		{
			base.CreateContextHelpServices();
			// Diagram help services are added only after the base services have been created.
			SystemDocumentViewModelUtilities.AddDiagramContextHelpServices(this);
		}

		#endregion
	}
}
