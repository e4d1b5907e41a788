using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Creates instances of name control dependencies.
    /// </summary>
    public interface INameControlDependencyProvider
    {
        /// <summary>
        /// Creates an instance of an INameControlDependency object.
        /// </summary>
        /// <param name="owningElement"> The owning element of the dependency.</param>
        /// <param name="adapt">The delegate to invoke when the named control has changed.</param>
        /// <returns>An INameControlDependency object.</returns>
        INameControlDependency CreateNameControlDependency(IQualifiedSource owningElement, System.Action<ExportsChangeReason> adapt);

        /// <summary>
        /// Returns the collection of QualifiedNames that contain the given text.
        /// </summary>
        /// <param name="text">The text containing some qualified names.</param>
        /// <param name="udrNamespace">The user data record's namespace</param>
        /// <param name="udrClass">The user data record's class</param>
        /// <param name="instanceData">The component instance's instance data</param>
        /// <returns>The qualified names associated with the given text.</returns>
        IEnumerable<QualifiedName> GetDependencyTargets(string text, string udrNamespace, string udrClass, ExecutionFramework.InstanceDataDictionary instanceData);

        /// <summary>
        /// Returns a string text containing compiler visible qualified names. 
        /// The qualified names are obtained from the given collection. 
        /// </summary>
        /// <param name="targets">The collection of QualifiedNames.</param>
        /// <returns>A string representing the names.</returns>
        string GetTextFromDependencyTargets(IEnumerable<QualifiedName> targets);

    }
}
