using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.LabVIEW.VI.Modeling;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using StructureStateStack = Stack<StructureContext>;
    public partial class VirtualInstrumentGenerator
    {
        #region Declarations
        /// <summary>
        /// One entry per structure currently open; the top entry supplies the prefix for
        /// border-node element names.
        /// </summary>
        private StructureStateStack _structures = new Stack<StructureContext>();
        #endregion

        #region Helpers
        /// <summary>
        /// Begins a structure element and returns a structure context instance to manage the structure lifetime
        /// </summary>
        /// <param name="name">The name of the structure element</param>
        /// <returns>The structure context instance that manages the structure lifetime</returns>
        protected StructureContext BeginStructure(String name)
        {
            StructureContext context = new StructureContext(this, name);
            StructureContext result = context;
            // If Push throws, the finally block disposes the context, since the caller never
            // receives it; on success context is cleared so the finally does nothing.
            try
            {
                _structures.Push(context);
                context = null;
                return result;
            }
            //If Push fails before we manage to use the context, we need to dispose of it ourselves
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating if we are currently inside another structure. This allows certain structures such
        /// as the loop conditional terminals to be handled as object-qualfied properties
        /// </summary>
        private bool IsInStructure
        {
            get
            {
                // True only while a BeginStructure scope is open; border nodes check this before
                // writing.
                return _structures.Count > 0;
            }
        }

        /// <summary>
        /// Gets the current structure prefix for any structures that might wish to prefix normal object generation
        /// </summary>
        protected String StructurePrefix
        {
            get
            {
                // Only the innermost structure's prefix counts; with none open, NoStructurePrefix
                // is returned.
                if (_structures.Count > 0)
                {
                    return _structures.Peek().Prefix;
                }
                return NoStructurePrefix;
            }
        }

        /// <summary>
        /// Ends the structure element
        /// </summary>
        /// <param name="context">The structure context instance that manages the structure lifetime</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        public void EndStructure(StructureContext context)
        {
            //Have to pop all the ones we pushed if we fail anywhere, and we don't want an unbalanced amount of pushing/popping
            _structures.Pop();
        }
        #endregion

        #region Cross Module Handoffs
        /// <summary>
        /// Allows for inserting other generators as a visitor for the source model
        /// This is used when a Front Pane Item offers to support IModelGenerator to write 
        /// special attributes we cannot visit directly. In that case, we hand off to it and
        /// let it do the work before we continue generating out the block diagram.
        /// </summary>
        /// <param name="element">Element sending us its visitor to look at it</param>
        /// <param name="generator">The visitor or original generator for this payload</param>
        private void RouteGenerator(Element element, IVirtualInstrumentVisitor generator)
        {
            //find the exporter for this type, as it might be from a totally different provider
            if (element.Parent != null && !(element.Parent is IModel) && element.Parent.SchemaName != element.SchemaName)
            {
                IModelGenerator foreignGenerator = null;
                //If the children live inside the same model as the parent, we'll split the schema
                //in order to generate different schema for different containers
                if (element.Model != element.Parent.Model)
                {
                    // When the element belongs to a different model, that model supplies the
                    // generator.
                    foreignGenerator = element.Model.CreateGenerator();
                }
                else
                {
                    var generators = ((ExportProvider)Host.CompositionContainer).GetExports<IModelGenerator, IModelGeneratorExportInfo>();
                    // First throws if no exported generator matches the schema name.
                    foreignGenerator = (from a in generators where a.Metadata.SchemaName == element.SchemaName select a).First().Value;
                }

                // The foreign generator writes to this same writer, so its output lands inline,
                // but it receives an empty property context.
                foreignGenerator.Initialize(XmlWriter, ModelGeneratorContext);
                foreignGenerator.Generate(element, PropertyContext.EmptyContext);
            }
            else
            {
                element.AcceptVisitor(generator);
            }
        }
        #endregion
    }
}
