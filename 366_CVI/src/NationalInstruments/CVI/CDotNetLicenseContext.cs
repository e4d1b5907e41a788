/*
 * Holds runtime license keys in an in-memory table keyed by component type, where a later save for
 * a type overwrites its key.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace NationalInstruments.CVI
{
    class CDotNetLicenseContext : System.ComponentModel.LicenseContext
    {
         private Hashtable _licenseKeys;

        public CDotNetLicenseContext()
        {
            _licenseKeys = new Hashtable();
        }


        public override string GetSavedLicenseKey(Type type, System.Reflection.Assembly resourceAssembly)
        {
            // A type with no saved key yields null, since the Hashtable indexer returns null for a
            // missing key.
            return (string)_licenseKeys[type];
        }

        public override void SetSavedLicenseKey(Type type, string key)
        {
            if (_licenseKeys.ContainsKey(type)) {
                _licenseKeys.Remove(type);
            }

            _licenseKeys.Add(type, key);
        }
    }
}
