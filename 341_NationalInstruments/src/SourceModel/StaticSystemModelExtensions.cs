using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Contains static/extension methods for intuitive system model objects.
    /// </summary>
    public static class StaticSystemModelExtensions
    {
        /// <summary>
        /// Finds the <see cref="IProcess"/> that explicitly owns the <see cref="ISystemModelContent "/>, or null if no such <see cref="IProcess"/> exists.
        /// </summary>
        /// <remarks>
        /// This method traverses the ownership hierarchy to find the <see cref="IProcess"/> that owns the <see cref="ISystemModelContent"/>.
        /// </remarks>
        /// <param name="content">The <see cref="ISystemModelContent"/> that is being checked.</param>
        /// <returns>The <see cref="IProcess"/> that explicitly owns the <see cref="ISystemModelContent"/> or null if no such <see cref="IProcess"/> exists.</returns>
        public static IProcess FindOwningTargetProcess(this ISystemModelContent content)
        {
            // Only Elements can be read-locked, so any other content gives null.
            if (!(content is Element element))
            {
                return null;
            }

            // State and ownership are read under one read lock so the element cannot be detached
            // between the check and the lookup.
            using (element.AcquireModelReadLock())
            {
                if (element.State != ElementState.Attached)
                {
                    return null;
                }

                return content.FindOwningProcess(TargetKind.Name);
            }
        }

        /// <summary>
        /// Finds the <see cref="ITree"/> that explicitly owns or contains a given object (computes from <see cref="ISystemModelContent.Parent" />).
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> for which the <see cref="ITree"/> is to be found.</param>
        /// <returns>The <see cref="ITree"/> that explicitly or implicitly contains the supplied <paramref name="content"/> or null. </returns>
        public static ITree GetTree(this ISystemModelContent content)
        {
            // Includes the content itself, so calling this on a tree returns that tree.
            return content.SelfAndAncestorContent.OfType<ITree>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the collection of <see cref="IPort"/>(s) on the specified <see cref="IChannel"/> that does not match the source <see cref="IPort"/>.
        /// </summary>
        /// <param name="channel">The <see cref="IChannel"/> whose collection of <see cref="IPort"/>(s) is to be found.</param>
        /// <param name="sourcePort">The source <see cref="IPort"/>.</param>
        /// <returns>The collection of <see cref="IPort"/>(s) on the specified <see cref="IChannel"/> that does not match the source <see cref="IPort"/>.</returns>
        public static IEnumerable<IPort> GetPeersOf(this IChannel channel, IPort sourcePort)
        {
            // Compared by reference. A channel whose both ends are the source port yields nothing.
            return channel.Endpoints.Where(endpoint => endpoint != sourcePort);
        }

        /// <summary>
        /// Gets the absolute qualified name of a <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="modelContent">The <see cref="ISystemModelContent"/> that defines the qualified name.</param>
        /// <returns>The absolute qualified name of the specified <see cref="ISystemModelContent"/>.</returns>
        public static QualifiedName MakeAbsoluteQualifiedName(this ISystemModelContent modelContent)
        {
            var envoy = modelContent?.GetAssociatedEnvoy();
            // Null content, or content without an envoy, gives QualifiedName.Empty instead of
            // null.
            return envoy?.MakeAbsoluteQualifiedName() ?? QualifiedName.Empty;
        }

        /// <summary>
        /// Indicates if a child process may be added to this process
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> whose ability to have child processes added is being tested.</param>
        /// <returns><see langword="True"/> if this <see cref="ISystemModelContent"/> allows a single subprocess,
        /// but does not currently have a single subprocess; otherwise <see langword="false"/></returns>
        public static bool CanAddChildProcess(this ISystemModelContent content)
        {
            var process = content as IProcess;
            var facade = process?.FindSystemModelFacade();
            // A non-process or content without a facade always allows a child. A process with
            // cardinality One allows one only while no subprocess that the facade could remove is
            // present.
            return facade is null || process.ProcessFactory.Cardinality > Cardinality.One || !process.Subprocesses.Any(x => facade.CanRemoveContent(x));
        }

        /// <summary>
        /// Find the <see cref="IProcess" /> inside <see cref="ITree" /> with the matching fully qualified name.
        /// </summary>
        /// <param name="tree">The <see cref="ITree"/> that is defining the <see cref="IProcess"/>.</param>
        /// <param name="name">The fully qualified name of the <see cref="IProcess"/> to find within the <see cref="ITree" />.</param>
        /// <returns>Returns the <see cref="IProcess" /> within the <see cref="ITree" />  with a matching fully qualified name.</returns>
        public static IProcess FindProcessFromQualifiedName( this ITree tree, QualifiedName name )
        {
            // The walk skips into target-kind processes only when their name is a prefix of the
            // wanted name, so unrelated target subtrees are never searched. The final match must
            // be exact.
            return ( (Tree)tree ).Traverse
                ( process => !process.IsKind<TargetBaseKind>() || name.BeginsWith( process.MakeAbsoluteQualifiedName() ), true )
                .OfType<IProcess>()
                .FirstOrDefault( process => name.Equals( process.MakeAbsoluteQualifiedName() ) );
        }
    }
}
