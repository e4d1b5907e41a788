using System.Runtime.CompilerServices;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Core;
using Attributes = NationalInstruments.DAQmx.Internal.Id;
// Auto generated file - DO NOT EDIT.

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channels.
            /// </summary>
            public void AddCIEncoderZInputTermRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputTermRequest(single);
                }
            }
            
            public Dictionary<string, string> GetAllCIEncoderZInputTerm()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CIEncoderZInputTerm);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputTerm(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputTerm, value, true, activeChannel);
                AddCIEncoderZInputTermRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputTerm(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputTerm, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputTermCfgRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZInputTermCfg, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZInputTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(Attributes.CIEncoderZInputTermCfg, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputTermCfgRequest(single);
                }
            }
            
            public Dictionary<string, InputTermCfg2> GetAllCIEncoderZInputTermCfg()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(Attributes.CIEncoderZInputTermCfg);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputTermCfg(string activeChannel, InputTermCfg2 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputTermCfg, value, true, activeChannel);
                AddCIEncoderZInputTermCfgRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputTermCfg(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputTermCfg, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputLogicLvlBehaviorRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZInputLogicLvlBehavior, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZInputLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(Attributes.CIEncoderZInputLogicLvlBehavior, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputLogicLvlBehaviorRequest(single);
                }
            }
            
            public Dictionary<string, LogicLvlBehavior> GetAllCIEncoderZInputLogicLvlBehavior()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(Attributes.CIEncoderZInputLogicLvlBehavior);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputLogicLvlBehavior, value, true, activeChannel);
                AddCIEncoderZInputLogicLvlBehaviorRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputLogicLvlBehavior(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputLogicLvlBehavior, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrEnableRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZInputDigFltrEnable, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZInputDigFltrEnable(string activeChannel, out int data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIEncoderZInputDigFltrEnable, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputDigFltrEnableRequest(single);
                }
            }
            
            public Dictionary<string, int> GetAllCIEncoderZInputDigFltrEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIEncoderZInputDigFltrEnable);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputDigFltrEnable(string activeChannel, int value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputDigFltrEnable, value, true, activeChannel);
                AddCIEncoderZInputDigFltrEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputDigFltrEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputDigFltrEnable, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrMinPulseWidthRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZInputDigFltrMinPulseWidth, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZInputDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIEncoderZInputDigFltrMinPulseWidth, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputDigFltrMinPulseWidthRequest(single);
                }
            }
            
            public Dictionary<string, double> GetAllCIEncoderZInputDigFltrMinPulseWidth()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIEncoderZInputDigFltrMinPulseWidth);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputDigFltrMinPulseWidth(string activeChannel, double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputDigFltrMinPulseWidth, value, true, activeChannel);
                AddCIEncoderZInputDigFltrMinPulseWidthRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputDigFltrMinPulseWidth(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputDigFltrMinPulseWidth, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrTimebaseSrcRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZInputDigFltrTimebaseSrc, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZInputDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CIEncoderZInputDigFltrTimebaseSrc, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputDigFltrTimebaseSrcRequest(single);
                }
            }
            
            public Dictionary<string, string> GetAllCIEncoderZInputDigFltrTimebaseSrc()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CIEncoderZInputDigFltrTimebaseSrc);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputDigFltrTimebaseSrc(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputDigFltrTimebaseSrc, value, true, activeChannel);
                AddCIEncoderZInputDigFltrTimebaseSrcRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputDigFltrTimebaseSrc(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputDigFltrTimebaseSrc, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrTimebaseRateRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZInputDigFltrTimebaseRate, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZInputDigFltrTimebaseRate(string activeChannel, out double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIEncoderZInputDigFltrTimebaseRate, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputDigFltrTimebaseRateRequest(single);
                }
            }
            
            public Dictionary<string, double> GetAllCIEncoderZInputDigFltrTimebaseRate()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIEncoderZInputDigFltrTimebaseRate);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputDigFltrTimebaseRate(string activeChannel, double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputDigFltrTimebaseRate, value, true, activeChannel);
                AddCIEncoderZInputDigFltrTimebaseRateRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputDigFltrTimebaseRate(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputDigFltrTimebaseRate, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigSyncEnableRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZInputDigSyncEnable, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZInputDigSyncEnable(string activeChannel, out int data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIEncoderZInputDigSyncEnable, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZInputDigSyncEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZInputDigSyncEnableRequest(single);
                }
            }
            
            public Dictionary<string, int> GetAllCIEncoderZInputDigSyncEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIEncoderZInputDigSyncEnable);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZInputDigSyncEnable(string activeChannel, int value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZInputDigSyncEnable, value, true, activeChannel);
                AddCIEncoderZInputDigSyncEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZInputDigSyncEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZInputDigSyncEnable, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZIndexEnableRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZIndexEnable, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZIndexEnable(string activeChannel, out int data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIEncoderZIndexEnable, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZIndexEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZIndexEnableRequest(single);
                }
            }
            
            public Dictionary<string, int> GetAllCIEncoderZIndexEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIEncoderZIndexEnable);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZIndexEnable(string activeChannel, int value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZIndexEnable, value, true, activeChannel);
                AddCIEncoderZIndexEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZIndexEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZIndexEnable, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZIndexValRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZIndexVal, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZIndexVal(string activeChannel, out double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIEncoderZIndexVal, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZIndexValRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZIndexValRequest(single);
                }
            }
            
            public Dictionary<string, double> GetAllCIEncoderZIndexVal()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIEncoderZIndexVal);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZIndexVal(string activeChannel, double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZIndexVal, value, true, activeChannel);
                AddCIEncoderZIndexValRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZIndexVal(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZIndexVal, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZIndexPhaseRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIEncoderZIndexPhase, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIEncoderZIndexPhase(string activeChannel, out EncoderZIndexPhase1 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<EncoderZIndexPhase1>(Attributes.CIEncoderZIndexPhase, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIEncoderZIndexPhaseRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIEncoderZIndexPhaseRequest(single);
                }
            }
            
            public Dictionary<string, EncoderZIndexPhase1> GetAllCIEncoderZIndexPhase()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<EncoderZIndexPhase1>(Attributes.CIEncoderZIndexPhase);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIEncoderZIndexPhase(string activeChannel, EncoderZIndexPhase1 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIEncoderZIndexPhase, value, true, activeChannel);
                AddCIEncoderZIndexPhaseRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIEncoderZIndexPhase(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIEncoderZIndexPhase, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthUnitsRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthUnits, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthUnits(string activeChannel, out TimeUnits3 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<TimeUnits3>(Attributes.CIPulseWidthUnits, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthUnitsRequest(single);
                }
            }
            
            public Dictionary<string, TimeUnits3> GetAllCIPulseWidthUnits()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<TimeUnits3>(Attributes.CIPulseWidthUnits);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthUnits(string activeChannel, TimeUnits3 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthUnits, value, true, activeChannel);
                AddCIPulseWidthUnitsRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthUnits(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthUnits, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthTermRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthTerm, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthTerm(string activeChannel, out string data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CIPulseWidthTerm, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthTermRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthTermRequest(single);
                }
            }
            
            public Dictionary<string, string> GetAllCIPulseWidthTerm()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CIPulseWidthTerm);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthTerm(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthTerm, value, true, activeChannel);
                AddCIPulseWidthTermRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthTerm(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthTerm, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthTermCfgRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthTermCfg, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(Attributes.CIPulseWidthTermCfg, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthTermCfgRequest(single);
                }
            }
            
            public Dictionary<string, InputTermCfg2> GetAllCIPulseWidthTermCfg()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(Attributes.CIPulseWidthTermCfg);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthTermCfg(string activeChannel, InputTermCfg2 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthTermCfg, value, true, activeChannel);
                AddCIPulseWidthTermCfgRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthTermCfg(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthTermCfg, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthLogicLvlBehaviorRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthLogicLvlBehavior, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(Attributes.CIPulseWidthLogicLvlBehavior, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthLogicLvlBehaviorRequest(single);
                }
            }
            
            public Dictionary<string, LogicLvlBehavior> GetAllCIPulseWidthLogicLvlBehavior()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(Attributes.CIPulseWidthLogicLvlBehavior);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthLogicLvlBehavior, value, true, activeChannel);
                AddCIPulseWidthLogicLvlBehaviorRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthLogicLvlBehavior(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthLogicLvlBehavior, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrEnableRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthDigFltrEnable, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthDigFltrEnable(string activeChannel, out int data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIPulseWidthDigFltrEnable, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthDigFltrEnableRequest(single);
                }
            }
            
            public Dictionary<string, int> GetAllCIPulseWidthDigFltrEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIPulseWidthDigFltrEnable);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthDigFltrEnable(string activeChannel, int value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthDigFltrEnable, value, true, activeChannel);
                AddCIPulseWidthDigFltrEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthDigFltrEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthDigFltrEnable, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrMinPulseWidthRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthDigFltrMinPulseWidth, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIPulseWidthDigFltrMinPulseWidth, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthDigFltrMinPulseWidthRequest(single);
                }
            }
            
            public Dictionary<string, double> GetAllCIPulseWidthDigFltrMinPulseWidth()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIPulseWidthDigFltrMinPulseWidth);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthDigFltrMinPulseWidth(string activeChannel, double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthDigFltrMinPulseWidth, value, true, activeChannel);
                AddCIPulseWidthDigFltrMinPulseWidthRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthDigFltrMinPulseWidth(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthDigFltrMinPulseWidth, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrTimebaseSrcRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthDigFltrTimebaseSrc, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CIPulseWidthDigFltrTimebaseSrc, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthDigFltrTimebaseSrcRequest(single);
                }
            }
            
            public Dictionary<string, string> GetAllCIPulseWidthDigFltrTimebaseSrc()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CIPulseWidthDigFltrTimebaseSrc);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthDigFltrTimebaseSrc(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthDigFltrTimebaseSrc, value, true, activeChannel);
                AddCIPulseWidthDigFltrTimebaseSrcRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthDigFltrTimebaseSrc(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthDigFltrTimebaseSrc, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrTimebaseRateRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthDigFltrTimebaseRate, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthDigFltrTimebaseRate(string activeChannel, out double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIPulseWidthDigFltrTimebaseRate, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthDigFltrTimebaseRateRequest(single);
                }
            }
            
            public Dictionary<string, double> GetAllCIPulseWidthDigFltrTimebaseRate()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIPulseWidthDigFltrTimebaseRate);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthDigFltrTimebaseRate(string activeChannel, double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthDigFltrTimebaseRate, value, true, activeChannel);
                AddCIPulseWidthDigFltrTimebaseRateRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthDigFltrTimebaseRate(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthDigFltrTimebaseRate, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigSyncEnableRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthDigSyncEnable, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthDigSyncEnable(string activeChannel, out int data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIPulseWidthDigSyncEnable, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthDigSyncEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthDigSyncEnableRequest(single);
                }
            }
            
            public Dictionary<string, int> GetAllCIPulseWidthDigSyncEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIPulseWidthDigSyncEnable);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthDigSyncEnable(string activeChannel, int value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthDigSyncEnable, value, true, activeChannel);
                AddCIPulseWidthDigSyncEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthDigSyncEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthDigSyncEnable, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthStartingEdgeRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPulseWidthStartingEdge, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIPulseWidthStartingEdge(string activeChannel, out Edge1 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<Edge1>(Attributes.CIPulseWidthStartingEdge, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIPulseWidthStartingEdgeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCIPulseWidthStartingEdgeRequest(single);
                }
            }
            
            public Dictionary<string, Edge1> GetAllCIPulseWidthStartingEdge()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<Edge1>(Attributes.CIPulseWidthStartingEdge);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCIPulseWidthStartingEdge(string activeChannel, Edge1 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPulseWidthStartingEdge, value, true, activeChannel);
                AddCIPulseWidthStartingEdgeRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCIPulseWidthStartingEdge(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPulseWidthStartingEdge, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCITimestampUnitsRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CITimestampUnits, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCITimestampUnits(string activeChannel, out TimeUnits data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<TimeUnits>(Attributes.CITimestampUnits, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCITimestampUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCITimestampUnitsRequest(single);
                }
            }
            
            public Dictionary<string, TimeUnits> GetAllCITimestampUnits()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<TimeUnits>(Attributes.CITimestampUnits);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCITimestampUnits(string activeChannel, TimeUnits value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CITimestampUnits, value, true, activeChannel);
                AddCITimestampUnitsRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCITimestampUnits(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CITimestampUnits, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCITimestampInitialSecondsRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CITimestampInitialSeconds, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCITimestampInitialSeconds(string activeChannel, out uint data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CITimestampInitialSeconds, activeChannel);
            }
            
            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCITimestampInitialSecondsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var single in activeChannel){
                    AddCITimestampInitialSecondsRequest(single);
                }
            }
            
            public Dictionary<string, uint> GetAllCITimestampInitialSeconds()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CITimestampInitialSeconds);
            }
            
            /// <summary>
            /// Configures the library to set this attribute on the specified channel.
            /// </summary>
            public void SetCITimestampInitialSeconds(string activeChannel, uint value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CITimestampInitialSeconds, value, true, activeChannel);
                AddCITimestampInitialSecondsRequest(activeChannel);
            }

            /// <summary>
            /// Removes this attribute from the configuration of the specified channel.
            /// </summary>
            public void ResetCITimestampInitialSeconds(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CITimestampInitialSeconds, activeChannel);
            }
			            /// <summary>
            /// Configures to library to return values of this attribute from the specified channel.
            /// </summary>
            public void AddCIGPSSyncMethodRequest(string activeChannel = "" )
            {
                this.jsonTaskQueryManager.AddQueryAttribute(Attributes.CIGPSSyncMethod, activeChannel);
            }
            
            /// <summary>
            /// Returns the value of this attribute from the specified channel.
            /// </summary>
            public void GetCIGPSSyncMethod(string activeChannel, out GpsSignalType1 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<GpsSignalType1>(Attributes.CIGPSSyncMethod, activeChannel);
            }

        }
    }
}
