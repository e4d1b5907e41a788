using System.IO;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Path
    /// </summary>
    public class PathType : StringType
    {
        /// <summary>
        /// The ASCII path type code as found in the LV type desc string.
        /// </summary>
        public const string ASCIIPathType = "PTH0";
        
        /// <summary>
        /// The broken UTF-8 path type code as found in the LV type desc string.
        /// </summary>
        public const string BrokenUtf8PathType = "PTH1";

        /// <summary>
        /// The (correct) UTF-8 path type code as found in the LV type desc string.
        /// </summary>
        public const string Utf8PathType = "PTH2";

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Paths derive from StringType but dispatch to VisitPathType, so a visitor handling
            // only strings will not see paths through VisitStringType.
            visitor.VisitPathType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic dispatch must stay in step with the void overload above so that both
            // visitor kinds treat paths the same way.
            return visitor.VisitPathType(this);
        }
    }
}
