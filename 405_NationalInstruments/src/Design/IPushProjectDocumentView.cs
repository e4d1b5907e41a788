using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Makes a view the project document shows (exported with <see cref="ExportProjectDocumentViewAttribute"/>).
    /// </summary>
    public interface IPushProjectDocumentView
    {
        /// <summary>Makes the view's view model for the project document.</summary>
        /// <param name="projectDocument">The project document.</param>
        /// <returns>The view model (its view is what the document shows).</returns>
        IViewModel CreateView(ProjectDocument projectDocument);
    }

    /// <summary>
    /// The metadata of an exported project document view.
    /// </summary>
    public interface IProjectDocumentViewMetaData
    {
        /// <summary>Gets the identifier of the view.</summary>
        string Identifier { get; }

        /// <summary>Gets the weight that orders the views (the lighter first).</summary>
        [DefaultValue(0d)]
        double Weight { get; }
    }

    /// <summary>
    /// Exports a view of the project document (an <see cref="IPushProjectDocumentView"/>), with its identifier.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProjectDocumentViewAttribute : ExportAttribute, IProjectDocumentViewMetaData
    {
        /// <summary>
        /// Exports the view.
        /// </summary>
        /// <param name="identifier">The identifier of the view.</param>
        public ExportProjectDocumentViewAttribute(string identifier)
            : base(typeof(IPushProjectDocumentView))
        {
            Identifier = identifier;
        }

        /// <inheritdoc />
        public string Identifier { get; }

        /// <inheritdoc />
        public double Weight { get; set; }
    }
}
