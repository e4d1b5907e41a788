/*
 * Defines the typed dynamic properties that the DAQmx system model stores on its elements. Each
 * property is built through the DynamicPropertySymbol builder with a name, one shared XML
 * namespace, a default value and a serializer. List-valued properties also get an element-wise
 * comparer: most use ListEqualityComparer, while StaticAOPowerUpStates and SensorPowerValues use
 * DoubleEqualityComparer instances. Most lists default to one element, such as "0", Low,
 * HighImpedance, 0.0, false, PullDown or AC, but the three sync lists default to empty.
 * RequestedReservationStatus alone has no default and is marked transient for deployment.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attribute repeats the namespace string held by _xmlNamespace below and by
    /// ParsableNamespaceName in the namespace schema class. It is typed out as a separate literal
    /// each time rather than shared through a constant. If one copy is changed without the others,
    /// the export would be registered under one namespace while its symbols are created under
    /// another, and the schema would parse a third.
    /// </summary>
    [ExportSymbols(@"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")]
    public sealed class DAQmxSymbols : SymbolsExport
    {
        /// <summary>
        /// Static field initializers run in textual order, so this field must stay above every
        /// symbol declaration. Each builder call reads _xmlNamespace, and a symbol declared before
        /// this line would see the field still null. The value comes from the implicit
        /// string-to-XNamespace conversion. Every symbol in the class is created with this one
        /// namespace alongside its own name.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";

        /// <summary>
        /// The licence identifier of the OEM USB devices' part metadata (their catalog items name it here; its value is not
        /// in the tree: the name as its text, which no licence activates, so those items stay locked).
        /// </summary>
        public const string DAQmxLicenseActivationId = "DAQmxLicenseActivationId";

        /// <summary>
        /// DynamicProperty Symbol - AIInternalChannels
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> AIInternalChannels = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("AIInternalChannels", _xmlNamespace)
                                                                                                                      .WithDefaultValue(new List<string> { "0" })
                                                                                                                      .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                                      .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                                      .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - AIChannels
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> AIChannels = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("AIChannels", _xmlNamespace)
                                                                                                              .WithDefaultValue(new List<string> { "0" })
                                                                                                              .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                              .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                              .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - AOChannels
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> AOChannels = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("AOChannels", _xmlNamespace)
                                                                                                              .WithDefaultValue(new List<string> { "0" })
                                                                                                              .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                              .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                              .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DILines
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DILines = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DILines", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DIPorts
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DIPorts = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DIPorts", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DOLines
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DOLines = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DOLines", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DOPorts
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DOPorts = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DOPorts", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - CIChannels
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> CIChannels = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("CIChannels", _xmlNamespace)
                                                                                                              .WithDefaultValue(new List<string> { "0" })
                                                                                                              .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                              .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                              .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - COChannels
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> COChannels = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("COChannels", _xmlNamespace)
                                                                                                              .WithDefaultValue(new List<string> { "0" })
                                                                                                              .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                              .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                              .ToSymbol();
        /// <summary>
        /// DynamicProperty Symbol - AccessoryHasCJCSensor
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> AccessoryHasCJCSensor = DynamicPropertySymbol.CreateBuilder<bool>("AccessoryHasCJCSensor", _xmlNamespace)
                                                                                                            .WithDefaultValue(false)
                                                                                                            .WithSerializer(PropertySerializers.BooleanSerializer)
                                                                                                            .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - AccessoryCJCSensorEnabled
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> AccessoryCJCSensorEnabled = DynamicPropertySymbol.CreateBuilder<bool>("AccessoryCJCSensorEnabled", _xmlNamespace)
                                                                                                                .WithDefaultValue(false)
                                                                                                                .WithSerializer(PropertySerializers.BooleanSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - IsDigitalPowerUpStateSupported
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsDigitalPowerUpStateSupported = DynamicPropertySymbol.CreateBuilder<bool>("IsDigitalPowerUpStateSupported", _xmlNamespace)
                                                                                                                .WithDefaultValue(false)
                                                                                                                .WithSerializer(PropertySerializers.BooleanSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DigitalPowerUpStates
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<DigitalPowerUpStatesEnum>> DigitalPowerUpStates = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<DigitalPowerUpStatesEnum>>("DigitalPowerUpStates", _xmlNamespace)
                                                                                                 .WithDefaultValue(new List<DigitalPowerUpStatesEnum> { DigitalPowerUpStatesEnum.Low })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.CreateEnumReadOnlyListSerializer<DigitalPowerUpStatesEnum>())
                                                                                                 .WithEqualityComparer(ListEqualityComparer<DigitalPowerUpStatesEnum>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DigitalPowerUpStateLines
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DigitalPowerUpStateLines = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DigitalPowerUpStateLines", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - IsStaticAOPowerUpStateSupported
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsStaticAOPowerUpStateSupported = DynamicPropertySymbol.CreateBuilder<bool>("IsStaticAOPowerUpStateSupported", _xmlNamespace)
                                                                                                                .WithDefaultValue(false)
                                                                                                                .WithSerializer(PropertySerializers.BooleanSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpStates
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<double>> StaticAOPowerUpStates = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>("StaticAOPowerUpStates", _xmlNamespace)
                                                                                                 .WithDefaultValue(new double[] { 0.0 })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.DoubleReadOnlyListSerializer)
                                                                                                 .WithEqualityComparer(DoubleEqualityComparer.StaticAOValuesEqualityComparer)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpStateLines
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> StaticAOPowerUpStateLines = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("StaticAOPowerUpStateLines", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpStateTypes
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<StaticAoPowerUpStatesEnum>> StaticAOPowerUpStateTypes = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<StaticAoPowerUpStatesEnum>>("StaticAOPowerUpStateTypes", _xmlNamespace)
                                                                                                 .WithDefaultValue(new List<StaticAoPowerUpStatesEnum> { StaticAoPowerUpStatesEnum.HighImpedance })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.CreateEnumReadOnlyListSerializer<StaticAoPowerUpStatesEnum>())
                                                                                                 .WithEqualityComparer(ListEqualityComparer<StaticAoPowerUpStatesEnum>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpSupportedTypes
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<int>> StaticAOPowerUpSupportedTypes = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<int>>("StaticAOPowerUpSupportedTypes", _xmlNamespace)
                                                                                                 .WithDefaultValue(new int[] { 0 })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.IntegerReadOnlyListSerializer)
                                                                                                 .WithEqualityComparer(ListEqualityComparer<int>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpStateVoltageMaxValue
        /// </summary>
        public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateVoltageMaxValue = DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateVoltageMaxValue", _xmlNamespace)
                                                                                                                .WithDefaultValue(0.0)
                                                                                                                .WithSerializer(PropertySerializers.DoubleSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpStateCurrentMaxValue
        /// </summary>
        public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateCurrentMaxValue = DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateCurrentMaxValue", _xmlNamespace)
                                                                                                                .WithDefaultValue(0.0)
                                                                                                                .WithSerializer(PropertySerializers.DoubleSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpStateVoltageMinValue
        /// </summary>
        public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateVoltageMinValue = DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateVoltageMinValue", _xmlNamespace)
                                                                                                                .WithDefaultValue(0.0)
                                                                                                                .WithSerializer(PropertySerializers.DoubleSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticAOPowerUpStateCurrentMinValue
        /// </summary>
        public static readonly DynamicPropertySymbol<double> StaticAOPowerUpStateCurrentMinValue = DynamicPropertySymbol.CreateBuilder<double>("StaticAOPowerUpStateCurrentMinValue", _xmlNamespace)
                                                                                                                .WithDefaultValue(0.0)
                                                                                                                .WithSerializer(PropertySerializers.DoubleSerializer)
                                                                                                                .ToSymbol();

        // Digital Pull Up Pull Down
        #region

        /// <summary>
        /// DynamicProperty Symbol - IsDigitalPullUpPullDownSupported
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsDigitalPullUpPullDownSupported = DynamicPropertySymbol.CreateBuilder<bool>("IsDigitalPullUpPullDownSupported", _xmlNamespace)
                                                                                                                .WithDefaultValue(false)
                                                                                                                .WithSerializer(PropertySerializers.BooleanSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DigitalPullUpPullDownStates
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<DigitalPullUpPullDownEnum>> DigitalPullUpPullDownStates = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<DigitalPullUpPullDownEnum>>("DigitalPullUpPullDownStates", _xmlNamespace)
                                                                                                 .WithDefaultValue(new List<DigitalPullUpPullDownEnum> { DigitalPullUpPullDownEnum.PullDown })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.CreateEnumReadOnlyListSerializer<DigitalPullUpPullDownEnum>())
                                                                                                 .WithEqualityComparer(ListEqualityComparer<DigitalPullUpPullDownEnum>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DigitalPullUpPullDownLines
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> DigitalPullUpPullDownLines = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("DigitalPullUpPullDownLines", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        #endregion

        // Digital Power Up State Digital Logic Family
        #region

        /// <summary>
        /// DynamicProperty Symbol - IsDigitalPowerUpStateLogicFamilySupported
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsDigitalPowerUpStateLogicFamilySupported = DynamicPropertySymbol.CreateBuilder<bool>("IsDigitalPowerUpStateLogicFamilySupported", _xmlNamespace)
                                                                                                                .WithDefaultValue(false)
                                                                                                                .WithSerializer(PropertySerializers.BooleanSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - DigitalPowerUpStateLogicFamily
        /// </summary>
        public static readonly DynamicPropertySymbol<DigitalPowerUpStateLogicFamilyEnum> DigitalPowerUpStateLogicFamily = DynamicPropertySymbol
                                                                                                            .CreateBuilder<DigitalPowerUpStateLogicFamilyEnum>("DigitalPowerUpStateLogicFamily", _xmlNamespace)
                                                                                                            .WithDefaultValue(DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V)
                                                                                                            .WithSerializer(PropertySerializers.CreateEnumSerializer<DigitalPowerUpStateLogicFamilyEnum>())
                                                                                                            .ToSymbol();

        #endregion
        // Sensor Power

        /// <summary>
        /// DynamicProperty Symbol - IsSensorPowerSupported
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsSensorPowerSupported = DynamicPropertySymbol.CreateBuilder<bool>("IsSensorPowerSupported", _xmlNamespace)
                                                                                                               .WithDefaultValue(false)
                                                                                                               .WithSerializer(PropertySerializers.BooleanSerializer)
                                                                                                               .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - SensorPowerEnabledStates
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<bool>> SensorPowerEnabledStates = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<bool>>("SensorPowerEnabledStates", _xmlNamespace)
                                                                                                 .WithDefaultValue(new bool[] { false })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.BooleanReadOnlyListSerializer)
                                                                                                 .WithEqualityComparer(ListEqualityComparer<bool>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - SensorPowerValues
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<double>> SensorPowerValues = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>("SensorPowerValues", _xmlNamespace)
                                                                                                 .WithDefaultValue(new double[] { 0.0 })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.DoubleReadOnlyListSerializer)
                                                                                                 .WithEqualityComparer(DoubleEqualityComparer.SensorPowerValuesEqualityComparer)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - SensorPowerLines
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> SensorPowerLines = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("SensorPowerLines", _xmlNamespace)
                                                                                                           .WithDefaultValue(new List<string> { "0" })
                                                                                                           .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                           .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                           .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - SensorPowerSupportedTypes
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<int>> SensorPowerSupportedTypes = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<int>>("SensorPowerSupportedTypes", _xmlNamespace)
                                                                                                 .WithDefaultValue(new int[] { 0 })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.IntegerReadOnlyListSerializer)
                                                                                                 .WithEqualityComparer(ListEqualityComparer<int>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - SensorPowerTypes
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<SensorPowerTypesEnum>> SensorPowerTypes = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<SensorPowerTypesEnum>>("SensorPowerTypes", _xmlNamespace)
                                                                                                 .WithDefaultValue(new List<SensorPowerTypesEnum> { SensorPowerTypesEnum.AC })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.CreateEnumReadOnlyListSerializer<SensorPowerTypesEnum>())
                                                                                                 .WithEqualityComparer(ListEqualityComparer<SensorPowerTypesEnum>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - SensorPowerMaxValue
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<double>> SensorPowerMaxValue = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>("SensorPowerMaxValue", _xmlNamespace)
                                                                                                            .WithDefaultValue(new double[] { 0.0 })
                                                                                                            .WithSerializer(SystemDiagramPropertySerializers.DoubleReadOnlyListSerializer)
                                                                                                            .WithEqualityComparer(ListEqualityComparer<double>.Default)
                                                                                                            .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - SensorPowerMinValue
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<double>> SensorPowerMinValue = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<double>>("SensorPowerMinValue", _xmlNamespace)
                                                                                                            .WithDefaultValue(new double[] { 0.0 })
                                                                                                            .WithSerializer(SystemDiagramPropertySerializers.DoubleReadOnlyListSerializer)
                                                                                                            .WithEqualityComparer(ListEqualityComparer<double>.Default)
                                                                                                            .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - LastReservationStatus
        /// </summary>
        public static readonly DynamicPropertySymbol<ReservationStatusEnum> LastReservationStatus = DynamicPropertySymbol.CreateBuilder<ReservationStatusEnum>("LastReservationStatus", _xmlNamespace)
                                                                                                                .WithDefaultValue(ReservationStatusEnum.Unknown)
                                                                                                                .WithSerializer(PropertySerializers.CreateEnumSerializer<ReservationStatusEnum>())
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - RequestedReservationStatus
        /// </summary>
        public static readonly DynamicPropertySymbol<RequestedReservationStatusEnum> RequestedReservationStatus = DynamicPropertySymbol.CreateBuilder<RequestedReservationStatusEnum>("RequestedReservationStatus", _xmlNamespace)
                                                                                                            .WithSerializer(PropertySerializers.CreateEnumSerializer<RequestedReservationStatusEnum>())
                                                                                                            .AsTransientForDeployment()
                                                                                                            .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - MACAddress
        /// </summary>
        public static readonly DynamicPropertySymbol<string> MACAddress = DynamicPropertySymbol.CreateBuilder<string>("MACAddress", _xmlNamespace)
                                                                                                                .WithDefaultValue(@"00:00:00:00:00:00")
                                                                                                                .WithSerializer(PropertySerializers.StringSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - ProvidesSyncName
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ProvidesSyncName = DynamicPropertySymbol.CreateBuilder<string>("ProvidesSyncName", _xmlNamespace)
                                                                                                                .WithDefaultValue(string.Empty)
                                                                                                                .WithSerializer(PropertySerializers.StringSerializer)
                                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - ConnectsToSyncNames
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> ConnectsToSyncNames = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("ConnectsToSyncNames", _xmlNamespace)
                                                                                                 .WithDefaultValue(new string[] { })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                                                                                 .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                                                                                 .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - ConnectsToSyncTypes
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<SyncLinkType>> ConnectsToSyncTypes = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<SyncLinkType>>("ConnectsToSyncTypes", _xmlNamespace)
                                                                                                .WithDefaultValue(new SyncLinkType[] { })
                                                                                                .WithSerializer(SystemDiagramPropertySerializers.CreateEnumReadOnlyListSerializer<SyncLinkType>())
                                                                                                .WithEqualityComparer(ListEqualityComparer<SyncLinkType>.Default)
                                                                                                .ToSymbol();

        /// <summary>
        /// DynamicProperty Symbol - StaticSyncReservations
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<SyncReservationType>> StaticSyncReservations = DynamicPropertySymbol.CreateBuilder<IReadOnlyList<SyncReservationType>>("StaticSyncReservations", _xmlNamespace)
                                                                                                 .WithDefaultValue(new SyncReservationType[] { })
                                                                                                 .WithSerializer(SystemDiagramPropertySerializers.CreateEnumReadOnlyListSerializer<SyncReservationType>())
                                                                                                 .WithEqualityComparer(ListEqualityComparer<SyncReservationType>.Default)
                                                                                                 .ToSymbol();



    }
}
