using System;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel {
	#region Enumerations
	
	/// <summary>
	/// CpuOperationalState implementation.
	/// </summary>
	public enum CpuOperationalState : uint
	{
		/// <summary>CpuOperationalState.Unknown</summary>
		Unknown  = 0U,
		/// <summary>CpuOperationalState.Normal</summary>
		Normal  = 1U,
		/// <summary>CpuOperationalState.Degraded</summary>
		Degraded  = 2U
	}
	
	/// <summary>
	/// FanMode implementation.
	/// </summary>
	[Flags]
	public enum FanMode : uint
	{
		/// <summary>FanMode.Auto</summary>
		Auto  = 1U,
		/// <summary>FanMode.SafeManual</summary>
		SafeManual  = 2U,
		/// <summary>FanMode.High</summary>
		High  = 4U
	}
	
	/// <summary>
	/// FanModeUI implementation.
	/// </summary>
	[Flags]
	public enum FanModeUI : uint
	{
		/// <summary>FanModeUI.Auto</summary>
		Auto  = 1U,
		/// <summary>FanModeUI.High</summary>
		High  = 2U,
		/// <summary>FanModeUI.SafeManual</summary>
		SafeManual  = 4U,
		/// <summary>FanModeUI.HighByModuleRequest</summary>
		HighByModuleRequest  = 8U,
		/// <summary>FanModeUI.HighByDipSwitchOverride</summary>
		HighByDipSwitchOverride  = 16U
	}
	
	/// <summary>
	/// CoolingProfile implementation.
	/// </summary>
	[Flags]
	public enum CoolingProfile : uint
	{
		/// <summary>CoolingProfile.Profile38W</summary>
		Profile38W  = 1U,
		/// <summary>CoolingProfile.Profile58W</summary>
		Profile58W  = 2U,
		/// <summary>CoolingProfile.Profile82W</summary>
		Profile82W  = 4U,
		/// <summary>CoolingProfile.ProfileCustom</summary>
		ProfileCustom  = 2048U
	}
	
	/// <summary>
	/// CoolingProfileUI implementation.
	/// </summary>
	[Flags]
	public enum CoolingProfileUI : uint
	{
		/// <summary>CoolingProfileUI.Profile38W</summary>
		Profile38W  = 1U,
		/// <summary>CoolingProfileUI.Profile58W</summary>
		Profile58W  = 2U,
		/// <summary>CoolingProfileUI.Profile58WByModuleRequest</summary>
		Profile58WByModuleRequest  = 4U,
		/// <summary>CoolingProfileUI.Profile58Wand82W</summary>
		Profile58Wand82W  = 8U,
		/// <summary>CoolingProfileUI.Profile58Wand82WByModuleRequest</summary>
		Profile58Wand82WByModuleRequest  = 16U,
		/// <summary>CoolingProfileUI.ProfileCustom</summary>
		ProfileCustom  = 2048U,
		/// <summary>CoolingProfileUI.Profile38WUserOverride</summary>
		Profile38WUserOverride  = 4096U
	}
	
	/// <summary>
	/// ObjectType implementation.
	/// </summary>
	[Flags]
	public enum ObjectType : uint
	{
		/// <summary>ObjectType.InvalidPxiObject</summary>
		InvalidPxiObject  = 0U,
		/// <summary>ObjectType.Pxi1ChassisObject</summary>
		Pxi1ChassisObject  = 1U,
		/// <summary>ObjectType.PxieChassisObject</summary>
		PxieChassisObject  = 2U,
		/// <summary>ObjectType.Pxi1EmbeddedControllerObject</summary>
		Pxi1EmbeddedControllerObject  = 256U,
		/// <summary>ObjectType.PxieEmbeddedControllerObject</summary>
		PxieEmbeddedControllerObject  = 512U,
		/// <summary>ObjectType.Pxi1RemoteControllerObject</summary>
		Pxi1RemoteControllerObject  = 1024U,
		/// <summary>ObjectType.PxieRemoteControllerObject</summary>
		PxieRemoteControllerObject  = 2048U,
		/// <summary>ObjectType.PxiUpstreamBridge</summary>
		PxiUpstreamBridge  = 65536U,
		/// <summary>ObjectType.NonPxiUpstreamBridge</summary>
		NonPxiUpstreamBridge  = 131072U,
		/// <summary>ObjectType.SystemController</summary>
		SystemController  = 262144U,
		/// <summary>ObjectType.PxiPeripheral</summary>
		PxiPeripheral  = 524288U,
		/// <summary>ObjectType.NetworkEnabledCmc</summary>
		NetworkEnabledCmc  = 1048576U,
		/// <summary>ObjectType.GPIBPortObject</summary>
		GPIBPortObject  = 2097152U,
		/// <summary>ObjectType.InternalChassisRem</summary>
		InternalChassisRem  = 4194304U,
		/// <summary>ObjectType.InternalChassisArk</summary>
		InternalChassisArk  = 8388608U,
		/// <summary>ObjectType.HdCable</summary>
		HdCable  = 16777216U
	}
	
	/// <summary>
	/// BlinkPatternLabel implementation.
	/// </summary>
	public enum BlinkPatternLabel : uint
	{
		/// <summary>BlinkPatternLabel.None</summary>
		None  = 0U,
		/// <summary>BlinkPatternLabel.Multiple</summary>
		Multiple  = 1U,
		/// <summary>BlinkPatternLabel.System</summary>
		System  = 2U,
		/// <summary>BlinkPatternLabel.Status</summary>
		Status  = 3U
	}
	
	/// <summary>
	/// ManagerSelectionMode implementation.
	/// </summary>
	[Flags]
	public enum ManagerSelectionMode : uint
	{
		/// <summary>ManagerSelectionMode.Automatic</summary>
		Automatic  = 1U,
		/// <summary>ManagerSelectionMode.UserSpecified</summary>
		UserSpecified  = 2U
	}
	
	/// <summary>
	/// InternalOscillator implementation.
	/// </summary>
	public enum InternalOscillator : int
	{
		/// <summary>InternalOscillator.Unsupported</summary>
		Unsupported  = -1,
		/// <summary>InternalOscillator.VCXO</summary>
		VCXO  = 0,
		/// <summary>InternalOscillator.OCXO</summary>
		OCXO  = 1
	}
	
	/// <summary>
	/// ClockSource implementation.
	/// </summary>
	public enum ClockSource : int
	{
		/// <summary>ClockSource.Unknown</summary>
		Unknown  = -1,
		/// <summary>ClockSource.Internal</summary>
		Internal  = 0,
		/// <summary>ClockSource.ExternalBuiltInConnector</summary>
		ExternalBuiltInConnector  = 1,
		/// <summary>ClockSource.ExternalTimingModule</summary>
		ExternalTimingModule  = 2,
		/// <summary>ClockSource.ExternalTrig10MHzPort0</summary>
		ExternalTrig10MHzPort0  = 3
	}
	
	/// <summary>
	/// LedBlinkState implementation.
	/// </summary>
	[Flags]
	public enum LedBlinkState : uint
	{
		/// <summary>LedBlinkState.ChassisControlled</summary>
		ChassisControlled  = 1U,
		/// <summary>LedBlinkState.OneBlink</summary>
		OneBlink  = 2U,
		/// <summary>LedBlinkState.BlinkBlinkBlink</summary>
		BlinkBlinkBlink  = 4U,
		/// <summary>LedBlinkState.BlinkBlinkSteady</summary>
		BlinkBlinkSteady  = 8U,
		/// <summary>LedBlinkState.BlinkSteadyBlink</summary>
		BlinkSteadyBlink  = 16U,
		/// <summary>LedBlinkState.BlinkSteadySteady</summary>
		BlinkSteadySteady  = 32U,
		/// <summary>LedBlinkState.SteadyBlinkBlink</summary>
		SteadyBlinkBlink  = 64U,
		/// <summary>LedBlinkState.SteadyBlinkSteady</summary>
		SteadyBlinkSteady  = 128U,
		/// <summary>LedBlinkState.SteadySteadyBlink</summary>
		SteadySteadyBlink  = 256U
	}
	
	/// <summary>
	/// PowerSupplyState implementation.
	/// </summary>
	public enum PowerSupplyState : uint
	{
		/// <summary>PowerSupplyState.NotPresent</summary>
		NotPresent  = 0U,
		/// <summary>PowerSupplyState.On</summary>
		On  = 1U,
		/// <summary>PowerSupplyState.Faulted</summary>
		Faulted  = 2U,
		/// <summary>PowerSupplyState.Fault_OutputVoltageOvervoltage12V</summary>
		Fault_OutputVoltageOvervoltage12V  = 16U,
		/// <summary>PowerSupplyState.Fault_OutputVoltageUndervoltage12V</summary>
		Fault_OutputVoltageUndervoltage12V  = 17U,
		/// <summary>PowerSupplyState.Fault_OutputVoltageOvervoltage5VAux</summary>
		Fault_OutputVoltageOvervoltage5VAux  = 18U,
		/// <summary>PowerSupplyState.Fault_OutputVoltageUndervoltage5VAux</summary>
		Fault_OutputVoltageUndervoltage5VAux  = 19U,
		/// <summary>PowerSupplyState.Fault_OutputCurrentOvercurrent12V</summary>
		Fault_OutputCurrentOvercurrent12V  = 20U,
		/// <summary>PowerSupplyState.Fault_OutputCurrentOvercurrent5VAux</summary>
		Fault_OutputCurrentOvercurrent5VAux  = 21U,
		/// <summary>PowerSupplyState.Fault_InputVoltageOvervoltage</summary>
		Fault_InputVoltageOvervoltage  = 22U,
		/// <summary>PowerSupplyState.Fault_InputVoltageUndervoltage</summary>
		Fault_InputVoltageUndervoltage  = 23U,
		/// <summary>PowerSupplyState.Fault_LowerAmbientTemperature</summary>
		Fault_LowerAmbientTemperature  = 24U,
		/// <summary>PowerSupplyState.Fault_UpperAmbientTemperature</summary>
		Fault_UpperAmbientTemperature  = 25U,
		/// <summary>PowerSupplyState.Fault_LowerInternalTemperature</summary>
		Fault_LowerInternalTemperature  = 26U,
		/// <summary>PowerSupplyState.Fault_UpperInternalTemperature</summary>
		Fault_UpperInternalTemperature  = 27U,
		/// <summary>PowerSupplyState.Fault_Fan</summary>
		Fault_Fan  = 28U,
		/// <summary>PowerSupplyState.Alert_OutputVoltageOvervoltage12V</summary>
		Alert_OutputVoltageOvervoltage12V  = 48U,
		/// <summary>PowerSupplyState.Alert_OutputVoltageUndervoltage12V</summary>
		Alert_OutputVoltageUndervoltage12V  = 49U,
		/// <summary>PowerSupplyState.Alert_OutputVoltageOvervoltage5VAux</summary>
		Alert_OutputVoltageOvervoltage5VAux  = 50U,
		/// <summary>PowerSupplyState.Alert_OutputVoltageUndervoltage5VAux</summary>
		Alert_OutputVoltageUndervoltage5VAux  = 51U,
		/// <summary>PowerSupplyState.Alert_OutputCurrentOvercurrent12V</summary>
		Alert_OutputCurrentOvercurrent12V  = 52U,
		/// <summary>PowerSupplyState.Alert_OutputCurrentOvercurrent5VAux</summary>
		Alert_OutputCurrentOvercurrent5VAux  = 53U,
		/// <summary>PowerSupplyState.Alert_OutputCurrentSharing12VAlert</summary>
		Alert_OutputCurrentSharing12VAlert  = 54U,
		/// <summary>PowerSupplyState.Alert_InputVoltageOvervoltage</summary>
		Alert_InputVoltageOvervoltage  = 55U,
		/// <summary>PowerSupplyState.Alert_InputVoltageUndervoltage</summary>
		Alert_InputVoltageUndervoltage  = 56U,
		/// <summary>PowerSupplyState.Alert_LowerAmbientTemperature</summary>
		Alert_LowerAmbientTemperature  = 57U,
		/// <summary>PowerSupplyState.Alert_UpperAmbientTemperature</summary>
		Alert_UpperAmbientTemperature  = 58U,
		/// <summary>PowerSupplyState.Alert_LowerInternalTemperature</summary>
		Alert_LowerInternalTemperature  = 59U,
		/// <summary>PowerSupplyState.Alert_UpperInternalTemperature</summary>
		Alert_UpperInternalTemperature  = 60U,
		/// <summary>PowerSupplyState.Alert_Fan</summary>
		Alert_Fan  = 61U
	}
	
	/// <summary>
	/// ModuleCoolingState implementation.
	/// </summary>
	public enum ModuleCoolingState : uint
	{
		/// <summary>ModuleCoolingState.NormalOperation</summary>
		NormalOperation  = 1U,
		/// <summary>ModuleCoolingState.ReducedFunctionalityWithChassis</summary>
		ReducedFunctionalityWithChassis  = 2U,
		/// <summary>ModuleCoolingState.ReducedFunctionalityUserOverride</summary>
		ReducedFunctionalityUserOverride  = 3U,
		/// <summary>ModuleCoolingState.NonFunctionalWithChassis</summary>
		NonFunctionalWithChassis  = 4U,
		/// <summary>ModuleCoolingState.NonFunctionalUserOverride</summary>
		NonFunctionalUserOverride  = 5U,
		/// <summary>ModuleCoolingState.UnsupportedChassis</summary>
		UnsupportedChassis  = 6U
	}
	#endregion

}
