/*
 * Declares a four-level enumeration, None through NonRevocableControl with values 0 to 3, hidden
 * from designers and code completion.
 */
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.DrateMex.Restricted
{
    /// <summary>
    /// Browsable(false) keeps the type out of property grids and EditorBrowsableState.Never keeps
    /// it out of IntelliSense listings, yet it stays public and usable by code that names it
    /// directly.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum PrivilegeLevel
    {
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        None = 0,

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Monitor = 1,

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        RevocableControl = 2,

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        NonRevocableControl = 3,
    }
}
