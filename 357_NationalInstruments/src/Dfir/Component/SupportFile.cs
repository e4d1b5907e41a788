using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// A file, other than source or companion helper files, that is required at build or run time.
    /// </summary>
    public sealed class SupportFile : ComponentElement
    {
        /// <summary>
        /// The support file name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The support file's relative path.
        /// </summary>
        public string RelativePath { get; }

        /// <summary>
        /// The AlwaysIncludedState metadata for this Support File.
        /// </summary>
        public AlwaysIncludedState AlwaysIncludedState { get; }

        /// <summary>
        /// Specification of how this file is to be compiled.
        /// </summary>
        public Compiler.CompileSpecification CompileSpecification { get; }

        /// <summary>
        /// Create an instance of the SupportFile.
        /// </summary>
        /// <param name="parentNamespace">The instance of SourceFiles</param>
        /// <param name="name">The support file's name</param>
        /// <param name="alwaysIncludedState">AlwaysIncludedState of the support file?</param>
        /// <param name="relativePath">The relative path between the support file and the ComponentRoot.</param>
        [System.Obsolete("SUSTAINING 1049172: This method should be removed once we remove ExternalFileCompile toggle.")]
        public SupportFile(Namespace parentNamespace, string name, AlwaysIncludedState alwaysIncludedState, string relativePath) : base(parentNamespace.DfirRoot, parentNamespace)
        {
            // This overload leaves CompileSpecification null, so readers must expect null from
            // files built this way.
            Name = name;
            AlwaysIncludedState = alwaysIncludedState;
            RelativePath = relativePath;
        }

        /// <summary>
        /// Create an instance of the SupportFile.
        /// </summary>
        /// <param name="parentNamespace">The instance of SourceFiles</param>
        /// <param name="name">The support file's name</param>
        /// <param name="alwaysIncludedState">AlwaysIncludedState of the support file</param>
        /// <param name="relativePath">The relative path between the support file and the ComponentRoot.</param>
        /// <param name="compileSpecification">The build intent of how to compile this file.</param>
        public SupportFile(Namespace parentNamespace, string name, AlwaysIncludedState alwaysIncludedState, string relativePath, Compiler.CompileSpecification compileSpecification) : base(parentNamespace.DfirRoot, parentNamespace)
        {
            // With this overload CompileSpecification is never null; a null argument is rejected
            // before any field is set.
            Verifier.VerifyArgumentIsNotNull(compileSpecification, nameof(compileSpecification));

            Name = name;
            AlwaysIncludedState = alwaysIncludedState;
            RelativePath = relativePath;
            CompileSpecification = compileSpecification;
        }

        /// <summary>
        /// The copy shares the same CompileSpecification instance with the source file.
        /// </summary>
        private SupportFile(SupportFile supportFileToCopy, NodeCopyInfo copyInfo) : base(supportFileToCopy, copyInfo)
        {
            Name = supportFileToCopy.Name;
            AlwaysIncludedState = supportFileToCopy.AlwaysIncludedState;
            RelativePath = supportFileToCopy.RelativePath;
            CompileSpecification = supportFileToCopy.CompileSpecification;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IComponentIRVisitor componentIRVisitor)
        {
            componentIRVisitor.VisitComponentElement(this);
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            return new SupportFile(this, copyInfo);
        }

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // Support files are leaves, so descendant walks stop here.
            return Enumerable.Empty<NonDiagramNode>();
        }
    }
}
