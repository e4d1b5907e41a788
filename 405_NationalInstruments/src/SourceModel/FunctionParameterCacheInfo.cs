using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

// Written new (declared in no part; 309's data item cache infos and 295's library parameter cache infos derive from it,
// the function signature caches hold them as components): a parameter of a function as its signature cache keeps it.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A parameter of a function as a <see cref="FunctionSignatureCache"/> keeps it: its name, type, call usage and
    /// direction, and where its terminal sits on the connector pane.
    /// </summary>
    public abstract class FunctionParameterCacheInfo : Element, IDiagramParameter
    {
        /// <summary>The name of the parameter.</summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(Name), info => info.Name, (info, value) => info.Name = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>The key of the parameter's localized name.</summary>
        public static readonly PropertySymbol LocalizedNameKeyPropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(LocalizedNameKey), info => info.LocalizedNameKey, (info, value) => info.LocalizedNameKey = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>The data type of the parameter.</summary>
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(DataType), info => info.DataType, (info, value) => info.DataType = (ValriTor)value, PropertySerializers.DataTypeSerializer, ValriTor.Unset);

        /// <summary>Whether a call must, should or may wire the parameter.</summary>
        public static readonly PropertySymbol CallUsagePropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(CallUsage), info => info.CallUsage, (info, value) => info.CallUsage = (ParameterCallUsage)value, PropertySerializers.CreateEnumSerializer<ParameterCallUsage>(), ParameterCallUsage.None);

        /// <summary>The direction the parameter is passed in a call.</summary>
        public static readonly PropertySymbol CallDirectionPropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(CallDirection), info => info.CallDirection, (info, value) => info.CallDirection = (ParameterCallDirection)value, PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(), ParameterCallDirection.None);

        /// <summary>The direction the parameter prefers when it is not connected.</summary>
        public static readonly PropertySymbol PreferredDirectionPropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(PreferredDirection), info => info.PreferredDirection, (info, value) => info.PreferredDirection = (ParameterCallDirection)value, PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(), ParameterCallDirection.None);

        /// <summary>The terminal's hotspot on the connector pane.</summary>
        public static readonly PropertySymbol HotspotPropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(Hotspot), info => info.Hotspot, (info, value) => info.Hotspot = (SMPoint)value, PropertySerializers.SMPointSerializer, default(SMPoint));

        /// <summary>The terminal's place in the list view of the connector pane.</summary>
        public static readonly PropertySymbol ListViewHotspotPropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(ListViewHotspot), info => info.ListViewHotspot, (info, value) => info.ListViewHotspot = (SMPoint)value, PropertySerializers.SMPointSerializer, default(SMPoint));

        /// <summary>The side of the connector pane the terminal sits on and its place there ("Left0"; none for a
        /// parameter without a terminal).</summary>
        public static readonly PropertySymbol SideIndexPropertySymbol = ExposeStaticProperty<FunctionParameterCacheInfo>(
            nameof(SideIndex),
            info => info.SideIndex.IsValid() ? info.SideIndex.SideIndexIdentifier : string.Empty,
            (info, value) => info.SideIndex = SideIndex.TryParseSideIndex((string)value, out var sideIndex) ? sideIndex : SideIndex.Unknown,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Initializes an empty parameter (the parser fills it in).
        /// </summary>
        protected FunctionParameterCacheInfo()
        {
        }

        /// <summary>
        /// Initializes a parameter.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="sideIndex">Where its terminal sits on the connector pane.</param>
        /// <param name="callDirection">The direction it is passed in a call.</param>
        /// <param name="callUsage">Whether a call must, should or may wire it.</param>
        /// <param name="dataType">Its data type.</param>
        protected FunctionParameterCacheInfo(string name, SideIndex sideIndex, ParameterCallDirection callDirection, ParameterCallUsage callUsage, ValriTor dataType)
        {
            Name = name;
            SideIndex = sideIndex;
            CallDirection = callDirection;
            CallUsage = callUsage;
            DataType = dataType;
        }

        /// <inheritdoc />
        public string Name { get; set; } = string.Empty;

        /// <summary>Gets or sets the key of the parameter's localized name.</summary>
        public string LocalizedNameKey { get; set; } = string.Empty;

        /// <inheritdoc />
        public ValriTor DataType { get; set; }

        /// <inheritdoc />
        public ParameterCallUsage CallUsage { get; set; }

        /// <inheritdoc />
        public ParameterCallDirection CallDirection { get; set; }

        /// <summary>Gets or sets the direction the parameter prefers when it is not connected.</summary>
        public ParameterCallDirection PreferredDirection { get; set; }

        /// <summary>Gets or sets where the parameter's terminal sits on the connector pane.</summary>
        public SideIndex SideIndex { get; set; } = SideIndex.Unknown;

        /// <summary>Gets or sets the terminal's hotspot on the connector pane.</summary>
        public SMPoint Hotspot { get; set; }

        /// <summary>Gets or sets the terminal's place in the list view of the connector pane.</summary>
        public SMPoint ListViewHotspot { get; set; }

        /// <inheritdoc />
        Element IDiagramParameter.Element => this;
    }
}
