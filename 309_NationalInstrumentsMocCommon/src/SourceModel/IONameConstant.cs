/*
 * Models a diagram literal whose text, held as a string or a TagRefnum, names resources, and keeps
 * its resource dependencies, data type and instance data in step with that text. Setting Data,
 * changing owner or finishing a load runs UpdateDependency. That asks the
 * NameControlResourceDependencyProvider found for this element to turn the text plus InstanceData
 * into qualified targets, then rewrites the NameControlResourceDependency entries. When a resource
 * is created or deleted, INameElement.OnResourceChanged asks the provider for text built from
 * those targets, may adapt DataType, and assigns Data again. Property changes are enlisted with
 * TransactionRecruiter so undo and redo restore the fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>A literal that contains an IO Name
	/// whose text is used to lookup a particular Resource Target (Ex: a resource value).</summary>
	[ExposePropertySymbolServiceFactories(typeof(IONameConstant), typeof(SearchableSymbolService))]
	[PartMetadata("ExportIdentifier", IONameConstant.ExportIdentifierKey)]
	public class IONameConstant : Literal, INameElement, IControlModel
	{
		/// <summary>Represents the Editor Type used to show this model in the GUI</summary>
		public const string ExportIdentifierKey = "{7F51CD5C-5E77-4FFE-B075-96008DCB864B}";

		/// <summary>The minimum size for this block</summary>
		private static readonly SMSize _defaultMinimumSize = new SMSize(100, 30);

		/// <summary>The minimum size for this block when the type is not shown</summary>
		private static readonly SMSize _noShowTypeMinimumSize = new SMSize(100, 15);

		/// <summary>Xml data member name, used for serializing the class</summary>
		private const string ElementName = "IONameConstant";

		/// <summary>
		/// These names serve both as property symbol names and as the item names enlisted in the
		/// matching setters' transactions.
		/// </summary>
		public static readonly string AllowUndefinedValuesName = "AllowUndefinedValues";
		public static readonly string MultipleSelectionModeName = "MultipleSelectionMode";
		public static readonly string ShowTypeName = "ShowType";
		public static readonly string ShowNamespaceName = "ShowNamespace";
		public static readonly string NotifyCategoryChangedPropertyName = "CategoryChanged";

		/// <summary>
		/// Defaults here match the defaults passed to the property symbols below: ShowType true,
		/// the others false or None.
		/// </summary>
		private bool _showType = true;
		private bool _allowUndefinedValues;
		private MultipleSelectionModes _multipleSelectionMode;
		private bool _showNamespace;

		/// <summary>
		/// The getter returns string.Empty for every owner and the setter discards its value, so
		/// this symbol holds no state; the real value comes from the UdrNamespace property.
		/// </summary>
		private static readonly PropertySymbol _udrNamespacePropertySymbol = Element.ExposeStaticProperty<IONameConstant>(
			"UdrNamespace",
			owner => string.Empty,
			(owner, value) => {},
			PropertySerializers.NullSerializer,
			string.Empty);

		/// <summary>
		/// Same shape as the namespace symbol: it returns string.Empty and ignores writes.
		/// </summary>
		private static readonly PropertySymbol _udrClassPropertySymbol = Element.ExposeStaticProperty<IONameConstant>(
			"UdrClass",
			owner => string.Empty,
			(owner, value) => {},
			PropertySerializers.NullSerializer,
			string.Empty);

		/// <summary>PropertySymbol to expose the resource targets</summary>
		public static readonly PropertySymbol ResourceTargetsPropertySymbol =
			Element.ExposeStaticProperty<IONameConstant>(
				nameof(ResourceTargets),
				owner => owner.ResourceTargets,
				(owner, value) => owner.ResourceTargets = (IEnumerable<QualifiedName>)value,
				EnumerableNullSerializer.Instance,
				Enumerable.Empty<QualifiedName>(),
				PropertySymbolAttributes.CategoryHidden);

		/// <summary>PropertySymbol to expose the encapsulated Multiple Selection Mode</summary>
		public static readonly PropertySymbol MultipleSelectionModeSymbol =
			Element.ExposeStaticProperty<IONameConstant>(
				MultipleSelectionModeName,
				owner => owner.MultipleSelectionMode,
				(owner, value) => owner.MultipleSelectionMode = (MultipleSelectionModes)value,
				PropertySerializers.CreateEnumSerializer<MultipleSelectionModes>(),
				MultipleSelectionModes.None);

		/// <summary>
		/// Registered with a false default, matching the initial value of _allowUndefinedValues.
		/// </summary>
		public static readonly PropertySymbol AllowUndefinedValuesPropertySymbol =
			Element.ExposeStaticProperty<IONameConstant>(
				AllowUndefinedValuesName,
				owner => owner.AllowUndefinedValues,
				(owner, value) => owner.AllowUndefinedValues = (bool)value,
				PropertySerializers.BooleanSerializer,
				false);

		/// <summary>
		/// Registered with a true default, matching the initial value of _showType.
		/// </summary>
		public static readonly PropertySymbol ShowTypePropertySymbol =
			Element.ExposeStaticProperty<IONameConstant>(
				ShowTypeName,
				owner => owner.ShowType,
				(owner, value) => owner.ShowType = (bool)value,
				PropertySerializers.BooleanSerializer,
				true);

		public static readonly PropertySymbol ShowNamespacePropertySymbol =
			Element.ExposeStaticProperty<IONameConstant>(
				ShowNamespaceName,
				owner => owner.ShowNamespace,
				(owner, value) => owner.ShowNamespace = (bool)value,
				PropertySerializers.BooleanSerializer,
				false);

		/// <summary>
		/// Attaches a SearchableSymbolService to Literal.DataPropertySymbol for this type, so the
		/// literal's data is searchable under the refnum-constant content name.
		/// </summary>
		static IONameConstant()
		{
			PropertySymbolServiceFactoryHelpers.AttachExportedService<SearchableSymbolService, SearchableSymbolService>(
				Literal.DataPropertySymbol,
				new SearchableSymbolService(LocalizedStrings.RefnumConstants_SearchableContentName),
				typeof(IONameConstant));
		}

		/// <summary>The udr namespace for this name constant.</summary>
		public string UdrNamespace
		{
			get
			{
				// The out value is a nullable AttributeValue, hence the double .Value on success;
				// on failure the property yields an empty string, so SpecificKind always gets a
				// string.
				AttributeValue? udrNamespaceValue;
				return DataType.TryGetRefnumUdrNamespace(out udrNamespaceValue)
					? (string)udrNamespaceValue.Value.Value
					: string.Empty;
			}
		}

		/// <summary>The udr class for this name constant.</summary>
		public string UdrClass
		{
			get
			{
				// Here the out value is not nullable, so a single .Value reaches the payload; it
				// falls back to an empty string as the namespace does.
				AttributeValue udrClassValue;
				return DataType.TryGetRefnumUdrClass(out udrClassValue) ? (string)udrClassValue.Value : string.Empty;
			}
		}

		/// <summary>
		/// Get or set the 'MultipleSelectionMode' property.
		/// </summary>
		public MultipleSelectionModes MultipleSelectionMode
		{
			get
			{
				return _multipleSelectionMode;
			}
			set
			{
				// The guard keeps an equal assignment from enlisting a no-op transaction item; the
				// undo lambda writes the field directly, so undo and redo do not enlist again.
				if (value != _multipleSelectionMode)
				{
					MultipleSelectionModes oldMode = _multipleSelectionMode;
					_multipleSelectionMode = value;
					TransactionRecruiter.EnlistPropertyItem(
						this,
						MultipleSelectionModeName,
						oldMode,
						value,
						(mode, _) => _multipleSelectionMode = mode,
						TransactionHints.Semantic);
				}
			}
		}

		public bool AllowUndefinedValues
		{
			get
			{
				return _allowUndefinedValues;
			}
			set
			{
				if (value != _allowUndefinedValues)
				{
					// The guard means the old value of a bool is always !value; for example,
					// setting true over false enlists old false and new true.
					_allowUndefinedValues = value;
					TransactionRecruiter.EnlistPropertyItem(
						this,
						AllowUndefinedValuesName,
						!value,
						value,
						(oldMode, _) => _allowUndefinedValues = oldMode,
						TransactionHints.Semantic);
				}
			}
		}

		public bool ShowType
		{
			get
			{
				return _showType;
			}
			set
			{
				if (_showType != value)
				{
					_showType = value;
					// Same pattern as AllowUndefinedValues: only a real change is enlisted, with
					// !value as the old value.
					TransactionRecruiter.EnlistPropertyItem(
						this,
						ShowTypeName,
						!value,
						value,
						(d, _) => _showType = d,
						TransactionHints.Semantic);
				}
			}
		}

		public bool ShowNamespace
		{
			get
			{
				return _showNamespace;
			}
			set
			{
				if (_showNamespace != value)
				{
					_showNamespace = value;
					// Same enlist pattern; the undo action sets the field without going back
					// through this setter.
					TransactionRecruiter.EnlistPropertyItem(
						this,
						ShowNamespaceName,
						!value,
						value,
						(d, _) => _showNamespace = d,
						TransactionHints.Semantic);
				}
			}
		}

		/// <summary>The data.</summary>
		public override object Data
		{
			get
			{
				return base.Data;
			}
			set
			{
				// Only a differing value reaches base.Data and UpdateDependency, so assigning
				// equal data again does not recompute resource targets.
				if (!Equals(Data, value))
				{
					base.Data = value;
					UpdateDependency();
				}
			}
		}

		/// <summary> Create the documentation for the element. </summary>
		/// <returns> The object containing the available documentation fields.</returns>
		protected override IDocumentation CreateDocumentation()
		{
			IDocumentation documentation = base.CreateDocumentation();
			// Each step of the chain is null-conditional; with no host, no resource service or no
			// type assets, typeLongName is null and the base documentation is returned unchanged.
			string typeLongName = this.Host?.GetSharedExportedValue<StockDiagramUIResources>()
				?.GetTypeAssets(DataType)?.GetLongName(DataType);

			return string.IsNullOrEmpty(typeLongName)
				? documentation
				: new Documentation(documentation) { Name = typeLongName };
		}

		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			IDocumentation documentation = base.CreateDocumentationForTerminal(terminal);

			// The terminal name is the localized format string filled with the type's short name
			// taken from the stock diagram type assets.
			ITypeAssetProvider typeAssetsProvider = Host.GetSharedExportedValue<StockDiagramUIResources>()
				.GetTypeAssets(DataType);

			string terminalName = string.Format(CultureInfo.CurrentCulture,
				LocalizedStrings.IONameConstant_UserDefinedReferenceDocumentationName,
				typeAssetsProvider.GetShortName(DataType));

			return new Documentation(documentation)
			{
				Name = terminalName
			};
		}

		/// <summary>
		/// The getter projects each dependency's Target in order; the setter pairs each dependency
		/// with the value at the same position and only retargets it, so the number of dependencies
		/// is set elsewhere, in UpdateDependency.
		/// </summary>
		private IEnumerable<QualifiedName> ResourceTargets
		{
			get
			{
				return ResourceDependencies.Select(d => d.Target);
			}
			set
			{
				foreach (var pair in ResourceDependencies.Zip(value))
				{
					pair.Key.Target = pair.Value;
				}
			}
		}

		/// <summary> The specific kind of element in a particular element hierarchy. Element kinds can be shared by
		/// multiple Element types.</summary>
		public override string SpecificKind
		{
			get
			{
				// For example, a base kind "K" with namespace "N" and class "C" gives "K.N.C";
				// with neither, it gives "K..".
				return string.Format(
					CultureInfo.InvariantCulture,
					"{0}.{1}.{2}",
					base.SpecificKind,
					UdrNamespace,
					UdrClass
				);
			}
		}

		/// <summary> The specific kind of element for a particular terminal of that element hierarchy. Used to
		/// differentiate between components that share the same class but are different
		/// components for specific terminals.</summary>
		public override string TerminalSpecificKind(Terminal terminal)
		{
			// Every terminal reports the element's own kind, so terminals are not told apart.
			return SpecificKind;
		}
		
		/// <summary>
		/// Registers type definition dependencies for the new type, passing false as given.
		/// </summary>
		protected override void RegisterForTypeDependencies(ValriTor newType)
		{
			TypeDefinitionSupport.SetTypeDefinitionDependencies(newType, this, false);
		}

		protected override void OnDataTypeChanged(ValriTor oldType, ValriTor newType)
		{
			// Rebinds instance data to the new type, then enlists a non-persisted change whose
			// action rebinds to whichever type it receives, so InstanceData follows DataType
			// through undo and redo.
			NameControlProviderHelper.BindToType(InstanceData, newType, this);

			TransactionRecruiter.EnlistNonPersistedElementChange(
				this,
				DataTypeName,
				oldType,
				newType,
				(t, _) => {
					NameControlProviderHelper.BindToType(InstanceData, t, this);
				},
				TransactionHints.None);
		}

		/// <summary>Gets the minimum size for this component</summary>
		public override SMSize MinimumSize
		{
			get
			{
				// Docked gives 12 by 9; otherwise 100 by 30 when the type is shown, or 100 by 15
				// when it is hidden.
				return IsDocked
					? new SMSize(12, 9)
					: (ShowType ? _defaultMinimumSize : _noShowTypeMinimumSize);
			}
		}

		Element INameElement.Element
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Created once per instance; the constructor subscribes to its collection changes.
		/// </summary>
		public InstanceDataDictionary InstanceData { get; } = new InstanceDataDictionary();

		/// <summary>
		/// Entry models are child components; AddInstanceDataEntryModel and
		/// RemoveInstanceDataEntryModel edit them by key.
		/// </summary>
		public IEnumerable<InstanceDataEntryModel> EntryModels
		{
			get
			{
				return Components.OfType<InstanceDataEntryModel>();
			}
		}

		public IONameConstant()
		{
			// CollectionChangedEventManager is a weak event manager, so the subscription does not
			// keep this element alive through the dictionary.
			CollectionChangedEventManager.AddHandler(InstanceData, InstanceData_CollectionChanged);
		}

		/// <summary>
		/// The factory is bound to the same element name and namespace that XmlElementName reports,
		/// so saved elements parse back into this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
		public static IONameConstant Create(IElementCreateInfo elementCreateInfo)
		{
			var result = new IONameConstant();
			result.Initialize(elementCreateInfo);
			return result;
		}

		/// <summary>
		/// DataType is set before Data so the empty value matches it; because the text is empty,
		/// UpdateDependency returns early and no dependencies are created.
		/// </summary>
		public static IONameConstant Create(IElementCreateInfo elementCreateInfo, ValriTor dataType)
		{
			var result = Create(elementCreateInfo);
			result.DataType = dataType;
            result.Data = (dataType.IsTagRefnum()) ? new TagRefnum(string.Empty) : (object)string.Empty;
            return result;
		}

		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);

			// For parsed elements, dependency and binding work waits for parse completion and then
			// for the source file's background load, through OnParseComplete and OnLoadComplete.
			if (info.ForParse)
			{
				info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services)
					=> OnParseComplete());
			}
		}

		private void InstanceData_CollectionChanged(object sender,
			NotifyCollectionChangedEventArgs e)
		{
			this.SynchronizeInstanceDataDictionaryChangesIfNecessary(e);
		}

		public override void TransferProperties(Content destination, PropertyTransferOptions options)
		{
			base.TransferProperties(destination, options);
			// A destination of another type receives only the base properties.
			if (!(destination is IONameConstant destinationASConstant))
			{
				return;
			}


			// Takes UpdateFromTypeDefinition from the first LiteralReplacementOptions service; it
			// is false when options is null or no such service exists.
			bool updateFromTypeDefinition = options?.QueryService<LiteralReplacementOptions>().FirstOrDefault()
				?.UpdateFromTypeDefinition ?? false;

			bool connectedToInternalTypeDefinition = TypeDefinitionHelpers.IsConnectedToInternalTypeDefinition(this);

			// && binds tighter than ||: copy when both namespace and class match, or when updating
			// from a type definition while connected to an internal one.
			if (destinationASConstant.UdrNamespace == UdrNamespace &&
				destinationASConstant.UdrClass == UdrClass ||
				updateFromTypeDefinition && connectedToInternalTypeDefinition)
			{
				destinationASConstant.MultipleSelectionMode = MultipleSelectionMode;
				destinationASConstant.AllowUndefinedValues = AllowUndefinedValues;
				destinationASConstant.Width = Width;
				IViewElementHelper.InitializePositionFrom(destinationASConstant, this);

				// Reached with updateFromTypeDefinition true and no internal connection only when
				// namespace and class matched; sizing and position are copied, but entry models
				// are not.
				if (updateFromTypeDefinition && !connectedToInternalTypeDefinition)
				{
					return;
				}

				// Each entry goes through AddInstanceDataEntryModel, which overwrites an existing
				// key and recomputes the destination's data type after each entry.
				using (IEnumerator<InstanceDataEntryModel> iter = EntryModels.GetEnumerator())
				{
					while (iter.MoveNext())
					{
						InstanceDataEntryModel e = iter.Current;
						destinationASConstant.AddInstanceDataEntryModel(e.Key, e.Value);
					}
				}
			}
		}

		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, XmlNamespaces.MocCommon);
			}
		}

		public override string Text
		{
			get
			{
				// A TagRefnum yields its Value and a string yields itself; any other Data, null
				// included, gives an empty string.
				if (Data is TagRefnum)
				{
					return ((TagRefnum)Data).Value;
				}

				if (Data is String)
				{
					return Data as String;
				}

				return string.Empty;
			}
		}

		public override object GetDataFromText(string inputText, ValriTor dataType, CultureInfo cultureInfo)
		{
			// The input must not be null; the result follows this element's DataType: a tag refnum
			// gives a new TagRefnum, a tag gives the text, and anything else gives an empty
			// string.
			Verifier.VerifyArgumentIsNotNull(inputText, nameof(inputText));

			if (DataType.IsTagRefnum())
			{
				return new TagRefnum(inputText);
			}
			else if (DataType.IsTag())
			{
				return inputText;
			}
			return string.Empty;
		}

		void INameElement.OnResourceChanged(Envoy envoy, ExportsChangedData data)
		{
			// && binds tighter than ||: semantic analysis is forced on every Created, or on
			// Deleted only when the message scope holds an error for this element.
			if (data.Reason == ExportsChangeReason.Created ||
				data.Reason == ExportsChangeReason.Deleted &&
				MessageScope != null &&
				MessageScope.AllMessages.GetMessages((Element)this).Any(
					m => m.Severity == NationalInstruments.SourceModel.MessageSeverity.Error))
			{
				TransactionRecruiter.EnlistToTriggerSemanticAnalysis(
					this,
					"ForceSemanticAnalyisOnIONameConstantResolveUnresolve");
			}

			// Leaves unless the targets pass AllAndNotEmpty with a non-empty check, so no provider
			// lookup happens for unresolved names.
			if (!ResourceTargets.AllAndNotEmpty(t => !t.IsEmpty))
			{
				return;
			}

			INameControlResourceDependencyProvider provider = NameControlProviderHelper
				.FindNameControlResourceDependencyProvider(this);
			if (provider == null)
			{
				return;
			}
			// The text is rebuilt from the current targets; a deletion, or text equal to the
			// current Text, enlists the CategoryChanged notification.
			var text = provider.GetTextFromResourceTargets(ResourceTargets);

			if (data.Reason == ExportsChangeReason.Deleted || text == Text)
			{
				TransactionRecruiter.EnlistPropertyChanged(this, NotifyCategoryChangedPropertyName);
			}

			// The data type is updated before Data is set so that GetDataFromText chooses the
			// value kind from the adapted type.
			UpdateDataTypeFromProvider(text);
			Data = GetDataFromText(text, DataType, CultureInfo.CurrentCulture);
		}

		private void UpdateDataTypeFromProvider(string text)
		{
			INameControlResourceDependencyProvider provider = NameControlProviderHelper
				.FindNameControlResourceDependencyProvider(this);
			// No adaptation happens without a provider, inside a type definition, or when DataType
			// is itself a typedef.
			if (provider == null || this.IsPartOfTypedef() || DataType.IsTypedef())
			{
				return;
			}

			ValriTor resourceDataType = provider.GetResourceDataType(text, ResourceDependencies);

			// An unset provider type falls back to the current DataType, so the instance data
			// adaptation below still runs.
			if (resourceDataType.IsUnset())
			{
				resourceDataType = DataType;
			}

			ValriTor adaptedType = provider.AdaptTypeFromInstanceData(resourceDataType, InstanceData);

			// Only a changed type is synchronized with type definitions and assigned, which avoids
			// a needless DataType change.
			if (adaptedType != DataType)
			{
				SynchronizeResourceTypeWithTypeDefinitionDependencies(ref adaptedType);
				DataType = adaptedType;
			}
		}

		/// <summary>
		/// Rewrites the provider's type so that each type definition inside it is replaced by the
		/// type cached on the matching dependency's envoy.
		/// </summary>
		private void SynchronizeResourceTypeWithTypeDefinitionDependencies(
			ref ValriTor typeFromResourceDataTypeProvider)
		{
			IEnumerable<TypeDefinitionDependency> dependencies =
				TypeDefinitionSupport.GetTypeDefinitionTargets(this);

			if (!dependencies.Any())
			{
				return;
			}

			// For example, a nested type whose definition name equals a dependency target T
			// becomes the signature cache type of T's selected envoy; types with no name, no
			// match, no envoy or an unset cached type stay as they are.
			var replaceTypeDefinition = new ReplaceType(type =>
			{
				QualifiedName typeName = type.GetTypeDefinitionQualifiedName();
				if (!typeName.IsEmpty)
				{
					Envoy typeDefEnvoy =
						dependencies.FirstOrDefault(d => d.Target == typeName)?.SelectedTargetEnvoy;
					if (typeDefEnvoy != null)
					{
						ValriTor typeDefinitionType =
							typeDefEnvoy.GetTypeFromSignatureCache();
						if (!typeDefinitionType.IsUnset())
						{
							return typeDefinitionType;
						}
					}
				}
				return type;
			});

			typeFromResourceDataTypeProvider =
				typeFromResourceDataTypeProvider.ReplaceTypeDefinitionType(replaceTypeDefinition);
		}

		protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
		{
			// Base handling runs first; UpdateDependency needs the element to be rooted, which the
			// new owner may now provide.
			base.OnOwnerChangedFromNewTransaction(oldOwner);
			UpdateDependency();
			NameControlProviderHelper.BindToType(InstanceData, DataType, this);
		}

		public IEnumerable<NameControlResourceDependency> ResourceDependencies
		{
			get
			{
				// The getter filters this element's dependencies by type; the setter removes every
				// such dependency, then adds the new ones, and a null value only clears them.
				return Dependencies.OfType<NameControlResourceDependency>(this);
			}
			private set
			{
				Dependencies.RemoveOfType<NameControlResourceDependency>(this);
				if (value != null)
				{
					Dependencies.AddRange(this, value);
				}
			}
		}

		private void OnParseComplete()
		{
			// The element must be attached to a Definition here; the callback runs once the source
			// file's background load completes.
			Log.AssertIsNotNull(74759886u, Definition, "not attached to definition");
			Definition.AddSourceFileBackgroundLoadCompleteCallback(OnLoadComplete);
		}

		private void OnLoadComplete()
		{
			NameControlProviderHelper.BindToType(InstanceData, DataType, this);
			TransactedUpdateDependency();
		}

		/// <summary>Update the dependency inside a transaction, if the current state
		/// is set to finalizing</summary>
		private void TransactedUpdateDependency()
		{
			// Only in the Finalizing state is the update wrapped in a top-level semantic
			// transaction; in any other state nothing happens.
			if (State == ElementState.Finalizing)
			{
				TransactionManager.TransactTopLevel(
					"update dependency", TransactionPurpose.Semantic, UpdateDependency);
			}
		}

		/// <summary>update the dependency on one of the resource terminal types.</summary>
		private void UpdateDependency()
		{
			var contentString = Text;

			// Empty text or an element that is not rooted leaves the existing dependencies
			// untouched.
			if (string.IsNullOrEmpty(contentString) || !Rooted)
			{
				return;
			}
			INameControlResourceDependencyProvider dependencyProvider = NameControlProviderHelper
				.FindNameControlResourceDependencyProvider(this);
			if (dependencyProvider == null)
			{
				return;
			}

			List<QualifiedName> newTargets =
				dependencyProvider.GetResourceTargetsFromText(contentString, InstanceData).ToList();

			// Example: old [A] and new [A, B] differ in count, so two fresh dependencies are
			// created, then targets A and B are assigned in order; old [A] and new [B] keep the
			// one dependency and retarget it to B.
			if (!ResourceTargets.SequenceEqual(newTargets))
			{
				List<QualifiedName> oldTargets = ResourceTargets.ToList();

				if (oldTargets.Count != newTargets.Count)
				{
					ResourceDependencies = newTargets.Select(_ => dependencyProvider.CreateResourceDependency(this));
				}

				ResourceTargets = newTargets;
			}
		}

		public void AddInstanceDataEntryModel(string key, object value)
		{
			// Upserts by key: an existing model gets the new value, otherwise a new component is
			// added; the data type is then recomputed from the current text.
			InstanceDataEntryModel entryModel = EntryModels.FirstOrDefault(comp => comp.Key == key);
			if (entryModel != null)
			{
				entryModel.Value = value;
			}
			else
			{
				entryModel = InstanceDataEntryModel.Create(ElementCreateInfo.ForNew);
				entryModel.Key = key;
				entryModel.Value = value;
				AddComponent(entryModel);
			}

			UpdateDataTypeFromProvider(Text);
		}

		public void RemoveInstanceDataEntryModel(string key)
		{
			// A missing key is a no-op and leaves the data type as it is.
			InstanceDataEntryModel entryModel = EntryModels.FirstOrDefault(comp => comp.Key == key);

			if (entryModel != null)
			{
				RemoveComponent(entryModel);
				UpdateDataTypeFromProvider(Text);
			}
		}

		public override QueryResult<T> QueryService<T>()
		{
			// For ISearchable, takes the base service or a default one, adds Text under the refnum
			// content name, drops child elements and suffixes the element type as SpecificKind
			// does.
			if (typeof(T) == typeof(ISearchable))
			{
				var searchable = base.QueryService<ISearchable>().FirstOrDefault()
					?? new DefaultSearchableService(this);
				searchable.SearchableProperties = searchable.SearchableProperties.Append(
					new SearchableProperty(this.Text)
					{
						FilterName = LocalizedStrings.RefnumConstants_SearchableContentName,
					});
				searchable.ChildElements = Enumerable.Empty<Element>();
				searchable.ElementType = string.Format(CultureInfo.InvariantCulture,
					"{0}.{1}.{2}",
					searchable.ElementType, UdrNamespace, UdrClass);

				return new QueryResult<T>(searchable as T);
			}
			return base.QueryService<T>();
		}

		/// <summary>
		/// Writes nothing, parses to the symbol's default, never reports the value as set and
		/// refuses deep copies, so resource targets are not stored through this symbol.
		/// </summary>
		private sealed class EnumerableNullSerializer : BaseMocCommonPropertySerializer
		{
			public static readonly EnumerableNullSerializer Instance = new EnumerableNullSerializer();

			public override void Generate(
				SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
			{
			}

			public override bool TryParse(SerializablePropertySymbol symbol,
				IElementPropertyParser parser, out object value)
			{
				value = symbol.GetDefaultValue(parser.Owner);
				return true;
			}

			public override bool IsSet(SerializablePropertySymbol symbol,
				Element element, object currentValue, object defaultValue)
			{
				return false;
			}

			public override bool TryDeepCopy(SerializablePropertySymbol symbol,
				Element owner, out object copiedValue)
			{
				copiedValue = null;
				return false;
			}

			/// <summary>
			/// Two target sequences of equal length are equal only when every pair at the same
			/// position is equal; a length mismatch or values that are not sequences fall through
			/// to the base comparison.
			/// </summary>
			public override bool AreEqual(object sourceValue, object targetValue)
			{
				if (sourceValue is IEnumerable<QualifiedName> s
					&& targetValue is IEnumerable<QualifiedName> t)
				{
					List<QualifiedName> targetTargets = t.ToList();
					List<QualifiedName> sourceTargets = s.ToList();

					if (targetTargets.Count == sourceTargets.Count)
					{
						foreach (KeyValuePair<QualifiedName, QualifiedName> targetPair in
							targetTargets.Zip(sourceTargets))
						{
							if (!targetPair.Key.Equals(targetPair.Value))
							{
								return false;
							}
						}

						return true;
					}
				}

				return base.AreEqual(sourceValue, targetValue);
			}
		}
	}
}
