using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Provides a way to respond to single or discrete variations in the mouse over an arrow button.
	/// </summary>
	[TemplateVisualState(Name = RightStateName, GroupName = DirectionGroupName)]
	[TemplateVisualState(Name = LeftStateName, GroupName = DirectionGroupName)]
	[TemplateVisualState(Name = UpStateName, GroupName = DirectionGroupName)]
	[TemplateVisualState(Name = DownStateName, GroupName = DirectionGroupName)]
	[TemplatePart(Name = ContentGridTemplatePart, Type = typeof(Grid))]
	[TemplatePart(Name = UpButtonFaceTemplatePart, Type = typeof(Path))]
	[TemplatePart(Name = DownButtonFaceTemplatePart, Type = typeof(Path))]
	[TemplatePart(Name = LeftButtonFaceTemplatePart, Type = typeof(Path))]
	[TemplatePart(Name = RightButtonFaceTemplatePart, Type = typeof(Path))]
	public class ArrowButton : BooleanButton
	{
		#region Static Fields

		[SuppressMessage("Microsoft.Design", "CA1823:Unused field 'DirectionGroupName'.", Justification = "Moving to roslyn")]
		private const string DirectionGroupName = "DirectionStates";
		[SuppressMessage("Microsoft.Design", "CA1823:Unused field 'UpStateName'.", Justification = "Moving to roslyn")]
		private const string UpStateName = "Up";
		[SuppressMessage("Microsoft.Design", "CA1823:Unused field 'DownStateName'.", Justification = "Moving to roslyn")]
		private const string DownStateName = "Down";
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field 'LeftStateName'.", Justification = "Moving to roslyn")]
        private const string LeftStateName = "Left";
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field 'RightStateName'.", Justification = "Moving to roslyn")]
        private const string RightStateName = "Right";

		private const string ContentGridTemplatePart = "PART_ContentGrid";
		private const string UpButtonFaceTemplatePart = "PART_UpButtonFace";
		private const string DownButtonFaceTemplatePart = "PART_DownButtonFace";
		private const string LeftButtonFaceTemplatePart = "PART_LeftButtonFace";
		private const string RightButtonFaceTemplatePart = "PART_RightButtonFace";

		/// <summary>
		/// Identifies the <see cref="ArrowButton.Direction"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register(
			"Direction",
			typeof(ArrowDirection),
			typeof(ArrowButton),
			new FrameworkPropertyMetadata(ArrowDirection.Up,FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
			DirectionChangedShim),
			DependencyPropertyCallbacks.IsValidEnum<ArrowDirection>);

		#endregion

		private Grid _privateBackingFieldForProperty_ContentGrid;
		private Path _privateBackingFieldForProperty_UpButtonFace;
		private Path _privateBackingFieldForProperty_DownButtonFace;
		private Path _privateBackingFieldForProperty_LeftButtonFace;
		private Path _privateBackingFieldForProperty_RightButtonFace;

		#region Constructors

		/// <summary>
		/// Static constructor
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static ArrowButton()
		{
			// Use this type's own default style rather than the one inherited from BooleanButton.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ArrowButton), new FrameworkPropertyMetadata(typeof(ArrowButton)));
		}

		#endregion

		#region Dependency Property Callbacks

		/// <summary>
		/// Responds to value changes in the <see cref="ArrowButton.DirectionProperty" /> dependency property.
		/// Executes when a running instance of the <see cref="ArrowButton"/>'s Direction property changes with no event parameters.
		/// </summary>
		protected virtual void OnDirectionChanged()
		{
			// Visual state names equal the ArrowDirection member names ("Up", "Down", "Left",
			// "Right"). Renaming an enum member needs a matching state in the template.
			string newState = Direction.ToString();
			// This changes only the visual state. The clip follows later from the faces'
			// SizeChanged or IsVisibleChanged events.
			VisualStateManager.GoToState(this, newState, true);
		}

		#endregion

		#region Overridden Member Functions/Events

		/// <summary>Applies the control's template.</summary>
		/// <remarks>
		/// Call <see cref="FrameworkElement.ApplyTemplate" /> when you have to access a framework element that is defined in a template Extensible Application Markup Language (XAML) file. For example, when you are modifying the <see cref="ControlTemplate" /> for a <see cref="Control" />, but you do not have a custom <see cref="Control" /> class, then you would call <see cref="FrameworkElement.ApplyTemplate" /> when your code to work with <see cref="ControlTemplate" /> was invoked.  In other cases, call <see cref="FrameworkElement.ApplyTemplate" /> to ensure an implicitly-defined <see cref="ControlTemplate" /> has been applied and thereby created an instance of the template. This allows certain actions like templated parent bindings to work.  This documentation conceptual topic discusses the signaling mechanisms (<see cref="FrameworkElement.ApplyTemplate" />, <see cref="FrameworkElement.OnApplyTemplate" />) and describes how to use these to interact with template parts. This topic also describes the conceptual similarities and differences between template control authoring where you invoke <see cref="FrameworkElement.ApplyTemplate" /> explicitly, compared to the behavior of other framework-level elements where these members are always invoked by default layout processing.
		/// </remarks>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			ContentGrid = GetTemplateChild(ContentGridTemplatePart) as Grid;
			// The old face is read before it is replaced so that its handlers can be detached.
			Path oldUpButtonFace = UpButtonFace;
			UpButtonFace = GetTemplateChild(UpButtonFaceTemplatePart) as Path;
			InitializeUpButtonFace(oldUpButtonFace, UpButtonFace);
			Path oldDownButtonFace = DownButtonFace;
			DownButtonFace = GetTemplateChild(DownButtonFaceTemplatePart) as Path;
			InitializeDownButtonFace(oldDownButtonFace, DownButtonFace);
			Path oldLeftButtonFace = LeftButtonFace;
			LeftButtonFace = GetTemplateChild(LeftButtonFaceTemplatePart) as Path;
			InitializeLeftButtonFace(oldLeftButtonFace, LeftButtonFace);
			Path oldRightButtonFace = RightButtonFace;
			RightButtonFace = GetTemplateChild(RightButtonFaceTemplatePart) as Path;
			InitializeRightButtonFace(oldRightButtonFace, RightButtonFace);

			// This runs after every part has been fetched, so the state for the current Direction
			// is applied to the new template.
			InitializeTemplateParts();
		}

		#endregion

		#region Methods
		/// <summary>
		/// The BooleanButton constructor calls this before this class's constructor body runs, so
		/// it must not depend on instance state.
		/// </summary>
		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(ArrowButton));
		}
		/// <summary>
		/// Move the layout handlers from the previous template's face to the new one, so a
		/// discarded template's paths no longer drive this control's clip. Either argument may be
		/// null when the part is missing.
		/// </summary>
		private void InitializeNewButton(Path oldButton, Path newButton)
        {
            if (oldButton != null)
            {
                oldButton.SizeChanged -= ButtonLayoutUpdated;
                oldButton.IsVisibleChanged -= ButtonVisibilityUpdated;
            }
            if (newButton != null)
            {
                newButton.SizeChanged += ButtonLayoutUpdated;
                newButton.IsVisibleChanged += ButtonVisibilityUpdated;
            }
        }

        /// <summary>
        /// Size and visibility changes both lead to the same clip recomputation.
        /// </summary>
        private void ButtonLayoutUpdated(object sender, EventArgs e)
        {
            UpdateButtonLayout();
        }

        private void ButtonVisibilityUpdated(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateButtonLayout();
        }

        /// <summary>
        /// Any face changing size or visibility triggers this, not only the active one.
        /// RenderedGeometry exists only after a face has been laid out, so the work is driven by
        /// these events rather than done once in OnApplyTemplate.
        /// </summary>
        private void UpdateButtonLayout()
        {
            Path button;

            switch (Direction)
            {
                case ArrowDirection.Down:
                    button = DownButtonFace;
                    break;
                case ArrowDirection.Left:
                    button = LeftButtonFace;
                    break;
                case ArrowDirection.Up:
                    button = UpButtonFace;
                    break;
                case ArrowDirection.Right:
                    button = RightButtonFace;
                    break;
                // An unrecognised direction leaves no face selected, so the clip is not touched.
                default:
                    button = null;
                    break;
            }

            // If the template has no content grid or no face for the current direction, the
            // previous clip is left as it is.
            if (ContentGrid != null && button != null)
            {
                // Clip the content grid to the rendered outline of the face that matches
                // Direction, so the content is drawn only inside the arrow shape.
                ContentGrid.Clip = button.RenderedGeometry;
            }
        }
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the arrow direction of the <see cref="ArrowButton"/>.
		/// </summary>
		public ArrowDirection Direction
		{
			get
			{
				return (ArrowDirection)GetValue(DirectionProperty);
			}
			set
			{
				SetValue(DirectionProperty, value);
			}
		}
		private static void DirectionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ArrowButton)(object)d).OnDirectionChanged();
		}

		private Grid ContentGrid
		{
			get { return _privateBackingFieldForProperty_ContentGrid; }
			set { _privateBackingFieldForProperty_ContentGrid = value; }
		}

		private Path UpButtonFace
		{
			get { return _privateBackingFieldForProperty_UpButtonFace; }
			set { _privateBackingFieldForProperty_UpButtonFace = value; }
		}

		/// <summary>
		/// Executes when the partial template binding expression for the corresponding property changes.
		/// </summary>
		/// <param name="oldUpButtonFace">The old value of the partial part</param>
		/// <param name="newUpButtonFace">The new value of the partial part</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeUpButtonFace(Path oldUpButtonFace, Path newUpButtonFace)
		{
            InitializeNewButton(oldUpButtonFace, newUpButtonFace);
		}

		private Path DownButtonFace
		{
			get { return _privateBackingFieldForProperty_DownButtonFace; }
			set { _privateBackingFieldForProperty_DownButtonFace = value; }
		}
		/// <summary>
		/// Executes when the partial template binding expression for the corresponding property changes.
		/// </summary>
		/// <param name="oldDownButtonFace">The old value of the partial part</param>
		/// <param name="newDownButtonFace">The new value of the partial part</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeDownButtonFace(Path oldDownButtonFace, Path newDownButtonFace)
		{
            InitializeNewButton(oldDownButtonFace, newDownButtonFace);
		}

		private Path LeftButtonFace
		{
			get { return _privateBackingFieldForProperty_LeftButtonFace; }
			set { _privateBackingFieldForProperty_LeftButtonFace = value; }
		}

		/// <summary>
		/// Executes when the partial template binding expression for the corresponding property changes.
		/// </summary>
		/// <param name="oldLeftButtonFace">The old value of the partial part</param>
		/// <param name="newLeftButtonFace">The new value of the partial part</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeLeftButtonFace(Path oldLeftButtonFace, Path newLeftButtonFace)
		{
            InitializeNewButton(oldLeftButtonFace, newLeftButtonFace);
		}

        private Path RightButtonFace
		{
			get { return _privateBackingFieldForProperty_RightButtonFace; }
			set { _privateBackingFieldForProperty_RightButtonFace = value; }
		}

        /// <summary>
        /// Executes when the partial template binding expression for the corresponding property changes.
        /// </summary>
        /// <param name="oldRightButtonFace">The old value of the partial part</param>
        /// <param name="newRightButtonFace">The new value of the partial part</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeRightButtonFace(Path oldRightButtonFace, Path newRightButtonFace)
		{
            InitializeNewButton(oldRightButtonFace, newRightButtonFace);
		}
		#endregion

		#region Initialization Methods

		private void InitializeTemplateParts()
		{
			OnDirectionChanged();
		}

		#endregion Initialization Methods
	}
}
