using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using JetBrains.Annotations;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Transactions;

namespace NationalInstruments.Restricted.SourceModel
{
   /// <summary>
   /// Process represents a machine or algorithm.
   /// </summary>
   [DebuggerDisplay("Alias = {AliasName} Name = {Name}")]
   internal class Process : SystemModelContent, IProcess, ICompilableModel, IReflectableModel, ITransactionServices
   {
      /// <summary>
      /// Constructs a <see cref="Process"/> with the given name and type.
      /// </summary>
      /// <param name="name">Name of the new Process.</param>
      /// <param name="kind">Type of the new Process. This determines which items can be dropped on it.</param>
      /// <remarks>If <paramref name="name"/> is null, the default name will be used.</remarks>
      public Process(string name, [CanBeNull] KindInfo kind)
         : this(name, kind, false)
      {
      }

      /// <summary>
      /// Constructs a Process with the given name and type.
      /// </summary>
      /// <param name="name">Name of the new Process</param>
      /// <param name="kind">Type of the new Process. This determines which items can be dropped on it.</param>
      /// <param name="forCreate">If this parameter is true, calling NewChildInternal will construct a Process.</param>
      /// <remarks>If <paramref name="name"/> is null, the default name will be used.</remarks>
      protected Process(string name, [CanBeNull] KindInfo kind, bool forCreate)
         : base(name, kind, forCreate)
      {
      }

      /// <summary>
      /// Gets the XName for the top element in the XML fragment.
      /// </summary>
      public override XName XmlElementName => XName.Get(ElementName, Namespaces.SystemModelCore);

      /// <summary>
      /// Creates an instance of the <see cref="Process"/>.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, Namespaces.SystemModelCore)]
      public static Process Create(IElementCreateInfo elementCreateInfo)
      {
         // Passing true for forCreate makes NewChildInternal construct a Process while the XML
         // parser fills in this element; name and kind start null and Init supplies the rest.
         var process = new Process(null, null, true);
         process.Init(elementCreateInfo);
         return process;
      }

      /// <summary>
      /// Gets parent process or null if this process is in the top level content collection.
      /// </summary>
      public override IProcess Parent => Owner as Process;

      /// <summary>
      /// Gets an enumeration of the ports on the process.
      /// </summary>
      public IEnumerable<IPort> Ports => Components.OfType<IPort>();

      /// <summary>
      /// Gets an enumeration of the subprocesses of this process.
      /// </summary>
      public IEnumerable<IProcess> Subprocesses => Components.OfType<IProcess>();

      /// <summary>
      /// Gets enumeration of the channels.
      /// </summary>
      public IEnumerable<IChannel> Channels => Components.OfType<IChannel>();

      /// <summary>
      /// Gets a Process Factory for the current Process Kind (or null, if none exists). The Process Factory does the work of adopting new children and providing information about adoptable kinds.
      /// </summary>
      public IProcessFactory ProcessFactory
      {
         get
         {
            // Only the first registered factory service for the kind is used. A null Kind or a
            // kind with no service yields the shared null factory, never null, so callers need no
            // null check.
            var service = Kind?.QueryService<IProcessFactoryService>().FirstOrDefault();
            // A new wrapper is built on every read, so two reads never return the same instance.
            return service == null ? NullProcessFactory.Instance : new ProcessFactory(service);
         }
      }

      /// <summary>
      /// The predicate accepts every item, so traversal descends through the whole subtree.
      /// </summary>
      public IEnumerable<IProcess> SelfAndDescendantProcesses => GetSelfAndDescendantProcesses(content => true);

      /// <summary>
      /// Passing false to Traverse is assumed to keep this process in the result; the predicate
      /// decides which descendants are walked into.
      /// </summary>
      public IEnumerable<IProcess> GetSelfAndDescendantProcesses(Func<SystemModelContent, bool> includeDescendants) =>
         Traverse(includeDescendants, false).OfType<IProcess>();


      /// <summary>
      /// Gets an enumeration of the ancestors of this process that are processes.
      /// </summary>
      public IEnumerable<IProcess> AncestorProcesses => GetAncestors().OfType<IProcess>();

      /// <summary>
      /// Gets an enumeration that begins with this process, followed by its ancestor processes.
      /// </summary>
      public IEnumerable<IProcess> SelfAndAncestorProcesses => new[] { this }.Concat(AncestorProcesses);

      /// <summary>
      /// Adds the specified port as a component of this process.
      /// </summary>
      /// <param name="port"><see cref="Port"/> to add as a component.</param>
      public void AddPort(Port port) => AddComponent(port);

      /// <summary>
      /// Adds the specified channel as a component of this process.
      /// </summary>
      /// <param name="channel"><see cref="Channel"/> to add as a component.</param>
      public void AddChannel(Channel channel) => AddComponent(channel);

      /// <summary>
      /// Removes the specified port as a component of this process.
      /// </summary>
      /// <param name="port"><see cref="Port"/> to remove as a component.</param>
      public void RemovePort(Port port) => RemoveComponent(port);

      /// <summary>
      /// Adds the specified subprocess to this process.
      /// </summary>
      /// <param name="process"><see cref="Process"/> to add as a component.</param>
      public void AddSubprocess(Process process) => AddComponent(process);

