using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Where controls dropped in a flexible layout container go.
    /// </summary>
    internal class FlexibleLayoutInsertionInfo
    {
        /// <summary>Gets or sets the index among the container's components at which the controls are inserted.</summary>
        public int InsertionIndex { get; set; }

        /// <summary>Gets or sets whether the control starts a new row of a row container.</summary>
        public bool ControlWillAppearInNextRow { get; set; }
    }

    /// <summary>
    /// Makes the flexible layout elements that host controls dropped on a flexible panel: a new group (row) on the
    /// panel, a new wrapped container (column) in a group, or new components in a container. It returns each control
    /// with the element that is to hold it.
    /// </summary>
    internal class FlexibleLayoutHierarchyCreator
    {
        /// <summary>
        /// Creates the layout elements in <paramref name="parentModel"/> at <paramref name="insertionIndex"/> for the
        /// models: a group on the flexible layout root, a container in a group, components in a container; null for
        /// any other parent.
        /// </summary>
        internal IDictionary<VisualModel, VisualModel> CreateAndConfigureNewLayoutContainers(LayoutControlModel parentModel, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            if (parentModel.IsLayoutSystemRoot(out ILayoutBehavior layoutRoot) && layoutRoot is FlexibleLayoutBehavior)
            {
                return CreateNewGroupHierarchy(parentModel, insertionIndex, modelsToAdd);
            }
            if (parentModel is FlexibleLayoutGroupModel group)
            {
                return CreateNewContainerHierarchy(group, insertionIndex, modelsToAdd);
            }
            if (parentModel is FlexibleLayoutContainerModel container)
            {
                return CreateNewComponentHierarchy(container, insertionIndex, modelsToAdd);
            }
            return null;
        }

        /// <summary>
        /// Creates a group spanning the parent's inner width, and in it the container for the models; the group is as
        /// high as that container with its margin.
        /// </summary>
        internal IDictionary<VisualModel, VisualModel> CreateNewGroupHierarchy(LayoutControlModel parent, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            var group = FlexibleLayoutGroupModel.Create(ElementCreateInfo.ForNew);
            parent.InsertChild(insertionIndex, group);
            group.Width = parent.Width - parent.GetHorizontalPadding();
            var created = CreateNewContainerHierarchy(group, 0, modelsToAdd);
            var newContainer = (VisualModel)created[modelsToAdd.First()].Owner;
            group.Height = newContainer.GetHeightIncludingMargin();
            return created;
        }

        /// <summary>
        /// Creates a wrapped container in the group for the models; the group's width is shared out anew among its
        /// columns, each existing one taking its share times its flex-grow factor.
        /// </summary>
        internal IDictionary<VisualModel, VisualModel> CreateNewContainerHierarchy(FlexibleLayoutGroupModel parentGroup, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            var wrapper = FlexibleLayoutWrapperModel.Create(ElementCreateInfo.ForNew);
            var newContainer = FlexibleLayoutContainerModel.Create(ElementCreateInfo.ForNew);
            newContainer.Height = CalculateNewContainerHeight(modelsToAdd);
            float newContainerWidth = CalculateNewContainerWidth(parentGroup);
            newContainer.Width = newContainerWidth;
            foreach (var existingWrapper in parentGroup.Components.Cast<FlexibleLayoutWrapperModel>())
            {
                var existingContainer = (FlexibleLayoutContainerModel)existingWrapper.Components.First();
                existingContainer.Width = newContainerWidth * (float)existingWrapper.FlexGrow;
            }
            parentGroup.InsertChild(insertionIndex, wrapper);
            wrapper.InsertChild(0, newContainer);
            return CreateNewComponentHierarchy(newContainer, 0, modelsToAdd);
        }

        /// <summary>
        /// Creates one component a model in the container at the index, in the models' order.
        /// </summary>
        internal IDictionary<VisualModel, VisualModel> CreateNewComponentHierarchy(FlexibleLayoutContainerModel parentContainer, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            var controlContainerPairs = new Dictionary<VisualModel, VisualModel>();
            var models = modelsToAdd.ToList();
            for (int i = models.Count - 1; i >= 0; i--)
            {
                var component = FlexibleLayoutComponentModel.Create(ElementCreateInfo.ForNew);
                parentContainer.InsertChild(insertionIndex, component);
                controlContainerPairs.Add(models[i], component);
            }
            return controlContainerPairs;
        }

        /// <summary>
        /// Gets the outer width of a container whose content is <paramref name="reservedWidth"/> wide: the content
        /// with the default padding, margin and border on both sides.
        /// </summary>
        internal float GetDefaultWidthForFlexibleLayoutContainer(float reservedWidth = 0f)
        {
            return reservedWidth
                + FlexibleLayoutContainerModel.DefaultPadding.Left + FlexibleLayoutContainerModel.DefaultPadding.Right
                + FlexibleLayoutContainerModel.DefaultMargin.Left + FlexibleLayoutContainerModel.DefaultMargin.Right
                + FlexibleLayoutContainerModel.DefaultBorderThickness.Left + FlexibleLayoutContainerModel.DefaultBorderThickness.Right;
        }

        private static float CalculateNewContainerHeight(IEnumerable<VisualModel> modelsToAdd)
        {
            float totalLabelHeight = 0f;
            float top = float.MaxValue;
            float bottom = 0f;
            foreach (VisualModel controlModel in modelsToAdd)
            {
                SMRect bounds = controlModel.Bounds;
                top = Math.Min(top, bounds.Top);
                bottom = Math.Max(bottom, bounds.Bottom);
                if (controlModel.ToPanelControl()?.Label is VisualModel label)
                {
                    totalLabelHeight += label.Height;
                }
            }
            return totalLabelHeight + (bottom - top)
                + FlexibleLayoutContainerModel.DefaultPadding.Top + FlexibleLayoutContainerModel.DefaultPadding.Bottom
                + FlexibleLayoutContainerModel.DefaultBorderThickness.Top + FlexibleLayoutContainerModel.DefaultBorderThickness.Bottom
                + FlexibleLayoutContainerModel.DefaultMargin.Top + FlexibleLayoutContainerModel.DefaultMargin.Bottom;
        }

        private float CalculateNewContainerWidth(FlexibleLayoutGroupModel parentGroup)
        {
            int totalColumns = parentGroup.Components.Count() + 1;
            return parentGroup.Width / totalColumns - GetDefaultWidthForFlexibleLayoutContainer();
        }
    }
}
