/*
 * Attribute for a method, at most once and not inherited, that names a data context type as a
 * string.
 */
using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public sealed class DataContextAttribute : Attribute
    {
        public DataContextAttribute(string dataContextType)
        {
            DataContextType = dataContextType;
        }
        public string DataContextType { get; private set; }
    }
}
