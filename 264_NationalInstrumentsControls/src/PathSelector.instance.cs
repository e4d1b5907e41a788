/*
 * Sets up the control type and each instance, then wires the template parts every time a template
 * is applied. The static constructor points the default style at this class and registers
 * class-wide command bindings that send Browse, Set To Not A Path and Set To A Valid Path to the
 * static handlers. The instance constructor creates the filter collection and the interactor.
 * OnApplyTemplate then looks up the parts by name and moves the text box event handlers from the
 * old text box to the new one.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.TextFormatting;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	public partial class PathSelector
	{
		#region structors

		static PathSelector()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PathSelector), new FrameworkPropertyMetadata(typeof(PathSelector)));
			// Class command bindings apply to every PathSelector, so they are registered once here
			// rather than per instance.
			InitializeType();
		}

		/// <summary>
		/// Initializes a new instance of the PathSelector class.
		/// </summary>
		public PathSelector() 
		{
			_privateBackingFieldForProperty_Filters = new FileDialogFilterCollection();
			InitializeInstance();
		}
		
		#endregion
		
		#region Overriden methods

		/// <summary>
		/// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The previous button is read before the field is overwritten so the initializer
			// receives both the old and new parts.
			Button oldBrowseButton = BrowseButton;
			_privateBackingFieldForProperty_BrowseButton = this.GetTemplateChild(BrowseButtonName) as Button;
			InitializeBrowseButton(oldBrowseButton, BrowseButton);
			// Capturing the old text box first lets InitializePathInput detach handlers from it;
			// otherwise a replaced template's text box would still call into this control.
			TextBox oldPathInput = PathInput;
			_privateBackingFieldForProperty_PathInput = this.GetTemplateChild(PathInputName) as TextBox;
			InitializePathInput(oldPathInput, PathInput);
			var oldNotAPathButton = NotAPathButton;
			_privateBackingFieldForProperty_NotAPathButton = this.GetTemplateChild(NotAPathButtonName) as ToggleButton;
			var oldInteractiveRenderedTextElement = InteractiveRenderedTextElement;
			_privateBackingFieldForProperty_InteractiveRenderedTextElement = this.GetTemplateChild(InteractiveRenderedTextElementName) as RenderedTextElement;
			InitializeTemplateParts();
		}

        #endregion

        #region Private/Protected methods

        private static void InitializeType()
		{
			FrameworkExtensions.RegisterClassCommandBindings(typeof(PathSelector),
				new CommandBinding(LabVIEWControlCommands.BrowseCommand, HandleBrowse, CanBrowse),
				new CommandBinding(LabVIEWControlCommands.SetToNotAPathCommand, HandleSetNotAPath, CanSetToNotAPath),
				new CommandBinding(LabVIEWControlCommands.SetToAValidPathCommand, HandleSetAValidPath, CanSetToAValidPath)
			);
		}

		private void InitializeInstance()
		{
			// Created in the constructor because the command CanExecute handlers dereference
			// _interactor as soon as the control is queried.
			_interactor = new PathSelectorInteractor(this);
		}

		private void InitializeTemplateParts()
		{
			if (BrowseButton != null)
			{
				BrowseButton.Cursor = Cursors.Arrow;
			}

			if (NotAPathButton != null)
			{
				NotAPathButton.Cursor = Cursors.Arrow;
			}
			
			// When this part is absent, MeasureOverride and ArrangeOverride fall back to the base
			// layout instead of guideline layout.
			_renderedTextElement = GetTemplateChild(RenderedTextElementName) as RenderedTextElement;
		}
		#endregion
	}
}
