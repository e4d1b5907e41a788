using NationalInstruments.TextCode.Text;
#if WPFBUILD
using System.Windows;
#else
#endif

namespace NationalInstruments.TextCode.Editor.Text.CodeAssist
{
    internal class ExecutionStateChangedEventManager : WeakEventManagerBase<TextCodeDebugger, ExecutionStateChangedEventManager>
    {
        protected override void StartListening(object source)
        {
            TextCodeDebugger debugger = source as TextCodeDebugger;
            if (debugger != null)
                debugger.CurrentDetailedExecutionStateChanged += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            TextCodeDebugger debugger = source as TextCodeDebugger;
            if (debugger != null)
                debugger.CurrentDetailedExecutionStateChanged -= DeliverEvent;
        }
    }
}
