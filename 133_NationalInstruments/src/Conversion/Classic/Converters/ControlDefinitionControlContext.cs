/*
 * Supplies the control context used when converting a control definition: it holds the definition,
 * an error log and a data type, and reports that data type as the control's type. It copies a
 * classic control's description onto the first non-label visual model of the definition's panel.
 * It builds the default UI model by asking the definition to create its controls for the stored
 * type. The constructor makes the context add the control to its parent container, require binding
 * and not create an indicator; building the default UI model clears the binding requirement.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Defines a control context for <see cref="NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition"/>s.
    /// </summary>
    public class ControlDefinitionControlContext : ControlContext
    {
        private readonly GTypeControlDefinition _controlDefinition;
        private readonly IMessageLog _errorLog;
        private readonly ValriTor _dataType;

        /// <summary>
        /// Creates a new instance of the <see cref="NationalInstruments.Conversion.Classic.Converters.ControlDefinitionControlContext"/> class.
        /// </summary>
        /// <param name="controlDefinition">The <see cref="NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition"/> to convert.</param>
        /// <param name="errorLog">The log for reporting errors.</param>
        /// <param name="dataType">The data type associated with the <paramref name="controlDefinition"/>.</param>
        public ControlDefinitionControlContext(GTypeControlDefinition controlDefinition, IMessageLog errorLog, ValriTor dataType)
        {
            _controlDefinition = controlDefinition;
            _errorLog = errorLog;
            _dataType = dataType;
            AddToParentContainer = true;
            RequiresBinding = true;
            CreateIndicator = false;
        }

        /// <inheritdoc />
        public override ValriTor ControlDataType
        {
            get { return _dataType; }
        }

        /// <inheritdoc />
        public override void ConvertControlDocumentation(DataDisplay control)
        {
            // Takes the first visual model that is not a label, so panel labels never receive the
            // description; the result is null when the panel holds only labels or no visual
            // models.
            var controlModel = _controlDefinition.ControlPanel.Components.OfType<VisualModel>().FirstOrDefault(x => !(x is LabelModel));
            // Documentation is skipped when no such model exists or when the classic control has
            // no description.
            if (controlModel != null && control.Description != null)
            {
                // The first description string becomes HTML help on the model's default property
                // data item and the last becomes its info tip, so a one-string description
                // supplies both; First and Last throw if Strings is empty.
                ContextualHelp.UserCreatedDocumentation.SetUserCreatedDescription(controlModel.ToBindable().GetDefaultPropertyDataItem(),
                                                                   control.Description.Strings.First().StringToHtml());
                ContextualHelp.UserCreatedDocumentation.SetInfoTipDescription(controlModel,
                                                               control.Description.Strings.Last());
            }
        }

        /// <inheritdoc />
        public override Task<IEnumerable<Element>> CreateDefaultUIModelAsync(BasicObjectConversionContext context)
        {
            // Cleared before the elements are built, so from this point on the context no longer
            // reports that binding is required.
            RequiresBinding = false;
            // The work runs synchronously; Task.FromResult wraps the created elements in an
            // already completed task.
            return Task.FromResult<IEnumerable<Element>>(_controlDefinition.CreateControlDefinitionForType(_dataType, _errorLog));
        }
    }
}
