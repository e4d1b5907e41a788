/*
 * Serves as the base type for asynchronous write operations, adding an abstract End that EndWrite
 * calls without knowing which concrete write it holds.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal abstract class DaqAsyncWriteResult : DaqAsyncResult
{
    internal DaqAsyncWriteResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AsyncCallback callback, object asyncState) : base(synchronizeCallbacks, task, callback, asyncState)
    {
    }
    /// <summary>
    /// The derived write results shown call Wait and ThrowAsyncException before returning an int.
    /// </summary>
    internal abstract int End();
}
}
