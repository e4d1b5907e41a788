namespace NationalInstruments.SourceModel.Designer
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Markup;

	/// <summary>
	/// A <see cref="Panel"/> that contains other tools, ending in an 
	/// <see cref="EditPanel"/>. This Tool is like an automatic version
	/// of the <see cref="DesignerTool"/> that auto-generates the
	/// internal content tree.
	/// </summary>
	public partial class AutoTool : UserControl, IDesignerTool
	{
		private FrameworkElement _child;
		private IDesignerTool _editPanelParent;
		private List<IDesignerTool> _tools = new List<IDesignerTool>();

		/// <summary>
		/// Initializes a new instance of the <see cref="AutoTool"/> class.
		/// </summary>
		public AutoTool()
		{
			this.UseCustomEventRouting = true;
			InitializeComponent();
		}

		#region IDesignerTool Members

		/// <summary>
		/// Gets or sets the IDesignerTools used in this instance, with the last
		/// IDesignerTool usually an EditPanel.
		/// </summary>
		public IEnumerable<IDesignerTool> Tools
		{
			get { return this._tools; }
			set
			{
				// Assigning null clears the tools but does not rebuild the tree, so the old chain
				// stays as Content.
				this._tools.Clear();
				if (value != null)
				{
					this._tools.AddRange(value);
					this.UpdateToolTree();
				}
			}
		}

		/// <summary>
		/// Activates all child tools.
		/// </summary>
		/// <param name="designer">The <see cref="DesignerEditControl"/> on which this Tool is operating.</param>
		/// <param name="designerPanel">The <see cref="Panel"/> containing all of the children of the <see cref="DesignerEditControl"/>.</param>
		/// <param name="isAggregate">True if this is an aggregate tool.</param>
		public void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate)
		{
			foreach (IDesignerTool tool in this.Tools)
			{
				// Children are always activated as aggregates, whatever isAggregate was passed.
				tool.Activate(designer, designerPanel, true);
			}
		}

		/// <summary>
		/// Deactivates all child tools.
		/// </summary>
		/// <param name="designer">The <see cref="DesignerEditControl"/> on which this Tool is operating.</param>
		/// <param name="designerDeactivate">True if this tool is being deactivate for cleanup.</param>
		/// <param name="replacementTool">The tool that will replace this tools functionality.</param>
		public void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool)
		{
			foreach (IDesignerTool tool in this.Tools)
			{
				tool.Deactivate(designer, designerDeactivate, replacementTool);
			}
		}

		/// <summary>
		/// Determines whether any of the Tools in the AutoTool use the edit-mode
		/// rendering functionality provided by the DesignRenderer. Such tools
		/// include the EditPanel, ReconnectLinkTool, ModifySelectTool and 
		/// SelectionTool.
		/// </summary>
		public bool IsEditTool
		{
			get { return Tools.Any(t => t.IsEditTool); }
		}

		/// <summary>
		/// Determines whether a tool requires other tools to be disabled.
		/// </summary>
		public bool IsModalTool
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Cancels any currently running operations in children.
		/// </summary>
		public void CancelPendingOperations()
		{
			foreach (IDesignerTool tool in Tools)
			{
				tool.CancelPendingOperations();
			}
		}

		/// <summary>
		/// Gets or sets the child element.
		/// </summary>
		public FrameworkElement Child
		{
			get { return this._child; }
			set
			{
				this._child = value;
				UpdateToolTree();
			}
		}
		#endregion

		#region ISupportCustomEventRouting Members

		/// <summary>
		/// Should the event handling occur in this instance instead of
		/// by RoutedEvents. <see cref="ISupportCustomEventRouting.ShouldPreviewEvent"/>.
		/// Not used by AutoTool.
		/// </summary>
		public bool UseCustomEventRouting
		{
			get;
			set;
		}
		#endregion

		/// <summary>
		/// Updates the element tree to include all <see cref="IDesignerTool"/> 
		/// instances.
		/// </summary>
		private void UpdateToolTree()
		{
			//Remove the current child from the current tool, if it's at the end 
			//of the list.
			if (_editPanelParent != null)
			{
				// The child is detached from the old last tool when that tool is no longer last or
				// the child is cleared, so it never has two parents.
				if (_editPanelParent != this._tools.LastOrDefault() || this._child == null)
				{
					this._editPanelParent.Child = null;
				}
			}

			if (!this.Tools.Any())
			{
				// With no tools the child is shown directly.
				this.Content = this._child;
				return;
			}

			var currentTool = this._tools.First();

			this.Content = (UIElement)currentTool;
			foreach (IDesignerTool tool in this.Tools.Skip(1))
			{
				// Each tool becomes the Child of the one before it, nesting the chain with the
				// first tool outermost.
				currentTool.Child = (FrameworkElement)tool;
				currentTool = tool;

				//Flow the tabstopness down to the children.
				Control control = tool as Control;
				if (control != null)
				{
					control.IsTabStop = this.IsTabStop;
				}
			}

			//Add the child to the last tool
			this._editPanelParent = this.Tools.Last();
			// The edited content always sits inside the last tool, usually the EditPanel.
			this._editPanelParent.Child = this._child;
		}
	}
}
