namespace NationalInstruments.DrateMex.SystemDesigner
{
    /// <summary>
    /// Reasons given to the code-analysis suppressions of this plug-in (written new: the schema names them and no part holds them).
    /// </summary>
    internal static class Justifications
    {
        /// <summary>A namespace schema is created through its public constructor by composition.</summary>
        public const string ShouldNotHaveConstructors_Namespace = "Namespace schemas are created through their constructor by composition.";

        /// <summary>A persistence schema names the types of every element it reads and writes.</summary>
        public const string ExcessiveClassCoupling_PersistenceSchema = "A persistence schema names every type it reads and writes.";
    }
}
