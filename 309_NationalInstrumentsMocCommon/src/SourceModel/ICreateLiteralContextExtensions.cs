using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Extension methods for <see cref="ICreateLiteralContext"/>
   /// </summary>
   public static class ICreateLiteralContextExtensions
   {
      /// <summary>
      /// Creates the literal.
      /// </summary>
      /// <param name="context">The context.</param>
      /// <param name="host">The composition host to use to build the Literal.</param>
      /// <returns>The literal for the query</returns>
      [System.Obsolete("Use CreateLiteralAsync (8/12/2016)")]
      public static Literal CreateLiteral(this ICreateLiteralContext context, ICompositionHost host)
      {
         // Only host is checked here. A null context is passed on to the builder.
         Verifier.VerifyArgumentIsNotNull(host, nameof(host));
         return host.GetSharedExportedValue<LiteralBuilder>().CreateLiteral(context);
      }

      /// <summary>
      /// Asynchronously creates a literal.
      /// </summary>
      /// <param name="context"></param>
      /// <param name="host">The composition host to use to build the Literal.</param>
      public static System.Threading.Tasks.Task<MergeScriptBuildResult> CreateLiteralAsync(this ICreateLiteralContext context, ICompositionHost host)
      {
         Verifier.VerifyArgumentIsNotNull(host, nameof(host));
         return host.GetSharedExportedValue<LiteralBuilder>().CreateLiteralAsync(context);
      }

      /// <summary>
      /// Asynchronously creates a literal.
      /// </summary>
      /// <param name="context"></param>
      /// <param name="host">The composition host to use to build the Literal.</param>
      /// <param name="mergeScriptType">The merge script type to use when creating the literal.</param>
      public static System.Threading.Tasks.Task<MergeScriptBuildResult> CreateLiteralAsync(this ICreateLiteralContext context, ICompositionHost host, MergeScriptType mergeScriptType)
      {
         Verifier.VerifyArgumentIsNotNull(host, nameof(host));
         return host.GetSharedExportedValue<LiteralBuilder>().CreateLiteralAsync(context, mergeScriptType);
      }

      /// <summary>
      /// Asynchronously creates a literal.
      /// </summary>
      /// <param name="context"></param>
      /// <param name="host">The composition host to use to build the Literal.</param>
      /// <param name="onLiteralCreated">The action called after the literal is created.</param>
      public static System.Threading.Tasks.Task<MergeScriptBuildResult> CreateLiteralAsync(this ICreateLiteralContext context, ICompositionHost host, System.Action<Literal> onLiteralCreated)
      {
         Verifier.VerifyArgumentIsNotNull(host, nameof(host));
         return host.GetSharedExportedValue<LiteralBuilder>().CreateLiteralAsync(context, onLiteralCreated);
      }

      /// <summary>
      /// Asynchronously creates a literal.
      /// </summary>
      /// <param name="context"></param>
      /// <param name="host">The composition host to use to build the Literal.</param>
      /// <param name="mergeScriptType">The merge script type to use when creating the literal.</param>
      /// <param name="onLiteralCreated">The action called after the literal is created.</param>
      public static System.Threading.Tasks.Task<MergeScriptBuildResult> CreateLiteralAsync(this ICreateLiteralContext context, ICompositionHost host, MergeScriptType mergeScriptType, System.Action<Literal> onLiteralCreated)
      {
         Verifier.VerifyArgumentIsNotNull(host, nameof(host));
         return host.GetSharedExportedValue<LiteralBuilder>().CreateLiteralAsync(context, mergeScriptType, onLiteralCreated);
      }

      /// <summary>
      /// Creates a merge script to create a literal.
      /// </summary>
      /// <param name="context"></param>
      /// <param name="host">The composition host to use to build the Literal.</param>
      [System.Obsolete("Use CreateLiteralAsync (8/12/2016)")]
      public static MergeScriptBuildResult CreateLiteralMergeScript(this ICreateLiteralContext context, ICompositionHost host)
      {
         Verifier.VerifyArgumentIsNotNull(host, nameof(host));
         return host.GetSharedExportedValue<LiteralBuilder>().CreateLiteralMergeScript(context);
      }

      /// <summary>
      /// Adds the extra data be queried by external factories to create a literal.
      /// </summary>
      /// <param name="context">The context.</param>
      /// <param name="extraData">The extra data.</param>
      public static void AddExtraData(this ICreateLiteralContext context, object extraData)
      {
         // The extra data can hold both a control model and a literal behavior. Each is registered
         // independently, and a missing one leaves any existing service unchanged.
         IControlModel controlModel = GetControlModel(extraData);
         if (controlModel != null)
         {
            context.SetService<IControlModel>(controlModel);
         }

         ILiteralBehavior literalBehavior = GetLiteralBehavior(extraData);
         if (literalBehavior != null)
         {
            context.SetService<ILiteralBehavior>(literalBehavior);
         }
      }

      /// <summary>
      /// Determines whether context represents a ring.
      /// </summary>
      /// <param name="context">The context.</param>
      public static bool IsRing(this ICreateLiteralContext context)
      {
         // Only the first control model registered is considered. With none registered, this
         // returns false.
         var icontrol = context.QueryService<IControlModel>().FirstOrDefault();
         return icontrol == null ? false : icontrol.IsRing();
      }

      /// <summary>
      /// Determines whether context represents a combo box.
      /// </summary>
      /// <param name="context">The context.</param>
      public static bool IsComboBox(this ICreateLiteralContext context)
      {
         var icontrol = context.QueryService<IControlModel>().FirstOrDefault();
         return icontrol == null ? false : icontrol.IsComboBox();
      }

      /// <summary>
      /// Determines whether context represents a DataGrid.
      /// </summary>
      /// <param name="context">The context.</param>
      public static bool IsDataGrid(this ICreateLiteralContext context)
      {
         var icontrol = context.QueryService<IControlModel>().FirstOrDefault();
         return icontrol == null ? false : icontrol.IsDataGrid();
      }

      /// <summary>
      /// This is simply a method to find the control model of the appropriate type provided in the extra data (and provide it to the Add Data Pointer To Control and such)
      /// The extra data contract says pass a data accessor to us, but some factories pass in the control element, the control model, the control type data or $EVEN THE PROVIDER ITSELF$ 
      /// </summary>
      private static IControlModel GetControlModel(object extraData)
      {
         // A data accessor is replaced by its bound control element, and the checks below then run
         // on that element.
         var dataAccessor = extraData as DataAccessor;
         if (dataAccessor != null)
         {
            // If the element is null, the checks below all fail and null is returned.
            extraData = dataAccessor.ItemBindingControlElement;
         }

         // The checks run in order: the model itself first, then control type data, then a
         // provider of that data. The first match wins.
         var cm = extraData as IControlModel;
         if (cm != null) { return cm; }

         var controlData = extraData as IControlTypeData;
         if (controlData != null)
         {
            return controlData.Model;
         }

         var provider = extraData as IProvideControlTypeData;
         // A provider whose ControlTypeData is null gives no model, rather than throwing.
         if (provider != null && provider.ControlTypeData != null)
         {
            return provider.ControlTypeData.Model;
         }

         return null;
      }

      /// <summary>
      /// Gets a literal behavior.
      /// </summary>
      /// <param name="extraData">The extra data.</param>
      private static ILiteralBehavior GetLiteralBehavior(object extraData)
      {
         // Unlike GetControlModel, this does not unwrap a data accessor, so a behavior is found
         // only on the extra data object itself.
         return extraData.QueryService<ILiteralBehavior>().FirstOrDefault();
      }
   }
}
