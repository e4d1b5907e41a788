using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>Whether an envoy's file is protected (saved in the protected form its protected-file service names).</summary>
    public enum ProtectedFileState
    {
        /// <summary>The file is not protected.</summary>
        None,

        /// <summary>The file is protected.</summary>
        Protected,
    }

    /// <summary>
    /// The protection state of an envoy's file. Written new (declared in no part): 351's VI document offers to protect a
    /// VI only while it is not protected.
    /// </summary>
    public static class ProtectedFileStateExtensions
    {
        extension(Envoy envoy)
        {
            /// <summary>
            /// Gets whether the envoy's file is protected: its model definition type is overridden to the protected type of
            /// its protected-file service.
            /// </summary>
            public ProtectedFileState ProtectedFileState
            {
                get
                {
                    var service = envoy.QueryService<IProtectedFileService>().FirstOrDefault();
                    return service != null && envoy.OverridingModelDefinitionType == service.ProtectedModelDefinitionType
                        ? ProtectedFileState.Protected
                        : ProtectedFileState.None;
                }
            }
        }
    }
}
