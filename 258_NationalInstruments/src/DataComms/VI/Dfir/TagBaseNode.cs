using System;
using NationalInstruments.Core;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

using Resources = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// This class holds common data used by all Tag Refnum primitives.
    /// </summary>
    public abstract class TagBaseNode : DataCommsBaseNode
    {
        #region ValriTor properties
        /// <summary>
        /// Returns the ValriTor for an element of the Tag Primitive family
        /// </summary>
        public static readonly ValriTor ElementDataType = PFTypes.Int32;

        /// <summary>
        /// Returns the generic Tag Reference type for an element or array of elements of the tag family.
        /// </summary>
        public static readonly ValriTor TagReferenceGenericDataType = TagRefnumTypes.MakeTagEndpoint(ElementDataType);

        /// <summary>
        /// Returns the non-generic Tag Reference type for a tag reference.
        /// </summary>
        public static readonly ValriTor TagReferenceDataType = TagRefnumTypes.MakeTagEndpoint();

        /// <summary>
        /// Returns the non-generic Tag Plugin type (base type) for a tag reference.
        /// </summary>
        public static readonly ValriTor TagPluginBaseDataType = TagInterfaces.TagPluginType;

        /// <summary>
        /// Returns the Non-generic Tag Configuration type.
        /// </summary>
        public static readonly ValriTor TagConfigurationDataType = TagRefnumTypes.MakeTagConfiguration();

        /// <summary>
        /// Returns the Generic Tag Configuration type using the shadow element type of the Data Comms framework.
        /// </summary>
        public static readonly ValriTor TagConfigurationGenericDataType = TagRefnumTypes.MakeTagConfiguration(ElementDataType);

        /// <summary>
        /// Returns the Generic Read-Only Tag Reference type of the tag family using the shadow element type of the Data Comms framework.
        /// </summary>
        public static readonly ValriTor ReadTagReferenceDataType = TagRefnumTypes.MakeTagReadEndpoint(ElementDataType);

        /// <summary>
        /// Returns the Base Read-Only Tag Reference type of the tag family without any type parameters
        /// </summary>
        public static readonly ValriTor ReadBaseTagReferenceDataType = TagRefnumTypes.MakeTagReadEndpoint();

        /// <summary>
        /// Returns the Generic Write-Only Tag Reference type of the tag family using the shadow element type of the Data Comms framework.
        /// </summary>
        public static readonly ValriTor WriteTagReferenceDataType = TagRefnumTypes.MakeTagWriteEndpoint(ElementDataType);

        /// <summary>
        /// Returns the Base Write-Only Tag Reference type of the tag family without any type parameters
        /// </summary>
        public static readonly ValriTor WriteBaseTagReferenceDataType = TagRefnumTypes.MakeTagWriteEndpoint();

        /// <summary>
        /// Returns the Generic Read-Write Tag Reference type of the tag family using the shadow element type of the Data Comms framework.
        /// </summary>
        public static readonly ValriTor ReadWriteTagReferenceDataType = TagRefnumTypes.MakeTagReadWriteEndpoint(ElementDataType);

        /// <summary>
        /// Returns the Base Read-Write Tag Reference type of the tag family without any type parameters.
        /// </summary>
        public static readonly ValriTor ReadWriteBaseTagReferenceDataType = TagRefnumTypes.MakeTagReadWriteEndpoint();

        #endregion

        #region Constants

        /// <summary>
        /// ReferenceInTerminalName is the name of the input terminal for reference to endpoint on a tag node.
        /// </summary>
        public static readonly string ReferenceInTerminalName = "ref in";

        /// <summary>
        /// ReferenceOutTerminalName is the name of the output terminal for reference from the tag node. 
        /// </summary>
        public static readonly string ReferenceOutTerminalName = "ref out";

        #endregion
        #region Properties

        /// <summary>
        /// The input reference terminal for the node.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            // Looked up by name on each access. TagConfigureNode declares no terminal with this
            // name, so this property only serves nodes that take a reference in.
            get { return GetTerminalByName(ReferenceInTerminalName); }
        }

        /// <summary>
        /// The output reference terminal for the node.
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            // Every shown tag node declares this terminal, and its type is set during type
            // propagation.
            get { return GetTerminalByName(ReferenceOutTerminalName); }
        }
        #endregion

        #region Construction

        /// <summary>
        /// This is a common constructor for all Tag Primitives. It will populate the terminalInfo and dependencies that are
        /// common to all tag primitives.
        /// </summary>
        /// <param name="parentNode">The Parent node of these Node.</param>
        /// <param name="terminalInfo">Used to populate the Terminals for the CommonPluginNodes</param>
        /// <param name="dependencies">Used to populate the BuildSpec dependencies</param>
        protected TagBaseNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// This is a common copy constructor for all Tag Primitives.
        /// </summary>
        /// <param name="parentNode">Parent node of the copy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Copy info.</param>
        protected TagBaseNode(Node parentNode, TagBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Decompostion and Type Propagation
        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The base adds nothing to the diagram; each derived node overrides this to script its
            // lower-level nodes.
            return Core.AsyncHelpers.CompletedTask;
        }
        #endregion

        /// <summary>
        /// Gets the behavior of the node at runtime.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Every tag node reports both initialization and shutdown work unless a derived
                // class overrides this.
                return RuntimeBehaviorFlags.HasInitializationTime
                        | RuntimeBehaviorFlags.HasShutdownTime;
            }
        }

        /// <summary>
        /// Determines the time at which this node can decompose.
        /// This determines when DecomposeAsync will be called for this node.
        /// </summary>
        /// <param name="targetInfo">The target info for the target this node is built to.</param>
        /// <returns>The decompose strategy for this node.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            //If we know the target spec then we can decompose that node early
            return DecomposeStrategy.Early;
        }

        /// <summary>
        /// Gets the runnable existence dependency on the tag endpoint, if the target compiler and the dependency are present.
        /// </summary>
        [Obsolete("Dependency Rearchitecture", true)]
        public IEnumerable<RunnableExistenceDependency> RunnableExistenceDependencies
        {
            // Because this uses yield, DfirRoot and Dependencies are read only when the caller
            // enumerates, not when the property is read.
            get
            {
                TargetCompiler targetCompiler = DfirRoot.BuildSpec?.TargetCompiler;
                // Matches on the last name segment only; when several dependencies end with
                // TagEndpoint, the first one wins.
                DfirDependency tagEndpointDependency = Dependencies.FirstOrDefault(dependency => dependency.DependeeName.QualifiedName.Last == "TagEndpoint");
                // With no target compiler or no matching dependency, the sequence is empty rather
                // than an error.
                if (targetCompiler != null && tagEndpointDependency != null)
                {
                    // The child build spec is derived from the root's build spec for the matched
                    // dependency name.
                    BuildSpec childBuildSpec = targetCompiler.CreateChildBuildSpec(DfirRoot.BuildSpec, tagEndpointDependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration());
                    yield return new RunnableExistenceDependency(tagEndpointDependency.DependeeName.CloneWithNewBuildSpec(childBuildSpec));
                }
            }
        }
    }
}
