// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the codes of the warnings every driver
// may raise through IIviDriverOperation.Warning. The codes are this stand-in's own.
using System;

namespace Ivi.Driver
{
    /// <summary>The warning codes shared by all IVI drivers.</summary>
    public static class IviDriverWarnings
    {
        /// <summary>The instrument cannot be asked who it is.</summary>
        public static readonly Guid IdQueryNotSupported = new Guid("764b7a51-8899-419e-967c-1f075d7084ae");

        /// <summary>The instrument has no self-test.</summary>
        public static readonly Guid SelfTestNotSupported = new Guid("19035df5-6e61-438a-af7a-b97793aa8248");

        /// <summary>The instrument's error queue cannot be read.</summary>
        public static readonly Guid ErrorQueryNotSupported = new Guid("ef74ec8e-90af-4142-b298-7816820997ba");

        /// <summary>The instrument cannot be asked for its revision.</summary>
        public static readonly Guid RevisionQueryNotSupported = new Guid("30fc9c26-f85d-429c-a19b-ef98e5d79863");
    }
}
