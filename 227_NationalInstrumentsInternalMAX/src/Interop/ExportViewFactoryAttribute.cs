using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Internal.MAX.Interop
{
     /// <summary>
     /// Allow for compile time safe exporting of view factories
     /// </summary>
     /// <example>
     /// [ExportViewFactory("Software.DAQmx.DAQmxViewFactory")]
     /// public class DaqmxFolderViewFactory : IViewFactory
     /// {
     ///     #region IViewFactory Members
     /// 
     ///     public UIElement CreateView(object item, IViewSite host)
     ///    {
     ///          Trace.Assert(item != null, "item is null");
     ///          Trace.Assert(host != null, "host is null");
     /// 
     ///          DaqmxFolderView folderView = new DaqmxFolderView(host);
     ///          folderView.LoadItem(item);
     ///          return folderView;
     ///      }
     ///
     ///      #endregion
     /// }
     /// </example>
     [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
     [MetadataAttribute]
     public class ExportViewFactoryAttribute : ExportAttribute
     {
          /// <summary>
          /// Exports the class under the IViewFactory contract. Because of [MetadataAttribute],
          /// ViewID is published as export metadata, so importers can pick a factory without
          /// creating it. Each class gets one ID, and it is not checked for null or duplicates.
          /// </summary>
          public ExportViewFactoryAttribute(string viewID)
               : base(typeof(IViewFactory))
          {
          _viewID = viewID;
          }

          public string ViewID
          {
          get { return _viewID; }
          }
          private string _viewID;
     }
}
