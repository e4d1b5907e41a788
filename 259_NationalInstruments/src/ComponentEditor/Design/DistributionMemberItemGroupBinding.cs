namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using NationalInstruments.ComponentEditor.SourceModel;
  #endregion using

  /// <summary>
  /// A distribution binding for members.
  /// </summary>
  public abstract class DistributionMemberItemGroupBinding : IDistributionMemberItemGroupBinding
  {
    /// <summary>
    /// <see cref="IDistributionMemberItemGroupBinding.GroupId"/>
    /// </summary>
    public abstract string GroupId { get; }

    /// <summary>
    /// <see cref="IDistributionMemberContentTypeMetadata.MemberContentTypeId"/>
    /// </summary>
    public abstract string MemberContentTypeId { get; }
  }
}
