using Ivi.Visa;

namespace NationalInstruments.Visa
{
    /// <summary>A session to a PXI chassis backplane (resource class BACKPLANE).</summary>
    public sealed class PxiBackplane : Session
    {
        public PxiBackplane(string resourceName, AccessModes accessModes, int openTimeout, bool checkResourceType)
            : base(resourceName, accessModes, openTimeout, checkResourceType) { }
    }
}
