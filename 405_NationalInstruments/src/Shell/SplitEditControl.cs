using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the split editor a document offers beside its own editors
    // (351's VI document: the panel above the diagram), which 334's find switches between and 288's data viewer looks
    // for.

    /// <summary>An editor that shows two editors of a document, one above the other.</summary>
    public partial class SplitEditControlInfo : DocumentEditControlInfo<SplitEditControl>
    {
        private readonly Element _rootElement;
        private readonly Func<Element> _determineRootElement;

        /// <summary>Describes a split editor.</summary>
        /// <param name="uniqueId">The identifier of the editor.</param>
        /// <param name="document">The document it edits.</param>
        /// <param name="rootElement">The root element it shows, or null to determine it.</param>
        /// <param name="determineRootElement">Determines the root element, or null for the first editor's.</param>
        /// <param name="firstControlInfo">The editor shown above.</param>
        /// <param name="secondControlInfo">The editor shown below.</param>
        public SplitEditControlInfo(string uniqueId, Document document, Element rootElement, Func<Element> determineRootElement,
            IDocumentEditControlInfo firstControlInfo, IDocumentEditControlInfo secondControlInfo)
            : base(uniqueId, document, rootElement, null, firstControlInfo?.PaletteIdentifier, null, null)
        {
            _rootElement = rootElement;
            _determineRootElement = determineRootElement;
            FirstControlInfo = firstControlInfo;
            SecondControlInfo = secondControlInfo;
        }

        /// <summary>Gets the editor shown above.</summary>
        public IDocumentEditControlInfo FirstControlInfo { get; }

        /// <summary>Gets the editor shown below.</summary>
        public IDocumentEditControlInfo SecondControlInfo { get; }

        /// <summary>Gets or sets whether the editor shown below is the one the user works in (at first the one above).</summary>
        internal bool SecondIsActive { get; set; }

        /// <summary>Gets the editor the user does not work in now.</summary>
        public IDocumentEditControlInfo InactiveControlInfo => SecondIsActive ? FirstControlInfo : SecondControlInfo;

        /// <inheritdoc />
        public override Element RootElement => _rootElement ?? _determineRootElement?.Invoke() ?? FirstControlInfo?.RootElement;
    }

    /// <summary>The edit control of a <see cref="SplitEditControlInfo"/>: the edit controls of its two editors, one
    /// above the other, initialized in its edit site and cleaned up with it.</summary>
    public partial class SplitEditControl : DocumentEditControl
    {
        /// <summary>Gets the edit control shown above, once initialized.</summary>
        public DocumentEditControl FirstEditControl { get; private set; }

        /// <summary>Gets the edit control shown below, once initialized.</summary>
        public DocumentEditControl SecondEditControl { get; private set; }

        /// <summary>Gets the edit control the user does not work in now.</summary>
        public DocumentEditControl InactiveEditControl => ((SplitEditControlInfo)EditorInfo).SecondIsActive ? FirstEditControl : SecondEditControl;

        /// <inheritdoc />
        public override IEnumerable<DocumentEditControl> ContainedEditControls
            => new[] { FirstEditControl, SecondEditControl }.Where(editControl => editControl != null);

        /// <summary>Makes the inactive edit control, when it is of <paramref name="editorType"/>, the one the user works in.</summary>
        /// <param name="editorType">The type of the edit control to work in.</param>
        public void SwitchActiveControl(Type editorType)
        {
            var inactive = InactiveEditControl;
            if (inactive?.EditorInfo?.EditorType != editorType)
            {
                return;
            }
            var info = (SplitEditControlInfo)EditorInfo;
            info.SecondIsActive = !info.SecondIsActive;
            inactive.Activate();
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            var info = (SplitEditControlInfo)EditorInfo;
            FirstEditControl = Open(info.FirstControlInfo);
            SecondEditControl = Open(info.SecondControlInfo);
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            grid.Children.Add(FirstEditControl);
            if (SecondEditControl != null)
            {
                Grid.SetRow(SecondEditControl, 1);
                grid.Children.Add(SecondEditControl);
            }
            Content = grid;
            if (ViewModel == null)
            {
                // The split edit control's view model gives its editors' view models (its editors keep their own data).
                DataContext = new SplitEditControlViewModel { EditControl = this };
            }
            // A split editor without an editor below (341's system diagram documents, whose table editor is not in the
            // tree) shows only the one above.
            if (info.StartInFull || SecondEditControl == null)
            {
                SetFirstFullView();
            }
        }

        /// <inheritdoc />
        protected override void OnCleanup()
        {
            FirstEditControl?.Cleanup();
            SecondEditControl?.Cleanup();
            base.OnCleanup();
        }

        private DocumentEditControl Open(IDocumentEditControlInfo editorInfo)
        {
            if (editorInfo == null)
            {
                return null;
            }
            var editControl = DocumentEditControlInfos.CreateEditControl(editorInfo);
            editControl.Initialize(editorInfo, EditSite);
            return editControl;
        }
    }
}
