using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// A target info service that forwards all requests to the Envoy's content's target info service.
    /// If the content has no target info service, it will say it's the target.
    /// </summary>
    public class ForwardingTargetService : ProcessBackedEnvoyService, ITargetInfoService
    {
        /// <summary>
        /// Gets a value indicating whether this instance of the system manages the parent process
        /// of the associated content i.e. does the content that this envoy corresponds to run on 
        /// this instance of the Process Host.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is the target; otherwise, <c>false</c>.
        /// </value>
        public bool IsTarget => IsTargetCore(Content?.QueryService<ITargetInfoService>().FirstOrDefault());

        private bool IsTargetCore(ITargetInfoService service)
        {
            // No target info service on the content, or no content, counts as being the target.
            return service == null || service.IsTarget;
        }

        /// <summary>
        /// Gets a value indicating whether envoy management responsibility will be inherited from this envoy to nested envoys,
        /// or will require nested envoys to be managed by the user.
        /// </summary>
        /// <value>
        ///   <c>true</c> if top-level envoys will be user-managed; otherwise, <c>false</c>.
        /// </value>
        public bool AreTopLevelEnvoysUserManaged
        {
            get
            {
                var service = Content?.QueryService<ITargetInfoService>().FirstOrDefault();
                // This is true only when this instance is the target and the content either has no
                // service or reports user-managed top-level envoys.
                return IsTargetCore(service) && (service == null || service.AreTopLevelEnvoysUserManaged);
            }
        }
    }
}
