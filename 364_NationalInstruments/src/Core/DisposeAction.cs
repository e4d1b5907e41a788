using System;

namespace NationalInstruments.Core
{
  /// <summary>
  /// Performs an action upon disposal.  This is useful to replace the creation of C# anonymous delegates
  /// where an anonymous delegate class must be created to execute the action upon disposal.  This is especially
  /// useful when creating Get methods that must have any enclosed anonymous delegates with a lifetime that extends
  /// after the Get method.
  /// </summary>
  public sealed class DisposeAction : IDisposable
  {
    #region Static Data Members

    /// <summary>
    /// A disabled instance that can be used to avoid allocation of new temporary objects where necessary.
    /// </summary>
    public static readonly DisposeAction DisabledInstance = new DisposeAction(null);

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Creates a new instance.  The returned object is initialized.
    /// </summary>
    /// <param name="disposalAction">
    /// The action to perform upon disposal.  Note that it is expected that this function pointer remain alive for the duration of this object.
    /// </param>
    public DisposeAction(Action disposalAction)
    {
      // A null action gives a disabled instance; Enabled is derived from this field.
      _disposalAction = disposalAction;
      _description = string.Empty;
    }

    /// <summary>
    /// Creates a new instance.  The returned object is initialized.
    /// </summary>
    /// <param name="disposalAction">
    /// The action to perform upon disposal.  Note that it is expected that this function pointer remain alive for the duration of this object.
    /// </param>
    /// <param name="description">A description of this instance.</param>
    public DisposeAction(Action disposalAction, string description)
    {
      _disposalAction = disposalAction;
      _description = description;
    }

    /// <summary>
    /// Creates a new instance.  The returned object is initialized or disabled depending on the values of the parameters.
    /// </summary>
    /// <param name="enabled">True for an initialized instance or false for a disabled instance.</param>
    /// <param name="disposalAction">
    /// The action to perform upon disposal.  Note that it is expected that this function pointer remain
    /// alive for the duration of this object if it is enabled.  If it is disabled, this parameter is ignored.
    /// </param>
    public DisposeAction(bool enabled, Action disposalAction)
    {
      // Disabled is represented only by a null action, so Enabled and Dispose need no separate
      // flag.
      _disposalAction = enabled ? disposalAction : null;
      _description = string.Empty;
    }

    /// <summary>
    /// Creates a new instance.  The returned object is initialized or disabled depending on the values of the parameters.
    /// </summary>
    /// <param name="enabled">True for an initialized instance or false for a disabled instance.</param>
    /// <param name="disposalAction">
    /// The action to perform upon disposal.  Note that it is expected that this function pointer remain
    /// alive for the duration of this object if it is enabled.  If it is disabled, this parameter is ignored.
    /// </param>
    /// <param name="description">A description of this instance.</param>
    public DisposeAction(bool enabled, Action disposalAction, string description)
    {
      // When enabled is false the description is still kept, even though the action is dropped.
      _disposalAction = enabled ? disposalAction : null;
      _description = description;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Whether or not the instance is enabled.
    /// </summary>
    public bool Enabled
    {
      get
      {
        // The disabled shared instance and any instance built with a null action both report
        // false.
        return _disposalAction != null;
      }
    }

    /// <summary>
    /// Gets the value of the <see cref="DisposalAction"/>.
    /// </summary>
    public Action DisposalAction
    {
      get
      {
        return _disposalAction;
      }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Cleans up this object.  This object can be safely disposed multiple times.
    /// </summary>
    public void Dispose()
    {
      // The action runs on every call; nothing guards against a second disposal, so repeated
      // Dispose repeats the action.
      _disposalAction?.Invoke();
      GC.SuppressFinalize(this);
    }

    #endregion

    #region Data Members

    readonly Action _disposalAction;

    /// <summary>
    /// A string describing this dispose action
    /// </summary>
    readonly string _description;
    #endregion
  }
}
