/*
 * Tree item for an assembly file found in the project. Besides the display text, it carries the
 * file's path and its qualified dependency name, and it provides an always-shown info tip holding
 * the encoded qualified name.
 */
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.ExternalCode.Design
{
    class ProjectAssemblyFilteredTreeViewItem : DotNetAssemblyFilteredTreeViewItem
    {
        public ProjectAssemblyFilteredTreeViewItem(string displayContent, string filePath,
            QualifiedName qualifiedName) : base(displayContent)
        {
            QualifiedName = qualifiedName;
            FilePath = filePath;
            _infoTipProvider = new InfoTipProvider(qualifiedName.ToEncodedString(), null, InfoTipBehavior.AlwaysShow);
        }

        public QualifiedName QualifiedName { get; }

        public string FilePath { get; }

        public override InfoTipProvider InfoTipProvider
        {
            get { return _infoTipProvider; }
        }

        private InfoTipProvider _infoTipProvider;
    }
}
