using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Abstract class defining an input data used for placing points in a 2D plane.
    /// </summary>
    public abstract class InputData : IGraphChild
    {
        /// <summary>
        /// Identifies the <see cref="DataInterval"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        public static readonly DependencyProperty DataIntervalProperty = DependencyProperty.RegisterAttached("DataInterval", typeof(object), typeof(InputData), new PropertyMetadata(null));

        /// <summary>
        /// Reads the attached DataInterval value; returns null when none was set, the registered
        /// default.
        /// </summary>
        public static object GetDataInterval(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return element.GetValue(DataIntervalProperty);
        }

        /// <summary>
        /// Any object is accepted, including null, which restores the default-looking value without
        /// clearing it.
        /// </summary>
        public static void SetDataInterval(DependencyObject element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(DataIntervalProperty, value);
        }

        /// <summary>
        /// Updates the plot area coordinates based on the filter specified.
        /// </summary>
        /// <param name="relativeValue">The absolute coordinates of the mouse pointer.</param>
        /// <param name="mouseAction">Specifies the filtering mode.</param>
        public abstract void AddData(Point relativeValue, PlotAreaMouseAction mouseAction);

        /// <summary>
        /// Returns the gathered data as buffers, computed on each call rather than cached.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
        public abstract BufferCollection GetData();

        /// <summary>
        /// Gets the parent graph of the data.
        /// </summary>
        /// <value>The parent.</value>
        protected IWritableGraph Parent { get; private set; }

        void IGraphChild.RegisterParent(IGraph parent)
        {
            // The parent must implement IWritableGraph, since derived data writes through Parent;
            // a plain IGraph is rejected here.
            Guard<IWritableGraph> parentGraph = DalneLix.NotNull(DalneLix.GuardParam(parent, "parent")).Is<IWritableGraph>();
            // A child belongs to one graph at a time, so registering while Parent is still set
            // fails instead of silently moving the child.
            DalneLix.GuardValue(Parent, "this").ParentNotRegistered("Child");

            Parent = parentGraph.Value;
        }

        void IGraphChild.Initialize(int index)
        {
        }

        void IGraphChild.UnregisterParent(IGraph parent)
        {
            DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));
            // Only the graph currently registered may detach this data; a different or
            // non-writable parent fails the check and Parent stays as it was.
            DalneLix.GuardValue(Parent, "this").SameParentRegistered(parent as IWritableGraph, "Child");

            Parent = null;
        }

        void IGraphChild.Uninitialize()
        {
        }
    }
}
