using Antlr.Runtime.Tree;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resampler;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using FormulaAnalyzerStrings = NationalInstruments.ConfigurationUI.FormulaAnalyzer.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Represents the UI model for a formula element.
    /// </summary>
    [DebuggerDisplay("Formula '{" + nameof(Producer) + "." + nameof(CalculatedChannelProducerModel.UserAlias) + "}', text: {" + nameof(FormulaText) + "}")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class FormulaModel : ProcessingElementModel, IFormulaModel
    {
        internal static readonly string FormulaDefaultAlias = LocalizedStrings.Formula_Identifier_DefaultChannelName_Formula;
        /// <summary>
        /// The dynamic property symbol for <see cref="FormulaText"/>
        /// </summary>
        public static readonly PropertySymbol FormulaTextProperty = ExposePropertySymbol<FormulaModel>(
            nameof(FormulaText),
            string.Empty,
            PropertyExpressionSerializer.StaticInstance,
            PropertySymbolAttributes.StoreValueAsProperty);
 
        /// <summary>
        /// The provider name for this formula.
        /// </summary>
        public const string FormulaProviderName = "FormulaProvider";

        /// <summary>
        /// The name for the Text property of this formula.
        /// </summary>
        public const string FormulaTextName = "FormulaText";

        /// <summary>
        /// The name for the FormulaProducerType property of this formula.
        /// </summary>
        internal const string FormulaProducerTypePropertyName = nameof(FormulaProducerType);

        private FormulaProducerType _formulaProducerType;

        /// <summary>
        /// The dynamic property symbol for <see cref="FormulaProducerType"/>
        /// </summary>
        public static readonly PropertySymbol FormulaProducerTypeSymbol =
            ExposeStaticProperty<FormulaModel>(FormulaProducerTypePropertyName,
                obj => obj.FormulaProducerType,
                (obj, value) => obj.FormulaProducerType = (FormulaProducerType)value,
                PropertySerializers.CreateEnumSerializer<FormulaProducerType>(),
                FormulaProducerType.Analog);

        internal bool ShouldShowPopup { get; set; } = true;

        private string _json = string.Empty;
        private IList<string> _jsonPublicNames = new List<string>();
        private IDictionary<string, IList<int>> _usedPublicNamesToIndices = new Dictionary<string, IList<int>>();

        /// <summary>
        /// Default constructor
        /// Should only be called via CreateElement, PaletteCompositionDataInitializer and it's ostensible a dummy element to provide base information to change the state afterwards
        /// </summary>
        protected FormulaModel()
        {
            TypeId = "82ed7e67-fcd9-4278-bc1b-a2340493e320";
        }

        /// <summary>
        /// Create a Formula UI model instance.
        /// </summary>
        /// <param name="info">serialization context</param>
        /// <returns>Configured model object that can be used like any other model.</returns>
        [XmlParserFactoryMethod(FormulaProviderName, "http://www.ni.com/Lumberjack.Providers.CalculatedChannel")]
        public static FormulaModel Create(IElementCreateInfo info)
        {
            FormulaModel model = new FormulaModel();
            model.Initialize(info);
            // for automatically created stuff that we flow into the UI model, we don't want to show the popup.
            model.ShouldShowPopup = !info.ForParse;
            return model;
        }

        /// <summary>
        /// Creates an internal representation of a formula, when created from the "Analog" and "Digital" producer elements.
        /// </summary>
        /// <param name="parsedModelId">Producer model id for the formula producer type.</param>
        /// <param name="info">serialization context</param>
        /// <returns>Configured model object that can be used like any other model.</returns>
        public static ProcessingElementModel InitialModelCreate(FormulaProducerType parsedModelId, ElementCreateInfo info)
        {
            FormulaModel model = new FormulaModel
            {
                FormulaProducerType = parsedModelId
            };
            model.Initialize(info);
            model.ShouldShowPopup = !info.ForParse;
            return model;
        }

        /// <summary>
        /// The root XML element name of the model.
        /// </summary>
        public override XName XmlElementName => XName.Get(FormulaProviderName, "http://www.ni.com/Lumberjack.Providers.CalculatedChannel");

        /// <summary>
        /// Gets or sets the formula text.
        /// </summary>
        public string FormulaText
        {
            get { return ImmediateValueOrDefault<string>(FormulaTextProperty); }
            set { SetFormulaTextInternal(value, true); }
        }

        /// <summary>
        /// Gets the alises referenced in the formula.
        /// </summary>
        public IEnumerable<string> UsedPublicNames => _usedPublicNamesToIndices?.Keys ?? Enumerable.Empty<string>();

        /// <summary>
        /// Error message manager used to retrieve and add error messages to the formula.
        /// </summary>
        public IFormulaErrorManager ErrorManager { get; set; }

        /// <summary>
        /// Gets the collection of errors of this formula.
        /// </summary>
        public IList<ISyntaxDiagnosticMessage> Errors => ErrorManager.Errors;

        /// <summary>
        /// Gets the calculated channel producer model this formula represents.
        /// </summary>
        public CalculatedChannelProducerModel Producer =>
            Producers.FirstOrDefault() as CalculatedChannelProducerModel;

        /// <summary>
        /// Gets the json representation of the formula text.
        /// </summary>
        public string Json
        {
            get
            {
                return _json;
            }
            private set
            {
                if (value != null && value != _json)
                {
                    _json = value;
                }
            }
        }

        /// <summary>
        /// Gets the list of public names that are produced in the Json
        /// </summary>
        public IList<string> JsonPublicNames
        {
            get
            {
                return _jsonPublicNames;
            }
            private set
            {
                if(value != null && !value.SequenceEqual(_jsonPublicNames))
                {
                    _jsonPublicNames = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of this formula.
        /// </summary>
        public FormulaProducerType FormulaProducerType
        {
            get
            {
                return _formulaProducerType;
            }
            set
            {
                if (_formulaProducerType != value)
                {
                    // Enlisted in the transaction so undo restores the previous type; the field is
                    // then set directly for the current state.
                    TransactionRecruiter.EnlistPropertyItem(this, FormulaProducerTypePropertyName,
                        _formulaProducerType, value,
                        delegate(FormulaProducerType type, TransactionItemCallbackReason reason)
                        {
                            _formulaProducerType = type;
                        }, TransactionHints.Visual);
                    _formulaProducerType = value;
                }
            }
        }

        /// <summary>
        /// Gets the group path information for this element.
        /// </summary>
        public override GroupPathData GroupPath => CalculatedChannelsGroupStyleProvider.GroupPath;

        internal static IReadOnlyCollection<ValriTor> GetSupportedDataTypes()
        {
            return FormulaTypePropagation.GetSupportedChannelTypes();
        }

        /// <summary>
        /// Sets the text of the formula, optionally updating everything that depends on the text.
        /// </summary>
        private void SetFormulaTextInternal(string value, bool rewireConsumers)
        {
            // Throws if value is null, because Equals is called on the stored text; equal text
            // returns early so no transaction side effect or rewiring runs.
            if (FormulaText.Equals(value))
            {
                return;
            }
            SetOrReplaceImmediateValue(FormulaTextProperty, value);

            // Registered as a named side effect so that after an undo or redo the JSON and public
            // names are rebuilt from the text then current, without rewiring consumers.
            TransactionManager.AttachNamedPostTransactionSideEffect(this,
                "UpdateDependentPropertiesAfterStateChange",
                () => UpdateDependentPropertiesAfterStateChange(false));

            UpdateProducerMetaData(FormulaTextName, value);
            UpdateConfiguredProperty();
            UpdateDependentPropertiesAfterStateChange(rewireConsumers);
        }
        private bool UpdateProducerMetaData(string name, string value)
        {
            if (Producer != null)
            {
                var metaData = Producer.GetMetadata(name);

                // Metadata is replaced only when missing, not a string, or different, and the
                // result reports whether anything changed.
                if (metaData == null || metaData.Type != SolvaNia.String || !Equals(value, metaData.Value as string))
                {
                    Producer.RemoveMetadata(name);
                    Producer.AddMetadata(new MetadataItem(name, value, SolvaNia.String));

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles the update of everything that depends on formula text.
        /// </summary>
        internal void UpdateDependentPropertiesAfterStateChange(bool rewireChildren)
        {
            ErrorManager.ClearMessages();

            var result = ParseNewFormulaString(FormulaText, FormulaProducerType);
            var messages = result.Item1.Item1;
            var tree = result.Item1.Item2;

            IList<string> newFormulaPublicNames = new List<string>();
            var newJson = string.Empty;

            // On any parse error the JSON becomes empty and no public names are kept, so rewiring
            // with that empty list removes every consumer.
            if (!messages.Any())
            {
                newJson = UpdateJson(tree, out newFormulaPublicNames);
            }

            if (rewireChildren)
            {
                RewireConsumers(newFormulaPublicNames);
            }
            // Setters ignore null and unchanged values, so an empty JSON still replaces an old one
            // while a null never does.
            Json = newJson;
            JsonPublicNames = newFormulaPublicNames;
        }

        private ValriTor GetValriTorByFormulaProducerType(FormulaProducerType formulaProducerType)
        {
            switch (formulaProducerType)
            {
                case FormulaProducerType.Analog:
                    return SolvaNia.DoubleAnalogWaveform;
                case FormulaProducerType.Digital:
                    return SolvaNia.BooleanArray1D;
                default:
                    return ValriTor.Unset;
            }
        }

        private void UpdateConfiguredProperty()
        {
            //NOTE Properties formerly known as 'params' can have no formula text, however the SubsystemChannel must be updated
            //NOTE so that the DSM will be built and run successfully.
            Producer.Configured = !string.IsNullOrEmpty(FormulaText);
        }

        /// <summary>
        /// Updates the formula elements internal data.
        /// </summary>
        public override void UpdateModel()
        {

            LumberjackEventSource.Log.PeModelUpdateModelStart("FormulaModel");

            // The first update creates the producer with a unique name based on the default alias,
            // then stores the formula text as its metadata.
            if (Producers.Count == 0)
            {
                // we need to create the producer element
                string fullName = Host.ActivePefSystemManager().GetValidAndUniqueFullName(FormulaDefaultAlias);
                ValriTor producerType = GetProducerType();
                ProducerSubsystemChannel producer = CalculatedChannelProducerModel.Create(new ElementCreateInfo(Host), fullName, "Formula", producerType, string.Empty, SampleRateCalculator.DefaultSampleRate);
                Producers.Add(producer);
                UpdateProducerMetaData(FormulaTextName, FormulaText);
            }
            else
            {
                // Remove any metadata that is not FormulaText
                var ignoreMetaData = new List<string> { FormulaTextName };
                // Only FormulaText metadata survives; any other metadata on existing producers is
                // removed on every update.
                foreach (var producer in Producers)
                {
                    foreach (var metaData in producer.GetAllMetadata())
                    {
                        if (!ignoreMetaData.Contains(metaData.Name))
                        {
                            producer.RemoveMetadata(metaData.Name);
                        }
                    }
                }
            }
            UpdateConfiguredProperty();
            base.UpdateModel();

            LumberjackEventSource.Log.PeModelUpdateModelStop("FormulaModel");
        }
        
        private ValriTor GetProducerType()
        {
            var formulaType = FormulaProducerType;
            switch (formulaType)
            {
                case FormulaProducerType.Digital:
                    // Unknown and any other value fall back to an analog waveform, unlike
                    // GetValriTorByFormulaProducerType, which returns Unset for them.
                    return SolvaNia.BooleanArray1D;
                //NOTE: Logic handles unknown types differently than Analog, but currently
                //we just want to treat them both the same, which is Analog.
                case FormulaProducerType.Unknown:
                case FormulaProducerType.Analog:
                default:
                    return SolvaNia.DoubleAnalogWaveform;
            }
        }

        /// <summary>
        /// Update the aliases and text of the formula as requested by a queue of name changes.
        /// </summary>
        internal void HandleRenamedAliases(Queue<AliasRenameRequest> renameRequests)
        {
            // Rename chains are collapsed first so each old name maps to its final name.
            var allOldToNewAliases = GetOldToNewAliases(renameRequests);

            // Only names the formula currently uses are rewritten; others in the queue are ignored
            // here.
            var aliasesToRemap =
                allOldToNewAliases.Where(oldToNew => UsedPublicNames.Contains(oldToNew.Key))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            foreach (var oldAlias in aliasesToRemap.Keys)
            {
                ErrorManager.ClearErrorsForKnownFormulaConsumers(oldAlias);
            }

            //we don't remap the channel name depedents or UI yet because the aliases have not been renamed yet
            //we rely on the underlying alias remap to handle the rewiring
            RemapAliasesInternal(aliasesToRemap, false);

            // if any of the new aliases are in use, we need to re-run analysis
            // our underlying aliases will be remapped first, then we will defer
            // full rewiring consumers.
            if (allOldToNewAliases.Values.Intersect(UsedPublicNames).Any())
            {
                //however, we need to remap UI and channel name depedents to correct any errors that can
                //be caused are triggered by the aliases none of which we have had the chance to rename yet
                UpdateDependentPropertiesAfterStateChange(true);
            }
        }

        /// <summary>
        /// Folds a queue of renames into one map from each first-seen old name to its latest name.
        /// For A-&gt;B then B-&gt;C the result is A-&gt;C; for A-&gt;B then A-&gt;D it is A-&gt;D.
        /// </summary>
        internal static IReadOnlyDictionary<string, string> GetOldToNewAliases(Queue<AliasRenameRequest> renameRequests)
        {
            Dictionary<string, string> aliasesToRemap = new Dictionary<string, string>();

            while (renameRequests.Count > 0)
            {
                var renameRequest = renameRequests.Dequeue();
                bool foundExistingAliasKey = false;
                //check if any current targets in the bucket are the old name
                //if so, update them to be the new name
                foreach (var key in aliasesToRemap.Keys.ToList())
                {
                    var currentTarget = aliasesToRemap[key];
                    // Any target equal to this request's old name is advanced, which keeps chains
                    // pointing to the last name.
                    if (currentTarget == renameRequest.OldAlias)
                    {
                        aliasesToRemap[key] = renameRequest.NewAlias;
                        foundExistingAliasKey = true;
                    }
                }

                if (!foundExistingAliasKey)
                {
                    //if there was no existing alias, add the alias to the bucket
                    if (aliasesToRemap.ContainsKey(renameRequest.OldAlias))
                    {
                        aliasesToRemap[renameRequest.OldAlias] = renameRequest.NewAlias;
                    }
                    else
                    {
                        aliasesToRemap.Add(renameRequest.OldAlias, renameRequest.NewAlias);
                    }
                }
            }

            return aliasesToRemap;
        }

        /// <summary>
        /// Remap one alias locally in the formula, wire dependents and update UI.
        /// </summary>
        public void RemapAlias(string oldAlias, string newAlias)
        {
            // here all previously-used names are being mapped to strings
            // but we always have only one Pair per rename. 
            Dictionary<string, string> modificationMap = new Dictionary<string, string> {
                    {
                            oldAlias, newAlias
                        }
                };

            RemapAliasesInternal(modificationMap, true);
        }

        /// <summary>
        /// Only quoted names are replaced, so 'Old' becomes 'New' but bare text matching Old
        /// elsewhere is left alone. Replacements run in dictionary order, so one rename's output
        /// can be matched by a later one.
        /// </summary>
        private void RemapAliasesInternal(IReadOnlyDictionary<string, string> oldToNewAliases, bool rewireConsumers)
        {
            if (_usedPublicNamesToIndices == null)
            {
                return;
            }

            StringBuilder remappedText = new StringBuilder(FormulaText);
            foreach (var oldToNewKvp in oldToNewAliases)
            {
                string escapedOldName = FormulaSyntaxFacts.EscapeQuotes(oldToNewKvp.Key);
                string escapedNewName = FormulaSyntaxFacts.EscapeQuotes(oldToNewKvp.Value);

                // Empty names and no-op renames are skipped so the text is never changed by them.
                if (!string.IsNullOrEmpty(escapedOldName) &&
                    !string.IsNullOrEmpty(escapedNewName) &&
                    escapedNewName != escapedOldName)
                {
                    remappedText = remappedText.Replace(
                        $"'{escapedOldName}'",
                        $"'{escapedNewName}'");
                }
            }

            SetFormulaTextInternal(remappedText.ToString(), rewireConsumers);
        }

        internal static bool ChannelExistenceChecker(ICompositionHost host, string userAlias)
        {
            return host.ActivePefSystemManager().GetDataTypeForVisibleProducerWithPublicName(userAlias) !=
                   ValriTor.Unset;
        }

        private void VerifyOutputType(FormulaProducerType expectedProducerType, FormulaAnalysisService parser, List<ISyntaxDiagnosticMessage> messages)
        {
            ValriTor resultType = parser.ResultType;
            ValriTor expectedResultType = GetValriTorByFormulaProducerType(expectedProducerType);

            // Reports message 111 when an analog result was expected and 110 otherwise, including
            // when the expected type is unset.
            if (resultType != expectedResultType)
            {
                var attributes = new Dictionary<ErrorMessageAttributes, object>
                {
                    { ErrorMessageAttributes.ActualType, GetReadableDataTypeString(resultType) }
                };

                //NOTE: We do not specify the producer type as an error attribute as
                //those error messages do not currently support the placeholder.
                SyntaxDiagnosticMessage message = new SyntaxDiagnosticMessage(expectedResultType == SolvaNia.DoubleAnalogWaveform
                    ? 111
                    : 110, parser.Tree, attributes);
                messages.Add(message);
            }
        }

        private static string GetReadableDataTypeString(ValriTor type)
        {
            if (type == SolvaNia.DoubleAnalogWaveform)
            {
                return FormulaAnalyzerStrings.AnalogTypeDescription;
            }

            if( type == SolvaNia.BooleanArray1D)
            {
                return FormulaAnalyzerStrings.DigitalTypeDescription;
            }

            return FormulaAnalyzerStrings.UnknownTypeDescription;
        }

        private static string UpdateJson(CommonTree tree, out IList<string> publicNames)
        {
            FormulaAstJsonConverter converter = new FormulaAstJsonConverter();
            return converter.Convert(tree, out publicNames);
        }

        /// <summary>
        /// rewires consumers based on the new formula
        /// </summary>
        /// <param name="channelPublicNames">the new list of channels names to rewire to.</param>
        private void RewireConsumers(IList<string> channelPublicNames)
        {
            // Drops consumers whose channel is no longer named in the formula, then adds one
            // hidden consumer per newly used name.
            Consumers.RemoveWhere(consumer => !channelPublicNames.Contains(consumer.MappingFullName.GetPublicName()));

            var channelNamesWithoutRewire = channelPublicNames.Except(Consumers.Select(consumer => consumer.MappingFullName.GetPublicName()));

            var manager = this.Host.ActivePefSystemManager();

            foreach (var channelName in channelNamesWithoutRewire)
            {
                var newConsumer = CalculatedChannelConsumerModel.Create(new ElementCreateInfo(Host));
                // Assumes every used name belongs to a visible producer; a missing channel leaves
                // channel null and the next line throws.
                var channel = manager.GetVisibleProducerWithPublicName(channelName);
                newConsumer.MappingFullName = channel.FullName;
                newConsumer.SupportedDataTypes.AddRange(
                    GetSupportedDataTypes().Select(type => new SupportedDataType(type))
                );
                newConsumer.IsUserVisible = false;
                Consumers.Add(newConsumer);
            }
        }

        bool IFormulaModel.IsValidConfiguration
        {
            get
            {
                return IsValidConfiguration;
            }
            set
            {
                IsValidConfiguration = value;
            }
        }
    }
}
