namespace NationalInstruments.ModularInstruments.ZalvaRen.Restricted
{
    /// <summary>Reserved for future use (internal use only)</summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum PrivilegeLevel
    {
        /// <summary>Reserved for future use (internal use only).</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        None = 0,

        /// <summary>Reserved for future use (internal use only).</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Monitor = 1,

        /// <summary>Reserved for future use (internal use only).</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        RevocableControl = 2,

        /// <summary>Reserved for future use (internal use only).</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        NonRevocableControl = 3,
    }
}
