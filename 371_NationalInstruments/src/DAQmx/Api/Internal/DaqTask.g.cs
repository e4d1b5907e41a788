namespace NationalInstruments.DAQmx.Api.Internal {
    
    /// <summary>An instance of this class represents a DAQmx Task.</summary>
    internal sealed partial class DaqTask : System.IDisposable, IDaqTask {
        #region GetSet Methods
        /// <summary>
        /// <para>Queries the level below which the device returns to the below trigger condition for a pause trigger.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetAnlgLvlPauseTrigHyst(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgLvlPauseTrigHyst(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the level below which the device returns to the below trigger condition for a pause trigger.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetAnlgLvlPauseTrigHyst(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgLvlPauseTrigHyst(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the level below which the device returns to the below trigger condition for a pause trigger.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        public void ResetAnlgLvlPauseTrigHyst() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgLvlPauseTrigHyst(handle), logger);
        }
        
        /// <summary>Queries the coupling for a pause trigger.</summary>
        /// <param name="data">Value of the property as a Coupling2.</param>
        public void GetAnlgLvlPauseTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.Coupling2)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgLvlPauseTrigCoupling(handle, ref data), logger);
        }
        
        /// <summary>Specifies the coupling for a pause trigger.</summary>
        /// <param name="data">Value of the property as a Coupling2.</param>
        public void SetAnlgLvlPauseTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgLvlPauseTrigCoupling(handle, data), logger);
        }
        
        /// <summary>Specifies the coupling for a pause trigger.</summary>
        public void ResetAnlgLvlPauseTrigCoupling() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgLvlPauseTrigCoupling(handle), logger);
        }
        
        /// <summary>Queries whether to apply a digital filter to the pause trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetAnlgLvlPauseTrigDigFltrEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgLvlPauseTrigDigFltrEnable(handle, ref data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the pause trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetAnlgLvlPauseTrigDigFltrEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgLvlPauseTrigDigFltrEnable(handle, data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the pause trigger signal.</summary>
        public void ResetAnlgLvlPauseTrigDigFltrEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgLvlPauseTrigDigFltrEnable(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgLvlPauseTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetAnlgLvlPauseTrigDigFltrMinPulseWidth(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgLvlPauseTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        public void ResetAnlgLvlPauseTrigDigFltrMinPulseWidth() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgLvlPauseTrigDigFltrMinPulseWidth(handle), logger);
        }
        
        /// <summary>Queries the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetAnlgLvlPauseTrigDigFltrTimebaseSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        public void ResetAnlgLvlPauseTrigDigFltrTimebaseSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseSrc(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetAnlgLvlPauseTrigDigFltrTimebaseRate(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetAnlgLvlPauseTrigDigFltrTimebaseRate(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseRate(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        public void ResetAnlgLvlPauseTrigDigFltrTimebaseRate() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseRate(handle), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetAnlgLvlPauseTrigDigSyncEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgLvlPauseTrigDigSyncEnable(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetAnlgLvlPauseTrigDigSyncEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgLvlPauseTrigDigSyncEnable(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        public void ResetAnlgLvlPauseTrigDigSyncEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgLvlPauseTrigDigSyncEnable(handle), logger);
        }
        
        /// <summary>Queries the source terminal of the analog window-based pause trigger.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetAnlgWinPauseTrigSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the source terminal of the analog window-based pause trigger.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetAnlgWinPauseTrigSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the source terminal of the analog window-based pause trigger.</summary>
        public void ResetAnlgWinPauseTrigSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigSrc(handle), logger);
        }
        
        /// <summary>Queries whether the pause trigger occurs when the signal enters the window or when it leaves the window.</summary>
        /// <param name="data">Value of the property as a WindowTriggerCondition2.</param>
        public void GetAnlgWinPauseTrigWhen(out NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition2 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition2)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigWhen(handle, ref data), logger);
        }
        
        /// <summary>Specifies whether the pause trigger occurs when the signal enters the window or when it leaves the window.</summary>
        /// <param name="data">Value of the property as a WindowTriggerCondition2.</param>
        public void SetAnlgWinPauseTrigWhen(NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition2 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigWhen(handle, data), logger);
        }
        
        /// <summary>Specifies whether the pause trigger occurs when the signal enters the window or when it leaves the window.</summary>
        public void ResetAnlgWinPauseTrigWhen() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigWhen(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the upper limit of the window.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetAnlgWinPauseTrigTop(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigTop(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the upper limit of the window.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetAnlgWinPauseTrigTop(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigTop(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the upper limit of the window.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        public void ResetAnlgWinPauseTrigTop() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigTop(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the lower limit of the window.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetAnlgWinPauseTrigBtm(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigBtm(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the lower limit of the window.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetAnlgWinPauseTrigBtm(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigBtm(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the lower limit of the window.</para>
        /// <para>Units: Volts.</para>
        /// </summary>
        public void ResetAnlgWinPauseTrigBtm() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigBtm(handle), logger);
        }
        
        /// <summary>Queries the coupling for a pause trigger.</summary>
        /// <param name="data">Value of the property as a Coupling2.</param>
        public void GetAnlgWinPauseTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.Coupling2)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigCoupling(handle, ref data), logger);
        }
        
        /// <summary>Specifies the coupling for a pause trigger.</summary>
        /// <param name="data">Value of the property as a Coupling2.</param>
        public void SetAnlgWinPauseTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigCoupling(handle, data), logger);
        }
        
        /// <summary>Specifies the coupling for a pause trigger.</summary>
        public void ResetAnlgWinPauseTrigCoupling() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigCoupling(handle), logger);
        }
        
        /// <summary>Queries whether to apply a digital filter to the pause trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetAnlgWinPauseTrigDigFltrEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigDigFltrEnable(handle, ref data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the pause trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetAnlgWinPauseTrigDigFltrEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigDigFltrEnable(handle, data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the pause trigger signal.</summary>
        public void ResetAnlgWinPauseTrigDigFltrEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigDigFltrEnable(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetAnlgWinPauseTrigDigFltrMinPulseWidth(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetAnlgWinPauseTrigDigFltrMinPulseWidth(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        public void ResetAnlgWinPauseTrigDigFltrMinPulseWidth() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigDigFltrMinPulseWidth(handle), logger);
        }
        
        /// <summary>Queries the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetAnlgWinPauseTrigDigFltrTimebaseSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigDigFltrTimebaseSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetAnlgWinPauseTrigDigFltrTimebaseSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigDigFltrTimebaseSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        public void ResetAnlgWinPauseTrigDigFltrTimebaseSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigDigFltrTimebaseSrc(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetAnlgWinPauseTrigDigFltrTimebaseRate(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetAnlgWinPauseTrigDigFltrTimebaseRate(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigDigFltrTimebaseRate(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        public void ResetAnlgWinPauseTrigDigFltrTimebaseRate() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigDigFltrTimebaseRate(handle), logger);
        }
        
        /// <summary>
        /// <para>Indicates whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetAnlgWinPauseTrigDigSyncEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAnlgWinPauseTrigDigSyncEnable(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetAnlgWinPauseTrigDigSyncEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAnlgWinPauseTrigDigSyncEnable(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        public void ResetAnlgWinPauseTrigDigSyncEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAnlgWinPauseTrigDigSyncEnable(handle), logger);
        }
        
        /// <summary>Queries the source terminal of the digital level-based pause trigger.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetDigLvlPauseTrigSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigLvlPauseTrigSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the source terminal of the digital level-based pause trigger.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetDigLvlPauseTrigSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigLvlPauseTrigSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the source terminal of the digital level-based pause trigger.</summary>
        public void ResetDigLvlPauseTrigSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigLvlPauseTrigSrc(handle), logger);
        }
        
        /// <summary>Queries the logic level of the digital level-based pause trigger.</summary>
        /// <param name="data">Value of the property as a Level1.</param>
        public void GetDigLvlPauseTrigWhen(out NationalInstruments.DAQmx.Api.Internal.Level1 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.Level1)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigLvlPauseTrigWhen(handle, ref data), logger);
        }
        
        /// <summary>Specifies the logic level of the digital level-based pause trigger.</summary>
        /// <param name="data">Value of the property as a Level1.</param>
        public void SetDigLvlPauseTrigWhen(NationalInstruments.DAQmx.Api.Internal.Level1 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigLvlPauseTrigWhen(handle, data), logger);
        }
        
        /// <summary>Specifies the logic level of the digital level-based pause trigger.</summary>
        public void ResetDigLvlPauseTrigWhen() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigLvlPauseTrigWhen(handle), logger);
        }
        
        /// <summary>Queries whether to apply a digital filter to the pause trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetDigLvlPauseTrigDigFltrEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigLvlPauseTrigDigFltrEnable(handle, ref data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the pause trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetDigLvlPauseTrigDigFltrEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigLvlPauseTrigDigFltrEnable(handle, data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the pause trigger signal.</summary>
        public void ResetDigLvlPauseTrigDigFltrEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigLvlPauseTrigDigFltrEnable(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetDigLvlPauseTrigDigFltrMinPulseWidth(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigLvlPauseTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetDigLvlPauseTrigDigFltrMinPulseWidth(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigLvlPauseTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        public void ResetDigLvlPauseTrigDigFltrMinPulseWidth() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigLvlPauseTrigDigFltrMinPulseWidth(handle), logger);
        }
        
        /// <summary>Queries the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetDigLvlPauseTrigDigFltrTimebaseSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigLvlPauseTrigDigFltrTimebaseSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetDigLvlPauseTrigDigFltrTimebaseSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigLvlPauseTrigDigFltrTimebaseSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the pause trigger digital filter.</summary>
        public void ResetDigLvlPauseTrigDigFltrTimebaseSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigLvlPauseTrigDigFltrTimebaseSrc(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetDigLvlPauseTrigDigFltrTimebaseRate(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigLvlPauseTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetDigLvlPauseTrigDigFltrTimebaseRate(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigLvlPauseTrigDigFltrTimebaseRate(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the pause trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        public void ResetDigLvlPauseTrigDigFltrTimebaseRate() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigLvlPauseTrigDigFltrTimebaseRate(handle), logger);
        }
        
        /// <summary>
        /// <para>Indicates whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetDigLvlPauseTrigDigSyncEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigLvlPauseTrigDigSyncEnable(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetDigLvlPauseTrigDigSyncEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigLvlPauseTrigDigSyncEnable(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the digital pause trigger signal</para>
        /// <para>with the Sample Clock. If you set this property to TRUE, the device only recognizes and responds to</para>
        /// <para>transitions in the digital pause trigger signal while the task is running. If you set this property to</para>
        /// <para>FALSE, the device recognizes and responds to transitions in the digital pause trigger signal as soon as</para>
        /// <para>you configure the pause trigger.</para>
        /// </summary>
        public void ResetDigLvlPauseTrigDigSyncEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigLvlPauseTrigDigSyncEnable(handle), logger);
        }
        
        /// <summary>Queries the digital trigger source terminal of the pause trigger.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetDigPatternPauseTrigSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigPatternPauseTrigSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the digital trigger source terminal of the pause trigger.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetDigPatternPauseTrigSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigPatternPauseTrigSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the digital trigger source terminal of the pause trigger.</summary>
        public void ResetDigPatternPauseTrigSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigPatternPauseTrigSrc(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the pattern against which the device compares the digital source to determine whether to pause the</para>
        /// <para>task.</para>
        /// </summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetDigPatternPauseTrigPattern(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigPatternPauseTrigPattern(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>
        /// <para>Specifies the pattern against which the device compares the digital source to determine whether to pause the</para>
        /// <para>task.</para>
        /// </summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetDigPatternPauseTrigPattern(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigPatternPauseTrigPattern(handle, buffer), logger);
        }
        
        /// <summary>
        /// <para>Specifies the pattern against which the device compares the digital source to determine whether to pause the</para>
        /// <para>task.</para>
        /// </summary>
        public void ResetDigPatternPauseTrigPattern() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigPatternPauseTrigPattern(handle), logger);
        }
        
        /// <summary>Queries the condition under which the device pauses the task.</summary>
        /// <param name="data">Value of the property as a DigitalPatternCondition1.</param>
        public void GetDigPatternPauseTrigWhen(out NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigPatternPauseTrigWhen(handle, ref data), logger);
        }
        
        /// <summary>Specifies the condition under which the device pauses the task.</summary>
        /// <param name="data">Value of the property as a DigitalPatternCondition1.</param>
        public void SetDigPatternPauseTrigWhen(NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigPatternPauseTrigWhen(handle, data), logger);
        }
        
        /// <summary>Specifies the condition under which the device pauses the task.</summary>
        public void ResetDigPatternPauseTrigWhen() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigPatternPauseTrigWhen(handle), logger);
        }
        
        /// <summary>Queries the type of trigger to use to arm the task.</summary>
        /// <param name="data">Value of the property as a TriggerType4.</param>
        public void GetArmStartTrigType(out NationalInstruments.DAQmx.Api.Internal.TriggerType4 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.TriggerType4)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetArmStartTrigType(handle, ref data), logger);
        }
        
        /// <summary>Specifies the type of trigger to use to arm the task.</summary>
        /// <param name="data">Value of the property as a TriggerType4.</param>
        public void SetArmStartTrigType(NationalInstruments.DAQmx.Api.Internal.TriggerType4 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetArmStartTrigType(handle, data), logger);
        }
        
        /// <summary>Specifies the type of trigger to use to arm the task.</summary>
        public void ResetArmStartTrigType() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetArmStartTrigType(handle), logger);
        }
        
        /// <summary>Queries the name of the arm start trigger terminal.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetArmStartTerm(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetArmStartTerm(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Queries the name of the terminal where there is a digital edge the device uses to start the task.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetDigEdgeArmStartTrigSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigEdgeArmStartTrigSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the name of the terminal where there is a digital edge the device uses to start the task.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetDigEdgeArmStartTrigSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigEdgeArmStartTrigSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the name of the terminal where there is a digital edge the device uses to start the task.</summary>
        public void ResetDigEdgeArmStartTrigSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigEdgeArmStartTrigSrc(handle), logger);
        }
        
        /// <summary>Queries on which edge of the digital signal the task starts acquiring or generating samples.</summary>
        /// <param name="data">Value of the property as a Edge1.</param>
        public void GetDigEdgeArmStartTrigEdge(out NationalInstruments.DAQmx.Api.Internal.Edge1 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.Edge1)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigEdgeArmStartTrigEdge(handle, ref data), logger);
        }
        
        /// <summary>Specifies on which edge of the digital signal the task starts acquiring or generating samples.</summary>
        /// <param name="data">Value of the property as a Edge1.</param>
        public void SetDigEdgeArmStartTrigEdge(NationalInstruments.DAQmx.Api.Internal.Edge1 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigEdgeArmStartTrigEdge(handle, data), logger);
        }
        
        /// <summary>Specifies on which edge of the digital signal the task starts acquiring or generating samples.</summary>
        public void ResetDigEdgeArmStartTrigEdge() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigEdgeArmStartTrigEdge(handle), logger);
        }
        
        /// <summary>Queries whether to apply a digital filter to the digital edge arm start trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetDigEdgeArmStartTrigDigFltrEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigEdgeArmStartTrigDigFltrEnable(handle, ref data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the digital edge arm start trigger signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetDigEdgeArmStartTrigDigFltrEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigEdgeArmStartTrigDigFltrEnable(handle, data), logger);
        }
        
        /// <summary>Specifies whether to apply a digital filter to the digital edge arm start trigger signal.</summary>
        public void ResetDigEdgeArmStartTrigDigFltrEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigEdgeArmStartTrigDigFltrEnable(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetDigEdgeArmStartTrigDigFltrMinPulseWidth(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the minimum pulse width the device recognizes as an edge.</para>
        /// <para>Units: seconds.</para>
        /// </summary>
        public void ResetDigEdgeArmStartTrigDigFltrMinPulseWidth() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle), logger);
        }
        
        /// <summary>Queries the input terminal of the signal to use as the timebase of the arm start trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out string data) {
            uint bufferSize = 0;
            NationalInstruments.DAQmx.Api.Internal.Utf8.Builder buffer;
            int errorCode;
            for (;;) {
                buffer = new NationalInstruments.DAQmx.Api.Internal.Utf8.Builder(((int)(bufferSize)));
                errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle, buffer.Bytes, bufferSize);
                if (((errorCode == -200234) 
                            || (errorCode == 200026))) {
                    bufferSize = 0;
                    continue;
                }
                if (((0 < errorCode) 
                            && (bufferSize == 0))) {
                    bufferSize = ((uint)(errorCode));
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the arm start trigger digital filter.</summary>
        /// <param name="data">Value of the property as a String.</param>
        public void SetDigEdgeArmStartTrigDigFltrTimebaseSrc(string data) {
            byte[] buffer = NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle, buffer), logger);
        }
        
        /// <summary>Specifies the input terminal of the signal to use as the timebase of the arm start trigger digital filter.</summary>
        public void ResetDigEdgeArmStartTrigDigFltrTimebaseSrc() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the rate of the arm start trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetDigEdgeArmStartTrigDigFltrTimebaseRate(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the arm start trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetDigEdgeArmStartTrigDigFltrTimebaseRate(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseRate(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the rate of the arm start trigger digital filter timebase.</para>
        /// <para>Units: Hz.</para>
        /// </summary>
        public void ResetDigEdgeArmStartTrigDigFltrTimebaseRate() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseRate(handle), logger);
        }
        
        /// <summary>
        /// <para>Indicates whether the device synchronizes recognition of transitions in the start trigger signal with the</para>
        /// <para>Sample Clock. If you set this property to TRUE, the device only recognizes and responds to transitions in</para>
        /// <para>the start trigger signal while the task is running. If you set this property to FALSE, the device</para>
        /// <para>recognizes and responds to transitions in the start trigger signal immediately as you configure the</para>
        /// <para>start trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetDigEdgeArmStartTrigDigSyncEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetDigEdgeArmStartTrigDigSyncEnable(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the start trigger signal with the</para>
        /// <para>Sample Clock. If you set this property to TRUE, the device only recognizes and responds to transitions in</para>
        /// <para>the start trigger signal while the task is running. If you set this property to FALSE, the device</para>
        /// <para>recognizes and responds to transitions in the start trigger signal immediately as you configure the</para>
        /// <para>start trigger.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetDigEdgeArmStartTrigDigSyncEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetDigEdgeArmStartTrigDigSyncEnable(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device synchronizes recognition of transitions in the start trigger signal with the</para>
        /// <para>Sample Clock. If you set this property to TRUE, the device only recognizes and responds to transitions in</para>
        /// <para>the start trigger signal while the task is running. If you set this property to FALSE, the device</para>
        /// <para>recognizes and responds to transitions in the start trigger signal immediately as you configure the</para>
        /// <para>start trigger.</para>
        /// </summary>
        public void ResetDigEdgeArmStartTrigDigSyncEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetDigEdgeArmStartTrigDigSyncEnable(handle), logger);
        }
        
        /// <summary>Queries the time this signal occurs.</summary>
        /// <param name="data">Value of the property as a DateTime.</param>
        public void GetArmStartTrigTrigWhen(out System.DateTime data) {
            NationalInstruments.DAQmx.Api.Internal.CVITime cviData;
            int errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetArmStartTrigTrigWhen(handle, out cviData);
            data = NationalInstruments.DAQmx.Api.Internal.DaqTypeConversion.CVITimeToDateTime(cviData);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Specifies the time this signal occurs.</summary>
        /// <param name="data">Value of the property as a DateTime.</param>
        public void SetArmStartTrigTrigWhen(System.DateTime data) {
            NationalInstruments.DAQmx.Api.Internal.CVITime cviData = NationalInstruments.DAQmx.Api.Internal.DaqTypeConversion.DateTimeToCVITime(data);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetArmStartTrigTrigWhen(handle, cviData), logger);
        }
        
        /// <summary>Specifies the time this signal occurs.</summary>
        public void ResetArmStartTrigTrigWhen() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetArmStartTrigTrigWhen(handle), logger);
        }
        
        /// <summary>Queries the timescale of the signal.</summary>
        /// <param name="data">Value of the property as a Timescale2.</param>
        public void GetArmStartTrigTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.Timescale2)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetArmStartTrigTimescale(handle, ref data), logger);
        }
        
        /// <summary>Specifies the timescale of the signal.</summary>
        /// <param name="data">Value of the property as a Timescale2.</param>
        public void SetArmStartTrigTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetArmStartTrigTimescale(handle, data), logger);
        }
        
        /// <summary>Specifies the timescale of the signal.</summary>
        public void ResetArmStartTrigTimescale() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetArmStartTrigTimescale(handle), logger);
        }
        
        /// <summary>Queries whether to record the timestamp for this signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetArmStartTrigTimestampEnable(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetArmStartTrigTimestampEnable(handle, ref data), logger);
        }
        
        /// <summary>Specifies whether to record the timestamp for this signal.</summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetArmStartTrigTimestampEnable(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetArmStartTrigTimestampEnable(handle, data), logger);
        }
        
        /// <summary>Specifies whether to record the timestamp for this signal.</summary>
        public void ResetArmStartTrigTimestampEnable() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetArmStartTrigTimestampEnable(handle), logger);
        }
        
        /// <summary>Queries the timescale of the attribute.</summary>
        /// <param name="data">Value of the property as a Timescale2.</param>
        public void GetArmStartTrigTimestampTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.Timescale2)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetArmStartTrigTimestampTimescale(handle, ref data), logger);
        }
        
        /// <summary>Specifies the timescale of the attribute.</summary>
        /// <param name="data">Value of the property as a Timescale2.</param>
        public void SetArmStartTrigTimestampTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetArmStartTrigTimestampTimescale(handle, data), logger);
        }
        
        /// <summary>Specifies the timescale of the attribute.</summary>
        public void ResetArmStartTrigTimestampTimescale() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetArmStartTrigTimestampTimescale(handle), logger);
        }
        
        /// <summary>Queries the timestamp.</summary>
        /// <param name="data">Value of the property as a DateTime.</param>
        public void GetArmStartTrigTimestampVal(out System.DateTime data) {
            NationalInstruments.DAQmx.Api.Internal.CVITime cviData;
            int errorCode = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetArmStartTrigTimestampVal(handle, out cviData);
            data = NationalInstruments.DAQmx.Api.Internal.DaqTypeConversion.CVITimeToDateTime(cviData);
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errorCode, logger);
        }
        
        /// <summary>Queries the level of synchronization the driver uses when performing a trigger.</summary>
        /// <param name="data">Value of the property as a SyncType.</param>
        public void GetTriggerSyncType(out NationalInstruments.DAQmx.Api.Internal.SyncType data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.SyncType)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetTriggerSyncType(handle, ref data), logger);
        }
        
        /// <summary>Specifies the level of synchronization the driver uses when performing a trigger.</summary>
        /// <param name="data">Value of the property as a SyncType.</param>
        public void SetTriggerSyncType(NationalInstruments.DAQmx.Api.Internal.SyncType data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetTriggerSyncType(handle, data), logger);
        }
        
        /// <summary>Specifies the level of synchronization the driver uses when performing a trigger.</summary>
        public void ResetTriggerSyncType() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetTriggerSyncType(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the period of time between the device receiving one watchdog packet and the device receiving the</para>
        /// <para>next watchdog packet before the device times out. If the watchdog timer expires, the watchdog expiration</para>
        /// <para>trigger sets the device output lines to their respective states. A network device sends packets at a regular</para>
        /// <para>interval to inform the device that the device and network are still functioning properly. If the device</para>
        /// <para>does not receive a packet within the timeout period, a watchdog timer expires. Specify the watchdog timer</para>
        /// <para>software line state in the watchdog output states property. Use the network device function to enable or</para>
        /// <para>disable the watchdog timer. You can pet the watchdog timer and extend the time between packets, and&#xD;&#xA;specify the state of the device output lines during the watchdog timeout period.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void GetWatchdogTimeout(out double data) {
            data = 0.0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetWatchdogTimeout(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the period of time between the device receiving one watchdog packet and the device receiving the</para>
        /// <para>next watchdog packet before the device times out. If the watchdog timer expires, the watchdog expiration</para>
        /// <para>trigger sets the device output lines to their respective states. A network device sends packets at a regular</para>
        /// <para>interval to inform the device that the device and network are still functioning properly. If the device</para>
        /// <para>does not receive a packet within the timeout period, a watchdog timer expires. Specify the watchdog timer</para>
        /// <para>software line state in the watchdog output states property. Use the network device function to enable or</para>
        /// <para>disable the watchdog timer. You can pet the watchdog timer and extend the time between packets, and&#xD;&#xA;specify the state of the device output lines during the watchdog timeout period.</para>
        /// </summary>
        /// <param name="data">Value of the property as a double.</param>
        public void SetWatchdogTimeout(double data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetWatchdogTimeout(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the period of time between the device receiving one watchdog packet and the device receiving the</para>
        /// <para>next watchdog packet before the device times out. If the watchdog timer expires, the watchdog expiration</para>
        /// <para>trigger sets the device output lines to their respective states. A network device sends packets at a regular</para>
        /// <para>interval to inform the device that the device and network are still functioning properly. If the device</para>
        /// <para>does not receive a packet within the timeout period, a watchdog timer expires. Specify the watchdog timer</para>
        /// <para>software line state in the watchdog output states property. Use the network device function to enable or</para>
        /// <para>disable the watchdog timer. You can pet the watchdog timer and extend the time between packets, and&#xD;&#xA;specify the state of the device output lines during the watchdog timeout period.</para>
        /// </summary>
        public void ResetWatchdogTimeout() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetWatchdogTimeout(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries the type of trigger to use to generate the specified event when the watchdog timer expires. When</para>
        /// <para>you specify a trigger for the occurrence of an event, you eliminate the need for the processor to be</para>
        /// <para>involved. DAQCard devices do not support this&#xD;&#xA;property.</para>
        /// </summary>
        /// <param name="data">Value of the property as a TriggerType4. Default value: DAQmx_ValExpirTrigType_None.</param>
        public void GetWatchdogExpirTrigType(out NationalInstruments.DAQmx.Api.Internal.TriggerType4 data) {
            data = ((NationalInstruments.DAQmx.Api.Internal.TriggerType4)(0));
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetWatchdogExpirTrigType(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the type of trigger to use to generate the specified event when the watchdog timer expires. When</para>
        /// <para>you specify a trigger for the occurrence of an event, you eliminate the need for the processor to be</para>
        /// <para>involved. DAQCard devices do not support this&#xD;&#xA;property.</para>
        /// </summary>
        /// <param name="data">Value of the property as a TriggerType4. Default value: DAQmx_ValExpirTrigType_None.</param>
        public void SetWatchdogExpirTrigType(NationalInstruments.DAQmx.Api.Internal.TriggerType4 data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetWatchdogExpirTrigType(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies the type of trigger to use to generate the specified event when the watchdog timer expires. When</para>
        /// <para>you specify a trigger for the occurrence of an event, you eliminate the need for the processor to be</para>
        /// <para>involved. DAQCard devices do not support this&#xD;&#xA;property.</para>
        /// </summary>
        public void ResetWatchdogExpirTrigType() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetWatchdogExpirTrigType(handle), logger);
        }
        
        /// <summary>
        /// <para>Queries whether the device asserts the watchdog expiration trigger event if it detects a network connection</para>
        /// <para>loss.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void GetWatchdogExpirTrigTrigOnNetworkConnLoss(out int data) {
            data = 0;
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetWatchdogExpirTrigTrigOnNetworkConnLoss(handle, ref data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device asserts the watchdog expiration trigger event if it detects a network connection</para>
        /// <para>loss.</para>
        /// </summary>
        /// <param name="data">Value of the property as a Int32.</param>
        public void SetWatchdogExpirTrigTrigOnNetworkConnLoss(int data) {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetWatchdogExpirTrigTrigOnNetworkConnLoss(handle, data), logger);
        }
        
        /// <summary>
        /// <para>Specifies whether the device asserts the watchdog expiration trigger event if it detects a network connection</para>
        /// <para>loss.</para>
        /// </summary>
        public void ResetWatchdogExpirTrigTrigOnNetworkConnLoss() {
            NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetWatchdogExpirTrigTrigOnNetworkConnLoss(handle), logger);
        }
        #endregion
    }
}
