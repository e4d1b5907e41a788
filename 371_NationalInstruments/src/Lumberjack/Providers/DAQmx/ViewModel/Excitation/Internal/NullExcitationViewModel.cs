/*
 * Provides one shared excitation view model that adds no commands and asks for no refreshes, for
 * channels whose excitation is the null model. The exported provider returns that same instance
 * for any NullExcitationModel it is given.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class NullExcitationViewModel : ExcitationViewModel
    {
        /// <summary>
        /// The private constructor means this instance is the only one, and it is always bound to
        /// NullExcitationModel.Instance.
        /// </summary>
        public static readonly NullExcitationViewModel Instance = new NullExcitationViewModel();

        private NullExcitationViewModel() : base(NullExcitationModel.Instance)
        {
        }

        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class NullExcitationViewModelProvider : ConfigurationViewModelProvider<NullExcitationModel>
    {
        /// <summary>
        /// The model argument is ignored, so every null-excitation model shares this one view
        /// model.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(NullExcitationModel model) => NullExcitationViewModel.Instance;
    }
}
