namespace NationalInstruments.NetworkVariable {
  using System;

  /// <summary>
  /// The members of NetworkVariableBindingType that its nested binding types override and its callers use.
  /// </summary>
  public abstract partial class NetworkVariableBindingType {
    private static readonly NetworkVariableBindingType objectBindingType = new ObjectBindingType();

    private partial class CsConverterBindingType {
      private readonly Type csType;
    }

    /// <summary>
    /// Gets the binding type that passes values through unchanged.
    /// </summary>
    public static NetworkVariableBindingType Object {
      get {
        return objectBindingType;
      }
    }

    /// <summary>
    /// Gets the type that bound values are converted to.
    /// </summary>
    public abstract Type TargetType {
      get;
    }

    /// <summary>
    /// Converts a received value to TargetType.
    /// </summary>
    /// <param name="valueToConvert">The value received from the network variable.</param>
    /// <returns>The value as TargetType.</returns>
    public abstract object Convert(object valueToConvert);

    /// <inheritdoc cref="EnumObject.UnderlyingType" />
    public sealed override Type UnderlyingType {
      get {
        return typeof(NetworkVariableBindingType);
      }
    }

    /// <summary>
    /// Gets the name of the target type, which identifies the binding type.
    /// </summary>
    public override string Name {
      get {
        return TargetType.Name;
      }
    }
  }
}
