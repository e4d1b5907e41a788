using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The control factory of a panel's containers: an array control for an array type, with the control of its element
    /// type inside, and a cluster control for a cluster type, with a labelled control bound to each field. The panel's
    /// factory gives the array and cluster models it uses (<see cref="CreateArray"/>, <see cref="CreateCluster"/>); the
    /// element and field controls come from the panel's factories through the control builder.
    /// </summary>
    public abstract class PanelCommonControlFactoryBase : ControlFactory
    {
        private const string ArrayBaseName = "Array";
        private const string ClusterBaseName = "Cluster";

        /// <summary>
        /// Maps array types to array controls and cluster types to cluster controls.
        /// </summary>
        protected PanelCommonControlFactoryBase()
        {
            AddPredicateMapping(context => context.Type.IsArray(), ArrayBaseName, CreateArrayAsync, CreateArray, ConfigureArray);
            AddPredicateMapping(context => context.Type.IsCluster(), ClusterBaseName, CreateClusterAsync, CreateCluster, ConfigureCluster);
        }

        /// <inheritdoc />
        public override bool IsControlAllowedForType(ICreateControlContext context)
        {
            if (context.Type.IsArray() && !IsArrayTypeAllowed(context.Type))
            {
                return false;
            }

            return base.IsControlAllowedForType(context);
        }

        /// <summary>
        /// Creates a new array model.
        /// </summary>
        /// <returns>The array.</returns>
        protected abstract ArrayViewerModel CreateArray();

        /// <summary>
        /// Creates a new cluster model.
        /// </summary>
        /// <returns>The cluster.</returns>
        protected abstract ClusterModel CreateCluster();

        /// <summary>
        /// Tells whether the panel shows arrays of a type; all arrays by default.
        /// </summary>
        /// <param name="type">The array type.</param>
        /// <returns>True when an array control may be created for the type.</returns>
        protected virtual bool IsArrayTypeAllowed(ValriTor type)
        {
            return true;
        }

        /// <summary>
        /// Sets up a new array for the context: its direction and its data type.
        /// </summary>
        /// <param name="context">The creation context.</param>
        /// <param name="controlModel">The array.</param>
        protected virtual void ConfigureArray(ICreateControlContext context, UIModel controlModel)
        {
            var array = (ArrayViewerModel)controlModel;
            array.Directionality = context.Directionality;
            array.RepresentationType = context.Type;
        }

        /// <summary>
        /// Sets up a new cluster for the context: its direction.
        /// </summary>
        /// <param name="context">The creation context.</param>
        /// <param name="controlModel">The cluster.</param>
        protected virtual void ConfigureCluster(ICreateControlContext context, UIModel controlModel)
        {
            ((ClusterModel)controlModel).Directionality = context.Directionality;
        }

        /// <summary>
        /// Creates an array control and, inside it, the control of its element type.
        /// </summary>
        /// <param name="context">The creation context.</param>
        /// <param name="controlCreator">Creates the array.</param>
        /// <param name="controlConfigurator">Sets up the array.</param>
        /// <returns>The array.</returns>
        protected virtual async Task<IEnumerable<UIModel>> CreateArrayAsync(ICreateControlContext context,
            ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            var array = (ArrayViewerModel)controlCreator();
            using (var scopedControlBuilder = context.ScopedControlBuilder.AddControlContainer(array))
            {
                using (context.ScopedControlBuilder.AcquireWriteLock())
                {
                    controlConfigurator(context, array);
                }

                var elementContext = context.CreateChildContext(scopedControlBuilder, context.Type.GetElementType());
                await scopedControlBuilder.CreateControlAsync(elementContext);
            }

            return array.ToEnumerable<UIModel>();
        }

        /// <summary>
        /// Creates a cluster control and, inside it, a labelled control for each field of its type, bound to the field.
        /// </summary>
        /// <param name="context">The creation context.</param>
        /// <param name="controlCreator">Creates the cluster.</param>
        /// <param name="controlConfigurator">Sets up the cluster.</param>
        /// <returns>The cluster.</returns>
        protected virtual async Task<IEnumerable<UIModel>> CreateClusterAsync(ICreateControlContext context,
            ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            var clusterModel = (ClusterModel)controlCreator();
            ValriTor originalClusterType;
            using (var scopedControlBuilder = context.ScopedControlBuilder.AddControlContainer(clusterModel))
            {
                using (context.ScopedControlBuilder.AcquireWriteLock())
                {
                    controlConfigurator(context, clusterModel);
                    originalClusterType = clusterModel.ClusterType;
                }

                foreach (var field in context.Type.GetFields().ToList())
                {
                    var fieldName = field.GetName();
                    var fieldContext = context.CreateChildContext(scopedControlBuilder, field.GetDataType());
                    var fieldControl = (await scopedControlBuilder.CreateControlAsync(fieldContext)).FirstOrDefault();
                    if (fieldControl == null)
                    {
                        continue;
                    }

                    using (context.ScopedControlBuilder.AcquireWriteLock())
                    {
                        var label = CreateAndAddLabelForClusterChild(scopedControlBuilder, clusterModel, fieldControl);
                        if (label != null && !string.IsNullOrEmpty(fieldName))
                        {
                            label.Text = fieldName;
                        }

                        SetClusterBinding(clusterModel, fieldControl, fieldName);
                    }
                }
            }

            using (context.ScopedControlBuilder.AcquireWriteLock())
            {
                clusterModel.ClusterType = context.Type;
                clusterModel.SetupDataTypeAndBindings(originalClusterType);
            }

            return clusterModel.ToEnumerable<UIModel>();
        }

        /// <summary>
        /// Gives a control of a cluster its label (from the label factory of the panel the cluster is on) and adds the
        /// label to the cluster beside it.
        /// </summary>
        /// <param name="controlBuilder">The builder of the cluster's controls.</param>
        /// <param name="clusterModel">The cluster.</param>
        /// <param name="controlModel">The control.</param>
        /// <returns>The label; null for a control that takes none (see <see cref="PanelLabel.GetShouldGetLabel"/>).</returns>
        protected LabelModel CreateAndAddLabelForClusterChild(IScopedControlBuilder controlBuilder, ClusterModel clusterModel, UIModel controlModel)
        {
            if (controlModel.ToPanelControl() == null || !PanelLabel.GetShouldGetLabel(controlModel))
            {
                return null;
            }

            var labelFactory = clusterModel.GetFirstSelfAndAncestorOfType<IProvideLabelFactory>()?.LabelModelFactory ?? new LabelModelFactory();
            var label = labelFactory.CreateLabel(controlModel);
            if (label.Owner == null)
            {
                controlBuilder.AddControl(label);
            }

            return label;
        }

        /// <summary>
        /// Binds a control of a cluster (its default bindable property) to a field of the cluster.
        /// </summary>
        /// <param name="clusterModel">The cluster.</param>
        /// <param name="controlModel">The control.</param>
        /// <param name="fieldName">The field's name.</param>
        protected void SetClusterBinding(ClusterModel clusterModel, UIModel controlModel, string fieldName)
        {
            var bindable = controlModel.ToBindable();
            clusterModel.BindingManager.SetBinding(bindable, bindable.DefaultBindableProperty, fieldName);
        }
    }
}
