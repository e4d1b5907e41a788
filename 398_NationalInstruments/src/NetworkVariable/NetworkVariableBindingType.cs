/*
 * Defines two nested binding types: one converts values to a fixed target type through
 * DataConverter, and a subclass fixed to Object returns values unchanged.
 */
namespace NationalInstruments.NetworkVariable {
  using System;
  using System.ComponentModel;
  using System.Text;
  using NationalInstruments;
  using System.Diagnostics;
  using System.Drawing.Design;
  using NationalInstruments.NetworkVariable;
  using NationalInstruments.NetworkVariable.Converters;

  #region NetworkVariableBindingType enumerated object
  [DebuggerDisplay("{TargetType}")]
  [Serializable()]
  [TypeConverter(typeof(NetworkVariableBindingTypeConverter))]
  public abstract partial class NetworkVariableBindingType : EnumObject {
    /// <summary>
    /// Keeps the Type passed at construction as TargetType and hands it to DataConverter on each
    /// Convert call.
    /// </summary>
    private class TypedBindingType : NetworkVariableBindingType {
      public TypedBindingType(Type targetType)
      : base() {
        this.targetType = targetType;
      }      
      public override object Convert(object valueToConvert) {
        return DataConverter.Convert(valueToConvert, targetType);
      }
      
      public override Type TargetType {
        get {
          return this.targetType;
        }
      }
    }
    private class ObjectBindingType : NetworkVariableBindingType.TypedBindingType {
      public ObjectBindingType()
      : base(typeof(Object)) {
      }
      
      /// <summary>
      /// Skips DataConverter entirely, so any value, null included, comes back exactly as given.
      /// </summary>
      public override object Convert(object valueToConvert) {
        return valueToConvert;
      }
    }
  }

  #endregion
}
