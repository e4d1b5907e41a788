using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FuseControls;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls.Shell
{
	/// <summary>
	/// Command that will store a PropertySymbol to be used by visuals to create databindings
	/// to that symbol, using the correct data model.
	/// </summary>
	public class PropertySymbolCommand : ShellSelectionCommand
	{
		#region Binding target support

		/// <summary>
		///  A dependency property that can be used in the XAML to determine the binding target when 
		///  using a PropertySymbolCommand.
		/// 
		///  <code>
		///  <local:PropertySymbolCommand x:Key="MUIProtoshop_Command_Outputs_TimeOut" TargetProperty="{x:Static symbols:Command.Timeout}"
		///		                                                       local:PropertySymbolCommand.BindingTarget="{Binding ElementName=secondLook, Mode=OneWay}"
		///		                                                       Converter="{StaticResource convert_OutputTimeoutToTimeoutDate}" />
		///  </code>
		/// </summary>
		public static readonly DependencyProperty BindingTargetProperty = DependencyProperty.RegisterAttached(
			"BindingTarget",
			typeof(PlatformVisual?),
			typeof(PropertySymbolCommand));

		/// <summary>
		/// Gets the dependency property used to indicate the BindingTarget for PropertySymbolCommands.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static PlatformVisual? GetBindingTarget(DependencyObject element)
		{
			return (PlatformVisual?)element.GetValue(BindingTargetProperty);
		}

		/// <summary>
		/// Sets the dependency property used to indicate the BindingTarget for PropertySymbolCommands.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetBindingTarget(DependencyObject element, PlatformVisual? value)
		{
			element.SetValue(BindingTargetProperty, value);
		}

		#endregion

		#region Visual management

		/// <summary>
		/// Chooses which dependency property of the control receives the two-way binding. The Shell
		/// controls are matched by exact type, so a subclass of one of them does not match here.
		/// ToggleButton, PopupMenuItem and ComboBox are matched with "is", so derived controls do
		/// match. Anything unmatched binds TextBox.TextProperty.
		/// </summary>
		private static PlatformDependencyProperty GetVisualItemValueProperty(PlatformVisual visual)
		{
			Type viewType = visual.AsPlatformSpecificView.GetType();
			if (viewType == typeof(ShellNumericTextBox))
			{
				return ShellNumericTextBox.ValueProperty;
			}
			else if (viewType == typeof(ShellTimeStampTextBoxPrecisionDateTime))
			{
			    return ShellTimeStampTextBoxPrecisionDateTime.ValueProperty;
			}
			else if (viewType == typeof(ShellTimeStampTextBoxPrecisionTimeSpan))
			{
			    return ShellTimeStampTextBoxPrecisionTimeSpan.ValueProperty;
			}
			else if (visual.AsPlatformSpecificView is System.Windows.Controls.Primitives.ToggleButton)
			{
				// CheckBox and RadioButton derive from ToggleButton, so they bind IsChecked here
				// as well.
				return System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty;
			}
			else if (visual.AsPlatformSpecificView is PopupMenuItem)
			{
				((System.Windows.Controls.MenuItem)visual.AsPlatformSpecificView).IsCheckable = true;
				return System.Windows.Controls.MenuItem.IsCheckedProperty;
			}
			else if (viewType == typeof(ShellDropDownColorPickerButton))
			{
				return ShellDropDownColorPickerButton.SelectedBrushProperty;
			}
			else if (viewType == typeof(ShellPathSelector))
			{
				return ShellPathSelector.PathProperty;
			}
			else if (viewType == typeof(ShellColorBox))
			{
				return ShellColorBox.BrushProperty;
			}
			else if (visual.AsPlatformSpecificView is System.Windows.Controls.ComboBox)
			{	
				return System.Windows.Controls.Primitives.Selector.SelectedValueProperty;
			}
			return TextBox.TextProperty;
		}

		#endregion
			
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertySymbolCommand"/> class.
		/// </summary>
		/// <param name="targetProperty">The target property.</param>
		/// <param name="converter">The converter.</param>
		public PropertySymbolCommand(PropertySymbol targetProperty, IValueConverter converter)
			: this(targetProperty, converter, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertySymbolCommand"/> class.
		/// </summary>
		/// <param name="targetProperty">The target property.</param>
		/// <param name="converter">Converter between dependency object and its data model.</param>
		/// <param name="applicableViewModels">The applicable view models.</param>
		public PropertySymbolCommand(PropertySymbol targetProperty, IValueConverter converter, IEnumerable<Type> applicableViewModels)
			: this(targetProperty, PropertySymbolDataModel.GetCreator(), converter, applicableViewModels)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertySymbolCommand"/> class.
		/// </summary>
		/// <param name="targetProperty">The target property.</param>
		/// <param name="propertySymbolDataModelCreator">The property symbol data model.</param>
		/// <param name="converter">The converter.</param>
		public PropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator, IValueConverter converter)
			: this(targetProperty, propertySymbolDataModelCreator, converter, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertySymbolCommand"/> class.
		/// </summary>
		/// <param name="targetProperty">The target property.</param>
		/// <param name="propertySymbolDataModelCreator">The property symbol data model.</param>
		/// <param name="converter">The converter.</param>
		/// <param name="applicableViewModels">The applicable view models.</param>
		public PropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator, IValueConverter converter, IEnumerable<Type> applicableViewModels)
		{
			TargetProperty = targetProperty;
			Converter = converter;
			StartTransaction = true;
			PropertySymbolDataModelCreator = propertySymbolDataModelCreator;
			ApplicableModels = applicableViewModels;

			LabelTitle = targetProperty.DisplayName;
			// The id comes from the symbol's owning type and name. For example, owning type Foo
			// and name Timeout give "NI.PropertySymbolCommand:Foo.Timeout". Every command for the
			// same symbol therefore shares one id. targetProperty must not be null, because its
			// members are read here.
			UniqueId = "NI.PropertySymbolCommand:" + targetProperty.OwningType + "." + targetProperty.Name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertySymbolCommand"/> class.
		/// </summary>
		/// <param name="targetProperty">The target property.</param>
		public PropertySymbolCommand(PropertySymbol targetProperty)
			: this(targetProperty, converter: null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertySymbolCommand"/> class.
		/// </summary>
		public PropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
			: this(targetProperty)
		{
			// The chained constructor has already set the default creator, a null converter and
			// null ApplicableModels. Only the creator is replaced here.
			PropertySymbolDataModelCreator = propertySymbolDataModelCreator;
		}

		/// <summary>
		/// Gets the property this command tells visuals to bind to as its target.
		/// </summary>
		public PropertySymbol TargetProperty { get; private set; }

        /// <summary>
        /// Gets or sets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public IValueConverter Converter { get; set; }

        /// <summary>
		/// Gets the applicable models to which this command applies (based on the mixed type such
		/// that if nodes of various types are mixed in selection, this command should ignore those
		/// not in the list.)
		/// </summary>
		public IEnumerable<Type> ApplicableModels { get; private set; }

		/// <summary>
		/// Gets or sets whether or not the command should start its own Edit Transaction during
		/// property updates. By default this is true.
		/// </summary>
		public bool StartTransaction { get; set; }

		/// <summary>
		/// Returns a Property Symbol Data Model Provider used to provide property symbol data models.
		/// </summary>
		/// <returns>An <see cref="PropertySymbolDataModelCreator"/> instance to provide data models
		/// for this command.</returns>
	    public PropertySymbolDataModelCreator PropertySymbolDataModelCreator { get; private set; }

        /// <summary>
        /// Gets the selected models.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="selectedModels">The selected models.</param>
        /// <returns></returns>
        public virtual IEnumerable<Element> GetSelectedModelsWithSymbols(IEnumerable<IViewModel> selection, IEnumerable<Element> selectedModels)
		{
			// Keeps models whose AllProperties include TargetProperty. An empty result makes
			// AttachToVisual fall back to the whole selection.
			return selectedModels.Where(model => model.AllProperties.Contains(TargetProperty));
		}

		/// <summary>
		/// Handles attaching this command to a visual by adding bindings as necessary.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="selection">The selection.</param>
		/// <param name="host">The host.</param>
		/// <param name="site">The site.</param>
		public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			base.AttachToVisual(visual, parameter, selection, host, site);
			// "Value" is resolved on the data model that becomes the binding source below.
			var binding = PlatformBinding.CreateBinding("Value");
			binding.Mode = PlatformBindingMode.TwoWay;
			binding.Converter = Converter;
			// The converter receives the command parameter as its ConverterParameter.
			binding.ConverterParameter = parameter;
			// The attached BindingTarget lets the binding go to a different visual than the one
			// the command is attached to. Without it, the visual itself is the target.
			var bindingTarget = GetBindingTarget(visual) ?? visual;

			var selectedModels = selection.GetSelectedModels<Element>();

			var modelsWithProperty = GetSelectedModelsWithSymbols(selection, selectedModels).ToList();

			// If any selected model carries the symbol, only those models are used, narrowed
			// further to the ApplicableModels types. Otherwise the whole selection goes to the
			// creator. The narrowing can leave the list empty, and it is still passed on.
			if (modelsWithProperty.Any())
			{
				if (ApplicableModels != null)
				{
					modelsWithProperty.RemoveWhere(model => !ApplicableModels.Any(type => type.IsInstanceOfType(model)));
				}
				// StartTransaction is passed through to decide whether the data model opens its
				// own edit transaction for updates.
				binding.Source = PropertySymbolDataModelCreator.AttemptToCreate(modelsWithProperty, TargetProperty, null, StartTransaction);
			}
			else
			{
                binding.Source = PropertySymbolDataModelCreator.AttemptToCreate(selectedModels, TargetProperty, null, StartTransaction);
            }
			// The value property is chosen from the binding target, not from the visual the
			// command was attached to.
			var propertyToSet = GetVisualItemValueProperty(bindingTarget);
			bindingTarget.SetBinding(propertyToSet, binding);

			// The parameter must also be an IServiceAggregator, or this cast throws. The
			// registered observer clears the binding from the same target and property when it is
			// detached.
			var parameterAgg = (IServiceAggregator)parameter;
			parameterAgg.SetService(new ClearBindingParameter(() => bindingTarget.ClearValue(propertyToSet)));
		}

		/// <summary>
		/// Override of ICommandEx.Execute. The command works through the binding it sets up with the
		/// visual, so execution itself does nothing.
		/// </summary>
		/// <param name="parameter">The Command Parameter.</param>
		/// <param name="selection">The current Selection.</param>
		/// <param name="host">The Composition host.</param>
		/// <param name="site">The document site.</param>
		public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
		}

		/// <summary>
		/// Gets the default visual factory instance given a selection and a symbol. By default this creator
		/// does not support multiselect in models where only some items have the property applied, others
		/// that do not will need a custom creator.
		/// </summary>
		/// <param name="selection">The selection.</param>
		/// <param name="symbol">The symbol.</param>
		/// <returns></returns>
		public static ICommandVisualFactory GetDefaultVisualFactory(IEnumerable<IViewModel> selection, PropertySymbol symbol)
		{
			// An empty selection yields a null factory, and Add passes that null on to the
			// context.
			if (!selection.Any())
			{
				return null;
			}

			// Only the first selected item's property type picks the factory.
			var type = (selection.First().Model as Element).GetPropertyType(symbol);
			if (type == typeof(bool))
			{
				return CheckBoxFactory.ForConfigurationPane;
			}
			else if (type == typeof(string))
			{
				return TextBoxFactory.ForConfigurationPane;
			}

			var valriTor = PFTypes.TypeToValriTor(type);

			// Enumerations count as numeric but still get a plain text box rather than a numeric
			// one.
			if (valriTor.IsNumeric() && !valriTor.IsEnumeration())
			{
				return new NumericTextBoxFactory(valriTor);
			}
			else
			{
				return TextBoxFactory.ForConfigurationPane;
			}
		}

		/// <summary>
		/// Adds the specified symbol to the context.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="symbol">The symbol.</param>
		public static void Add(ICommandPresentationContext context, PropertySymbol symbol)
		{
			var command = new PropertySymbolCommand(symbol);
			var factory = GetDefaultVisualFactory(context.Selection, symbol);
			context.Add(command, factory);
		}
	}

	/// <summary>
	/// Observer whose only job is to run the clear action on Detach. Attach does nothing, and each
	/// Detach runs the action again.
	/// </summary>
	internal class ClearBindingParameter : ISelectionChangedObserver
	{
		private readonly Action _clearAction;

		public ClearBindingParameter(Action action)
		{
			_clearAction = action;
		}

		public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
		{
		}

		public void Detach()
		{
			_clearAction();
		}
	}
}
