/*
 * Adds get, set and reset calls for four debug-session target string attributes to the task class,
 * each acting on the task's handle and raising any native status through
 * DaqException.ThrowOnError. Every getter shares one size-then-fill helper driven by a delegate,
 * while setters pass the value as UTF-8 bytes.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;

    // The null task handle, and the debug-session target attributes that IDaqTask declares and no DaqTask
    // piece holds, written in the pattern of the other string attributes (the size-then-fill read of DaqTask.18's logging path).
    internal partial class DaqTask
    {
        // The handle a task holds before it is created and after it is cleared: never valid, so never released.
        private static readonly TaskHandle NullHandle = new TaskHandle();

        /// <summary>
        /// Matches the shape of the native getters so one sizing loop serves all four: task handle,
        /// byte buffer and its size, returning a status that a zero-size call may set to the needed
        /// length.
        /// </summary>
        private delegate int StringAttributeRead(TaskHandle handle, byte[] buffer, uint size);

        /// <summary>
        /// Loops until the buffer fits. For example, a zero-size first call that returns 24 sets
        /// length to 24, and a second call with a 24-byte builder returns a status that ends the
        /// loop.
        /// </summary>
        private void GetStringAttribute(StringAttributeRead read, out string data)
        {
            int result;
            int length = 0;
            Utf8.Builder builder;
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = read(this.handle, builder.Bytes, (uint)length);
                // These two codes reset to a zero-size query and go round again, for as long as
                // they keep coming back.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                break;
            }
            // Built before the check, so data is assigned even when ThrowOnError throws.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }

        public virtual void GetDebugSessionTargetTaskName(out string data)
        {
            GetStringAttribute(Native.DAQmxGetDebugSessionTargetTaskName, out data);
        }

        public virtual void SetDebugSessionTargetTaskName(string data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDebugSessionTargetTaskName(this.handle, Utf8.ConvertString(data)), this.logger);
        }

        public virtual void ResetDebugSessionTargetTaskName()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDebugSessionTargetTaskName(this.handle), this.logger);
        }

        public virtual void GetDebugSessionTargetDevices(out string data)
        {
            GetStringAttribute(Native.DAQmxGetDebugSessionTargetDevices, out data);
        }

        public virtual void SetDebugSessionTargetDevices(string data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDebugSessionTargetDevices(this.handle, Utf8.ConvertString(data)), this.logger);
        }

        public virtual void ResetDebugSessionTargetDevices()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDebugSessionTargetDevices(this.handle), this.logger);
        }

        public virtual void GetDebugSessionTargetPhysChans(out string data)
        {
            GetStringAttribute(Native.DAQmxGetDebugSessionTargetPhysChans, out data);
        }

        public virtual void SetDebugSessionTargetPhysChans(string data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDebugSessionTargetPhysChans(this.handle, Utf8.ConvertString(data)), this.logger);
        }

        public virtual void ResetDebugSessionTargetPhysChans()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDebugSessionTargetPhysChans(this.handle), this.logger);
        }

        public virtual void GetDebugSessionTargetPipeName(out string data)
        {
            GetStringAttribute(Native.DAQmxGetDebugSessionTargetPipeName, out data);
        }

        public virtual void SetDebugSessionTargetPipeName(string data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDebugSessionTargetPipeName(this.handle, Utf8.ConvertString(data)), this.logger);
        }

        public virtual void ResetDebugSessionTargetPipeName()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDebugSessionTargetPipeName(this.handle), this.logger);
        }
    }
}
