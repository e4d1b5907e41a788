using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.HtmlControls.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Shared MEF part, so one factory instance serves every control creation request for the
    /// HtmlPanel.
    /// </summary>
    [ExportControlFactory("HtmlPanel", 0.2)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class HtmlPanelCommonControlFactory : PanelCommonControlFactoryBase
    {
        /// <summary>
        /// Test to see if this ValriTor is a type-def or contains a type-def.
        /// </summary>
        /// <param name="type">Type to test.</param>
        /// <returns>True if contains a typedef, false otherwise.</returns>
        public static bool TypeContainsUnsupportedTypedef(ValriTor type)
        {
            // Typedefs are rejected unless they are the error type, because error clusters get
            // their own layout in CreateClusterAsync.
            return IsOrContainsTypeWalker.IsOrContains(type, t => t.IsTypedef() && !t.IsError(),
                                     t => !t.IsTypedef() && (t.IsArray() || t.IsCluster()));
        }

        /// <inheritdoc />
        public override bool IsControlAllowedForType(ICreateControlContext context)
        {
            // Checked before the base rules, so a type holding a non-error typedef is refused
            // whatever the base would allow.
            if (TypeContainsUnsupportedTypedef(context.Type))
            {
                return false;
            }

            return base.IsControlAllowedForType(context);
        }

        /// <inheritdoc />
        protected override ArrayViewerModel CreateArray()
        {
            return HtmlArrayViewerModel.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        protected override ClusterModel CreateCluster()
        {
            return HtmlClusterModel.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        protected override void ConfigureArray(ICreateControlContext context, UIModel controlModel)
        {
            base.ConfigureArray(context, controlModel);

            if (controlModel is HtmlArrayViewerModel htmlArray)
            {
                // Set after the base call so these sizes win over anything it assigns. The array
                // is 132 wide with the index shown and 76 without, and 72 high either way.
                htmlArray.Width = htmlArray.IndexVisibility == Visibility.Visible ? 132 : 76;
                htmlArray.Height = 72;
            }
        }

        /// <inheritdoc />
        protected override bool IsArrayTypeAllowed(ValriTor type)
        {
            // Fixed-size arrays are refused, as are arrays whose element type is or holds an
            // array. Only the remaining types reach the base rules.
            if (type.IsFixedSizeArray())
            {
                return false;
            }

            if (type.GetElementType().IsOrContainsArray())
            {
                return false;
            }

            return base.IsArrayTypeAllowed(type);
        }

        /// <summary>
        /// Creates UI Models for clusters.
        /// </summary>
        /// <param name="context">Context containing data needed to create the UI Model.</param>
        /// <param name="controlCreator">Creates UIModels.</param>
        /// <param name="controlConfigurator">Configures UIModels.  Used for post-UIModel Setup.</param>
        protected override async Task<IEnumerable<UIModel>> CreateClusterAsync(ICreateControlContext context,
            ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            // Error types skip the generic cluster path and get a fixed status, code and source
            // layout. That result is produced synchronously.
            if (context.Type.IsError())
            {
                return CreateErrorCluster(context, controlCreator, controlConfigurator);
            }

            return await base.CreateClusterAsync(context, controlCreator, controlConfigurator);
        }

        /// <summary>
        /// Create an error cluster.
        /// </summary>
        /// <param name="context">Context with information about the variable being placed on the panel.</param>
        /// <param name="controlCreator">Instantiates the UIModel for the error cluster.</param>
        /// <param name="controlConfigurator">Pre-configures the error cluster.</param>
        /// <returns>List of UIModels to be added to the active container.</returns>
        private IEnumerable<UIModel> CreateErrorCluster(ICreateControlContext context, ControlCreator controlCreator,
            ControlConfigurator controlConfigurator)
        {
            // controlCreator must return a ClusterModel, otherwise this cast throws.
            ClusterModel clusterModel = (ClusterModel)controlCreator();
            controlConfigurator(context, clusterModel);
            // Kept before ClusterType is replaced below, so SetupDataTypeAndBindings receives the
            // type the configurator set up.
            ValriTor originalClusterType = clusterModel.ClusterType;

            // Modifying the properties of the ClusterModel - for applying the basic styling
            // for a generically-created cluster, before we start modifying it for an error cluster.
            clusterModel.BorderThickness = new SMThickness(1);
            // 176 by 176 leaves an 8 unit inner margin. The code numeric ends at 64+104=168
            // across, and the source string ends at 72+96=168 down.
            clusterModel.Height = 176;
            clusterModel.Width = 176;
            clusterModel.MinHeight = 24;
            clusterModel.MinWidth = 24;

            clusterModel.Directionality = context.Directionality;

            using (var scopedControlBuilder = context.ScopedControlBuilder.AddControlContainer(clusterModel))
            {
                // Create children of cluster, add to active scope.
                ValriTor clusterType = context.Type;
                var members = clusterType.GetMembers();
                // Members are read by position 0, 1 and 2, so any other count throws before a
                // child control is created.
                if (members.Count != 3)
                {
                    throw new ArgumentException("Cluster type does not contain expected number of members");
                }
                using (context.ScopedControlBuilder.AcquireWriteLock())
                {
                    // Binding is positional: the first member goes to the status LED, the second
                    // to the code numeric and the third to the source string.
                    CreateErrorStatusControl(
                        scopedControlBuilder,
                        clusterModel,
                        members.ElementAt(0).GetName(),
                        context.Directionality);
                    CreateErrorCodeControl(
                        scopedControlBuilder,
                        clusterModel,
                        members.ElementAt(1).GetName(),
                        context.Directionality);
                    CreateErrorSourceControl(
                        scopedControlBuilder,
                        clusterModel,
                        members.ElementAt(2).GetName(),
                        context.Directionality);
                }
            }

            // The real type is applied only after all three children exist and are bound. It takes
            // a separate write lock once the scoped builder is disposed.
            using (context.ScopedControlBuilder.AcquireWriteLock())
            {
                clusterModel.ClusterType = context.Type;
                clusterModel.SetupDataTypeAndBindings(originalClusterType);
            }

            return clusterModel.ToEnumerable<UIModel>();
        }

        /// <summary>
        /// Create the Boolean Control to represent the status member of the error cluster.
        /// </summary>
        /// <param name="controlBuilder">ControlBuilder to add created control.</param>
        /// <param name="clusterModel">Cluster to which control applies.</param>
        /// <param name="memberName">Name of member that should be bound.</param>
        /// <param name="directionality">Describes whether the container should be treated as LTR or RTL.</param>
        private void CreateErrorStatusControl(IScopedControlBuilder controlBuilder, ClusterModel clusterModel, string memberName, Directionality directionality)
        {
            HtmlBooleanLEDModel statusModel = HtmlBooleanLEDModel.Create(ElementCreateInfo.ForNew);

            // Modifying the properties of the Boolean LED - for applying the styling
            // for the status boolean of an error cluster.
            statusModel.Height = 24;
            statusModel.Width = 24;
            statusModel.MinHeight = 16;
            statusModel.MinWidth = 16;
            // Status sits at (8,24) and code at (64,24) on the same row. Source sits below both at
            // (8,72).
            statusModel.Top = 24;
            statusModel.Left = 8;
            // Only the true state is given a red background. The false state keeps the LED's own
            // default.
            statusModel.TrueBackground = new SMSolidColorBrush(SMColors.Red);
            statusModel.Directionality = directionality;
            statusModel.Shape = LEDShape.Round;
            statusModel.ContentVisibility = Visibility.Collapsed;
            controlBuilder.AddControl(statusModel);

            // Call the update label for this particular element.
            CreateAndAddLabelForClusterChild(controlBuilder, clusterModel, statusModel);

            // Assign new binding such that when member fires event, boolean will follow suit.
            SetClusterBinding(clusterModel, statusModel, memberName);
        }

        /// <summary>
        /// Create the Numeric Control to represent the code member of the error cluster.
        /// </summary>
        /// <param name="controlBuilder">ControlBuilder to add created control.</param>
        /// <param name="clusterModel">Cluster to which control applies.</param>
        /// <param name="memberName">Name of member that should be bound.</param>
        /// <param name="directionality">Describes whether the container should be treated as LTR or RTL.</param>
        private void CreateErrorCodeControl(IScopedControlBuilder controlBuilder, ClusterModel clusterModel, string memberName, Directionality directionality)
        {
            HtmlNumericTextBoxModel codeModel = HtmlNumericTextBoxModel.Create(ElementCreateInfo.ForNew);

            // Modifying the properties of the Numeric - for applying the styling
            // for the code value of an error cluster.
            codeModel.Height = 24;
            codeModel.Width = 104;
            codeModel.MinHeight = 16;
            codeModel.MinWidth = 36;
            codeModel.Top = 24;
            codeModel.Left = 64;
            codeModel.RadixVisibility = SMVisibility.Collapsed;
            codeModel.ValueFormatter = "LV:G10";
            codeModel.ValueType = PFTypes.Int32;
            codeModel.Directionality = directionality;
            controlBuilder.AddControl(codeModel);

            // Call the update label for this particular element.
            CreateAndAddLabelForClusterChild(controlBuilder, clusterModel, codeModel);

            // Assign new binding such that when member fires event, numeric will follow suit.
            SetClusterBinding(clusterModel, codeModel, memberName);
        }

        /// <summary>
        /// Create the String Control to represent the source member of the error cluster.
        /// </summary>
        /// <param name="controlBuilder">ControlBuilder to add created control.</param>
        /// <param name="clusterModel">Cluster to which control applies.</param>
        /// <param name="memberName">Name of member that should be bound.</param>
        /// <param name="directionality">Describes whether the container should be treated as LTR or RTL.</param>
        private void CreateErrorSourceControl(IScopedControlBuilder controlBuilder, ClusterModel clusterModel, string memberName, Directionality directionality)
        {
            HtmlStringControlModel sourceModel = HtmlStringControlModel.Create(ElementCreateInfo.ForNew);

            // Modifying the properties of the String - for applying the styling
            // for the source value of an error cluster.
            sourceModel.Height = 96;
            sourceModel.Width = 160;
            sourceModel.MinHeight = 20;
            sourceModel.MinWidth = 20;
            sourceModel.Top = 72;
            sourceModel.Left = 8;
            // Source text may span several lines: returns are accepted and words wrap inside the
            // 160 by 96 box.
            sourceModel.AcceptsReturn = true;
            sourceModel.Directionality = directionality;
            sourceModel.WordWrap = true;
            controlBuilder.AddControl(sourceModel);

            // Call the update label for this particular element.
            CreateAndAddLabelForClusterChild(controlBuilder, clusterModel, sourceModel);

            // Assign new binding such that when member fires event, string will follow suit.
            SetClusterBinding(clusterModel, sourceModel, memberName);
        }
    }
}
