/*
 * Supplies the cached signature data for a function definition reached through an envoy, and
 * builds controls and literals for the terminals of a call to that definition. The cache is taken
 * from the envoy's user settings or created new. Control and literal creation first copies the
 * terminal's data under the terminal's read lock. It then loads the envoy and, under the
 * definition's read lock, finds the data accessor whose data item's localized name equals the
 * terminal's description. The building itself happens after that lock is released. Default-value,
 * default-text and unit-annotation lookups read the cached parameters, while current-value lookups
 * read the live definition's data items.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using Terminal = NationalInstruments.SourceModel.Terminal;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Envoy service to provide the cached signature information for a FunctionDefinition.
   /// </summary>
   public abstract class FunctionDefinitionSignatureCacheService : MocCommonFunctionSignatureCacheService, ICreateControls, ICreateLiteral, IParameterUnitAnnotationProvider
   {
      /// <summary>
      /// Property for target FunctionDefinition.
      /// </summary>
      public FunctionDefinition FunctionDefinition { get => AssociatedEnvoy?.ReferenceDefinition as FunctionDefinition; }

      /// <inheritdoc/>
      protected override BasicModelCache CreateBasicModelCache()
      {
         // The cache is created with the service's own Host as its create info.
         return FunctionDefinitionSignatureCache.FunctionDefinitionSignatureCacheFactory(new ElementCreateInfo(Host));
      }

      /// <inheritdoc/>
      protected override BasicModelCache GetCacheFromUserSettings()
      {
         // Takes the first stored cache of this type for the envoy, or null when the settings hold
         // none.
         return DefinitionCacheUserSetting.GetDefinitionCaches<FunctionDefinitionSignatureCache>(AssociatedEnvoy).
            FirstOrDefault();
      }

      /// <inheritdoc/>
      public override string ToString()
      {
         return "FunctionDefinitionSignatureCacheService = " + Name.ToString();
      }

      /// <inheritdoc/>
      public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
      {
         var terminalQueryResult = context.QueryService<Terminal>();
         var terminal = terminalQueryResult.FirstOrDefault();

         // A context that carries no Terminal is a caller error, so this throws rather than
         // returning an empty result.
         if (terminal == null)
         {
            throw new InvalidOperationException("Must provide terminal reference to create control from a method call.");
         }

#pragma warning disable S3267 // Loops should be simplified with "LINQ" expressions
         string terminalDescription;
         string terminalPanelPaletteIdentifier;
         // Description and palette identifier are copied while the lock is held so the lock is
         // released before any await below.
         using (terminal.AcquireModelReadLock())
         {
            // A terminal that is not rooted gives an empty result, and the envoy is never loaded.
            if (!terminal.Rooted)
            {
               return Enumerable.Empty<MergeScriptBuildResult>();
            }

            terminalDescription = terminal.Description;
            terminalPanelPaletteIdentifier = terminal.GetPanelPaletteIdentifier();
         }

         try
         {
            // Disposing the returned handle ends the load; an EnvoyLoadException raised here falls
            // to the catch and yields an empty result.
            using (await AssociatedEnvoy.LoadAsync())
            {
               DataAccessor dataAccessor;
               string dataAccessorPanelPaletteIdentifier;
               CreateControlContext createControlContext;
               using (FunctionDefinition.AcquireModelReadLock())
               {
                  // Matching is by localized name, so a terminal description that equals no data
                  // item's localized name gives an empty result.
                  dataAccessor = FindDataAccessorForTerminal(terminalDescription);
                  if (dataAccessor == null)
                  {
                     return Enumerable.Empty<MergeScriptBuildResult>();
                  }

                  dataAccessorPanelPaletteIdentifier = dataAccessor.GetPanelPaletteIdentifier();

                  // The context combines the terminal's palette identifier, the accessor's parent
                  // scope and the requested type and direction.
                  createControlContext = new CreateControlContext(Host, terminalPanelPaletteIdentifier, dataAccessor.ParentScope, context.Type, context.Directionality);
               }

               // CAR 1232498 - Don't create extra tunnels for some types.
               if (!ShouldCreateSameControl(context.Type, dataAccessorPanelPaletteIdentifier, terminalPanelPaletteIdentifier))
               {
                  // When the identifiers differ or the type is one of the excluded waveform cases,
                  // the generic control builder works from the context alone instead of copying
                  // the accessor's control.
                  return await ControlBuilder.GetControlBuilder(Host).CreateControlAsync(createControlContext);
               }

               // CAR 738037: Pass associated terminal along to build control to access wire properties.
               createControlContext.SetService<Terminal>(terminal);

               // Only this path attaches the terminal to the context before delegating to the
               // accessor.
               return await dataAccessor.CreateControlAsync(createControlContext);
            }
         }
         catch (EnvoyLoadException)
         {
            // API has specified to return a null SourceModelElement rather than throw if unable to get the source model.
         }
#pragma warning restore S3267 // Loops should be simplified with "LINQ" expressions

         // Reached only after an EnvoyLoadException.
         return Enumerable.Empty<MergeScriptBuildResult>();
      }

      /// <inheritdoc/>
      public bool UseValuesFromUIModel => false;

      /// <summary>
      /// Looks up the resource key of the item's Name property and falls back to the item's plain
      /// Name when no localized string is found.
      /// </summary>
      private string GetLocalizedDataItemName(LocalizedStringsDictionary dictionary, DataItem dataItem)
      {
         var resourceKey = dataItem.GetLocalizedAttributeResourceKey(DataItem.NamePropertySymbol);
         return LocalizationHelpers.GetLocalizedString(dictionary, resourceKey, dataItem.Name);
      }

      /// <summary>
      /// Walks DataItems in order and returns the first accessor of the first item whose localized
      /// name matches and that has at least one accessor; a matching item with no accessors is
      /// skipped. Callers hold the definition's read lock with the envoy loaded.
      /// </summary>
      private DataAccessor FindDataAccessorForTerminal(string terminalDescription)
      {
         var dictionary = AssociatedEnvoy.GetLocalizedStringsDictionaryAttachIfNecessary();
         // We need to find the parameter associated with this terminal.
         foreach (var dataItem in FunctionDefinition.DataItems)
         {
            if (GetLocalizedDataItemName(dictionary, dataItem) == terminalDescription)
            {
               var dataAccessor = dataItem.DataAccessors.FirstOrDefault();
               if (dataAccessor != null)
               {
                  return dataAccessor;
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Returns true only when both identifiers are equal and the type is neither a
      /// one-dimensional array of double or single analog waveforms nor such a waveform itself.
      /// Example: a rank-1 array of double analog waveforms with matching identifiers returns false
      /// at the array check, while a rank-2 array passes both checks and returns true.
      /// </summary>
      private static bool ShouldCreateSameControl(ValriTor sourceType, string dataAccessorPanelPaletteIdentifier, string panelPaletteIdentifier)
      {
         // Create a control of the same panel palette identifier.
         if (dataAccessorPanelPaletteIdentifier != panelPaletteIdentifier)
         {
            return false;
         }

         // XControl shouldn't be created for arrays of analog waveforms - CAR 1234460
         if (sourceType.IsArray() && sourceType.GetRank() == 1)
         {
            var elementType = sourceType.GetElementTypeUsingEphemeral();
            if (elementType.IsDoubleAnalogWaveform() || elementType.IsSingleAnalogWaveform())
            {
               return false;
            }
         }

         // XControls should not be used to create analog waveforms in compiled code on RT/FPGA - CAR 1235554
         if (sourceType.IsDoubleAnalogWaveform() || sourceType.IsSingleAnalogWaveform())
         {
            return false;
         }

         return true;
      }

      /// <inheritdoc/>
      public async System.Threading.Tasks.Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
      {
         // Literals are tied to a WireableTerminal rather than the plain Terminal used for
         // controls.
         var terminalQueryResult = context.QueryService<WireableTerminal>();
         var terminal = terminalQueryResult.FirstOrDefault();

         if (terminal == null)
         {
            throw new InvalidOperationException("Must provide terminal reference to create literal from a method call.");
         }

#pragma warning disable S3267 // Loops should be simplified with "LINQ" expressions
         string terminalDescription;
         object terminalCurrentValue;
         using (terminal.AcquireModelReadLock())
         {
            if (!terminal.Rooted)
            {
               return null;
            }

            terminalDescription = terminal.Description;
            // The terminal's current value is kept as the fallback when the context supplies no
            // value.
            terminalCurrentValue = terminal.CurrentValue;
         }

         try
         {
            using (await AssociatedEnvoy.LoadAsync())
            {
               object itemBindingControlElement;
               using (FunctionDefinition.AcquireModelReadLock())
               {
                  // We need to find the parameter associated with this terminal.
                  var dataAccessor = FindDataAccessorForTerminal(terminalDescription);
                  if (dataAccessor == null)
                  {
                     return null;
                  }

                  itemBindingControlElement = dataAccessor.ItemBindingControlElement;
               }

               // A non-null context.Value always takes precedence over the terminal's value copied
               // earlier.
               return await LiteralHelpers.CreateConstantFromTerminalWithoutICreateLiteralAsync(terminal,
                  context.Value ?? terminalCurrentValue, itemBindingControlElement);
            }
         }
         catch (EnvoyLoadException)
         {
            // API has specified to return a null SourceModelElement rather than throw if unable to get the source model.
         }
#pragma warning restore S3267 // Loops should be simplified with "LINQ" expressions

         // Reached only after an EnvoyLoadException.
         return null;
      }

      /// <inheritdoc/>
      public override bool TryGetDefaultValue(string parameterName, out object defaultValue)
      {
         defaultValue = null;
         // Matches on the side-index identifier rather than the name, and reports success even
         // when the cached default value is null.
         DataItemCacheInfo dataItem = FunctionSignatureCache.CachedParameters.OfType<DataItemCacheInfo>().
            FirstOrDefault(d => d.SideIndex.SideIndexIdentifier == parameterName);
         if (dataItem != null)
         {
            defaultValue = dataItem.DefaultValue;
            return true;
         }
         return false;
      }

      /// <inheritdoc/>
      public override bool TryGetDefaultValueText(string parameterName, out string defaultValueText)
      {
         defaultValueText = null;
         var dataItem = FunctionSignatureCache.CachedParameters.OfType<DataItemCacheInfo>().
            FirstOrDefault(d => d.SideIndex.SideIndexIdentifier == parameterName);
         if (dataItem != null)
         {
            defaultValueText = dataItem.DefaultDisplayValue;
         }
         // Unlike TryGetDefaultValue, success here requires a non-null display text, so a matching
         // item without text returns false.
         return defaultValueText != null;
      }

      /// <inheritdoc/>
      public override bool TryGetCurrentValue(string parameterName, out object currentValue)
      {
         currentValue = null;
         if (AssociatedEnvoy?.ReferenceDefinition == null)
         {
            return false;
         }
         // Reads the live definition rather than the cache and compares plain Name without
         // localization.
         var dataItem = FunctionDefinition.DataItems.FirstOrDefault(d => d.Name == parameterName);
         if (dataItem != null)
         {
            currentValue = dataItem.CurrentValue;
            return true;
         }
         return false;
      }

      #region Interface Implementation for IParameterUnitAnnotationProvider
      /// <summary>
      /// Gets the corresponding unit annotation.
      /// </summary>
      /// <param name="parameterName">Target parameter name.</param>
      /// <param name="unitAnnotation">UnitAnnotation string corresponding to the parameter.</param>
      /// <returns>True if able to configure otherwise false.</returns>
      public bool TryGetUnitAnnotation(string parameterName, out string unitAnnotation)
      {
         unitAnnotation = null;
         // Matches on Name, unlike the default-value lookups, and returns true even when the
         // annotation is null.
         var dataItem = FunctionSignatureCache.CachedParameters.OfType<DataItemCacheInfo>().FirstOrDefault(d => d.Name == parameterName);
         if (dataItem != null)
         {
            unitAnnotation = dataItem.UnitAnnotation;
            return true;
         }

         return false;
      }

      #endregion
   }
}
