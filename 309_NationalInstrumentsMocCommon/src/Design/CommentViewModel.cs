/*
 * Backs a diagram comment node with an editable text box whose text is the model's Text. Edits
 * from the box go through TransactedText, which wraps each write in its own non-user transaction;
 * model Text changes raise a TransactedText change so the box refreshes. A comment placed by hand,
 * rather than pasted, starts editing straight away with its text selected. The static
 * PlaceTextAsComment places a new comment at a given position inside an interactive transaction,
 * sets its starting text, and then either completes pending designer operations or begins a
 * transaction on the comment's text box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    public class CommentViewModel : DiagramTextViewModel
    {

        /// <summary>
        /// Built on the first read of TextBox, which Content also returns; BeginTextEdit's focus
        /// callback uses the field directly rather than the property.
        /// </summary>
        private TransactedTextBox _textBox;

        public CommentViewModel(Comment viewElement)
            : base(viewElement)
        { }

        public new Comment Model
        {
            get { return (Comment) base.Model; }
        }

        /// <summary>
        /// Each write, such as one from the text box binding, is committed as a separate non-user
        /// transaction named "inner", while reads pass Text straight through.
        /// </summary>
        public string TransactedText
        {
            get { return Text; }
            set
            {
                using (var t = TransactionManager.BeginTransaction("inner", TransactionPurpose.NonUser))
                {
                    Text = value;
                    t.Commit();
                }
            }
        }

        public TransactedTextBox TextBox
        {
            get
            {
                if (_textBox == null)
                {
                    _textBox = new TransactedTextBox();
                    var binding = new Binding("TransactedText");
                    // The localized binding points at TransactedText on this view model
                    // (DataContext is set below), so typing reaches the model through the
                    // transacted setter.
                    binding = (Binding)ElementLocalizationHelpers.CreateLocalizedDisplayBinding(this, "TransactedText", DiagramText.ContentPropertySymbol);
                    _textBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, binding);
                    _textBox.TextBrush = PlatformBrushes.Text;
                    _textBox.DataContext = this;
                    // Return and Tab are inserted into the comment instead of leaving the box, and
                    // long lines wrap, so comments can span several lines.
                    _textBox.AcceptsReturn = true;
                    _textBox.AcceptsTab = true;
                    _textBox.TextWrapping = TextWrapping.Wrap;
                    _textBox.Margin = new Thickness(4, 0, 12, 1);
                }
                return _textBox;
            }
        }

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Yields exactly one image item, the normal comment node picture.
                var renderData = new ViewModelImageData(this);
                renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/CommentNodeNormal");
                yield return renderData;
            }
        }

        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                return new ViewModelIconData(this)
                    {
                        ImageUri =
                            new ResourceUri(typeof (MocCommonResource),
                                            "Resources/Diagram/Nodes/Comment")
                    }.ToEnumerable();
            }
        }

        /// <summary>
        /// The diagram shows the text box itself as the node's content, creating it on first
        /// request.
        /// </summary>
        public override object Content
        {
            get { return TextBox; }
        }

        public override ContextPaletteType PaletteType
        {
            // Comments offer no context palette.
            get { return ContextPaletteType.None; }
        }

        public override void Placed(PlacementReleaseEventArgs args)
        {
            base.Placed(args);

            // Only a completed placement that is not a paste starts editing; pasted comments keep
            // their text without taking focus.
            if (args.Status == PlacementStatus.Placed && !args.IsPaste)
            {
                BeginTextEdit();
            }
        }

        public void BeginTextEdit()
        {
            // The callback focuses the box and selects all its text, so the first keystroke
            // replaces the existing text.
            BeginFocusEdit(() => View,
                    () =>
                    {
                        _textBox.Focus();
                        _textBox.SelectAll();
                    });
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

              using (context.AddConfigurationPaneContent())
              {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(NodeCommands.AutoSizeTextCommand, CheckBoxFactory.ForConfigurationPane);
                }
              }
        }


        public override void ModelPropertyChanged(Element modelElement, string propertyName, 
                                                  NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            // Comment.Text changes, including undo and redo, are turned into a TransactedText
            // notification so the bound box rereads the value; the base handling still runs for
            // every property.
            if (propertyName == Comment.TextSymbol.LocalName)
            {
                NotifyPropertyChanged("TransactedText");
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        public static bool PlaceTextAsComment(string text, 
                                        UIPosition position,
                                        bool editText,
                                        string paletteElementIdentifier,
                                        string paletteIdentifier,
                                        DocumentEditControl documentEditControl, 
                                        ITransactionManager transactionManager,
                                        IInteractiveTransactionOwner interactiveTransactionCreator)
        {
            // With a read-only editor or no transaction manager, nothing is placed and false is
            // returned.
            if (documentEditControl.IsReadOnly || transactionManager == null)
            {
                return false;
            }

            // The interactive transaction is opened before placement so the new element is created
            // inside it; this method does not commit it.
            transactionManager.BeginInteractiveTransaction("Insert Comment", interactiveTransactionCreator);
            // Placement may return several elements; only the first counts, and only if it is a
            // Comment.
            var createdComment = documentEditControl.Host.PlaceElementAtPosition(paletteElementIdentifier, paletteIdentifier, position, documentEditControl.Designer.ViewModel, documentEditControl.Document).FirstOrDefault() as Comment;

            if (createdComment != null)
            {
                // The initial text is set through the definition's own transaction manager as a
                // non-user transaction, not through the manager passed in.
                using (var t = ((DefinitionDocument)documentEditControl.EditorInfo.Document).Definition.TransactionManager.BeginTransaction("Initial text", TransactionPurpose.NonUser))
                {
                    createdComment.Text = text;
                    t.Commit();
                }
            }

            // Without editing, pending designer operations are completed; with editing, the
            // comment's text box begins its own transaction so typing can continue. True is
            // returned in both cases, even if no comment was created.
            if (!editText)
            {
                documentEditControl.Designer.CompletePendingOperations(false);
            }
            else
            {
                var viewModel = documentEditControl.Designer.ViewModel.TryGetViewModelForModel(createdComment) as CommentViewModel;

                if (viewModel != null && viewModel.TextBox != null)
                {
                    viewModel.TextBox.BeginTransaction();
                }
            }
            return true;
        }

        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Context help for a comment uses a blank visual service.
            SetService<IContextHelpNodeVisualService>(new BlankContextHelpVisualService(this));
        }
    }



}
