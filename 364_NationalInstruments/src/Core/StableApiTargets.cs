using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The kinds of consumers a <see cref="StableApiAttribute"/> keeps an API stable for.
    /// </summary>
    [Flags]
    public enum StableApiTargets
    {
        /// <summary>No consumer named.</summary>
        None = 0,

        /// <summary>Managed extensions written outside the product.</summary>
        CustomManagedExtension = 1,

        /// <summary>Client applications hosting the product's code.</summary>
        ClientApplication = 2,

        /// <summary>Developers of controls.</summary>
        ControlDeveloper = 4,

        /// <summary>Developers of VIs.</summary>
        VIDeveloper = 8,

        /// <summary>Consumers that create the type explicitly.</summary>
        ExplicitCreation = 16
    }
}
