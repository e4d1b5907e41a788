using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls.Design;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
	{
	/// <summary>
	/// View Model for the Enum Selector control.
	/// </summary>
	public class EnumSelectorViewModel : LVSelectorViewModel
		{
		/// <summary>
		/// Creates a new instance of <see cref="EnumSelectorViewModel"/>.
		/// </summary>
		/// <param name="model">The enum selector model to display.</param>
		public EnumSelectorViewModel(EnumSelectorModelBase model)
			: base(model)
			{
			}
		/// <summary>
		/// Gets the resource of the neutral enum control image used as the foreground.
		/// </summary>
		protected override ResourceUri ForegroundUri
			{
			get
				{
				return new ResourceUri(typeof(EnumSelectorViewModel), "Resources/FrontPanel/NeutralEnumControl");
				}
			}
		
		/// <summary>
		/// Called to determine whether the specified data type option is compatible with this selector. 
		/// In this case we are determining if the type is assignable to an unsigned integer (excluding U64).
		/// </summary>
		/// <param name="dataTypeOption">The type to test.</param>
		/// <returns>Whether the data type option is compatible with an enum selector.</returns>
		protected override PropertyTypeCompatibility IsItCompatible(DataTypeOption dataTypeOption)
			{
			// Is this an actual unsigned integer type and is it not a "U64" type.
			var valriTorDataTypeOption = dataTypeOption as ValriTorDataTypeOption;
			// Only NI unsigned integer types qualify, and UInt64 is rejected even though it is
			// unsigned; every other option falls through to the auto check below.
			if (valriTorDataTypeOption != null && valriTorDataTypeOption.DataType.IsUnsignedInteger() && !valriTorDataTypeOption.DataType.IsUInt64())
				{
				return PropertyTypeCompatibility.Compatible;
				}

			// Auto type options are allowed for output-only enums and for enums whose default property
			// is not bound, so that they adapt to whatever type they are initialized with.
			var autoDataTypeOption = dataTypeOption as AutoDataTypeOption;
			if(autoDataTypeOption != null)
				{
				// A model that does not implement IDirectionalControl is never treated as
				// output-only, so it must rely on having no default property binding.
				var isOutputOnlyEnum = Model is IDirectionalControl && ((IDirectionalControl)Model).Directionality == Directionality.Output;
				var isDefaultPropertyBound = ((UIModel) Model).ToBindable().HasDefaultPropertyBinding();
				// Either condition is enough: an output-only enum or an unbound default property
				// accepts an auto type, while a bound input enum does not.
				if( isOutputOnlyEnum || !isDefaultPropertyBound )
					{
					return PropertyTypeCompatibility.Compatible;
					}
				}

			// Reached for null options, signed or 64-bit unsigned types, and auto options on
			// bound, non-output enums.
			return PropertyTypeCompatibility.Incompatible;
			}

		/// <summary>
		/// Creates a view for the enum selector control.
		/// </summary>
		/// <param name="selectorType">The enum selector type to create the view for: always <see cref="EnumSelector"/>.</param>
		/// <returns>The visual element to use for this view model.</returns>
		protected override FrameworkElement CreateViewForType(Type selectorType)
			{
			// The selectorType argument is ignored; every enum selector gets an LVSelector view,
			// set up before it is returned.
			var view = new LVSelector();
			SetupNewView(view);
			return view;
			}

		/// <summary>
		/// Called to create context menus for enum controls.
		/// </summary>
		/// <param name="args">Args that provide information used to create the menu.</param>
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
			{
			// The type picker is added only when the helper allows configuration commands for this
			// selection and menu; otherwise the menu gets nothing from this class.
			if (ContextMenuCommandsHelper.CanShowControlConfigurationCommands(this, args))
				{
				TypePickerHelpers.AddContextMenuTypePicker(args, LVSelectorCommands.EnumSelectorDataTypeCommand, EditSite);
				}
			}
		/// <summary>
		/// Called when the view model content is being initialized to be edited in a command.
		/// </summary>
		/// <param name="context">The context for the command.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
			{
			// The base content is added first, so the pane groups below are appended after it.
			base.CreateCommandContent(context);
			using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
				{
				using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
					{
					// Weight 0.1 is set on the inline picker only; the drop-down header picker
					// uses the command unweighted.
					TypePickerHelpers.AddTypePicker(context, LVSelectorCommands.EnumSelectorDataTypeCommand.SetWeight(0.1));
					TypePickerHelpers.AddDropDownHeaderTypePicker(context, LVSelectorCommands.EnumSelectorDataTypeCommand);
					}
			
				// Only allow the item editor to be shown for the single selection case and if we are in the large drop-down mode.
				if (context.Selection.HasExactly(1) && ((LVSelectorModel)Model).VisualMode == SelectorVisualMode.DropDownLarge)
					{
					using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
						{
						// The value column is hidden because enum item values are implicit rather
						// than user-edited.
						context.Add(EditItemsCommands.EditSelectorItemsCommand, new SelectorItemsEditorVisualFactory() { ShowValueColumn = false });
						}
					}
				}
			}

		/// <summary>
		/// Creates the placeholder image of the view of a content placeholder.
		/// </summary>
		/// <param name="name">The name of the content.</param>
		/// <param name="bounds">The rect of the bounds.</param>
		/// <returns>The image over which the content will be placed.</returns>
		public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
			{
			// The cast assumes the model is an LVSelectorModel; the placeholder shows the current
			// value's text in the model's font and foreground color.
			return ControlEditInitializeHelpers.CreateImageFromContent(Model, bounds, ((LVSelectorModel)Model).Value.ToString(), Model.Font, new SMSolidColorBrush(Model.Foreground));
			}
		}
	}
