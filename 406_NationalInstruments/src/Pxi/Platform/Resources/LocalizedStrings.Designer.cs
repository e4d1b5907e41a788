namespace NationalInstruments.Pxi.Platform.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Pxi.Platform.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ChassisAliasName {
            get {
                return ResourceManager.GetString("ChassisAliasName", resourceCulture);
            }
        }
        
        internal static string ControllerAliasName {
            get {
                return ResourceManager.GetString("ControllerAliasName", resourceCulture);
            }
        }
        
        internal static string DownstreamThunderboltDisplayName {
            get {
                return ResourceManager.GetString("DownstreamThunderboltDisplayName", resourceCulture);
            }
        }
        
        internal static string NIPxi1031 {
            get {
                return ResourceManager.GetString("NIPxi1031", resourceCulture);
            }
        }
        
        internal static string NIPxi1031DC {
            get {
                return ResourceManager.GetString("NIPxi1031DC", resourceCulture);
            }
        }
        
        internal static string NIPxi1033 {
            get {
                return ResourceManager.GetString("NIPxi1033", resourceCulture);
            }
        }
        
        internal static string NIPxi1036 {
            get {
                return ResourceManager.GetString("NIPxi1036", resourceCulture);
            }
        }
        
        internal static string NIPxi1036DC {
            get {
                return ResourceManager.GetString("NIPxi1036DC", resourceCulture);
            }
        }
        
        internal static string NIPxi1042 {
            get {
                return ResourceManager.GetString("NIPxi1042", resourceCulture);
            }
        }
        
        internal static string NIPxi1042Q {
            get {
                return ResourceManager.GetString("NIPxi1042Q", resourceCulture);
            }
        }
        
        internal static string NIPxi1044 {
            get {
                return ResourceManager.GetString("NIPxi1044", resourceCulture);
            }
        }
        
        internal static string NIPxi1045 {
            get {
                return ResourceManager.GetString("NIPxi1045", resourceCulture);
            }
        }
        
        internal static string NIPxi8119 {
            get {
                return ResourceManager.GetString("NIPxi8119", resourceCulture);
            }
        }
        
        internal static string NIPxi8119Rt {
            get {
                return ResourceManager.GetString("NIPxi8119Rt", resourceCulture);
            }
        }
        
        internal static string NIPxi8360 {
            get {
                return ResourceManager.GetString("NIPxi8360", resourceCulture);
            }
        }
        
        internal static string NIPxi8364 {
            get {
                return ResourceManager.GetString("NIPxi8364", resourceCulture);
            }
        }
        
        internal static string NIPxi8367 {
            get {
                return ResourceManager.GetString("NIPxi8367", resourceCulture);
            }
        }
        
        internal static string NIPxi8368 {
            get {
                return ResourceManager.GetString("NIPxi8368", resourceCulture);
            }
        }
        
        internal static string NIPxi8820 {
            get {
                return ResourceManager.GetString("NIPxi8820", resourceCulture);
            }
        }
        
        internal static string NIPxi8820Rt {
            get {
                return ResourceManager.GetString("NIPxi8820Rt", resourceCulture);
            }
        }
        
        internal static string NIPxi8840 {
            get {
                return ResourceManager.GetString("NIPxi8840", resourceCulture);
            }
        }
        
        internal static string NIPxi8840QuadCore {
            get {
                return ResourceManager.GetString("NIPxi8840QuadCore", resourceCulture);
            }
        }
        
        internal static string NIPxi8840QuadCoreRt {
            get {
                return ResourceManager.GetString("NIPxi8840QuadCoreRt", resourceCulture);
            }
        }
        
        internal static string NIPxi8840Rt {
            get {
                return ResourceManager.GetString("NIPxi8840Rt", resourceCulture);
            }
        }
        
        internal static string JalmeTec1062Q {
            get {
                return ResourceManager.GetString("JalmeTec1062Q", resourceCulture);
            }
        }
        
        internal static string JalmeTec1065 {
            get {
                return ResourceManager.GetString("JalmeTec1065", resourceCulture);
            }
        }
        
        internal static string JalmeTec1066DC {
            get {
                return ResourceManager.GetString("JalmeTec1066DC", resourceCulture);
            }
        }
        
        internal static string JalmeTec1071 {
            get {
                return ResourceManager.GetString("JalmeTec1071", resourceCulture);
            }
        }
        
        internal static string JalmeTec1073 {
            get {
                return ResourceManager.GetString("JalmeTec1073", resourceCulture);
            }
        }
        
        internal static string JalmeTec1075 {
            get {
                return ResourceManager.GetString("JalmeTec1075", resourceCulture);
            }
        }
        
        internal static string JalmeTec1078 {
            get {
                return ResourceManager.GetString("JalmeTec1078", resourceCulture);
            }
        }
        
        internal static string JalmeTec1078Tcxo {
            get {
                return ResourceManager.GetString("JalmeTec1078Tcxo", resourceCulture);
            }
        }
        
        internal static string JalmeTec1082 {
            get {
                return ResourceManager.GetString("JalmeTec1082", resourceCulture);
            }
        }
        
        internal static string JalmeTec1082DC {
            get {
                return ResourceManager.GetString("JalmeTec1082DC", resourceCulture);
            }
        }
        
        internal static string JalmeTec1083 {
            get {
                return ResourceManager.GetString("JalmeTec1083", resourceCulture);
            }
        }
        
        internal static string JalmeTec1084 {
            get {
                return ResourceManager.GetString("JalmeTec1084", resourceCulture);
            }
        }
        
        internal static string JalmeTec1085 {
            get {
                return ResourceManager.GetString("JalmeTec1085", resourceCulture);
            }
        }
        
        internal static string JalmeTec1085_24Gbps {
            get {
                return ResourceManager.GetString("JalmeTec1085_24Gbps", resourceCulture);
            }
        }
        
        internal static string JalmeTec1086 {
            get {
                return ResourceManager.GetString("JalmeTec1086", resourceCulture);
            }
        }
        
        internal static string JalmeTec1088 {
            get {
                return ResourceManager.GetString("JalmeTec1088", resourceCulture);
            }
        }
        
        internal static string JalmeTec1090 {
            get {
                return ResourceManager.GetString("JalmeTec1090", resourceCulture);
            }
        }
        
        internal static string JalmeTec1092 {
            get {
                return ResourceManager.GetString("JalmeTec1092", resourceCulture);
            }
        }
        
        internal static string JalmeTec1095 {
            get {
                return ResourceManager.GetString("JalmeTec1095", resourceCulture);
            }
        }
        
        internal static string JalmeTec8115 {
            get {
                return ResourceManager.GetString("JalmeTec8115", resourceCulture);
            }
        }
        
        internal static string JalmeTec8133 {
            get {
                return ResourceManager.GetString("JalmeTec8133", resourceCulture);
            }
        }
        
        internal static string JalmeTec8135 {
            get {
                return ResourceManager.GetString("JalmeTec8135", resourceCulture);
            }
        }
        
        internal static string JalmeTec8135Rt {
            get {
                return ResourceManager.GetString("JalmeTec8135Rt", resourceCulture);
            }
        }
        
        internal static string JalmeTec8238 {
            get {
                return ResourceManager.GetString("JalmeTec8238", resourceCulture);
            }
        }
        
        internal static string JalmeTec8240 {
            get {
                return ResourceManager.GetString("JalmeTec8240", resourceCulture);
            }
        }
        
        internal static string JalmeTec8245 {
            get {
                return ResourceManager.GetString("JalmeTec8245", resourceCulture);
            }
        }
        
        internal static string JalmeTec8301 {
            get {
                return ResourceManager.GetString("JalmeTec8301", resourceCulture);
            }
        }
        
        internal static string JalmeTec8360 {
            get {
                return ResourceManager.GetString("JalmeTec8360", resourceCulture);
            }
        }
        
        internal static string JalmeTec8364 {
            get {
                return ResourceManager.GetString("JalmeTec8364", resourceCulture);
            }
        }
        
        internal static string JalmeTec8370 {
            get {
                return ResourceManager.GetString("JalmeTec8370", resourceCulture);
            }
        }
        
        internal static string JalmeTec8374 {
            get {
                return ResourceManager.GetString("JalmeTec8374", resourceCulture);
            }
        }
        
        internal static string JalmeTec8375 {
            get {
                return ResourceManager.GetString("JalmeTec8375", resourceCulture);
            }
        }
        
        internal static string JalmeTec8381 {
            get {
                return ResourceManager.GetString("JalmeTec8381", resourceCulture);
            }
        }
        
        internal static string JalmeTec8384 {
            get {
                return ResourceManager.GetString("JalmeTec8384", resourceCulture);
            }
        }
        
        internal static string JalmeTec8388 {
            get {
                return ResourceManager.GetString("JalmeTec8388", resourceCulture);
            }
        }
        
        internal static string JalmeTec8389 {
            get {
                return ResourceManager.GetString("JalmeTec8389", resourceCulture);
            }
        }
        
        internal static string JalmeTec8394 {
            get {
                return ResourceManager.GetString("JalmeTec8394", resourceCulture);
            }
        }
        
        internal static string JalmeTec8398 {
            get {
                return ResourceManager.GetString("JalmeTec8398", resourceCulture);
            }
        }
        
        internal static string JalmeTec8399 {
            get {
                return ResourceManager.GetString("JalmeTec8399", resourceCulture);
            }
        }
        
        internal static string JalmeTec8820 {
            get {
                return ResourceManager.GetString("JalmeTec8820", resourceCulture);
            }
        }
        
        internal static string JalmeTec8820Rt {
            get {
                return ResourceManager.GetString("JalmeTec8820Rt", resourceCulture);
            }
        }
        
        internal static string JalmeTec8821 {
            get {
                return ResourceManager.GetString("JalmeTec8821", resourceCulture);
            }
        }
        
        internal static string JalmeTec8821Rt {
            get {
                return ResourceManager.GetString("JalmeTec8821Rt", resourceCulture);
            }
        }
        
        internal static string JalmeTec8840 {
            get {
                return ResourceManager.GetString("JalmeTec8840", resourceCulture);
            }
        }
        
        internal static string JalmeTec8840QuadCore {
            get {
                return ResourceManager.GetString("JalmeTec8840QuadCore", resourceCulture);
            }
        }
        
        internal static string JalmeTec8840QuadCoreRt {
            get {
                return ResourceManager.GetString("JalmeTec8840QuadCoreRt", resourceCulture);
            }
        }
        
        internal static string JalmeTec8840Rt {
            get {
                return ResourceManager.GetString("JalmeTec8840Rt", resourceCulture);
            }
        }
        
        internal static string JalmeTec8861 {
            get {
                return ResourceManager.GetString("JalmeTec8861", resourceCulture);
            }
        }
        
        internal static string JalmeTec8861Rt {
            get {
                return ResourceManager.GetString("JalmeTec8861Rt", resourceCulture);
            }
        }
        
        internal static string JalmeTec8880 {
            get {
                return ResourceManager.GetString("JalmeTec8880", resourceCulture);
            }
        }
        
        internal static string JalmeTec8880Rt {
            get {
                return ResourceManager.GetString("JalmeTec8880Rt", resourceCulture);
            }
        }
        
        internal static string JalmeTec8881 {
            get {
                return ResourceManager.GetString("JalmeTec8881", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_ChassisNumber {
            get {
                return ResourceManager.GetString("PxiChassisCommand_ChassisNumber", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_CoolingProfile_38W {
            get {
                return ResourceManager.GetString("PxiChassisCommand_CoolingProfile_38W", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_CoolingProfile_58W {
            get {
                return ResourceManager.GetString("PxiChassisCommand_CoolingProfile_58W", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_CoolingProfile_58Wand82W {
            get {
                return ResourceManager.GetString("PxiChassisCommand_CoolingProfile_58Wand82W", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_CoolingProfile_58Wand82WByModuleRequest {
            get {
                return ResourceManager.GetString("PxiChassisCommand_CoolingProfile_58Wand82WByModuleRequest", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_CoolingProfile_58WByModuleRequest {
            get {
                return ResourceManager.GetString("PxiChassisCommand_CoolingProfile_58WByModuleRequest", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanControlSubgroup {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanControlSubgroup", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanCoolingProfile {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanCoolingProfile", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanDesiredSpeed {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanDesiredSpeed", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanMode {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanMode", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanMode_Auto {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanMode_Auto", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanMode_High {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanMode_High", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanMode_HighByModuleRequest {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanMode_HighByModuleRequest", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanMode_HighDipSwitchOverride {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanMode_HighDipSwitchOverride", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanMode_Manual {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanMode_Manual", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_FanSpeedRangeUnknown {
            get {
                return ResourceManager.GetString("PxiChassisCommand_FanSpeedRangeUnknown", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_InternalOscillator {
            get {
                return ResourceManager.GetString("PxiChassisCommand_InternalOscillator", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_InternalOscillator_OCXO {
            get {
                return ResourceManager.GetString("PxiChassisCommand_InternalOscillator_OCXO", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_InternalOscillator_Unsupported {
            get {
                return ResourceManager.GetString("PxiChassisCommand_InternalOscillator_Unsupported", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_InternalOscillator_VCXO {
            get {
                return ResourceManager.GetString("PxiChassisCommand_InternalOscillator_VCXO", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyIndexedSubgroup {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyIndexedSubgroup", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyIntakeTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyIntakeTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyIntakeTemperature_Format {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyIntakeTemperature_Format", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyMaximumPower {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyMaximumPower", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyMaximumPower_Format {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyMaximumPower_Format", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyRedundant {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyRedundant", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_Fan {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_Fan", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_InputVoltageOvervoltage {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_InputVoltageOvervoltage", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_InputVoltageUndervoltage {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_InputVoltageUndervoltage", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_LowerAmbientTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_LowerAmbientTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_LowerInternalTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_LowerInternalTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentOvercurrent12V {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentOvercurrent12V", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentOvercurrent5VAux {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentOvercurrent5VAux", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentSharing12VAlert {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentSharing12VAlert", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageOvervoltage12V {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageOvervoltage12V", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageOvervoltage5VAux {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageOvervoltage5VAux", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageUndervoltage12V {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageUndervoltage12V", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageUndervoltage5VAux {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageUndervoltage5VAux", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_UpperAmbientTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_UpperAmbientTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Alert_UpperInternalTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Alert_UpperInternalTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_Fan {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_Fan", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_InputVoltageOvervoltage {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_InputVoltageOvervoltage", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_InputVoltageUndervoltage {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_InputVoltageUndervoltage", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_LowerAmbientTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_LowerAmbientTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_LowerInternalTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_LowerInternalTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_OutputCurrentOvercurrent12V {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_OutputCurrentOvercurrent12V", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_OutputCurrentOvercurrent5VAux {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_OutputCurrentOvercurrent5VAux", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageOvervoltage12V {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageOvervoltage12V", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageOvervoltage5VAux {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageOvervoltage5VAux", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageUndervoltage12V {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageUndervoltage12V", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageUndervoltage5VAux {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageUndervoltage5VAux", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_UpperAmbientTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_UpperAmbientTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Fault_UpperInternalTemperature {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Fault_UpperInternalTemperature", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_Faulted {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_Faulted", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_NotPresent {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_NotPresent", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplyState_On {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplyState_On", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PowerSupplySubgroup {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PowerSupplySubgroup", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PxiClock10Source {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PxiClock10Source", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PxiClock10Source_ExternalBuiltInConnector {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PxiClock10Source_ExternalBuiltInConnector", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PxiClock10Source_ExternalTimingModule {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PxiClock10Source_ExternalTimingModule", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PxiClock10Source_ExternalTrig10MHzPort0 {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PxiClock10Source_ExternalTrig10MHzPort0", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PxiClock10Source_Internal {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PxiClock10Source_Internal", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_PxiClock10Source_Unknown {
            get {
                return ResourceManager.GetString("PxiChassisCommand_PxiClock10Source_Unknown", resourceCulture);
            }
        }
        
        internal static string PxiChassisCommand_SlotCount {
            get {
                return ResourceManager.GetString("PxiChassisCommand_SlotCount", resourceCulture);
            }
        }
        
        internal static string PxiCommand_Unknown {
            get {
                return ResourceManager.GetString("PxiCommand_Unknown", resourceCulture);
            }
        }
        
        internal static string PxiControllerCommand_MemoryModuleHeader {
            get {
                return ResourceManager.GetString("PxiControllerCommand_MemoryModuleHeader", resourceCulture);
            }
        }
        
        internal static string SystemSettingsHeader {
            get {
                return ResourceManager.GetString("SystemSettingsHeader", resourceCulture);
            }
        }
        
        internal static string PxiControllerCommand_CpuOperationalState {
            get {
                return ResourceManager.GetString("PxiControllerCommand_CpuOperationalState", resourceCulture);
            }
        }
        
        internal static string PxiControllerCommand_Submodel {
            get {
                return ResourceManager.GetString("PxiControllerCommand_Submodel", resourceCulture);
            }
        }
        
        internal static string PxiControllerCommand_ManufacturerDescription {
            get {
                return ResourceManager.GetString("PxiControllerCommand_ManufacturerDescription", resourceCulture);
            }
        }
        
        internal static string ResourceManagerMethod {
            get {
                return ResourceManager.GetString("ResourceManagerMethod", resourceCulture);
            }
        }
        
        internal static string CurrentResourceManager {
            get {
                return ResourceManager.GetString("CurrentResourceManager", resourceCulture);
            }
        }
        
        internal static string TriggerManagerMethod {
            get {
                return ResourceManager.GetString("TriggerManagerMethod", resourceCulture);
            }
        }
        
        internal static string DefaultTriggerManager {
            get {
                return ResourceManager.GetString("DefaultTriggerManager", resourceCulture);
            }
        }
        
        internal static string PxiControllerCommand_MemoryModuleLocation {
            get {
                return ResourceManager.GetString("PxiControllerCommand_MemoryModuleLocation", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string PxiControllerCommand_MemoryModuleModelName {
            get {
                return ResourceManager.GetString("PxiControllerCommand_MemoryModuleModelName", resourceCulture);
            }
        }
        
        internal static string PxiControllerCommand_MemoryModuleCapacity {
            get {
                return ResourceManager.GetString("PxiControllerCommand_MemoryModuleCapacity", resourceCulture);
            }
        }
        
        internal static string PxiEnetAliasName {
            get {
                return ResourceManager.GetString("PxiEnetAliasName", resourceCulture);
            }
        }
        
        internal static string PxieX8AllUpstreamTest {
            get {
                return ResourceManager.GetString("PxieX8AllUpstreamTest", resourceCulture);
            }
        }
        
        internal static string PxiGenericChassisAliasName {
            get {
                return ResourceManager.GetString("PxiGenericChassisAliasName", resourceCulture);
            }
        }
        
        internal static string PxiGenericControllerAliasName {
            get {
                return ResourceManager.GetString("PxiGenericControllerAliasName", resourceCulture);
            }
        }
        
        internal static string PxiGenericPeripheralAliasName {
            get {
                return ResourceManager.GetString("PxiGenericPeripheralAliasName", resourceCulture);
            }
        }
        
        internal static string PxiMxiAliasName {
            get {
                return ResourceManager.GetString("PxiMxiAliasName", resourceCulture);
            }
        }
        
        internal static string PxiPSPackageDisplayName {
            get {
                return ResourceManager.GetString("PxiPSPackageDisplayName", resourceCulture);
            }
        }
        
        internal static string PxiPSRuntimePackageDisplayName {
            get {
                return ResourceManager.GetString("PxiPSRuntimePackageDisplayName", resourceCulture);
            }
        }
        
        internal static string SystemDiagramCommands_HardwareName {
            get {
                return ResourceManager.GetString("SystemDiagramCommands_HardwareName", resourceCulture);
            }
        }
        
        internal static string SystemDiagramCommands_Hostname {
            get {
                return ResourceManager.GetString("SystemDiagramCommands_Hostname", resourceCulture);
            }
        }
        
        internal static string SystemDiagramCommands_Model {
            get {
                return ResourceManager.GetString("SystemDiagramCommands_Model", resourceCulture);
            }
        }
        
        internal static string SystemDiagramCommands_NotAvailable {
            get {
                return ResourceManager.GetString("SystemDiagramCommands_NotAvailable", resourceCulture);
            }
        }
        
        internal static string SystemDiagramCommands_Vendor {
            get {
                return ResourceManager.GetString("SystemDiagramCommands_Vendor", resourceCulture);
            }
        }
        
        internal static string UpstreamThunderboltDisplayName {
            get {
                return ResourceManager.GetString("UpstreamThunderboltDisplayName", resourceCulture);
            }
        }
        
        internal static string NIPxi1052 {
            get {
                return ResourceManager.GetString("NIPxi1052", resourceCulture);
            }
        }
        
        internal static string JalmeTec1091DC {
            get {
                return ResourceManager.GetString("JalmeTec1091DC", resourceCulture);
            }
        }
        
        internal static string Automatic {
            get {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }
        
        internal static string BlinkBlinkBlink {
            get {
                return ResourceManager.GetString("BlinkBlinkBlink", resourceCulture);
            }
        }
        
        internal static string BlinkBlinkSteady {
            get {
                return ResourceManager.GetString("BlinkBlinkSteady", resourceCulture);
            }
        }
        
        internal static string BlinkSteadyBlink {
            get {
                return ResourceManager.GetString("BlinkSteadyBlink", resourceCulture);
            }
        }
        
        internal static string BlinkSteadySteady {
            get {
                return ResourceManager.GetString("BlinkSteadySteady", resourceCulture);
            }
        }
        
        internal static string ChassisControlled {
            get {
                return ResourceManager.GetString("ChassisControlled", resourceCulture);
            }
        }
        
        internal static string CpuOperationalStateDegraded {
            get {
                return ResourceManager.GetString("CpuOperationalStateDegraded", resourceCulture);
            }
        }
        
        internal static string CpuOperationalStateNormal {
            get {
                return ResourceManager.GetString("CpuOperationalStateNormal", resourceCulture);
            }
        }
        
        internal static string CpuOperationalStateUnknown {
            get {
                return ResourceManager.GetString("CpuOperationalStateUnknown", resourceCulture);
            }
        }
        
        internal static string JalmeTec8839 {
            get {
                return ResourceManager.GetString("JalmeTec8839", resourceCulture);
            }
        }
        
        internal static string OneBlink {
            get {
                return ResourceManager.GetString("OneBlink", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_ModuleCooling {
            get {
                return ResourceManager.GetString("PxiModuleCommand_ModuleCooling", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_ModuleCoolingState {
            get {
                return ResourceManager.GetString("PxiModuleCommand_ModuleCoolingState", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_NegotiatedModuleCooling {
            get {
                return ResourceManager.GetString("PxiModuleCommand_NegotiatedModuleCooling", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_NonFunctionalUserOverride {
            get {
                return ResourceManager.GetString("PxiModuleCommand_NonFunctionalUserOverride", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_NonFunctionalWithChassis {
            get {
                return ResourceManager.GetString("PxiModuleCommand_NonFunctionalWithChassis", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_NormalOperation {
            get {
                return ResourceManager.GetString("PxiModuleCommand_NormalOperation", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_Profile38W {
            get {
                return ResourceManager.GetString("PxiModuleCommand_Profile38W", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_Profile58W {
            get {
                return ResourceManager.GetString("PxiModuleCommand_Profile58W", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_Profile82W {
            get {
                return ResourceManager.GetString("PxiModuleCommand_Profile82W", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_ProfileCustom {
            get {
                return ResourceManager.GetString("PxiModuleCommand_ProfileCustom", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_ReducedFunctionalityUserOverride {
            get {
                return ResourceManager.GetString("PxiModuleCommand_ReducedFunctionalityUserOverride", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_ReducedFunctionalityWithChassis {
            get {
                return ResourceManager.GetString("PxiModuleCommand_ReducedFunctionalityWithChassis", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_RequestedModuleCooling {
            get {
                return ResourceManager.GetString("PxiModuleCommand_RequestedModuleCooling", resourceCulture);
            }
        }
        
        internal static string PxiModuleCommand_UnsupportedChassis {
            get {
                return ResourceManager.GetString("PxiModuleCommand_UnsupportedChassis", resourceCulture);
            }
        }
        
        internal static string SteadyBlinkBlink {
            get {
                return ResourceManager.GetString("SteadyBlinkBlink", resourceCulture);
            }
        }
        
        internal static string SteadyBlinkSteady {
            get {
                return ResourceManager.GetString("SteadyBlinkSteady", resourceCulture);
            }
        }
        
        internal static string SteadySteadyBlink {
            get {
                return ResourceManager.GetString("SteadySteadyBlink", resourceCulture);
            }
        }
        
        internal static string UserSelected {
            get {
                return ResourceManager.GetString("UserSelected", resourceCulture);
            }
        }
    }
}
