using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents the type of a .NET reference.
    /// </summary>
    public class DotNetRefnumType : RefnumType
    {
        /// <summary>
        /// Fully qualified name of the .NET assembly
        /// </summary>
        public string FullyQualifiedName
        {
            // Identifier must be a DotNetRefnumID. For any other ID, "as" yields null and this
            // getter throws NullReferenceException.
            get { return (Identifier as DotNetRefnumID).FullyQualifiedName; }
        }


        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see this exact refnum class.
            visitor.VisitDotNetRefnumType(this);
        }

        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor"></param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitDotNetRefnumType(this);
        }
    }
}
