/*
 * Supplies design-time assets for the cable type. When asked for an ITypeAssetProvider, it returns
 * the shared CableTypeAssetProvider only if the requested type equals CableWire.CableType, and
 * returns nothing otherwise.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// This class provides design-time services for various types.
/// </summary>
[BindsToKeyword("SystemDiagramCable")]
[ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
internal sealed class SystemDiagramTypeServiceProvider : ITypeServiceProvider
{
    /// <summary>
    /// One static instance is built from no default data type, two ARGB colors and the localized
    /// cable name, and it is handed out on every matching query.
    /// </summary>
    public static readonly CableTypeAssetProvider CableTypeAssetProvider
        = new(
            null, // Cable is not configurable and thus has no default data type
            PlatformColor.FromArgb(0xFF, 0x2B, 0x30, 0x33),
            PlatformColor.FromArgb(0xFF, 0xE5, 0xE5, 0xE5),
            LocalizedStrings.CableTypeAssetProvider_Cable);

    public QueryResult<T> QueryService<T>(ValriTor type) where T : class
    {
        if (typeof(T) == typeof(ITypeAssetProvider))
        {
            // For non-cable types the provider is null, so the result wraps null.
            return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
        }

        // Requests for any service type other than ITypeAssetProvider get an empty default result.
        return default(QueryResult<T>);
    }

    public ITypeAssetProvider? GetTypeAssetProviderForType(ValriTor type)
    {
        if (type.Equals(CableWire.CableType))
        {
            return CableTypeAssetProvider;
        }
        else
        {
            return null;
        }
    }
}
