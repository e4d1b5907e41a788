using NationalInstruments.SourceModel;
using NationalInstruments.Common.HostInteraction;
using NationalInstruments.Common.Localization;
using NationalInstruments.Common.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.ExecutionEngine.Proxies;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Element alignment, for use in silverlight
    /// </summary>
    public enum SilverlightTextAlignment
    {
        /// <summary>
        /// Center
        /// </summary>
        Center,

        /// <summary>
        /// Left
        /// </summary>
        Left,

        /// <summary>
        /// Right
        /// </summary>
        Right
    }
}
