using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The tag of a transaction in which the user made a new envoy (a new file or item of a project), naming it; the
    /// project's rules read it to treat the new item as the user's (written new: declared in no part; 133's conversion,
    /// 259's and 390's component editors and 309's type definitions tag so, 279's software process rule reads it).
    /// </summary>
    public class UserCreatedEnvoyTag : BasicTag
    {
        /// <summary>Initializes a new instance of the <see cref="UserCreatedEnvoyTag"/> class.</summary>
        /// <param name="createdEnvoy">The envoy the user made.</param>
        public UserCreatedEnvoyTag(Envoy createdEnvoy)
            : base(nameof(UserCreatedEnvoyTag))
        {
            CreatedEnvoy = createdEnvoy;
        }

        /// <summary>Gets the envoy the user made.</summary>
        public Envoy CreatedEnvoy { get; }
    }
}
