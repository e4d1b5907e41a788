using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    // This class wraps an INativeDataspace and an IEditDataspace to create a new dataspace that supports the following:
    //    - reading property types from the edit dataspace
    //    - reading and changing property values in the native dataspace
    internal sealed class NativeDataspaceWrapper : IEditDataspace
    {
        readonly INativeDataspace _wrappedDataspace;
        readonly IEditDataspace _viEditDataspace;

        /// <summary>
        /// Passing null for viEditDataspace is allowed; only type lookups depend on it, while
        /// values still go to the native dataspace.
        /// </summary>
        internal NativeDataspaceWrapper(INativeDataspace dataspace, IEditDataspace viEditDataspace)
        {
            _wrappedDataspace = dataspace;
            _viEditDataspace = viEditDataspace;
        }
        
        /// <summary>
        /// Names come from the native dataspace, so a listed name may have no type in the edit
        /// dataspace and fall back to ValriTor.Unset.
        /// </summary>
        public IEnumerable<string> PropertyNames => _wrappedDataspace.PropertyNames;

        public ValriTor GetPropertyType(string propertyName)
        {
            // Types come only from the edit dataspace; without one, every property reports
            // ValriTor.Unset rather than a type read from the running dataspace.
            if (_viEditDataspace != null)
            {
                return _viEditDataspace.GetPropertyType(propertyName);
            }
            return ValriTor.Unset;
        }

        public object GetPropertyValue(string propertyName)
        {
            // Values are read from and written to the running dataspace only, never the edit one.
            return _wrappedDataspace.GetPropertyValue(propertyName);
        }

        public void SetPropertyValue(string propertyName, object value)
        {
            _wrappedDataspace.SetPropertyValue(propertyName, value);
        }

        public void Update(PeriodicUpdateCondition condition)
        {
            _wrappedDataspace.Update(condition);
        }
    }
}
