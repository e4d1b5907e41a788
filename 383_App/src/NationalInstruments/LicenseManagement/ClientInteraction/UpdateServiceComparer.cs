using System.Collections.Generic;

namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    /// <summary>
    /// Ranks the update service results as <see cref="CoreClient.IsUpdateServiceAllowed"/> merges them: any denial above
    /// any grant, DeniedTimeout &gt; DeniedServer &gt; DeniedLocal, and the grants from GrantedLocal up, in the order of
    /// <see cref="UpdateServiceResult"/>.
    /// </summary>
    internal sealed class UpdateServiceComparer : IComparer<UpdateServiceResult>
    {
        public int Compare(UpdateServiceResult x, UpdateServiceResult y) => ((int)x).CompareTo((int)y);
    }
}
