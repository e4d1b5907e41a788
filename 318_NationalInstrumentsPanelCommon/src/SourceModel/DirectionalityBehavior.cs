using System;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the behavior for a set of <see cref="Directionality"/> values.
    /// </summary>
    public class DirectionalityBehavior : IDirectionalityBehavior
    {
        /// <summary>
        /// Gets a directionalityBehavior that supports both <see cref="Directionality.Control"/> and <see cref="Directionality.Indicator"/>.
        /// </summary>
        public static IDirectionalityBehavior ControlAndIndicator => _controlAndIndicatorInstance.Value;

        /// <summary>
        /// Each shared instance is created once on first use and reused, so callers may compare
        /// behaviors by reference.
        /// </summary>
        private static readonly Lazy<IDirectionalityBehavior> _controlAndIndicatorInstance = new Lazy<IDirectionalityBehavior>(() => new DirectionalityBehavior(Directionality.Control, Directionality.Indicator));

        /// <summary>
        /// Gets a directionalityBehavior that supports only the <see cref="Directionality.Control"/>.
        /// </summary>
        public static IDirectionalityBehavior ControlOnly => _controlOnlyInstance.Value;

        private static readonly Lazy<IDirectionalityBehavior> _controlOnlyInstance = new Lazy<IDirectionalityBehavior>(() => new DirectionalityBehavior(Directionality.Control));

        /// <summary>
        /// Gets a directionalityBehavior that supports only the <see cref="Directionality.Indicator"/>.
        /// </summary>
        public static IDirectionalityBehavior IndicatorOnly => _indicatorOnlyInstance.Value;

        private static readonly Lazy<IDirectionalityBehavior> _indicatorOnlyInstance = new Lazy<IDirectionalityBehavior>(() => new DirectionalityBehavior(Directionality.Indicator));

        /// <summary>
        /// Gets an instance of directionality behavior that does not support any directionality.
        /// </summary>
        public static IDirectionalityBehavior None => _noneInstance.Value;

        /// <summary>
        /// An empty list means SetDirectionality throws for every value.
        /// </summary>
        private static readonly Lazy<IDirectionalityBehavior> _noneInstance = new Lazy<IDirectionalityBehavior>(() => new DirectionalityBehavior(Array.Empty<Directionality>()));

        private readonly Directionality[] _supportedDirectionalities;

        private DirectionalityBehavior(params Directionality[] supportedDirectionalities)
        {
            _supportedDirectionalities = supportedDirectionalities;
            // This is computed once because the supported list never changes after construction.
            SupportsControlAndIndicator = _supportedDirectionalities.Contains(Directionality.Control) && _supportedDirectionalities.Contains(Directionality.Indicator);
        }

        /// <summary>
        /// Indicates if the directionality behavior supports a dual directionality.
        /// This is a convenience property and is true if supports both <see cref="Directionality.Control"/> and <see cref="Directionality.Indicator"/>.
        /// </summary>
        public bool SupportsControlAndIndicator { get; }

        /// <summary>
        /// Sets the directionality on the given panel bindable/visual element.
        /// </summary>
        /// <param name="controlModel">The panel bindable whose directionality should be set.</param>
        /// <param name="directionality">The directionality to set on the control.</param>
        public void SetDirectionality(UIModel controlModel, Directionality directionality)
        {
            // An unsupported directionality throws before the model is touched, so a rejected call
            // leaves the model unchanged.
            if (!_supportedDirectionalities.Contains(directionality))
            {
                throw new InvalidOperationException($"The directionality ({directionality}) is not supported by this control ({controlModel}).");
            }

            controlModel.SetDirectionality(directionality);
        }
    }
}
