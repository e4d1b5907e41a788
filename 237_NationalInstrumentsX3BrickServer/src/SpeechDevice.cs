/*
 * Presents a speech recognizer as a single Device instance. GetInstance creates the SpeechDevice
 * on first use, and the constructor fills in fixed device information and starts a background
 * thread. That thread repeatedly calls the native getUtterance, wraps each returned ANSI string in
 * a SpeechRecognizedResponse and appends it to PingBuffer, pausing 50 ms after each one. Dispose
 * sets a stop flag that the loop checks and clears the stored instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using NationalInstruments;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.Casper;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    internal class SpeechDevice : Device
    {
        private static SpeechDevice _instance;
        private Thread _recognizerThread;
        /// <summary>
        /// The field is volatile, so the recognizer thread sees the flag that Dispose sets on
        /// another thread.
        /// </summary>
        private volatile bool _stopRequested;

        [DllImport("SVOX_CC_Drive.dll", EntryPoint = "getUtterance")]
        [SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass",
             Justification = "TODO")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules",
             "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "TODO")]
        internal static extern IntPtr getUtterance();

        /// <summary>
        /// Creates the device lazily and returns the same instance on every call until Dispose sets
        /// the field back to null.
        /// </summary>
        public static SpeechDevice GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SpeechDevice();
            }

            return _instance;
        }

        /// <summary>
        /// Constructor (private).
        /// </summary>
        private SpeechDevice()
        {
            TheDeviceInfo = new AvailableDeviceInfo();
            TheDeviceInfo.SerialNumber = "SpeechDevice";
            TheDeviceInfo.PhysicalBrickType = "SpeechDevice";
            TheDeviceInfo.ResourceId = "{D507EA81-1E9F-4A95-852A-31AD1EC3A894}";

            // Because the thread is a background thread, it does not keep the process alive at
            // exit.
            _recognizerThread = new System.Threading.Thread(LoopSendingData);
            _recognizerThread.Name = "Recognizer";
            _recognizerThread.IsBackground = true;

            // The thread starts in the constructor as a background thread and stops looping after
            // Dispose.
            _recognizerThread.Start();
        }

        /// <summary>
        /// Loops until disposed; each utterance string returned by the native call becomes one queued
        /// response.
        /// </summary>
        private void LoopSendingData()
        {
            while (!_stopRequested)
            {
                SpeechRecognizedResponse r = new SpeechRecognizedResponse();

                IntPtr ptr;
                try
                {
                    ptr = getUtterance();
                }
                catch (DllNotFoundException)
                {
                    // Without the recognizer library there is nothing to listen to.
                    return;
                }
                // Marshal.PtrToStringAnsi returns null for a zero pointer, so Utterance can be
                // null.
                r.Utterance = Marshal.PtrToStringAnsi(ptr);

                // Once PingBuffer holds 101 responses, further utterances are dropped until the
                // buffer is cleared.
                PingBuffer.AddResponse(r);
                Thread.Sleep(50);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The thread is not joined. It stops only after its current getUtterance call
                // returns and the loop checks the flag again.
                _stopRequested = true;
                // The next connect builds a new device, whose thread starts again.
                _instance = null;
            }
        }

        /// <summary>
        /// Calling Dispose more than once only sets the flag and clears the instance again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
