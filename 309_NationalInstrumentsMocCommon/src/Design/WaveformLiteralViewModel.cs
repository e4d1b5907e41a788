using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// View model for waveform literals in Pane
	/// </summary>
	public class WaveformLiteralViewModel : LiteralViewModel, IDataTypeGalleryEditor, ILiteralModelXamlGeneratorHelper
	{
		#region Construction and Destruction

		/// <summary>
		/// Created lazily on first read of Content and reused afterwards, so its bindings are set
		/// only once.
		/// </summary>
		WaveformLiteralView _waveformLiteral;

		/// <summary>
		/// Creates a new WaveformLiteralViewModel for the given model.
		/// </summary>
		/// <param name="literal">The model element to view model</param>
		public WaveformLiteralViewModel(ILiteralModel literal)
			: base(literal)
		{
			// Waveform literals must also observe their analog waveform to ensure they update
			// when the waveform behavior changes
			Element analogWaveformService = literal.QueryService<IWaveformBehavior>().FirstOrDefault() as Element;
			// The service is kept only when it is an Element; otherwise the literal observes
			// nothing beyond its own model.
			if (analogWaveformService != null)
			{
				NotificationManager.AddObserver(analogWaveformService, this);
			}
		}

		#endregion

		#region LiteralViewModel overrides

		/// <summary>
		/// The content of the waveform literal presenter
		/// </summary>
		public override object Content
		{
			get
			{
				if (_waveformLiteral == null)
				{
					_waveformLiteral = new WaveformLiteralView();
					// One-way binding from this view model's Data, so edits in the view never
					// write back through this binding.
					_waveformLiteral.SetBinding(WaveformViewer.WaveformDataProperty, new Binding("Data") { Source = this, Mode = BindingMode.OneWay });
					// Zoom comes from the document editor so the grid scales with the window zoom.
					_waveformLiteral.SetBinding(VirtualizedGrid.ScaleFactorProperty, new Binding("WindowZoom") { Source = DocumentEditor });
				}

				return _waveformLiteral;
			}
		}

		/// <summary>
		/// Gets the resource path to the foreground image.
		/// </summary>
		public override string ForegroundResourcePath => FixedLiteralForegroundResourcePath;

		/// <summary>
		/// Gets the resource path to a image of a container with a type def inside
		/// </summary>
		protected override string TypeDefinitionResourcePath => ContainerTypeDefinitionIconResourcePath;

		#endregion

		#region View Model Property bindings

		/// <summary>
		/// This view model's literal's background nine grid data when focused
		/// </summary>
		public NineGridData FocusedBackgroundImageData
		{
			get
			{
				var viewModelImageData = new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/LiteralBackgroundFocused_NoNub"),
					HorizontalAlignment = HorizontalAlignment.Stretch,
					VerticalAlignment = VerticalAlignment.Stretch,
					Slicing = LiteralLayoutData.BackgroundSlicing
				};

				return viewModelImageData;
			}
		}

		/// <inheritdoc/>
		public override NineGridData BackgroundImageData => LiteralViewModelHelpers.GetLiteralBackground(this);

		/// <inheritdoc/>
		public override NineGridData ForegroundImageData
		{
			get
			{
				// Inside a literal parent the mask is built here, right-aligned and coloured by
				// the data type; elsewhere the shared helper supplies it.
				if (ParentViewModel is LiteralParentViewModel)
				{
					var viewModelImageData = new ViewModelImageData(this)
					{
						ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/LiteralForegroundMask_NoNub"),
						HorizontalAlignment = HorizontalAlignment.Right,
						MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType)
					};

					return viewModelImageData;
				}
				else
				{
					return LiteralViewModelHelpers.GetLiteralForegroundMask(this, DataType);
				}
			}
		}

		/// <summary>
		/// This view model's literal's background nine grid data when focused
		/// </summary>
		public NineGridData NumericFocusedBackgroundImageData
		{
			get
			{
				var viewModelImageData = new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/LiteralBackgroundFocused_NoNub"),
					HorizontalAlignment = HorizontalAlignment.Stretch,
					VerticalAlignment = VerticalAlignment.Stretch,
					Slicing = LiteralLayoutData.BackgroundSlicing
				};

				return viewModelImageData;
			}
		}

		/// <summary>
		/// This view model's literal's background nine grid data when it's numeric.
		/// </summary>
		public NineGridData NumericBackgroundImageData => GetLiteralBackgroundWithoutBorder(SolvaNia.Double);

		/// <summary>
		/// This view model's literal's foreground nine grid data.
		/// </summary>
		public NineGridData NumericForegroundImageData => LiteralViewModelHelpers.GetImageData(this, EditableLiteralForegroundResourcePath, LiteralLayoutData.LiteralMaskNoNubSlicing);

		/// <summary>
		/// The background image data when not over an array.
		/// </summary>
		public NineGridData TimestampBackgroundImageData
		{
			get
			{
				var viewModelImageData = new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/TimestampBorder_NoNub"),
					HorizontalAlignment = HorizontalAlignment.Stretch,
					VerticalAlignment = VerticalAlignment.Stretch,
					Slicing = LiteralLayoutData.BackgroundSlicing
				};

				return viewModelImageData;
			}
		}

		/// <summary>
		/// Gets the glyph foreground for timestamps
		/// </summary>
		public IEnumerable<NineGridData> TimestampForegroundImageData
		{
			get
			{
				// First add the background
				var backgroundImageData = new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/TimestampGlyphBackground"),
					HorizontalAlignment = HorizontalAlignment.Left,
					Stretch = Stretch.Fill
				};
				yield return backgroundImageData;

				// Then add the calendar icon on the left. This is placed on the Pane Canvas instead of being the background because it is cosmetically nicer
				// where it will stay on the base when the type changes with a mouseover from 1 to 2 dimensions 
				var calendarImageData = new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/TimestampGlyph"),
					HorizontalAlignment = HorizontalAlignment.Left,
					VerticalAlignment = VerticalAlignment.Center,
					Width = 15,
					Height = 16,
					Margin = new Thickness(6, 7, 2, 7),
					Stretch = Stretch.Uniform
				};
				yield return calendarImageData;
			}
		}

		/// <summary>
		/// This view model's literal's background nine grid data when it's numeric inside an array.
		/// </summary>
		public NineGridData ArrayNumericBackgroundImageData => GetLiteralBackgroundInsideArray();

		/// <summary>
		/// This view model's literal's background nine grid data when it's in an array.
		/// </summary>
		public NineGridData ArrayBackgroundImageData
		{
			get
			{
				string backgroundResourcePath = "Resources/Diagram/Constants/ArrayLiteralShell";
				NineGridData viewModelImageData = LiteralViewModelHelpers.GetImageData(this, backgroundResourcePath, LiteralLayoutData.BackgroundSlicing);
				// The mask colour comes from an array of the selected sample type, not from the
				// waveform type itself.
				viewModelImageData.MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, SelectedDataType.MakeArray());
				return viewModelImageData;
			}
		}

		/// <summary>
		/// This view model's literal's foreground nine grid data when in an array
		/// </summary>
		public NineGridData ArrayForegroundImageData
		{
			get
			{
				string foregroundResourcePath = "Resources/Diagram/Constants/ArrayForegroundShell";
				return LiteralViewModelHelpers.GetImageData(this, foregroundResourcePath, LiteralLayoutData.ArrayLiteralMaskNoNubSlicing);
			}
		}

		#endregion

		/// <summary>
		/// Invoked when a property of the node is changed. This method handles notifications from the model.
		/// </summary>
		/// <param name="modelElement">The model element the property changed on.</param>
		/// <param name="propertyName">The Name of the property</param>
		/// <param name="transactionItem">The instance of a transaction this notification is being sent for.</param>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// On DataType changed
			if (propertyName == "DataType")
			{
				// Every property derived from the data type is raised here; a new one that depends
				// on DataType must be added to this list or its binding goes stale.
				NotifyPropertyChanged("NumericBackgroundImageData");
				NotifyPropertyChanged("NumericForegroundImageData");
				NotifyPropertyChanged("ArrayNumericBackgroundImageData");
				NotifyPropertyChanged("ArrayBackgroundImageData");
				NotifyPropertyChanged("ArrayForegroundImageData");
				NotifyPropertyChanged("SelectedDataType");
			}

			// The base class runs after these notifications, for every property name.
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
		}

		/// <summary>
		/// Creates configuration pane content for the literal view.
		/// </summary>
		/// <param name="context">The command context.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);

			using (context.AddConfigurationPaneContent())
			using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
			{
				// The header picker and the pane picker share one command, so both reflect the
				// same selection.
				TypePickerHelpers.AddDropDownHeaderTypePicker(context, LiteralCommands.WaveformDataTypeCommand);
				TypePickerHelpers.AddTypePicker(context, LiteralCommands.WaveformDataTypeCommand);
			}
		}

		/// <inheritdoc />
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);

			// Literals tied to a type definition get no type picker in the context menu.
			if (!TypeDefinitionHelpers.IsConnectedToTypeDefinition(Model as Element))
			{
				bool containsWaveformLiteral = args.Selection.OfType<WaveformLiteralViewModel>().Any();

				// The picker appears only when the selection holds a waveform literal and the menu
				// is being built for editing.
				if (containsWaveformLiteral &&
					args.CurrentKeywords.Contains("Editing"))
				{
					TypePickerHelpers.AddContextMenuTypePicker(args, LiteralCommands.WaveformDataTypeCommand, this.EditSite);
				}
			}
		}

		/// <summary>
		/// The Current ValriTor in the Type Picker
		/// </summary>
		public ValriTor SelectedDataType => Literal.DataType.GetAnalogWaveformSampleType();

		/// <inheritdoc/>
		public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
		{
			// An option is rejected when its type makes no analog waveform (void), or when it is
			// the auto option and adapting is not supported here.
			if (dataTypeOption.DataType.GetAnalogWaveformFromSample().IsVoid() || dataTypeOption is AutoDataTypeOption && !SupportsAdaptToEnteredData)
			{
				return PropertyTypeCompatibility.Incompatible;
			}

			return PropertyTypeCompatibility.Compatible;
		}

		/// <summary>
		/// Gets a value indicating whether the waveform literal should have "Adapts To Entered Data" in its options
		/// </summary>
		public bool SupportsAdaptToEnteredData => Literal is not Literal constantModel || constantModel.Owner is not ArrayLiteral;

		/// <inheritdoc/>
		public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

		/// <inheritdoc/>
		public DataTypeOption SelectedDataOption => RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(SelectedDataType));

		/// <inheritdoc/>
		public void SetDataType(DataTypeOption dataTypeOption)
		{
			// The type change runs in one transaction so it undoes as a single step; without
			// Commit it is not applied.
			using var transaction = TransactionManager.BeginTransaction("DataTypeOptionChanged");
			// The option holds a sample type, so it is wrapped into the matching analog waveform
			// type before storing.
			Literal.DataType = dataTypeOption.DataType.GetAnalogWaveformFromSample();
			transaction.Commit();
		}

		/// <inheritdoc/>
		public Terminal TerminalToConfigure => null;

		/// <inheritdoc/>
		public IViewModel ViewModel => this;

		#region ILiteralModelXamlGeneratorHelper Members

		/// <summary>
		/// Generates the XAML for the control that is used to edit this literal.
		/// </summary>
		/// <param name="valueBinding">
		/// The "value" MarkupExtension that was generated to represent the value argument being
		/// passed into the call node or property setter. If this literal was not created for an argument, this
		/// value will be null.
		/// Currently, the XAML markup extensions which could be passed into this method include:
		/// <list>
		///   <item>DynamicResourceExtension with a ResourceKey equal to the name of the ValriTor instance of the literal</item>
		///   <item>DateTimeExtension with a TimeZone, BaseTime, and Value</item>
		///   <item>TypeExtension with a TypeName equal to the name of the ValriTor instance of the literal</item>
		/// </list>
		/// </param>
		/// <returns>The XAML needed to edit this literal.</returns>
		public TypelessXamlElement Generate(MarkupExtension valueBinding)
		{
			// During code generation, literals bound to a terminal will just get an extra property set in the setup function
			// See ModelVisitor.SetTargetParameterValue for details.
			TypelessXamlElement generatedValue = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));
			TypelessXamlElement waveformLiteralView = XamlGenerationHelper.CreateTypelessElementForType(typeof(WaveformLiteralView));
			// Bind the WaveformData to the data passed in.
			ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(waveformLiteralView, new NameWithNamespace("BindableViewModel"), string.Empty);
			// Without a value binding the view gets no WaveformData attribute and relies on the
			// view model binding alone.
			if (valueBinding != null)
			{
				waveformLiteralView.AttributePropertyValues.Add(new NameWithNamespace("WaveformData"), valueBinding);
			}
			generatedValue.ContentObjects.Add(waveformLiteralView);
			return generatedValue;
		}

		#endregion
	}
}
