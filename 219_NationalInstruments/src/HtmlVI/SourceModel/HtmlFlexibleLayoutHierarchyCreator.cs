using NationalInstruments.Core;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Stores values required for a flexible layout insertion operation.
    /// </summary>
    internal class HtmlFlexibleLayoutInsertionInfo
    {
        /// <summary>
        /// Where the new control should be inserted with respect to other controls
        /// </summary>
        public int InsertionIndex { get; set; }

        /// <summary>
        /// Indicates whether the new control should start a new row in the layout
        /// </summary>
        public bool ControlWillAppearInNextRow { get; set; }
    }

    /// <summary>
    /// Creates new flexible layout containers for insertions and provides it as a dictionary of [LayoutContainerModel, ModelWithinLayoutContainer]
    /// </summary>
    internal class HtmlFlexibleLayoutHierarchyCreator
    {
        /// <summary>
        /// Creates the new containers for layout insertion and returns as a dictionary of [LayoutContainerModel, ModelWithinLayoutContainer].
        /// </summary>
        /// <param name="parentModel">The model in which a new container should be created.</param>
        /// <param name="insertionIndex">The position in the <paramref name="parentModel"/> to create the new container.</param>
        /// <param name="modelsToAdd">The models to be created in the new layout containers.</param>
        /// <returns>A dictionary of layout container to layout content.</returns>
        internal IDictionary<VisualModel, VisualModel> CreateAndConfigureNewLayoutContainers(LayoutControlModel parentModel, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            var existingGroup = parentModel as HtmlFlexibleLayoutGroupModel;
            var existingContainer = parentModel as HtmlFlexibleLayoutContainerModel;

            ILayoutBehavior layoutRoot;
            // The layout root is checked first: a root gets a new row, a group gets a new column
            // and a container gets new components. Any other parent yields null, which callers
            // must handle.
            if (parentModel.IsLayoutSystemRoot(out layoutRoot) && layoutRoot is FlexibleLayoutBehavior)
            {
                return CreateNewGroupHierarchy(parentModel, insertionIndex, modelsToAdd);
            }

            if (null != existingGroup)
            {
                return CreateNewContainerHierarchy(existingGroup, insertionIndex, modelsToAdd);
            }

            if (null != existingContainer)
            {
                return CreateNewComponentHierarchy(existingContainer, insertionIndex, modelsToAdd);
            }

            return null;
        }

        /// <summary>
        /// Creates a new group (i.e. new row) to host the new container for layout insertion and its content.
        /// </summary>
        /// <param name="parent">The model in which the new group should be inserted.</param>
        /// <param name="insertionIndex">The position in the <paramref name="parent"/> to create the new group.</param>
        /// <param name="modelsToAdd">The models that will be added to the new group.</param>
        /// <returns>A dictionary of layout container to layout content.</returns>
        internal IDictionary<VisualModel, VisualModel> CreateNewGroupHierarchy(LayoutControlModel parent, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            HtmlFlexibleLayoutGroupModel group = HtmlFlexibleLayoutGroupModel.Create(ElementCreateInfo.ForNew);
            parent.InsertChild(insertionIndex, group);
            // The row spans the parent's inner width, e.g. a parent 800 wide with 20 of horizontal
            // padding gives 780.
            group.Width = parent.Width - PanelCommon.SourceModel.VisualModelExtensions.GetHorizontalPadding(parent);

            var createdContainers = CreateNewContainerHierarchy(group, 0, modelsToAdd);

            // Row height follows the new column, which owns the first model's component. An empty
            // modelsToAdd throws here on First.
            VisualModel newControlParent = (VisualModel)createdContainers[modelsToAdd.First()].Owner;
            group.Height = PanelCommon.SourceModel.VisualModelExtensions.GetHeightIncludingMargin(newControlParent);

            return createdContainers;
        }

        /// <summary>
        /// Creates the container model (i.e. column) to host the new model for layout insertion
        /// </summary>
        /// <param name="parentGroup">Group in which the new container will be inserted.</param>
        /// <param name="insertionIndex">The position in the <paramref name="parentGroup"/> to create the new container.</param>
        /// <param name="modelsToAdd">Models that will be added to the container model after it is created.</param>
        internal IDictionary<VisualModel, VisualModel> CreateNewContainerHierarchy(HtmlFlexibleLayoutGroupModel parentGroup, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            HtmlFlexibleLayoutWrapperModel wrapper = HtmlFlexibleLayoutWrapperModel.Create(ElementCreateInfo.ForNew);
            HtmlFlexibleLayoutContainerModel newContainer = HtmlFlexibleLayoutContainerModel.Create(ElementCreateInfo.ForNew);
            newContainer.Height = CalculateNewContainerHeight(newContainer, modelsToAdd);
            // Computed before the wrapper is inserted; CalculateNewContainerWidth adds one to the
            // column count to account for it.
            float newContainerWidth = CalculateNewContainerWidth(parentGroup);
            newContainer.Width = newContainerWidth;

            // Every existing group child must be a wrapper whose first child is a container, or
            // the casts throw. Each existing column is resized to the new per-column width times
            // its FlexGrow.
            foreach (var existingWrapper in parentGroup.Components.Cast<HtmlFlexibleLayoutWrapperModel>())
            {
                var existingContainer = (HtmlFlexibleLayoutContainerModel)existingWrapper.Components.First();
                existingContainer.Width = (float)(newContainerWidth * existingWrapper.FlexGrow);
            }

            parentGroup.InsertChild(insertionIndex, wrapper);
            wrapper.InsertChild(0, newContainer);

            return CreateNewComponentHierarchy(newContainer, 0, modelsToAdd);
        }
        /// <summary>
        /// Create new components (i.e. flex items) to host the models passed in.
        /// </summary>
        /// <param name="parentContainer">Container model in which the new components should be inserted.</param>
        /// <param name="insertionIndex">The position within the <paramref name="parentContainer"/> to create the new containers.</param>
        /// <param name="modelsToAdd">List of models to add to the new component.</param>
        /// <returns>Dictionary with key - models to add, value - the container which should host the model. The key and value should be 1-1. </returns>
        internal IDictionary<VisualModel, VisualModel> CreateNewComponentHierarchy(HtmlFlexibleLayoutContainerModel parentContainer, int insertionIndex, IEnumerable<VisualModel> modelsToAdd)
        {
            var controlContainerPairs = new Dictionary<VisualModel, VisualModel>();
            // Going through the controls in reverse since we iteratively insert component at the
            // same index rather than increment the index
            for (int i = modelsToAdd.Count() - 1; i >= 0; i--)
            {
                HtmlFlexibleLayoutComponentModel component = HtmlFlexibleLayoutComponentModel.Create(ElementCreateInfo.ForNew);
                parentContainer.InsertChild(insertionIndex, component);

                // Each model maps to its own component, and a model listed twice throws on Add.
                // Inserting in reverse at one index leaves the components in model order.
                controlContainerPairs.Add(modelsToAdd.ElementAt(i), component);
            }

            return controlContainerPairs;
        }
        /// <summary>
        /// Gets the width of the flex container that should be applied based on reserving a certain amount horizontal space.
        /// </summary>
        /// <param name="reservedWidth">The remaining space withing the container to use for its content.</param>
        /// <returns>The width of the container.</returns>
        internal float GetDefaultWidthForFlexibleLayoutContainer(float reservedWidth)
        {
            // Outer width is the content width plus padding, margin and border on both sides.
            // Called with 0, it gives the frame width alone.
            return reservedWidth 
                + HtmlFlexibleLayoutContainerModel.DefaultPadding.Left
                + HtmlFlexibleLayoutContainerModel.DefaultPadding.Right
                + HtmlFlexibleLayoutContainerModel.DefaultMargin.Left
                + HtmlFlexibleLayoutContainerModel.DefaultMargin.Right
                + HtmlFlexibleLayoutContainerModel.DefaultBorderThickness.Left
                + HtmlFlexibleLayoutContainerModel.DefaultBorderThickness.Right;
        }
        /// <summary>
        /// Computes the height of the container based on the size of the controls it hosts as well as its default values.
        /// </summary>
        /// <param name="container">The container that will host the <paramref name="modelsToAdd"/></param>
        /// <param name="modelsToAdd">The models that will be hosted in the <paramref name="container"/>.</param>
        /// <returns>The height of the container with the appropriate space to host the models passed in.</returns>
        private float CalculateNewContainerHeight(HtmlFlexibleLayoutContainerModel container, IEnumerable<VisualModel> modelsToAdd)
        {
            float totalLabelHeight = 0f;
            // Starting values let the first model set both edges. Models with tops 10 and 40 and
            // bottoms 34 and 90 span 80, and all label heights are added to that.
            float top = float.MaxValue;
            float bottom = 0f;

            foreach (VisualModel controlModel in modelsToAdd)
            {
                SMRect bounds = controlModel.Bounds;
                top = Math.Min(top, bounds.Top);
                bottom = Math.Max(bottom, bounds.Bottom);

                var panelControl = controlModel.ToPanelControl();
                if (panelControl?.Label is HtmlLabelModel label)
                {
                    totalLabelHeight += label.Height;
                }
            }
            float maxAlignmentGroupHeight = (bottom - top);
            // Adds the container's vertical padding, border and margin to the content height.
            totalLabelHeight += GetDefaultHeightForFlexibleLayoutContainer(maxAlignmentGroupHeight);

            return totalLabelHeight;
        }

        private float CalculateNewContainerWidth(HtmlFlexibleLayoutGroupModel parentGroup)
        {
            // The +1 counts the column about to be inserted. A 780 wide row with 2 columns gives
            // 260 each, minus the container's horizontal frame.
            int totalColumns = parentGroup.Components.Count() + 1;
            float currentWidth = parentGroup.Width / totalColumns;
            float currentReservedWidth = GetDefaultWidthForFlexibleLayoutContainer(0.0f);

            return currentWidth - currentReservedWidth;
        }

        private float GetDefaultHeightForFlexibleLayoutContainer(float reservedHeight)
        {
            return reservedHeight
                + HtmlFlexibleLayoutContainerModel.DefaultPadding.Top
                + HtmlFlexibleLayoutContainerModel.DefaultPadding.Bottom
                + HtmlFlexibleLayoutContainerModel.DefaultBorderThickness.Top
                + HtmlFlexibleLayoutContainerModel.DefaultBorderThickness.Bottom
                + HtmlFlexibleLayoutContainerModel.DefaultMargin.Top
                + HtmlFlexibleLayoutContainerModel.DefaultMargin.Bottom;
        }
    }
}
