using System;

// This is special generated code.  DO NOT EDIT BY HAND

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        #region CICountEdgesDigFltrTimebaseRate

        public virtual void SetCICountEdgesDigFltrTimebaseRate(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrTimebaseRate(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesDigFltrTimebaseRate(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrTimebaseRate(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesDigSyncEnable

        public virtual void GetCICountEdgesDigSyncEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigSyncEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesDigSyncEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigSyncEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesDigSyncEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigSyncEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesDir

        public virtual void GetCICountEdgesDir(string channel, out CountDirection1 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDir(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesDir(string channel, CountDirection1 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDir(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesDir(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDir(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesDirTerm

        public virtual void GetCICountEdgesDirTerm(string channel, out string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);

            // The required length is not known in advance, so use a loop to grow
            // the buffer
            int size;
            Utf8.Builder dataUtf8Chars;
            {
                int tempSize = 0;
                while (true)
                {
                    dataUtf8Chars = new Utf8.Builder(tempSize);
                    size = Native.DAQmxGetCICountEdgesDirTerm(handle, channelUtf8Chars, dataUtf8Chars.Bytes, (uint)tempSize);
                    if (size == -200234 || size == 200026)
                    {
                        tempSize = 0;
                        continue;
                    }
                    else if (0 < size && tempSize == 0)
                    {
                        tempSize = size;
                        continue;
                    }

                    break;
                }
            }
            data = dataUtf8Chars.ToString();
            DaqException.ThrowOnError(size, logger);
        }
        
        public virtual void SetCICountEdgesDirTerm(string channel, string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
        	var dataUtf8Chars = Utf8.ConvertString(data);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDirTerm(handle, channelUtf8Chars, dataUtf8Chars), logger);
        }
        
        public virtual void ResetCICountEdgesDirTerm(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDirTerm(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirTermCfg

        public virtual void GetCICountEdgesCountDirTermCfg(string channel, out InputTermCfg2 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirTermCfg(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirTermCfg(string channel, InputTermCfg2 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirTermCfg(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirTermCfg(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirTermCfg(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirLogicLvlBehavior

        public virtual void GetCICountEdgesCountDirLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirLogicLvlBehavior(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirLogicLvlBehavior(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirLogicLvlBehavior(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirLogicLvlBehavior(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirThreshVoltage

        public virtual void GetCICountEdgesCountDirThreshVoltage(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirThreshVoltage(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirThreshVoltage(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirThreshVoltage(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirThreshVoltage(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirThreshVoltage(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirHyst

        public virtual void GetCICountEdgesCountDirHyst(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirHyst(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirHyst(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirHyst(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirHyst(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirHyst(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirDigFltrEnable

        public virtual void GetCICountEdgesCountDirDigFltrEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigFltrEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirDigFltrEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirDigFltrEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirDigFltrMinPulseWidth

        public virtual void GetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigFltrMinPulseWidth(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrMinPulseWidth(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirDigFltrMinPulseWidth(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrMinPulseWidth(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirDigFltrTimebaseSrc

        public virtual void GetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, out string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);

            // The required length is not known in advance, so use a loop to grow
            // the buffer
            int size;
            Utf8.Builder dataUtf8Chars;
            {
                int tempSize = 0;
                while (true)
                {
                    dataUtf8Chars = new Utf8.Builder(tempSize);
                    size = Native.DAQmxGetCICountEdgesCountDirDigFltrTimebaseSrc(handle, channelUtf8Chars, dataUtf8Chars.Bytes, (uint)tempSize);
                    if (size == -200234 || size == 200026)
                    {
                        tempSize = 0;
                        continue;
                    }
                    else if (0 < size && tempSize == 0)
                    {
                        tempSize = size;
                        continue;
                    }

                    break;
                }
            }
            data = dataUtf8Chars.ToString();
            DaqException.ThrowOnError(size, logger);
        }
        
        public virtual void SetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
        	var dataUtf8Chars = Utf8.ConvertString(data);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrTimebaseSrc(handle, channelUtf8Chars, dataUtf8Chars), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirDigFltrTimebaseSrc(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrTimebaseSrc(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirDigFltrTimebaseRate

        public virtual void GetCICountEdgesCountDirDigFltrTimebaseRate(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigFltrTimebaseRate(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirDigFltrTimebaseRate(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrTimebaseRate(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirDigFltrTimebaseRate(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrTimebaseRate(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountDirDigSyncEnable

        public virtual void GetCICountEdgesCountDirDigSyncEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigSyncEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountDirDigSyncEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigSyncEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountDirDigSyncEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigSyncEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesInitialCnt

        public virtual void GetCICountEdgesInitialCnt(string channel, out UInt32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesInitialCnt(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesInitialCnt(string channel, UInt32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesInitialCnt(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesInitialCnt(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesInitialCnt(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesActiveEdge

        public virtual void GetCICountEdgesActiveEdge(string channel, out Edge1 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesActiveEdge(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesActiveEdge(string channel, Edge1 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesActiveEdge(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesActiveEdge(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesActiveEdge(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetEnable

        public virtual void GetCICountEdgesCountResetEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetResetCount

        public virtual void GetCICountEdgesCountResetResetCount(string channel, out UInt32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetResetCount(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetResetCount(string channel, UInt32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetResetCount(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetResetCount(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetResetCount(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetTerm

        public virtual void GetCICountEdgesCountResetTerm(string channel, out string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);

            // The required length is not known in advance, so use a loop to grow
            // the buffer
            int size;
            Utf8.Builder dataUtf8Chars;
            {
                int tempSize = 0;
                while (true)
                {
                    dataUtf8Chars = new Utf8.Builder(tempSize);
                    size = Native.DAQmxGetCICountEdgesCountResetTerm(handle, channelUtf8Chars, dataUtf8Chars.Bytes, (uint)tempSize);
                    if (size == -200234 || size == 200026)
                    {
                        tempSize = 0;
                        continue;
                    }
                    else if (0 < size && tempSize == 0)
                    {
                        tempSize = size;
                        continue;
                    }

                    break;
                }
            }
            data = dataUtf8Chars.ToString();
            DaqException.ThrowOnError(size, logger);
        }
        
        public virtual void SetCICountEdgesCountResetTerm(string channel, string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
        	var dataUtf8Chars = Utf8.ConvertString(data);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetTerm(handle, channelUtf8Chars, dataUtf8Chars), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetTerm(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetTerm(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetTermCfg

        public virtual void GetCICountEdgesCountResetTermCfg(string channel, out InputTermCfg2 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetTermCfg(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetTermCfg(string channel, InputTermCfg2 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetTermCfg(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetTermCfg(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetTermCfg(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetLogicLvlBehavior

        public virtual void GetCICountEdgesCountResetLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetLogicLvlBehavior(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetLogicLvlBehavior(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetLogicLvlBehavior(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetLogicLvlBehavior(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetThreshVoltage

        public virtual void GetCICountEdgesCountResetThreshVoltage(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetThreshVoltage(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetThreshVoltage(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetThreshVoltage(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetThreshVoltage(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetThreshVoltage(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetHyst

        public virtual void GetCICountEdgesCountResetHyst(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetHyst(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetHyst(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetHyst(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetHyst(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetHyst(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetDigFltrEnable

        public virtual void GetCICountEdgesCountResetDigFltrEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetDigFltrEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetDigFltrEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetDigFltrEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetDigFltrEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetDigFltrEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetDigFltrMinPulseWidth

        public virtual void GetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetDigFltrMinPulseWidth(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetDigFltrMinPulseWidth(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetDigFltrMinPulseWidth(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetDigFltrMinPulseWidth(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetDigFltrTimebaseSrc

        public virtual void GetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, out string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);

            // The required length is not known in advance, so use a loop to grow
            // the buffer
            int size;
            Utf8.Builder dataUtf8Chars;
            {
                int tempSize = 0;
                while (true)
                {
                    dataUtf8Chars = new Utf8.Builder(tempSize);
                    size = Native.DAQmxGetCICountEdgesCountResetDigFltrTimebaseSrc(handle, channelUtf8Chars, dataUtf8Chars.Bytes, (uint)tempSize);
                    if (size == -200234 || size == 200026)
                    {
                        tempSize = 0;
                        continue;
                    }
                    else if (0 < size && tempSize == 0)
                    {
                        tempSize = size;
                        continue;
                    }

                    break;
                }
            }
            data = dataUtf8Chars.ToString();
            DaqException.ThrowOnError(size, logger);
        }
        
        public virtual void SetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
        	var dataUtf8Chars = Utf8.ConvertString(data);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetDigFltrTimebaseSrc(handle, channelUtf8Chars, dataUtf8Chars), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetDigFltrTimebaseSrc(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetDigFltrTimebaseSrc(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetDigFltrTimebaseRate

        public virtual void GetCICountEdgesCountResetDigFltrTimebaseRate(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetDigFltrTimebaseRate(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetDigFltrTimebaseRate(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetDigFltrTimebaseRate(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetDigFltrTimebaseRate(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetDigFltrTimebaseRate(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetDigSyncEnable

        public virtual void GetCICountEdgesCountResetDigSyncEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetDigSyncEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetDigSyncEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetDigSyncEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetDigSyncEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetDigSyncEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesCountResetActiveEdge

        public virtual void GetCICountEdgesCountResetActiveEdge(string channel, out Edge1 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetActiveEdge(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesCountResetActiveEdge(string channel, Edge1 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetActiveEdge(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesCountResetActiveEdge(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetActiveEdge(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateEnable

        public virtual void GetCICountEdgesGateEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesGateEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesGateEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateTerm

        public virtual void GetCICountEdgesGateTerm(string channel, out string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);

            // The required length is not known in advance, so use a loop to grow
            // the buffer
            int size;
            Utf8.Builder dataUtf8Chars;
            {
                int tempSize = 0;
                while (true)
                {
                    dataUtf8Chars = new Utf8.Builder(tempSize);
                    size = Native.DAQmxGetCICountEdgesGateTerm(handle, channelUtf8Chars, dataUtf8Chars.Bytes, (uint)tempSize);
                    if (size == -200234 || size == 200026)
                    {
                        tempSize = 0;
                        continue;
                    }
                    else if (0 < size && tempSize == 0)
                    {
                        tempSize = size;
                        continue;
                    }

                    break;
                }
            }
            data = dataUtf8Chars.ToString();
            DaqException.ThrowOnError(size, logger);
        }
        
        public virtual void SetCICountEdgesGateTerm(string channel, string data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
        	var dataUtf8Chars = Utf8.ConvertString(data);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateTerm(handle, channelUtf8Chars, dataUtf8Chars), logger);
        }
        
        public virtual void ResetCICountEdgesGateTerm(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateTerm(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateTermCfg

        public virtual void GetCICountEdgesGateTermCfg(string channel, out InputTermCfg2 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateTermCfg(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesGateTermCfg(string channel, InputTermCfg2 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateTermCfg(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesGateTermCfg(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateTermCfg(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateLogicLvlBehavior

        public virtual void GetCICountEdgesGateLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateLogicLvlBehavior(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesGateLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateLogicLvlBehavior(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesGateLogicLvlBehavior(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateLogicLvlBehavior(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateThreshVoltage

        public virtual void GetCICountEdgesGateThreshVoltage(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateThreshVoltage(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesGateThreshVoltage(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateThreshVoltage(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesGateThreshVoltage(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateThreshVoltage(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateHyst

        public virtual void GetCICountEdgesGateHyst(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateHyst(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesGateHyst(string channel, double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateHyst(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesGateHyst(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateHyst(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateDigFltrEnable

        public virtual void GetCICountEdgesGateDigFltrEnable(string channel, out Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateDigFltrEnable(handle, channelUtf8Chars,ref data), logger);
        }
        
        public virtual void SetCICountEdgesGateDigFltrEnable(string channel, Int32 data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesGateDigFltrEnable(handle, channelUtf8Chars, data), logger);
        }
        
        public virtual void ResetCICountEdgesGateDigFltrEnable(string channel)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesGateDigFltrEnable(handle, channelUtf8Chars), logger);
        }

        #endregion

        #region CICountEdgesGateDigFltrMinPulseWidth

        public virtual void GetCICountEdgesGateDigFltrMinPulseWidth(string channel, out double data)
        {
        	var channelUtf8Chars = Utf8.ConvertString(channel);
        	data = 0.0;
        	
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesGateDigFltrMinPulseWidth(handle, channelUtf8Chars,ref data), logger);
        }

        #endregion
    }
}
