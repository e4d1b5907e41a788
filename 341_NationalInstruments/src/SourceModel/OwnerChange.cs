namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Represents a change to a descendant's owner.
  /// </summary>
  /// <typeparam name="TTarget">Type of target with the owner change</typeparam>
  /// <typeparam name="TOwner">Type of owner</typeparam>
  public class OwnerChange<TTarget, TOwner> where TTarget : class where TOwner : class
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="target">The target object</param>
    /// <param name="oldOwner">The old owner</param>
    /// <param name="newOwner">The new owner</param>
    /// <param name="kind">The change kind</param>
    public OwnerChange(TTarget target, TOwner? oldOwner, TOwner? newOwner, OwnerChangeKind kind)
    {
      // Old and new owners may be null. An Insert has no old owner, and a Remove ends with no new
      // owner.
      Target = target;
      OldOwner = oldOwner;
      NewOwner = newOwner;
      Kind = kind;
    }

    /// <summary>
    /// The kind of change.
    /// </summary>
    public OwnerChangeKind Kind { get; protected set; }
    
    /// <summary>
    /// The element that has changed its owner.
    /// </summary>
    public TTarget Target { get; protected set; }
    
    /// <summary>
    /// The old owner for the element.
    /// </summary>
    public TOwner? OldOwner { get; protected set; }
    
    /// <summary>
    /// The new owner for the element.
    /// </summary>
    public TOwner? NewOwner { get; protected set; }
  }
}
