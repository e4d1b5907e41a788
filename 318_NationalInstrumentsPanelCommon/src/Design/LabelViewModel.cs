/*
 * Drives a panel label at design time. It builds a WPF TextBlock from the label model's font and
 * foreground, pushes model changes onto that block through SetProperty and ModelPropertyChanged,
 * and writes the block's measured size back to the model inside a view-size transaction. Selection
 * goes to the label's owner whenever the label is locked, and the label's visibility, enabled
 * state and opacity are bound to the owner's proxied element once LabelOwner is set. EditText
 * detaches the size handler and FinishEdit reattaches it, so the two must be called as a pair.
 * OnRunFinished copies runtime text and foreground back into the model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NIVisual = NationalInstruments.Core.PlatformVisual;
using SW = System.Windows;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// ViewModel for the Label part.
	/// </summary>
	public class LabelViewModel : VisualViewModel, IProvideModelElementSelection, IForwardSelection, ITextEditable, IRunnableUIViewModel
	{
		/// <inheritdoc />
		public LabelViewModel(Element model)
			: base(model)
		{ }

		/// <summary>
		/// Gets the start position for text highlighting when the text editor starts in edit mode.
		/// </summary>
		public virtual TextEntryStartPosition HighlightStartPosition { get { return TextEntryStartPosition.SelectAllText; } }

		/// <summary>
		/// Gets the Model for this LabelViewModel.
		/// </summary>
		public new LabelModel Model { get { return (LabelModel)base.Model; } }

		/// <inheritdoc />
		public override bool Alignable
		{
			get { return false; }
		}

		/// <inheritdoc />
		public override bool CanCopy
		{
			get { return true; }
		}

		/// <inheritdoc />
		public override bool Resizable
		{
			// The size is not set by the user; OnSizeChanged copies it from the rendered text.
			get { return false; }
		}

		/// <inheritdoc />
		public override bool SnapTo
		{
			get { return false; }
		}

		/// <inheritdoc />
		public override bool Reparentable
		{
			get { return false; }
		}

		/// <inheritdoc />
		public override object CreateView()
		{
			// Later code casts ProxiedElement to TextBlock, so the view must stay a TextBlock for
			// text, font and binding updates to reach it.
			var textBlock = new SW.Controls.TextBlock();

			var font = Model.Font;
			textBlock.FontSize = font.AsWpfFontSize;
			textBlock.FontFamily = font.AsWpfFontFamily;
			textBlock.FontStyle = font.AsWpfFontStyle;
			textBlock.FontWeight = font.AsWpfFontWeight;
			textBlock.TextDecorations = font.AsWpfTextDecorations;

			// The model stores a plain color, so it is wrapped in a solid brush before conversion.
			textBlock.Foreground = new SMSolidColorBrush(Model.Foreground).ToBrush();

			return textBlock;
		}

		/// <inheritdoc />
		public void AddToSelection(ElementSelection selection)
		{
			var labelModel = Model;
			// The owner is added only if it is missing, so repeated calls add no duplicates; a
			// label with no owner leaves the selection unchanged.
			if (labelModel.LabelOwner != null && !selection.SelectedElements.Contains(labelModel.LabelOwner))
			{
				selection.SelectedElements.Add(labelModel.LabelOwner);
			}
		}

		/// <inheritdoc />
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Changes on elements not yet in the Final state are ignored entirely, including the
			// base handling.
			if (modelElement.State != ElementState.Final)
				return;
			
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

			if (propertyName == "Visible")
			{
				// If the label is hidden while the text tool is editing its TextBlock, focus moves
				// back to the edit control, away from the hidden block.
				if (!Visible)
				{
					var textToolViewModel = EditControl.FindTool<TextToolViewModel>();
					if (textToolViewModel != null && View != PlatformVisual.NullVisual)
					{
						var textBlock = VisualTreeWalker.FindVisualChild<SW.Controls.TextBlock>(View);
						if (textToolViewModel.CurrentlyEditingElement == textBlock)
						{
							EditControl.Focus();
						}
					}

				}
			}

			if (propertyName == "Font")
			{
				var font = Model.Font;
				var textBlock = ProxiedElement as TextBlock;
				if (textBlock != null)
				{
					var fontFamily = font.AsWpfFontFamily;
					// A null family clears the local value so the block falls back to its
					// inherited family instead of holding null.
					if (fontFamily != null)
					{
						textBlock.FontFamily = fontFamily;
					}
					else
					{
						textBlock.ClearValue(Control.FontFamilyProperty);
					}
					textBlock.FontSize = font.AsWpfFontSize;
					textBlock.FontStyle = font.AsWpfFontStyle;
					textBlock.FontWeight = font.AsWpfFontWeight;
					textBlock.TextDecorations = font.AsWpfTextDecorations;

					// A new font changes the text's measured size, so the model recomputes the
					// label's position relative to its owner.
					TransactionManager.TransactViewControlsSizeBehavior("Update label position", () => LabelModel.UpdateLabelPosition(Model));
				}
			}
		}

		/// <inheritdoc />
		public override bool IsSelectable(PlatformVisual source)
		{
			// A locked label cannot be picked directly; SelectionTargetViewModel sends such clicks
			// to the owner instead.
			if (Model.Locked)
			{
				return false;
			}
			return true;
		}

		/// <inheritdoc />
		public IViewElementViewModel SelectionTargetViewModel
		{
			get 
			{
				// If the label is locked, the selection target is the view model of the label's owner
				return Model.Locked ? (IViewElementViewModel)EditControl.TryGetViewModelForModel(Model.LabelOwner)
					: this; 
			}
		}

		/// <inheritdoc />
		public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
		{
			var handled = base.Select(mode, source, elementSelection, position);

			UpdateSelection(false, mode.IsSoftSelect);

			// Soft and hard flags are mirrored into the layout view; Deselect clears both.
			this.SetLayoutViewSelection(mode.IsSoftSelect, mode.IsHardSelect);

			return handled;
		}

		/// <inheritdoc />
		public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
		{
			base.Deselect(wasHardSelected, deselectSoftSelectionOnly);

			UpdateSelection(true, false);

			this.SetLayoutViewSelection(false, false);
		}

		/// <inheritdoc />
		protected override bool ShouldHaveSelectionAdorner
		{
			get
			{
				var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
				 // The owner's view model must be a ViewElementViewModel, or the cast throws. The
				 // adorner shows only when the owner is selected and the label is visible. A
				 // missing tool, a missing owner view model or an empty view gives false.
				 ViewElementViewModel labelOwner = (ViewElementViewModel) EditControl.TryGetViewModelForModel(Model.LabelOwner);

				if (selectionTool == null || labelOwner == null || View.IsEmpty)
					return false;

				return labelOwner.IsSelected && Model.Visible;
			}
		}

		/// <inheritdoc />
		public override void CreateContextHelpServices()
		{
			base.CreateContextHelpServices();

			//To get another setvice from a different vm for the purpose of overlay help.
			var viewModel = EditControl.TryGetViewModelForModel(Model.LabelOwner) as ElementViewModel;
			// Requires the owner's view model to exist and to expose at least one
			// IContextHelpInfoService; the label then reports the owner's help info as its own.
			SetService(viewModel.QueryService<IContextHelpInfoService>().First());
		}

		/// <inheritdoc />
		protected override void SetProperty(PropertySymbol identifier, object value)
		{
			// Without a proxied element there is nothing to update, so every set is dropped,
			// including those that would reach base.
			if (ProxiedElement == null)
			{
				return;
			}

			var textBlock = ProxiedElement as SW.Controls.TextBlock;

			switch (identifier.Name)
			{
				case "Background":
					{
						var brush = value as SMBrush;
						// Any value that is not an SMBrush, null included, clears the background.
						textBlock.Background = brush != null ? brush.ToBrush() : null;
						break;
					}
				case "Foreground":
					{
						// Foreground arrives as an SMColor; any other value clears the foreground.
						var brush = value is SMColor ? new SMSolidColorBrush((SMColor)value) : null;
						textBlock.Foreground = brush != null ? brush.ToBrush() : null;
						break;
					}
				case "Text":
					textBlock.Text = (string)value;
					break;
				case "LabelOwner":
					ConnectToOwnerView(textBlock);
					break;
				case "Visible":
					// Visibility goes through the attached CurrentVisibility rather than the
					// Visibility property. Setting Visibility directly would replace the
					// multibinding that ConnectToOwnerView places on it.
					var visibility = (bool)value ? Visibility.Visible : Visibility.Collapsed;
					AttachedPartsManager.SetCurrentVisibility((FrameworkElement)ProxiedElement, visibility);
					break;
				// These properties are consumed here without touching the TextBlock, so base never
				// applies them. The size reaches the model only through OnSizeChanged.
				case "OffsetX":
				case "OffsetY":
				case "Locked":
				case "Width":
				case "Height":
					break;
				default:
					base.SetProperty(identifier, value);
					break;
			}
		}

		/// <inheritdoc />
		protected override void OnBoundViewChanged(PlatformVisual oldView)
		{
			base.OnBoundViewChanged(oldView);

			// The handler is removed from the old view before it is added to the new one, so only
			// one view ever feeds size updates.
			if (oldView != null)
			{
				oldView.AsFrameworkElement.SizeChanged -= OnSizeChanged;
			}

			if (View != null)
			{
				View.AsFrameworkElement.SizeChanged += OnSizeChanged;

				SelectionToolViewModel.SetSelectionMargin(View, new Thickness(3, -1, 3, -1));
				SelectionToolViewModel.SetSelectionPaddingMargin(View, new Thickness(0, -3, 0, -1));
				SelectionToolViewModel.SetSelectionPaddingThickness(View, 3);
			}
		}

		private void OnSizeChanged(object sender, SW.SizeChangedEventArgs e)
		{
			var visualModel = Model;
			// Sizes round up to whole units: 41.2 by 15.96 becomes 42 by 16. A later 41.6 also
			// rounds to 42, so no new transaction is opened.
			var width = (float)Math.Ceiling(e.NewSize.Width);
			var height = (float)Math.Ceiling(e.NewSize.Height);
			if (visualModel.Width != width || visualModel.Height != height)
			{
				TransactionManager.TransactViewControlsSizeBehavior("Update size of the label", () =>
				{
					visualModel.Width = width;
					visualModel.Height = height;
				});
			}
		}

		private void ConnectToOwnerView(SW.Controls.TextBlock label)
		{
			// Set visibilty binding
			var ownerViewModel = (IViewElementViewModel)EditControl.TryGetViewModelForModel(Model.LabelOwner);
			var labelOwnerViewModel = ownerViewModel as IPanelLabelOwnerViewModel;
			if (labelOwnerViewModel != null && label != null)
			{
				// Force the labelOwnerViewModel to create it's view(and the label bindings) if they haven't already been created. Fixes PALM-6731.
				UIViewModelHelpers.EnsureViewCreated(ownerViewModel);
				labelOwnerViewModel.ConnectLabelToOwnerViewModel(label);
			}

			IUIViewModel targetElement = ownerViewModel as IUIViewModel;
			if (targetElement != null)
			{
				// Force the proxiedelement to exist if it hasn't been created yet. Fixes PALM-6731.
				UIViewModelHelpers.EnsureViewCreated(targetElement);

				//Clears the previous visibility logic as the view model type has changed
				AttachedPartsManager.SetCurrentVisibility(label, Model.Visible ? Visibility.Visible : Visibility.Collapsed);

				//Hide the label if the target is hidden
				MultiBinding visibilityMultiBinding = new MultiBinding();
				Binding targetVisibityBinding = new Binding("Visibility")
				{ 
					Source = UIViewModelHelpers.GetProxiedElement(targetElement)
				};
				// The label's own source is its attached CurrentVisibility (RelativeSource.Self),
				// so "Visible" changes from SetProperty flow into the combined result.
				Binding labelVisibilityBinding = new Binding()
				{
					Path = new PropertyPath(AttachedPartsManager.CurrentVisibilityProperty),
					RelativeSource = RelativeSource.Self
				};
				visibilityMultiBinding.Bindings.Add(targetVisibityBinding);
				visibilityMultiBinding.Bindings.Add(labelVisibilityBinding);
				visibilityMultiBinding.Converter = new AggregateVisibilityConverter();
				label.SetBinding(SW.UIElement.VisibilityProperty, visibilityMultiBinding);

				//Set the label's IsEnabled to the target owner
				Binding ownerIsEnabledBinding = new Binding("IsEnabled")
				{
					Source = UIViewModelHelpers.GetProxiedElement(targetElement)
				};
				label.SetBinding(SW.UIElement.IsEnabledProperty, ownerIsEnabledBinding);

				//Bind the label's opacity to its IsEnabled property
				Binding opacityBinding = new Binding("IsEnabled")
				{
					RelativeSource = RelativeSource.Self,
					Converter = new IsEnabledToOpacityConverter()
				};
				label.SetBinding(SW.UIElement.OpacityProperty, opacityBinding);
			}

			// This passes SelectionTargetViewModel, which is the owner's view model while the
			// label is locked, and the label itself otherwise.
			this.SetLabelAttachedToGuideline(SelectionTargetViewModel);
		}

		/// <inheritdoc />
		public virtual bool CanEditText(PlatformVisual source)
		{
			var textBlock = ProxiedElement as TextBlock;
			// Editing is allowed before any block exists, or when the block is enabled. IsEnabled
			// is bound to the owner's IsEnabled, so a disabled owner blocks editing.
			return textBlock == null || textBlock.IsEnabled;
		}

		/// <inheritdoc />
		public virtual PlatformVisual EditText(PlatformVisual source)
		{
			if (View != PlatformVisual.NullVisual)
			{
				// Unhooking the size handler keeps size changes during typing from writing Width
				// and Height transactions. The same TextBlock is then returned as the editor
				// target.
				View.AsFrameworkElement.SizeChanged -= OnSizeChanged;
			}
			return PlatformVisual.CastToVisual(ProxiedElement);
		}

		/// <inheritdoc />
		public virtual void CustomizeTextBox(PlatformVisual box)
		{
		}

		/// <inheritdoc />
		public virtual string GetText(PlatformVisual source)
		{
			// This returns the model text, which can differ from the block's text while an edit is
			// in progress.
			return Model.Text;
		}

		/// <inheritdoc />
		public virtual void SetText(PlatformVisual source, string value)
		{
			((SW.Controls.TextBlock)ProxiedElement).Text = value;
			// Empty or whitespace-only text updates only the block and keeps the old bounds.
			// Otherwise the formatted text size is rounded up, e.g. 40.3 by 15.2 becomes 41 by 16.
			// It is then placed at the owner's Left and Top plus the offset for LabelAlignment.
			if (!string.IsNullOrWhiteSpace(value))
			{
				var formattedText = Model.GetFormattedText(value);
				var ownerModel = (VisualModel)Model.LabelOwner;
				var bounds = new SMSize((float)Math.Ceiling(formattedText.WidthIncludingTrailingWhitespace), (float)Math.Ceiling(formattedText.Height));
				var offset = ownerModel.Bounds.DeterminePartOffset(bounds, Model.LabelAlignment);
				Bounds = new SMRect(ownerModel.Left + offset.X, ownerModel.Top + offset.Y, bounds.Width, bounds.Height);
			}
		}

		/// <inheritdoc />
		public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
		{
			// Only next or previous visual navigation yields an edit target; every other direction
			// returns the null visual.
			if (navigate == TextEditorNavigation.NextVisual || navigate == TextEditorNavigation.PreviousVisual)
			{
				return EditText(source);
			}
			return NIVisual.NullVisual;
		}

		/// <inheritdoc />
		public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
		{
			LabelModel model = Model;

			SW.Controls.TextBlock textBlock = (SW.Controls.TextBlock)source.AsFrameworkElement;
			string visualText = textBlock.Text;
			// When using a control created for design time, and opening the document, the control's
			// text will get reset but the view model text is not updated. Reset the text to match the view model.
			if (model.Text != visualText)
			{
				textBlock.Text = model.Text;
				// The block is first reset to the model text. The edited text is then committed
				// only if the edit was not cancelled and is not blank, so blank edits keep the old
				// model text.
				if ((result != TextEntryEditResult.CancelEdit) && !string.IsNullOrWhiteSpace(visualText))
				{
					model.Text = visualText;
				}
			}

			if (View != PlatformVisual.NullVisual)
			{
				// This balances the detach in EditText so that size tracking resumes after
				// editing.
				View.AsFrameworkElement.SizeChanged += OnSizeChanged;
			}

			// Every result except CancelEdit counts as accepted.
			return result != TextEntryEditResult.CancelEdit;
		}

		#region Implementation of IRunnableUIViewModel
		/// <inheritdoc />
		public void OnRunFinished(NIVisual runtimeVisual)
		{
			string runtimeText = Model.Text;
			SW.Controls.TextBlock textBlock = (SW.Controls.TextBlock)runtimeVisual.AsFrameworkElement;

			// The helper chooses between the model text and the text on the runtime block. The
			// block is written only when its text differs from that choice.
			string textToRestore = RunnableUIViewModelHelper.GetValueToRestoreToVisual(this, LabelModel.TextSymbol, runtimeText, textBlock.Text) as string;
			if (textToRestore != textBlock.Text)
			{
				textBlock.Text = textToRestore;
			}

			// A foreground changed at runtime is kept in the model only when it is a solid color
			// brush; other brushes leave the model's color unchanged.
			var brush = SMBrush.FromBrush(textBlock.Foreground) as SMSolidColorBrush;
			if (brush != null)
			{
				Model.Foreground = brush.Color;
			}
		}
		#endregion
	}
}
