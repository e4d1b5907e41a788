/*
 * Supplies one shared scale view model for the null scale model. It adds no commands, uses the
 * empty layout and lists no properties for refresh, so the scaling group it opens stays empty.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// Not sealed, but the only constructor is private, so the class can only be subclassed as a
    /// nested type.
    /// </summary>
    internal class NullScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Contains the single NullScaleViewModel instance.
        /// </summary>
        public static readonly ScaleViewModel Instance = new NullScaleViewModel();

        /// <summary>
        /// The private constructor leaves Instance as the only object outside nested types. It
        /// wraps NullScaleModel.Instance, so the nested property view models are built from that
        /// model once, when the type is initialised.
        /// </summary>
        private NullScaleViewModel()
            : base(NullScaleModel.Instance)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// The empty layout matches AddContentToContext adding nothing.
        /// </summary>
        internal override ICommandVisualLayoutFactory LayoutFactory
            => ScaleViewLayoutFactory.ForEmptyLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
        }
    }
}
