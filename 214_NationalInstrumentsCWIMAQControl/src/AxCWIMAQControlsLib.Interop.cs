/*
 * COM event plumbing: an event provider wraps a connection point container, looks up the
 * connection point for one fixed event interface GUID, and keeps a list of sink helpers, each
 * carrying a cookie. The constructor only stores the container, so Init must run before the
 * connection point or sink list is used.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;


    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DCWIMAQVisionEvents_SinkHelper : _DCWIMAQVisionEvents  
    {
        public int m_dwCookie;

        internal _DCWIMAQVisionEvents_SinkHelper() 
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class _DCWIMAQVisionEvents_EventProvider : _DCWIMAQVisionEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            UCOMIConnectionPoint pPoint = null;
            Guid tmp = new Guid("adbf7242-2b8d-11d1-b5c5-00a024d63828");
            // The GUID is held in a local because FindConnectionPoint takes it by ref.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)pPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        public _DCWIMAQVisionEvents_EventProvider(Object A_1) 
        {
            // The cast throws if A_1 does not implement the container interface.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)A_1;
        }

        public void Dispose() 
        {
            // Reflection invokes the virtual Finalize, so any override on this instance runs
            // before finalization is suppressed.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
