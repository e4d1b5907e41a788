using System;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
    /// <summary>
    /// Wrappers Max/Max.net exceptions.
    /// </summary>
    [Serializable]
    public class MxwException : System.Exception
    {
        private IntPtr _info;

        /// <summary>
        /// Create a MaxException from certain types of Max error info handles.
        /// </summary>
        /// <param name="info">Specifies the Max error info handle.</param>
        public MxwException(IntPtr info)
        {
            // A zero handle is refused, so Info is non-zero for every instance built through this
            // constructor.
            ParameterCheck.ValidateNotZero(info, "info");
            _info = info;
        }

        /// <summary/>
        public IntPtr Info
        {
            get
            {
                return _info;
            }
        }
    }
}
