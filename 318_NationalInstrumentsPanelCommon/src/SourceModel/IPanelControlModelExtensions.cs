using System.Linq;
using System;
using System.Globalization;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PanelCommon.SourceModel
{
  /// <summary>
  /// Extension methods to get <see cref="IPanelControlModel"/> and <see cref="IPanelBindable"/> for a model.
  /// </summary>
  [StableApi(ToBeReplacedBy = "2018 SP1", Condition = "When the source model API has more mature support for legacy store backwards compatibility and a better versioning strategy, this code should be re-implemented to properly support both old and new core models.")]
  public static class IPanelControlModelExtensions
  {
    /// <summary>
    /// Returns an instance of <see cref="IPanelBindable"/> for this model.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <returns>An instance of <see cref="IPanelBindable"/> for this model.</returns>
    [StableApi(ToBeReplacedBy = "2018 SP1", Condition = "When the source model API has more mature support for legacy store backwards compatibility and a better versioning strategy, this code should be re-implemented to properly support both old and new core models.")]
    public static IPanelBindable ToBindable(this UIModel model)
    {
      // A null model yields null instead of throwing, so callers must null-check the result.
      if (model == null)
      {
        return null;
      }

      // A registered binding-info service takes precedence; a plain PanelBindable wrapper is built
      // only when no service is found.
      IPropertyBindingInfoService propertyBindingInfoService = PanelBindable.SafeQueryPropertyBindingInfoService(model);
      if (propertyBindingInfoService != null)
      {
        return propertyBindingInfoService.ToBindable(model);
      }

      return new PanelBindable(model);
    }

    /// <summary>
    /// Returns an instance of <see cref="IPanelControlModel"/> for this model.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <returns>An instance of <see cref="IPanelControlModel"/> for this model.</returns>
    public static IPanelControlModel ToPanelControl(this UIModel model)
    {
      // Only visual models get a panel-control view; every other model yields null, so callers
      // that dereference the result need a visual model.
      if (!(model is VisualModel))
      {
        return null;
      }

      // A new wrapper is built on each call, so two calls give two distinct objects over the same
      // model.
      return new PanelControlModelImplementation(model);
    }

    /// <summary>
    /// Get name context for the model.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <returns>The name context for this model.</returns>
    public static IUIModelContext NameContext(this UIModel model)
    {
      return model.GetFirstAncestorOfType<IUIModelContext>();
    }

    /// <summary>
    /// Transfers the properties of a control to a new control of the same type. Use this method to maintain a consistent user experience when
    /// replacing one control with another of the same type.
    /// </summary>
    /// <param name="replaced">The control to be replaced.</param>
    /// <param name="replacement">The new control.</param>
    /// <param name="options">UI model replacement options.</param>
    public static void TransferPropertiesForReplace(this UIModel replaced, UIModel replacement, IUIModelReplacementOptions options)
    {
      // The tag is added to the active composite transaction before any early return, so even a
      // non-visual replacement is marked as a control replacement.
      replacement.TransactionManager.ActiveCompositeTransaction.AddTag(new ControlReplacementTag());
      VisualModel replacementAsVisual = replacement as VisualModel;
      if (replacementAsVisual == null)
      {
        return;
      }

      // The name, label link and default property are read before any transfer step, because later
      // steps can change the replaced control's bindings and name.
      bool labelLinked = (replaced as VisualModel)?.LabelLinked == true;
      var name = replaced.ToPanelControl().Name;
      var localName = replaced.ToBindable().Name;
      var defaultReplacedProperty = replaced.ToBindable().DefaultBindableProperty;
      var defaultReplacementProperty = replacementAsVisual.ToBindable().DefaultBindableProperty;
      // When exactly one of the two controls has a default bindable property, the replaced
      // control's bindings are removed and no other property is carried over.
      if (defaultReplacedProperty != null && defaultReplacementProperty == null ||
          defaultReplacedProperty == null && defaultReplacementProperty != null)
      {
        IPanelBindable bindable = replaced.ToBindable();
        bindable?.RemoveBindings();
        return;
      }

      // The data type is copied only when neither control depends on a type definition.
      if (!TypeDefinitionSupport.HasTypeDefinitionDependency(replaced) && !TypeDefinitionSupport.HasTypeDefinitionDependency(replacement))
      {
        // If replaced's data type can be copied into replacement, do that first so that properties that
        // reference the data type can be properly copied.
        PreserveDataTypeIfPossible(replaced, replacement, defaultReplacementProperty);
      }

      PreserveDirection(replaced, replacement);
      // Direction is set before the models are replaced, and the name afterwards, so a view
      // binding cannot overwrite the preserved name.
      ReplaceControlModels(replaced, replacement);

      // Preserve name after other properties are set in case a control's view binding overwrites the name.
      PreserveName(replaced, replacement, name, localName, labelLinked, options);
      // Tab order is carried over last, and only when both controls have a default bindable
      // property.
      PreserveTabInfo(replaced, replacement);
    }

    /// <summary>
    ///  Checks if model is valid for tab order purposes.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <returns><c>true</c> if model is valid for tab order purposes; otherwise <c>false</c>.</returns>
    public static bool IsValidForTabOrder(this UIModel model)
    {
      if (model == null)
      {
        return false;
      }

      var bindable = model.ToBindable();
      // A model counts for tab order only if it exposes a default bindable property.
      return bindable != null && bindable.DefaultBindableProperty != null;
    }

    /// <summary>
    ///  Checks if model supports providing visual model reference(s).
    /// </summary>
    /// <param name="model">The model.</param>
    /// <returns><c>true</c> if model supports providing visual model reference; otherwise <c>false</c>.</returns>
    public static bool IsControlReferenceSupported(this UIModel model)
    {
      if (!IsControlReferenceForChildSupported(model))
      {
        return false;
      }

      // A model that does not implement the provider interface is supported by default, once its
      // owner allows it.
      var provideVisualModelReference = model as IProvideVisualModelReference;
      return provideVisualModelReference == null || provideVisualModelReference.CanProvideVisualModelReference;
    }

    /// <summary>
    ///  Checks if model supports providing visual model reference(s) for its descendants.
    /// </summary>
    /// <param name="model">The source model UIModel.</param>
    /// <returns><c>true</c> if model supports providing visual model reference for its descendants; otherwise <c>false</c>.</returns>
    public static bool IsControlReferenceForChildSupported(this UIModel model)
    {
      var allowDescendantsProvideVisualModelReference = model.Owner as IAllowDescendantsProvideVisualModelReference;
      // An owner without the descendant interface, or with no owner, allows references.
      return allowDescendantsProvideVisualModelReference?.CanDescendantsProvideVisualModelReference ?? true;
    }

    private static void PreserveDataTypeIfPossible(UIModel replaced, UIModel replacement, PropertySymbol defaultBindableProperty)
    {
      var replacedAdaptToType = replaced as IAdaptToType;
      var replacementAdaptToType = replacement as IAdaptToType;
      if (replacementAdaptToType != null && replacedAdaptToType != null)
      {
        // The replacement adapts to the replaced control's representation type against its own
        // default property; the result of the attempt is ignored.
        replacementAdaptToType.TryAdaptToType(replacedAdaptToType.RepresentationType, defaultBindableProperty);
      }
    }

    private static void PreserveDirection(UIModel original, UIModel replacement)
    {
      var directionalReplacement = replacement as IDirectionalControl;
      if (directionalReplacement != null)
      {
        var directionalOriginal = original as IDirectionalControl;

        // In the case that an indicator is being replaced by an indicator, or a control is being replaced by a control, direction will not be preserved.
        var originalDirection = directionalOriginal != null && directionalOriginal.Directionality != Directionality.Unknown ?
          directionalOriginal.Directionality : original.ToBindable().Directionality;
        // Unknown is never copied, so the replacement keeps its own direction when the original
        // has none.
        if (directionalReplacement.Directionality != originalDirection &&
            originalDirection != Directionality.Unknown)
        {
          directionalReplacement.Directionality = originalDirection;
        }
      }
    }

    private static void PreserveName(UIModel replaced, UIModel replacement, string originalControlName, string originalDataItemName, bool labelLinked, IUIModelReplacementOptions options)
    {
      var replacedPanelControl = replaced.ToPanelControl();
      var replacementPanelControl = replacement.ToPanelControl();
      var replacementAsVisual = replacement as VisualModel;
      if (replacementAsVisual != null)
      {
        // The label link is copied first, because the Name setter checks it to decide whether an
        // empty name is allowed.
        replacementAsVisual.LabelLinked = labelLinked;
      }

      // If no value was ever set on the name, it's implicitly the default name which should automatically change
      var localName = originalDataItemName;
      // A blank local name skips all renaming, so the replacement keeps its default name.
      if (!string.IsNullOrWhiteSpace(localName))
      {
        // Only attempt to preserve name information under the following conditions:
        // 1) The default names of models are both non-null. If one default base name is null and one is non-null, we want to force the use of the default name of the control to prevent
        //    problems. For example, the indicator digital control and the indicator digital thermometer are the only models that do not share default names.
        // 2) We only want to preserve names if the model name that is currently applied to the control is "the default name" on the control. This is not a trivial determination because there
        //    are compound-input controls like ScaleDoublePanelControl, whose "default name" is "BaseName + type definition name".
        // Under these conditions, we need to do a check to see if we need to transfer over the name to preserve
        if (!(options?.AlwaysPreserveName ?? false) &&
           replacedPanelControl.BaseName != replacementPanelControl.BaseName &&
           !string.IsNullOrEmpty(replacementPanelControl.BaseName) &&
           System.Text.RegularExpressions.Regex.Match(localName, string.Format(
             CultureInfo.InvariantCulture,
             "^{0}(?:_?[1-9]\\d*)?$",
             replacedPanelControl.BaseName))
           .Success)
        {
          // A default-looking name becomes a unique name built from the replacement's base name
          // within the enclosing name context.
          localName = replacement.NameContext().CreateUniqueName(replacementPanelControl.BaseName, replacement);
          replacement.ToBindable()?.TrySetDefaultName(localName);
        }

        // A label-linked control takes the local name; otherwise the original control name is
        // restored.
        replacement.ToPanelControl().Name = labelLinked ? localName : originalControlName;
      }
    }

    /// <summary>
    /// Transfers tab order to replaced model.
    /// </summary>
    private static void PreserveTabInfo(UIModel replaced, UIModel replacement)
    {
      if (replaced.IsValidForTabOrder() && replacement.IsValidForTabOrder())
      {
        // These casts hold because a valid tab order implies a bindable property; a non-visual
        // model that has one would throw here.
        var replacedVisual = (VisualModel)replaced;
        var replacementVisual = (VisualModel)replacement;
        replacementVisual.TabIndex = replacedVisual.TabIndex;
        replacementVisual.IsTabStop = replacedVisual.IsTabStop;
      }
    }

    /// <summary>
    /// General cleanup after replacing a control's model. By default, the IUIModelReplacementService
    /// is provided the visual component of the indicator, but some controls require action to be taken
    /// on the cluster.
    /// </summary>
    /// <param name="replaced">The model being replaced.</param>
    /// <param name="replacement">The new model overwriting the existing.</param>
    public static void OnComponentsTransferredForReplace(this UIModel replaced, UIModel replacement)
    {
    }

    private static void ReplaceControlModels(UIModel replaced, UIModel replacement)
    {
      bool shouldReplace = true;
      // The service is looked up on the owning cluster when there is one, else on the replaced
      // model; only the first service found is used.
      IParticipateInControlReplacement uiService = ((replacement.Owner as ClusterModel) ?? replaced).QueryService<IParticipateInControlReplacement>().FirstOrDefault();
      if (uiService != null)
      {
        shouldReplace = uiService.ShouldReplace(replacement);
      }

      // With no service the models are always replaced; a service can veto this through
      // ShouldReplace.
      if (shouldReplace)
      {
        replaced.ToBindable()?.Replace(replacement);
        uiService?.Replace(replaced, replacement);
      }
    }

    private sealed class PanelControlModelImplementation : IPanelControlModel
    {
      public PanelControlModelImplementation(UIModel model)
      {
        this.Model = model;
      }

      public IPanelLabel Label
      {
        get
        {
          var labelExpression = Model.GetPropertyExpression(VisualModel.LabelSymbol) as ModelExpression;
          if (labelExpression == null)
          {
            return null;
          }

          return labelExpression.Model as LabelModel;
        }
        set
        {
          if (value != null)
          {
            Model.SetPropertyExpression(VisualModel.LabelSymbol, new ModelExpression(value as UIModel));
            // A pending transient name moves onto the new label and is then cleared, so the label
            // text matches the name given before the label existed.
            if (Model.IsSet(UIModel.TransientNameSymbol))
            {
              // This block of code is required to handle the .Net case where:
              // -creating a control via V.Net code (requiring the transient name to exist and be set), with a specific name (window text)
              // -then setting that control to a label
              // -Knowing that control.label.Text = control.Name should always be true (or in the legacy case we test, at least enabled on LV launch).
              // 
              // Because we're lazy data binding the label model, its text value will be set when the file in the LOB is actually opened in LV.
              // This generates a bunch of set, and clear transients which ultimately results in the wrong value being loaded into the label.
              var transientName = (ValueExpression)Model.GetPropertyExpression(UIModel.TransientNameSymbol);
              Label.Text = (string)transientName.CurrentValue;
              Model.ClearProperty(UIModel.TransientNameSymbol);
            }
          }
          else
          {
            Model.ClearProperty(VisualModel.LabelSymbol);
          }
        }
      }

      public string Name
      {
        get
        {
          if (Label != null)
          {
            return Label.Text;
          }

          // With no label, the transient name wins over the base name; both may be null.
          return Model.ImmediateValueOrDefault<string>(UIModel.TransientNameSymbol) ??
                 Model.ImmediateValueOrDefault<string>(UIModel.BaseNameSymbol);
        }
        set
        {
          string deref = value;
          // Blank names are rejected unless the model is a visual model whose label is explicitly
          // unlinked; non-visual models are always checked.
          if ((Model as VisualModel)?.LabelLinked != false && string.IsNullOrWhiteSpace(deref))
          {
            // Null-valued controls would not be well received in label windows.
            throw new InvalidOperationException("Control names cannot be null or empty.");
          }

          if (Label != null)
          {
            Label.Text = value;
          }
          else
          {
            Model.SetOrReplaceImmediateValue(UIModel.TransientNameSymbol, value);
          }
        }
      }

      public Direction ParameterDirection
      {
        get
        {
          var directionalControl = Model as IDirectionalControl;
          if (directionalControl != null)
          {
            switch (directionalControl.Directionality)
            {
              case Directionality.Source:
                // Source means a control the user writes, shown as InputOutput; Sink maps to
                // Input.
                return Direction.InputOutput;
              case Directionality.Sink:
                return Direction.Input;
              default:
                return Direction.Other;
            }
          }

          return Direction.Other;
        }
        set
        {
          var directionalControl = Model as IDirectionalControl;
          if (directionalControl != null)
          {
            // Only Input and InputOutput change the directionality; other values are ignored.
            if (value == Direction.Input)
            {
              directionalControl.Directionality = Directionality.Sink;
            }
            else if (value == Direction.InputOutput)
            {
              directionalControl.Directionality = Directionality.Source;
            }
          }
        }
      }

      public string BaseName
      {
        get
        {
          return Model.ImmediateValueOrDefault<string>(UIModel.BaseNameSymbol);
        }
        set
        {
          Model.SetOrReplaceImmediateValue(UIModel.BaseNameSymbol, value);
        }
      }

      private UIModel Model { get; set; }
    }
  }
}
