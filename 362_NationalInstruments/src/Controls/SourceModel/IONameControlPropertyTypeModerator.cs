/*
 * Decides whether a binding behavior may be assigned to the control's SelectedResource property by
 * comparing its data type with the control's data type. Both types are first split into generic
 * definition and arguments; the arguments must match in count and pair by pair. The definitions
 * are then checked for UDR class membership, for assignability with a buffer size of one, and
 * finally by their interface or constraint sets. Any other property name is Incompatible. The
 * property info class names SelectedResourceSymbol as the default bindable property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// The custom property type moderator for <see cref="IONameControlModel"/>.
  /// </summary>
  public class IONameControlPropertyTypeModerator : PropertyTypeModerator
  {
    /// <summary>
    /// Read once from the model's DataType in the constructor; this moderator does not read the
    /// model's DataType again.
    /// </summary>
    private readonly ValriTor _refnumType;

    /// <summary>
    /// Constructor for the <see cref="IONameControlPropertyTypeModerator"/> class.
    /// </summary>
    public IONameControlPropertyTypeModerator(IONameControlModel ioNameControlModel)
      : base(ioNameControlModel)
    {
      _refnumType = ioNameControlModel.DataType;
    }

    /// <inheritdoc/>
    public override string DefaultProperty
    {
      get { return "SelectedResource"; }
    }

    /// <inheritdoc/>
    protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
    {
      get { return new PropertyBindingBehavior(_refnumType); }
    }

    /// <inheritdoc/>
    protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
    {
      if (propertyName == DefaultProperty)
      {
        var currentType = _refnumType;

        IList<ValriTor> currentGenericArgs = null;
        // A generic type is reduced to its definition so that the definitions are compared below,
        // while its arguments are kept for the pairwise check.
        if (currentType.IsGenericType())
        {
          currentGenericArgs = currentType.GetGenericParameters().ToList();
          currentType = currentType.GetGenericTypeDefinition();
        }

        var assignedType = newBehavior.DataType;

        IList<ValriTor> assignedGenericArgs = null;
        if (assignedType.IsGenericType())
        {
          assignedGenericArgs = assignedType.GetGenericParameters().ToList();
          assignedType = assignedType.GetGenericTypeDefinition();
        }

        // If only one type is a generic type return unknown compatibility
        if (currentGenericArgs != null ^ assignedGenericArgs != null)
        {
          // Exactly one side is generic, for example a generic current type against a plain
          // assigned type, so the XOR is true and the answer is Unknown.
          return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Unknown);
        }
        else if (currentGenericArgs != null)
        {
          // This count check also ensures that the zip in GenericArgumentsAreCompatible pairs
          // every argument.
          if (currentGenericArgs.Count != assignedGenericArgs.Count)
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Unknown);

          if (!GenericArgumentsAreCompatible(currentGenericArgs, assignedGenericArgs))
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Unknown);
        }

        // UDR class membership returns Compatible at once and skips the assignability and
        // interface checks below.
        if (RefnumAttributes.IsOfUdrClass(assignedType, currentType))
          return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
        else if (!(currentType.IsAssignableFrom(assignedType) && newBehavior.BufferSize == 1))
        {
          // Unknown unless the current definition accepts the assigned one and the buffer size is
          // exactly 1; a buffer size of 2 fails even for identical types.
          return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Unknown);
        }

        var currentTypeIfaces = GetInterfacesFromValriTor(currentType);
        var assignedTypeIfaces = GetInterfacesFromValriTor(assignedType);

        // With current {A} and assigned {A, B}, current is a subset but the sets differ, so the
        // result is Incompatible. With current {A, B} and assigned {A}, the subset test fails and
        // the result falls through to Compatible.
        if (currentTypeIfaces.Any() && assignedTypeIfaces.Any() && currentTypeIfaces.All(i => assignedTypeIfaces.Contains(i)))
        {
          return new PropertyTypeCompatibilityResult(assignedTypeIfaces.All(i => currentTypeIfaces.Contains(i))
                                                       ? PropertyTypeCompatibility.Compatible
                                                       : PropertyTypeCompatibility.Incompatible);
        }

        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
      }

      return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
    }

    private IEnumerable<ValriTor> GetInterfacesFromValriTor(ValriTor type)
    {
      // Generic parameters contribute their constraints and composite types their ancestors; any
      // other type gives an empty set, which skips the interface check.
      if (type.IsGeneric())
      {
        return type.GetConstraints();
      }
      else if (type.IsComposite())
      {
        return type.GetAllAncestorInterfacesAndClasses();
      }

      return Enumerable.Empty<ValriTor>();
    }

    private static bool GenericArgumentsAreCompatible(
      IEnumerable<ValriTor> currentGenericArgs,
      IEnumerable<ValriTor> assignedGenericArgs)
    {
      // Arguments pair by position; each must be assignable, and an array argument also needs an
      // identical element type.
      return EnumerableHelper.Zip(currentGenericArgs, assignedGenericArgs)
                              .All(argPair =>
                                  {
                                    var assignedArg = argPair.Value;
                                    var currentArg = argPair.Key;

                                    return
                                      currentArg.IsAssignableFrom(assignedArg) &&
                                      (!currentArg.IsArray() ||
                                       Equals(currentArg.GetElementType(), assignedArg.GetElementType()));
                                  });
    }
  }

  /// <summary>
  /// Provides information about <see cref="IONameControlModel"/> and its properties exposed to the application.
  /// </summary>
  [ExportModelPropertyInfo(typeof(IONameControlModel))]
  public class IONameControlPropertyInfo : IModelPropertyInfo
  {
    /// <inheritdoc/>
    public PropertySymbol DefaultBindableProperty
    {
      get { return IONameControlModel.SelectedResourceSymbol; }
    }

    /// <inheritdoc/>
    public System.Collections.Generic.IEnumerable<PropertySymbol> NonBindableProperties
    {
      get { return Enumerable.Empty<PropertySymbol>(); }
    }
  }
}
