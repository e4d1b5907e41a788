namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builds a class: its fields, methods, properties, base class, interfaces and generic parameters.
    /// </summary>
    public class NIClassBuilder : NIFieldContainerBuilder
    {
        /// <summary>
        /// The kinds of class.
        /// </summary>
        public enum TypeOfClass
        {
            Class,
            ReferenceClass,
            Interface,
        }

        internal NIClassBuilder(ValriTorFactory factory, string name, TypeOfClass typeOfClass)
            : base(name)
        {
            Factory = factory;
            ClassKind = typeOfClass;
        }

        public TypeOfClass ClassKind { get; }
    }
}
