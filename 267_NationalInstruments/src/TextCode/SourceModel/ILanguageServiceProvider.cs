using NationalInstruments.Composition;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Given a language identifier, get the corrsponding language service.  This allows external clients
    /// to retrieve registered language services without knowing the implementation.
    /// </summary>
    public interface ILanguageServiceProvider
    {
        /// <summary>
        /// returns the composition host
        /// </summary>
        ICompositionHost Host { get; }

        /// <summary>
        /// returns the language identifier this object was constructed with
        /// </summary>
        string LanguageIdentifier { get; }

        /// <summary>
        /// <para>
        /// Given a language identifier, returns an instance of a class representing that language.
        /// Express the language identifier as an attribute to the class being overridden and prepend the NationalInstruments.TextCode.Editor.Infrastructure namespace
        /// to your class -- that will allow the framework to wire everything up!
        /// </para>
        /// <para>
        /// For example, if you are implementing a new parser for the language "Foo", you would write:
        /// <code>
        /// [LanguageService(LanguageIdentifier = "Foo.v1", LanguageServiceType = typeof(IParser))]
        /// [ExportExtension(AllowMultiple = true, Interface = "NationalInstruments.TextCode.Editor.IParser")]
        /// [Shared]
        /// public sealed FooParser : IParser
        /// {
        ///     //implementation details here    
        /// }
        /// </code>
        /// </para>
        /// </summary>
        /// <returns>instance of a object that represents the designated language</returns>
        T CreateLanguageService<T>() where T : class;

        /// <summary>
        /// A call to this will recompose the language services when needed
        /// </summary>
        /// <typeparam name="T"> type to create</typeparam>
        /// <returns>the current language service</returns>
        T GetLanguageService<T>() where T : class;
    }
}