      /// <summary>
      /// Removes the specified subprocess from this process.
      /// </summary>
      /// <param name="process"><see cref="Process"/> to remove from this process.</param>
      public void RemoveSubprocess(Process process) => RemoveComponent(process);

      /// <summary>
      /// Create a new <see cref="SystemModelContent"/> of the same type as this one.
      /// </summary>
      /// <param name="name">A name for the new item.</param>
      /// <returns>A new item of the same type as this one.</returns>
      /// <remarks>
      /// The new object will not be a member of its Container.
      /// </remarks>
      protected override SystemModelContent CreateNewInstance(string name)
      {
         // A null name falls back to this process's own name. The kind is shared, so the clone
         // adopts the same catalog items.
         return new Process(name ?? Name, Kind);
      }

      /// <summary>
      /// AddClonedChild is called on newly constructed instances to give them new children during a Clone operation, and
      /// has the contract that children of the given instance will be clones of the children of this instance.
      /// </summary>
      /// <param name="child">New instance of child.</param>
      /// <remarks>
      /// This method must handle logic required to maintain the consistency of the inter-SystemModelElement graph.
      /// </remarks>
      protected override void AddClonedChild(SystemModelContent child)
      {
         // Cloned children are added through AddComponent, the same path as AddPort, AddChannel
         // and AddSubprocess, so the clone's component collection stays consistent.
         AddComponent(child);
      }

      /// <summary>
      /// Order per process is the process, then its ports' content, then its channels' content.
      /// Each nested process is reached by the outer traversal and handles its own ports and
      /// channels, so nothing is listed twice.
      /// </summary>
      public override IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants)
      {
         foreach (var process in GetSelfAndDescendantProcesses(includeDescendants))
         {
            yield return process;
            foreach (var c in process.Ports.SelectMany(port => port.GetSelfAndDescendantContent(includeDescendants)))
            {
               yield return c;
            }
            foreach (var c in process.Channels.SelectMany(channel => channel.GetSelfAndDescendantContent(includeDescendants)))
            {
               yield return c;
            }
         }
      }

      protected override void OnDeleting()
      {
         // The base runs first, then ports across the whole subtree are disconnected, not just
         // this process's own ports. This keeps no channel connected to a port that is being
         // deleted.
         base.OnDeleting();

         // The loop variable is cast to Process, so an IProcess of any other type in the subtree
         // would throw here.
         foreach (Process process in SelfAndDescendantProcesses)
         {
            // Ports are cast to Port in the same way.
            foreach (Port port in process.Ports)
            {
               port.Disconnect();
            }
         }
      }

      #region ICompilableModel Members

      /// <summary>
      /// A Process always reports that it needs no loading before compilation.
      /// </summary>
      bool ICompilableModel.NeedsLoading => false;

      /// <summary>
      /// Get the flattened set of all dependencies for the <see cref="Process"/>
      /// </summary>
      IEnumerable<IQualifiedDependency> ICompilableModel.AllDependencies
      {
         get
         {
            // Dependencies from all environments are flattened in their stored order; duplicates
            // across environments are not removed.
            foreach (var environmentDependency in Dependencies)
            {
               foreach (var qualifiedDependency in environmentDependency.Dependencies)
                  yield return qualifiedDependency;
            }
         }
      }

      #endregion

      #region IReflectableModel Members

      /// <summary>
      /// Reflection names use AliasName, not Name, so renaming the alias changes the qualified
      /// name.
      /// </summary>
      QualifiedName IReflectableModel.Name => new QualifiedName(AliasName);

      /// <summary>
      /// Example: for a definition with absolute name A.B and alias P, the result is A.B.P.
      /// </summary>
      QualifiedName IReflectableModel.AbsoluteName => Definition.AbsoluteName.Add(AliasName);

      /// <summary>
      /// Null when no ICompilableSystemModelContent service is reachable from this process.
      /// </summary>
      Envoy IReflectableModel.ModelReference => this.QueryService<ICompilableSystemModelContent>().FirstOrDefault()?.GetModelReference(this);

      /// <summary>
      /// Messages go to the owning definition, not to the process itself.
      /// </summary>
      Element IReflectableModel.TopLevelMessageTarget => Definition;

      #endregion

      #region ITransactionServices Members

      /// <summary>
      /// All transaction members forward to the inherited TransactionServices, so they share that
      /// object's manager and locks.
      /// </summary>
      ITransactionManager ITransactionServices.TransactionManager => TransactionServices.TransactionManager;

      ITransactionRecruiter ITransactionServices.TransactionRecruiter => TransactionServices.TransactionRecruiter;

      RuleRegistrar ITransactionServices.RuleRegistrar => TransactionServices.RuleRegistrar;

      IDisposable ITransactionServices.AcquireReadLock(ReadLockType lockType, HierarchyLockingStrategy strategy)
      {
         return TransactionServices.AcquireReadLock(lockType, strategy);
      }

      #endregion

      private const string ElementName = "Process";

      /// <summary>
      /// Exposes the base identifier explicitly for ISystemModelContent.
      /// </summary>
      ContentId ISystemModelContent.Identifier => base.Identifier;
   }
}
