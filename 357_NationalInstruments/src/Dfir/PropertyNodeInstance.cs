using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Information about the model surrounding a <see cref="IPropertyNode"/>.
    /// </summary>
    public partial struct PropertyNodeSourceModelInfo
    {
        /// <summary>
        /// A collection of the binding keywords for the property node in the envoy environment (as envoy bindings can only be against envoy and target source models).
        /// </summary>
        public System.Collections.Generic.IEnumerable<BindingKeyword> EnvoyBindingKeywords { get; }

        /// <summary>
        /// A collection of the binding keywords for the property node in the target environment (as envoy bindings can only be against envoy and target source models).
        /// </summary>
        public System.Collections.Generic.IEnumerable<BindingKeyword> TargetBindingKeywords { get; }

        /// <summary>
        /// Initializes the binding keywords of the envoy of the property node's model and of its target (none when null).
        /// </summary>
        /// <param name="envoyBindingKeywords">The binding keywords of the envoy.</param>
        /// <param name="targetBindingKeywords">The binding keywords of the target.</param>
        public PropertyNodeSourceModelInfo(
            System.Collections.Generic.IEnumerable<BindingKeyword> envoyBindingKeywords,
            System.Collections.Generic.IEnumerable<BindingKeyword> targetBindingKeywords)
        {
            EnvoyBindingKeywords = envoyBindingKeywords?.ToList() ?? new System.Collections.Generic.List<BindingKeyword>();
            TargetBindingKeywords = targetBindingKeywords?.ToList() ?? new System.Collections.Generic.List<BindingKeyword>();
        }

        /// <summary>
        /// No model information is provided.
        /// </summary>
        public static PropertyNodeSourceModelInfo None => new PropertyNodeSourceModelInfo(null, null);

        /// <inheritdoc />
        /// <remarks>Uses OrderInvariant to guarantee PropertyNodeSourceModelInfo with the same BindingKeywords, but in different orders, hash to the same value.</remarks>
        public override int GetHashCode() => HashCodeHelper.CombineHashCodesOrderInvariant(HashCodeHelper.CombineHashCodesOrderInvariant(EnvoyBindingKeywords), TargetBindingKeywords);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is PropertyNodeSourceModelInfo && this == (PropertyNodeSourceModelInfo)obj;

        /// <summary>
        /// Equality operator for property node source model infos.
        /// </summary>
        /// <param name="left">Object on left side of operator to compare.</param>
        /// <param name="right">Object on right side of operator to compare.</param>
        /// <returns>True if objects are equal.</returns>
        public static bool operator ==(PropertyNodeSourceModelInfo left, PropertyNodeSourceModelInfo right) => left.EnvoyBindingKeywords.OrderBy(keyword => keyword).SequenceEqual(right.EnvoyBindingKeywords.OrderBy(keyword => keyword)) && left.TargetBindingKeywords.OrderBy(keyword => keyword).SequenceEqual(right.TargetBindingKeywords.OrderBy(keyword => keyword));

        /// <summary>
        /// Inequality operator for property node source model infos.
        /// </summary>
        /// <param name="left">Object on left side of operator to compare.</param>
        /// <param name="right">Object on right side of operator to compare.</param>
        /// <returns>True if objects are NOT equal.</returns>
        public static bool operator !=(PropertyNodeSourceModelInfo left, PropertyNodeSourceModelInfo right) => !(left == right);
    }

    /// <summary>
    /// Describes an instance to which a <see cref="IPropertyNode"/> binds, i.e. the instance
    /// on which the <see cref="IPropertyNode"/> is parameterized.
    /// </summary>
    public struct PropertyNodeInstance : System.IEquatable<PropertyNodeInstance>
    {
        /// <summary>
        /// Type of the instance.
        /// </summary>
        public ValriTor Type { get; set; }

        /// <summary>
        /// Type of the declaring type of the scope that we're calling the property node within.
        /// Used to allow access to non-public features of the declaring type through variants.
        /// </summary>
        public ValriTor CallingScopeDeclaringType { get; set; }

        /// <summary>
        /// Name of the top level shared scope we're calling a property node in, stored relatively, without any leading '\'
        /// </summary>
        public QualifiedName CallingScopeName { get; }

        /// <summary>
        /// Mode of the property node instance. Used to determine what kind of property node and dependencies to generate.
        /// </summary>
        public PropertyNodeMode Mode { get; set;  }

        /// <summary>
        /// Filter provider instance associated with a <see cref="IPropertyNode"/> which provides fine-tuning
        /// of <see cref="IPropertyItem"/>-level options and represents the configuration of a filter on the node.
        /// </summary>
        public PropertyNodeFilterProviderBase FilterProvider { get; }

        /// <summary>
        /// Information about the model in which a <see cref="IPropertyNode"/> is instantiated.
        /// </summary>
        public PropertyNodeSourceModelInfo SourceModelInfo { get; }

        /// <summary>
        /// Returns a default instance, such that all properties appear visible by the default filter based only on the type.
        /// <para>
        /// This method is intended to be used in tests only.
        /// </para>
        /// </summary>
        /// <param name="type">Type to use for instance.</param>
        /// <returns>Property Node Instance.</returns>
        public static PropertyNodeInstance CreateInstanceUseOnlyForTests(ValriTor type)
        {
            // Each call gets a fresh AllowAnything provider, so instances created here compare
            // equal through the shared singleton behavior provider.
            return new PropertyNodeInstance(type, ValriTor.Unset, QualifiedName.Empty, DefaultPropertyNodeFilterProvider.AllowAnything, PropertyNodeMode.InstanceProperties, PropertyNodeSourceModelInfo.None);
        }

        /// <summary>
        /// Constructor for instance.
        /// </summary>
        /// <param name="type">Type of the instance.</param>
        /// <param name="instanceFilterProvider">Filter object for instance. Controls visibility and provides fine-grained control over PropertyItem options.</param>
        /// <param name="callingScopeDeclaringType">Type of the type in which the calling scope was declared. Used to allow protected/private member access of the calling scope.</param>
        /// <param name="mode">Mode which determines behavior of the Property node.</param>
        /// <param name="sourceModelInfo">Information about the model in which this <see cref="IPropertyNode"/> was created.><</param>
        public PropertyNodeInstance(ValriTor type, ValriTor callingScopeDeclaringType, PropertyNodeFilterProviderBase instanceFilterProvider, PropertyNodeMode mode, PropertyNodeSourceModelInfo sourceModelInfo)
            : this(type, callingScopeDeclaringType, QualifiedName.Empty, instanceFilterProvider, mode, sourceModelInfo)
        {
        }

        /// <summary>
        /// Constructor for instance.
        /// </summary>
        /// <param name="type">Type of the instance.</param>
        /// <param name="instanceFilterProvider">Filter object for instance. Controls visibility and provides fine-grained control over PropertyItem options.</param>
        /// <param name="callingScopeDeclaringType">Type of the type in which the calling scope was declared. Used to allow protected/private member access of the calling scope.</param>
        /// <param name="callerRelativeName">The name of the calling scope, stored as a shared scope relative to the project with no leading seperators.</param>
        /// <param name="mode">Mode which determines behavior of the Property node.</param>
        /// <param name="sourceModelInfo">Information about the model in which this <see cref="IPropertyNode"/> was created.><</param>
        public PropertyNodeInstance(ValriTor type, ValriTor callingScopeDeclaringType, QualifiedName callerRelativeName, PropertyNodeFilterProviderBase instanceFilterProvider, PropertyNodeMode mode, PropertyNodeSourceModelInfo sourceModelInfo)
        {
            Type = type;
            CallingScopeDeclaringType = callingScopeDeclaringType;
            CallingScopeName = callerRelativeName;
            FilterProvider = instanceFilterProvider;
            Mode = mode;
            SourceModelInfo = sourceModelInfo;
        }

        /// <summary>
        /// Creates a copy of <see cref="PropertyNodeInstance"/> case <paramref name="instanceToCopy"/>.
        /// </summary>
        /// <param name="instanceToCopy"><see cref="PropertyNodeInstance"/> to copy from. Its filter provider is cloned for this instance.</param>
        public PropertyNodeInstance(PropertyNodeInstance instanceToCopy)
        {
            Type = instanceToCopy.Type;
            CallingScopeDeclaringType = instanceToCopy.CallingScopeDeclaringType;
            CallingScopeName = instanceToCopy.CallingScopeName;
            Mode = instanceToCopy.Mode;
            // The clone keeps the copy from sharing mutable filter state with the original;
            // FilterProvider must not be null here.
            FilterProvider = instanceToCopy.FilterProvider.Clone();
            SourceModelInfo = instanceToCopy.SourceModelInfo;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // SubItems may be null, which formats as an empty string.
            return string.Format(CultureInfo.InvariantCulture, "<{0}> with filter <{1}>, and sub-items <{2}>", Type, FilterProvider.FilterIdentifier, FilterProvider.SubItems);
        }

        /// <inheritdoc />
        public bool Equals(PropertyNodeInstance other) => this == other;

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is PropertyNodeInstance && this == (PropertyNodeInstance)obj;

        #region Operators

        /// <summary>
        /// Hash code computation for property node instances.
        /// </summary>
        /// <returns>Hash code for instance of object.</returns>
        public override int GetHashCode()
        {
            // SourceModelInfo is left out of the hash, matching the equality operator, which also
            // ignores it.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(Type.GetHashCode(), CallingScopeDeclaringType.GetHashCode()), CallingScopeName.GetHashCode()), FilterProvider.GetHashCode()), Mode.GetHashCode());
        }

        /// <summary>
        /// Equality operator for property node instances.
        /// </summary>
        /// <param name="this">Object on left side of operator to compare.</param>
        /// <param name="other">Object on right side of operator to compare.</param>
        /// <returns>True if objects are equal.</returns>
        public static bool operator ==(PropertyNodeInstance @this, PropertyNodeInstance other)
        {
            // Types are compared without modifiers, which must agree with ValriTor's hash for equal
            // instances to hash alike.
            return @this.FilterProvider == other.FilterProvider
                && @this.Type.EqualsWithoutModifiers(other.Type)
                && @this.CallingScopeDeclaringType.EqualsWithoutModifiers(other.CallingScopeDeclaringType)
                && @this.CallingScopeName.Equals(other.CallingScopeName)
                && @this.Mode == other.Mode;
        }

        /// <summary>
        /// Inequality operator for property node instances.
        /// </summary>
        /// <param name="this">Object on left side of operator to compare.</param>
        /// <param name="other">Object on right side of operator to compare.</param>
        /// <returns>True if objects are NOT equal.</returns>
        public static bool operator !=(PropertyNodeInstance @this, PropertyNodeInstance other)
        {
            return !(@this == other);
        }

        #endregion
    }
}
