using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using static NationalInstruments.SystemModel.SystemDiagramPropertySerializers;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary> An export symbols class containing the symbols for the DAQmx Plugin. </summary>
    [ExportSymbols("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")]
    public sealed class DAQmxSymbols : SymbolsExport
    {
		/// <summary>
		/// Every symbol below pairs its name string with this namespace, and the same text appears
		/// in the ExportSymbols attribute above, so the two should stay identical. Saved settings
		/// are keyed by namespace plus name. Changing this value, or any symbol's name string,
		/// gives stored values a different qualified name than what the symbol now looks for.
		/// </summary>
		private static readonly XNamespace XmlNamespace = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
////////////////////////////////////////////////////////////////////
//         AI, AO, DI, DO, CI and CO Channels
////////////////////////////////////////////////////////////////////
		/// <summary>Stores the AIInternalChannels</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> AIInternalChannels =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("AIInternalChannels", XmlNamespace).WithDefaultValue(new[]{"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();
		
		/// <summary>Stores the AIChannels</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> AIChannels =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("AIChannels", XmlNamespace).WithDefaultValue(new[]{"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the AOChannels</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> AOChannels =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("AOChannels", XmlNamespace).WithDefaultValue(new[]{"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the DILines</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DILines =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DILines", XmlNamespace).WithDefaultValue(new[]{"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the DIPorts</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DIPorts =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DIPorts", XmlNamespace).WithDefaultValue(new[]{ "0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the DOLines</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DOLines =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DOLines", XmlNamespace).WithDefaultValue(new[]{"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the DOPorts</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DOPorts =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DOPorts", XmlNamespace).WithDefaultValue(new[]{"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the CIChannels</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> CIChannels =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("CIChannels", XmlNamespace).WithDefaultValue(new[] {"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the COChannels</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> COChannels =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("COChannels", XmlNamespace).WithDefaultValue(new[] {"0"}).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores whether the accessory has a CJC sensor</summary>
		public static readonly DynamicPropertySymbol<bool> AccessoryHasCJCSensor =
			DynamicPropertySymbol.CreateBuilder<bool>("AccessoryHasCJCSensor", XmlNamespace).WithDefaultValue(false).WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

		/// <summary>Stores whether the accessory CJC sensor is enabled</summary>
		public static readonly DynamicPropertySymbol<bool> AccessoryCJCSensorEnabled =
			DynamicPropertySymbol.CreateBuilder<bool>("AccessoryCJCSensorEnabled", XmlNamespace).WithDefaultValue(false).WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

/**********************************FOR HIGHLY PROGRAMMABLE DEVICES, DAQmx PORTS *********************************/

		/// <summary>Stores whether the Digital PowerUpState is supported</summary>
		public static readonly DynamicPropertySymbol<bool> IsDigitalPowerUpStateSupported =
			DynamicPropertySymbol.CreateBuilder<bool>("IsDigitalPowerUpStateSupported", XmlNamespace).WithDefaultValue(false).WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

		/// <summary>Stores the digital Power up States</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<DigitalPowerUpStatesEnum>> DigitalPowerUpStates = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<DigitalPowerUpStatesEnum>>
		("DigitalPowerUpStates", XmlNamespace).WithDefaultValue(new[] { DigitalPowerUpStatesEnum.Low })
		.WithSerializer(CreateEnumReadOnlyListSerializer<DigitalPowerUpStatesEnum>())
		.WithEqualityComparer(ListEqualityComparer<DigitalPowerUpStatesEnum>.Default).ToSymbol();

		/// <summary>Stores the Lines for each port property Digital Power UpStates</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DigitalPowerUpStateLines =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DigitalPowerUpStateLines", XmlNamespace).WithDefaultValue(new[] { "0" }).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();
/**********************************AO DAQmx PORTS *********************************/

		/// <summary>Stores whether the Static AO PowerUpState is supported</summary>
		public static readonly DynamicPropertySymbol<bool> IsStaticAOPowerUpStateSupported =
			DynamicPropertySymbol.CreateBuilder<bool>("IsStaticAOPowerUpStateSupported", XmlNamespace).WithDefaultValue(false).WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

		/// <summary>Stores the Power Up States of every line in a port </summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<double>> StaticAOPowerUpStates = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>
		("StaticAOPowerUpStates", XmlNamespace).WithDefaultValue(new double[] { 0.0 })
		.WithSerializer(DoubleReadOnlyListSerializer)
		.WithEqualityComparer(ListEqualityComparer<double>.Default).ToSymbol();

		/// <summary>Stores the Serializer for Lines in a powerup state, so that postback is in sync with the line name in case a property is sorted </summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> StaticAOPowerUpStateLines =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("StaticAOPowerUpStateLines", XmlNamespace).WithDefaultValue(new[] { "0" }).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the Power Up States of every line in a port </summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<StaticAoPowerUpStatesEnum>> StaticAOPowerUpStateTypes = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<StaticAoPowerUpStatesEnum>>
		("StaticAOPowerUpStateTypes", XmlNamespace).WithDefaultValue(new[] {StaticAoPowerUpStatesEnum.HighImpedance})
		.WithSerializer(CreateEnumReadOnlyListSerializer<StaticAoPowerUpStatesEnum>())
		.WithEqualityComparer(ListEqualityComparer<StaticAoPowerUpStatesEnum>.Default).ToSymbol();

		/// <summary>Stores th SupportedPowerUp States of every line in a port which gives which States to display in GUI. If a particular State is not supported, it will not be shown</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<int>> StaticAOPowerUpSupportedTypes =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<int>>("StaticAOPowerUpSupportedTypes", XmlNamespace).WithDefaultValue(new[] { 0 }).WithSerializer(IntegerReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<int>.Default).ToSymbol();

		/// <summary>Stores the static AOPowerup max and min current and voltages</summary>
		public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateVoltageMaxValue =
			DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateVoltageMaxValue", XmlNamespace).WithDefaultValue(0.0).WithSerializer(PropertySerializers.DoubleSerializer)
				.ToSymbol();

		/// <summary>
		/// Upper current limit for the static AO power-up states. Like the voltage limit above it,
		/// this is one scalar shared by the whole port, not a per-line list like
		/// StaticAOPowerUpStates. It defaults to 0.0 and has no custom equality comparer, so plain
		/// double equality decides whether it differs from the default.
		/// </summary>
		public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateCurrentMaxValue =
			DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateCurrentMaxValue", XmlNamespace).WithDefaultValue(0.0).WithSerializer(PropertySerializers.DoubleSerializer)
				.ToSymbol();

		/// <summary>
		/// Lower voltage limit that pairs with StaticAOPowerUpStateVoltageMaxValue. Both default to
		/// 0.0, so until a device sets them the voltage range has zero width (0.0 to 0.0). Nothing
		/// here checks that the minimum is at or below the maximum.
		/// </summary>
		public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateVoltageMinValue =
			DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateVoltageMinValue", XmlNamespace).WithDefaultValue(0.0).WithSerializer(PropertySerializers.DoubleSerializer)
				.ToSymbol();

		/// <summary>
		/// Lower current limit that pairs with StaticAOPowerUpStateCurrentMaxValue. It also
		/// defaults to 0.0, so an unset current range is 0.0 to 0.0. The minimum-to-maximum order
		/// is not enforced here.
		/// </summary>
		public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateCurrentMinValue =
			DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateCurrentMinValue", XmlNamespace).WithDefaultValue(0.0).WithSerializer(PropertySerializers.DoubleSerializer)
				.ToSymbol();

		/// <summary>Stores whether the digital pull-up/pull-down state is supported</summary>
		public static readonly DynamicPropertySymbol<bool> IsDigitalPullUpPullDownSupported =
			DynamicPropertySymbol.CreateBuilder<bool>("IsDigitalPullUpPullDownSupported", XmlNamespace).WithDefaultValue(false).WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

		/// <summary>Stores the digital pullupdown states of every line of a port </summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<DigitalPullUpPullDownEnum>> DigitalPullUpPullDownStates = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<DigitalPullUpPullDownEnum>>
		("DigitalPullUpPullDownStates", XmlNamespace).WithDefaultValue(new[] {DigitalPullUpPullDownEnum.PullDown})
		.WithSerializer(CreateEnumReadOnlyListSerializer<DigitalPullUpPullDownEnum>())
		.WithEqualityComparer(ListEqualityComparer<DigitalPullUpPullDownEnum>.Default).ToSymbol();

		/// <summary>Stores the Lines for each port property Digital PullUpState</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DigitalPullUpPullDownLines =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DigitalPullUpPullDownLines", XmlNamespace).WithDefaultValue(new[] { "0" }).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores whether the Digital PowerUpState logic family is supported</summary>
		public static readonly DynamicPropertySymbol<bool> IsDigitalPowerUpStateLogicFamilySupported =
			DynamicPropertySymbol.CreateBuilder<bool>("IsDigitalPowerUpStateLogicFamilySupported", XmlNamespace).WithDefaultValue(false).WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

		/// <summary>Stores the digital Power up State logic family</summary>
	    public static readonly DynamicPropertySymbol<DigitalPowerUpStateLogicFamilyEnum> DigitalPowerUpStateLogicFamily = DynamicPropertySymbol.CreateBuilder<DigitalPowerUpStateLogicFamilyEnum>
		    ("DigitalPowerUpStateLogicFamily", XmlNamespace).WithDefaultValue(DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V)
		    .WithSerializer(PropertySerializers.CreateEnumSerializer<DigitalPowerUpStateLogicFamilyEnum>()).ToSymbol();

/**********************************FOR LEGACY DEVICES *********************************/

		/// <summary>Stores whether sensor power is supported</summary>
		public static readonly DynamicPropertySymbol<bool> IsSensorPowerSupported =
			DynamicPropertySymbol.CreateBuilder<bool>("IsSensorPowerSupported", XmlNamespace).WithDefaultValue(false).WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

			/// <summary>
		/// Stores if each port is enabled or not
		/// </summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<bool>> SensorPowerEnabledStates =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<bool>>("SensorPowerEnabledStates", XmlNamespace).WithDefaultValue(new[] {false}).WithSerializer(BooleanReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<bool>.Default).ToSymbol();

		/// <summary>
		/// Stores value for each port
		/// </summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<double>> SensorPowerValues =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>("SensorPowerValues", XmlNamespace).WithDefaultValue(new double[]{0.0}).WithSerializer(DoubleReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<double>.Default).ToSymbol();

		/// <summary>Stores Lines for each port property Voltage</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<string>> SensorPowerLines =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("SensorPowerLines", XmlNamespace).WithDefaultValue(new[] { "0" }).WithSerializer(StringReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<string>.Default).ToSymbol();

		/// <summary>Stores the supported sensor power types of every port which gives which types to display in GUI. If a particular type is not supported, it will not be shown</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<int>> SensorPowerSupportedTypes =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<int>>("SensorPowerSupportedTypes", XmlNamespace).WithDefaultValue(new[] { 0 }).WithSerializer(IntegerReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<int>.Default).ToSymbol();

		/// <summary>Stores Types for each port property Voltage</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<SensorPowerTypesEnum>> SensorPowerTypes = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<SensorPowerTypesEnum>>
		("SensorPowerTypes", XmlNamespace).WithDefaultValue(new[] {SensorPowerTypesEnum.AC})
		.WithSerializer(CreateEnumReadOnlyListSerializer<SensorPowerTypesEnum>())
		.WithEqualityComparer(ListEqualityComparer<SensorPowerTypesEnum>.Default).ToSymbol();

		/// <summary>Stores Max Voltage value</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<double>> SensorPowerMaxValue =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>("SensorPowerMaxValue", XmlNamespace).WithDefaultValue(new[] { 0.0 }).WithSerializer(DoubleReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<double>.Default).ToSymbol();

		/// <summary>Stores Min Voltage value</summary>
		public static readonly DynamicPropertySymbol<IReadOnlyList<double>> SensorPowerMinValue =
			DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>("SensorPowerMinValue", XmlNamespace).WithDefaultValue(new[] { 0.0 }).WithSerializer(DoubleReadOnlyListSerializer)
				.WithEqualityComparer(ListEqualityComparer<double>.Default).ToSymbol();

		/// <summary>Stores the last reservation status</summary>
		public static readonly DynamicPropertySymbol<ReservationStatusEnum> LastReservationStatus =
			DynamicPropertySymbol.CreateBuilder<ReservationStatusEnum>("LastReservationStatus", XmlNamespace)
				.WithDefaultValue(ReservationStatusEnum.Unknown)
				.WithSerializer(PropertySerializers.CreateEnumSerializer<ReservationStatusEnum>()).ToSymbol();
	}
}
