/*
 * Wraps reflection ParameterInfo objects as IParameterInfo, with a flag that marks a method's
 * return parameter. FromParameterInfo keeps one wrapper per ParameterInfo in a static dictionary.
 * The wrapper's display name comes from a ParameterAttribute when one is present, then from the
 * reflection name, then from a generated fallback. Several members return fixed values instead of
 * reading reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Globalization;
using NationalInstruments.SourceModel.Design;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Provides a concrete implementation of IParameterInfo that references and wraps PICA and 
    /// compiled parameters.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class BuiltinParameterInfo : IParameterInfo
    {
        /// <summary>
        /// Static cache keyed only by ParameterInfo, so the return flag is not part of the key.
        /// </summary>
        private static Dictionary<ParameterInfo, BuiltinParameterInfo> _parameters = new Dictionary<ParameterInfo,BuiltinParameterInfo>();
        private ParameterInfo _parameterInfo;
        /// <summary>
        /// True when this wrapper stands for a method's return value. The flag changes where Name
        /// looks for ParameterAttribute and which fallback name it uses.
        /// </summary>
        private bool _retval;

        /// <summary>
        /// Creates a BuiltinParameterInfo object from a compiled ParameterInfo object with a return flag.
        /// </summary>
        /// <param name="parameterInfo">The compiled ParameterInfo object.</param>
        /// <param name="retval">A boolean value indicating whether or not the parameter is a retval or not.</param>
        /// <returns>A BuiltinParameterInfo object wrapping the compiled ParameterInfo object.</returns>
        public static IParameterInfo FromParameterInfo(ParameterInfo parameterInfo, bool retval)
        {
            // A cached wrapper keeps the flag from its first creation. A later call with a
            // different flag still returns that wrapper.
            BuiltinParameterInfo builtinParameterInfo;
            if (_parameters.TryGetValue(parameterInfo, out builtinParameterInfo))
                return builtinParameterInfo;

            builtinParameterInfo = new BuiltinParameterInfo(parameterInfo, retval);
            _parameters[parameterInfo] = builtinParameterInfo;
            return builtinParameterInfo;
        }

        /// <summary>
        /// Private, so wrappers come only from FromParameterInfo.
        /// </summary>
        private BuiltinParameterInfo(ParameterInfo parameterInfo, bool retval)
        {
            _parameterInfo = parameterInfo;
            _retval = retval;
        }

        #region IParameterInfo Members.

        public ParameterAttributes Attributes
        {
            get { return _parameterInfo.Attributes; }
        }

        public object DefaultValue
        {
            get { return _parameterInfo.DefaultValue; }
        }

        public bool IsIn
        {
            // Tests the In bit of the parameter attributes directly, so it is true whenever that
            // bit is set, whatever other bits are present.
            get { return (_parameterInfo.Attributes & ParameterAttributes.In) == ParameterAttributes.In; }
        }

        public bool IsLcid
        {
            // Always false for builtin parameters.
            get { return false; }
        }

        public bool IsOptional
        {
            get { return _parameterInfo.IsOptional; }
        }

        public bool IsOut
        {
            get { return _parameterInfo.IsOut; }
        }

        public bool IsRetval
        {
            get { return _retval; }
        }

        public IMemberInfo Member
        {
            // The owning member is converted through BuiltinDataType.WrapMember rather than
            // returned as a raw MemberInfo.
            get { return BuiltinDataType.WrapMember(_parameterInfo.Member); }
        }

        public string Name
        {
            get 
            {
                ParameterAttribute parameterAttribute;
                if (_retval)
                {
                    // For a return value the attribute is read from the owning member, because the
                    // name for the return is attached there rather than to the parameter.
                    parameterAttribute = _parameterInfo.Member.GetCustomAttributes(typeof(ParameterAttribute), false).FirstOrDefault() as ParameterAttribute;
                }
                else
                {
                    parameterAttribute = _parameterInfo.GetCustomAttributes(typeof(ParameterAttribute), false).FirstOrDefault() as ParameterAttribute;
                }

                // Order of choice is the attribute name, then a non-empty reflection name, then
                // "return" for the return value, then "arg" plus the position. For example, an
                // unnamed ordinary parameter at position 2 with no attribute becomes "arg2", and
                // the position is formatted with the invariant culture.
                if (parameterAttribute != null)
                    return parameterAttribute.Name;
                else if (!string.IsNullOrEmpty(_parameterInfo.Name))
                    return _parameterInfo.Name;
                else if (_retval)
                    return "return";
                else
                    return "arg" + _parameterInfo.Position.ToString(CultureInfo.InvariantCulture);
                
                
            }
        }

        public IDataType ParameterType
        {
            get { return BuiltinDataType.FromType(_parameterInfo.ParameterType); }
        }

        public int Position
        {
            get { return _parameterInfo.Position; }
        }

        public object RawDefaultValue
        {
            // Always null, whatever DefaultValue reports.
            get { return null; }
        }

        #endregion.

        #region ICustomAttributeProvider Members.

        /// <summary>
        /// Returns an array of objects that are attributes of this parameter.
        /// </summary>
        /// <param name="inherit">If true, then specifies inheriting from applied attributes.</param>
        /// <returns></returns>
        public object[] GetCustomAttributes(bool inherit)
        {
            return _parameterInfo.GetCustomAttributes(inherit);
        }

        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return _parameterInfo.GetCustomAttributes(attributeType, inherit);
        }

        public IDataType[] GetOptionalCustomModifiers()
        {
            // Returns null rather than an empty array, so callers must check for null.
            return null;
        }

        public IDataType[] GetRequiredCustomModifiers()
        {
            // Also null, matching GetOptionalCustomModifiers.
            return null;
        }

        public bool IsDefined(Type attributeType, bool inherit)
        {
            return _parameterInfo.IsDefined(attributeType, inherit);
        }

        #endregion.
    }
}
