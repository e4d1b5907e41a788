
using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            #region Channel / AI / Filter / Response
            // ***************************************************************************
            // Property Node : AIFilterResponse (SGL)
            //  id:                  AI_Filter_Response (12661)
            // NatVis Summary Attributes : name = AIFilterResponse, type = enum
            // ***************************************************************************
            public void GetAIFilterResponse(string activeChannel, out FilterResponse1 data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<FilterResponse1>(12661, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIFilterResponseRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIFilterResponseRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, FilterResponse1> GetAllAIFilterResponse()
            {
                return jsonTaskQueryManager.GetAttributeValues<FilterResponse1>(12661);
            }

            public void SetAIFilterResponse(string activeChannel, FilterResponse1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12661, value, true, activeChannel);
                AddAIFilterResponseRequest(activeChannel);
            }

            public void ResetAIFilterResponse(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12661, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIFilterOrder (SGL)
            //  owning object:       Task
            //  name:                I Order
            //  kind:                adv
            //  id:                  AI_Filter_Order (12662)
            // NatVis Summary Attributes : name = AIFilterOrder, type = ViUInt32
            // ***************************************************************************
            public void AddAIFilterOrderRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12662, activeChannel);
            }

            public void GetAIFilterOrder(string activeChannel, out uint data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<uint>(12662, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIFilterOrderRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIFilterOrderRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, uint> GetAllAIFilterOrder()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(12662);
            }

            public void SetAIFilterOrder(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12662, value, true, activeChannel);
                AddAIFilterOrderRequest(activeChannel);
            }

            public void ResetAIFilterOrder(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12662, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIFilterDelay (SGL)
            //  owning object:       Task
            //  name:                I Nom. Delay
            //  kind:                adv
            //  id:                  AI_Filter_Delay (12269)
            // NatVis Summary Attributes : name = AIFilterDelay, type = ViReal64
            // ***************************************************************************
            public void AddAIFilterDelayRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12269, activeChannel);
            }

            public void GetAIFilterDelay(string activeChannel, out double data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<double>(12269, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIFilterDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIFilterDelayRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, double> GetAllAIFilterDelay()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12269);
            }

            public void SetAIFilterDelay(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12269, value, false, activeChannel);
                AddAIFilterDelayRequest(activeChannel);
            }

            public void ResetAIFilterDelay(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12269, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIFilterDelayUnits (SGL)
            //  owning object:       Task
            //  name:                I Delay
            //  kind:                adv
            //  id:                  AI_Filter_Delay_Units (12401)
            // NatVis Summary Attributes : name = AIFilterDelayUnits, type = enum
            // ***************************************************************************
            public void AddAIFilterDelayUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12401, activeChannel);
            }

            public void GetAIFilterDelayUnits(string activeChannel, out DigitalWidthUnits4 data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<DigitalWidthUnits4>(12401, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIFilterDelayUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIFilterDelayUnitsRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, DigitalWidthUnits4> GetAllAIFilterDelayUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<DigitalWidthUnits4>(12401);
            }

            public void SetAIFilterDelayUnits(string activeChannel, DigitalWidthUnits4 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12401, value, true, activeChannel);
                AddAIFilterDelayUnitsRequest(activeChannel);
            }

            public void ResetAIFilterDelayUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12401, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIRemoveFilterDelay (SGL)
            //  owning object:       Channel
            //  name:                I Remove Filter Delay
            //  kind:                adv
            //  id:                  AI_Remove_Filter_Delay (12221)
            // NatVis Summary Attributes : name = AIRemoveFilterDelay, type = ViBoolean
            // ***************************************************************************
            public void AddAIRemoveFilterDelayRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12221, activeChannel);
            }

            public void GetAIRemoveFilterDelay(string activeChannel, out int data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<int>(12221, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIRemoveFilterDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIRemoveFilterDelayRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, int> GetAllAIRemoveFilterDelay()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12221);
            }

            public void SetAIRemoveFilterDelay(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12221, value, true, activeChannel);
                AddAIRemoveFilterDelayRequest(activeChannel);
            }

            public void ResetAIRemoveFilterDelay(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12221, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIFilterDelayAdjustment (SGL)
            //  owning object:       Task
            //  name:                I Delay Compensation
            //  kind:                adv
            //  id:                  AI_Filter_Delay_Adjustment (12404)
            // NatVis Summary Attributes : name = AIFilterDelayAdjustment, type = ViReal64
            // ***************************************************************************
            public void AddAIFilterDelayAdjustmentRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12404, activeChannel);
            }

            public void GetAIFilterDelayAdjustment(string activeChannel, out double data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<double>(12404, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIFilterDelayAdjustmentRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIFilterDelayAdjustmentRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, double> GetAllAIFilterDelayAdjustment()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12404);
            }

            public void SetAIFilterDelayAdjustment(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12404, value, true, activeChannel);
                AddAIFilterDelayAdjustmentRequest(activeChannel);
            }

            public void ResetAIFilterDelayAdjustment(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12404, activeChannel);
            }

            #endregion
            #region Channel / AI / Filter
            // ***************************************************************************
            // Property Node : AIAveragingWinSize (SGL)
            //  owning object:       Task
            //  name:                I Averaging Size
            //  kind:                adv
            //  id:                  AI_Averaging_Win_Size (12270)
            // NatVis Summary Attributes : name = AIAveragingWinSize, type = ViUInt32
            // ***************************************************************************
            public void AddAIAveragingWinSizeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12270, activeChannel);
            }

            public void GetAIAveragingWinSize(string activeChannel, out uint data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<uint>(12270, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIAveragingWinSizeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIAveragingWinSizeRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, uint> GetAllAIAveragingWinSize()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(12270);
            }

            public void SetAIAveragingWinSize(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12270, value, true, activeChannel);
                AddAIAveragingWinSizeRequest(activeChannel);
            }

            public void ResetAIAveragingWinSize(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12270, activeChannel);
            }

            #endregion
            #region Channel / Scaling
            // ***************************************************************************
            // Property Node : AIResolutionUnits (SGL)
            //  owning object:       Channel
            //  name:                I Resolution Units
            //  kind:                property (not settable)
            //  id:                  AI_Resolution_Units (5988)
            // NatVis Summary Attributes : name = AIResolutionUnits, type = enum
            // ***************************************************************************
            public void AddAIResolutionUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(5988, activeChannel);
            }

            public void GetAIResolutionUnits(string activeChannel, out ResolutionType1 data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<ResolutionType1>(5988, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIResolutionUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIResolutionUnitsRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, ResolutionType1> GetAllAIResolutionUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<ResolutionType1>(5988);
            }

            public void SetAIResolutionUnits(string activeChannel, ResolutionType1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(5988, value, false, activeChannel);
                AddAIResolutionUnitsRequest(activeChannel);
            }

            public void ResetAIResolutionUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(5988, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIResolution (SGL)
            //  owning object:       Channel
            //  name:                I Resolution
            //  kind:                property (not settable)
            //  id:                  AI_Resolution (5989)
            // NatVis Summary Attributes : name = AIResolution, type = ViReal64
            // ***************************************************************************
            public void AddAIResolutionRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(5989, activeChannel);
            }

            public void GetAIResolution(string activeChannel, out double data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<double>(5989, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIResolutionRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIResolutionRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, double> GetAllAIResolution()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(5989);
            }

            public void SetAIResolution(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(5989, value, false, activeChannel);
                AddAIResolutionRequest(activeChannel);
            }

            public void ResetAIResolution(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(5989, activeChannel);
            }

            #endregion
            #region Channel / Advanced
            // ***************************************************************************
            // Property Node : AIRawSampSize (SGL)
            //  owning object:       Channel
            //  name:                I Raw Data Size
            //  kind:                property (not settable)
            //  id:                  AI_Raw_Samp_Size (8922)
            // NatVis Summary Attributes : name = AIRawSampSize, type = ViUInt32
            // ***************************************************************************
            public void AddAIRawSampSizeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8922, activeChannel);
            }

            public void GetAIRawSampSize(string activeChannel, out uint data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<uint>(8922, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIRawSampSizeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIRawSampSizeRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, uint> GetAllAIRawSampSize()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(8922);
            }

            public void SetAIRawSampSize(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8922, value, false, activeChannel);
                AddAIRawSampSizeRequest(activeChannel);
            }

            public void ResetAIRawSampSize(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8922, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIRawSampJustification (SGL)
            //  owning object:       Task
            //  name:                I Raw Data Justification
            //  kind:                adv
            //  id:                  AI_Raw_Samp_Justification (80)
            // NatVis Summary Attributes : name = AIRawSampJustification, type = enum
            // ***************************************************************************
            public void AddAIRawSampJustificationRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(80, activeChannel);
            }

            public void GetAIRawSampJustification(string activeChannel, out DataJustification1 data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<DataJustification1>(80, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIRawSampJustificationRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIRawSampJustificationRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, DataJustification1> GetAllAIRawSampJustification()
            {
                return jsonTaskQueryManager.GetAttributeValues<DataJustification1>(80);
            }

            public void SetAIRawSampJustification(string activeChannel, DataJustification1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(80, value, false, activeChannel);
                AddAIRawSampJustificationRequest(activeChannel);
            }

            public void ResetAIRawSampJustification(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(80, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIADCTimingMode (SGL)
            //  owning object:       Task
            //  name:                I ADC Timing Mode
            //  kind:                adv
            //  id:                  AI_ADC_Timing_Mode (10745)
            // NatVis Summary Attributes : name = AIADCTimingMode, type = enum
            // ***************************************************************************
            public void AddAIADCTimingModeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10745, activeChannel);
            }

            public void GetAIADCTimingMode(string activeChannel, out ADCTimingMode data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<ADCTimingMode>(10745, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIADCTimingModeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIADCTimingModeRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, ADCTimingMode> GetAllAIADCTimingMode()
            {
                return jsonTaskQueryManager.GetAttributeValues<ADCTimingMode>(10745);
            }

            public void SetAIADCTimingMode(string activeChannel, ADCTimingMode value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10745, value, true, activeChannel);
                AddAIADCTimingModeRequest(activeChannel);
            }

            public void ResetAIADCTimingMode(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10745, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIADCCustomTimingMode (SGL)
            //  owning object:       Task
            //  name:                I ADC Custom Timing Mode
            //  kind:                adv
            //  id:                  AI_ADC_Custom_Timing_Mode (12139)
            // NatVis Summary Attributes : name = AIADCCustomTimingMode, type = ViUInt32
            // ***************************************************************************
            public void AddAIADCCustomTimingModeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12139, activeChannel);
            }

            public void GetAIADCCustomTimingMode(string activeChannel, out uint data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<uint>(12139, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIADCCustomTimingModeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIADCCustomTimingModeRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, uint> GetAllAIADCCustomTimingMode()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(12139);
            }

            public void SetAIADCCustomTimingMode(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12139, value, true, activeChannel);
                AddAIADCCustomTimingModeRequest(activeChannel);
            }

            public void ResetAIADCCustomTimingMode(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12139, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIDitherEnable (SGL)
            //  owning object:       Task
            //  name:                I Enable Dither
            //  kind:                adv
            //  id:                  AI_Dither_Enable (104)
            // NatVis Summary Attributes : name = AIDitherEnable, type = ViBoolean
            // ***************************************************************************
            public void AddAIDitherEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(104, activeChannel);
            }

            public void GetAIDitherEnable(string activeChannel, out int data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<int>(104, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIDitherEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIDitherEnableRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, int> GetAllAIDitherEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(104);
            }

            public void SetAIDitherEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(104, value, true, activeChannel);
                AddAIDitherEnableRequest(activeChannel);
            }

            public void ResetAIDitherEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(104, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalHasValidCalInfo (SGL)
            //  owning object:       Channel
            //  name:                IsChannelCalibrated?
            //  kind:                property (not settable)
            //  id:                  Chan_Cal_Has_Valid_Cal_Info (8855)
            // NatVis Summary Attributes : name = AIChanCalHasValidCalInfo, type = ViBoolean
            // ***************************************************************************
            public void AddAIChanCalHasValidCalInfoRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8855, activeChannel);
            }

            public void GetAIChanCalHasValidCalInfo(string activeChannel, out int data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<int>(8855, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalHasValidCalInfoRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalHasValidCalInfoRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, int> GetAllAIChanCalHasValidCalInfo()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8855);
            }

            public void SetAIChanCalHasValidCalInfo(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8855, value, false, activeChannel);
                AddAIChanCalHasValidCalInfoRequest(activeChannel);
            }

            public void ResetAIChanCalHasValidCalInfo(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8855, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalEnableCal (SGL)
            //  owning object:       Task
            //  name:                Are Calibrations Enabled?
            //  kind:                adv
            //  id:                  Chan_Cal_Enable_Cal (8856)
            // NatVis Summary Attributes : name = AIChanCalEnableCal, type = ViBoolean
            // ***************************************************************************
            public void AddAIChanCalEnableCalRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8856, activeChannel);
            }

            public void GetAIChanCalEnableCal(string activeChannel, out int data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<int>(8856, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalEnableCalRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalEnableCalRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, int> GetAllAIChanCalEnableCal()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8856);
            }

            public void SetAIChanCalEnableCal(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8856, value, true, activeChannel);
                AddAIChanCalEnableCalRequest(activeChannel);
            }

            public void ResetAIChanCalEnableCal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8856, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalApplyCalIfExp (SGL)
            //  owning object:       Task
            //  name:                Apply Calibration If Expired?
            //  kind:                adv
            //  id:                  Chan_Cal_Apply_Cal_If_Exp (8857)
            // NatVis Summary Attributes : name = AIChanCalApplyCalIfExp, type = ViBoolean
            // ***************************************************************************
            public void AddAIChanCalApplyCalIfExpRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8857, activeChannel);
            }

            public void GetAIChanCalApplyCalIfExp(string activeChannel, out int data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<int>(8857, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalApplyCalIfExpRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalApplyCalIfExpRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, int> GetAllAIChanCalApplyCalIfExp()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8857);
            }

            public void SetAIChanCalApplyCalIfExp(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8857, value, true, activeChannel);
                AddAIChanCalApplyCalIfExpRequest(activeChannel);
            }

            public void ResetAIChanCalApplyCalIfExp(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8857, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalCalDate (SGL)
            //  owning object:       Task
            //  name:                Calibration Time
            //  kind:                adv
            //  id:                  Chan_Cal_Cal_Date (8858)
            // NatVis Summary Attributes : name = AIChanCalCalDate, type = ViTimestamp
            // ***************************************************************************
            public void AddAIChanCalCalDateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8858, activeChannel);
            }

            public void GetAIChanCalCalDate(string activeChannel, out DateTime data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<DateTime>(8858, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalCalDateRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalCalDateRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, DateTime> GetAllAIChanCalCalDate()
            {
                return jsonTaskQueryManager.GetAttributeValues<DateTime>(8858);
            }

            public void SetAIChanCalCalDate(string activeChannel, DateTime value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8858, value, true, activeChannel);
                AddAIChanCalCalDateRequest(activeChannel);
            }

            public void ResetAIChanCalCalDate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8858, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalExpDate (SGL)
            //  owning object:       Task
            //  name:                Calibration Expiration
            //  kind:                adv
            //  id:                  Chan_Cal_Exp_Date (8859)
            // NatVis Summary Attributes : name = AIChanCalExpDate, type = ViTimestamp
            // ***************************************************************************
            public void AddAIChanCalExpDateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8859, activeChannel);
            }

            public void GetAIChanCalExpDate(string activeChannel, out DateTime data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<DateTime>(8859, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalExpDateRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalExpDateRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, DateTime> GetAllAIChanCalExpDate()
            {
                return jsonTaskQueryManager.GetAttributeValues<DateTime>(8859);
            }

            public void SetAIChanCalExpDate(string activeChannel, DateTime value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8859, value, true, activeChannel);
                AddAIChanCalExpDateRequest(activeChannel);
            }

            public void ResetAIChanCalExpDate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8859, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalScaleType (SGL)
            //  owning object:       Task
            //  name:                Scale Type
            //  kind:                adv
            //  id:                  Chan_Cal_Scale_Type (8860)
            // NatVis Summary Attributes : name = AIChanCalScaleType, type = enum
            // ***************************************************************************
            public void AddAIChanCalScaleTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8860, activeChannel);
            }

            public void GetAIChanCalScaleType(string activeChannel, out ScaleType3 data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<ScaleType3>(8860, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalScaleTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalScaleTypeRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, ScaleType3> GetAllAIChanCalScaleType()
            {
                return jsonTaskQueryManager.GetAttributeValues<ScaleType3>(8860);
            }

            public void SetAIChanCalScaleType(string activeChannel, ScaleType3 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8860, value, true, activeChannel);
                AddAIChanCalScaleTypeRequest(activeChannel);
            }

            public void ResetAIChanCalScaleType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8860, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalTablePreScaledVals (SGL)
            //  owning object:       Task
            //  name:                Pre-Scaled Voltages
            //  kind:                adv
            //  id:                  Chan_Cal_Table_Pre_Scaled_Vals (8861)
            // NatVis Summary Attributes : name = AIChanCalTablePreScaledVals, type = ViReal64:Array
            // ***************************************************************************
            public void AddAIChanCalTablePreScaledValsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8861, activeChannel);
            }

            public void GetAIChanCalTablePreScaledVals(string activeChannel, out double[] data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<double[]>(8861, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalTablePreScaledValsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalTablePreScaledValsRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIChanCalTablePreScaledVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(8861);
            }

            public void SetAIChanCalTablePreScaledVals(string activeChannel, double[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8861, value, true, activeChannel);
                AddAIChanCalTablePreScaledValsRequest(activeChannel);
            }

            public void ResetAIChanCalTablePreScaledVals(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8861, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalTableScaledVals (SGL)
            //  owning object:       Task
            //  name:                Scaled Voltages
            //  kind:                adv
            //  id:                  Chan_Cal_Table_Scaled_Vals (8862)
            // NatVis Summary Attributes : name = AIChanCalTableScaledVals, type = ViReal64:Array
            // ***************************************************************************
            public void AddAIChanCalTableScaledValsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8862, activeChannel);
            }

            public void GetAIChanCalTableScaledVals(string activeChannel, out double[] data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<double[]>(8862, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalTableScaledValsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalTableScaledValsRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIChanCalTableScaledVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(8862);
            }

            public void SetAIChanCalTableScaledVals(string activeChannel, double[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8862, value, true, activeChannel);
                AddAIChanCalTableScaledValsRequest(activeChannel);
            }

            public void ResetAIChanCalTableScaledVals(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8862, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalPolyForwardCoeff (SGL)
            //  owning object:       Task
            //  name:                Scaling Coefficients (Prescaled to Scaled)
            //  kind:                adv
            //  id:                  Chan_Cal_Poly_Forward_Coeff (8863)
            // NatVis Summary Attributes : name = AIChanCalPolyForwardCoeff, type = ViReal64:Array
            // ***************************************************************************
            public void AddAIChanCalPolyForwardCoeffRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8863, activeChannel);
            }

            public void GetAIChanCalPolyForwardCoeff(string activeChannel, out double[] data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<double[]>(8863, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalPolyForwardCoeffRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalPolyForwardCoeffRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIChanCalPolyForwardCoeff()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(8863);
            }

            public void SetAIChanCalPolyForwardCoeff(string activeChannel, double[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8863, value, true, activeChannel);
                AddAIChanCalPolyForwardCoeffRequest(activeChannel);
            }

            public void ResetAIChanCalPolyForwardCoeff(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8863, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalPolyReverseCoeff (SGL)
            //  owning object:       Task
            //  name:                Scaling Coefficients (Scaled to Prescaled)
            //  kind:                adv
            //  id:                  Chan_Cal_Poly_Reverse_Coeff (8864)
            // NatVis Summary Attributes : name = AIChanCalPolyReverseCoeff, type = ViReal64:Array
            // ***************************************************************************
            public void AddAIChanCalPolyReverseCoeffRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8864, activeChannel);
            }

            public void GetAIChanCalPolyReverseCoeff(string activeChannel, out double[] data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<double[]>(8864, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalPolyReverseCoeffRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalPolyReverseCoeffRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIChanCalPolyReverseCoeff()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(8864);
            }

            public void SetAIChanCalPolyReverseCoeff(string activeChannel, double[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8864, value, true, activeChannel);
                AddAIChanCalPolyReverseCoeffRequest(activeChannel);
            }

            public void ResetAIChanCalPolyReverseCoeff(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8864, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalOperatorName (SGL)
            //  owning object:       Task
            //  name:                Calibration Performed By
            //  kind:                adv
            //  id:                  Chan_Cal_Operator_Name (8867)
            // NatVis Summary Attributes : name = AIChanCalOperatorName, type = ViChar:PascalStr
            // ***************************************************************************
            public void AddAIChanCalOperatorNameRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8867, activeChannel);
            }

            public void GetAIChanCalOperatorName(string activeChannel, out string data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<string>(8867, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalOperatorNameRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalOperatorNameRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, string> GetAllAIChanCalOperatorName()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(8867);
            }

            public void SetAIChanCalOperatorName(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8867, value, true, activeChannel);
                AddAIChanCalOperatorNameRequest(activeChannel);
            }

            public void ResetAIChanCalOperatorName(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8867, activeChannel);
            }

            // ***************************************************************************
            // Property Node : AIChanCalDesc (SGL)
            //  owning object:       Task
            //  name:                Calibration Description
            //  kind:                adv
            //  id:                  Chan_Cal_Desc (8868)
            // NatVis Summary Attributes : name = AIChanCalDesc, type = ViChar:SArray
            // ***************************************************************************
            public void AddAIChanCalDescRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8868, activeChannel);
            }

            public void GetAIChanCalDesc(string activeChannel, out string data)
            {
                    data = jsonTaskQueryManager.GetAttributeValue<string>(8868, activeChannel);  
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public void AddAIChanCalDescRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                   AddAIChanCalDescRequest(chan);
                }
            }

            /// <summary>
            /// This is to be used for queries only and will return an error if it is called when the task is running.
            /// </summary>
            public Dictionary<string, string> GetAllAIChanCalDesc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(8868);
            }

            public void SetAIChanCalDesc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8868, value, true, activeChannel);
                AddAIChanCalDescRequest(activeChannel);
            }
            #endregion
        }
    }
}
