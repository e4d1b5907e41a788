/*
 * Supplies a do-nothing input view model and the provider that hands it out. One shared instance
 * wraps NullInputModel.Instance. It reports unitless metric units, lists no refresh-triggering
 * properties and adds no commands. The provider never builds a new object; it returns that one
 * instance for any null input model.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A null input view node.
    /// </summary>
    internal sealed class NullInputViewModel : InputViewModel
    {
        /// <summary>
        /// The singleton instance of this class.
        /// </summary>
        public static readonly InputViewModel Instance =
            new NullInputViewModel();

        /// <summary>
        /// No access modifier makes this constructor private, so Instance is the only object of
        /// this class.
        /// </summary>
        NullInputViewModel()
            : base(NullInputModel.Instance)
        {
        }

        /// <inheritdoc/>
        public override IUnits Units
        {
            // Builds a new units object on every get.
            get { return UnitsFactory.CreateMetricUnits(Unit.None); }
        }

        /// <inheritdoc/>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            // Replaces the base list, which holds "Datasheet", so nothing triggers a refresh.
            get { return Enumerable.Empty<string>(); }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }
    }

    /// <summary>
    /// A provider for <see cref="NullInputViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class NullInputViewModelProvider : ConfigurationViewModelProvider<NullInputModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(NullInputModel model)
        {
            // Ignores the model argument, so every caller receives the same shared view model.
            return NullInputViewModel.Instance;
        }
    }
}
