/*
 * Builds the IO table row for a formula channel. The constructor adds, in order, a source header
 * labelled by formula type, a channel-name attribute, a read-only formatted details attribute, and
 * a live-value attribute for boolean or numeric formulas. ChannelDetails writes through to the
 * details attribute, but only while the channel is configured. Switching between configured and
 * unconfigured visuals toggles whether the channel-name attribute can be edited. Command content
 * comes from the base class first, then from the parent view model when it provides command
 * content.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.IOTable;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;


namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    internal sealed class FormulaChannelViewModel : ConfigurableChannelViewModel
    {
        private TagAttributeViewModel _tagAttributeViewModel;
        private readonly FormattedStringAttributeViewModel _formulaConsumerStringViewModel;

        public override bool CanCollectConfiguration()
        {
            // Returns false for every formula channel, whatever its state.
            return false;
        }

        /// <summary>
        ///     Determines if the channel is disabled.
        /// </summary>
        public override bool CanDisableChannel => base.CanDisableChannel && Configured;
        
        /// <summary>
        ///     Constructor.
        /// </summary>
        public FormulaChannelViewModel(IFormulaModel model) : base(model.Producer)
        {
            // The details attribute is assigned here because its field is readonly and can only be
            // set in the constructor.
            AddRowHeader(model.FormulaProducerType);
            ChannelSpecIOAttributeFactory.AddChannelNameAttribute(this, model.Producer);
            _formulaConsumerStringViewModel = AddFormattedStringAttributeViewModel();
            AddLiveValueSupport(model.FormulaProducerType);
        }

        private void AddRowHeader(FormulaProducerType type)
        {
            // Any type other than BooleanFormula, including NumericFormula, gets the general
            // formula source label.
            if (type == FormulaProducerType.BooleanFormula)
            {
                IOAttributeFactory.AddSourceAttribute(this,CalculatedChannel_LanguageInvariant.BooleanFormula_Label_SourceColumn);
            }
            else
            {
                IOAttributeFactory.AddSourceAttribute(this, CalculatedChannel_LanguageInvariant.Formula_Label_SourceColumn);
            }
        }

        private void AddLiveValueSupport(FormulaProducerType type)
        {
            if(type == FormulaProducerType.BooleanFormula)
            {
                // Removes the current live-value attribute before adding its replacement, so the
                // row keeps at most one. Boolean formulas show their value through the digital
                // value pairs and string converter.
                Attributes.Remove(_tagAttributeViewModel);
                _tagAttributeViewModel = ChannelSpecIOAttributeFactory.AddLiveValueEnumAttribute(this, DigitalUtilities.DigitalValuePairs, Model.Host, Model.FullName, DigitalUtilities.ConvertDigitalValueToString);
            }
            else if (type == FormulaProducerType.NumericFormula)
            {
                Attributes.Remove(_tagAttributeViewModel);
                // Numeric formulas get an unscaled double live value that carries the model's
                // units. Other formula types get no live-value attribute, and the field stays
                // unset.
                _tagAttributeViewModel = ChannelSpecIOAttributeFactory.AddLiveDoubleUnscaledValueAttribute(this, Model.Host, Model.FullName, Model.Units);
            }
        }

        /// <summary>
        ///     Adds the IO Table Formula string solution.
        /// </summary>
        private FormattedStringAttributeViewModel AddFormattedStringAttributeViewModel()
        {
            FormattedStringAttributeViewModel formulaConsumerStringViewModel 
                = new FormattedStringAttributeViewModel("Details", LocalizedStrings.Formula_Label_FormulaTextTableFormat)
            {
                IsReadOnly = true
            };
            AddAttribute(formulaConsumerStringViewModel);
            return formulaConsumerStringViewModel;
        }

        /// <summary>
        ///     Gets or sets the formula details shown in the table.
        /// </summary>
        public string ChannelDetails
        {
            get { return _formulaConsumerStringViewModel.CurrentValue; }
            set
            {
                // Formatting follows Configured. While unconfigured, the incoming value is dropped
                // and the old text stays in place.
                _formulaConsumerStringViewModel.ApplyFormatting = Configured;
                if (Configured)
                {
                    _formulaConsumerStringViewModel.CurrentValue = value;
                }
            }
        }

        /// <summary>
        ///     Remove "Configured" to avoid unnecessary checking to Treeview control.
        /// </summary>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                List<string> causes = new List<string>(base.PropertiesCausingRefresh);
                // Remove takes out the first "Configured" entry only. If the base list has none,
                // the list is returned unchanged.
                causes.Remove("Configured");
                return causes;
            }
        }

        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // The parent view model adds its commands after the base class, and is skipped when it
            // does not provide command content.
            base.CreateCommandContent(context);
            (ParentViewModel as NationalInstruments.Shell.IProvideCommandContent)?.CreateCommandContent(context);
        }

        protected override bool ShowAlarmConfiguration => true;

        public void UpdateUnits(IUnits units)
        {
            // Gives the new units to DeepCopy on the live-value attribute's existing Units object
            // rather than replacing that object.
            _tagAttributeViewModel.DoubleAttributeViewModel.Units.DeepCopy(units);
        }

        protected override void SetConfiguredVisualState()
        {
            base.SetConfiguredVisualState();
            // A configured channel's name is editable. The unconfigured override below makes it
            // read-only again.
            SetNameAttributeReadOnlyFlag(false);
        }

        protected override void SetUnconfiguredVisuals()
        {
            base.SetUnconfiguredVisuals();
            SetNameAttributeReadOnlyFlag(true);
        }

        private void SetNameAttributeReadOnlyFlag(bool isReadOnly)
        {
            // Finds the attribute by the literal name "Channel Name". If none matches, nothing
            // changes.
            var nameAttribute = Attributes.FirstOrDefault(a => a.Name == "Channel Name");
            if (nameAttribute != null)
            {
                nameAttribute.IsReadOnly = isReadOnly;
            }
        }
    }
}
