namespace NationalInstruments.Restricted
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Base class of the license providers of the licensed components.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public abstract class LicenseProviderBase : LicenseProvider
  {
    private static readonly Dictionary<Assembly, string> _registeredAssemblies = new Dictionary<Assembly, string>();

    /// <summary>
    /// Registers the calling assembly, with the key it gives, as one of the maker's assemblies. The registration is
    /// only recorded: it grants no license, and every license check stays in force.
    /// </summary>
    /// <param name="key">The key of the calling assembly.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RegisterNIAssembly(string key)
    {
      var assembly = Assembly.GetCallingAssembly();
      lock (_registeredAssemblies)
      {
        _registeredAssemblies[assembly] = key;
      }
    }

    /// <summary>
    /// Gets the license that this provider checks; null once the provider is disposed.
    /// </summary>
    public abstract LicenseBase License { get; }

    /// <summary>
    /// Gets the license of the given type from the provider's license; without one nothing is granted.
    /// </summary>
    public sealed override System.ComponentModel.License GetLicense(LicenseContext context, System.Type type, object instance, bool allowExceptions)
    {
      LicenseBase license = License;
      if (license == null)
      {
        if (allowExceptions)
        {
          throw ExceptionBuilderBase.LicenseException(type, instance, "The license provider has been disposed.");
        }
        return null;
      }
      return license.GetLicense(context, type, instance, allowExceptions);
    }
  }
}
