// The help button's event provider finalizer (its Dispose method calls it), which the tree's piece of the class lacks.
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _DCWIMAQHelpButtonEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point, so the control stops calling into
        /// this process once the provider is collected or disposed.
        /// </summary>
        ~_DCWIMAQHelpButtonEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWIMAQHelpButtonEvents_SinkHelper sinkHelper = (_DCWIMAQHelpButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
