using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the data viewers' contracts. A viewer factory is exported with
    // [ExportProbeFactory] (and may be bound to a keyword such as "DataDepotViewer"); it tells how well it shows a type
    // (DataViewSupportLevel flags, and a weight to rank it among the others) and creates the view. The data viewer
    // document offers the factories that support its element, the view's data context is an IDataViewerViewModel, and
    // the document, the table and the graph panels capture their data as an IDataCaptureSource. Members are those the
    // callers use (288's document, view, table and graph view models, and the probes of 309, 351, 381, 212).

    /// <summary>
    /// How well a data view shows a type. The values are flags: callers test a level with
    /// <c>(level &amp; X) == X</c>.
    /// </summary>
    [Flags]
    public enum DataViewSupportLevel
    {
        /// <summary>The type is not supported.</summary>
        None = 0,

        /// <summary>The type is not supported (the same as <see cref="None"/>).</summary>
        Unsupported = None,

        /// <summary>The view can show the data in a generic form; it is offered when no view does better.</summary>
        Basic = 0x1,

        /// <summary>The view is a default choice for the data.</summary>
        Default = 0x2,

        /// <summary>The view shows the data well; it is offered beside the default views.</summary>
        Strong = 0x4,

        /// <summary>The data is too large for the view: it is listed but can't be chosen.</summary>
        NotSupportedBigData = 0x8,

        /// <summary>The view shows the data and lets it be edited (the sampling probe's digital graph).</summary>
        Editable = 0x10,

        /// <summary>The view shows the data only in part (the mini graph, without the big graph's data expansion); it is
        /// supported, not a default choice. Number not in the tree: the next free bit.</summary>
        Partial = 0x20,

        /// <summary>The view is made for exactly this type: a default choice, and a basic one.</summary>
        ExactMatch = Basic | Default,

        /// <summary>The view is made for the type, not a generic one (a default choice): a probe whose data type changes
        /// makes its view again when its factory supports the new type so.</summary>
        Specific = Default,
    }

    /// <summary>
    /// A view of a value, created by an <see cref="IDataViewFactory"/>.
    /// </summary>
    public interface IDataView
    {
        /// <summary>Gets the visual that shows the data.</summary>
        PlatformVisual View { get; }

        /// <summary>Gets or sets the width of the view (a probe window's resize handles and the data viewer adorner set it).</summary>
        double Width { get; set; }

        /// <summary>Gets or sets the height of the view.</summary>
        double Height { get; set; }

        /// <summary>Gets or sets the smallest width the view is resized to.</summary>
        double MinWidth { get; set; }

        /// <summary>Gets or sets the smallest height the view is resized to.</summary>
        double MinHeight { get; set; }
    }

    /// <summary>
    /// Creates data views for the types it supports.
    /// </summary>
    public interface IDataViewFactory
    {
        /// <summary>Gets the identifier of the factory (the one it is exported with).</summary>
        string Identifier { get; }

        /// <summary>Gets the small image of the factory's views.</summary>
        ImageSource SmallImage { get; }

        /// <summary>Gets the large image of the factory's views.</summary>
        ImageSource LargeImage { get; }

        /// <summary>Gets the weight of the factory for the type: the factories that support a type are ranked by it, highest first.</summary>
        double GetWeight(ValriTor type, IDataElementInfo info);

        /// <summary>Gets the name of the view for the type.</summary>
        string GetName(ValriTor type, IDataElementInfo info);

        /// <summary>Gets how well the factory's views show the type.</summary>
        DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info);

        /// <summary>Creates a view of the type.</summary>
        IDataView CreateDataView(ValriTor type, IDataElementInfo info);
    }

    /// <summary>
    /// A mode a data view can show its data in (for example time or frequency), offered in the viewer's view selector.
    /// </summary>
    public class ModeInfo
    {
        /// <summary>Initializes a new instance of the <see cref="ModeInfo"/> class.</summary>
        /// <param name="identifier">The identifier of the mode.</param>
        /// <param name="displayName">The name shown for the mode.</param>
        public ModeInfo(string identifier, string displayName)
        {
            Identifier = identifier;
            DisplayName = displayName;
        }

        /// <summary>Gets the identifier of the mode.</summary>
        public string Identifier { get; }

        /// <summary>Gets the name shown for the mode.</summary>
        public string DisplayName { get; }
    }

    /// <summary>
    /// A data view factory whose views show their data in several modes.
    /// </summary>
    public interface IDataViewWithModesFactory
    {
        /// <summary>Gets the modes of the factory's views.</summary>
        IEnumerable<ModeInfo> Modes { get; }
    }

    /// <summary>
    /// A data view that shows its data in one of several modes.
    /// </summary>
    public interface IDataViewWithMode
    {
        /// <summary>Gets or sets the identifier of the mode shown.</summary>
        string CurrentMode { get; set; }
    }

    /// <summary>
    /// The view model that is the data context of a data viewer's view.
    /// </summary>
    public interface IDataViewerViewModel
    {
        /// <summary>Gets the data the view shows.</summary>
        object Data { get; }

        /// <summary>Adds the view model's commands to the document's command content.</summary>
        void CreateDocumentCommandContent(ICommandPresentationContext context);

        /// <summary>Called when the viewer is activated.</summary>
        void Activate();
    }

    /// <summary>
    /// A document or view whose data can be captured into the data pane.
    /// </summary>
    public interface IDataCaptureSource
    {
        /// <summary>Gets whether there is data to capture.</summary>
        bool CanCapture { get; }

        /// <summary>Gets the data elements that capturing records.</summary>
        IEnumerable<IDataElement> DataElementsForCapture { get; }

        /// <summary>Gets the command that captures the data.</summary>
        ICommandEx CaptureCommand { get; }
    }

    /// <summary>
    /// Exports a data view factory (contract <see cref="IDataViewFactory"/>) under its identifier.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportProbeFactoryAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportProbeFactoryAttribute"/> class.</summary>
        /// <param name="identifier">The identifier of the factory.</param>
        public ExportProbeFactoryAttribute(string identifier)
            : base(typeof(IDataViewFactory))
        {
            Identifier = identifier;
        }

        /// <summary>Gets the identifier of the factory.</summary>
        public string Identifier { get; }
    }

    /// <summary>
    /// Finds the data view factories.
    /// </summary>
    /// <summary>
    /// The metadata of an exported viewer factory (<see cref="ExportProbeFactoryAttribute"/>): its identifier.
    /// </summary>
    public class DataViewFactoryInfo
    {
        /// <summary>Reads the metadata of a viewer factory's export.</summary>
        /// <param name="metadata">The export's metadata.</param>
        public DataViewFactoryInfo(IDictionary<string, object> metadata)
        {
            object identifier;
            Identifier = metadata != null && metadata.TryGetValue(nameof(ExportProbeFactoryAttribute.Identifier), out identifier) ? identifier as string : null;
        }

        /// <summary>Gets the identifier of the factory.</summary>
        public string Identifier { get; }
    }

    public static class DataViewHelpers
    {
        /// <summary>
        /// Finds the exported factory of an identifier (a probe's stored viewer choice).
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="identifier">The factory's identifier.</param>
        /// <returns>The factory, or null when none is exported with that identifier.</returns>
        public static IDataViewFactory FindFactory(ICompositionHost host, string identifier)
        {
            return host.GetExports<IDataViewFactory, IDictionary<string, object>>()
                .Select(export => export.Value)
                .FirstOrDefault(factory => factory.Identifier == identifier);
        }

        /// <summary>
        /// Finds the exported factories that support the type of a value of an envoy (a probe's), highest weight first:
        /// those of every keyword (<see cref="FindFactoriesForType"/>); the envoy does not narrow them.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="envoy">The envoy the value belongs to.</param>
        /// <param name="type">The data type.</param>
        /// <param name="info">The data element, or null.</param>
        /// <returns>The factories.</returns>
        public static IEnumerable<IDataViewFactory> FindFactories(ICompositionHost host, NationalInstruments.SourceModel.Envoys.Envoy envoy, ValriTor type, IDataElementInfo info)
        {
            return FindFactoriesForType(host, type, info, BindingKeyword.Empty);
        }

        /// <summary>
        /// Finds the exported factories made for the kind of definition an element stands in (those bound to its
        /// definition's model definition type, such as a VI's), that support the type, highest weight first; none when the
        /// element stands in no definition of a kind.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="element">The element whose value is shown.</param>
        /// <param name="type">The data type.</param>
        /// <param name="info">The data element, or null.</param>
        /// <returns>The factories.</returns>
        public static IEnumerable<IDataViewFactory> FindFactoriesForElement(ICompositionHost host, NationalInstruments.SourceModel.Element element, ValriTor type, IDataElementInfo info)
        {
            var keyword = element?.Definition?.ModelDefinitionType ?? BindingKeyword.Empty;
            return keyword.IsEmpty() ? Enumerable.Empty<IDataViewFactory>() : FindFactoriesForType(host, type, info, keyword);
        }

        /// <summary>
        /// Finds the exported factories that support the type, highest weight first. With a keyword, only the factories
        /// bound to it (BindsToKeyword) are looked at.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="type">The data type.</param>
        /// <param name="info">The data element, or null.</param>
        /// <param name="keyword">The keyword the factories bind to, or <see cref="BindingKeyword.Empty"/> for all of them.</param>
        /// <returns>The factories.</returns>
        public static IEnumerable<IDataViewFactory> FindFactoriesForType(ICompositionHost host, ValriTor type, IDataElementInfo info, BindingKeyword keyword)
        {
            return host.GetExports<IDataViewFactory, IDictionary<string, object>>()
                .Where(export => keyword.IsEmpty()
                    || BoundKeywords(export.Metadata).Any(bound => BindingKeyword.Parse(bound) == keyword))
                .Select(export => export.Value)
                .Where(factory => factory.SupportsType(type, info) != DataViewSupportLevel.None)
                .OrderByDescending(factory => factory.GetWeight(type, info))
                .ToList();
        }

        /// <summary>The keywords an export binds to (its BindsToKeyword metadata: one string, or several).</summary>
        private static IEnumerable<string> BoundKeywords(IDictionary<string, object> metadata)
        {
            if (metadata == null || !metadata.TryGetValue("BindsToKeywords", out var value) || value == null)
            {
                return Enumerable.Empty<string>();
            }
            return value is string text ? new[] { text } : ((IEnumerable)value).Cast<object>().Select(item => item?.ToString());
        }
    }
}
