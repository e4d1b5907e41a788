using System;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon;
using NationalInstruments.ExternalCode.DotNetInterface;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This class exposes the resources that are used to make up the icon foreground of the .NET instance shapes
    /// </summary>
    internal static class DotNetInterfaceUIAssets
    {
        /// <summary>
        /// Gets the resource of the stock node rectangle/icon foreground.
        /// </summary>
        public static Uri StockNodeRectangleBackgroundUri
        {
            get
            {
                // The stock rectangle comes from the platform framework resources, keyed by
                // PlatformFrameworkResourceKey, while the .NET foregrounds below are keyed by
                // ExternalCodeNamespaceSchema; changing the key type changes which assembly the
                // path is resolved against.
                return ResourceHelpers.MakeResourceUri(typeof(PlatformFrameworkResourceKey), @"Resources/Diagram/Stock_PrimitiveRectangle_40x40.xml");
            }
        }

        /// <summary>
        /// Gets the resource of the .NET method's icon foreground.
        /// </summary>
        public static Uri DotNetMethodNodeForegroundUri
        {
            get
            {
                // Each getter builds a new Uri on every call; all the foregrounds share the 40x40
                // size of the stock rectangle they are drawn over.
                return ResourceHelpers.MakeResourceUri(typeof(ExternalCodeNamespaceSchema), @"DotNetInterface/Resources/DotNetMethodNodeForeground_40x40.xml");
            }
        }

        /// <summary>
        /// Gets the resource of the .NET static method's icon foreground.
        /// </summary>
        public static Uri DotNetStaticMethodNodeForegroundUri
        {
            // Static methods get their own foreground so they can be told apart from instance
            // method nodes on the diagram.
            get { return ResourceHelpers.MakeResourceUri(typeof(ExternalCodeNamespaceSchema), @"DotNetInterface/Resources/DotNetStaticMethodNodeForeground_40x40.xml"); }
        }

        /// <summary>
        /// Gets the resource of the .NET constructor's icon foreground.
        /// </summary>
        public static Uri DotNetConstructorNodeForegroundUri
        {
            // Constructors use a separate foreground again, matching the IsConstructor flag kept
            // in the signature cache.
            get { return ResourceHelpers.MakeResourceUri(typeof(ExternalCodeNamespaceSchema), @"DotNetInterface/Resources/DotNetConstructorNodeForeground_40x40.xml"); }
        }
    }
}
