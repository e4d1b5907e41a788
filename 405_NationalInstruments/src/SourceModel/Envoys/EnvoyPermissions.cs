using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The operations an envoy permits on itself.
    /// </summary>
    [Flags]
    public enum EnvoyPermissions
    {
        /// <summary>No operation is permitted.</summary>
        None = 0,

        /// <summary>The envoy may be renamed.</summary>
        Rename = 1,

        /// <summary>The envoy may be deleted.</summary>
        Delete = 2,

        /// <summary>The envoy may be moved to another owner.</summary>
        Move = 4,

        /// <summary>The envoy's definition may be modified.</summary>
        Modify = 8,

        /// <summary>The permissions of an ordinary envoy: all of them.</summary>
        Standard = Rename | Delete | Move | Modify
    }
}
