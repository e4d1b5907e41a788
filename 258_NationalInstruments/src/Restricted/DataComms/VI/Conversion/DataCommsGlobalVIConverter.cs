using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using DocumentModelUtilities = NationalInstruments.SystemDiagram.SourceModel.DocumentModelUtilities;
using SharedResourceCollection = NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection;
using Symbols = NationalInstruments.SystemModel.Symbols;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    /// <summary>
    /// This converter converts the Front Panel controls/indicators of a GVI into tags of
    /// an SRC
    /// </summary>
    internal class DataCommsGlobalVIConverter :
        DefinitionGeneratingConverter,
        ISignatureDefinitionConverter
    {
        /// <summary>
        /// Must not be null; the constructor throws otherwise, so later members read it without
        /// checks.
        /// </summary>
        private readonly GlobalVirtualInstrument _global;

        // we need a shared list of unique tag names so the global VIs modified by this converter do not collide with 
        // the names of tags in the other global VIs.
        private HashSet<string> _uniqueControlNamesList; //is set to be an empty HashSet in factory
        /// <summary>
        /// Holds only controls that became tags. It is keyed by the bare front panel name, not path
        /// plus name.
        /// </summary>
        private Dictionary<string, string> _oldNameToNewTagName;
        private readonly Dictionary<FrontPanelController, GlobalControllerTypeConverter> _controllerTypeConverters;

        public DataCommsGlobalVIConverter(
            ICompositionHost host,
            ConversionEntry conversionEntry,
            GlobalVirtualInstrument globalVI,
            Dictionary<FrontPanelController, GlobalControllerTypeConverter> controllerTypeConverters,
            HashSet<string> uniqueControlNamesList) :
            base(host, conversionEntry)
        {
            _global = globalVI;
            _controllerTypeConverters = controllerTypeConverters;
            _uniqueControlNamesList = uniqueControlNamesList;
            _oldNameToNewTagName = new Dictionary<string, string>();
            if (_global == null)
            {
                throw new InvalidOperationException("File must be a global VI in order to be converted successfully.");
            }
        }

        /// <summary>
        /// Falls back to the name passed in when no tag was made for it, for example a skipped
        /// duplicate, an unsupported type or a control not yet converted.
        /// </summary>
        public string GetTagName(string frontPanellerControlName)
        {
            _oldNameToNewTagName.TryGetValue(frontPanellerControlName, out var newName);
            return newName ?? frontPanellerControlName;
        }

        public override BindingKeyword NextGenModelDefinitionType
        {
            // Tells the base converter which kind of definition to generate, here a shared
            // resource collection.
            get { return (BindingKeyword)"SharedResourceCollection"; }
        }

        public Task ConvertSignatureDefinitionBeforeLinkerUpdates()
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Work is deferred until after linker updates, so typedef custom controls registered by
        /// the factory can be resolved by then.
        /// </summary>
        public async Task ConvertSignatureDefinitionAfterLinkerUpdates()
        {
            //do not need typedef dependencies for global converters
            await ConvertGlobalAsync();
        }

        /// <summary>
        /// This stub overrides DefinitionGeneratingConverter because we want to do our global conversion initialization
        /// in ConvertSignatureDefinitionAfterLinkerUpdates().
        /// </summary>
        protected override Task ConvertInternalAsync()
        {
            return AsyncHelpers.CompletedTask;
        }

        protected async Task ConvertGlobalAsync()
        {
            if (_global.FrontPanel == null)
            {
                ConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.FrontPanelRequired());
            }

            // By the time we get here, the source model has an SRC.
            var definition = GetDefinition<SharedResourceCollection>();

            // One context is shared by every control on this front panel.
            var controlContext = new ValueConversionContext(this, _global);
            await BasicObjectHeapTraverser.TraverseAsync(_global.FrontPanel,
                obj => ConvertFrontPanelControlToTagAsync(controlContext, obj, definition));
        }

        private async Task ConvertFrontPanelControlToTagAsync(ValueConversionContext context, BasicObject basicObject, SharedResourceCollection definition)
        {
            // interested only in front panel controllers
            var frontPanelController = basicObject as FrontPanelController;
            if (frontPanelController == null)
            {
                return;
            }

            // Begin and End bracket the messages logged for this control so they are attributed to
            // it.
            context.ErrorLog.BeginObjectConversion(basicObject);
            await ConvertFrontPanelControlToTagAsync(context, frontPanelController, definition);
            context.ErrorLog.EndObjectConversion(basicObject);
        }

        private async Task ConvertFrontPanelControlToTagAsync(ValueConversionContext context, FrontPanelController frontPanelController,
            SharedResourceCollection definition)
        {
            var facade = DocumentModelUtilities.FindSystemModelFacade(definition);
            var controlName = frontPanelController.VI.Path + frontPanelController.Name;
            // Remove succeeds only once per path and name. A second control with the same key is
            // reported and skipped. This check must come before the type converter lookup, because
            // the factory never registered a converter for that duplicate.
            if (!_uniqueControlNamesList.Remove(controlName))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.GlobalVIDuplicateControlsNotSupported(frontPanelController.Name));
                return;
            }

            // The indexer needs the entry the factory created for this controller in
            // CreateDependencies.
            ValriTor dataType = await _controllerTypeConverters[frontPanelController].ConvertTypeAsync(ConversionEntry, context);
            if (!DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedTagPrimitiveType, dataType))
            {
                // error about unsupported types...
                context.ErrorLog.LogMessage(ConversionMessageFactory.GlobalVIControlTypeNotSupported(frontPanelController.Name));
                return;
            }

            // ResourceNI conversion shouldn't move default data. It should just convert any existing data into a format that works.
            object convertedDefaultData = await context.SanitizeDefaultValueAsync(frontPanelController, dataType);

            // If we are unable to convert a value to the valritor, we fall back to the dataType's default value.
            if (!DataServices.IsValueForValriTor(convertedDefaultData, dataType))
            {
                // If the sanitized value does not fit the converted type, the type's own default
                // is used, with arrays allocated.
                convertedDefaultData = dataType.CreateDefaultValue();
            }

            // Simple types use the initial value default.
            // If the data is too deep to be a valid initial value, use the initial value default as well.
            var useInitialValueDefault = DataCommsResourceCommands.IsSimplePrimitiveType(dataType) || !DfirBuilderHelper.IsValidInitialValue(dataType, convertedDefaultData);

            // tag will sometimes be renamed (with a suffix) in InstantiateTag for uniqueness reasons.
            var name = ReplaceInvalidCharacters(frontPanelController.Name);
            // Sanitizing swaps characters one for one, so only this truncation changes the length
            // before any uniqueness suffix is added.
            name = RenameIfControlNameIsTooLong(name);

            // Instantiate the tag.
            IProcess tag;
            // Creating and naming the tag share one transaction. Each symbol below is then set in
            // a transaction of its own.
            using (var transaction = facade.TransactionManager.BeginTransaction("Instantiate tag in grsc file.", TransactionPurpose.ApplicationModelUpdate))
            {
                tag = facade.Instantiate(TagOwnerCatalogItem.Name);
                new AliasNameSetter(tag).RenameWithoutRefactor(name);
                transaction.Commit();
            }

            SetSymbolOnTag(tag, facade, Symbols.DataType, dataType, "Update tag data type.");
            SetSymbolOnTag(tag, facade, SharedResourceSymbols.UseInitialValueDefault, useInitialValueDefault, "Update initial value default.");
            SetSymbolOnTag(tag, facade, Symbols.InitialValue, convertedDefaultData, "Update tag initial value.");

            // The alias can differ from the original name through character replacement,
            // truncation or a uniqueness suffix, and any of these is reported.
            if (frontPanelController.Name != tag.AliasName)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.GlobalVIControlRenamed(frontPanelController.Name, tag.AliasName));
            }
            // A later control with the same bare name overwrites this entry.
            _oldNameToNewTagName[frontPanelController.Name] = tag.AliasName;
        }

        private static void SetSymbolOnTag<T>(IProcess tag, IFacade facade, DynamicPropertySymbol<T> symbol, T value,
            string transactionDescription)
        {
            using (var transaction = facade.TransactionManager.BeginTransaction(transactionDescription, TransactionPurpose.ApplicationModelUpdate))
            {
                facade.SetValue(tag, symbol, value);
                transaction.Commit();
            }
        }

        internal static string ReplaceInvalidCharacters(string name)
        {
            // The result is the invalid file name characters plus the listed ones, with duplicates
            // removed by Union. For example, "Temp/Max" becomes "Temp_Max".
            var badChars = LongPath
                .GetInvalidFileNameChars()
                .Union("/&'\"<>|\\:");

            foreach (var c in badChars)
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        internal static string RenameIfControlNameIsTooLong(string name)
        {
            // A name longer than the limit is cut to 20 characters below the limit. A name exactly
            // at the limit is kept as is.
            if (name.Length > DataCommsConstants.StaticTagResourceMaxNameLength)
            {
                // leave room for appending a unique suffix.
                return name.Substring(0, DataCommsConstants.StaticTagResourceMaxNameLength - 20);
            }
            return name;
        }
    }
}
