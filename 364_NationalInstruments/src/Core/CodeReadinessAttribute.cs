using System;
using System.Reflection;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Attribute to mark code readiness state for <see cref="PropertyInfo"/>s and <see cref="Enum"/>s
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class CodeReadinessAttribute : Attribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="codeReadiness">CodeReadiness level.</param>
        public CodeReadinessAttribute(CodeReadiness codeReadiness)
        {
            CodeReadiness = codeReadiness;
        }

        /// <summary>
        /// Gets the <see cref="Core.CodeReadiness"/> value.
        /// </summary>
        public CodeReadiness CodeReadiness { get; }
    }

    /// <summary>
    /// Helpers for dealing with <see cref="CodeReadinessAttribute"/>
    /// </summary>
    public static class CodeReadinessAttributeHelpers
    {
        /// <summary>
        /// Checks if the <see cref="PropertyInfo"/> has an allowed <see cref="CodeReadiness"/>
        /// </summary>
        /// <param name="propertyInfo"><see cref="PropertyInfo"/> to check if <see cref="CodeReadiness"/> is allowed.</param>
        /// <returns>true if PropertyInfo does not have a <see cref="CodeReadinessAttribute"/>, or if its <see cref="CodeReadiness"/> is allowed</returns>
        public static bool HasAllowedReadiness(this PropertyInfo propertyInfo)
        {
            return HasAllowedReadiness(Attribute.GetCustomAttribute(propertyInfo, typeof(CodeReadinessAttribute)) as CodeReadinessAttribute);
        }

        /// <summary>
        /// Checks if the <see cref="Enum"/> value has an allowed <see cref="CodeReadiness"/>
        /// </summary>
        /// <param name="enumValue">Enum to check if <see cref="CodeReadiness"/> is allowed.</param>
        /// <returns>true if enum does not have a <see cref="CodeReadinessAttribute"/>, or if its <see cref="CodeReadiness"/> is allowed</returns>
        public static bool HasAllowedReadiness(this Enum enumValue)
        {
            return HasAllowedReadiness(enumValue.GetAttribute<CodeReadinessAttribute>());
        }

        private static bool HasAllowedReadiness(CodeReadinessAttribute codeReadinessAttribute)
        {
            // A member with no attribute is always allowed.
            return (codeReadinessAttribute == null) || CodeReadinessSupport.AllowReadiness(codeReadinessAttribute.CodeReadiness);
        }
    }
}
