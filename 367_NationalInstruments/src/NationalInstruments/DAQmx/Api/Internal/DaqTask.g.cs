using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        public virtual void SetCICountEdgesGateDigFltrMinPulseWidth(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateDigFltrMinPulseWidth(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCICountEdgesGateDigFltrMinPulseWidth(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateDigFltrMinPulseWidth(handle, channel_nativeData), logger);
        }
        public virtual void GetCICountEdgesGateDigFltrTimebaseSrc(string channel, out string data)
        {
            Int32 returnValue_;
            Int32 size_native_;
            Utf8.Builder data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            size_native_ = 0;
            while (true)
            {
                data_nativeData = new Utf8.Builder(size_native_);
                returnValue_ = Native.DAQmxGetCICountEdgesGateDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData.Bytes, (UInt32)size_native_);
                if (returnValue_ != -200234 && returnValue_ != 200026)
                {
                    if (returnValue_ <= 0 || size_native_ != 0)
                        break;
                    size_native_ = returnValue_;
                }
                else
                {
                    size_native_ = 0;
                }
            }
            data = data_nativeData.ToString();
            DaqException.ThrowOnError(returnValue_, logger);
        }
        public virtual void SetCICountEdgesGateDigFltrTimebaseSrc(string channel, string data)
        {
            Byte[] data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data_nativeData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData), logger);
        }
        public virtual void ResetCICountEdgesGateDigFltrTimebaseSrc(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateDigFltrTimebaseSrc(handle, channel_nativeData), logger);
        }
        public virtual void GetCICountEdgesGateDigFltrTimebaseRate(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateDigFltrTimebaseRate(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCICountEdgesGateDigFltrTimebaseRate(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateDigFltrTimebaseRate(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCICountEdgesGateDigFltrTimebaseRate(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateDigFltrTimebaseRate(handle, channel_nativeData), logger);
        }
        public virtual void GetCICountEdgesGateWhen(string channel, out Level1 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateWhen(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCICountEdgesGateWhen(string channel, Level1 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateWhen(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCICountEdgesGateWhen(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateWhen(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleTerm(string channel, out string data)
        {
            Int32 returnValue_;
            Int32 size_native_;
            Utf8.Builder data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            size_native_ = 0;
            while (true)
            {
                data_nativeData = new Utf8.Builder(size_native_);
                returnValue_ = Native.DAQmxGetCIDutyCycleTerm(handle, channel_nativeData, data_nativeData.Bytes, (UInt32)size_native_);
                if (returnValue_ != -200234 && returnValue_ != 200026)
                {
                    if (returnValue_ <= 0 || size_native_ != 0)
                        break;
                    size_native_ = returnValue_;
                }
                else
                {
                    size_native_ = 0;
                }
            }
            data = data_nativeData.ToString();
            DaqException.ThrowOnError(returnValue_, logger);
        }
        public virtual void SetCIDutyCycleTerm(string channel, string data)
        {
            Byte[] data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data_nativeData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleTerm(handle, channel_nativeData, data_nativeData), logger);
        }
        public virtual void ResetCIDutyCycleTerm(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleTerm(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleTermCfg(string channel, out InputTermCfg2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIDutyCycleTermCfg(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIDutyCycleTermCfg(string channel, InputTermCfg2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleTermCfg(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIDutyCycleTermCfg(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleTermCfg(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIDutyCycleLogicLvlBehavior(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIDutyCycleLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleLogicLvlBehavior(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIDutyCycleLogicLvlBehavior(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleLogicLvlBehavior(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleDigFltrEnable(string channel, out Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIDutyCycleDigFltrEnable(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIDutyCycleDigFltrEnable(string channel, Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleDigFltrEnable(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIDutyCycleDigFltrEnable(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleDigFltrEnable(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleDigFltrMinPulseWidth(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIDutyCycleDigFltrMinPulseWidth(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIDutyCycleDigFltrMinPulseWidth(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleDigFltrMinPulseWidth(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIDutyCycleDigFltrMinPulseWidth(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleDigFltrMinPulseWidth(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleDigFltrTimebaseSrc(string channel, out string data)
        {
            Int32 returnValue_;
            Int32 size_native_;
            Utf8.Builder data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            size_native_ = 0;
            while (true)
            {
                data_nativeData = new Utf8.Builder(size_native_);
                returnValue_ = Native.DAQmxGetCIDutyCycleDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData.Bytes, (UInt32)size_native_);
                if (returnValue_ != -200234 && returnValue_ != 200026)
                {
                    if (returnValue_ <= 0 || size_native_ != 0)
                        break;
                    size_native_ = returnValue_;
                }
                else
                {
                    size_native_ = 0;
                }
            }
            data = data_nativeData.ToString();
            DaqException.ThrowOnError(returnValue_, logger);
        }
        public virtual void SetCIDutyCycleDigFltrTimebaseSrc(string channel, string data)
        {
            Byte[] data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data_nativeData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData), logger);
        }
        public virtual void ResetCIDutyCycleDigFltrTimebaseSrc(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleDigFltrTimebaseSrc(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleDigFltrTimebaseRate(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIDutyCycleDigFltrTimebaseRate(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIDutyCycleDigFltrTimebaseRate(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleDigFltrTimebaseRate(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIDutyCycleDigFltrTimebaseRate(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleDigFltrTimebaseRate(handle, channel_nativeData), logger);
        }
        public virtual void GetCIDutyCycleStartingEdge(string channel, out Edge1 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIDutyCycleStartingEdge(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIDutyCycleStartingEdge(string channel, Edge1 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDutyCycleStartingEdge(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIDutyCycleStartingEdge(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDutyCycleStartingEdge(handle, channel_nativeData), logger);
        }
        public virtual void GetCIAngEncoderUnits(string channel, out AngleUnits2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIAngEncoderUnits(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIAngEncoderUnits(string channel, AngleUnits2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIAngEncoderUnits(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIAngEncoderUnits(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIAngEncoderUnits(handle, channel_nativeData), logger);
        }
        public virtual void GetCIAngEncoderPulsesPerRev(string channel, out UInt32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIAngEncoderPulsesPerRev(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIAngEncoderPulsesPerRev(string channel, UInt32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIAngEncoderPulsesPerRev(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIAngEncoderPulsesPerRev(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIAngEncoderPulsesPerRev(handle, channel_nativeData), logger);
        }
        public virtual void GetCIAngEncoderInitialAngle(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIAngEncoderInitialAngle(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIAngEncoderInitialAngle(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIAngEncoderInitialAngle(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIAngEncoderInitialAngle(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIAngEncoderInitialAngle(handle, channel_nativeData), logger);
        }
        public virtual void GetCILinEncoderUnits(string channel, out LengthUnits3 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCILinEncoderUnits(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCILinEncoderUnits(string channel, LengthUnits3 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCILinEncoderUnits(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCILinEncoderUnits(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCILinEncoderUnits(handle, channel_nativeData), logger);
        }
        public virtual void GetCILinEncoderDistPerPulse(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCILinEncoderDistPerPulse(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCILinEncoderDistPerPulse(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCILinEncoderDistPerPulse(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCILinEncoderDistPerPulse(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCILinEncoderDistPerPulse(handle, channel_nativeData), logger);
        }
        public virtual void GetCILinEncoderInitialPos(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCILinEncoderInitialPos(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCILinEncoderInitialPos(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCILinEncoderInitialPos(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCILinEncoderInitialPos(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCILinEncoderInitialPos(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderDecodingType(string channel, out EncoderType2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderDecodingType(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderDecodingType(string channel, EncoderType2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderDecodingType(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderDecodingType(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderDecodingType(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputTerm(string channel, out string data)
        {
            Int32 returnValue_;
            Int32 size_native_;
            Utf8.Builder data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            size_native_ = 0;
            while (true)
            {
                data_nativeData = new Utf8.Builder(size_native_);
                returnValue_ = Native.DAQmxGetCIEncoderAInputTerm(handle, channel_nativeData, data_nativeData.Bytes, (UInt32)size_native_);
                if (returnValue_ != -200234 && returnValue_ != 200026)
                {
                    if (returnValue_ <= 0 || size_native_ != 0)
                        break;
                    size_native_ = returnValue_;
                }
                else
                {
                    size_native_ = 0;
                }
            }
            data = data_nativeData.ToString();
            DaqException.ThrowOnError(returnValue_, logger);
        }
        public virtual void SetCIEncoderAInputTerm(string channel, string data)
        {
            Byte[] data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data_nativeData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputTerm(handle, channel_nativeData, data_nativeData), logger);
        }
        public virtual void ResetCIEncoderAInputTerm(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputTerm(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputTermCfg(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderAInputTermCfg(string channel, InputTermCfg2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputTermCfg(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderAInputTermCfg(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputTermCfg(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputLogicLvlBehavior(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputLogicLvlBehavior(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderAInputLogicLvlBehavior(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputLogicLvlBehavior(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputDigFltrEnable(string channel, out Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigFltrEnable(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderAInputDigFltrEnable(string channel, Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrEnable(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderAInputDigFltrEnable(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrEnable(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigFltrMinPulseWidth(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderAInputDigFltrMinPulseWidth(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrMinPulseWidth(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderAInputDigFltrMinPulseWidth(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrMinPulseWidth(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
        {
            Int32 returnValue_;
            Int32 size_native_;
            Utf8.Builder data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            size_native_ = 0;
            while (true)
            {
                data_nativeData = new Utf8.Builder(size_native_);
                returnValue_ = Native.DAQmxGetCIEncoderAInputDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData.Bytes, (UInt32)size_native_);
                if (returnValue_ != -200234 && returnValue_ != 200026)
                {
                    if (returnValue_ <= 0 || size_native_ != 0)
                        break;
                    size_native_ = returnValue_;
                }
                else
                {
                    size_native_ = 0;
                }
            }
            data = data_nativeData.ToString();
            DaqException.ThrowOnError(returnValue_, logger);
        }
        public virtual void SetCIEncoderAInputDigFltrTimebaseSrc(string channel, string data)
        {
            Byte[] data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data_nativeData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData), logger);
        }
        public virtual void ResetCIEncoderAInputDigFltrTimebaseSrc(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrTimebaseSrc(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputDigFltrTimebaseRate(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigFltrTimebaseRate(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderAInputDigFltrTimebaseRate(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrTimebaseRate(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderAInputDigFltrTimebaseRate(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrTimebaseRate(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderAInputDigSyncEnable(string channel, out Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigSyncEnable(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderAInputDigSyncEnable(string channel, Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigSyncEnable(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderAInputDigSyncEnable(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigSyncEnable(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputTerm(string channel, out string data)
        {
            Int32 returnValue_;
            Int32 size_native_;
            Utf8.Builder data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            size_native_ = 0;
            while (true)
            {
                data_nativeData = new Utf8.Builder(size_native_);
                returnValue_ = Native.DAQmxGetCIEncoderBInputTerm(handle, channel_nativeData, data_nativeData.Bytes, (UInt32)size_native_);
                if (returnValue_ != -200234 && returnValue_ != 200026)
                {
                    if (returnValue_ <= 0 || size_native_ != 0)
                        break;
                    size_native_ = returnValue_;
                }
                else
                {
                    size_native_ = 0;
                }
            }
            data = data_nativeData.ToString();
            DaqException.ThrowOnError(returnValue_, logger);
        }
        public virtual void SetCIEncoderBInputTerm(string channel, string data)
        {
            Byte[] data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data_nativeData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputTerm(handle, channel_nativeData, data_nativeData), logger);
        }
        public virtual void ResetCIEncoderBInputTerm(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputTerm(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputTermCfg(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderBInputTermCfg(string channel, InputTermCfg2 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputTermCfg(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderBInputTermCfg(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputTermCfg(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputLogicLvlBehavior(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputLogicLvlBehavior(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderBInputLogicLvlBehavior(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputLogicLvlBehavior(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputDigFltrEnable(string channel, out Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrEnable(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderBInputDigFltrEnable(string channel, Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrEnable(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderBInputDigFltrEnable(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrEnable(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrMinPulseWidth(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderBInputDigFltrMinPulseWidth(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrMinPulseWidth(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrMinPulseWidth(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputDigFltrTimebaseSrc(string channel, out string data)
        {
            Int32 returnValue_;
            Int32 size_native_;
            Utf8.Builder data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            size_native_ = 0;
            while (true)
            {
                data_nativeData = new Utf8.Builder(size_native_);
                returnValue_ = Native.DAQmxGetCIEncoderBInputDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData.Bytes, (UInt32)size_native_);
                if (returnValue_ != -200234 && returnValue_ != 200026)
                {
                    if (returnValue_ <= 0 || size_native_ != 0)
                        break;
                    size_native_ = returnValue_;
                }
                else
                {
                    size_native_ = 0;
                }
            }
            data = data_nativeData.ToString();
            DaqException.ThrowOnError(returnValue_, logger);
        }
        public virtual void SetCIEncoderBInputDigFltrTimebaseSrc(string channel, string data)
        {
            Byte[] data_nativeData;
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data_nativeData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrTimebaseSrc(handle, channel_nativeData, data_nativeData), logger);
        }
        public virtual void ResetCIEncoderBInputDigFltrTimebaseSrc(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrTimebaseSrc(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputDigFltrTimebaseRate(string channel, out double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrTimebaseRate(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderBInputDigFltrTimebaseRate(string channel, double data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrTimebaseRate(handle, channel_nativeData, data), logger);
        }
        public virtual void ResetCIEncoderBInputDigFltrTimebaseRate(string channel)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrTimebaseRate(handle, channel_nativeData), logger);
        }
        public virtual void GetCIEncoderBInputDigSyncEnable(string channel, out Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigSyncEnable(handle, channel_nativeData, ref data), logger);
        }
        public virtual void SetCIEncoderBInputDigSyncEnable(string channel, Int32 data)
        {
            Byte[] channel_nativeData;
            channel_nativeData = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigSyncEnable(handle, channel_nativeData, data), logger);
        }
    }
}
