using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Simple class that provided utility to fix dependencies in existing controls that are being converted to global variables.
    /// </summary>
    public class DataItemBoundControlsTypeDefinitionDependencyFixer
    {
        private readonly DataItem _dataItem;
        private readonly bool _transactionNeeded;

        /// <summary>
        /// Constructs an instance of <see cref="DataItemBoundControlsTypeDefinitionDependencyFixer"/>
        /// </summary>
        /// <param name="dataItem">The DataItem being converted to a global variable.</param>
        /// <param name="transactionNeeded">Should we attempt to use a transaction to make this change. This is typically not needed while constructing an ILogicalVariable, but is needed any other time</param>
        public DataItemBoundControlsTypeDefinitionDependencyFixer(DataItem dataItem, bool transactionNeeded)
        {
            _dataItem = dataItem;
            _transactionNeeded = transactionNeeded;
        }

        /// <summary>
        /// Called when a control definition dependency is fixed.
        /// </summary>
        public event EventHandler<ControlFixedEventArgs> ControlFixed;

        /// <summary>
        /// Will apply a fix to a control if needed.
        /// </summary>
        /// <returns>If a fix was attempted or not.</returns>
        public bool ApplyFixIfNecessary()
        {
            var attemptedFix = false;

            // We can currently only fix controls in "control" panels
            ControlPanelModel panel = (_dataItem.Definition as IPanelDefinition)?.Panel;
            // Only control panels that support control definitions, and only data items that have
            // a type definition dependency, can be fixed.
            if (panel == null || !panel.SupportsControlDefinitions || !((Element)_dataItem).HasTypeDefinitionDependency())
            {
                return attemptedFix;
            }

            // Controls are fixed only for typedefs that the data item actually targets.
            var validTypeDefinitionNames = _dataItem.GetTypeDefinitionTargets().Select(d => d.Target).ToList();

            // The bound controls are copied to a list first because fixing a control changes its
            // dependencies while they are being iterated.
            foreach (var control in DataItemHelpers.GetBindings(_dataItem).Select(b => b.Bindable.Control)
                                                   .Where(c => c != null).ToList())
            {
                foreach (var brokenControl in GetBrokenControlTypePairs(control, _dataItem.DataType))
                {
                    if (!validTypeDefinitionNames.Contains(brokenControl.Value))
                    {
                        continue;
                    }

                    FixBrokenControl(brokenControl.Key, brokenControl.Value);
                    attemptedFix = true;
                }
            }

            return attemptedFix;
        }

        /// <summary>
        /// Walks the control and its type together, yielding each control whose gtype typedef
        /// dependency is missing or mismatched.
        /// </summary>
        private static IEnumerable<KeyValuePair<UIModel, QualifiedName>> GetBrokenControlTypePairs(UIModel control, ValriTor controlType)
        {
            if (controlType.IsTypedef())
            {
                // Only ".gtype" typedefs, compared case-insensitively, are handled; other typedefs
                // fall through to the cluster and array descent.
                if (controlType.GetTypeDefinitionQualifiedName().Last.EndsWith(".gtype", true, CultureInfo.InvariantCulture))
                {
                    IAdaptToType adaptToType = control as IAdaptToType;

                    // A control that already has a definition dependency and a matching
                    // representation, or no adaptable type at all, needs no fix.
                    if (control.HasControlDefinitionDependency() && (adaptToType == null || adaptToType.RepresentationType.Equals(controlType)))
                    {
                        yield break;
                    }

                    yield return new KeyValuePair<UIModel, QualifiedName>(control, controlType.GetTypeDefinitionQualifiedName());
                    yield break;
                }
            }

            if (controlType.IsCluster() && control is ClusterModel)
            {
                var cluster = (ClusterModel)control;
                // Cluster children are paired with members in data order; Zip stops at the shorter
                // list.
                foreach (var typePair in EnumerableHelper.Zip(cluster.ChildrenInDataOrder, controlType.GetMembers()).ToList())
                {
                    foreach (var brokenControlType in GetBrokenControlTypePairs(((UIModel)typePair.Key), typePair.Value.GetDataType()))
                    {
                        yield return brokenControlType;
                    }
                }
            }
            else if (controlType.IsArray() && control is ArrayViewerModel)
            {
                var arrayViewer = (ArrayViewerModel)control;

                // Array viewers are fixed by descending into their single element control.
                foreach (var brokenControlType in GetBrokenControlTypePairs(arrayViewer.ArrayElement, controlType.GetElementTypeUsingEphemeral()))
                {
                    yield return brokenControlType;
                }
            }
        }

        private void FixBrokenControl(UIModel control, QualifiedName typedef)
        {
            var dependencies = new HashSet<QualifiedName>();
            // Points the control at the typedef's ControlDefinition, for example Foo.gtype becomes
            // Foo.gtype/ControlDefinition.
            dependencies.Add(typedef.Add("ControlDefinition"));
            // Names are captured before the change so the event reports them as they were before
            // the fix.
            var controlDefinitionName = control.Definition.Name;
            var controlName = control.ToPanelControl().Name;

            // With no transaction the using block receives null and disposes nothing.
            using (IActiveTransaction transaction = (_transactionNeeded ? control.TransactionManager.BeginTransaction("Fix broken typedef control", TransactionPurpose.UserEdit) : null))
            {
                control.SetTypeDefinitionDependencies(dependencies);
                // The checksum is cleared so the control is rechecked against the new definition.
                control.SetControlDefinitionChecksum(string.Empty);

                transaction?.Commit();
            }

            // We defer this event until it is actually "done" so that any nested event handlers don't need to worry about double handling.
            ControlFixed?.Invoke(this, new ControlFixedEventArgs(controlName, controlDefinitionName));
        }
    }

    /// <summary>
    /// Args to be used with the ControlFixed event from the <see cref="DataItemBoundControlsTypeDefinitionDependencyFixer"/> class.
    /// </summary>
    public class ControlFixedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="controlName">The control's name.</param>
        /// <param name="definitionName">The control's definition name.</param>
        public ControlFixedEventArgs(string controlName, QualifiedName definitionName)
        {
            ControlName = controlName;
            DefinitionName = definitionName;
        }

        /// <summary>
        /// The control's name.
        /// </summary>
        public string ControlName { get; }

        /// <summary>
        /// The control's definition name.
        /// </summary>
        public QualifiedName DefinitionName { get; }
    }
}
