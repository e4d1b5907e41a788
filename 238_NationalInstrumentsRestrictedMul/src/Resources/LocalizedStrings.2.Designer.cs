#pragma warning disable 1591

namespace NationalInstruments.Restricted.MultirateDiagram.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   Provides access to localized strings.
    /// </summary>
    public partial class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (((_resourceManager == null) 
                            || (_resourceManager.ResourceSetType != typeof(global::NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings)))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings", typeof(global::NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings).GetTypeInfo().Assembly);
                    _resourceManager = temp;
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bufsize.
        /// </summary>
        public static string BufferProperties_Bufsize_Label => ResourceManager.GetString("BufferProperties_Bufsize_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to The buffer size.
        /// </summary>
        public static string BufferProperties_Bufsize_Description => ResourceManager.GetString("BufferProperties_Bufsize_Description");
        
        /// <summary>
        ///   Looks up a localized string similar to Dataset.
        /// </summary>
        public static string BufferProperties_Dataset_Label => ResourceManager.GetString("BufferProperties_Dataset_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the identifier for a dataset used to transfer data across target and host memory.  
        /// </summary>
        public static string BufferProperties_Dataset_Description => ResourceManager.GetString("BufferProperties_Dataset_Description");
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string BufferProperties_Size_Label => ResourceManager.GetString("BufferProperties_Size_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the buffer size.
        /// </summary>
        public static string BufferProperties_Size_Description => ResourceManager.GetString("BufferProperties_Size_Description");
        
        /// <summary>
        ///   Looks up a localized string similar to Buffer properties.
        /// </summary>
        public static string BufferPropertiesViewModel_Definition_Label => ResourceManager.GetString("BufferPropertiesViewModel_Definition_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Bit width.
        /// </summary>
        public static string CommandHelpers_BitWidth => ResourceManager.GetString("CommandHelpers_BitWidth");
        
        /// <summary>
        ///   Looks up a localized string similar to FXP.
        /// </summary>
        public static string CommandHelpers_FixedPoint_ShortLabel => ResourceManager.GetString("CommandHelpers_FixedPoint_ShortLabel");
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed-point.
        /// </summary>
        public static string CommandHelpers_FixedPoint_Label => ResourceManager.GetString("CommandHelpers_FixedPoint_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Format: sign bit + integer bits + fractional bits.
        ///
        ///Sign bit counting conditions:
        ///  Always counts one sign bit for signed fixed-point data types.
        ///  Never counts a sign bit for unsigned fixed-point data types.
        ///
        ///Both your inputs must meet the above condition for this method to combine them into a single fixed-point data type.
        /// </summary>
        public static string CommandHelpers_FixedPointCommonTypeError => ResourceManager.GetString("CommandHelpers_FixedPointCommonTypeError");
        
        /// <summary>
        ///   Looks up a localized string similar to This diagram requires the Multirate Systems for Multirate LabVIEW FPGA toolkit.
        /// </summary>
        public static string CompilerMessageDescriptor_MultirateSystemsPackRequired => ResourceManager.GetString("CompilerMessageDescriptor_MultirateSystemsPackRequired");
        
        /// <summary>
        ///   Looks up a localized string similar to Some data ports disallow unconnected terminals in this multi-rate configuration.
        /// </summary>
        public static string CompilerMessageDescriptor_UnconnectedTerminalsInMultiRateConfiguration => ResourceManager.GetString("CompilerMessageDescriptor_UnconnectedTerminalsInMultiRateConfiguration");
        
        /// <summary>
        ///   Looks up a localized string similar to IP checkbox.
        /// </summary>
        public static string IPDiagramView_IPCheckBox_AutomationName => ResourceManager.GetString("IPDiagramView_IPCheckBox_AutomationName");
        
        /// <summary>
        ///   Looks up a localized string similar to Counter.
        /// </summary>
        public static string CounterViewModel_Limit_Label => ResourceManager.GetString("CounterViewModel_Limit_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Change to Up.
        /// </summary>
        public static string CounterViewModel_ChangeToUp_Label => ResourceManager.GetString("CounterViewModel_ChangeToUp_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Change to Down.
        /// </summary>
        public static string CounterViewModel_ChangeToDown_Label => ResourceManager.GetString("CounterViewModel_ChangeToDown_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Change to Free-running.
        /// </summary>
        public static string CounterViewModel_ChangeToFreeRunning_Label => ResourceManager.GetString("CounterViewModel_ChangeToFreeRunning_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Change to Limited.
        /// </summary>
        public static string CounterViewModel_ChangeToLimited_Label => ResourceManager.GetString("CounterViewModel_ChangeToLimited_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Initial value.
        /// </summary>
        public static string CounterViewModel_InitialValue_Label => ResourceManager.GetString("CounterViewModel_InitialValue_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Limit value.
        /// </summary>
        public static string CounterViewModel_LimitValue_Label => ResourceManager.GetString("CounterViewModel_LimitValue_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Step size.
        /// </summary>
        public static string CounterViewModel_StepSize_Label => ResourceManager.GetString("CounterViewModel_StepSize_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Show reset terminal.
        /// </summary>
        public static string CounterViewModel_ShowResetTerminal_Label => ResourceManager.GetString("CounterViewModel_ShowResetTerminal_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Word length.
        /// </summary>
        public static string CounterViewModel_WordLength_Label => ResourceManager.GetString("CounterViewModel_WordLength_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Direction.
        /// </summary>
        public static string CounterViewModel_State_Label => ResourceManager.GetString("CounterViewModel_State_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Free-run.
        /// </summary>
        public static string CounterViewModel_Limit_ShortLabel => ResourceManager.GetString("CounterViewModel_Limit_ShortLabel");
        
        /// <summary>
        ///   Looks up a localized string similar to Configure Timed Data Acquisition.
        /// </summary>
        public static string CounterViewModel_ConfigureTimedData_Label => ResourceManager.GetString("CounterViewModel_ConfigureTimedData_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Timed data acquisition.
        /// </summary>
        public static string CounterViewModel_TimedData_Label => ResourceManager.GetString("CounterViewModel_TimedData_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to To Data Port.
        /// </summary>
        public static string CounterViewModel_ToCI_Label => ResourceManager.GetString("CounterViewModel_ToCI_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Value overflows its specified word length.
        /// </summary>
        public static string CounterInitialValueOverflowInformation => ResourceManager.GetString("CounterInitialValueOverflowInformation");
        
        /// <summary>
        ///   Looks up a localized string similar to Limit Value overflows its specified word length.
        /// </summary>
        public static string CounterLimitValueOverflowInformation => ResourceManager.GetString("CounterLimitValueOverflowInformation");
        
        /// <summary>
        ///   Looks up a localized string similar to Step Size overflows its specified word length.
        /// </summary>
        public static string CounterStepSizeOverflowInformation => ResourceManager.GetString("CounterStepSizeOverflowInformation");
        
        /// <summary>
        ///   Looks up a localized string similar to Blink LED.
        /// </summary>
        public static string DataPortViewModel_BlinkLED_Label => ResourceManager.GetString("DataPortViewModel_BlinkLED_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Direction.
        /// </summary>
        public static string DataPortViewModel_Direction_Label => ResourceManager.GetString("DataPortViewModel_Direction_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Parallel set.
        /// </summary>
        public static string DataPortViewModel_ParallelSet_Label => ResourceManager.GetString("DataPortViewModel_ParallelSet_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Element set.
        /// </summary>
        public static string DataPortViewModel_ElementSet_Label => ResourceManager.GetString("DataPortViewModel_ElementSet_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Element index.
        /// </summary>
        public static string DataPortViewModel_ElementIndex_Label => ResourceManager.GetString("DataPortViewModel_ElementIndex_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Blink LED enabled.
        /// </summary>
        public static string DataPortViewModel_BlinkLEDChecked_AutomationName => ResourceManager.GetString("DataPortViewModel_BlinkLEDChecked_AutomationName");
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string DataPortViewModel_NoDatasetSelected => ResourceManager.GetString("DataPortViewModel_NoDatasetSelected");
        
        /// <summary>
        ///   Looks up a localized string similar to This feature requires NI-RIO 15.5 or above.
        /// </summary>
        public static string DataPortViewModel_NeedNIRIO155 => ResourceManager.GetString("DataPortViewModel_NeedNIRIO155");
        
        /// <summary>
        ///   Looks up a localized string similar to In multirate systems, a single unconnected control or indicator terminal overwrites the data of all other terminals with the same name..
        /// </summary>
        public static string MultirateConfigurations_UnconnectedTerminals => ResourceManager.GetString("MultirateConfigurations_UnconnectedTerminals");
        
        /// <summary>
        ///   Looks up a localized string similar to Sequence.
        /// </summary>
        public static string MultirateConfigurations_ShortLabel => ResourceManager.GetString("MultirateConfigurations_ShortLabel");
        
        /// <summary>
        ///   Looks up a localized string similar to By index.
        /// </summary>
        public static string MultirateConfigurations_ByIndex_ShortLabel => ResourceManager.GetString("MultirateConfigurations_ByIndex_ShortLabel");
        
        /// <summary>
        ///   Looks up a localized string similar to Parallel.
        /// </summary>
        public static string MultirateConfigurations_Parallel_ShortLabel => ResourceManager.GetString("MultirateConfigurations_Parallel_ShortLabel");
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the delay value..
        /// </summary>
        public static string DelayPropertiesViewModel_InitialValue_Description => ResourceManager.GetString("DelayPropertiesViewModel_InitialValue_Description");
        
        /// <summary>
        ///   Looks up a localized string similar to Initialize with.
        /// </summary>
        public static string DelayPropertiesViewModel_InitializeWith_Label => ResourceManager.GetString("DelayPropertiesViewModel_InitializeWith_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Initial value.
        /// </summary>
        public static string DelayPropertiesViewModel_InitialValue_Label => ResourceManager.GetString("DelayPropertiesViewModel_InitialValue_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Delay properties.
        /// </summary>
        public static string DelayPropertiesViewModel_Definition_Label => ResourceManager.GetString("DelayPropertiesViewModel_Definition_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Specify whether to use an extra output clock tick when computing the cycles-to-ticks modulo ratio..
        /// </summary>
        public static string ClockRatePropertiesViewModel_UseExtraOutputClockTick_Description => ResourceManager.GetString("ClockRatePropertiesViewModel_UseExtraOutputClockTick_Description");
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the output cycles-to-ticks ratio..
        /// </summary>
        public static string ClockRatePropertiesViewModel_OutputCyclesToTicksRatio_Description => ResourceManager.GetString("ClockRatePropertiesViewModel_OutputCyclesToTicksRatio_Description");
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the input cycles-to-ticks ratio..
        /// </summary>
        public static string ClockRatePropertiesViewModel_InputCyclesToTicksRatio_Description => ResourceManager.GetString("ClockRatePropertiesViewModel_InputCyclesToTicksRatio_Description");
        
        /// <summary>
        ///   Looks up a localized string similar to Input cycles-to-ticks ratio.
        /// </summary>
        public static string ClockRatePropertiesViewModel_InputCyclesToTicksRatio_Label => ResourceManager.GetString("ClockRatePropertiesViewModel_InputCyclesToTicksRatio_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Output cycles-to-ticks ratio.
        /// </summary>
        public static string ClockRatePropertiesViewModel_OutputCyclesToTicksRatio_Label => ResourceManager.GetString("ClockRatePropertiesViewModel_OutputCyclesToTicksRatio_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Use extra output clock tick.
        /// </summary>
        public static string ClockRatePropertiesViewModel_UseExtraOutputClockTick_Label => ResourceManager.GetString("ClockRatePropertiesViewModel_UseExtraOutputClockTick_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Output cycle phase.
        /// </summary>
        public static string ClockRatePropertiesViewModel_OutputCyclePhase_Label => ResourceManager.GetString("ClockRatePropertiesViewModel_OutputCyclePhase_Label");
        
        /// <summary>
        ///   Looks up a localized string similar to Clock rate properties.
        /// </summary>
        public static string ClockRatePropertiesViewModel_Definition_Label => ResourceManager.GetString("ClockRatePropertiesViewModel_Definition_Label");
    }
}

#pragma warning restore 1591
