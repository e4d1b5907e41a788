// Stand-in for the assembly-level composition options of the MEF composition-caching runtime, which the tree does
// not hold: a cache assembly states with it that the runtime is to export the parts' custom attributes as well.
namespace System.ComponentModel.Composition
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class CompositionOptionsAttribute : Attribute
    {
        /// <summary>Whether the parts' custom attributes are exported as metadata.</summary>
        public bool ExportCustomAttributes { get; set; }
    }
}
