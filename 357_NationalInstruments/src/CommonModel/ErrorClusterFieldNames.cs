/*
 * Supplies the status, code and source field names of SolvaNia.Error, picking the first field
 * whose type is boolean, integer and string respectively. Each name is looked up on first access
 * and then cached.
 */
using System;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.CommonModel
{
    internal static class ErrorClusterFieldNames
    {
        internal static string StatusFieldName => _statusFieldName.Value;
        internal static string CodeFieldName => _codeFieldName.Value;
        internal static string SourceFieldName => _sourceFieldName.Value;

        /// <summary>
        /// First throws if no field of the wanted type exists. Lazy's default mode caches that
        /// exception and rethrows it on every later access.
        /// </summary>
        private static readonly Lazy<string> _statusFieldName = new Lazy<string>(() => SolvaNia.Error.GetFields().First(f => f.GetDataType().IsBoolean()).GetUserDefinedName());
        private static readonly Lazy<string> _codeFieldName = new Lazy<string>(() => SolvaNia.Error.GetFields().First(f => f.GetDataType().IsInteger()).GetUserDefinedName());
        private static readonly Lazy<string> _sourceFieldName = new Lazy<string>(() => SolvaNia.Error.GetFields().First(f => f.GetDataType().IsString()).GetUserDefinedName());
    }
}
