using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the contracts of a node's test panel that 205's test panel document, 278's analysis
// test panels and 381's data-depot helpers name, from their callers and implementers.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The panel of a test panel: it is set up from the node it configures, binds to the diagram preview, offers the
    /// modes and overloads of the node's function and makes the configured node.
    /// </summary>
    public interface ITestPanelProvider : INotifyPropertyChanged
    {
        /// <summary>Gets the visual of the panel.</summary>
        PlatformVisual Visual { get; }

        /// <summary>Gets the composition host of the panel.</summary>
        ICompositionHost TestPanelHost { get; }

        /// <summary>Gets the title the test panel document shows.</summary>
        string TestPanelTitle { get; }

        /// <summary>Gets the height of the panel.</summary>
        int TestPanelHeight { get; }

        /// <summary>Gets the height of the preview diagram.</summary>
        int PreviewDiagramHeight { get; }

        /// <summary>Gets the name of the source file the preview shows (a change of it reloads the preview).</summary>
        QualifiedName PreviewSourceFileName { get; }

        /// <summary>Gets the root of the modes of the function, or null when it offers none.</summary>
        TestPanelModeSelectionInfo ModeSelections { get; }

        /// <summary>Gets or sets the identifier of the function (a mode or an overload) selected.</summary>
        string SelectedFunctionIdentifier { get; set; }

        /// <summary>Sets the panel up from the node it configures.</summary>
        /// <param name="targetNodeViewModel">The node's view model.</param>
        void InitializeFromTargetNode(NodeViewModel targetNodeViewModel);

        /// <summary>Binds the panel to the diagram preview once it is loaded.</summary>
        /// <param name="preview">The preview.</param>
        void BindToPreview(ITestPanelDiagramPreviewProvider preview);

        /// <summary>Makes the node configured as the panel shows it.</summary>
        /// <param name="host">The host of the node.</param>
        /// <returns>The node, or null.</returns>
        Node CreateConfiguredNode(ICompositionHost host);

        /// <summary>Detaches the panel from the container that shows it.</summary>
        void DetachFromContainer();

        /// <summary>Sets the data of an input terminal of the panel.</summary>
        /// <param name="terminalName">The terminal.</param>
        /// <param name="dataElement">The data.</param>
        void SetInputData(string terminalName, IDataElement dataElement);
    }

    /// <summary>A data terminal of a test panel: the types it takes, its sample data and how its data is set and read.</summary>
    public interface IDataTerminalInfo
    {
        /// <summary>Gets the sample data sets of the terminal.</summary>
        IEnumerable<IDataElement> SampleDataSets { get; }

        /// <summary>Gets the terminal's name.</summary>
        string TerminalName { get; }

        /// <summary>Gets the data types the terminal takes.</summary>
        IEnumerable<ValriTor> SupportedDataTypes { get; }

        /// <summary>Gets the setter of the terminal's data.</summary>
        Action<IDataElement> SetData { get; }

        /// <summary>Gets the getter of the terminal's data.</summary>
        Func<IDataElement> GetData { get; }
    }

    /// <summary>A mode of a test panel's function: its child modes and its overloads (one per terminal data type).</summary>
    public class TestPanelModeSelectionInfo
    {
        private readonly List<TestPanelModeSelectionInfo> _children = new List<TestPanelModeSelectionInfo>();
        private readonly List<TestPanelOverloadSelectionInfo> _overloads = new List<TestPanelOverloadSelectionInfo>();

        /// <summary>Initializes a new instance of the <see cref="TestPanelModeSelectionInfo"/> class.</summary>
        /// <param name="displayName">The name the mode shows.</param>
        /// <param name="modeIdentifier">The function identifier of the mode.</param>
        public TestPanelModeSelectionInfo(string displayName, string modeIdentifier)
        {
            DisplayName = displayName;
            ModeIdentifier = modeIdentifier;
        }

        /// <summary>Gets the name the mode shows.</summary>
        public string DisplayName { get; }

        /// <summary>Gets the function identifier of the mode.</summary>
        public string ModeIdentifier { get; }

        /// <summary>Gets the mode this one is a child of, or null for a root.</summary>
        public TestPanelModeSelectionInfo Parent { get; private set; }

        /// <summary>Gets the child modes, in the order added.</summary>
        public IEnumerable<TestPanelModeSelectionInfo> Children => _children;

        /// <summary>Gets the overloads, in the order added.</summary>
        public IEnumerable<TestPanelOverloadSelectionInfo> Overloads => _overloads;

        /// <summary>Adds a child mode.</summary>
        /// <param name="child">The mode.</param>
        public void AddChild(TestPanelModeSelectionInfo child)
        {
            child.Parent = this;
            _children.Add(child);
        }

        /// <summary>Adds an overload.</summary>
        /// <param name="overload">The overload.</param>
        public void AddOverload(TestPanelOverloadSelectionInfo overload)
        {
            _overloads.Add(overload);
        }
    }

    /// <summary>An overload of a test panel's mode: the function for one data type of its terminal.</summary>
    public class TestPanelOverloadSelectionInfo
    {
        /// <summary>Initializes a new instance of the <see cref="TestPanelOverloadSelectionInfo"/> class.</summary>
        /// <param name="overloadIdentifier">The function identifier of the overload.</param>
        /// <param name="terminalName">The terminal the overload is chosen for.</param>
        /// <param name="terminalDataType">The data type of the terminal.</param>
        public TestPanelOverloadSelectionInfo(string overloadIdentifier, string terminalName, ValriTor terminalDataType)
        {
            OverloadIdentifier = overloadIdentifier;
            TerminalName = terminalName;
            TerminalDataType = terminalDataType;
        }

        /// <summary>Gets the function identifier of the overload.</summary>
        public string OverloadIdentifier { get; }

        /// <summary>Gets the terminal the overload is chosen for.</summary>
        public string TerminalName { get; }

        /// <summary>Gets the data type of the terminal.</summary>
        public ValriTor TerminalDataType { get; }
    }

    /// <summary>
    /// The services of a test panel document: itself, the panel and the diagram preview, made on first request by the
    /// preview type (<see cref="ITestPanelDiagramPreviewType"/>) of the editor of the node's document.
    /// </summary>
    public class BaseTestPanelServices : IQueryService
    {
        private readonly ITestPanelProvider _panelProvider;
        private readonly Type _editorType;
        private ITestPanelDiagramPreviewProvider _previewProvider;

        /// <summary>Initializes a new instance of the <see cref="BaseTestPanelServices"/> class.</summary>
        /// <param name="panelProvider">The panel.</param>
        /// <param name="editorType">The type of the editor the preview shows its diagram in.</param>
        public BaseTestPanelServices(ITestPanelProvider panelProvider, Type editorType)
        {
            _panelProvider = panelProvider;
            _editorType = editorType;
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            if (this is T self)
            {
                return new QueryResult<T>(self);
            }
            if (_panelProvider is T panel)
            {
                return new QueryResult<T>(panel);
            }
            return new QueryResult<T>(typeof(T).IsAssignableFrom(typeof(ITestPanelDiagramPreviewProvider)) ? GetPreviewProvider() as T : null);
        }

        private ITestPanelDiagramPreviewProvider GetPreviewProvider()
        {
            // One preview per document: the panel, its container and the edit control all ask for it.
            var host = _panelProvider.TestPanelHost;
            return _previewProvider ?? (_previewProvider = host?.GetExports<ITestPanelDiagramPreviewType>()
                .Select(export => export.Value)
                .FirstOrDefault(previewType => previewType.EditorType == _editorType)
                ?.CreateTestPanelPreviewProvider(host));
        }
    }
}
