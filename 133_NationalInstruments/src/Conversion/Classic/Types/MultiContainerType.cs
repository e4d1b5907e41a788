using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a class that contains multiple portions of memory.
    /// </summary>
    public class MultiContainerType : ContainerType
    {
        /// <summary>
        /// Creates a new multicontainer refnum type.
        /// </summary>
        public MultiContainerType()
        {
        }

        /// <summary>
        /// List of the parameters we have.
        /// </summary>
        public TypeList Elements
        {
            get { return elements; }
            // The setter replaces the whole list. Assigning null leaves Elements null for later
            // readers.
            set { elements = value; }
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see this class. FunctionType overrides it again.
            visitor.VisitMultiContainerType(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitMultiContainerType(this);
        }

        /// <summary>
        /// An empty list exists from construction, so Elements can be read before anything is
        /// assigned.
        /// </summary>
        private TypeList elements = new TypeList ();
    }
}
