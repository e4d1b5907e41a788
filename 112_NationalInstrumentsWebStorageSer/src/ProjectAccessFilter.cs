using NationalInstruments.Web.RalmeMex;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Controls what projects are returned by a call to GetProjects().
    /// </summary>
    public enum ProjectAccessFilter
    {
        /// <summary>
        /// Return projects owned by the user.
        /// </summary>
        Owner = 0,
    }
}
