/*
 * A system diagram edit control variant whose type keyword is its unique id string.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SystemManagementEditControl : SystemDiagramEditControl
    {
        /// <summary>
        /// The Unique Id
        /// </summary>
        public const string EditControlUniqueId = "NI.SystemDesigner.SystemManagementEditControl";
        /// <summary>
        /// The Type String
        /// </summary>
        public const string TypeString = "SystemManagementEditControl";
        
        /// <summary>
        /// The keyword is made from EditControlUniqueId, not from TypeString, by converting the
        /// string.
        /// </summary>
        internal override BindingKeyword SystemDiagramEditControlType => EditControlUniqueId;
    }
}
