using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NationalInstruments.DataManagement.Design
{
	/// <summary>
	/// Helpers for working with Data Depot IDataObjects and virtual instruments.
	/// </summary>
	public static class DataDepotVIHelpers
	{
		internal class ControlWithData
		{
			public VisualModel Control { get; set; }

			public DataItem DataItem { get; set; }
		}

		internal enum MergeScriptPurpose
		{
			Constant,
			Control
		}

		private const string WpfNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

		/// <summary>
		/// Gets the data item associated with a visual model.
		/// </summary>
		/// <param name="controlModel">The visual model.</param>
		/// <param name="dataItem">The data item, if applicable.</param>
		/// <returns><see langword="true"/> if <paramref name="controlModel"/> has an applicable data item, <see langword="false"/> otherwise.</returns>
		public static bool TryGetDataItem(this VisualModel controlModel, out DataItem dataItem)
		{
			if (controlModel != null && controlModel.ElementServices.ServiceScope != null)
			{
				IPanelBindable panelBindable = controlModel.ToBindable();
				if (panelBindable != null)
				{
					dataItem = panelBindable.GetDefaultPropertyDataItem();
					if (dataItem != null)
					{
						// An item is reported only if its type supports capture; the out value is
						// still set when this returns false.
						return dataItem.DataType.SupportsCapture();
					}

					return false;
				}
			}

			dataItem = null;
			return false;
		}

		/// <summary>
		/// Gets whether the control's data is completely unwired.
		/// </summary>
		public static bool IsControlUnwired(VisualModel controlModel)
		{
			DataItem dataItem;
			if (TryGetDataItem(controlModel, out dataItem))
			{
				// All() is true for an item with no accessors, so such a control counts as
				// unwired.
				if (dataItem.DataAccessors.All(accessor => !accessor.Connected))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns all controls with data items in the root control model of a virtual instrument.
		/// </summary>
		/// <param name="vi">The virtual instrument.</param>
		/// <returns>An enumerable of controls and data items.</returns>
		internal static IEnumerable<ControlWithData> GetControlsWithDataItems(VirtualInstrument vi)
		{
			// The descendant filter stops the walk at capture sources, so their children are not
			// visited twice; each source instead lists its own controls for capture.
			foreach (VisualModel child in vi.FrontPanel.GetDescendantsBreadthFirst(element => !(element is IControlDataCaptureSource)).OfType<VisualModel>())
			{
				DataItem dataItem;
				IControlDataCaptureSource captureSource = child as IControlDataCaptureSource;
				if (captureSource != null)
				{
					foreach (var control in captureSource.ControlsForCapture)
					{
						// Controls whose data type does not support capture are skipped both here
						// and for plain children.
						if (TryGetDataItem(control, out dataItem))
						{
							yield return new ControlWithData() { Control = control, DataItem = dataItem };
						}
					}
				}
				else if (TryGetDataItem(child, out dataItem))
				{
					yield return new ControlWithData() { Control = child, DataItem = dataItem };
				}
			}
		}

		/// <summary>
		/// Returns all constants in the root block diagram of a virtual instrument.
		/// </summary>
		/// <param name="vi">The virtual instrument.</param>
		/// <param name="source">A identifier of where the data came from.</param>
		/// <param name="commonTimestamp">A common timestamp to use for linking multiple data elements.</param>
		/// <returns>An enumerable of data elements representing the constants.</returns>
		public static IEnumerable<IDataElement> GetBlockDiagramDataElements(VirtualInstrument vi, string source, PrecisionDateTime commonTimestamp)
		{
			foreach (var literal in vi.BlockDiagram.GetDescendantsBreadthFirst(null).OfType<Literal>())
			{
				// Every constant shares the same source and timestamp, so all elements from one
				// call can be linked as a single capture.
				DataElementMetadata metadata = new DataElementMetadata(source, commonTimestamp, vi.ModelDefinitionType.ToString());
				// The constant's instance name becomes the element name, and its current value is
				// captured as it stands.
				yield return new DataElement(literal.DataType, literal.Documentation.InstanceName, literal.Value, metadata);
			}
		}

		/// <summary>
		/// Copies a source model element to a string, including dependencies.
		/// </summary>
		/// <param name="element">The source model element to copy.</param>
		/// <param name="cookies">Cookies associated with selected elements.</param>
		/// <returns>A string representing the copied data.</returns>
		public static string CopyElementToString(Element element, out List<object> cookies)
		{
			return CopyElementsToString(new List<Element> { element }, out cookies);
		}

		/// <summary>
		/// Copies source model elements to a string, including dependencies.
		/// </summary>
		/// <param name="elements">The source model elements to copy.</param>
		/// <param name="cookies">Cookies associated with selected elements.</param>
		/// <returns>A string representing the copied data.</returns>
		public static string CopyElementsToString(IEnumerable<Element> elements, out List<object> cookies)
		{
			var result = CopyElementsToStringCore(elements, false);

			cookies = result.Item2;
			return result.Item1;
		}

		private static Tuple<string, List<object>> CopyElementsToStringCore(IEnumerable<Element> elements, bool prohibitCookies)
		{
			ElementSelection selection = new ElementSelection();
			selection.SelectedElements.AddRange(elements);

			// The host of the first element is used for the whole copy, so every element passed in
			// is expected to share one host.
			string copiedData = selection.CopyMergeScript(elements.FirstOrDefault().Host, prohibitCookies);
			// Cookies are the in-memory references a merge script can carry; when the caller asked
			// for none, any that appear mean the script cannot stand on its own, so the copy fails
			// instead of returning an incomplete script.
			if (prohibitCookies && ((List<object>)selection.Cookies).Any())
			{
				throw new InvalidOperationException("how did we get cookies when they are prohibited?");
			}

			// The same cookie list that the selection filled is handed back, so callers can keep
			// the referenced objects alive for as long as the script is in use.
			return new Tuple<string, List<object>>(copiedData, (List<object>)selection.Cookies);
		}

		/// <summary>
		/// Copies a source model element to a string, including dependencies, prohibiting cookies.
		/// </summary>
		/// <param name="element">The source model element to copy.</param>
		/// <returns>A string representing the copied data.</returns>
		public static string CopyElementToStringProhibitingCookies(Element element)
		{
			return CopyElementsToStringProhibitingCookies(new List<Element> { element });
		}

		/// <summary>
		/// Copies source model elements to a string, including dependencies, prohibiting cookies.
		/// </summary>
		/// <param name="elements">The source model element to copy.</param>
		/// <returns>A string representing the copied data.</returns>
		public static string CopyElementsToStringProhibitingCookies(IEnumerable<Element> elements)
		{
			return CopyElementsToStringCore(elements, true).Item1;
		}

		/// <summary>
		/// Gets the merge script for a data item.
		/// </summary>
		/// <param name="dataItem">The data item.</param>
		/// <param name="purpose">Specifiy whether the merge script is for a constant or a control.</param>
		/// <param name="cookies">Gets any cookies that need to be referenced to support the merge script.</param>
		/// <returns>The merge script for the data item.</returns>
		internal static string GetMergeScriptForItem(Envoy dataItem, MergeScriptPurpose purpose, out List<object> cookies)
		{
			// Null is returned when the item has no data pane accessor, while an empty string
			// means the element could not be created; callers can tell these apart.
			cookies = null;
			IDataPaneItemAccessor accessor = dataItem.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
			if (accessor != null)
			{
				IDataElement dataElement = accessor.DataElement;
				// The new constant or control is built in a scratch VI so the copy does not edit
				// any open document.
				VirtualInstrument vi = GenerateTemporaryVI(dataItem.Host);

				Element newElement;
				switch (purpose)
				{
					case MergeScriptPurpose.Constant:
						newElement = CreateConstant(vi, dataElement);
						break;
					case MergeScriptPurpose.Control:
						newElement = CreateControl(vi, dataItem, dataElement);
						break;
					default:
						throw new ArgumentOutOfRangeException("purpose");
				}

				string result = String.Empty;
				List<object> resultCookies = null;
				if (newElement != null)
				{
					// Cookies are allowed here, so the script may refer to in-memory objects that
					// the caller has to keep.
					result = CopyElementToString(newElement, out resultCookies);
				}

				cookies = resultCookies;
				return result;
			}

			return null;
		}

		private static Element CreateConstant(VirtualInstrument vi, IDataElement dataElement)
		{
			Element element;
			using (var transaction = vi.TransactionManager.BeginTransaction("Add constant", TransactionPurpose.User))
			{
				element = LiteralHelpers.CreateConstant(vi.BlockDiagram, dataElement.DataType, dataElement.Value);
				transaction.Commit();
			}

			return element;
		}

		private static VisualModel CreateControl(VirtualInstrument vi, Envoy dataItem, IDataElement dataElement)
		{
			ControlWithData controlWithData = null;

			IControlMetadata controlMetadata = dataElement.QueryService<IControlMetadata>().FirstOrDefault();
			// Settings stored with the captured value let the original control's look be restored
			// by pasting it.
			if (!String.IsNullOrEmpty(controlMetadata?.ControlSettings))
			{
				controlWithData = PasteControl(vi, controlMetadata.ControlSettings);
			}

			// This fallback runs both when the metadata held no control settings and when pasting
			// them gave no capturable control, for example when the pasted control does not
			// support the data type.
			if (controlWithData == null)
			{
				// Create a control if the data element doesn't have any settings for a control.
				// Or if we pasted the control but it was invalid for the target (e.g. doesn't support the data type).
				AsyncHelpers.SynchronouslyWait(AddDefaultControlAsync(vi, dataElement.DataType, false, dataElement));
				// The temporary VI is new and empty apart from what was just added, so the first
				// capturable control found on its panel is taken to be the one just created.
				controlWithData = GetControlsWithDataItems(vi).FirstOrDefault();
			}

			if (controlWithData == null)
			{
				return null;
			}

			// Directionality, name and value are set together in one transaction so that the
			// result is a single undoable edit.
			using (var transaction = vi.TransactionManager.BeginTransaction("Add control", TransactionPurpose.User))
			{
				// The control is forced to be a control even if the pasted settings described an
				// indicator, because the copied result must accept input.
				controlWithData.Control.SetDirectionality(Directionality.Control);

				var dataPaneProvider = dataItem.Host.GetSharedExportedValueOrDefault<IDataPaneProvider>();
				if (dataPaneProvider != null)
				{
					string displayName = dataPaneProvider.GetDisplayName(dataItem);
					controlWithData.Control.ToPanelControl().Name = displayName;
					controlWithData.DataItem.Name = displayName;
				}

				// A buffered item stores its value as a history buffer sized to its own buffer, so
				// the captured value is converted instead of replacing the type; only unbuffered
				// items take the captured data type and default value.
				if (controlWithData.DataItem.IsBuffered)
				{
					controlWithData.DataItem.CurrentValue = dataElement.DataElementToHistoryBuffer(controlWithData.DataItem.DataType, controlWithData.DataItem.BufferSize);
				}
				else
				{
					controlWithData.DataItem.DataType = dataElement.DataType;
					controlWithData.DataItem.DefaultValue = dataElement.Value;

					// Resetting after setting the default copies the captured value into the
					// current value as well.
					controlWithData.DataItem.ResetToDefault();
				}

				transaction.Commit();
			}

			return controlWithData.Control;
		}

		private static async Task<VisualModel> AddDefaultControlAsync(VirtualInstrument vi, ValriTor type, bool indicator, IDataElementInfo info)
		{
			var controlBuilder = ControlBuilder.GetControlBuilder(vi.Host);

			var typeName = type.GetTypeDefinitionQualifiedName();
			// The type scope is read only when the info offers one; probes created from a bare
			// type pass null info and get no scope.
			var scope = (info as IQueryService)?.QueryService<IDataElementTypeScope>().FirstOrDefault()?.Scope;
			// Named types are resolved before the control is built so the builder can find their
			// definition; unnamed types skip this.
			if (!typeName.IsEmpty && scope != null)
			{
				await scope.ResolveAsync(typeName);
			}

			CreateControlContext createContext = new CreateControlContext(vi.Host, vi.PanelPaletteIdentifier, scope, type,
				indicator ? Directionality.Indicator : Directionality.Control);
			var results = await controlBuilder.CreateControlAsync(createContext);
			MergeScriptBuildResult mergeScriptResult = results.FirstOrDefault();
			if (mergeScriptResult != null)
			{
				using (var transaction = vi.FrontPanel.TransactionManager.BeginTransaction("Create default control", TransactionPurpose.User))
				{
					var mergeScopeResolver = new MergeScriptResolver(MergeScript.FromResult(mergeScriptResult, vi.Host), vi.Host);
					var mergeResult = mergeScopeResolver.Merge(vi.FrontPanel);

					transaction.Commit();

					// The merge can add helper elements, so only the first added visual model with
					// a capturable data item is returned; null means nothing usable was added.
					return mergeResult.ElementsAdded.OfType<VisualModel>().FirstOrDefault(m =>
					{
						DataItem dataItem;
						return TryGetDataItem(m, out dataItem);
					});
				}
			}

			return null;
		}

		/// <summary>
		/// Creates a probe control for the specified data type, returning the
		/// created control or null.
		/// </summary>
		/// <param name="vi">The <see cref="VirtualInstrument"/> where the probe control will be added.</param>
		/// <param name="type">The data type for the created control.</param>
		/// <returns>A <see cref="VisualModel"/> containing the created control.</returns>
		public static async Task<VisualModel> CreateProbeControlAsync(VirtualInstrument vi, ValriTor type)
		{
			// Probes are always created as indicators because they only show values.
			VisualModel model = await AddDefaultControlAsync(vi, type, true, null);

			// The theme is applied only when a control was created, inside its own transaction on
			// the control's transaction manager.
			model?.TransactionManager.Transact("Set theme", TransactionPurpose.User,
				() => ((IControlDesignable)model).ControlDesignInfo = null);

			return model;
		}

		/// <summary>
		/// Creates a probe control for a data element, returning the
		/// created control or null.
		/// </summary>
		/// <param name="vi">The <see cref="VirtualInstrument"/> where the probe control will be added.</param>
		/// <param name="info">Data element information about the control being created.</param>
		/// <returns>A <see cref="VisualModel"/> containing the created control.</returns>
		public static async Task<VisualModel> CreateProbeControlAsync(VirtualInstrument vi, IDataElementInfo info)
		{
			VisualModel model = await AddDefaultControlAsync(vi, info.DataType, true, info);
			model?.TransactionManager.Transact("Set theme", TransactionPurpose.User,
				() => ((IControlDesignable)model).ControlDesignInfo = null);
			return model;
		}

		/// <summary>
		/// Creates an in-memory temporary VI, fully initialized and functional for the data depot use cases.
		/// </summary>
		/// <returns>A temporary virtual instrument.</returns>
		public static VirtualInstrument GenerateTemporaryVI(ICompositionHost host)
		{
			ElementCreateInfo createInfo = new ElementCreateInfo(host);
			// The VI has to be added as a definition of a scratch source file to be fully usable;
			// a VI with no owning file is not set up for the data depot uses.
			SourceFile src = SourceFile.CreateScratchSourceFile(host);
			VirtualInstrument tempVI = VirtualInstrument.Create(createInfo);

			using (var transaction = src.TransactionManager.BeginTransaction("Setup VI for save", TransactionPurpose.User))
			{
				src.AddDefinition(tempVI);
				transaction.Commit();
			}

			return tempVI;
		}

		internal static ControlWithData PasteControl(VirtualInstrument vi, string controlSettings)
		{
			IList<Element> pastedElements;
			try
			{
				using (var transaction = vi.TransactionManager.BeginTransaction("Add control", TransactionPurpose.User))
				{
					pastedElements = vi.FrontPanel.Paste(controlSettings, vi.Host);
					transaction.Commit();
				}
			}
			catch (InvalidParseException)
			{
				return null;
			}

			// Only the first pasted visual model with a capturable data item is used; any other
			// pasted elements are ignored.
			foreach (var control in pastedElements.OfType<VisualModel>())
			{
				DataItem dataItem;
				if (TryGetDataItem(control, out dataItem))
				{
					return new ControlWithData() { Control = control, DataItem = dataItem };
				}
			}

			return null;
		}

		/// <summary>
		/// Generate the Xaml that corresponds to a control residing on a VI's front panel
		/// </summary>
		/// <param name="control">The control to serialize</param>
		/// <param name="context">Generation settings for the control.</param>
		/// <param name="customizeControl">An optional lambda function to customize properties on the <see cref="TypelessXamlElement"/> containing the call to PanelWithErrorAndFault</param>
		/// <returns>A new <see cref="TypelessXamlElement"/> directly containing the supplied control</returns>
		public static TypelessXamlElement GenerateXamlForControl(VisualModel control, XamlGenerationContext context,
			Action<TypelessXamlElement> customizeControl)
		{
			var root = new TypelessXamlElement(new NameWithNamespace("Grid", WpfNamespace));

			var controlContentElement = XamlGenerationHelper.GenerateXamlForRootModel(control, context);

			var resourcesElementName = controlContentElement.ParsedType.Name + ".Resources";
			var panelXamlHelper = control?.XamlGenerationHelper;
			if (panelXamlHelper != null)
			{
				var panelControlType = panelXamlHelper.ControlType;
				NameWithNamespace panelResourcesName = new NameWithNamespace(resourcesElementName, panelControlType.GetXmlnsFromType());
				// Resources on the control element are moved to the Grid root, so resource lookups
				// from within the control's template still resolve after it is placed in the data
				// grid.
				if (controlContentElement.ElementPropertyValues.ContainsKey(panelResourcesName))
				{
					var resources = controlContentElement.ElementPropertyValues[panelResourcesName];
					controlContentElement.ElementPropertyValues.Remove(panelResourcesName);

					var dataGridResourcesElementName = root.ParsedType.Name + ".Resources";
					root.ElementPropertyValues.Add(new NameWithNamespace(dataGridResourcesElementName, WpfNamespace), resources);
				}
			}

			// Create binding on panel source name in panelControlTemplate to data provider item source name
			var panelBindable = control.ToBindable();
			if (panelBindable != null && panelBindable.DefaultBindableProperty != null)
			{
				NameWithNamespace defaultValueAttributeName = panelXamlHelper?.AttributeName(control, panelBindable.DefaultBindableProperty);
				if (defaultValueAttributeName != null)
				{
					// Only a binding markup extension is changed; a literal attribute value is
					// left as it is.
					MarkupExtension defaultValueBinding = controlContentElement.AttributePropertyValues[defaultValueAttributeName] as MarkupExtension;
					if (defaultValueBinding != null)
					{
						// Add Two Way mode because the external control is read/write in DataGrid, even if internal control is read-only (indicator).
						defaultValueBinding.Properties["Mode"] = "TwoWay";

						// All internal control resources resolve to local names under control resources, so ensure binding path is the current element, preventing binding to root data context.
						defaultValueBinding.Properties["Path"] = ".";
					}

					if (panelXamlHelper != null)
					{
						panelXamlHelper.OnAddingToDataTemplate(control, controlContentElement, context);
					}
				}
			}

			// The control is added to the root after its binding is adjusted and before the
			// caller's customization runs, so customizeControl sees the final element.
			root.ContentObjects.Add(controlContentElement);

			if (customizeControl != null)
			{
				customizeControl(controlContentElement);
			}

			// The Margin attribute is given an empty namespace so that it is written without a
			// prefix.
			root.AttributePropertyValues.Add(new NameWithNamespace("Margin", ""), 10);

			return root;
		}
	}

	public class TestPanelServices : BaseTestPanelServices, ITestPanelFunctionSelectorOptions
	{
		public TestPanelServices(ITestPanelProvider panelProvider, string terminalName, IDataElement dataElement) :
			base(panelProvider, typeof(VIDiagramControl))
		{
			// The input data is set once at construction, so the test panel starts with the
			// captured value on the named terminal.
			panelProvider.SetInputData(terminalName, dataElement);
		}

		/// <inheritdoc />
		public string PaletteIdentifier => "Diagram";
	}
}
