using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.VI.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel.Data;
using NationalInstruments.LabVIEW.VI.SourceModel.Rules;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Model element for virtual instruments.
	/// </summary>
	[ModelDefinitionType(VIDocumentTypeIdentifier)]
	[Export(typeof(Definition))]
	[Export(typeof(VirtualInstrument))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
	public sealed class VirtualInstrument : Definition, IModel, IMergeTarget, IMethodInfo, IPartImportsSatisfiedNotification, IEditDataContext
	{
		/// <summary>
		/// Document type identifier for a VI
		/// </summary>
		public const string VIDocumentTypeIdentifier = "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";

		/// <summary>
		/// Transaction name for a semantic analysis transaction. Semantic analysis
		/// is done through a background compile job which makes reads to the
		/// model and then periodically filters a write transaction back to the model.
		/// If changes to the model occur while the semantic analysis transaction is
		/// waiting to filter back to the model, we want to be able to throw it away if
		/// it's no longer valid. We must tag these transactions so they can be identified
		/// and discarded appropriately.
		/// </summary>
		public const string SemanticAnalysisTagName = "SemanticAnalysisTransaction";

		/// <summary>
		/// Default description of a VI.
		/// </summary>
		public static readonly string DefaultDescription = string.Empty;

		private MethodCallSignature _signature;

		private TypeFilteredCollection<DataItem, Element> _dataItems;
		private QualifiedName _iconName;
		private QualifiedName _geometryName;
		private ParameterGeometry _geoemetry;
		private string? _loadedFromString;
		private Version? _loadedFromVersion;
		private bool _isTopLevel;
		private bool _isReentrant;
		private bool _isReserved;
		private TypelessXamlElement? _typelessFrontPanel;
		private TypelessXamlElement? _typelessIcon;
		private string _description = DefaultDescription;
		private LoadState _frontPanelLoadState = LoadState.Ready;
		private LoadState _iconLoadState = LoadState.Ready;

		/// <summary>
		/// Constructs a new VirtualInstrument.
		/// </summary>
		public VirtualInstrument()
		{
			InitializeDiagram();

			// default icon and geometry names
			IconName = new QualifiedName("DefaultIcon");
			GeometryName = new QualifiedName("One");

			//Set the signature name.
			_signature = new MethodCallSignature();
			UpdateSignatureMethodName();
			IsSemanticallyValid = null;
			LoadedFromVersionString = "1.0.2.0";
			BindingManager = new FrontPanelBindingManager(this);
		}

		/// <summary>
		/// The binding manager that provides table binding services for UI elements on this VI.
		/// </summary>
		public FrontPanelBindingManager BindingManager
		{
			get; private set;
		}

		/// <summary>
		/// Gets or sets the version of LabVIEW that this VI was loaded from (match
		/// LabVIEW behavior with File->VI Properties->Info and version saved in).
		/// This string will be parsed into a System.Version (see LoadedFromVersion).
		/// </summary>
		public string? LoadedFromVersionString
		{
			get { return _loadedFromString; }
			internal set
			{
				_loadedFromString = value;

				if (!string.IsNullOrEmpty(_loadedFromString))
				{
					_loadedFromVersion = new Version(_loadedFromString);
				}
				else
				{
					_loadedFromVersion = new Version(0, 0);
				}
			}
		}

		/// <summary>
		/// Gets the version of LabVIEW that this VI was loaded from (match
		/// LabVIEW behavior with File->VI Properties->Info and version saved in).
		/// </summary>
		public Version? LoadedFromVersion
		{
			get { return _loadedFromVersion; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the VI is top level.  A VI is
		/// top level when it can act as a VI server and has a front panel that can
		/// be opened in run mode.  This values maps to the client access property
		/// on the VI.
		/// </summary>
		public bool IsTopLevel
		{
			get { return _isTopLevel; }
			set
			{
				if (IsTopLevel != value)
				{
					_isTopLevel = value;
					TransactionRecruiter.EnlistPropertyItem(
						this,
						"IsTopLevel",
						!value,
						value,
						(init, reason) => _isTopLevel = init,
						TransactionHints.Semantic);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the VI is re-entrant.  This
		/// value maps to the reentrancy property on the VI.
		/// </summary>
		public bool IsReentrant
		{
			get { return _isReentrant; }
			set
			{
				if (IsReentrant != value)
				{
					_isReentrant = value;
					TransactionRecruiter.EnlistPropertyItem(
						this,
						"IsReentrant",
						!value,
						value,
						(init, reason) => _isReentrant = init,
						TransactionHints.Silent);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if this API is reserved (matches non-reserved/reserved controls on dialog)
		/// </summary>
		public bool IsReserved
		{
			get { return _isReserved; }
			set
			{
				if (_isReserved != value)
				{
					_isReserved = value;
					OnPropertyChanged("IsReserved");
				}
			}
		}

		/// <summary>
		/// Gets or sets the description (documentation comment) of this VI.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set
			{
				if (Description != value)
				{
					string initDescription = Description;
					_description = value;

					TransactionRecruiter.EnlistPropertyItem(this, "Description", initDescription, value, (s, _) => _description = s);
				}
			}
		}

		private void InitializeDiagram()
		{
			BlockDiagram = new BlockDiagram();
		}

		private void TransactionManager_TransactionStateChanged(object sender, TransactionEventArgs e)
		{
			bool hasSignatureChange =
				(from t in e.Transactions.OfType<PropertyTransactionItem>()
				where t.TargetElement is VirtualInstrument && t.PropertyName == "Signature"
				select t).Any();

			if (hasSignatureChange)
			{
				bool hasDataItemTypeChange =
					(from t in e.Transactions.OfType<PropertyTransactionItem>()
					where (t.TargetElement is DataItem && (t.PropertyName == "CallIndex" || t.PropertyName == "CallDirection"))
					select t).Any();

				// We have to discard any committed transactions now that we've changed the signature
				if (hasDataItemTypeChange)
				{
					TransactionManager.DiscardCommittedTransactionsThroughTransaction(e.TransactionInfo as ICompletedTransaction);
				}
			}
		}

		private void InitializeIconAndPanel()
		{
			if (!Host.CheckAccess())
			{
				return;
			}

			Icon? icon;

			if (FrontPanel == null)
			{
				FrontPanel = Host.GetExportedValue<XamlElementFactory>().FromType(typeof(FrontPanelCanvas)) as FrontPanel;

				FrontPanel.SetValueProperty(
					new PropertyIdentifier("CanSnapToObjects", typeof(DesignerSurfaceProperties)),
					true);
				FrontPanel.SetValueProperty(
					new PropertyIdentifier("SnapToObjects", typeof(DesignerSurfaceProperties)),
					PreferencesHelper.GetPreference<bool>(typeof(FrontPanelCanvas), "PanelSnapToObjects", true));
				FrontPanel.SetValueProperty(
					new PropertyIdentifier("ShowSnaplines", typeof(DesignerSurfaceProperties)),
					PreferencesHelper.GetPreference<bool>(typeof(FrontPanelCanvas), "PanelShowSnaplines", true));
				FrontPanel.SetValueProperty(
					new PropertyIdentifier("ShowControlAdorners", typeof(DesignerSurfaceProperties)),
					PreferencesHelper.GetPreference<bool>(typeof(FrontPanelCanvas), "PanelShowAdorners", true));
				FrontPanel.SetValueProperty(
					PropertyIdentifier.Width,
					PreferencesHelper.GetPreference<double>(typeof(FrontPanelCanvas), "DefaultPanelWidth", 640.0));
				FrontPanel.SetValueProperty(
					PropertyIdentifier.Height,
					PreferencesHelper.GetPreference<double>(typeof(FrontPanelCanvas), "DefaultPanelHeight", 480.0));

				FrontPanel.SetValueProperty(
					new PropertyIdentifier("SnapToGridSize", typeof(DesignerSurfaceProperties)),
					new Size(1, 1));
			}

			if (Icon == null)
			{
				icon = Host.CompositionContainer.CreateInstance<Icon>();
				icon.InitIconCanvas(Host);

				if (_iconLoadState == LoadState.Ready)
				{
					Icon = icon;
				}
			}
			else
			{
				icon = Icon;
			}

			if (_iconLoadState != LoadState.Ready)
			{
				icon.CreateCanvasFromTypeless(TypelessIcon);

				if (_loadedFromVersion.CompareTo(new Version("1.0.0.358")) >= 0 ||
					icon.IconCanvasProxy.Children.Count > 0)
				{
					icon.IsDefault = false;
				}

				_iconLoadState = LoadState.Ready;

				Icon = icon; // Fires event only if we have a full Icon.
			}

			// We have to create the rest of this icon AFTER we create the front panel,
			// because we may need to use the front panel element names in defining the icon
			// connectors.  We create both if the icon is default because the default icon
			// depends on the number of connectors, which are defined on the front panel.
			if (icon.IsDefault)
			{
				icon.ResetToDefault();
			}

			if (_frontPanelLoadState == LoadState.Typeless)
			{
				var visitor = Host.CompositionContainer.GetExportedValue<TypelessToPureModelVisitor>();
				visitor.TopLevelProxy = FrontPanel;
				visitor.TransformTypelessRoot(TypelessFrontPanel);
				_frontPanelLoadState = LoadState.Ready;

				// Have to visit bindings after we finish loading the model, in case the front panel
				// is not yet loaded when all of the controls are.
				FrontPanelBindingExpressionVisitor.VisitXamlElement(FrontPanel);

				// Alert proxies that their corresponding models are now initialized.
				var namedProxies = new Dictionary<string, FrontPanelModelElement>();
				var proxies = FrontPanel.GetSelfAndDescendantsBreadthFirst().OfType<FrontPanelModelElement>().ToList();
				foreach (FrontPanelModelElement proxy in proxies)
				{
					if (!string.IsNullOrEmpty(proxy.Name.Leaf))
					{
						namedProxies.Add(proxy.XamlName, proxy);
					}
				}

				foreach (FrontPanelModelElement proxy in proxies)
				{
					proxy.OnFrontPanelLoaded(namedProxies);
				}
			}
		}

		#region Signature, Method call info

		/// <summary>
		/// Gets the signature of the virtual instrument.
		/// </summary>
		public MethodCallSignature Signature
		{
			get { return _signature; }
		}

		internal bool UpdateSignatureMethodName()
		{
			//Create a new method call signature based on the Qualified name of this element
			//and the existing signature's other properties.

			bool isChanged = false;
			if (_signature.MethodName != this.MakeAbsoluteQualifiedName())
			{
				_signature.MethodName = this.MakeAbsoluteQualifiedName();
				isChanged = true;
			}

			return isChanged;
		}

		internal void UpdateSignature()
		{
			MethodCallSignature initSignature = _signature;

			_signature = new MethodCallSignature(_signature.MethodName.ToString(), _signature.IconName, _signature.GeometryName);

			bool isChanged = UpdateSignatureMethodName();

			// Update the DataItem if the new signature has changed the panel.
			foreach (DataItem dataItem in DataItems)
			{
				dataItem.EnsureCallState();
				isChanged = true;
			}

			if (isChanged)
			{
				TransactionRecruiter.EnlistPropertyItem(this, "Signature", initSignature, _signature, (val, _) => _signature = val);
				TransactionRecruiterHelpers.EnlistPropertyChanged(TransactionRecruiter, this, "Inputs");
				TransactionRecruiterHelpers.EnlistPropertyChanged(TransactionRecruiter, this, "Outputs");
			}
		}
		#endregion

		#region Visitors

		/// <summary>
		/// See base class <see cref="Element.AcceptVisitor(IElementVisitor)"/>
		/// </summary>
		/// <param name="visitor"> See base class </param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
			{
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
				{
					base.AcceptVisitor(visitor);
				}

				virtualInstrumentVisitor.VisitVirtualInstrument(this);

				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
		#endregion Visitors

		#region IWiredModel Members

		/// <summary>
		/// Gets or sets the VI specific wiring behavior.
		/// </summary>
		[Import("VirtualInstrumentManhattanWiringBehavior")]
		public IWiringBehavior VIWiringBehavior { get; set; }

		/// <summary>
		/// Gets or sets the X3-specific wiring behavior (the X3 model's plug-in exports it; null without that plug-in).
		/// </summary>
		[Import("X3ManhattanWiringBehavior", typeof(IWiringBehavior), AllowDefault = true)]
		public IWiringBehavior X3WiringBehavior { get; set; }

		/// <summary>
		/// Returns default wiring behavior negotiated during MEF composition.  Allow localization
		/// to set default if no extension provides a name match.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value",
			Justification = "TODO")]
		public IWiringBehavior DefaultWiringBehavior
		{
			get
			{
				if (File != null && File.Envoy != null)
				{
					return File.Envoy.QueryService<IWiringBehavior>().First();
				}

				if (Path.GetExtension(Name.ToString()) == ".ev3p")
				{
					return X3WiringBehavior;
				}

				return VIWiringBehavior;
			}
		}

		#endregion

		#region IModel Members

		/// <summary>
		/// Gets the batch rules that should be used to generate a synchronization
		/// patch to keep VI Model items in up to date with the designer model.
		/// </summary>
		/// <value>VI Batch Rules.</value>
		public IList<ModelBatchRule> ModelBatchRules
		{
			// The order of the rules is very important, please don't change unless you know what you're doing.
			// CoreBatchRule - generic SourceModel rule, handles generic name changes etc, Geometry changes
			// ProxiedObjectBatchRule must be before block diagram, because may created tunnel
			// which may create a tunnel from case to the block diagram, which would then cause failure in structure batch rule.
			// VirtualInstrumentBatchRule - VI specific Removed rule
			// Data item must come before the call batch rule or the call batch rule will
			// get the wrong data items :(
			//   WiringBatchRule - must be last, wiring lost if there are nodes that
			// aren't present in the model anymore.
			get
			{
				List<ModelBatchRule> rulesList = new List<ModelBatchRule>
				{
					new CoreBatchRule(),
					new ProxiedObjectBatchRule(),
					new VerticalGrowNodeBoundsRule(),
					new LoopBatchRule(),
					new CaseStructureBatchRule(),
					new FlatSequenceBatchRule(),
					new DataAccessorBatchRule(),
					new DataItemBatchRule(),
					new MethodCallBatchRule(),
					new VirtualInstrumentBatchRule(),
					new CommentBatchRule(),
					new WiringBatchRule(),
				};

				return rulesList;
			}
		}

		/// <inheritdoc />
		public string ModelName
		{
			get { return "VirtualInstrument"; }
		}

		/// <inheritdoc />
		public IModelGenerator CreateGenerator()
		{
			return File.Host.CreateInstance<VirtualInstrumentGenerator>();
		}
		#endregion

		#region ModelControl Members

		/// <summary>
		/// Merges element into VI.
		/// </summary>
		/// <param name="resolver">Merge result script resolver.</param>
		/// <param name="toMerge">Element to merge.</param>
		/// <returns>Result of the merge.</returns>
		public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
		{
			Children.AddRange(toMerge);

			MergeResult result = new MergeResult
			{
				ElementsAdded = toMerge.ToList(),
			};

			return result;
		}

		#endregion

		#region IMethodInfo
		/// <inheritdoc />
		public IParameterInfo ReturnParameter
		{
			get { return null; }
		}

		/// <inheritdoc />
		public IDataType ReturnType
		{
			get { return null; }
		}

		/// <inheritdoc />
		public ICustomAttributeProvider ReturnTypeCustomAttributes
		{
			get { return null; }
		}

		/// <inheritdoc />
		public IMethodInfo GetBaseDefinition()
		{
			return null;
		}

		/// <inheritdoc />
		public IMethodInfo GetGenericMethodDefinition()
		{
			return null;
		}

		/// <inheritdoc />
		public IMethodInfo MakeGenericMethod(params IDataType[] typeArguments)
		{
			return null;
		}

		/// <inheritdoc />
		public MethodAttributes Attributes
		{
			get { return MethodAttributes.Public | MethodAttributes.Static; }
		}

		/// <inheritdoc />
		public CallingConventions CallingConvention
		{
			get { return CallingConventions.Any; }
		}

		/// <inheritdoc />
		public MethodBase CompiledMethod
		{
			get { throw new InvalidOperationException(); }
		}

		/// <inheritdoc />
		public bool ContainsGenericParameters
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsAbstract
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsAssembly
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsCompiled
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsConstructor
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsFamily
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsFamilyAndAssembly
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsFamilyOrAssembly
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsFinal
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsGenericMethod
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsGenericMethodDefinition
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsHideBySig
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsPrivate
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsPublic
		{
			get { return true; }
		}

		/// <inheritdoc />
		public bool IsSpecialName
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsStatic
		{
			get { return true; }
		}

		/// <inheritdoc />
		public bool IsVirtual
		{
			get { return false; }
		}

		/// <inheritdoc />
		public bool IsVirtualInstrument
		{
			get { return true; }
		}

		/// <inheritdoc />
		public IDataType[] GetGenericArguments()
		{
			return null;
		}

		/// <inheritdoc />
		public MethodImplAttributes GetMethodImplementationFlags()
		{
			return MethodImplAttributes.IL;
		}

		/// <inheritdoc />
		public IParameterInfo[] GetParameters()
		{
			return GetParameterDataItems().Cast<IParameterInfo>().ToArray();
		}
		#endregion

		#region IMemberInfo Members
		/// <inheritdoc />
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "TODO - Remove this suppression when this gets implemented")]
		public IDataType DeclaringType
		{
			get { throw new NotSupportedException(); }
		}

		/// <inheritdoc />
		public MemberTypes MemberType
		{
			get { return MemberTypes.Method; }
		}

		/// <inheritdoc />
		public string MemberName
		{
			get { return Signature.MethodName.ToString(); }
		}

		/// <inheritdoc />
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "TODO - Remove suppression when this gets implemented")]
		public IDataType ReflectedType
		{
			get { throw new NotSupportedException(); }
		}

		/// <inheritdoc />
		public object[] GetCustomAttributes(bool inherit)
		{
			return new object[0];
		}

		/// <inheritdoc />
		public object[] GetCustomAttributes(Type attributeType, bool inherit)
		{
			return new object[0];
		}

		/// <inheritdoc />
		public bool IsDefined(Type attributeType, bool inherit)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region IPartImportsSatisfiedNotification Members
		/// <inheritdoc />
		public void OnImportsSatisfied()
		{
			InitializeIconAndPanel();
		}

		/// <summary>
		/// Gets the host that created the model element from which this VI was loaded.
		/// </summary>
		[Import]
		public ICompositionHost Host { get; set; }
		#endregion

		#region IVisualEditIconData

		/// <summary>
		/// Gets or sets the name of the icon on the front panel of the virtual instrument.
		/// </summary>
		public QualifiedName IconName
		{
			get { return _iconName; }
			set { _iconName = value; }
		}

		/// <summary>
		/// Gets or sets the Icon model.
		/// </summary>
		public Icon? Icon
		{
			get { return Children.OfType<Icon>().SingleOrDefault(); }
			set
			{
				Icon? removeIcon = Children.OfType<Icon>().SingleOrDefault();

				if (removeIcon != null)
				{
					Children.Remove(removeIcon);
				}

				if (value != null)
				{
					Children.Add(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the parameter geometry.
		/// </summary>
		public QualifiedName GeometryName
		{
			get { return _geometryName; }
			set { _geometryName = value; }
		}

		/// <summary>
		/// Gets or sets the parameter geometry.
		/// </summary>
		public ParameterGeometry Geometry
		{
			get { return _geoemetry; }
			set { _geoemetry = value; }
		}
		#endregion

		#region Data Items

		/// <summary>
		/// Gets the namespace that the VirtualInstrument lives in.
		/// </summary>
		public Namespace Namespace
		{
			get { return (Namespace)Parent; }
		}

		/// <summary>
		/// Gets all of the data items available on the VirtualInstrument.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "TODO")]
		public IList<DataItem> DataItems
		{
			get
			{
				if (_dataItems == null)
				{
					_dataItems = new TypeFilteredCollection<DataItem, Element>(Children);
				}

				return _dataItems;
			}
		}

		/// <summary>
		/// Gets all of the data items on this VI.  Data Items are sorted by position, with
		/// the Node-Level DataItems float to the right.)
		/// </summary>
		/// <returns>A sorted list of <see cref="DataItem"/>s.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		public IList<DataItem> GetParameterDataItems()
		{
			List<DataItem> parameters =
				DataItems
				.Where(di => di.ForCall)
				.OrderBy(di => di.Position)
				.OrderBy(di => di.IsOut)
				.ToList();
			return parameters;
		}

		/// <summary>
		/// Gets all of the input data items.
		/// </summary>
		public IEnumerable<DataItem> Inputs
		{
			get { return DataItems.Where(dataItem => dataItem.IsInOrInOut); }
		}

		/// <summary>
		/// Gets all of the output data items.
		/// </summary>
		public IEnumerable<DataItem> Outputs
		{
			get { return DataItems.Where(dataItem => dataItem.IsOutOrInOut); }
		}

		#endregion

		#region FrontPanel

		// The front panel is marked as deferred load so that we can load the diagram
		// objects BEFORE the front panel objects. The diagram objects need to communicate
		// with the front panel objects, so they need to exist before the front panel objects.

		//We load the object but model elements are not created and they don't use their ViewModels.
		internal TypelessXamlElement? TypelessFrontPanel
		{
			get { return _typelessFrontPanel; }
			set
			{
				_typelessFrontPanel = value;
				_frontPanelLoadState = LoadState.Typeless;
				InitializeIconAndPanel();
			}
		}

		/// <summary>
		/// Gets the type-less version of <see cref="Icon"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless",
			Justification = "TODO")]
		public TypelessXamlElement? TypelessIcon
		{
			get { return _typelessIcon; }
			set
			{
				_typelessIcon = value;
				_iconLoadState = LoadState.Typeless;
				InitializeIconAndPanel();
			}
		}

		/// <summary>
		/// Take actions that need to be taken after the model has been loaded from XAML.
		/// </summary>
		protected override void OnSourceFileBackgroundLoadComplete()
		{
			base.OnSourceFileBackgroundLoadComplete();
			InitializeIconAndPanel();
			InitializeDataItemDefaultValuesFromXaml();
		}

		internal void InitializeDataItemDefaultValuesFromXaml()
		{
			if (!Host.CheckAccess())
			{
				return;
			}

			// Initialize the default values of the data items
			List<DataItem> dataItems = DataItems.Where(dataItem => (dataItem.DefaultValueForDeferredLoad != null)).ToList();

			var typelessLoader = Host.CompositionContainer.GetExportedValue<TypelessToPureModelVisitor>();
			foreach (DataItem dataItem in dataItems)
			{
				DataItemDefaultValueInfo info = dataItem.DefaultValueForDeferredLoad;
				switch (info.Format)
				{
					case DataItemDefaultValueFormat.Inline:
						object? value = typelessLoader.ConvertValue(info.ValueString, dataItem.DataType.CompiledType);
						if (value != null)
						{
							dataItem.CurrentValue = dataItem.DefaultValue = value;
						}

						break;
					case DataItemDefaultValueFormat.NestedXaml:
						object nestedXamlValue = XamlReader.Parse(info.ValueString);
						dataItem.CurrentValue = dataItem.DefaultValue = nestedXamlValue;
						break;
				}

				dataItem.DefaultValueForDeferredLoad = null;
			}
		}
		#endregion

		#region Diagram Overrides
		/// <inheritdoc />
		protected override void OnFirstAttach(ContentState oldState)
		{
			base.OnFirstAttach(oldState);
			RuleRegistrar.RegisterTouchRule(typeof(VirtualInstrumentTouchRule), this);

			TransactionManager.TransactionStateChanged += TransactionManager_TransactionStateChanged;
		}

		/// <inheritdoc />
		protected override void OnDetach(ContentState oldState)
		{
			base.OnDetach(oldState);

			TransactionManager.TransactionStateChanged -= TransactionManager_TransactionStateChanged;
		}
		#endregion Diagram Overrides

		/// <summary>
		/// Gets or sets the front panel of this VirtualInstrument.
		/// </summary>
		public FrontPanel FrontPanel
		{
			get
			{
				return Children.OfType<FrontPanel>().SingleOrDefault();
			}

			set
			{
				FrontPanel frontPanel = Children.OfType<FrontPanel>().SingleOrDefault();
				if (frontPanel != null)
				{
					Children.Remove(frontPanel);
				}

				if (value != null)
				{
					Children.Add(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the BlockDiagram for the VI
		/// </summary>
		public BlockDiagram BlockDiagram
		{
			get { return Children.OfType<BlockDiagram>().SingleOrDefault(); }
			set
			{
				BlockDiagram blockDiagram = Children.OfType<BlockDiagram>().SingleOrDefault();
				if (blockDiagram != null)
				{
					Children.Remove(blockDiagram);
				}

				Children.Add(value);
			}
		}

		/// <summary>
		/// Gets or sets a true if the block diagram is valid or false if compilation
		/// found semantic errors.
		/// </summary>
		/// <remarks>Semantic analysis of block diagrams for semantic errors
		/// is deferred to compilation time, which happens in a background thread.
		/// </remarks>
		public bool? IsSemanticallyValid { get; set; }

		/// <summary>
		/// A nested name resolve info class which packages the delegates
		/// (i.e. lambda expressions) necessary for enumerating various
		/// types of scopes (front panels, block diagrams, local variables, connectors, etc.).
		/// </summary>
		/// <remarks>
		/// This collection is treated as a list of IQualifiedScope in the ResolveNameHierarchy()
		/// extension method, in the order in which they are registered.
		/// </remarks>
		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "TODO")]
		private class NameResolveInfo
		{
			/// <summary>
			/// Gets or sets the resolver that determines the valid scopes.
			/// </summary>
			public IPropertyResolver NameOwner { get; set; }

			/// <summary>
			/// Gets or sets the enumerator of qualified names contained in a given scope.
			/// </summary>
			public IQualifiedScope ResolvingScope { get; set; }

			/// <summary>
			/// Gets or sets the string transformer, which allows adding
			/// or stripping of prefixes and suffixes from a given name, or filling
			/// in empty space with a default name.
			/// </summary>
			public Func<string, string> Transform { get; set; }

			/// <summary>
			/// Gets or sets the placeholder for an empty but allowable name.
			/// </summary>
			public string Placeholder { get; set; }

			/// <summary>
			/// Gets or sets a value indicating whether to append the front panel name to the
			/// qualified name hierarchy. Used for paths.
			/// </summary>
			public bool UseAsBase { get; set; }
		}

		/// <summary>
		/// Generates a default name for a front panel model element, if the name
		/// is currently Empty. We don't generate names for XamlElements, because
		/// the element name in Xaml is the only reference to a widget that normal Xaml code
		/// can use. We can only generate a name for an element that wouldn't otherwise be
		/// reachable from normal Xaml code.
		/// </summary>
		/// <param name="proxy">XamlElement to generate a name for.</param>
		/// <param name="scope">An IQualifiedScope to append to.</param>
		public void GiveXamlElementUniqueName(XamlElement proxy, IQualifiedScope scope)
		{
			if (proxy.Name == QualifiedName.Empty)
			{
				PropertyIdentifier propid = new PropertyIdentifier("BaseName", typeof(DesignerNodeProperties));

				string str = proxy.IsValuePropertySet(propid) ? (string)proxy.GetValueProperty(propid) : string.Empty;
				string name = str;

				if (!string.IsNullOrEmpty(str))
				{
					name = str;
					proxy.ClearValueProperty(propid);
				}
				else
				{
					name = proxy.ReflectedType.Name;
				}

				DataItem dataItem = DataItemHelpers.GetDefaultPropertyDataItem(proxy);
				QualifiedName qualifiedName = new QualifiedName(name);

				//If a data item with this name exists already, just add it to the name.
				if (this.Resolve(qualifiedName).Any(d => d != dataItem) ||
					((IQualifiedScope)FrontPanel).Resolve(qualifiedName).Any(f => f != proxy))
				{
					qualifiedName = new QualifiedName(new IQualifiedScope[] { this, scope }.GetUniqueName(name));
				}

				proxy.Name = qualifiedName;
			}
		}

		#region Object.ToString Members

		/// <summary>
		/// Prints out a summary of the VI.
		/// </summary>
		/// <returns>A description of the model.</returns>
		public override string ToString()
		{
			return Name.ToString();
		}
		#endregion

		#region DataItems

		/// <summary>
		/// Looks for a named data item.
		/// </summary>
		/// <param name="name">Name of the data item to look for.</param>
		/// <returns>The data item, or null if it we can't find one.</returns>
		public DataItem? GetDataItem(string name)
		{
			return this.DataItems.FirstOrDefault(d => QualifiedName.ToStringOrDefault(d.Name) == name);
		}
		#endregion

		/// <summary>
		/// Returns the VI that contains an element.
		/// </summary>
		/// <param name="child">The element.</param>
		/// <returns>The VI.</returns>
		public static VirtualInstrument? GetVirtualInstrument(Element child)
		{
			if (child == null)
			{
				return null;
			}

			return child.GetLogicalAncestors().OfType<VirtualInstrument>().FirstOrDefault();
		}

		#region IEditDataContext
		/// <summary>
		/// Gets the data context that contains all the current modified properties that have not been
		/// committed to the model yet.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		public IEditDataContext GetCurrentDataSet()
		{
			return new VICurrentDataSet((VirtualInstrument)this);
		}

		IEnumerable<string> IEditDataContext.PropertyNames
		{
			get { return this.DataItems.Select(dataItem => dataItem.CompiledName); }
		}

		IDataType? IEditDataContext.GetPropertyType(string propertyName)
		{
			DataItem? dataItem = ListHelper.Find(this.DataItems, (d) => d.CompiledName == propertyName);

			if (dataItem != null)
			{
				return dataItem.GetBindingType();
			}

			// Return null to indicate that data type of dataitem cannot be inferred before compilation..
			return null;
		}

		object? IEditDataContext.GetPropertyValue(string propertyName)
		{
			DataItem? dataItem = ListHelper.Find(this.DataItems, (d) => d.CompiledName == propertyName);

			if (dataItem != null)
			{
				return dataItem.DefaultValue;
			}

			// User may not have entered any value for the data item
			return null;
		}

		void IEditDataContext.SetPropertyValue(string propertyName, object value)
		{
			DataItem? d = ListHelper.Find(this.DataItems, (d1) => d1.CompiledName == propertyName);
			if (d != null)
			{
				d.DefaultValue = DataServices.ConvertData(value, d.GetBindingType());
			}
		}
		#endregion

		internal enum LoadState
		{
			Typeless = 0,
			Ready = 1,
		}
	}
}
