namespace NationalInstruments.VI.Common
{
  using Core;
  using DataTypes;
  using NativeTarget;
  using SourceModel;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;

  /// <summary>
  /// TypeServiceProvider that provides ITypeAssetProviders for ActiveX refnums.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.Shared)]
  [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
  [RequiredKeyword(ActiveXTypeKeywordProvider.ActiveXTypeKeyword)]
  public class ActiveXTypeServiceProvider : ITypeServiceProvider
  {
    /// <summary>
    /// Caches one asset provider per refnum type, so repeated queries return the same instance.
    /// </summary>
    private readonly Dictionary<ValriTor, ITypeAssetProvider> _typeAssetProviderStore;
    /// <summary>
    /// The provider is shared across MEF imports, so access to the store is serialized through this
    /// lock.
    /// </summary>
    private readonly object _lockTypeAssetProviderStore = new object();

    /// <summary>
    /// Create an ActiveXTypeServiceProvider.
    /// </summary>
    public ActiveXTypeServiceProvider()
    {
      _typeAssetProviderStore = new Dictionary<ValriTor, ITypeAssetProvider>();
    }

    /// <summary>
    /// Gets the type asset provider for the specific type.
    /// </summary>
    /// <typeparam name="T">The requested type for the service.</typeparam>
    /// <param name="type">The type being queried.</param>
    /// <returns>A QueryResult of the specified type. If the result does not have an object, the type asset provider is not the right type.</returns>
    /// <remarks>
    /// As per the contract on ITypeServiceProvider, this method will throw
    /// under certain conditions: ArgumentNullException if the service type is null,
    /// PlatformNotSupportedException if HasValue is true and the returned object does
    /// is not type T.
    /// </remarks>
    /// <exception cref="T:System.ArgumentNullException">
    ///   <para>
    ///     <paramref name="type " /> is null.</para>
    /// </exception>
    public QueryResult<T> QueryService<T>(ValriTor type) where T : class
    {
      // Use the native C# way for this in VI Compiler (code is reused in native UI and execution) because otherwise
      // the 'is' operation will fail in a cyclic (execution) dependency scenario involving during export processing.
      if (typeof(T) == typeof(ITypeAssetProvider))
      {
        // The cast gives null for a mismatched type, which makes an empty result instead of a
        // throw.
        return new QueryResult<T>(this.GetTypeAssetProviderForType(type) as T);
      }
      return new QueryResult<T>();
    }

    /// <summary>
    /// Returns the type asset provider for the specified type.
    /// </summary>
    /// <param name="type">The type being queried.</param>
    /// <returns>The type asset provider, or null if the type is not an ActiveX refnum.</returns>
    /// <exception cref="T:System.ArgumentNullException">
    ///   <para>
    ///     <paramref name="type " /> is null.</para>
    /// </exception>
    public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
    {
      ITypeAssetProvider provider = null;
      if (ActiveXNITypeHelper.IsActiveXRefnum(type))
      {
        lock (_lockTypeAssetProviderStore)
        {
          // Lookup and insert happen under one lock, so two threads cannot both add the same type.
          if (!_typeAssetProviderStore.TryGetValue(type, out provider))
          {
            provider = new ActiveXTypeAssetProvider(type);
            _typeAssetProviderStore.Add(type, provider);
          }
        }
      }
      return provider;
    }
  }
}
