using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Controls.SourceModel
{
    /// <summary>
    /// The GraphHasGroupedControls class provides a GroupedControls for all of the follower controls of a graph.
    /// </summary>
    [ExportHasGroupedControls(typeof(GraphBaseModel))]
    public sealed class GraphHasGroupedControls : IHasGroupedControls
    {
        private GraphBaseModel _graphModel;

        /// <summary>
        /// Initializes this instance with the graph model.
        /// </summary>
        /// <param name="element">The graph model.</param>
        public void Initialize(IViewElement element)
        {
            _graphModel = element as GraphBaseModel;

            if (_graphModel == null)
            {
                throw new ArgumentException("GraphHasGroupedControls must be initialized with a GraphBaseModel.");
            }
        }

        /// <summary>
        /// Gets the follower controls of the graph and its label.
        /// </summary>
        public IEnumerable<IViewElement> Controls
        {
            get
            {
                // The follower controls and the graph's label form one group that moves with the
                // graph.
                var controls = _graphModel.FollowerControls.Select(control => (IViewElement)control.Model);

                IViewElement annotation = (IViewElement)_graphModel.ToPanelControl().Label;
                // Graphs without a label give only their follower controls.
                if (annotation != null)
                {
                    // EnumerableHelper.Append currently uses an array internally and thus has better performance
                    // characteristics than Concat.  See also: https://msdn.microsoft.com/en-us/library/system.linq.enumerable.concat(v=vs.110).aspx
                    controls = controls.Append(annotation);
                }

                return controls;
            }
        }
    }
}
