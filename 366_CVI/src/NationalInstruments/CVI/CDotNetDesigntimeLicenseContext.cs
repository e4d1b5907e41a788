/*
 * Keeps design-time license keys in memory, one per component type; lookups ignore the resource
 * assembly, and nothing persists beyond this instance.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;

namespace NationalInstruments.CVI
{
    class CDotNetDesigntimeLicenseContext : DesigntimeLicenseContext        
    {
        private Hashtable _licenseKeys;

        public CDotNetDesigntimeLicenseContext()
        {
            _licenseKeys = new Hashtable();
        }

        public override string GetSavedLicenseKey(Type type, System.Reflection.Assembly resourceAssembly)
        {
            return (string)_licenseKeys[type];
        }

        public override void SetSavedLicenseKey(Type type, string key)
        {
            // The old entry is removed first because Hashtable.Add throws on a duplicate key, so a
            // second save for a type replaces its key.
            if (_licenseKeys.ContainsKey(type)) {
                _licenseKeys.Remove(type);
            }

            _licenseKeys.Add(type, key);
        }
    }
}
