namespace NationalInstruments.PanelCommon.Design
{
    // Written new (no part declares it): the rule ClusterViewModel.CanAddChildren asks each dropped element's view model
    // (through QueryService); the panel's control and layout control view models answer it, and a view model that may not
    // go into a cluster implements it again.

    /// <summary>Tells whether an element may be placed in a cluster.</summary>
    public interface IClusterable
    {
        /// <summary>Gets whether the element may be placed in a cluster.</summary>
        bool IsClusterable { get; }
    }

    /// <summary>A panel control may be placed in a cluster.</summary>
    public abstract partial class PanelControlViewModel : IClusterable
    {
        /// <inheritdoc />
        public bool IsClusterable => true;
    }

    /// <summary>A panel layout control (a cluster, an array) may be placed in a cluster.</summary>
    public abstract partial class PanelLayoutControlViewModel : IClusterable
    {
        /// <inheritdoc />
        public bool IsClusterable => true;
    }
}
