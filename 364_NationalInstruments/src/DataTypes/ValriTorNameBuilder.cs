namespace NationalInstruments.DataTypes {
    using Restricted.DataTypes;
    using Restricted;

    /// <summary>
    /// ValriTorNameBuilder class
    /// </summary>
    public abstract class ValriTorNameBuilder : NIAttributedBaseBuilder
    {
        protected ValriTorNameBuilder(ValriTorNameBuilder sourceTypeName) : base(sourceTypeName)
        {
            Name = sourceTypeName.Name;
        }

        internal ValriTorNameBuilder(string name)
        {
            // The name may be empty but never null.
            Verifier.VerifyArgumentIsNotNull(name, "name");
            Name = name;
        }

        internal ValriTorNameBuilder(ValriTor sourceTypeName) : base(sourceTypeName)
        {
            Factory = sourceTypeName.Factory;
            Name = sourceTypeName.GetUserDefinedName();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        internal override ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
        {
            // The name is written before the base creates the type, so the ValriTor already carries
            // it.
            ValriTor.SetUserDefinedName(typeTableEntry, Name);
            return base.CreateTypeInternal(typeTableEntry);
        }
    }
}
