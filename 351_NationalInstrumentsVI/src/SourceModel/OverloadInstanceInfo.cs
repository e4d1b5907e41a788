using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

// Written new (no part declares them): the overload instances of an overload group, as the VI compiler's overload
// resolution (NodeOverloadsCache, VINodeOverloadDisambiguator) and VIOverloadCallerService hand them around. Only this
// assembly uses them (their interface, IOverloadInstanceInfo, stands in 405 beside Node.Conflicts).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The instances of one overload group, with the one the calling node currently is, if any.
    /// </summary>
    public sealed class OverloadInstanceInfoContainer
    {
        private readonly List<IOverloadInstanceInfo> _overloadInstanceInfos;

        /// <summary>
        /// Initializes a new instance of the <see cref="OverloadInstanceInfoContainer"/> class.
        /// </summary>
        /// <param name="overloadGroup">The group's name.</param>
        /// <param name="overloadInstanceInfos">The instances, or null for none.</param>
        /// <param name="currentInstance">The instance the calling node is, or null.</param>
        public OverloadInstanceInfoContainer(string overloadGroup, IEnumerable<IOverloadInstanceInfo> overloadInstanceInfos, IOverloadInstanceInfo currentInstance)
        {
            OverloadGroup = overloadGroup;
            _overloadInstanceInfos = overloadInstanceInfos?.ToList() ?? new List<IOverloadInstanceInfo>();
            CurrentInstance = currentInstance;
        }

        /// <summary>Gets the group's name.</summary>
        public string OverloadGroup { get; }

        /// <summary>Gets the instances.</summary>
        public IEnumerable<IOverloadInstanceInfo> OverloadInstanceInfos => _overloadInstanceInfos;

        /// <summary>Gets the instance the calling node is, or null.</summary>
        public IOverloadInstanceInfo CurrentInstance { get; private set; }

        /// <summary>
        /// Adds the instances of another container after this one's; its current instance is taken when this one has none.
        /// </summary>
        /// <param name="other">The container to merge in, or null.</param>
        public void Merge(OverloadInstanceInfoContainer other)
        {
            if (other == null)
            {
                return;
            }
            _overloadInstanceInfos.AddRange(other.OverloadInstanceInfos);
            if (CurrentInstance == null)
            {
                CurrentInstance = other.CurrentInstance;
            }
        }
    }

    /// <summary>
    /// Envoy service of a caller's document type that finds the overload instances a node of it may be replaced by.
    /// </summary>
    public interface IOverloadCallerService
    {
        /// <summary>
        /// Gets the instances of the node's overload group of the given kinds.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="types">The kinds wanted.</param>
        /// <returns>The instances.</returns>
        Task<OverloadInstanceInfoContainer> GetValidOverloadInstancesAsync(Node node, OverloadInstanceTypes types);

        /// <summary>
        /// Gets the target scope the node's overloads are looked for (and created) in.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The target scope service, or null.</returns>
        ITargetScopeService GetTargetScopeForOverload(Node node);

        /// <summary>
        /// Gets the instances of every overload group, by group name.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="currentNode">The node whose target scope holds the user's overloads.</param>
        /// <returns>The instances by group.</returns>
        Task<Dictionary<string, List<IOverloadInstanceInfo>>> GetAllOverloadInstancesAsync(ICompositionHost host, Node currentNode);
    }

    /// <summary>
    /// A built-in node of an overload group (a node exported with <see cref="ExportOverloadInformationAttribute"/>).
    /// </summary>
    public sealed class BuiltInOverloadInstanceInfo : IOverloadInstanceInfo
    {
        private readonly ICompositionHost _host;
        private readonly Node _node;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuiltInOverloadInstanceInfo"/> class.
        /// </summary>
        /// <param name="type">The node's type.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="node">A node of the type, made for the group.</param>
        public BuiltInOverloadInstanceInfo(Type type, ICompositionHost host, Node node)
        {
            Type = type;
            _host = host;
            _node = node;
        }

        /// <inheritdoc />
        public string Name => Type.FullName;

        /// <inheritdoc />
        public Type Type { get; }

        /// <inheritdoc />
        public Task<Node> CreateCallToOverloadInstanceAsync()
        {
            return Task.FromResult(_node ?? OverloadInstanceNodeFactory.Create(Type, _host));
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is BuiltInOverloadInstanceInfo other && other.Type == Type;

        /// <inheritdoc />
        public override int GetHashCode() => Type.GetHashCode();
    }

    /// <summary>
    /// A user's function that is a member of an overload group: the instance is a method call of it.
    /// </summary>
    public sealed class MethodCallTargetOverloadInstanceInfo : IOverloadInstanceInfo
    {
        private readonly ICompositionHost _host;
        private readonly ITargetScope _targetScope;
        private readonly QualifiedName _target;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallTargetOverloadInstanceInfo"/> class.
        /// </summary>
        /// <param name="methodCallType">The type of the method call node to create.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="targetScope">The target scope the function is resolved in.</param>
        /// <param name="target">The function's name, relative to the caller.</param>
        public MethodCallTargetOverloadInstanceInfo(Type methodCallType, ICompositionHost host, ITargetScope targetScope, QualifiedName target)
        {
            Type = methodCallType;
            _host = host;
            _targetScope = targetScope;
            _target = target;
        }

        /// <inheritdoc />
        public string Name => _target.ToString();

        /// <summary>Gets the function's name, relative to the caller (a method call node matches the instance by it).</summary>
        public QualifiedName TargetName => _target;

        /// <inheritdoc />
        public Type Type { get; }

        /// <inheritdoc />
        public async Task<Node> CreateCallToOverloadInstanceAsync()
        {
            var methodCall = (MethodCall)OverloadInstanceNodeFactory.Create(Type, _host);
            methodCall.Target = _target;
            var envoy = _targetScope?.Resolve(_target, new ResolveOptions(AutoResolveModes.Auto)).FirstOrDefault();
            var callTarget = envoy?.GetMethodCallTarget();
            if (callTarget != null && await callTarget.TryInitializeAsync())
            {
                methodCall.SelectedMethodCallTarget = callTarget;
                methodCall.Signature = callTarget.Signature;
            }
            return methodCall;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) =>
            obj is MethodCallTargetOverloadInstanceInfo other && other.Type == Type && Equals(other._targetScope, _targetScope) && Equals(other._target, _target);

        /// <inheritdoc />
        public override int GetHashCode() => (_target?.GetHashCode() ?? 0) ^ Type.GetHashCode();
    }

    /// <summary>
    /// Creates a node of a given type through its element factory method (the static Create(IElementCreateInfo) every
    /// node type declares).
    /// </summary>
    internal static class OverloadInstanceNodeFactory
    {
        /// <summary>
        /// Creates a node of the type.
        /// </summary>
        /// <param name="type">The node's type.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The node.</returns>
        public static Node Create(Type type, ICompositionHost host)
        {
            var create = type.GetMethod("Create", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IElementCreateInfo) }, null);
            if (create == null)
            {
                throw new InvalidOperationException($"The node type {type} has no Create(IElementCreateInfo) factory method.");
            }
            return (Node)create.Invoke(null, new object[] { new ElementCreateInfo(host) });
        }
    }
}
