using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// DotNetMethodCallDocumentation, to provide the information for the help window.
    /// </summary>
    public class DotNetMethodCallDocumentation : NationalInstruments.SourceModel.IDocumentation
    {
        /// <summary>
        /// dotNet MethodCall
        /// </summary>
        private DotNetMethodCall _dotNetMethodCall;

        /// <summary>
        /// Constructor of DotNetMethodCallDocumentation.
        /// </summary>
        /// <param name="dotNetMethodCall">dotNetMethodCall affected by the change.</param>
        public DotNetMethodCallDocumentation(DotNetMethodCall dotNetMethodCall)
        {
            _dotNetMethodCall = dotNetMethodCall;
        }

        /// <summary>
        /// Method name
        /// </summary>
        public string Name { get { return _dotNetMethodCall.DotNetMethodType.GetName(); } }

        /// <summary>
        /// Method description
        /// </summary>
        public string Description { get { return string.Empty; } }

        /// <summary>
        /// IDocumentation interface, instance name.
        /// </summary>
        public string InstanceName { get { return Name; } }
    }
}
