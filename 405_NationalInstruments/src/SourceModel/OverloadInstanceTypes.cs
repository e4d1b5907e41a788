using System;

// Written new (no part declares it): the kinds of overload instances a node can be replaced by when its overload group is
// resolved (351's NodeOverloadsCache and VIOverloadCallerService filter by them).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The kinds of overload instances of an overload group.
    /// </summary>
    [Flags]
    public enum OverloadInstanceTypes
    {
        /// <summary>No kind.</summary>
        None = 0,

        /// <summary>Nodes built into the product (exported with <see cref="ExportOverloadInformationAttribute"/>).</summary>
        BuiltIn = 1,

        /// <summary>Calls to the user's functions that declare themselves members of the group.</summary>
        MethodCallTarget = 2,

        /// <summary>Every kind.</summary>
        All = BuiltIn | MethodCallTarget,
    }
}
