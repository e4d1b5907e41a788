using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SystemDiagram.Design;

// The namespace the callers import and the presentation provider's export names ("NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl").
namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the system design and live system edit controls, the view model providers bound
    /// to it, the diagram policies and brushes): the edit control of a system diagram. Its designer shows the diagram's
    /// canvas in a scroll viewer; the tools are the ones every diagram has plus a subclass's custom tools, and each
    /// subclass names the keyword its diagram policies bind to.
    /// </summary>
    public abstract class SystemDiagramEditControl : DiagramDocumentEditControl
    {
        private readonly DesignerEditControl _designer;

        /// <summary>The canvas the diagram's items are placed on.</summary>
        internal readonly SystemDiagramCanvas _systemDiagramCanvas;

        protected SystemDiagramEditControl()
        {
            _systemDiagramCanvas = new SystemDiagramCanvas();
            _designer = new DesignerEditControl
            {
                Content = new ScrollViewer
                {
                    Content = _systemDiagramCanvas,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                }
            };
            _designer.EditPanel = new PlatformVisual(_systemDiagramCanvas);
            Content = _designer;
        }

        /// <summary>The keyword of this edit control's type, by which diagram policies bind to it.</summary>
        internal abstract BindingKeyword SystemDiagramEditControlType { get; }

        /// <inheritdoc />
        public override DesignerEditControl Designer => _designer;

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            SystemDiagramBrushes.Initialize(this);
        }

        /// <summary>The diagram's tools, selection last; a subclass appends its own.</summary>
        protected virtual IEnumerable<IDesignerToolViewModel> GetCustomToolsForDiagram()
        {
            return Enumerable.Empty<IDesignerToolViewModel>();
        }

        /// <summary>The edit control's tool bar content for its document: the base's, then the diagram's annotation commands.</summary>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, NationalInstruments.Shell.Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            SetCustomDiagramAnnotationsCommands(context);
        }

        /// <summary>Adds the diagram's annotation commands (shown with the tool bar content); a subclass adds its own.</summary>
        protected virtual void SetCustomDiagramAnnotationsCommands(ICommandPresentationContext context)
        {
        }

        /// <summary>
        /// Places a documentation node holding the text at a position of the diagram (its text edited at once when asked),
        /// as a dropped image is placed; false when nothing was placed.
        /// </summary>
        protected internal bool PlaceTextAsComment(string text, UIPosition position, bool editText)
        {
            var transactionManager = Designer.ViewModel.Definition.TransactionManager;
            return DocumentationNodePlacementHelper.PlaceTextAsComment(text, position, editText, NationalInstruments.SystemModel.DocumentationNodeCatalogItem.Name.ToString(), "SystemDiagram", this, transactionManager, this as NationalInstruments.SourceModel.IInteractiveTransactionOwner);
        }

        /// <inheritdoc />
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            var tools = new List<IDesignerToolViewModel> { new NavigateToolViewModel { PanOnModifier = true }, new PlacementViewModel() };
            tools.AddRange(GetCustomToolsForDiagram());
            tools.Add(new SelectionToolViewModel());
            return new AutoToolViewModel(tools);
        }
    }
}
