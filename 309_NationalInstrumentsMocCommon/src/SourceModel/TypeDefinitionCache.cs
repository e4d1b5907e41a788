using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
  /// <summary>
  /// A cache for TypeDefinitionModel
  /// </summary>
  public abstract class TypeDefinitionCache : MethodCallTargetCache, IDataTypeReferenceOwner
  {
    /// <summary>
    /// Property name for the type of the model.
    /// </summary>
    public const string DataTypePropertyName = "TypeDefinitionDataType";

    /// <summary>
    /// Property name for the default default value of the model.
    /// </summary>
    public const string DefaultDefaultValuePropertyName = "TypeDefinitionDefaultDefaultValue";

    /// <summary>
    /// Property name indicating that the must override setting has changed.
    /// </summary>
    public const string MustOverrideChangedPropertyName = "TypeDefinitionMustOverride";

    /// <summary>
    /// Property Name indicating whether the typedef / class must override the parents.
    /// </summary>
    public const string MustCallParentChangedPropertyName = "TypeDefinitionMustCallParent";

    /// <summary>
    /// Property name that indicates whether the typedef has changed in a manner requiring the VIs that
    /// reference it to export as stale.
    /// </summary>
    internal const string ShouldDeferExportsChangedPropertyName = "ShouldDeferExportsChangedNotifications";

    /// <summary>
    ///  Property Name of Inherit TypeAppearance Parent's TypeAppearance
    /// </summary>
    public const string InheritParentTypeAppearancePropertyName = "InheritParentTypeAppearanceProperty";
   
    #region Exposed data

    ///<summary>
    ///Dynamic Property for TypeDefinitionModel.DataType
    ///</summary>
    public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<
       TypeDefinitionCache>(
       "DataType",
       (model) => model.DataType,
       (model, value) => model.DataType = (ValriTor)value, PropertySerializers.DataTypeSerializerDeferringDataTypeReferenceTableToParseComplete,
       ValriTor.Unset);

    ///<summary>
    ///Dynamic Property for TypeDefinitionModel.DefaultValue
    ///</summary>
    public static readonly PropertySymbol DefaultValuePropertySymbol = Element.ExposeStaticProperty<
       TypeDefinitionCache>(
       "DefaultValue",
       (model) => model.DefaultValue,
       (model, value) => model.DefaultValue = value, PropertySerializers.CachedDataValueSerializer,
       DataValueSerializer.UnsetValue, PropertySymbolAttributes.ExportRelevant);

    ///<summary>
    ///Dynamic Property for TypeDefinitionModel.LocalizedTitleKeySymbol
    ///</summary>
    public static readonly PropertySymbol LocalizedTitleKeySymbol = Element.ExposeStaticProperty<
       TypeDefinitionCache>(
       nameof(LocalizedTitleKey),
       (vi) => vi.LocalizedTitleKey,
       (vi, value) => vi.LocalizedTitleKey = (string)value, PropertySerializers.StringSerializer,
       null);

    /// <summary>
    /// This notification is used to signal observers regarding a change in the CustomTitle property of <see cref="TypeDefinition"/>.
    /// The current value for the TypeDefinition CustomTitle property is passed as the new value parameter of this <see cref="SourceElementTransaction"/>.
    /// </summary>
    public static readonly PropertySymbol TitleSymbol = Element.ExposeStaticProperty<
       TypeDefinitionCache>(
       nameof(Title),
       (vi) => vi.Title,
       (vi, value) => vi.Title = (string)value, PropertySerializers.StringSerializer,
       null);

    #endregion Exposed data

    /// <inheritdoc />
    public override string ToString()
    {
      return "TypeDefinitionCache = " + (this.AssociatedEnvoy == null ? string.Empty : this.AssociatedEnvoy.Name.ToString());
    }

    /// <summary>
    /// Gets the recursion support for type definitions.
    /// </summary>
    public override RecursionSupport Recursion
    {
      get
      {
        // Only reference types may refer to themselves. Value-type type definitions get no
        // recursion support.
        return DataType.IsReferenceType() ? RecursionSupport.ObjectCanReferToItself : RecursionSupport.None;
      }
    }

    /// <inheritdoc />
    protected override void InitializeFromModel(Element model)
    {
      base.InitializeFromModel(model);
      TypeDefinition typeDefinitionModel = (TypeDefinition)model;

      // Setting DataType first means the asset provider registered by the DefaultValue setter on
      // the next line is built from the new type.
      this.DataType = typeDefinitionModel.CreateType();
      this.DefaultValue = typeDefinitionModel.DefaultValue;
      // When the default title is used, Title stays null, and UpdatedDefinitionTitle compares
      // against this same rule.
      this.Title = typeDefinitionModel.UseDefaultTitle ? null : typeDefinitionModel.CustomTitle;
      this.LocalizedTitleKey = typeDefinitionModel.GetLocalizedAttributeResourceKey(Definition.CustomTitlePropertySymbol, null);
    }

    /// <inheritdoc />
    protected override void OnFirstAttach()
    {
      base.OnFirstAttach();

      // A typedef, by definition, doesn't have a reference owner in it. However, owner data within the definition
      // needs the presentation resources exported to display the right type, so we need to register this resource
      // now for this.DataType.

      // The field _dataType does not return Unset as the value is not deserialized at this point
      RegisterTypeAssetProvider(ValriTor.Unset);
    }

    private ValriTor _dataType = ValriTor.Unset;
    /// <summary>
    /// The data type of the model.
    /// </summary>
    public ValriTor DataType
    {
      get => _dataType;
      private set
      {
        // A change in type re-registers the asset provider and passes the old type so the previous
        // registration can be replaced. Setting the same value does nothing.
        if (value != _dataType)
        {
          ValriTor oldValue = _dataType;
          _dataType = value;

          RegisterTypeAssetProvider(oldValue);
        }
      }
    }

    /// <inheritdoc />
    public override ValriTor Signature
    {
      get { return this.DataType; }
    }

    /// <summary>
    /// Sets the data type for this prototype.
    /// </summary>
    /// <remarks>
    /// SPECIAL NOTE: Calling this method is NOT a local-only update to the cache. Please be sure to
    /// examine the callsite to understand if that is safe / necessary.
    /// </remarks>
    internal bool UpdateDataType(ValriTor newDataType)
    {
      // This cast is not used in this method. It still throws if the envoy's reference definition
      // is not a TypeDefinition.
      var typeDefinitionModel = (TypeDefinition)this.AssociatedEnvoy.ReferenceDefinition;
      if (this.DataType != newDataType)
      {
        using (var transaction = this.TransactionManager.BeginTransaction("data type property change.", TransactionPurpose.OtherEdit))
        {
          this.DataType = newDataType;
          transaction.Commit();
        }
        return true;
      }
      return false;
    }

    private Object _defaultValue = DataValueSerializer.UnsetValue;

    /// <summary>
    /// The default value of the model.
    /// </summary>
    public Object DefaultValue
    {
      get { return _defaultValue; }
      private set
      {
        // This is a reference comparison, so an equal value held in a new instance still
        // re-registers. The asset provider deep copies the value it is given.
        if (value != _defaultValue)
        {
          _defaultValue = value;
          RegisterTypeAssetProvider(DataType);
        }
      }
    }

    /// <summary>
    /// Updates the default value when the underlying model is updated if the default value is valid.
    /// </summary>
    /// <remarks>
    /// SPECIAL NOTE: Calling this method is NOT a local-only update to the cache. Please be sure to
    /// examine the callsite to understand if that is safe / necessary.
    /// </remarks>
    private bool UpdateDefaultValue()
    {
      var typeDefinitionModel = (TypeDefinition)this.AssociatedEnvoy.ReferenceDefinition;
      // While the default control exists but is not valid, the default value is not updated. The
      // method then reports that nothing changed.
      if (typeDefinitionModel.DefaultControl == null || typeDefinitionModel.DefaultControl.IsValid)
      {
        object defaultValue = this.DefaultValue;
        object newValue = typeDefinitionModel.DefaultValue;
        if (!Object.Equals(defaultValue, newValue))
        {
          using (var transaction = this.TransactionManager.BeginTransaction("default value property change.", TransactionPurpose.OtherEdit))
          {
            this.DefaultValue = newValue;
            transaction.Commit();
          }
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Gets the key used to look up the localized string for the Title property.
    /// </summary>
    public string LocalizedTitleKey
    {
      get;
      protected set;
    }

    /// <summary>
    /// Gets the Title property on the Typedef model.
    /// </summary>
    public string Title { get; protected set; }

    /// <summary>
    /// Updates the Typedef model custom title
    /// </summary>
    private bool UpdatedDefinitionTitle()
    {
      var typeDefinition = (TypeDefinition)this.AssociatedEnvoy.ReferenceDefinition;
      if (typeDefinition != null)
      {
        string oldValue = this.Title;
        string newValue = typeDefinition.UseDefaultTitle ? null : typeDefinition.CustomTitle;
        // LocalizedTitleKey changes only together with Title. A change to the key alone, with the
        // same title, is not applied.
        if (oldValue != newValue)
        {
          using (var transaction = this.TransactionManager.BeginTransaction("custom title property change.", TransactionPurpose.OtherEdit))
          {
            this.Title = newValue;
            this.LocalizedTitleKey = typeDefinition.GetLocalizedAttributeResourceKey(Definition.CustomTitlePropertySymbol, null);
            transaction.Commit();
          }
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Registers the custom type asset provider for this type definition.
    /// </summary>
    /// <remarks>
    /// Anonymous typedefs removed and then put back on the BD (copy/paste) will reuse the same cache, remove and reregister the
    /// typedef asset to have the properties reflect the latest state.
    /// </remarks>
    protected virtual void RegisterTypeAssetProvider(ValriTor oldType)
    {
      // this.Host is null in tests.
      if (this.Host == null)
      {
        return;
      }

      // Only typedef or class types get a custom provider. Other types keep their stock assets.
      if (this.DataType.IsTypedef() || this.DataType.IsClass())
      {
        var presentationProvider = this.Host.GetSharedExportedValues<Shell.IProvidePresentationResources>()
          .OfType<Design.TypePresentationProvider>().FirstOrDefault();
        presentationProvider?.RegisterTypeAssetForTypeDefinition(this.DataType,
          TypeDefinitionAssetProvider.Create(this.Host, this.DataType,
            this.DefaultValue), oldType);
      }
    }

    /// <summary>
    /// Unregisters a custom type asset provider for this typedef.
    /// </summary>
    protected internal virtual void UnregisterTypeAssetProvider()
    {
      if (this.DataType.IsTypedef() || this.DataType.IsClass())
      {
        // Unlike registration, this path has no null-host check.
        var presentationProvider = this.Host.GetSharedExportedValues<Shell.IProvidePresentationResources>()
          .OfType<Design.TypePresentationProvider>().FirstOrDefault();
        presentationProvider?.UnregisterTypeAsset(this.DataType);
      }
    }

    /// <inheritdoc />
    public virtual bool IsInternalTypeDefinition()
    {
      return false;
    }

    /// <summary>
    /// Detect if the DataType property changed for this typedef
    /// </summary>
    internal bool IsDataTypeChangingTransaction(TransactionItem transaction)
    {
      return this.IsDataTypeChange(transaction);
    }

    /// <summary>
    /// Detect if the DataType property changed for this typedef
    /// </summary>
    protected virtual bool IsDataTypeChange(TransactionItem transaction)
    {
      // Typedef data types are handled in a special manner as we need nested typedef changes
      // to propogate to owners, hence the exception to the rule that the typedef handles its
      // own data type.
      return (transaction.TargetElement is TypeDefinition) &&
              ((transaction.PropertyName == "DataType") || (transaction.PropertyName == ShouldDeferExportsChangedPropertyName));
    }

    /// <summary>
    /// Detect if the DefaultValue property changed for this typedef
    /// </summary>
    protected bool IsDefaultValueChange(TransactionItem transaction)
    {
      // Only look at DataItems, as that's the only type that can contain a typedef.
      return (transaction.TargetElement is DataItem) &&
              (transaction.PropertyName == DataItem.DefaultValuePropertySymbol.Name);
    }

    /// <summary>
    /// Detect if the MustOverride property has changed in this typedef or one of its member functions.
    /// </summary>
    protected virtual bool IsMustOverrideChange(TransactionItem transaction)
    {
      return ((transaction.TargetElement is TypeDefinitionMemberFunction) || (transaction.TargetElement is TypeDefinition)) &&
              (transaction.PropertyName == TypeDefinitionMemberFunction.MustOverridePropertySymbol.Name);
    }

    /// <summary>
    /// Detect if the MustOverrideParent property has changed in this typedef or one of its member functions.
    /// </summary>
    protected virtual bool IsMustCallParentChange(TransactionItem transaction)
    {
      return ((transaction.TargetElement is TypeDefinitionMemberFunction) || (transaction.TargetElement is TypeDefinition)) &&
              (transaction.PropertyName == TypeDefinitionMemberFunction.OverridesMustCallParentPropertySymbol.Name);
    }

    /// <summary>
    /// Detect if a base member function (that is, a member function possibly defined by one of the base classes) has changed.
    /// </summary>
    /// <remarks>
    /// This is a broader take than simply detecting the class model hierarchies - in general whenever creating/resolving base
    /// class member functions we track the base prototypes (so running VIs see stale Figaro prototypes when a base class should
    /// cause a recompile). But the interesting changes needed to regenerate the base prototype are also here - changing MustCallParent,
    /// MustOverride, or dataflow initialization aren't normally interesting but do affect the base prototype's signature.
    /// </remarks>
    protected virtual bool IsBaseMemberFunctionChange(TransactionItem transaction)
    {
      // Changes to MustCallParent and MustOverride change base prototype signatures, so they also
      // count as member function changes.
      return IsMustCallParentChange(transaction) || IsMustOverrideChange(transaction);
    }

    /// <summary>
    /// Detect if this cache's icon layer has changed.
    /// </summary>
    protected virtual bool IsLocalIconLayerChange(TransactionItem transaction)
    {
      return false;
    }

    /// <summary>
    /// Detect if a base class whose icon layer is being composed into this cache's icon has changed.
    /// </summary>
    protected virtual bool IsBaseIconLayerChange(TransactionItem transaction)
    {
      return false;
    }

    /// <summary>
    /// Update the icon portion associated with the local definition.
    /// </summary>
    /// <returns>
    /// True if the icon has changed, otherwise false.
    /// </returns>
    protected virtual bool UpdateLocalIconLayer()
    {
      return false;
    }

    /// <summary>
    /// Update any base class icon layers that have changed, and rebuild the icon from the sum of all layers.
    /// </summary>
    protected virtual bool UpdateBaseIconLayers()
    {
      return false;
    }

    /// <summary>
    /// Detect if this cache's member functions have been changed.
    /// </summary>
    protected virtual bool IsMemberFunctionChange(TransactionItem transaction)
    {
      return false;
    }

    /// <summary>
    /// Update this typedef's member functions from the definition.
    /// </summary>
    protected virtual void UpdateMemberFunctions()
    { }

    /// <summary>
    /// If this data item has a change which requires scenarios to go stale in the parent, return the
    /// property change. Otherwise return null.
    /// </summary>
    /// <param name="transaction">The model edit.</param>
    /// <returns>The property which changed.</returns>
    protected virtual string CheckForSettingChange(TransactionItem transaction)
    {
      return null;
    }

    /// <summary>
    /// Update any base or local settings that might be appropriate given the PropertiesChanged.
    /// </summary>
    /// <param name="changedProperties">The properties which changed which need updating.</param>
    protected virtual void UpdateChangedSettings(HashSet<string> changedProperties)
    { }

    /// <summary>
    /// Checks whether the changed property is a change to the TypeDefinition custom title.
    /// </summary>
    /// <param name="transaction">The model edit.</param>
    /// <returns>True if the custom title of the TypeDefinition changed, otherwise false.</returns>
    protected virtual bool IsCustomTitleChange(TransactionItem transaction)
    {
      return ((transaction.TargetElement is TypeDefinition) && (transaction.PropertyName == Definition.CustomTitlePropertySymbol.Name));
    }

    /// <summary>
    /// Given a set of model edits, update any appropriate data type information.
    /// </summary>
    private IEnumerable<string> PerformDataTypeUpdate(TransactionEventArgs args)
    {
      HashSet<string> changedProperties = new HashSet<string>();

      bool dataTypeChanged = false;
      bool defaultValueChanged = false;

      foreach (var edit in args.Transactions)
      {
        if (IsDataTypeChange(edit))
        {
          dataTypeChanged = true;
        }
        else if (IsDefaultValueChange(edit))
        {
          defaultValueChanged = true;
        }
        else
        {
          // Renaming the file destroys its name text. The last save point is dropped at the next
          // chance to transact, and the type is rebuilt because its qualified name may have
          // changed.
          if (edit.TargetElement is FileNameTextModel fileNameTextModel &&
            fileNameTextModel.State == ElementState.Destroyed &&
            edit.PropertyName == nameof(FileNameTextModel.Text))
          {
            this.TransactionManager.TransactWhenPossible("Removing last save point of cache as result of rename", TransactionPurpose.OtherEdit, () =>
            {
              this.LastSavePoint = null;
            });
            dataTypeChanged = true;
          }
        }
      }

      var typeDefinitionModel = (TypeDefinition)this.AssociatedEnvoy.ReferenceDefinition;
      // A missing or invalid definition leaves the cached data as it is, and the method returns an
      // empty set.
      if (typeDefinitionModel != null && typeDefinitionModel.IsValid)
      {
        // The data type of the typedef can be inconsistent with other aspects
        // of the model because all of the changes were done during one transaction. Until the
        // rest of the model is consistent, resolve the changes (data type, default data, etc.)
        // to zero so we don't proceed to create an invalid type from the model.
        ValriTor newDataType = dataTypeChanged ? typeDefinitionModel.CreateType() : DataType;
        // An invalid recursive type stops both the type update and the default value update.
        if (!newDataType.IsInvalidRecursiveType())
        {
          // UpdateDataType runs only when a type edit was seen. Its result decides whether the
          // default value has to be checked again.
          if (dataTypeChanged && UpdateDataType(newDataType))
          {
            changedProperties.Add(DataTypePropertyName);
            // The typedef's default value might not validate the data type when the change
            // comes in. Try to clean it up when the type changes.
            defaultValueChanged = true;
          }
          if (defaultValueChanged && UpdateDefaultValue())
          {
            changedProperties.Add(DefaultDefaultValuePropertyName);
          }
        }
      }
      return changedProperties;
    }

    internal IEnumerable<string> OnModelEdits(TransactionEventArgs e)
    {
      HashSet<string> changedProperties = new HashSet<string>();
      // The dirty flag is only ever set here, never cleared.
      if (this.AssociatedEnvoy.ReferenceElement != null && this.AssociatedEnvoy.ReferenceElement.TransactionManager.IsDirty)
      {
        this.IsDirty = true;
      }

      bool mustOverrideChange = false;
      bool mustCallParentChange = false;
      bool localIconLayerChange = false;
      bool baseIconLayerChange = false;
      bool memberFunctionChange = false;
      bool customTitleChanged = false;

      // Type and default value updates run before the edits are scanned. The settings changes
      // found after this point then join the same changed set.
      changedProperties.AddRange(PerformDataTypeUpdate(e));

      foreach (var edit in e.Transactions)
      {
        // Must-override, must-call-parent and custom-title edits do not go to
        // CheckForSettingChange. Member function and icon checks still run for every edit.
        if (IsMustOverrideChange(edit))
        {
          mustOverrideChange = true;
        }
        else if (IsMustCallParentChange(edit))
        {
          mustCallParentChange = true;
        }
        else if (IsCustomTitleChange(edit))
        {
          customTitleChanged = true;
        }
        else
        {
          string modifiedProperty = CheckForSettingChange(edit);
          if (!string.IsNullOrEmpty(modifiedProperty))
          {
            changedProperties.Add(modifiedProperty);
          }
        }

        if (IsMemberFunctionChange(edit) || IsBaseMemberFunctionChange(edit))
        {
          memberFunctionChange = true;
        }
        if (this.Host.IsObjectOrientedProgrammingSupported())
        {
          if (IsLocalIconLayerChange(edit))
          {
            localIconLayerChange = true;
          }
          else if (IsBaseIconLayerChange(edit))
          {
            baseIconLayerChange = true;
          }
        }
      }

      // Any data or setting change makes the cache signature change, so observers treat it as a
      // global change. Must-override and must-call-parent flags that are added later do not cause
      // this.
      if (changedProperties.Any())
      {
        UpdateChangedSettings(changedProperties);

        // This is now a global change. Indicate this to any observers.
        changedProperties.Add(CacheSignaturePropertyName);
      }

      if (mustOverrideChange)
      {
        changedProperties.Add(MustOverrideChangedPropertyName);
      }

      if (mustCallParentChange)
      {
        changedProperties.Add(MustCallParentChangedPropertyName);
      }

      if (mustOverrideChange || mustCallParentChange || memberFunctionChange)
      {
        UpdateMemberFunctions();
      }

      if (this.Host.IsObjectOrientedProgrammingSupported())
      {
        // Both icon updates can add the same IconPropertyName. The set keeps only one entry.
        if (localIconLayerChange && UpdateLocalIconLayer())
        {
          changedProperties.Add(IconPropertyName);
        }

        if (baseIconLayerChange && UpdateBaseIconLayers())
        {
          changedProperties.Add(IconPropertyName);
        }
      }

      if (customTitleChanged)
      {
        // The title result is not added to the returned set. Observers learn of it only through
        // the transaction.
        UpdatedDefinitionTitle();
      }

      return changedProperties;
    }

    #region Implementation of IDataTypeReferenceOwner

    void IDataTypeReferenceOwner.SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
    {
      // This bypasses UpdateDataType, so no transaction is opened. The setter still re-registers
      // the asset provider when the type changes.
      this.DataType = dataType;
    }

    ValriTor IDataTypeReferenceOwner.GetOwnedDataType(PropertySymbol symbol)
    {
      return this.DataType;
    }

    #endregion
  }
}
