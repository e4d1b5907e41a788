/*
 * Implements IProcessUtilsAdapter by forwarding LaunchUrl directly to the static
 * ProcessUtils.LaunchUrl.
 */
using NationalInstruments.LicenseManagement.Engine.Common;

namespace NationalInstruments.LicenseManagement.Engine
{
    public class ProcessUtilsAdapter : IProcessUtilsAdapter
    {
        public void LaunchUrl(string url)
        {
            ProcessUtils.LaunchUrl(url);
        }
    }
}
