using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Key names used in merge script decoration data. Each value has to match the key attribute
  /// exactly, as the examples show, so renaming one breaks existing scripts.
  /// </summary>
  public static class SystemDiagramDecorationConstants
  {
    /// <summary>
    /// Fully qualified node name for the merge script decoration elements element.
    /// </summary>
    /// <example>
    /// <![CDATA[
    /// <Y.Disabled>
    ///   <l:ElementData xml:space='preserve'>
    ///     <ElementData>
    ///       <l:Element key='DecorationElements' stringValue='BigElement.png;FileInfoTerminal.png' />
    ///     </ElementData>
    ///   </l:ElementData>
    /// </Y.Disabled>
    /// ]]></example>
    public const string MergeScriptDecorationElements = "DecorationElements";

    /// <summary>
    /// Relative path for the image of a decoration element.
    /// </summary>
    /// <example>
    /// <![CDATA[
    /// <Y.Disabled>
    ///   <l:ElementData xml:space='preserve'>
    ///     <ElementData>
    ///       <l:Element key='DecorationElements'>
    ///         <ElementData>
    ///           <l:Element key='ImagePath' stringValue='_Disabled\ImageName.xml'/>
    ///           <l:Element key='Bounds'>
    ///             <DiagramBounds>
    ///               <X unitValue='126' conversionFactor='84' node='DecorationElements/Y/Point' attribute='X' />
    ///               <Y unitValue='18' conversionFactor='84' node='DecorationElements/Y/Point' attribute='Y' />
    ///               <Point node='DecorationElements/Y' />
    ///               <Height unitValue='0.5' conversionFactor='84' node='DecorationElements/Y/Height' attribute='Height'/>
    ///               <Width unitValue='0.5' conversionFactor='84' node='DecorationElements/Y/Width' attribute='Width'/>
    ///             </DiagramBounds>
    ///           </l:Element>
    ///         </ElementData>
    ///       </l:Element>
    ///     </ElementData>
    ///   </l:ElementData>
    /// </Y.Disabled>
    /// ]]></example>
    public const string MergeScriptImagePath = "ImagePath";

    /// <summary>
    /// Bounds of a decoration element.
    /// </summary>
    /// <example>
    /// <![CDATA[
    /// <Y.Disabled>
    ///   <l:ElementData xml:space='preserve'>
    ///     <ElementData>
    ///       <l:Element key='DecorationElements'>
    ///         <ElementData>
    ///           <l:Element key='Bounds'>
    ///             <DiagramBounds>
    ///               <X unitValue='126' conversionFactor='84' node='DecorationElements/Y/Point' attribute='X' />
    ///               <Y unitValue='18' conversionFactor='84' node='DecorationElements/Y/Point' attribute='Y' />
    ///               <Point node='DecorationElements/Y' />
    ///               <Height unitValue='0.5' conversionFactor='84' node='DecorationElements/Y/Height' attribute='Height'/>
    ///               <Width unitValue='0.5' conversionFactor='84' node='DecorationElements/Y/Width' attribute='Width'/>
    ///             </DiagramBounds>
    ///           </l:Element>
    ///         </ElementData>
    ///       </l:Element>
    ///     </ElementData>
    ///   </l:ElementData>
    /// </Y.Disabled>
    /// ]]></example>
    public const string MergeScriptBounds = "Bounds";
  }
}
