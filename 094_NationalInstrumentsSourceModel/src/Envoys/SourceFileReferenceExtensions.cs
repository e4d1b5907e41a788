using Diagram = NationalInstruments.SourceModel.Modeling.Diagram;
using Element = NationalInstruments.SourceModel.Modeling.Element;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Extensions on SourceFileReference types
    /// </summary>
    public static class SourceFileReferenceExtensions
    {
        /// <summary>
        /// Create a new file and adds if or revises an existing file with the indicated model and name
        /// </summary>
        /// <param name="project">The project to which to add the new source file reference</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="name">the name for the file.</param>
        /// <returns>a new source file reference</returns>
        public static SourceFileReference AddNewSourceFileReference(this Project project, String modelDefinitionType, QualifiedName name)
        {
            // Every Project overload forwards to DefaultTarget, so a project's files are always
            // placed under its default target rather than directly under the project.
            return project.DefaultTarget.AddNewSourceFileReference(modelDefinitionType, name);
        }

        /// <summary>
        /// Create a new file and adds or revises an existing file to the end of an envoy's children with the indicated model and name
        /// </summary>
        /// <param name="parent">the parent file</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="name">the name of the file</param>
        /// <returns>a new source file reference</returns>
        public static SourceFileReference AddNewSourceFileReference(this Envoy parent, String modelDefinitionType, QualifiedName name)
        {
            // Defaults to a persistent reference, meaning the new file is serialized with the
            // project.
            return parent.AddNewSourceFileReference(modelDefinitionType, name, true);
        }

        /// <summary>
        /// Create a new file and adds or revises an existing file to the end of an envoy's children with the indicated model and name
        /// </summary>
        /// <param name="parent">the parent file</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="name">the name of the file</param>
        /// <param name="persistent">true if the file should be serialized, false otherwise.</param>
        /// <returns>a new source file reference</returns>
        public static SourceFileReference AddNewSourceFileReference(this Envoy parent, String modelDefinitionType, QualifiedName name, bool persistent)
        {
            // An empty editor id is passed, leaving the editor choice to InitializeNew.
            return parent.AddNewSourceFileReference(modelDefinitionType, String.Empty, name, persistent);
        }

        /// <summary>
        /// Create a new file and adds or revises an existing file to the end of an envoy's children with the indicated model and name
        /// </summary>
        /// <param name="parent">the parent file</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="editorID">The unique guid/id of the editor that will be used</param>
        /// <param name="name">the name of the file</param>
        /// <returns>a new source file reference</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static SourceFileReference AddNewSourceFileReference(this Envoy parent, String modelDefinitionType, String editorID, QualifiedName name)
        {
            // Defaults to persistent, matching the overload without an editor id.
            return parent.AddNewSourceFileReference(modelDefinitionType, editorID, name, true);
        }

        /// <summary>
        /// Create a new file and adds or revises an existing file to the end of an envoy's children with the indicated model and name
        /// </summary>
        /// <param name="parent">the parent file</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="editorID">The unique guid/id of the editor that will be used</param>
        /// <param name="name">the name of the file</param>
        /// <param name="persistent">true if the file should be serialized, false otherwise.</param>
        /// <returns>a new source file reference</returns>
        public static SourceFileReference AddNewSourceFileReference(this Envoy parent, String modelDefinitionType, String editorID, QualifiedName name, bool persistent)
        {
            SourceFileReference item = null;
            // The reference is created through the project's host so it is built the same way as
            // other parts created by that host.
            item = parent.Project.Host.CreateInstance<SourceFileReference>();
            // Persistent and DocumentTypeIdentifier are set before the item joins the parent, so
            // the new child is never seen in the collection without them.
            item.Persistent = persistent;
            item.DocumentTypeIdentifier = modelDefinitionType;
            try
            {
                // The item is added to the parent before InitializeNew runs, so initialization
                // happens with the item already in place under its parent.
                parent.Children.Add(item);
                item.InitializeNew(modelDefinitionType, editorID, name);
            }
            catch
            {
                // If initialization throws, the half-built item is taken back out before
                // rethrowing, so a failed add leaves the parent's children as they were.
                if (parent.Children.Contains(item))
                {
                    parent.Children.Remove(item);
                }
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
            return item;
        }

        /// <summary>
        /// Creates a file reference to the given path within the currently opened project and loads the given file.
        /// </summary>
        /// <param name="project">the project to add the source file reference to</param>
        /// <param name="storagePath"> The path to the file on disk </param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Project project, string storagePath)
        {
            SourceFileReference item = null;
            item = project.Host.CreateInstance<SourceFileReference>();
            try
            {
                // As with the other add methods, the item joins the default target before it is
                // initialized to the path, and is removed again if that throws.
                project.DefaultTarget.Children.Add(item);
                // No stream is passed, so the file is read from storagePath.
                item.InitializeToPath(storagePath, String.Empty, null);
            }
            catch
            {
                if (project.DefaultTarget.Children.Contains(item))
                {
                    project.DefaultTarget.Children.Remove(item);
                }
                throw;
            }
            return item;
        }

        /// <summary>
        /// Add a source file reference to the end of a project's children.
        /// </summary>
        /// <param name="project">The project to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Project project, Stream stream)
        {
            // The cast to QualifiedName picks the name overload over the String storagePath
            // overload, which a bare null would leave ambiguous.
            return project.DefaultTarget.AddSourceFileReference(stream, (QualifiedName)null);
        }

        /// <summary>
        /// Add a source file reference to the end of an envoy's children.
        /// </summary>
        /// <param name="parent">The parent to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Envoy parent, Stream stream)
        {
            return parent.AddSourceFileReference(stream, (QualifiedName)null);
        }

        /// <summary>
        /// Add a source file reference to the end of a project's children and give it a name.
        /// </summary>
        /// <param name="project">The project to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <param name="name">the name the file should be given</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Project project, Stream stream, QualifiedName name)
        {
            return project.DefaultTarget.AddSourceFileReference(stream, name);
        }

        /// <summary>
        /// Add a source file reference to the end of an envoy's children and give it a name.
        /// </summary>
        /// <param name="parent">The parent to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <param name="name">A QualifiedName that represents the path to the envoy within the file</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Envoy parent, Stream stream, QualifiedName name)
        {
            SourceFileReference item = null;
            item = parent.Project.Host.CreateInstance<SourceFileReference>();
            try
            {
                parent.Children.Add(item);
                // A null name is passed through from the stream overloads without a name.
                item.InitializeToStream(stream, name);
            }
            catch
            {
                // We need to remove the item from the children collection to ensure we don't get validation/serialization errors
                if (parent.Children.Contains(item))
                {
                    parent.Children.Remove(item);
                }
                throw;
            } 
            // A load can fail without throwing; in that case the item is removed and the recorded
            // load exception is thrown, so the caller never gets back a reference whose load
            // failed.
            if (item.LastLoadFailed)
            {
                parent.Children.Remove(item);
                throw item.LastLoadException;
            }

            return item;
        }

        /// <summary>
        /// Add a new source file to the end of an envoy's children and give it a name.
        /// </summary>
        /// <param name="parent">The parent to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <param name="name">the name the file should be given</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddNewSourceFileReference(this Envoy parent, Stream stream, QualifiedName name)
        {
            SourceFileReference sfr = parent.AddSourceFileReference(stream, name);
            // Keywords are added only when the referenced file actually loaded; otherwise the
            // reference is returned without them.
            if (sfr.ReferencedFileLoaded)
            {
                sfr.AddEnvoyKeywords();
                if (sfr.OverridingModelDefinitionType != null)
                {
                    // Binding keywords for an overriding model type are added on top of the envoy
                    // keywords, and only when such a type is set.
                    sfr.AddBindingKeywords(sfr.OverridingModelDefinitionType, false);
                }
            }
            return sfr;
        }

        /// <summary>
        /// Add a source file reference to the end of a project's children and give it a name.
        /// </summary>
        /// <param name="project">The project to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <param name="storagePath">the location the file will be saved to</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Project project, Stream stream, String storagePath)
        {
            return project.DefaultTarget.AddSourceFileReference(stream, storagePath);
        }

        /// <summary>
        /// Add a source file reference to the end of an envoy's children and give it a name.
        /// </summary>
        /// <param name="parent">The parent to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <param name="storagePath">the location the file will be saved to</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Envoy parent, Stream stream, String storagePath)
        {
            return parent.AddSourceFileReference(stream, storagePath, true);
        }

        /// <summary>
        /// Add a source file reference to the end of an envoy's children and give it a name.
        /// </summary>
        /// <param name="parent">The parent to add a source file reference to</param>
        /// <param name="stream">the stream to open to get the source file reference</param>
        /// <param name="storagePath">the location the file will be saved to</param>
        /// <param name="persistent">true if the file should be serialized, false otherwise.</param>
        /// <returns> A SourceFileReference </returns>
        public static SourceFileReference AddSourceFileReference(this Envoy parent, System.IO.Stream stream, String storagePath, bool persistent)
        {
            SourceFileReference item = null;
            item = parent.Project.Host.CreateInstance<SourceFileReference>();
            item.Persistent = persistent;
            try
            {
                parent.Children.Add(item);
                // A null or empty storagePath means the file has no location on disk, so it is
                // initialized from the stream alone; otherwise the path is used and the stream
                // supplies the content.
                if (String.IsNullOrEmpty(storagePath))
                {
                    item.InitializeToStream(stream, null);
                }
                else
                {
                    item.InitializeToPath(storagePath, String.Empty, stream);
                }
            }
            catch
            {
                // We need to remove the item from the children collection to ensure we don't get validation/serialization errors
                if (parent.Children.Contains(item))
                {
                    parent.Children.Remove(item);
                }
                throw;
            } 
            // Failed loads are handled here exactly as in the name overload: the item is removed
            // and the stored exception is thrown.
            if (item.LastLoadFailed)
            {
                parent.Children.Remove(item);
                throw item.LastLoadException;
            }
            return item;
        }

        /// <summary>
        /// Extension method for source file reference that initializes it to a stream. Throws an exception if the file fails to load. 
        /// </summary>
        /// <param name="reference">The file reference to initialize from the stream</param>
        /// <param name="stream">The stream to initialize the reference to</param>
        /// <exception cref="FileLoadException">if the reference failed to load</exception>
        public static void InitializeSourceFileReference(this SourceFileReference reference, Stream stream)
        {
            // The reference is initialized with no name, and a load that fails without throwing is
            // turned into its stored exception.
            reference.InitializeToStream(stream, null);
            if (reference.LastLoadFailed)
                throw reference.LastLoadException;
        }

        /// <summary>
        /// Find the project item whose load context source file matches the input source file
        /// </summary>
        /// <param name="project">the project</param>
        /// <param name="sourceFile">The source file to look for in the list of project items</param>
        /// <returns> the source file reference found</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "It will only work on a project")]
        public static SourceFileReference FindProjectItem(this Project project, NationalInstruments.SourceModel.Modeling.SourceFile sourceFile)
        {
            // The match is on reference identity, and only loaded references are considered. The
            // search is depth first and returns the first hit, or null if none matches.
            return project.GetDescendantsDepthFirst(null).OfType<SourceFileReference>().Where(child => child.ReferencedFileLoaded && object.ReferenceEquals(child.ReferencedFile, sourceFile)).FirstOrDefault();
        }

        /// <summary>
        /// Opens the item's document in an editor (an open one is activated). Written new: the project explorer's
        /// edit command calls it.
        /// </summary>
        public static void Edit(this SourceFileReference item)
        {
            var documentManager = item.Host.GetExportedValue<NationalInstruments.SourceModel.Shell.IDocumentManager>();
            var document = documentManager.BindDocument(item);
            if (document != null)
            {
                documentManager.EditDocument(document, true);
            }
        }
    }
}
