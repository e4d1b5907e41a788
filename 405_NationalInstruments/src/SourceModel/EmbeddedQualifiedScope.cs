using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; 341's alias names ask it whether a possibly qualified alias is the default one):
    // the names of the scopes embedded in a model, written as qualified names ("Scope::Name", QualifiedName's form).

    /// <summary>Reads the names of embedded qualified scopes.</summary>
    public static class EmbeddedQualifiedScope
    {
        /// <summary>Gets a name without its scope qualifier: the last identifier of the qualified name it is written as
        /// (the name itself when it is not qualified).</summary>
        /// <param name="name">The name, qualified or not.</param>
        /// <returns>The base name.</returns>
        public static string GetBaseName(string name)
        {
            return QualifiedName.Parse(name).Last;
        }
    }
}
