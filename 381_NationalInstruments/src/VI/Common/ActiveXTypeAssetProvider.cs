namespace NationalInstruments.VI.Common
{
  using Core;
  using ContextualHelp;
  using DataTypes;
  using NationalInstruments.SourceModel;
  using NativeTarget;
  using LabVIEW.VI.Resources;

  /// <summary>
  /// TypeAssetProvider that provides specifics for ActiveX refnums.
  /// </summary>
  public sealed class ActiveXTypeAssetProvider : TypeAssetProvider
  {
    private ValriTor _type;

    /// <summary>
    /// The reference string for ActiveX refnums.
    /// </summary>
	public const string ActiveXDomainName = "NI.VI.ActiveX";

    /// <summary>
    /// Create an ActiveXTypeAssetProvider for the specified type.
    /// </summary>
    /// <param name="type">The ActiveX refnum type.</param>
    public ActiveXTypeAssetProvider(ValriTor type) :
      base(typeof(PlatformFrameworkResourceKey), "Resources/Reference", StockTypeAssets.ReferenceAndPathTypeColor, type.GetUserDefinedName())
    {
      // Kept so the help ID can be rebuilt from the type's user-defined name.
      _type = type;
    }

    /// <summary>
    /// The name of the domain that contains this type. This is separate from the namespace
    /// because it allows UserDefined types to share the namespace explicitly set while still
    /// having some indication of what UDT they earlier belonged to.
    /// </summary>
    /// <value>Returns the name of the domain this type resides in.</value>
    public override string DomainName
    {
      get
      {
        return ActiveXDomainName;
      }
    }

    /// <summary>
    /// If non-empty, this string gives the ID in the help index of the help page associated 
    /// with this type. When put in a combination, such as "control refnum | I32", the help 
    /// page associated with the primary type will be used because I32 is not pointing to a 
    /// help ID.
    /// </summary>
    /// <value>The string containing the help ID.</value>
    public override string HelpId
    {
      get
      {
        // The help ID is built from the domain name and the type's user-defined name, for example
        // "NI.VI.ActiveX" and that name.
        return HelpCommonHelpers.CreateFullHelpId(this.DomainName, this._type.GetUserDefinedName(), string.Empty);
      }
    }
  }
}
