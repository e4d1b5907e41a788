/*
 * Exports a non-shared ITestPanelDiagramPreviewType tied to the VIDiagramControl editor type. Each
 * provider request builds a new TestPanelDiagramPreviewControl and returns its PreviewProvider.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.VI.Design.TestPanel
{
    [Export(typeof(ITestPanelDiagramPreviewType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TestPanelDiagramPreviewType : ITestPanelDiagramPreviewType
    {
        public Type EditorType
        {
            get
            {
                return typeof(VIDiagramControl);
            }
        }

        /// <summary>
        /// A new control is built for each call, and the view model it creates is what gets
        /// returned.
        /// </summary>
        public ITestPanelDiagramPreviewProvider CreateTestPanelPreviewProvider(ICompositionHost host)
        {
            return new TestPanelDiagramPreviewControl(host).PreviewProvider;
        }
    }
}
