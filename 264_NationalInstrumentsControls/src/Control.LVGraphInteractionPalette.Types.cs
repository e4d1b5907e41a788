namespace NationalInstruments.Controls
{
	using NationalInstruments.Controls.Primitives;

	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;

	public partial class LVGraphInteractionPalette
	{
		static LVGraphInteractionPalette()
		{
			// Makes the default style keyed to this type apply to the control.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(LVGraphInteractionPalette), new FrameworkPropertyMetadata(typeof(LVGraphInteractionPalette)));

			// The palette itself never takes keyboard focus; only its parts can.
			IsTabStopProperty.OverrideMetadata(typeof(LVGraphInteractionPalette), new FrameworkPropertyMetadata(false));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			this._privateBackingFieldForProperty_ButtonContainer = this.GetTemplateChild("PART_ButtonContainer") as Panel;
			// The previous part is captured before its field is replaced so that the matching
			// initializer can remove it from the tool list.
			var oldNoneButton = NoneButton;
			this._privateBackingFieldForProperty_NoneButton = this.GetTemplateChild("PART_NoneButton") as ToggleButton;
			this.InitializeNoneButton(
				oldNoneButton,
				this.NoneButton);
			var oldPanButton = PanButton;
			this._privateBackingFieldForProperty_PanButton = this.GetTemplateChild("PART_PanButton") as ToggleButton;
			this.InitializePanButton(
				oldPanButton,
				this.PanButton);
			var oldPanHorizontalButton = PanHorizontalButton;
			this._privateBackingFieldForProperty_PanHorizontalButton = this.GetTemplateChild("PART_PanHorizontalButton") as ToggleButton;
			this.InitializePanHorizontalButton(
				oldPanHorizontalButton,
				this.PanHorizontalButton);
			var oldPanVerticalButton = PanVerticalButton;
			this._privateBackingFieldForProperty_PanVerticalButton = this.GetTemplateChild("PART_PanVerticalButton") as ToggleButton;
			this.InitializePanVerticalButton(
				oldPanVerticalButton,
				this.PanVerticalButton);
			var oldZoomInButton = ZoomInButton;
			this._privateBackingFieldForProperty_ZoomInButton = this.GetTemplateChild("PART_ZoomInButton") as ToggleButton;
			this.InitializeZoomInButton(
				oldZoomInButton,
				this.ZoomInButton);
			var oldZoomOutButton = ZoomOutButton;
			this._privateBackingFieldForProperty_ZoomOutButton = this.GetTemplateChild("PART_ZoomOutButton") as ToggleButton;
			this.InitializeZoomOutButton(
				oldZoomOutButton,
				this.ZoomOutButton);
			var oldZoomButton = ZoomButton;
			this._privateBackingFieldForProperty_ZoomButton = this.GetTemplateChild("PART_ZoomButton") as ToggleButton;
			this.InitializeZoomButton(
				oldZoomButton,
				this.ZoomButton);
			var oldZoomHorizontalButton = ZoomHorizontalButton;
			this._privateBackingFieldForProperty_ZoomHorizontalButton = this.GetTemplateChild("PART_ZoomHorizontalButton") as ToggleButton;
			this.InitializeZoomHorizontalButton(
				oldZoomHorizontalButton,
				this.ZoomHorizontalButton);
			var oldZoomVerticalButton = ZoomVerticalButton;
			this._privateBackingFieldForProperty_ZoomVerticalButton = this.GetTemplateChild("PART_ZoomVerticalButton") as ToggleButton;
			this.InitializeZoomVerticalButton(
				oldZoomVerticalButton,
				this.ZoomVerticalButton);
			this._privateBackingFieldForProperty_ZoomToFitButton = this.GetTemplateChild("PART_ZoomToFitButton") as Button;
			this._privateBackingFieldForProperty_PanTools = this.GetTemplateChild("PART_PanTools") as ComboBox;
			// PanTools has no initializer; only a change of ZoomTools re-runs the zoom default.
			var oldZoomTools = ZoomTools;
			this._privateBackingFieldForProperty_ZoomTools = this.GetTemplateChild("PART_ZoomTools") as ComboBox;
			this.InitializeZoomTools(
				oldZoomTools,
				this.ZoomTools);

			// Runs after every part is in place, so the button that matches the graph's current
			// interaction can be found and checked.
			this.InitializeTemplateParts();
		}

		private void InitializeTemplateParts()
		{
			if (this.Graph == null)
			{
				// nothing else to do
			}
			else
			{
				var checkedToolButton = _toolButtons.Find(
					b => b != null && b.Content == this.Graph.DefaultInteraction);
				if (checkedToolButton != null)
				{
					// Checking the button raises the Checked handler, which sets
					// _currentToolButton and writes the same interaction back to the graph.
					checkedToolButton.IsChecked = true;
				}
			}
		}

		/// <summary>
		/// Gets or sets the interactive graph this palette operates on.
		/// </summary>
		/// <seealso cref="GraphProperty" />
		public Primitives.IInteractiveGraph Graph
		{
			get
			{
				return (Primitives.IInteractiveGraph)this.GetValue(GraphProperty);
			}
			set
			{
				this.SetValue(GraphProperty, value);
			}
		}

		/// <summary>
		/// Fired on every change of Graph, including a change to null.
		/// </summary>
		private static void GraphChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((LVGraphInteractionPalette)d).OnGraphChanged();
		}

		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ButtonContainer".
		/// </summary>
		private Panel ButtonContainer
		{
			get
			{
				return this._privateBackingFieldForProperty_ButtonContainer;
			}
		}
		#endregion Special sub-parts 

		// properties for each of the toggle button parts 

		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_NoneButton".
		/// </summary>
		private ToggleButton NoneButton
		{
			get
			{
				return this._privateBackingFieldForProperty_NoneButton;
			}
		}
		private void InitializeNoneButton(
			ToggleButton oldNoneButton,
			ToggleButton newNoneButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldNoneButton);
			// A missing template part adds null to the list; Contains(null) then still finds that
			// entry.
			_toolButtons.Add(newNoneButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_PanButton".
		/// </summary>
		private ToggleButton PanButton
		{
			get
			{
				return this._privateBackingFieldForProperty_PanButton;
			}
		}
		private void InitializePanButton(
			ToggleButton oldPanButton,
			ToggleButton newPanButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldPanButton);
			_toolButtons.Add(newPanButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_PanHorizontalButton".
		/// </summary>
		private ToggleButton PanHorizontalButton
		{
			get
			{
				return this._privateBackingFieldForProperty_PanHorizontalButton;
			}
		}
		private void InitializePanHorizontalButton(
			ToggleButton oldPanHorizontalButton,
			ToggleButton newPanHorizontalButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldPanHorizontalButton);
			_toolButtons.Add(newPanHorizontalButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_PanVerticalButton".
		/// </summary>
		private ToggleButton PanVerticalButton
		{
			get
			{
				return this._privateBackingFieldForProperty_PanVerticalButton;
			}
		}
		private void InitializePanVerticalButton(
			ToggleButton oldPanVerticalButton,
			ToggleButton newPanVerticalButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldPanVerticalButton);
			_toolButtons.Add(newPanVerticalButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ZoomInButton".
		/// </summary>
		private ToggleButton ZoomInButton
		{
			get
			{
				return this._privateBackingFieldForProperty_ZoomInButton;
			}
		}
		private void InitializeZoomInButton(
			ToggleButton oldZoomInButton,
			ToggleButton newZoomInButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldZoomInButton);
			_toolButtons.Add(newZoomInButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ZoomOutButton".
		/// </summary>
		private ToggleButton ZoomOutButton
		{
			get
			{
				return this._privateBackingFieldForProperty_ZoomOutButton;
			}
		}
		private void InitializeZoomOutButton(
			ToggleButton oldZoomOutButton,
			ToggleButton newZoomOutButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldZoomOutButton);
			_toolButtons.Add(newZoomOutButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ZoomButton".
		/// </summary>
		private ToggleButton ZoomButton
		{
			get
			{
				return this._privateBackingFieldForProperty_ZoomButton;
			}
		}
		private void InitializeZoomButton(
			ToggleButton oldZoomButton,
			ToggleButton newZoomButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldZoomButton);
			_toolButtons.Add(newZoomButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ZoomHorizontalButton".
		/// </summary>
		private ToggleButton ZoomHorizontalButton
		{
			get
			{
				return this._privateBackingFieldForProperty_ZoomHorizontalButton;
			}
		}
		private void InitializeZoomHorizontalButton(
			ToggleButton oldZoomHorizontalButton,
			ToggleButton newZoomHorizontalButton)
		{
			// remove the old buttons, add the new buttons
			_toolButtons.Remove(oldZoomHorizontalButton);
			_toolButtons.Add(newZoomHorizontalButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ZoomVerticalButton".
		/// </summary>
		private ToggleButton ZoomVerticalButton
		{
			get
			{
				return this._privateBackingFieldForProperty_ZoomVerticalButton;
			}
		}
		private void InitializeZoomVerticalButton(
			ToggleButton oldZoomVerticalButton,
			ToggleButton newZoomVerticalButton)
		{
			// remove the old buttons, add the new buttons			
			_toolButtons.Remove(oldZoomVerticalButton);
			_toolButtons.Add(newZoomVerticalButton);
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ZoomToFitButton".
		/// </summary>
		private Button ZoomToFitButton
		{
			get
			{
				return this._privateBackingFieldForProperty_ZoomToFitButton;
			}
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_PanTools".
		/// </summary>
		private ComboBox PanTools
		{
			get
			{
				return this._privateBackingFieldForProperty_PanTools;
			}
		}
		#endregion Special sub-parts 
		#region Special sub-parts 
		/// <summary>
		/// Gets the element in the template named "PART_ZoomTools".
		/// </summary>
		private ComboBox ZoomTools
		{
			get
			{
				return this._privateBackingFieldForProperty_ZoomTools;
			}
		}
		private void InitializeZoomTools(
			ComboBox oldZoomTools,
			ComboBox newZoomTools)
		{
			// The old and new combo boxes are not used; the zoom state is simply recomputed
			// against the current Graph.
			InitializeZoomToolsState();
		}
		#endregion Special sub-parts 
	}
}
