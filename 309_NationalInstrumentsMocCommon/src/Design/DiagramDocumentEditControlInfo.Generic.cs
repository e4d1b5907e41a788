using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Editor metadata for DiagramDocumentEditControl.
    /// </summary>
    /// <typeparam name="T">The concrete type of DiagramDocumentEditView.</typeparam>
    public class DiagramDocumentEditControlInfo<T> : DocumentEditControlInfo<T>, IDiagramEditorInfo where T : DiagramDocumentEditControl, new()
    { 
        /// <summary>
        /// Constructor.
        /// </summary>
        public DiagramDocumentEditControlInfo(
            string uniqueId,
            Document document, 
            Element rootElement,            
            Func<NationalInstruments.SourceModel.Element> determineRootElement,
            string name,
            string paletteIdentifier, 
            string largeImagePath,
            string mediumImagePath,
            string smallImagePath) :
            base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath, mediumImagePath, smallImagePath) 
        { }

        /// <summary>
        /// Secondary constructor when the diagramType's palette sub-directory name doesn't match the value of the IDiagramPaletteIconPathConventions property
        /// e.g. The .net methods palette sub-directory is "Shared" and the icon path is "Methods"
        /// </summary>
        public DiagramDocumentEditControlInfo(
            string uniqueId,
            Document document,
            Element rootElement, 
            Func<NationalInstruments.SourceModel.Element> determineRootElement,
            string name,
            string paletteIdentifier,
            string largeImagePath,
            string mediumImagePath,
            string smallImagePath,
            string paletteIconPath) :
            base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath, mediumImagePath, smallImagePath) 
        {
            // Only this constructor sets PaletteIconPath; the first constructor leaves it unset.
            PaletteIconPath = paletteIconPath;
        }

        #region Overrides
        /// <summary>
        /// Get the editor binding keywords.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            get  
            {    
                // Keywords run from the most specific type to the most general: first the concrete
                // editor type, then the diagram edit control, then the base shell edit control, so
                // bindings can target any of these levels.
                yield return (BindingKeyword)EditorType.FullName;
                yield return (BindingKeyword)"NationalInstruments.MocCommon.Design.DiagramDocumentEditControl";
                yield return (BindingKeyword)"NationalInstruments.Shell.DocumentEditControl";
            }
        }

        #endregion
    }
}
