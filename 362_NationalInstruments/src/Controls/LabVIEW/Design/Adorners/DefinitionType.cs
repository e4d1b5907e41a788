/*
 * Declares a two-member enumeration that chooses between row definitions and column definitions,
 * so code can select which set of definitions it works on.
 */
using NationalInstruments.Composition.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Composition.FlowSupport;
using NationalInstruments.Controls.Primitives.Path;
using NationalInstruments.Controls.LabVIEW.Design.Adorners;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.UI.CanvasSupport;
using NationalInstruments.Utilities;
using NationalInstruments.Common;
using System.Windows.Controls.DockClasses;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.SourceModel.Modeling;
using NationalInstruments.LabVIEW.SourceModel;


namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so RowDefinitions is 0 and
    /// ColumnDefinitions is 1. Reordering them changes any integer that was cast or stored from
    /// them.
    /// </summary>
    public enum DefinitionType
    {
        /// <summary>
        /// RowDefinitions
        /// </summary>
        RowDefinitions,

        /// <summary>
        /// ColumnDefinitions
        /// </summary>
        ColumnDefinitions
    }
}
