using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A model a compiler service compiles (a diagram's definition, a library, a node's own code): its name and scope,
    /// the dependencies it links against, where its compile messages go, and its transactions.
    /// </summary>
    public interface ICompilableModel : ITransactionServices
    {
        /// <summary>Gets whether the model must be loaded before it compiles.</summary>
        bool NeedsLoading { get; }

        /// <summary>Gets the dependencies the model links against.</summary>
        IEnumerable<IQualifiedDependency> AllDependencies { get; }

        /// <summary>Gets the model's name.</summary>
        QualifiedName Name { get; }

        /// <summary>Gets the model's name from the root of its project.</summary>
        QualifiedName AbsoluteName { get; }

        /// <summary>Gets the envoy the model is reached through.</summary>
        Envoy ModelReference { get; }

        /// <summary>Gets the scope the model's names resolve in.</summary>
        IQualifiedScope Scope { get; }

        /// <summary>Gets the envoy that refers to the model.</summary>
        Envoy ReferencingEnvoy { get; }

        /// <summary>Gets the element the model's compile messages are placed on.</summary>
        Element TopLevelMessageTarget { get; }

        /// <summary>Gets the keyword of the model's definition type.</summary>
        BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets the scope of the model's messages.</summary>
        IMessageGroupScope MessageScope { get; }

        /// <summary>Takes the model's read lock until the returned handle is disposed.</summary>
        /// <returns>The lock's handle.</returns>
        IDisposable AcquireReadLock();
    }

    /// <summary>
    /// A compilable model whose compile messages are reflected back onto its elements (a model reflector places them).
    /// </summary>
    public interface IReflectableModel : ICompilableModel
    {
    }
}
