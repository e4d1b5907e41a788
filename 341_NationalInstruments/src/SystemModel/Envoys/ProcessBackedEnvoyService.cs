using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// An abstract envoy service that will listen for EnvoyFacadeManager refresh events.  In addition, it
    /// will provide Content and Facade properties for valid accessor.
    /// </summary>
    public abstract class ProcessBackedEnvoyService : EnvoyService
    {
        readonly ProcessBackedEnvoyServiceHelper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessBackedEnvoyService"/> class.
        /// </summary>
        protected ProcessBackedEnvoyService()
            => _helper = new ProcessBackedEnvoyServiceHelper(this);

        /// <summary>
        /// Accessor for facade stored on the system model content.
        /// </summary>
        protected IFacade Facade => _helper.Facade;

        /// <summary>
        /// Accessor for the system model content associated with this envoy; defined because this services can be attached to multiple envoys.
        /// </summary>
        protected ISystemModelContent Content => _helper.Content;

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // Attach goes after the base and detach before it, so the helper is only live while
            // the service is attached.
            base.OnAttached(associatedEnvoy);
            _helper.Attach(associatedEnvoy);
        }
        
        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            _helper.Detach();
            base.OnDetach(associatedEnvoy);
        }
    }
}
