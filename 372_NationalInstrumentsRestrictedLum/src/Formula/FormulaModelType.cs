/*
 * Exported through composition, this model type files formula calculation elements under a
 * "Calculations" group and "Formula" subgroup and creates their models, view models and
 * controllers. The ids that the user-creatable entries carry are enum names, which
 * CreateProcessingElementModel parses back into a FormulaProducerType before building the model.
 * Host is filled in by composition and passed to ElementCreateInfo, so models should only be
 * created after imports are satisfied. The two factory hooks register creation callbacks keyed on
 * FormulaModel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

using NationalInstruments.Lumberjack.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    using Resources = NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources.LocalizedStrings;

    #region Exports 

    // The container discovers this class only through the IProcessingElementModelType contract.
    [Export(typeof(IProcessingElementModelType))]

    #endregion
    public class FormulaModelType : IGroupedProcessingElementModelType, IControllerCreator
    {
        #region properties

        /// <summary>
        /// Shared by every instance, so each returns the same group object with id "Calculations"
        /// and a localized title.
        /// </summary>
        internal static readonly ProcessingElementModelTypeGroup CalculationModelTypeGroup =
           new ProcessingElementModelTypeGroup(
               "Calculations",
           Resources.AddCalculationGroupTitle);

        /// <summary>
        /// Subgroup returned by SubGroup, with id "Formula" and a localized title.
        /// </summary>
        internal static readonly ProcessingElementModelTypeGroup CalculationModelTypeSubGroupFormula =
         new ProcessingElementModelTypeGroup(
                 "Formula",
                 Resources.AddCalculationSubgroup_Formula);

        /// <summary>
        /// Used to identify the FormulaProvider.
        /// </summary>
        public const string FormulaChannelProviderId = "82ed7e67-fcd9-4278-bc1b-a2340493e320";

        /// <summary>
        /// Gets a dictionary of localized strings for the FormulaProducerType enum
        /// </summary>
        public static readonly IReadOnlyDictionary<FormulaProducerType, string> LocalizedNames = new ReadOnlyDictionary<FormulaProducerType, string>(
            new Dictionary<FormulaProducerType, string>
            {
                { FormulaProducerType.Formula, Resources.Formula_ModelType_AddFormulaString },
                { FormulaProducerType.FormulaWithDigitalOutput, Resources.Formula_ModelType_AddFormulaWithDigitalOutput },
                { FormulaProducerType.Unknown, Resources.Formula_ModelType_AddFormulaString }
            });

        public double Weight => 0;

        /// <summary>
        /// Every instance reports the same fixed provider id.
        /// </summary>
        public string TypeId => FormulaChannelProviderId;

        public ProcessingElementModelTypeGroup Group => CalculationModelTypeGroup;

        ///<inheritdoc />
        public ProcessingElementModelTypeGroup SubGroup => CalculationModelTypeSubGroupFormula;

        ///<inheritdoc />
        public IReadOnlyList<UserCreatableModel> UserCreatableModels =>
            new List<UserCreatableModel>
            {
                new UserCreatableModel(LocalizedNames[FormulaProducerType.Formula], FormulaProducerType.Formula.ToString()),
                new UserCreatableModel(LocalizedNames[FormulaProducerType.FormulaWithDigitalOutput], FormulaProducerType.FormulaWithDigitalOutput.ToString())
            };

        /// <summary>
        /// Stays null until composition satisfies the import.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #endregion

        /// <inheritdoc />
        public ProcessingElementModel CreateProcessingElementModel(string modelId)
        {
            FormulaProducerType formulaProducerType;

            // A null or unrecognized id fails the parse and falls back to Formula, while a known
            // name such as "FormulaWithDigitalOutput" or "Unknown" keeps its own value.
            if (!Enum.TryParse(modelId, out formulaProducerType))
            {
                formulaProducerType = FormulaProducerType.Formula; // default to this type
            }

            var elementCreateInfo = new ElementCreateInfo(Host);
            // Model construction is delegated to FormulaModel, which receives the parsed type and
            // the host wrapper.
            return FormulaModel.InitialModelCreate(formulaProducerType, elementCreateInfo);
        }

        public void AddProcessingElementViewModel(ProcessingElementViewModelFactory factory)
        {
            // The callback is registered for FormulaModel, so the cast matches the models it
            // receives.
            factory.AddSupportedModel<FormulaModel>(
                model => FormulaViewModel.Create((FormulaModel)model));
        }

        public void AddProcessingElementController(ProcessingElementControllerFactory factory)
        {
            // Controller creation follows the same FormulaModel-keyed registration as the view
            // model.
            factory.AddSupportedSubsystem<FormulaModel>(
                model => new FormulaController((FormulaModel)model));
        }
    }
}
