using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Contains a URI for a library-backed FunctionDefinition, plus definitions for all the data items
	/// on the terminal. It also is used to show function information in some tools, such as the 
	/// Context help and MASH tool.
	/// </summary>
	public abstract class FunctionDefinitionSignatureCacheService : MocCommonFunctionSignatureCacheService, ICreateControls, ICreateLiteral, IParameterUnitAnnotationProvider
	{
		/// <summary>
		/// Gets the <see cref="NationalInstruments.MocCommon.SourceModel.FunctionDefinition"/>.
		/// </summary>
		/// <value>The <see cref="NationalInstruments.MocCommon.SourceModel.FunctionDefinition"/>.</value>
		public FunctionDefinition FunctionDefinition
		{
			get
			{
				// Null when the target model is not a FunctionDefinition or is not loaded; callers
				// that dereference this need the envoy loaded first.
				return TargetModel as FunctionDefinition;
			}
		}

		#region BasicCacheService overrides

		/// <inheritdoc/>
		protected override BasicModelCache CreateBasicModelCache()
		{
			// The cache is built against the host's element create info, so created elements
			// belong to the same host as this service.
			return FunctionDefinitionSignatureCache.FunctionDefinitionSignatureCacheFactory(new ElementCreateInfo(Host));
		}

		/// <inheritdoc/>
		protected override BasicModelCache GetCacheFromUserSettings()
		{
			// Only the first cache stored in user settings is used; null when none exists.
			return DefinitionCacheUserSetting.GetDefinitionCaches<FunctionDefinitionSignatureCache>(AssociatedEnvoy).FirstOrDefault();
		}
		#endregion

		/// <inheritdoc/>
		public override string ToString()
		{
			return "FunctionDefinitionSignatureCacheService = " + Name;
		}

		#region ICreateControls Interface

		/// <summary>
		/// Asynchronously creates the controls (and wire) associated with a function signature.
		/// </summary>
		/// <param name="context">The context for creating the control.</param>
		/// <returns>The created wire along with the control and label.</returns>
		public async Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
		{
			// The context must carry a terminal; without one there is no description to match
			// against a data item.
			var terminals = context.QueryService<Terminal>();
			var terminal = terminals.FirstOrDefault();
			if (terminal == null)
			{
				throw new System.InvalidOperationException("Must provide terminal reference to create control from a method call.");
			}
			string terminalDescription;
			string terminalPanelPaletteIdentifier;
			// Description and palette identifier are copied under the terminal's lock so the later
			// work can run after the lock is released and across awaits.
			using (terminal.AcquireModelReadLock())
			{
				if (!terminal.Rooted)
				{
					// An unrooted terminal is no longer part of a diagram, so nothing is created
					// and an empty result is returned rather than an error.
					return Enumerable.Empty<MergeScriptBuildResult>();
				}
				terminalDescription = terminal.Description;
				terminalPanelPaletteIdentifier = terminal.GetPanelPaletteIdentifier();
			}
			try
			{
				// Loading the envoy keeps the function definition in memory; the returned handle
				// is disposed once the control has been built.
				var wildcardData = await AssociatedEnvoy.LoadAsync().ConfigureAwait(false);
				using (wildcardData)
				{
					// The definition's data items are read under its lock so they cannot change
					// while the matching accessor is chosen.
					using (FunctionDefinition.AcquireModelReadLock())
					{
						var dataAccessor = FindDataAccessorForTerminal(terminalDescription);
						if (dataAccessor == null)
						{
							return Enumerable.Empty<MergeScriptBuildResult>();
						}
						var dataAccessorPanelPaletteIdentifier = dataAccessor.GetPanelPaletteIdentifier();
						var parameterContext = new CreateControlContext(Host, terminalPanelPaletteIdentifier, 
							dataAccessor.ParentScope, context.Type, context.Directionality);
						// When both sides share a palette identifier the accessor builds its own
						// control with the terminal attached; otherwise a generic builder creates
						// a control from the type alone.
						if (ShouldCreateSameControl(context.Type, dataAccessorPanelPaletteIdentifier, terminalPanelPaletteIdentifier))
						{
							parameterContext.SetService(terminal);
							return await dataAccessor.CreateControlAsync(parameterContext).ConfigureAwait(false);
						}
						return await ControlBuilder.GetControlBuilder(this.Host).CreateControlAsync(parameterContext).ConfigureAwait(false);
					}
				}
			}
			#region Exception Handling
			catch (EnvoyLoadException)
			{
				// A definition that fails to load yields no controls instead of failing the whole
				// operation.
				return Enumerable.Empty<MergeScriptBuildResult>();
			}
			#endregion
		}

		private string GetLocalizedDataItemName(LocalizedStringsDictionary dictionary, DataItem dataItem)
		{
			var key = dataItem.GetLocalizedAttributeResourceKey(DataItem.NamePropertySymbol);
			return dictionary.GetLocalizedString(key, dataItem.Name);
		}

		private DataAccessor FindDataAccessorForTerminal(string terminalDescription)
		{
			var localizedStringsDictionary = this.QualifiedTarget.GetLocalizedStringsDictionary();
			
			foreach (var dataItem in FunctionDefinition.DataItems)
			{
				// Terminals are matched by localized name, so a terminal description in another
				// language will not match and no control is created.
				if (GetLocalizedDataItemName(localizedStringsDictionary, dataItem) == terminalDescription)
				{
					// Only the first accessor of a matching data item is used; a match with no
					// accessors is skipped and the search continues.
					var dataAccessor = dataItem.DataAccessors.FirstOrDefault();
					if (dataAccessor != null)
					{
						return dataAccessor;
					}
				}
			}
			return null;
		}

		private static bool ShouldCreateSameControl(ValriTor sourceType, string dataAccessorPanelPaletteIdentifier, string panelPaletteIdentifier)
		{
			// Check if these will represent the same control so we don't have to go through merge script
			if (dataAccessorPanelPaletteIdentifier != panelPaletteIdentifier)
			{
				return false;
			}
			
			// One-dimensional arrays of analog waveforms are excluded as well as single waveforms,
			// so both take the generic builder path.
			if (sourceType.IsArray() && sourceType.GetRank() == 1)
			{
				var elementType = PFTypes.GetElementTypeUsingEphemeral(sourceType);
				if (elementType.IsDoubleAnalogWaveform() || elementType.IsSingleAnalogWaveform())
				{
					return false;
				}
			}
			
			if (sourceType.IsDoubleAnalogWaveform() || sourceType.IsSingleAnalogWaveform())
			{
				return false;
			}

			return true;
		}

		#endregion

		#region ICreateLiteral Interface

		/// <summary>
		/// Gets a value indicating whether values are taken from the UI model.
		/// </summary>
		public bool UseValuesFromUIModel
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Asynchronously creates a literal for the function parameter, if one exists.
		/// </summary>
		/// <param name="context">The context for creating the control.</param>
		/// <returns>The created literal; <c>null</c> if no literal can be created for this parameter.</returns>
		public async Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
		{
			// Literals need a wireable terminal, unlike controls, which accept any terminal.
			var terminals = context.QueryService<WireableTerminal>();
			var terminal = terminals.FirstOrDefault();
			if (terminal == null)
			{
				throw new System.InvalidOperationException("Must provide terminal reference to create literal from a method call.");
			}
			string terminalDescription;
			object currentValue;
			using (terminal.AcquireModelReadLock())
			{
				if (!terminal.Rooted)
				{
					return null;
				}
				terminalDescription = terminal.Description;
				// The terminal's current value is captured as the fallback when the context
				// supplies no value.
				currentValue = terminal.CurrentValue;
			}
			try
			{
				var wildcardData = await AssociatedEnvoy.LoadAsync().ConfigureAwait(false);
				using (wildcardData)
				{
					using (FunctionDefinition.AcquireModelReadLock())
					{
						var dataAccessor = FindDataAccessorForTerminal(terminalDescription);
						if (dataAccessor == null)
						{
							return null;
						}
                        var itemBindingControlElement = dataAccessor.ItemBindingControlElement;
						// A value given in the context takes precedence over the terminal's
						// current value.
						return await LiteralHelpers.CreateConstantFromTerminalAsync(terminal, context.Value ?? currentValue, itemBindingControlElement, false, false).ConfigureAwait(false);
					}
				}
			}
			#region Exception Handling
			catch (EnvoyLoadException)
			{
				return null;
			}
			#endregion
		}
		#endregion

		#region IFunctionSignatureCacheUpdate Overrides

		/// <inheritdoc/>
		public override bool TryGetDefaultValue(string parameterName, out object defaultValue)
		{
			defaultValue = null;
			// Default values are looked up by side index identifier, not by name as in the unit
			// annotation lookup.
			var dataItem = FunctionSignatureCache.CachedParameters.OfType<DataItemCacheInfo>().FirstOrDefault(d => d.SideIndex.SideIndexIdentifier == parameterName);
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
			var dataItem = FunctionSignatureCache.CachedParameters.OfType<DataItemCacheInfo>().FirstOrDefault(d => d.SideIndex.SideIndexIdentifier == parameterName);
			if (dataItem != null)
			{
				defaultValueText = dataItem.DefaultDisplayValue;
			}
			// Success means a display text exists; a matching parameter whose display text is null
			// still returns false.
			return defaultValueText != null;
		}

		/// <inheritdoc/>
		public override bool TryGetCurrentValue(string parameterName, out object currentValue)
		{
			currentValue = null;
			// Checks the raw target model, so a target that is not a FunctionDefinition would
			// still reach the next line.
			if (TargetModel == null)
			{
				return false;
			}
			// Current values come from the live definition and are matched by data item name, not
			// from the cache.
			var dataItem = FunctionDefinition.DataItems.FirstOrDefault(d => d.Name == parameterName);
			if (dataItem != null)
			{
				currentValue = dataItem.CurrentValue;
				return true;
			}
			return false;
		}

		#endregion

		#region IParameterUnitAnnotationProvider Implementation

		/// <summary>
		/// Tries to get the unit annotation for the specified parameter from the cache.
		/// </summary>
		/// <param name="parameterName">Name of the parameter whose unit annotation is to be fetched.</param>
		/// <param name="unitAnnotation">Unit annotation to be fetched.</param>
		/// <returns>Returns whether the unit annotation related information could be fetched for the specified parameter.</returns>
		public bool TryGetUnitAnnotation(string parameterName, out string unitAnnotation)
		{
			unitAnnotation = null;
			// Matched by parameter name; returns true even when the found annotation is null.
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
