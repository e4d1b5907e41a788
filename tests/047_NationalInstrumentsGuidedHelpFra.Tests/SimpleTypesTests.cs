/*
 * Checks the guided-help plug-in contracts through a composition host built from a type catalog of
 * sample exports. A data type found by its UniqueID metadata creates data that the host composes.
 * That data copies through an XML serializer into a new object without its ignored import. Control
 * types create composed controls and pass an init object only when the type provides one. The
 * data's change events are raised first with no handlers and then with handlers attached.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using Xunit;

namespace NationalInstruments.GuidedHelpFramework.Interfaces.Tests
{
    // A data type and two control types as a plug-in declares them: exported with the UniqueID metadata
    // by which the guided-help model finds them.
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "Caption")]
    public sealed class CaptionSimpleDataType : SimpleDataType<CaptionSimpleData>
    {
    }

    /// <summary>
    /// UniqueID is set in the constructor, so a new instance is Caption before any property is set.
    /// </summary>
    public class CaptionSimpleData : AbstractSimpleData
    {
        public CaptionSimpleData()
        {
            UniqueID = "Caption";
        }

        public override string Version { get { return "0"; } }

        public string Text { get; set; }

        /// <summary>
        /// XmlIgnore keeps the host out of the serialized form, so a copy's Host stays null while
        /// the original's is composed.
        /// </summary>
        [Import, XmlIgnore]
        public ICompositionHost Host { get; set; }
    }

    /// <summary>
    /// Records the init object it receives and how many times Initialize runs.
    /// </summary>
    public class CaptionControl : ISimpleControl, IAcceptInitObject
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public object InitObject { get; private set; }

        public int InitializeCount { get; private set; }

        public void SetMode(bool editMode)
        {
        }

        public void Initialize(object initObject)
        {
            InitObject = initObject;
            InitializeCount++;
        }
    }

    [Export(typeof(ISimpleControlType))]
    [ExportMetadata("UniqueID", "Caption")]
    public sealed class CaptionControlType : SimpleControlType<CaptionControl>, IProvideInitObject
    {
        /// <summary>
        /// The value this control type passes to each control it creates.
        /// </summary>
        public object InitObject { get { return 7; } }
    }

    /// <summary>
    /// The same control without IProvideInitObject, so its controls are never initialized.
    /// </summary>
    [Export(typeof(ISimpleControlType))]
    [ExportMetadata("UniqueID", "PlainCaption")]
    public sealed class PlainCaptionControlType : SimpleControlType<CaptionControl>
    {
    }

    public sealed class SimpleTypesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh host, released in
        /// Dispose. The CompositionHost type in the catalog lets parts import ICompositionHost.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeWithCatalog(new TypeCatalog(
            typeof(CompositionHost), typeof(CaptionSimpleDataType), typeof(CaptionControlType), typeof(PlainCaptionControlType)));

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// Single throws unless exactly one export of T has the given id, so a missing or
        /// duplicated UniqueID fails the test.
        /// </summary>
        private T Find<T, TMetadata>(string uniqueID, Func<TMetadata, string> idOf)
        {
            return _host.CompositionContainer.GetExports<T, TMetadata>().Single(export => idOf(export.Metadata) == uniqueID).Value;
        }

        [Fact]
        public void ADataTypeFoundByItsUniqueIDCreatesComposedDataThatCopiesDeeplyThroughTheSerializer()
        {
            // CreateData returns data that the host has composed.
            var data = (CaptionSimpleData)Find<ISimpleDataType, ISimpleDataTypeMetaData>("Caption", m => m.UniqueID).CreateData();
            Assert.Same(_host, data.Host);
            data.Text = "Press the button";

            // The serializer is for the base type, with the derived type listed as extra, so the
            // copy goes through the base type and comes back as CaptionSimpleData.
            var copy = (CaptionSimpleData)data.CreateCopy(new XmlSerializer(typeof(AbstractSimpleData), new[] { typeof(CaptionSimpleData) }));
            Assert.NotSame(data, copy);
            Assert.Equal("Press the button", copy.Text);
            Assert.Equal("Caption", copy.UniqueID);
            Assert.Null(copy.Host);

            // Without a serializer no copy is made.
            Assert.Null(data.CreateCopy(null));
        }

        [Fact]
        public void AControlTypeCreatesAComposedControlAndHandsItsInitObjectOnlyWhenItProvidesOne()
        {
            // The Caption control type provides 7, which is passed exactly once.
            var control = (CaptionControl)Find<ISimpleControlType, ISimpleControlTypeMetaData>("Caption", m => m.UniqueID).CreateControl();
            Assert.Same(_host, control.Host);
            Assert.Equal(7, control.InitObject);
            Assert.Equal(1, control.InitializeCount);

            var plain = (CaptionControl)Find<ISimpleControlType, ISimpleControlTypeMetaData>("PlainCaption", m => m.UniqueID).CreateControl();
            Assert.Equal(0, plain.InitializeCount);
            Assert.NotSame(control, plain);
        }

        [Fact]
        public void AnEditIsReportedWithTheChangedDataAndRaisingWithoutHandlersDoesNothing()
        {
            var data = new CaptionSimpleData();
            // Raising with no handlers attached returns without throwing.
            data.RaiseSimpleDataChanged();
            data.RaisePropertyChanged("Text");

            AbstractSimpleData changed = null;
            string property = null;
            data.SimpleDataChanged += (sender, e) => changed = e.SimpleData;
            data.PropertyChanged += (sender, e) => property = e.PropertyName;
            // With handlers attached, the data event carries the data object and the property
            // event carries the property name.
            data.RaiseSimpleDataChanged();
            data.RaisePropertyChanged("Text");

            Assert.Same(data, changed);
            Assert.Equal("Text", property);
        }
    }
}
