/*
 * Places documentation nodes (comments) on a system diagram at a UI position and fills them with
 * either text or an image. Each public placement method first checks that the editor can be
 * edited, then opens an interactive transaction and places a palette element just above the given
 * position. If the placed element is a documentation node with a matching view model, its
 * decoration properties are set inside a separate user-initiated transaction on the definition's
 * own transaction manager. Both methods finish by asking the designer to complete pending
 * operations, and the image path goes through a private helper that saves the image into the
 * project before recording its path.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal static class DocumentationNodePlacementHelper
    {
        public static bool PlaceTextAsComment(string text,
            UIPosition position,
            bool editText,
            string paletteElementIdentifier,
            string paletteIdentifier,
            DocumentEditControl documentEditControl,
            ITransactionManager transactionManager, IInteractiveTransactionOwner interactiveTransactionCreator)
        {
            // Returns false without placing anything when the editor is read-only or no
            // transaction manager is supplied; past this check the method returns true even when
            // no documentation node results.
            if (documentEditControl.IsReadOnly || transactionManager == null)
            {
                return false;
            }

            // The interactive transaction goes on the supplied manager, while the property changes
            // below use the definition's transaction manager.
            transactionManager.BeginInteractiveTransaction("Insert Documentation Node", interactiveTransactionCreator);
            //make a little space under the mouse because it looks off when you always place it on top of the mouse
            position = position.AddOffset(new Point(0, -5));

            // Only the first placed element is used; the as-cast yields null for an empty result
            // or a non-documentation element, and the property setup is then skipped.
            var insertedModel = documentEditControl.Host.PlaceElementAtPosition(paletteElementIdentifier,
                paletteIdentifier, position, documentEditControl.Designer.ViewModel, documentEditControl.Document)
                .FirstOrDefault() as DocumentationNode;
            if (insertedModel != null)
            {
                var viewModel = documentEditControl.Designer.ViewModel.TryGetViewModelForModel(insertedModel) as
                    DocumentationNodeViewModel;
                if (viewModel != null)
                {
                    // Title and subtitle are hidden so only the description text shows; when
                    // editText is set, the description gets focus so the user can type straight
                    // into it.
                    using (var transaction = ((DefinitionDocument)documentEditControl.EditorInfo.Document).Definition
                               .TransactionManager.BeginTransaction(
                                   "Set the pasted documentation node text and properties",
                                   TransactionPurpose.UserInitiated))
                    {
                        var systemContent = insertedModel.SystemModelContent;
                        var facade = systemContent.FindSystemModelFacade();
                        facade.SetValue(systemContent, DecorationSymbols.Description, text);
                        facade.SetValue(systemContent, DecorationSymbols.IsTitleVisible, false);
                        facade.SetValue(systemContent, DecorationSymbols.IsSubtitleVisible, false);
                        if (editText)
                        {
                            viewModel.IsDescriptionFocused = true;
                        }

                        transaction.Commit();
                    }
                }
            }

            // Runs on every path past the read-only check, including when no node was set up.
            documentEditControl.Designer.CompletePendingOperations(false);

            return true;
        }

        /// <summary>
        /// Place an image as documentation node comment with the given path
        /// </summary>
        public static bool PlaceImageAsComment(string imagePath,
            UIPosition position,
            string paletteElementIdentifier,
            string paletteIdentifier, ITransactionManager transactionManager, DocumentEditControl documentEditControl, IInteractiveTransactionOwner interactiveTransactionCreator)
        {
            // Supplies null image data, so the stored image is derived from imagePath alone.
            return PlaceImageAsComment(null, imagePath, position, paletteElementIdentifier, paletteIdentifier, transactionManager, documentEditControl, interactiveTransactionCreator);
        }

        /// <summary>
        /// Place an image as documentation node comment with the given data
        /// </summary>
        public static bool PlaceImageAsComment(ImageSource data, string imagePath,
            UIPosition position,
            string paletteElementIdentifier,
            string paletteIdentifier, 
            ITransactionManager transactionManager, 
            DocumentEditControl documentEditControl, 
            IInteractiveTransactionOwner interactiveTransactionCreator)
        {
            if (documentEditControl.IsReadOnly || transactionManager == null)
            {
                return false;
            }

            transactionManager.BeginInteractiveTransaction("Insert comment Node", interactiveTransactionCreator);
            //make a little space under the mouse because it looks off when you always place it on top of the mouse
            position = position.AddOffset(new Point(0, -5));

            // An empty placement result gives null here, and the condition below then skips the
            // property setup.
            var insertedModel = (DocumentationNode)documentEditControl.Host.PlaceElementAtPosition(paletteElementIdentifier,
                paletteIdentifier, position, documentEditControl.Designer.ViewModel, documentEditControl.Document)
                .FirstOrDefault();
           
            if (documentEditControl.Designer.ViewModel.TryGetViewModelForModel(insertedModel) is 
                DocumentationNodeViewModel &&
                insertedModel != null)
            {
                using (var transaction =
                    ((DefinitionDocument)documentEditControl.EditorInfo.Document).Definition.TransactionManager
                        .BeginTransaction("Initial Comment Node Image", TransactionPurpose.UserInitiated))
                {
                    var systemContent = insertedModel.SystemModelContent;
                    var facade = systemContent.FindSystemModelFacade();
                    // The image is made visible and the title, subtitle and description are
                    // hidden, so the node shows only the image.
                    facade.SetValue(systemContent, DecorationSymbols.IsImageVisible, true);
                    facade.SetValue(systemContent, DecorationSymbols.IsTitleVisible, false);
                    facade.SetValue(systemContent, DecorationSymbols.IsSubtitleVisible, false);
                    facade.SetValue(systemContent, DecorationSymbols.IsDescriptionVisible, false);
                    // The image path is assigned inside the same transaction, so a single commit
                    // records it together with the visibility settings.
                    SetImageForNode(insertedModel, imagePath, data);
                    transaction.Commit();
                }
            }

            documentEditControl.Designer.CompletePendingOperations(false);
            return true;
        }

        private static void SetImageForNode(DocumentationNode model, string imagePath, ImageSource data)
        {
            // Finds the enclosing SystemDesignDefinition to reach the project through its
            // referencing envoy, and takes the image usage register from the host's shared
            // exports.
            var useCaseDefinition = model.GetFirstAncestorOfType<SystemDesignDefinition>();
            var project = useCaseDefinition.ReferencingEnvoy.Project;
            var imageUsageRegister = model.Host.GetSharedExportedValue<IImageUsageRegister>();

            // The returned path replaces the incoming one; only a non-empty result is written to
            // ImagePath, so a null or empty result leaves the node's path unchanged.
            imagePath = ImagePersistenceManager.EnsureImageIsSavedToProjectImageDirectory(imagePath, data, imageUsageRegister, project);

            if (!string.IsNullOrEmpty(imagePath))
            {
                model.ImagePath = imagePath;
            }
        }
    }
}
