using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.DataTypes
{
    /// <summary>
    /// The base of the assets of this assembly's reference (refnum) types (written new from the VI and component
    /// reference assets that derive from it): a type asset provider given its resource key, help id, image resources,
    /// colors and name, as the type service providers hand them out.
    /// </summary>
    internal class RefnumTypeAssetProvider : TypeAssetProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefnumTypeAssetProvider"/> class.
        /// </summary>
        /// <param name="resourceKey">A type of the assembly whose resources hold the type's images.</param>
        /// <param name="helpId">The type's help id.</param>
        /// <param name="baseResourceName">The name the type's image resources start with.</param>
        /// <param name="baseColor">The color the type is drawn with.</param>
        /// <param name="secondaryColor">The second color of its drawings.</param>
        /// <param name="name">The name the type is shown by.</param>
        public RefnumTypeAssetProvider(Type resourceKey, string helpId, string baseResourceName, PlatformColor baseColor, PlatformColor secondaryColor, string name)
            : base(new TypeAssetProviderCreateInfo(resourceKey, helpId, baseResourceName, baseColor, name) { SecondaryColor = secondaryColor })
        {
        }
    }
}
