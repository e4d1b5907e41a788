namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Facilitates the implementation of C# type propagation to DFIR.
    /// </summary>
    public interface ITypePropagationImplementation
    {
        /// <summary>
        /// Type propagates the node with the plugin into a DFIR form.
        /// </summary>
        /// <param name="node">The plugin node that needs to be type propagated.</param>
        /// <param name="typePropagationAccessor">Accessor object that Type Propagation to modify the types of the DFIR nodes.</param>
        void DoTypePropagation(PluginNode node, ITypePropagationAccessor typePropagationAccessor);
    }
}
