using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Marks an element class that is not built in two stages (made, then initialized through its element create info),
    /// with why (written new from its uses on the catalogs and the system model content base).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class NoTwoStageConstructionAttribute : Attribute
    {
        /// <summary>Gets or sets why the class is not built in two stages.</summary>
        public string Explanation { get; set; }
    }
}
