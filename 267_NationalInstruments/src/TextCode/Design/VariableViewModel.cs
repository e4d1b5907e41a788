using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.TextCode.Editor.Configuration.Internal;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    /// <summary> View model for TerminalVariable </summary>
    public class VariableViewModel : ViewElementViewModel, ITextContentElementViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variable">The variable to create for</param>
        public VariableViewModel(TerminalVariable variable)
            : base(variable)
        {
        }

        /// <summary>
        /// Returns the variable element associated with this view
        /// </summary>
        public TerminalVariable Variable
        {
            get { return Element as TerminalVariable; }
        }

        /// <summary>
        /// Returns parent TextCodeNode
        /// </summary>
        public ITextCodeNode CodeNode
        {
            get { return Element.Owner as ITextCodeNode; }
        }

        /// <summary>
        /// Returns true if input variable false if output
        /// </summary>
        public bool IsInputVariable
        {
            get { return Variable.Direction == Direction.Input; }
        }

        /// <summary>
        /// Gets the allowed directions in which the element can be moved.
        /// </summary>
        public virtual MovementDirection AllowedMovementDirection
        {
            get
            {
                return MovementDirection.UpDown;
            }
        }

        /// <summary>
        /// Gets the text-editable element depending on the specified navigation direction.
        /// </summary>
        /// <param name="current">The current element.</param>
        /// <param name="navigate">The navigation direction.</param>
        /// <returns>
        /// The visual for the model that should be focused.
        /// </returns>
        public PlatformVisual GetTextEditable(Element current, TextEditorNavigation navigate)
        {
            // Since the element is yet another terminal variable then we can determine what
            // the next terminal will be
            var nodeRef = current as TerminalVariable;
            if (nodeRef == null)
            {
                return PlatformVisual.NullVisual;
            }

            // The Previous keys return focus to the node's view. Up, Down and the Next keys move
            // to another variable. Enter queues a new variable. Any other key gives no visual.
            switch (navigate)
            {
                case TextEditorNavigation.AlternatePrevious:
                case TextEditorNavigation.Previous:
                    // revert focus to the node
                    return View;

                case TextEditorNavigation.Up:
                case TextEditorNavigation.Down:
                case TextEditorNavigation.Next:
                case TextEditorNavigation.AlternateNext:
                    TerminalVariable nextTerminal = GetNextTextEditableElement(nodeRef, navigate);
                    if (nextTerminal != null)
                    {
                        return EditControl.TryGetVisualForModel(nextTerminal);
                    }
                    break;
                case TextEditorNavigation.Enter:
                    //pressing Enter in the label should create a new terminal
                    QueueNewVariableAdd(nodeRef.Direction, nodeRef.DataType);
                    break;
            }

            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Gets the next element in the specified direction
        /// </summary>
        /// <param name="current">The current element.</param>
        /// <param name="navigate">The navigation direction.</param>
        /// <returns></returns>
        internal TerminalVariable GetNextTextEditableElement(TerminalVariable current, TextEditorNavigation navigate)
        {
            TerminalVariable result = null;

            // The snapshot is taken from this view model's own variable's node, not from the node
            // of the current argument.
            TerminalVariable[] allVariables = Variable.TextCodeNode.TerminalVariables.ToArray();

            if (navigate == TextEditorNavigation.Down)
            {
                result = GetVariableBeneath(current, allVariables);
            }
            else if (navigate == TextEditorNavigation.Up)
            {
                result = GetVariableAbove(current, allVariables);
            }
            else if (navigate == TextEditorNavigation.Next ||
                     navigate == TextEditorNavigation.AlternateNext)
            {
                result = GetVariableBeside(current, allVariables);
            }

            return result;
        }

        /// <summary>
        /// Gets the variable in the same direction and below the specified variable.
        /// </summary>
        /// <param name="variable">The specified variable.</param>
        /// <param name="allVariables">All specified variables.</param>
        /// <returns>The variable in the same direction and below the specified variable.</returns>
        private TerminalVariable GetVariableBeneath(TerminalVariable variable, TerminalVariable[] allVariables)
        {
            TerminalVariable result;

            // Find all variables in the same direction that are directly beneath the given variable (in terms of visual location).
            IEnumerable<TerminalVariable> variablesBeneath = allVariables.Where(
                    variableToQuery => variableToQuery.Direction == variable.Direction
                    && variableToQuery.Top > variable.Top);

            // If there are no variables directly beneath the given variable:
            // Use the first variable in the same direction as the base point instead and apply
            // the same calculation as in the if-clause afterwards.
            if (!variablesBeneath.Any())
            {
                // Wrap-around for Down: from the lowest variable, move to the topmost variable of
                // the same direction. The current variable is always in that set, so Aggregate
                // never sees an empty sequence.
                result = allVariables.Where(variableToQuery => variableToQuery.Direction == variable.Direction)
                                     .Aggregate((current, n) => current.Top < n.Top ? current : n);
            }
            else
            {
                // Sort them, and get the top most one.
                result = variablesBeneath.Aggregate((current, n) => current.Top < n.Top ? current : n);
            }

            return result;
        }

        /// <summary>
        /// Gets the variable in the same direction and above the specified variable.
        /// </summary>
        /// <param name="variable">The specified variable.</param>
        /// <param name="allVariables">All specified variables.</param>
        /// <returns>The variable in the same direction and above the specified variable.</returns>
        private TerminalVariable GetVariableAbove(TerminalVariable variable, TerminalVariable[] allVariables)
        {
            TerminalVariable result;

            // Find all variables that are of the same direction as the given variable and directly above (also in terms of visual location).
            IEnumerable<TerminalVariable> variablesAbove = allVariables.Where(
                    variableToQuery => variableToQuery.Direction == variable.Direction
                    && variableToQuery.Top < variable.Top);

            // If there are no variables directly above the given variable:
            // Use the last variable in the same direction as the base point instead and apply
            // the same calculation as in the if-clause afterwards.
            if (!variablesAbove.Any())
            {
                // Wrap-around for Up: from the topmost variable, move to the lowest variable of
                // the same direction.
                result = allVariables.Where(variableToQuery => variableToQuery.Direction == variable.Direction)
                                     .Aggregate((current, n) => current.Top > n.Top ? current : n);
            }
            else
            {
                // Sort them, and get the bottom most one.
                result = variablesAbove.Aggregate((current, n) => current.Top > n.Top ? current : n);
            }

            return result;
        }

        /// <summary>
        /// Gets the variable in the next direction and next to the given variable.
        /// </summary>
        /// <param name="variable">The specified variable.</param>
        /// <param name="allVariables">All specified variables.</param>
        /// <returns>The variable in the next direction and next to the specified variable.</returns>
        private TerminalVariable GetVariableBeside(TerminalVariable variable, TerminalVariable[] allVariables)
        {
            // Next always switches sides, from input to output or from output to input.
            Direction nextDirection = variable.Direction == Direction.Input ? Direction.Output : Direction.Input;

            IEnumerable<TerminalVariable> variableBeside = allVariables.Where(variableToQuery => variableToQuery.Direction == nextDirection);

            //if there are no other variables in the other direction, then create one in the other direction
            if (!variableBeside.Any())
            {
                // Crossing to an empty side creates a variable there with the same data type, so
                // the focus move returns null and the caller yields NullVisual.
                QueueNewVariableAdd(nextDirection, variable.DataType);
                return null;
            }
            return
                variableBeside.Aggregate(
                    (current, n) => Math.Abs(variable.Top - current.Top) < Math.Abs(variable.Top - n.Top) ? current : n);
        }

        /// <summary>
        /// Adds a terminal to the node with the specified direction and datatype.
        /// </summary>
        /// <param name="nextDirection">The direction.</param>
        /// <param name="nextDataType">The valritor.</param>
        protected virtual void QueueNewVariableAdd(Direction nextDirection, ValriTor nextDataType)
        {
            // Nothing is queued when the node has no TextNodeViewModel in this edit control.
            var nodeViewModel = (EditControl.TryGetViewModelForModel(Variable.TextCodeNode)) as TextNodeViewModel;
            if (nodeViewModel != null)
            {
                // The add is deferred onto the UI dispatcher instead of running inside the current
                // navigation or edit. An empty name is passed, so naming is left to AddTerminal.
                PlatformDispatcher.UIDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, delegate
                {
                    nodeViewModel.AddTerminal(string.Empty, nextDirection, nextDataType);
                }, "QueueNewVariableAdd");
            }
        }

        /// <summary>
        /// Adds commands for editing lexical names to the context.
        /// </summary>
        /// <param name="context">The context to add commands to.</param>
        /// <remarks>
        /// TerminalVariables are configurable and also come with the edit name and type name commands in their configuration view header
        /// </remarks>.
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            TextCodeConfiguration.CreateCommandContent(context);
        }

        /// <summary>
        /// Called when the context menu for the view model is being created.
        /// </summary>
        /// <param name="args">The arguments for the routed event.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The menu offers the opposite direction only, so an input shows "change to output"
            // and an output shows "change to input".
            ICommandEx changeTerminalCommand = IsInputVariable ? TextCodeEditorCommands.ChangeToOutputCommand : TextCodeEditorCommands.ChangeToInputCommand;
            args.Add(new ShellCommandInstance { Command = changeTerminalCommand, Weight = TextCodeEditorCommands.ChangeTerminalWeight });
            args.Add(new ShellCommandInstance { Command = TextCodeEditorCommands.RemoveTerminalCommand, Weight = TextCodeEditorCommands.ChangeTerminalWeight });
            args.Add(new ShellCommandInstance { Command = CommandHelpers.SeparatorItem, Weight = TextCodeEditorCommands.ChangeTerminalWeight});
        }

        /// <summary>
        /// Adds commands to the header of the configuration panel.
        /// </summary>
        /// <param name="context">The context to add commands to.</param>
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, IconCommand, TextCodeEditorCommands.EditTerminalNameCommand, TextCodeEditorCommands.TypeNameCommand);
        }

        /// <summary>
        /// Gets a value that indicates whether a view model can be reparented.
        /// </summary>
        public override bool Reparentable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Override to specify whether the current instance is resizable.
        /// </summary>
        public override bool Resizable { get { return false; } }

        /// <summary>
        /// Gets the filename or filename portion of the template used to render the <see cref="T:NationalInstruments.Design.TemplatedViewModelBase" />.
        /// </summary>
        public override string ViewTemplate
        {
            get
            {
                return "Stock_NineGridBackgroundTextContent";
            }
        }

        /// <summary>
        /// Determines how the automatic sizing is to be applied for this view model.
        /// </summary>
        public override ViewSizeMode ViewSizeMode
        {
            get
            {
                return ViewSizeMode.Height | ViewSizeMode.Width;
            }
        }

        /// <summary>
        /// Create internal controls for the given parent
        /// </summary>
        /// <param name="parent">The parent to create the control for.</param>
        /// <returns>Returns the new visual control for this view model.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new TerminalVariableView();
        }

        /// <summary>
        /// Gets and sets the bounds affected by the given <see cref="P:NationalInstruments.Core.SMBoundsHelper.BoundsProperty" />.
        /// </summary>
        public override SMRect Bounds
        {
            get
            {
                return base.Bounds;
            }
            set
            {
                // Read once so that an override of AllowedMovementDirection is applied
                // consistently to both axes.
                var allowedMovementDirection = AllowedMovementDirection;

                if (allowedMovementDirection != MovementDirection.UpDown)
                {
                    // Axes that are not allowed keep their current coordinate. By default only
                    // vertical moves are allowed, so X stays fixed.
                    value.Y = Bounds.Y;
                }

                if (allowedMovementDirection != MovementDirection.LeftRight)
                {
                    value.X = Bounds.X;
                }

                base.Bounds = value;
            }
        }

        /// <summary>
        /// Gets an enumerable of all of the ``NineGridData`` values that should be bound to the current element's ``NineGridViewModel.IconData`` property.
        ///             Any ``RenderData`` that is added to the values returned by this property will be rendered onto the nine-grid, taking the Slicing, HorizontalAlignment and
        ///             VerticalAlignment of the added RenderData into account.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                foreach (RenderData renderData in RenderData)
                {
                    if (renderData != null)
                    {
                        var imageData = renderData as ViewModelImageData;

                        if (imageData != null)
                        {
                            // If ImageUri is specified, show the image as the icon
                            if (imageData.ImageUri != ResourceUri.Empty)
                            {
                                // An image with a URI becomes a separate icon, and the original
                                // render data is not yielded.
                                yield return new ViewModelIconData(this)
                                {
                                    ImageUri = imageData.ImageUri
                                };
                            }
                            else
                            {
                                // Otherwise, center the image so it is drawn at the same location as the foreground image
                                imageData.VerticalAlignment = VerticalAlignment.Center;
                                imageData.HorizontalAlignment = HorizontalAlignment.Center;
                                yield return imageData;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="T:NationalInstruments.Core.NineGridData" /> which would be rendered to the element image which would be placed on the Foreground canvas
        ///             of the diagram. The <see cref="P:NationalInstruments.Core.NineGridData.VectorSource" /> property should be assigned in this implementation.
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                var viewModelImageData = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                };

                // The mask brush comes from the data type, so the foreground is tinted by type.
                // This is why DataType changes raise ForegroundImageData.
                viewModelImageData.MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, Variable.DataType);

                if (IsInputVariable)
                {
                    // For inputs the 25-unit slice is on the right; outputs mirror it on the left.
                    // The margins in TextContentMargin and BackgroundImageData follow the same
                    // sides.
                    viewModelImageData.Slicing = new SMThickness(4, 3, 25, 3);
                    viewModelImageData.VectorSource = NineGridParsing.LoadVectorImage(typeof(VariableViewModel), "Resources/TerminalVariable_Input_Foreground.xml");
                }
                else
                {
                    viewModelImageData.Slicing = new SMThickness(25, 3, 4, 3);
                    viewModelImageData.VectorSource = NineGridParsing.LoadVectorImage(typeof(VariableViewModel), "Resources/TerminalVariable_Output_Foreground.xml");
                }

                return viewModelImageData;
            }
        }

        /// <summary>
        /// Gets the <see cref="T:NationalInstruments.Core.NineGridData" /> that which would be rendered to the element image which would be placed on the Background canvas
        ///             of the diagram. The <see cref="P:NationalInstruments.Core.NineGridData.VectorSource" /> property should be assigned in this implementation.
        /// </summary>
        public override NineGridData BackgroundImageData
        {
            get
            {
                var viewModelImageData = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                };

                if (IsInputVariable)
                {
                    viewModelImageData.Slicing = new SMThickness(4, 3, 25, 3);
                    viewModelImageData.VectorSource = NineGridParsing.LoadVectorImage(typeof(VariableViewModel), "Resources/TerminalVariable_Input_Background.xml");
                }
                else
                {
                    viewModelImageData.Slicing = new SMThickness(25, 3, 4, 3);
                    viewModelImageData.VectorSource = NineGridParsing.LoadVectorImage(typeof(VariableViewModel), "Resources/TerminalVariable_Output_Background.xml");
                }

                return viewModelImageData;
            }
        }

        /// <summary>
        /// Creates any extra data used for rendering
        /// </summary>
        /// <param name="renderDataCollection">The render data collection to modify.</param>
        protected override void CreateGlyphData(RenderDataCollection renderDataCollection)
        {
            base.CreateGlyphData(renderDataCollection);

            renderDataCollection.AddRange(TerminalGlyphHelpers.GetGlyphData(this, Variable));
        }

        /// <summary>
        /// Called when a model property has changed.
        /// </summary>
        /// <param name="modelElement">The model element that raised the event.</param>
        /// <param name="propertyName">Name of the changed property.</param>
        /// <param name="transactionItem">The transaction that is occurring.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Each case raises the bound properties that depend on the changed model property;
            // base handling always runs afterwards.
            switch (propertyName)
            {
                case "DataType":
                    NotifyPropertyChanged("ForegroundImageData");
                    NotifyPropertyChanged("BackgroundImageData");
                    NotifyPropertyChanged("SelectedDataType");
                    NotifyPropertyChanged("SelectedDataOption");
                    NotifyPropertyChanged("SelectedDataOptions");
                    break;

                case "Direction":
                    NotifyPropertyChanged("ForegroundImageData");
                    NotifyPropertyChanged("BackgroundImageData");
                    NotifyPropertyChanged("TextContentMargin");
                    NotifyPropertyChanged("IsInputVariable");
                    break;

                // Update transacted text property as well
                case "Name":
                    // Name feeds both Text and TransactedText, so bindings on TransactedText are
                    // refreshed as well.
                    NotifyPropertyChanged("TransactedText");
                    break;

                case "Inverted":
                    InvalidateRender();
                    break;

                case "Messages":
                    InvalidateRender();
                    break;
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        #region ITextContentElementViewModel Members

        /// <summary>
        /// specifies whether text can span multiple lines
        /// </summary>
        public virtual bool AcceptsReturn
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true if text tabs are allowed
        /// </summary>
        public virtual bool AcceptsTab
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Determines the TextAlignment of text within the text area of the element
        /// </summary>
        public virtual TextAlignment TextContentTextAlignment
        {
            get
            {
                return TextAlignment.Left;
            }
        }

        /// <summary>
        /// The horizontal alignment of the element's text.
        /// </summary>
        public virtual HorizontalAlignment TextHorizontalAlignment
        {
            get
            {
                return HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Read if text content in the node is read only
        /// </summary>
        public virtual bool IsReadOnly
        {
            get
            {
                // The search includes this view model itself and all of its ancestors, and takes
                // the nearest TextNodeViewModel.
                var parentTextNodeViewModel = GetSelfAndAncestors().OfType<TextNodeViewModel>().FirstOrDefault();

                // If there is a TextNodeViewModel parent, base read-only on the parent. If not, default to the variable's CanEditName settings
                if (parentTextNodeViewModel != null)
                {
                    // Read-only if either the node is read-only or the variable's name cannot be
                    // edited.
                    return parentTextNodeViewModel.IsReadOnly || !Variable.CanEditName;
                }

                return !Variable.CanEditName;
            }
        }

        /// <summary>
        /// Gets or sets the transacted text.
        /// </summary>
        /// <value>
        /// The transacted text.
        /// </value>
        public string TransactedText
        {
            get
            {
                return Text;
            }

            set
            {
                // Intentionally inner so as to discriminate from the Text property whose change should update the transacted text
                using (var transaction = TransactionManager.BeginTransaction("Inner Rename Variable", TransactionPurpose.NonUser))
                {
                    CodeNode.RenameVariable(Variable, value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The text contained within the element
        /// </summary>
        public virtual string Text
        {
            get
            {
                return Variable.Name;
            }
            set
            {
                // A User-purpose transaction, so a rename made through Text is recorded as a user
                // action.
                using (var transaction = TransactionManager.BeginTransaction("Rename Variable", TransactionPurpose.User))
                {
                    CodeNode.RenameVariable(Variable, value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// A margin for text
        /// </summary>
        public virtual Thickness TextContentMargin
        {
            get
            {
                // The margins keep text clear of the 25-unit sliced end: for inputs on the right,
                // for outputs 28 on the left. Top is -1 in both cases.
                return IsInputVariable ? new SMThickness(4, -1, 25, 0) : new SMThickness(28, -1, 4, 0);
            }
        }
        #endregion
    }
}
