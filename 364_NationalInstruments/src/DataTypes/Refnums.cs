using System;
using NationalInstruments.Core;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Enum describing how a refnum is to be cleaned up.
    /// </summary>
    public enum RefnumCleanupMode
    {
        /// <summary>
        /// No cleanup should occur for the refnum.
        /// </summary>
        NoCleanup = -1,

        /// <summary>
        /// The refnum should be destroyed when the application exits.
        /// </summary>
        CleanupOnExit = 1,

        /// <summary>
        /// Used internally by the VI. Do not use. Only accessible from C#.
        /// </summary>
        /// <remarks>
        /// If any refnum carries this value at the time the VI is uninitialized, the cleanup
        /// procedure will be called to destroy the refnum and the flag will be reset to
        /// <see cref="NoCleanup" />.
        /// </remarks>
        CleanupOnIdleWithVI = 8,

        // The names 351's rcx parser gives the cleanup attribute's values ("None", "OnExit", "Idle"): the modes above.
        None = NoCleanup,
        Indisputable = CleanupOnExit,
        All = CleanupOnIdleWithVI,
    }

    /// <summary>
    /// Describes which values are being passed on a refnum terminal.
    /// </summary>
    public enum RefnumOrTag
    {
        /// <summary>
        /// A tag is passed.
        /// </summary>
        Tag = 0,

        /// <summary>
        /// A refnum is passed.
        /// </summary>
        Refnum = 1,

        /// <summary>
        /// A tag and a refnum are passed.
        /// </summary>
        TagRefnum = 2,

        /// <summary>
        /// Named by 351's UDR class compiler: a class whose objects are plain data, neither a refnum nor a tag.
        /// </summary>
        DataOnly = 3,

        /// <summary>
        /// Named by 313's JSON type serialization: a strictly typed refnum (a plain value of its own).
        /// </summary>
        StrictRefnum = 4,

        /// <summary>
        /// Named by 313's data item storage: the value passed is a string (its storage is a managed string).
        /// </summary>
        String,

        // Named by 351's UDR native execution helper (a UDR class's object kinds; number not in the tree).
        RefnumRef,
        TypedRefnumRef,
        TagRef,

        // Named by 352's VISA property node filter (a VISA refnum's UDR object kind; number not in the tree).
        VirtualInstrument,
    }
}
