/*
 * Base designer for the DataSocket components. It puts a "Server Manager ..." verb first in the
 * verb list.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.Net.Internal.Design
{
    internal class DataSocketComponentDesigner : ComponentBaseDesigner
    {
        public DataSocketComponentDesigner()
        {
            Verbs.Insert(0, new DesignerVerb("Server Manager ...", OnServerManager));
        }

        private void OnServerManager(object sender, EventArgs e)
        {
            try
            {
                // The created object is discarded. A COMException raised while creating it is
                // rethrown as the exception built by DataSocketServerManagerNotInstalled, which
                // wraps the original.
                new DesignWin32.AxDataSocketServerManager();
            }
            catch (COMException ex)
            {
                throw ExceptionBuilder.DataSocketServerManagerNotInstalled(ex);
            }
        }
    }
}
