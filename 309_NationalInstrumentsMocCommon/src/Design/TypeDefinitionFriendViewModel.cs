using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for a friend on the property editor.
    /// </summary>
    public class TypeDefinitionFriendViewModel : ViewModelBase
    {
        /// <summary>
        /// The name is kept whole; the display string is derived from it on demand.
        /// </summary>
        private readonly QualifiedName _qualifiedName;

        /// <summary>
        /// Instantiate a new instance of the <see cref="NationalInstruments.MocCommon.Design.TypeDefinitionFriendViewModel"/> class.
        /// </summary>
        public TypeDefinitionFriendViewModel(QualifiedName name)
        {
            _qualifiedName = name;
        }

        /// <summary>
        /// Gets the name of the friend.  This is just for display.
        /// </summary>
        public string Name
        {
            // Display only; code that needs to identify the friend should use QualifiedName, since
            // the user-visible string is derived from it.
            get { return _qualifiedName.ToUserVisibleString(); }
        }

        /// <summary>
        /// Get the QualifiedName associated with the friend.
        /// </summary>
        internal QualifiedName QualifiedName
        {
            get { return _qualifiedName; }
        }
    }
}
