using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NationalInstruments.VireoTarget.Compiler
{
  /// <summary>
  /// Built package of a JS Library generated from a VireoSourceLibraryCompileHandler
  /// </summary>
  [Serializable]
  public partial class JSLibraryBuiltPackage : IBuiltPackage, ISerializable, IEquatable<JSLibraryBuiltPackage>
  {
    #region Structors

    /// <summary>
    /// Every package stores this value and IsPackageValid compares against it. Changing it makes
    /// every previously serialized package report invalid.
    /// </summary>
    private const string CurrentPackageVersion = "D6357BD1-BE9B-43AE-BEE3-2F672228A0E0";

    internal JSLibraryBuiltPackage(
      IEnumerable<JSLibraryDependencyData> jsLibraryDependencies,
      CompileSpecification identity,
      NationalInstruments.Core.QualifiedName targetIdentity,
      IEnumerable<CompileSpecification> dependencies)
    {
      _version = CurrentPackageVersion;
      JSLibraryDependencies = jsLibraryDependencies;
      RuntimeEntityIdentity = identity;
      TargetIdentity = targetIdentity;
      // The dependencies are copied into a new list, so later changes to the caller's sequence do
      // not reach the package.
      _dependencies = new List<CompileSpecification>(dependencies);
    }

    #endregion
    private readonly string _version;

    /// <summary>
    /// Object which uniquely defines a built package.
    /// </summary>
    public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

    /// <summary>
    /// Gets the dependencies.
    /// </summary>
    /// <returns>
    /// Returns the package dependencies.
    /// </returns>
    public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
    {
      // The stored entries are CompileSpecifications and are exposed through their IRuntimeEntityIdentity
      // interface.
      return _dependencies.Cast<IRuntimeEntityIdentity>();
    }

    /// <summary>
    /// Gets or sets the package token.
    /// This was initially created as a test property which simulates version information.
    /// This ensures one can use a package without needing to recompile without having to serialize the binary.
    /// Token also gives a cheap way of cweating distributable signature for future binary rip detection.
    /// </summary>
    public BuiltPackageToken Token { get; set; }

    /// <summary>
    /// The TargetIdentity is used to uniquely identify a Target. Most targets will call this identity the
    /// 'TargetScopeName', but it is possible for a target to define a technologically appropriate
    /// identity mechanism in which multiple Target instances with identical settings or configuration data
    /// refer to the same functionally equivalent Target device.
    /// </summary>
    public QualifiedName TargetIdentity { get; }

    /// <summary>
    /// This property determines whether we need to throw away the package.
    /// Typically used when binary format has changed.
    /// </summary>
    public bool IsPackageValid => _version == CurrentPackageVersion;

    private readonly List<CompileSpecification> _dependencies;

    internal IEnumerable<JSLibraryDependencyData> JSLibraryDependencies { get; }

    #region Serialization

    /// <summary>
    /// Serialization constructor
    /// </summary>
    protected JSLibraryBuiltPackage(SerializationInfo info, StreamingContext context)
    {
      // Keys must match those written in GetObjectData exactly; renaming one on either side stops
      // stored packages from loading.
      _version = info.GetString("_version");
      _dependencies = (List<CompileSpecification>) info.GetValue("_dependencies", typeof (List<CompileSpecification>));
      RuntimeEntityIdentity = (CompileSpecification) info.GetValue("RuntimeEntityIdentity", typeof (CompileSpecification));
      TargetIdentity = (QualifiedName) info.GetValue("TargetIdentity", typeof (QualifiedName));
      Token = (BuiltPackageToken) info.GetValue("Token", typeof (BuiltPackageToken));
      JSLibraryDependencies = (List<JSLibraryDependencyData>) info.GetValue("JSLibraryDependencies", typeof (List<JSLibraryDependencyData>));
    }

    /// <summary>
    /// Serialized built package.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("_version", _version);
      info.AddValue("_dependencies", _dependencies);
      info.AddValue("RuntimeEntityIdentity", RuntimeEntityIdentity);
      info.AddValue("TargetIdentity", TargetIdentity);
      info.AddValue("Token", Token);
      info.AddValue("JSLibraryDependencies", JSLibraryDependencies);
    }

    #endregion

    #region Equality and hash-code generation

    /// <summary>
    /// Indicates whether other built package is equal to current built package: has the same token and source objects.
    /// </summary>
    public bool Equals(JSLibraryBuiltPackage other)
    {
      // RuntimeEntityIdentity goes through static Equals, which tolerates null. Dependencies are
      // compared in order.
      if (other == null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      return Equals(RuntimeEntityIdentity, other.RuntimeEntityIdentity) &&
             TargetIdentity.Equals(other.TargetIdentity) && _version == other._version && Token.Equals(other.Token) &&
             JSLibraryDependencies.SequenceEqual(other.JSLibraryDependencies) &&
             (ReferenceEquals(GetDependencies(), other.GetDependencies()) ||
              (GetDependencies() != null && other.GetDependencies() != null &&
               GetDependencies().SequenceEqual(other.GetDependencies())));
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
      {
        return false;
      }

      if (ReferenceEquals(this, obj))
      {
        return true;
      }

      // Requires the exact same runtime type, so a derived instance never equals a base instance.
      if (obj.GetType() != GetType())
      {
        return false;
      }

      return Equals((JSLibraryBuiltPackage) obj);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      // A null identity contributes 0.
      var retval = RuntimeEntityIdentity != null ? RuntimeEntityIdentity.GetHashCode() : 0;

      retval = HashCodeHelper.CombineHashCodes(retval, TargetIdentity.GetHashCode());
      retval = HashCodeHelper.CombineHashCodes(retval, _version.GetHashCode());

      if (_dependencies != null)
      {
        foreach (var component in _dependencies)
        {
          // Dependencies are combined order-invariantly while Equals compares them in order, so
          // equal packages still hash equally.
          retval = HashCodeHelper.CombineHashCodesOrderInvariant(retval, component.GetHashCode());
        }
      }

      retval = HashCodeHelper.CombineHashCodes(retval, Token.GetHashCode());
      retval = JSLibraryDependencies.Aggregate(retval, (hash, item) => HashCodeHelper.CombineHashCodes(hash, item?.GetHashCode() ?? 0));

      return retval;
    }

    #endregion
  }
}
