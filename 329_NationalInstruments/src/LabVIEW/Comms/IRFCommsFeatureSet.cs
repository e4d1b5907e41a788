using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.RFComms.Core;

namespace NationalInstruments.LabVIEW.Comms
{
    /// <summary>
    /// Partner interface to RFCommsFeatureSet.  Intended to allow separation of the
    /// common and the pro functionality of LVComms.
    /// </summary>
    public interface IRFCommsFeatureSet
    {
        /// <summary>
        /// From FeatureSet
        /// </summary>
        /// <param name="app"></param>
        /// <returns>The application resource dictionary for LVCOMMS_CORE</returns>
        ResourceDictionary InitializeApplication(PlatformApplication app);

        /// <summary>
        /// From FeatureSet
        /// </summary>
        /// <param name="project"></param>
        /// <param name="arguments"></param>
        void InitializeNewProjectFromCommandLine(Project project, CommandLineArguments arguments);
    }
}
