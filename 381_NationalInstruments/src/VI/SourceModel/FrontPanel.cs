using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.VI.Dfir;
using NationalInstruments.Core;



namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model for the front panel of a VI.
    /// </summary>
    public abstract class FrontPanel : DataItemControlPanelModel, IProvideDiagramEvents, IQualifiedSource
    {
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // The panel name is set before base initialization, so anything the base sets up
            // during Init already sees "Panel".
            this.ToPanelControl().Name = "Panel";
            base.Init(info);
        }

        /// <summary>
        /// Create a C# "Delete Control" node.
        /// </summary>
        /// <param name="node"> The delete control node.</param>
        /// <param name="terminalInfo">The terminal information.</param>
        /// <returns>An instance of DotNetDeleteControlNode.</returns>
        public NationalInstruments.Dfir.Node BuildDeleteControlDfirNode(DeleteControlNode node, PluginNodeTerminalInfo terminalInfo)
        {
            return DotNetDeleteControlNode.Create(terminalInfo);
        }

        /// <summary>
        /// Creates the Dfir node for a "Create Control" node.
        /// </summary>
        /// <param name="node">The create control node.</param>
        /// <param name="terminalInfo">The terminal information.</param>
        /// <returns>The Dfir node.</returns>
        public abstract NationalInstruments.Dfir.Node BuildCreateControlDfirNode(CreateControlNode node, PluginNodeTerminalInfo terminalInfo);

        /// <summary>
        /// Creates the compiled panel for this front panel.
        /// </summary>
        /// <param name="targetCompiler">The TargetCompiler.</param>
        /// <param name="dfirHasErrors">Indicates whether Dfir has errors or not.</param>
        /// <param name="compileCancellationToken">Cancellation token.</param>
        /// <returns>The compiled code.</returns>
        public abstract ICompiledPanel CreateCompiledPanel(TargetCompiler targetCompiler, bool dfirHasErrors, CompileCancellationToken compileCancellationToken);

        #region Property Bag

        /// <inheritdoc />
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
        {
            get
            {
                // The transient name is left out of the reported property values, which keeps it
                // out of what is read through this list.
                return from propertyPair in base.AllSetPropertyValues
                       where !propertyPair.Key.Equals(UIModel.TransientNameSymbol)
                       select propertyPair;
            }
        }

        #endregion

        #region IProvideDiagramEvents

        /// <summary>
        /// Gets display name.
        /// </summary>
        public string EventSourceName => LocalizedStrings.FrontPanelEventSourceName;

        /// <inheritdoc />
        IEnumerable<IDiagramEvent> IProvideDiagramEvents.DiagramEvents => DiagramEvents;

        /// <summary>
        /// Gets a value indicating whether descendants of this object can provide diagram events.
        /// </summary>
        public bool CanDescendantsProvideDiagramEvents => true;

        #endregion

        #region ISearchable

        /// <summary>
        /// Queries the services supported by this element.
        /// </summary>
        /// <typeparam name="T">The type of the service to query.</typeparam>
        /// <returns>A <see cref="QueryResult{T}"/> instance</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(FrontPanel))
            {
                // This answers with the panel itself, so lookups for the FrontPanel type skip the
                // base service chain.
                return new QueryResult<T>(this as T);
            }

            if (typeof(T) == typeof(ISearchable))
            {
                var searchable = base.QueryService<ISearchable>().FirstOrDefault();

                if (searchable == null)
                {
                    // When the base has no searchable service, a default one is made so the flags
                    // below can still be set.
                    searchable = new DefaultSearchableService(this);
                }

                // The panel is marked as not searchable and as the editor root, and this applies
                // both to the base service and to the default one.
                searchable.Searchable = false;
                searchable.EditorRootDisplayName = LocalizedStrings.PanelEditorRootName;
                searchable.IsRootElementForEditor = true;

                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        #endregion

        #region IQualifiedSource

        /// <summary>
        /// Gets the dependencies of this front panel.
        /// </summary>
        public virtual DependencyCollection Dependencies => DependencyCollection.Empty;

        #endregion
    }
}
