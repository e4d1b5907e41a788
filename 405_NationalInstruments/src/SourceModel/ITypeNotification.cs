using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the envoy service of a target that tells which type definitions stand on the
    // target and when one is added, deleted or changed. 309's TypeDefinitionNotificationService implements it (exported
    // under this contract); the class hierarchy views, the cluster data sources and the type pickers listen to it.

    /// <summary>
    /// Tells of the type definitions on a target.
    /// </summary>
    public interface ITypeNotification
    {
        /// <summary>
        /// Raised when a type definition on the target is added, deleted or changed.
        /// </summary>
        event EventHandler<TypeNotificationEventArgs> TypeNotification;

        /// <summary>
        /// Gets the envoys of the type definitions on the target.
        /// </summary>
        IEnumerable<Envoy> TypesOnTarget { get; }
    }
}
