using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Describes the addable state of a type
    /// </summary>
    public enum UserAddableState
    {
        /// <summary>
        /// The addablity is based on the <see cref="ISourceTemplateFactory"/> IsCreatable setting
        /// </summary>
        DefaultToUserCreatable,

        /// <summary>
        /// This type can be added
        /// </summary>
        Addable,

        /// <summary>
        /// This type is not addable
        /// </summary>
        NotAddable,

        /// <summary>
        /// This type can be added, unless a file of it already exists where it would be added (the compare document)
        /// </summary>
        NotAllowedWhenFileAlreadyExists,

        /// <summary>
        /// The name the full form of the document and file type export uses for <see cref="Addable"/>
        /// </summary>
        UserAddable = Addable,

        /// <summary>
        /// The name 309's modes palette document type uses for <see cref="Addable"/>
        /// </summary>
        AddUserAddable = Addable
    }
}
