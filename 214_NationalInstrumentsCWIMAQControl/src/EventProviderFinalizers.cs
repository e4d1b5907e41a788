// The event providers' finalizers (their Dispose methods call them), which the tree's pieces of the classes lack.
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _DCWIMAQEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point, so the control stops calling into
        /// this process once the provider is collected or disposed.
        /// </summary>
        ~_DCWIMAQEvents_EventProvider()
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
                    _DCWIMAQEvents_SinkHelper sinkHelper = (_DCWIMAQEvents_SinkHelper)m_aEventSinkHelpers[i];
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

    internal sealed partial class _DCWIMAQViewerEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point, so the control stops calling into
        /// this process once the provider is collected or disposed.
        /// </summary>
        ~_DCWIMAQViewerEvents_EventProvider()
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
                    _DCWIMAQViewerEvents_SinkHelper sinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[i];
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

    internal sealed partial class _DCWIMAQVisionEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point, so the control stops calling into
        /// this process once the provider is collected or disposed.
        /// </summary>
        ~_DCWIMAQVisionEvents_EventProvider()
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
                    _DCWIMAQVisionEvents_SinkHelper sinkHelper = (_DCWIMAQVisionEvents_SinkHelper)m_aEventSinkHelpers[i];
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
