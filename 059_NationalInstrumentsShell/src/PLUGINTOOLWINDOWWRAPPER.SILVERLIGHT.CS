using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Divelements.SandDock;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Shell;
using SandDock = Divelements.SandDock;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Define the class <c>_identifier_</c>.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PluginToolWindowWrapper : ToolWindow
    {
        //--.--------------------------------------------------------------------
        // Construction
        //--'--------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginToolWindowWrapper" /> class.
        /// </summary>
        /// <param name="info">Info.</param>
        /// <param name="dockSite">Dock site.</param>
        /// <param name="title">Title.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "info", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "info", Justification = "TODO")]
        public PluginToolWindowWrapper(IToolWindowTypeInfo info, DockSite dockSite, string title)
            : base(dockSite, title)
        {
            // We don't want to close the window, we want to hide it
            CloseMethod = WindowCloseMethod.Hide;

            IsTabStop = true;

            Loaded += new RoutedEventHandler(PluginToolWindowWrapper_Loaded);
        }

        private void PluginToolWindowWrapper_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IsPinned)
            {
                Focus();
            }
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        public Guid UniqueID
        {
            get
            {
                return LayoutSerialization.GetGuid(this);
            }
            set
            {
                LayoutSerialization.SetGuid(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        public bool Pinned
        {
            get
            {
                return IsPinned;
            }
            set
            {
                IsPinned = value;
            }
        }

        /// <summary>
        /// Initializes the image.
        /// </summary>
        /// <param name="imagePath">Image path.</param>
        /// <param name="host">Host.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "imagePath", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "imagePath", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "host", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "host", Justification = "TODO")]
        public void InitializeImage(string imagePath, ICompositionHost host)
        {
        }

        /// <summary>
        /// Creates the ribbon content.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Control> CreateRibbonContent()
        {
            IProvideToolWindowRibbonContent provideToolWindowRibbonContent = ToolWindow as IProvideToolWindowRibbonContent;
            if (provideToolWindowRibbonContent != null)
            {
                return provideToolWindowRibbonContent.CreateRibbonContent();
            }

            return null;
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        public Control ToolWindow
        {
            get
            {
                return (Control)Content;
            }
            set
            {
                Content = value;
            }
        }
    }
}
