using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// This class is a stub for GetDateOrTimeString.
    /// </summary>
    public class GetDateOrTimeString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public GetDateOrTimeString(Element parent, int id)
            : base(parent, id, "GetDateOrTimeString")
        {
        }
    }
}
