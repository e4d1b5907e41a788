using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Interface that head-less Silverlight (non-UI) projects use to talk to the RT Front Panel project so it can call into the Engine without
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "RunTime", Justification = "TODO")]
    public interface IFrontPanelRunTimePanel
    {
        /// <summary>
        /// Called on the root panel of an app to have content added. Used by SL-only code like logging/diagram console that
        /// runs a head-less silverlight VI (ie no UI).
        /// </summary>
        void AddContent(Panel content, IExecutionVI vi);
    }
}
