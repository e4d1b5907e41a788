using System;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// An implementation of IModelGeneratorContext for generating a modifications to a diagram.
    /// </summary>
    public sealed class DiagramModelGeneratorContext : IModelGeneratorContext, IDisposable
    {
        /// <summary>
        /// Notified through EndDiagram when this context is disposed.
        /// </summary>
        private IDiagramModelGeneratorContextSite _site;
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramModelGeneratorContext"/> class.
        /// </summary>
        /// <param name="site">The site.</param>
        public DiagramModelGeneratorContext(IDiagramModelGeneratorContextSite site)
        {
            // Dispose calls back into this site, so it must be set.
            _site = site;
        }

        #region IModelGeneratorContext
        /// <summary>
        /// Determines whether to generate wire for the specified terminal.
        /// </summary>
        /// <param name="wireId">The wire id.</param>
        /// <param name="wireableId">The wireable id.</param>
        /// <param name="terminalId">The terminal id.</param>
        /// <returns>
        /// true if the wire for the terminal should be generated; otherwise false.
        /// </returns>
        public bool ShouldGenerateWireForTerminal(string wireId, string wireableId, string terminalId)
        {
            // This context is an identity mapping: every wire and joint is generated and every Map
            // method returns its input, so ids, points, indices and bounds stay as they are.
            return true;
        }

        /// <summary>
        /// Determines whether the joint for the terminal with the specified id should
        /// be generated.
        /// </summary>
        /// <param name="wireableId">The wireable id.</param>
        /// <param name="terminalId">The terminal id.</param>
        /// <returns>
        /// true if the joint for the terminal should be generated; otherwise false.
        /// </returns>
        public bool ShouldGenerateJointForTerminal(string wireableId, string terminalId)
        {
            return true;
        }

        /// <summary>
        /// Maps the wire id.
        /// </summary>
        /// <param name="wireId">The wire id.</param>
        /// <param name="wireableId">The connectabled id.</param>
        /// <param name="terminalId">The terminal id.</param>
        /// <returns>
        /// The mapped wire id.
        /// </returns>
        public string MapWireIdentifier(string wireId, string wireableId, string terminalId)
        {
            return wireId;
        }

        /// <summary>
        /// Maps the wire start location.
        /// </summary>
        /// <param name="wireId">The wire id.</param>
        /// <param name="defaultStartPoint">The default start point.</param>
        /// <returns>
        /// The mapped wire start location.
        /// </returns>
        public Point MapWireStartPoint(string wireId, Point defaultStartPoint)
        {
            return defaultStartPoint;
        }

        /// <summary>
        /// Maps the starting index of the wire.
        /// </summary>
        /// <param name="wireId">The wire id.</param>
        /// <param name="defaultIndex">The default index.</param>
        /// <returns>
        /// The mapped starting index.
        /// </returns>
        public int MapWireStartJointIndex(string wireId, int defaultIndex)
        {
            return defaultIndex;
        }

        /// <summary>
        /// Maps a wirable identifier to a new value.
        /// </summary>
        /// <param name="wireable">The element whose identifier will be mapped.</param>
        /// <returns>
        /// The mapped identifier.
        /// </returns>
        public string MapWirableIdentifier(Wireable wireable)
        {
            return wireable.Identifier;
        }

        /// <summary>
        /// Maps a view element's bounds to a new value.
        /// </summary>
        /// <param name="viewElement">The element whose bounds will be mapped.</param>
        /// <returns>
        /// The mapped bounds.
        /// </returns>
        public Rect MapViewElementBounds(IViewElement viewElement)
        {
            return viewElement.Bounds;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                // The flag is set before EndDiagram, so repeated Dispose calls notify the site
                // only once, including a Dispose reached from within EndDiagram.
                _disposed = true;
                _site.EndDiagram(this);
            }   
        }
        #endregion
    }
}
