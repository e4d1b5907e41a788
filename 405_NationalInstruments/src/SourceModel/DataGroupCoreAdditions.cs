using System;
using System.Globalization;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

// Source-model types that the Data group (DataManagement, DataInfrastructure, the DataDepot scope) needs and that no
// part held; written from their callers (405's DataDepot scope and data serialization; 029, 212, 258, 259, 309, 325,
// 341, 351, 381) and 206's cache metadata.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Names the model definition type of a <see cref="Definition"/> class (the keyword its definition factory is
    /// exported under).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ModelDefinitionTypeAttribute : Attribute
    {
        /// <summary>
        /// Names the model definition type <paramref name="modelDefinitionType"/>.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type, as a binding keyword string.</param>
        public ModelDefinitionTypeAttribute(string modelDefinitionType)
        {
            ModelDefinitionType = BindingKeyword.Parse(modelDefinitionType);
        }

        /// <summary>
        /// Gets the model definition type.
        /// </summary>
        public BindingKeyword ModelDefinitionType { get; }

        /// <summary>
        /// Gets the model definition type that a definition class is marked with, or an empty keyword.
        /// </summary>
        /// <param name="definitionType">The definition class.</param>
        /// <returns>The model definition type.</returns>
        public static BindingKeyword GetModelDefinitionType(Type definitionType)
        {
            return definitionType.GetCustomAttribute<ModelDefinitionTypeAttribute>()?.ModelDefinitionType ?? BindingKeyword.Empty;
        }
    }
}

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Tells whether an envoy is a target: a scope whose content runs on a system of its own.
    /// </summary>
    public interface ITargetInfoService
    {
        /// <summary>
        /// Gets whether the envoy is a target.
        /// </summary>
        bool IsTarget { get; }

        /// <summary>
        /// Gets whether the envoys at the top of the target are managed by the user rather than created and removed
        /// with the children of the scope.
        /// </summary>
        bool AreTopLevelEnvoysUserManaged { get; }
    }

    /// <summary>
    /// The target information of a scope that is no target (a data depot, the package dependencies, ...).
    /// </summary>
    public class NonTargetTargetInfoService : EnvoyService, ITargetInfoService
    {
        /// <inheritdoc />
        public bool IsTarget => false;

        /// <inheritdoc />
        public bool AreTopLevelEnvoysUserManaged => false;
    }
}

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Writes data values as text (the Data group's part of it: simple values).
    /// </summary>
    public partial class DataValueSerializer
    {
        /// <summary>
        /// Stands for a value that is not set (null is a value of its own): the value a data item, a literal or a stored
        /// control value holds before one is given.
        /// </summary>
        public static readonly object UnsetValue = new object();

        /// <summary>
        /// Writes a simple (scalar) data value as text that reads back the same in any culture: Booleans as
        /// True/False, floating-point numbers round-trip, other formattable values (integers, complex numbers,
        /// timestamps) in the invariant culture.
        /// </summary>
        /// <param name="type">The type of the value.</param>
        /// <param name="value">The value.</param>
        /// <returns>The text, or an empty string for no value.</returns>
        public static string GenerateSimpleDataValue(ValriTor type, object value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case double doubleValue:
                    return doubleValue.ToString("R", CultureInfo.InvariantCulture);
                case float floatValue:
                    return floatValue.ToString("R", CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }
    }
}
