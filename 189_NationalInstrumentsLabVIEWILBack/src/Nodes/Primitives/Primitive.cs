/*
 * Abstract base for primitive nodes; it adds nothing to Node and only passes its arguments to the
 * base constructor.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// Base Primitive node.
    public abstract class Primitive : Node
    {
        protected Primitive(Element parent, int id, string name)
            : base(parent, id, name){}
    }
}
