#pragma warning disable 1591

namespace NationalInstruments.CWIMAQControls {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The toolbox item attribute names the type the designer uses to put this control in the
    /// toolbox, and DesignTimeVisible lets it appear on the design surface. The class id in
    /// ClsidAttribute and the string passed to the base constructor are the same value and must
    /// change together, or the designer and the runtime would create different objects.
    /// </summary>
    [System.ComponentModel.ToolboxItemAttribute(typeof(AxCWIMAQVisionToolboxItem))]
    [System.Windows.Forms.AxHost.ClsidAttribute("{adbf7240-2b8d-11d1-b5c5-00a024d63828}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxCWIMAQVision : System.Windows.Forms.AxHost {
        /// <summary>
        /// Holds the control's dispatch interface, which is the only path to the control's
        /// behaviour. It stays null until AttachInterfaces succeeds, and it becomes null again only
        /// if that cast fails. Every wrapper member tests it first, so a null here turns each call
        /// into InvalidActiveXStateException instead of a NullReferenceException.
        /// </summary>
        private _DCWIMAQVision ocx;
        /// <summary>
        /// Created in CreateSink and passed as the sink object to the connection point, so the
        /// control's events arrive through it. The wrapper keeps the reference so the sink is not
        /// collected while the connection is alive.
        /// </summary>
        private AxCWIMAQVisionEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the event connection made in CreateSink. DetachSink calls Disconnect on it. It is
        /// null if CreateSink never ran or failed before the assignment.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// The base constructor receives the class id as a string and uses it when AxHost creates
        /// the underlying control. Creation happens later, not during this constructor, so ocx is
        /// still null when the constructor returns.
        /// </summary>
        public AxCWIMAQVision() : 
                base("adbf7240-2b8d-11d1-b5c5-00a024d63828") {
            // Registers AboutBox as the delegate AxHost calls when the designer asks for the
            // control's about box. AboutBox itself throws while ocx is null.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        /// <summary>
        /// Unlike every other member, this one does not throw when the control is missing. The as
        /// cast returns null when ocx is null or does not implement CWIMAQVision, so callers must
        /// check the result before using it.
        /// </summary>
        public CWIMAQVision GetCWIMAQVision() {
            return (this.ocx as CWIMAQVision);
        }
        
        /// <summary>
        /// Hidden serialization keeps the form designer from writing this property into generated
        /// initialization code. Writing it would mean setting it on a control that may not exist
        /// yet, which would throw. DispId 1 ties the property to the control's dispatch member.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual bool ExceptionOnError {
            // The exception names the property and PropertyGet, so a failed read can be told apart
            // from a failed write in the same property.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExceptionOnError", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reads the value live from the control on each access; the wrapper keeps no copy,
                // so a value set earlier is only what the control reports now.
                return this.ocx.ExceptionOnError;
            }
            // A set before the control exists throws rather than queueing the value. Callers must
            // assign this only after creation, for example once the form's handle exists.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExceptionOnError", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value goes straight to the control. Any COM error raised by the assignment
                // propagates to the caller, because there is no try block here.
                this.ocx.ExceptionOnError = value;
            }
        }
        
        /// <summary>
        /// DispId 418 binds this property to the control's dispatch member. As with
        /// ExceptionOnError, Hidden serialization keeps designer-generated code from touching it
        /// before the control exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(418)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int CoreUtilization {
            // Reads the current value from the control on each access and does not cache it.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CoreUtilization", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CoreUtilization;
            }
            // The integer is passed through without any range check. Whatever limits apply are
            // enforced, if at all, by the control.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CoreUtilization", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CoreUtilization = value;
            }
        }
        
        /// <summary>
        /// Forwards the source image, regions and edge report to the control and returns its
        /// integer status untouched. The edgeReport parameter has the type CreateCWIMAQEdgeReport2
        /// returns, so an object from that factory fits here. The process and edgeOptions arguments
        /// are marked Optional and are passed on exactly as the caller supplied them.
        /// </summary>
        public virtual int FindEdges3(CWIMAQImage sourceImage, CWIMAQRegions regions, CWIMAQEdgeReport2 edgeReport, [System.Runtime.InteropServices.OptionalAttribute()] object process, [System.Runtime.InteropServices.OptionalAttribute()] object edgeOptions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindEdges3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindEdges3(sourceImage, regions, edgeReport, process, edgeOptions);
        }
        
        /// <summary>
        /// The searchDirection enum and the straightEdges object go straight to the control. The
        /// straightEdges parameter has the type CreateCWIMAQStraightEdges returns. The last three
        /// arguments are optional objects and are not inspected here, so a wrong type fails inside
        /// the control rather than in this wrapper.
        /// </summary>
        public virtual int FindStraightEdges(CWIMAQImage sourceImage, CWIMAQRegions regions, CWIMAQSearchDirections searchDirection, CWIMAQStraightEdges straightEdges, [System.Runtime.InteropServices.OptionalAttribute()] object edgeOptions, [System.Runtime.InteropServices.OptionalAttribute()] object straightEdgeOptions, [System.Runtime.InteropServices.OptionalAttribute()] object searchLines) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindStraightEdges", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindStraightEdges(sourceImage, regions, searchDirection, straightEdges, edgeOptions, straightEdgeOptions, searchLines);
        }
        
        /// <summary>
        /// Each call asks the control for a fresh search-lines object. The wrapper keeps no
        /// reference, so the caller owns what it gets back.
        /// </summary>
        public virtual CWIMAQSearchLines CreateCWIMAQSearchLines() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQSearchLines", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQSearchLines();
        }
        
        /// <summary>
        /// Returns a new straight-edges object from the control, of the type FindStraightEdges
        /// takes as its fourth argument.
        /// </summary>
        public virtual CWIMAQStraightEdges CreateCWIMAQStraightEdges() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQStraightEdges", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQStraightEdges();
        }
        
        /// <summary>
        /// Returns a new options object from the control. No signature in this class takes the type
        /// directly; it can only travel through an untyped optional argument.
        /// </summary>
        public virtual CWIMAQStraightEdgeOptions CreateCWIMAQStraightEdgeOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQStraightEdgeOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQStraightEdgeOptions();
        }
        
        /// <summary>
        /// Produces the report type that FindEdges3 requires. Each call returns a separate object
        /// from the control.
        /// </summary>
        public virtual CWIMAQEdgeReport2 CreateCWIMAQEdgeReport2() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQEdgeReport2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQEdgeReport2();
        }
        
        /// <summary>
        /// Both images and the alignment are required and typed. The alignment parameter has the
        /// type CreateCWIMAQInspectionAlignment returns. The options and the two defect arguments
        /// are untyped optional objects and are passed through unchanged. The integer result is the
        /// control's own value.
        /// </summary>
        public virtual int CompareGoldenTemplate(CWIMAQImage inspectionImage, CWIMAQImage template, CWIMAQInspectionAlignment alignment, [System.Runtime.InteropServices.OptionalAttribute()] object options, [System.Runtime.InteropServices.OptionalAttribute()] object brightDefects, [System.Runtime.InteropServices.OptionalAttribute()] object darkDefects) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CompareGoldenTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CompareGoldenTemplate(inspectionImage, template, alignment, options, brightDefects, darkDefects);
        }
        
        /// <summary>
        /// Only the template is required. The offset and maskImage arguments are untyped optional
        /// objects forwarded as given. Calling LearnGoldenTemplate on a template before
        /// CompareGoldenTemplate uses it is a requirement of the control, if any, and is not
        /// enforced here.
        /// </summary>
        public virtual int LearnGoldenTemplate(CWIMAQImage template, [System.Runtime.InteropServices.OptionalAttribute()] object offset, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnGoldenTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnGoldenTemplate(template, offset, maskImage);
        }
        
        /// <summary>
        /// Returns an inspection-options object. CompareGoldenTemplate accepts options only as an
        /// untyped optional argument, so the wrapper does not check that this type is the one
        /// passed there.
        /// </summary>
        public virtual CWIMAQInspectionOptions CreateCWIMAQInspectionOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQInspectionOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQInspectionOptions();
        }
        
        /// <summary>
        /// Returns the alignment type that CompareGoldenTemplate needs as its third argument.
        /// </summary>
        public virtual CWIMAQInspectionAlignment CreateCWIMAQInspectionAlignment() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQInspectionAlignment", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQInspectionAlignment();
        }
        
        /// <summary>
        /// The path string goes to the control unchanged, so relative paths resolve wherever the
        /// control resolves them. The lossless flag, compressionRatio, advanced options and
        /// colorPalette are all untyped optional objects, so mixing up their order compiles but
        /// fails or misbehaves inside the control.
        /// </summary>
        public virtual int WriteJPEG2000File(CWIMAQImage sourceImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object lossless, [System.Runtime.InteropServices.OptionalAttribute()] object compressionRatio, [System.Runtime.InteropServices.OptionalAttribute()] object JPEG2000FileAdvancedOptions, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteJPEG2000File", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteJPEG2000File(sourceImage, path, lossless, compressionRatio, JPEG2000FileAdvancedOptions, colorPalette);
        }
        
        /// <summary>
        /// The returned object's type matches the name of WriteJPEG2000File's fifth argument, which
        /// is declared as plain object, so the compiler will not check the match.
        /// </summary>
        public virtual CWIMAQJPEG2000FileAdvancedOptions CreateCWIMAQJPEG2000FileAdvancedOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQJPEG2000FileAdvancedOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQJPEG2000FileAdvancedOptions();
        }
        
        /// <summary>
        /// Takes an image and an AIM grade report of the type CreateCWIMAQAIMGradeReport returns,
        /// and returns the control's integer result.
        /// </summary>
        public virtual int GradeDataMatrixBarcodeAIM(CWIMAQImage sourceImage, CWIMAQAIMGradeReport aIMGradeReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GradeDataMatrixBarcodeAIM", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GradeDataMatrixBarcodeAIM(sourceImage, aIMGradeReport);
        }
        
        /// <summary>
        /// Four typed option and report objects are required, and each matches one of the four
        /// DataMatrix factory methods below: description, size, search and report. Only regions is
        /// optional. The gradingMode enum is forwarded unchanged.
        /// </summary>
        public virtual int ReadDataMatrixBarcode2(CWIMAQImage sourceImage, CWIMAQDataMatrixGradingModes gradingMode, CWIMAQDataMatrixDescriptionOptions dataMatrixDescriptionOptions, CWIMAQDataMatrixSizeOptions dataMatrixSizeOptions, CWIMAQDataMatrixSearchOptions dataMatrixSearchOptions, CWIMAQDataMatrixReport dataMatrixReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadDataMatrixBarcode2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadDataMatrixBarcode2(sourceImage, gradingMode, dataMatrixDescriptionOptions, dataMatrixSizeOptions, dataMatrixSearchOptions, dataMatrixReport, regions);
        }
        
        /// <summary>
        /// Returns the report type that ReadDataMatrixBarcode2 requires as its sixth argument.
        /// </summary>
        public virtual CWIMAQDataMatrixReport CreateCWIMAQDataMatrixReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQDataMatrixReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQDataMatrixReport();
        }
        
        /// <summary>
        /// Returns the search-options type that ReadDataMatrixBarcode2 requires as its fifth
        /// argument.
        /// </summary>
        public virtual CWIMAQDataMatrixSearchOptions CreateCWIMAQDataMatrixSearchOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQDataMatrixSearchOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQDataMatrixSearchOptions();
        }
        
        /// <summary>
        /// Returns the size-options type that ReadDataMatrixBarcode2 requires as its fourth
        /// argument.
        /// </summary>
        public virtual CWIMAQDataMatrixSizeOptions CreateCWIMAQDataMatrixSizeOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQDataMatrixSizeOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQDataMatrixSizeOptions();
        }
        
        /// <summary>
        /// Returns the description-options type that ReadDataMatrixBarcode2 requires as its third
        /// argument.
        /// </summary>
        public virtual CWIMAQDataMatrixDescriptionOptions CreateCWIMAQDataMatrixDescriptionOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQDataMatrixDescriptionOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQDataMatrixDescriptionOptions();
        }
        
        /// <summary>
        /// The second parameter is named reserved but is typed as a QR grading-mode enum, and it is
        /// forwarded exactly like the others. The description, size, search and report objects
        /// match the QR factory methods that follow. The dataTokens and regions arguments are
        /// optional and untyped.
        /// </summary>
        public virtual int ReadQRCode(CWIMAQImage sourceImage, CWIMAQQRGradingModes reserved, CWIMAQQRDescriptionOptions qRDescriptionOptions, CWIMAQQRSizeOptions qRSizeOptions, CWIMAQQRSearchOptions qRSearchOptions, CWIMAQQRCodeReport qRBarcodeReport, [System.Runtime.InteropServices.OptionalAttribute()] object dataTokens, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadQRCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadQRCode(sourceImage, reserved, qRDescriptionOptions, qRSizeOptions, qRSearchOptions, qRBarcodeReport, dataTokens, regions);
        }
        
        /// <summary>
        /// Returns a data-tokens object. ReadQRCode accepts data tokens only through its untyped
        /// optional dataTokens argument.
        /// </summary>
        public virtual CWIMAQQRDataTokens CreateCWIMAQQRDataTokens() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQQRDataTokens", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQQRDataTokens();
        }
        
        /// <summary>
        /// Returns the report type that ReadQRCode requires as its sixth argument.
        /// </summary>
        public virtual CWIMAQQRCodeReport CreateCWIMAQQRCodeReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQQRCodeReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQQRCodeReport();
        }
        
        /// <summary>
        /// Returns the search-options type that ReadQRCode requires as its fifth argument.
        /// </summary>
        public virtual CWIMAQQRSearchOptions CreateCWIMAQQRSearchOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQQRSearchOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQQRSearchOptions();
        }
        
        /// <summary>
        /// Returns the description-options type that ReadQRCode requires as its third argument.
        /// </summary>
        public virtual CWIMAQQRDescriptionOptions CreateCWIMAQQRDescriptionOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQQRDescriptionOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQQRDescriptionOptions();
        }
        
        /// <summary>
        /// Returns the size-options type that ReadQRCode requires as its fourth argument.
        /// </summary>
        public virtual CWIMAQQRSizeOptions CreateCWIMAQQRSizeOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQQRSizeOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQQRSizeOptions();
        }
        
        /// <summary>
        /// Returns the grade-report type that GradeDataMatrixBarcodeAIM requires as its second
        /// argument.
        /// </summary>
        public virtual CWIMAQAIMGradeReport CreateCWIMAQAIMGradeReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQAIMGradeReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQAIMGradeReport();
        }
        
        /// <summary>
        /// Differs from LinearAverages by a required method enum placed before the optional
        /// rectangle. Both methods take the report type CreateCWIMAQLinearAveragesReport returns.
        /// </summary>
        public virtual int LinearAverages2(CWIMAQImage sourceImage, CWIMAQLinearAveragesReport linearAveragesReport, CWIMAQLinearAveragesMethods method, [System.Runtime.InteropServices.OptionalAttribute()] object rectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LinearAverages2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LinearAverages2(sourceImage, linearAveragesReport, method, rectangle);
        }
        
        /// <summary>
        /// The data argument is an untyped object forwarded to the control as is. The wrapper
        /// performs no check that it came from FlattenImage.
        /// </summary>
        public virtual int UnflattenImage(CWIMAQImage destImage, object data) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UnflattenImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.UnflattenImage(destImage, data);
        }
        
        /// <summary>
        /// The data argument is passed by reference and, unlike the _NET-style methods below, is
        /// not cleared first. The caller's current value goes to the control along with the
        /// reference, and whatever the control stores there is what the caller sees after the call.
        /// </summary>
        public virtual int FlattenImage(CWIMAQImage sourceImage, CWIMAQFlattenOptions options, ref object data) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FlattenImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FlattenImage(sourceImage, options, ref data);
        }
        
        /// <summary>
        /// Returns the options type that FlattenImage requires as its second argument.
        /// </summary>
        public virtual CWIMAQFlattenOptions CreateCWIMAQFlattenOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFlattenOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFlattenOptions();
        }
        
        /// <summary>
        /// The template and path are required and the description is an optional object. This
        /// method, ReadMultipleGeometricTemplateFile, MatchMultipleGeometricPatterns and
        /// LearnMultipleGeometricPatterns all take the same template type.
        /// </summary>
        public virtual int WriteMultipleGeometricTemplateFile(CWIMAQMultipleGeometricTemplate multipleTemplate, string path, [System.Runtime.InteropServices.OptionalAttribute()] object description) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteMultipleGeometricTemplateFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteMultipleGeometricTemplateFile(multipleTemplate, path, description);
        }
        
        /// <summary>
        /// Has the same shape as the write method. The template object is passed by value, so the
        /// caller's reference is never replaced; any loaded state reaches the caller only through
        /// that object.
        /// </summary>
        public virtual int ReadMultipleGeometricTemplateFile(CWIMAQMultipleGeometricTemplate multipleTemplate, string path, [System.Runtime.InteropServices.OptionalAttribute()] object description) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadMultipleGeometricTemplateFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadMultipleGeometricTemplateFile(multipleTemplate, path, description);
        }
        
        /// <summary>
        /// The match report has the type CreateCWIMAQGeometricPatternMatchReport returns, the same
        /// report MatchGeometricPattern takes. Regions is optional.
        /// </summary>
        public virtual int MatchMultipleGeometricPatterns(CWIMAQImage searchImage, CWIMAQMultipleGeometricTemplate multipleGeometricTemplate, CWIMAQGeometricPatternMatchReport geometricPatternMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MatchMultipleGeometricPatterns", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MatchMultipleGeometricPatterns(searchImage, multipleGeometricTemplate, geometricPatternMatchReport, regions);
        }
        
        /// <summary>
        /// Takes only the multiple-template object and returns the control's status. Any ordering
        /// between learning, matching and file writes is the control's concern and is not checked
        /// here.
        /// </summary>
        public virtual int LearnMultipleGeometricPatterns(CWIMAQMultipleGeometricTemplate multipleGeometricTemplate) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnMultipleGeometricPatterns", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnMultipleGeometricPatterns(multipleGeometricTemplate);
        }
        
        /// <summary>
        /// Returns the multiple-template type that the four multiple-geometric methods above all
        /// take.
        /// </summary>
        public virtual CWIMAQMultipleGeometricTemplate CreateCWIMAQMultipleGeometricTemplate() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMultipleGeometricTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMultipleGeometricTemplate();
        }
        
        /// <summary>
        /// Returns a feature-type options object. GetGeometricFeaturesFromCurves receives feature
        /// types only as its untyped optional featureTypes argument.
        /// </summary>
        public virtual CWIMAQGeometricFeatureTypeOptions CreateCWIMAQGeometricFeatureTypeOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQGeometricFeatureTypeOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQGeometricFeatureTypeOptions();
        }
        
        /// <summary>
        /// The curves parameter has the same report type ExtractCurves takes as its fourth
        /// argument. The features parameter has the type CreateCWIMAQGeometricFeatureReport
        /// returns.
        /// </summary>
        public virtual int GetGeometricFeaturesFromCurves(CWIMAQCurveReport curves, CWIMAQGeometricFeatureReport features, [System.Runtime.InteropServices.OptionalAttribute()] object featureTypes) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetGeometricFeaturesFromCurves", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetGeometricFeaturesFromCurves(curves, features, featureTypes);
        }
        
        /// <summary>
        /// Takes a template image and the same feature-report type as
        /// GetGeometricFeaturesFromCurves, forwarded unchanged.
        /// </summary>
        public virtual int GetGeometricTemplateFeatureInfo(CWIMAQImage templateImage, CWIMAQGeometricFeatureReport features) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetGeometricTemplateFeatureInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetGeometricTemplateFeatureInfo(templateImage, features);
        }
        
        /// <summary>
        /// Returns the feature-report type used by both geometric feature methods above.
        /// </summary>
        public virtual CWIMAQGeometricFeatureReport CreateCWIMAQGeometricFeatureReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQGeometricFeatureReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQGeometricFeatureReport();
        }
        
        /// <summary>
        /// Returns the options type that LocalThreshold requires as its third argument.
        /// </summary>
        public virtual CWIMAQLocalThresholdOptions CreateCWIMAQLocalThresholdOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLocalThresholdOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLocalThresholdOptions();
        }
        
        /// <summary>
        /// All three arguments are required and typed; source, destination and options go to the
        /// control in the same order.
        /// </summary>
        public virtual int LocalThreshold(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQLocalThresholdOptions options) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LocalThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LocalThreshold(sourceImage, destImage, options);
        }
        
        /// <summary>
        /// The numZones argument is passed by reference, but it is set to null before the call.
        /// Whatever value the caller held is never sent to the control. Unlike most
        /// reset-before-call methods, this one calls the plainly named control member rather than a
        /// _NET variant.
        /// </summary>
        public virtual int WatershedTransform(CWIMAQImage sourceImage, CWIMAQImage destImage, ref object numZones, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WatershedTransform", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Clearing the reference first means a caller reusing a variable from an earlier call
            // sends null, not the old count. After the call the variable holds only what the
            // control wrote, or null if it wrote nothing.
            numZones = null;
            return this.ocx.WatershedTransform(sourceImage, destImage, ref numZones, connectivity8);
        }
        
        /// <summary>
        /// The curve options and curve report both have types produced by factories in this class,
        /// CreateCWIMAQCurveOptions and CreateCWIMAQCurveReport. Regions is optional.
        /// </summary>
        public virtual int ExtractCurves(CWIMAQImage sourceImage, CWIMAQCurveOptions options, CWIMAQCurveReport curveReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtractCurves", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExtractCurves(sourceImage, options, curveReport, regions);
        }
        
        /// <summary>
        /// Returns the report type that ExtractCurves and GetGeometricFeaturesFromCurves both take,
        /// so one object can be handed from the first to the second.
        /// </summary>
        public virtual CWIMAQCurveReport CreateCWIMAQCurveReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCurveReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCurveReport();
        }
        
        /// <summary>
        /// Returns the match-report type that DetectLines requires.
        /// </summary>
        public virtual CWIMAQLineMatchReport CreateCWIMAQLineMatchReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLineMatchReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLineMatchReport();
        }
        
        /// <summary>
        /// Returns the match-report type that DetectRectangles requires.
        /// </summary>
        public virtual CWIMAQRectangleMatchReport CreateCWIMAQRectangleMatchReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQRectangleMatchReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQRectangleMatchReport();
        }
        
        /// <summary>
        /// Returns the match-report type that DetectEllipses requires.
        /// </summary>
        public virtual CWIMAQEllipseMatchReport CreateCWIMAQEllipseMatchReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQEllipseMatchReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQEllipseMatchReport();
        }
        
        /// <summary>
        /// Returns the match-report type that DetectCircles requires.
        /// </summary>
        public virtual CWIMAQCircleMatchReport CreateCWIMAQCircleMatchReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCircleMatchReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCircleMatchReport();
        }
        
        /// <summary>
        /// This method and the three Detect methods after it share one shape: an image, a
        /// shape-specific descriptor, a shared CWIMAQShapeDetectionOptions, a shape-specific report
        /// and optional regions. Only the descriptor and report types differ.
        /// </summary>
        public virtual int DetectLines(CWIMAQImage searchImage, CWIMAQLineDescriptor lineDescriptor, CWIMAQShapeDetectionOptions shapeDetectionOptions, CWIMAQLineMatchReport lineMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetectLines", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectLines(searchImage, lineDescriptor, shapeDetectionOptions, lineMatchReport, regions);
        }
        
        /// <summary>
        /// Uses the rectangle descriptor and rectangle report types; otherwise it matches
        /// DetectLines argument for argument.
        /// </summary>
        public virtual int DetectRectangles(CWIMAQImage searchImage, CWIMAQRectangleDescriptor rectangleDescriptor, CWIMAQShapeDetectionOptions shapeDetectionOptions, CWIMAQRectangleMatchReport rectangleMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetectRectangles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectRectangles(searchImage, rectangleDescriptor, shapeDetectionOptions, rectangleMatchReport, regions);
        }
        
        /// <summary>
        /// Uses the ellipse descriptor and ellipse report types; otherwise it matches DetectLines
        /// argument for argument.
        /// </summary>
        public virtual int DetectEllipses(CWIMAQImage searchImage, CWIMAQEllipseDescriptor ellipseDescriptor, CWIMAQShapeDetectionOptions shapeDetectionOptions, CWIMAQEllipseMatchReport ellipseMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetectEllipses", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectEllipses(searchImage, ellipseDescriptor, shapeDetectionOptions, ellipseMatchReport, regions);
        }
        
        /// <summary>
        /// Uses the circle descriptor and circle report types; otherwise it matches DetectLines
        /// argument for argument.
        /// </summary>
        public virtual int DetectCircles(CWIMAQImage searchImage, CWIMAQCircleDescriptor circleDescriptor, CWIMAQShapeDetectionOptions shapeDetectionOptions, CWIMAQCircleMatchReport circleMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetectCircles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectCircles(searchImage, circleDescriptor, shapeDetectionOptions, circleMatchReport, regions);
        }
        
        /// <summary>
        /// Returns the options type that all four Detect methods share as their third argument. One
        /// options object can therefore be passed to several of them.
        /// </summary>
        public virtual CWIMAQShapeDetectionOptions CreateCWIMAQShapeDetectionOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQShapeDetectionOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQShapeDetectionOptions();
        }
        
        /// <summary>
        /// Returns the descriptor type that DetectLines requires.
        /// </summary>
        public virtual CWIMAQLineDescriptor CreateCWIMAQLineDescriptor() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLineDescriptor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLineDescriptor();
        }
        
        /// <summary>
        /// Returns the descriptor type that DetectRectangles requires.
        /// </summary>
        public virtual CWIMAQRectangleDescriptor CreateCWIMAQRectangleDescriptor() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQRectangleDescriptor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQRectangleDescriptor();
        }
        
        /// <summary>
        /// Returns the descriptor type that DetectEllipses requires.
        /// </summary>
        public virtual CWIMAQEllipseDescriptor CreateCWIMAQEllipseDescriptor() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQEllipseDescriptor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQEllipseDescriptor();
        }
        
        /// <summary>
        /// Returns the descriptor type that DetectCircles requires.
        /// </summary>
        public virtual CWIMAQCircleDescriptor CreateCWIMAQCircleDescriptor() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCircleDescriptor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCircleDescriptor();
        }
        
        /// <summary>
        /// Takes the same arguments as AutoThreshold plus a trailing optional maskImage. The
        /// numberOfClasses value is a plain int forwarded without checks, so a value of zero or
        /// below reaches the control unchanged.
        /// </summary>
        public virtual int AutoThreshold2(CWIMAQImage sourceImage, CWIMAQImage destImage, int numberOfClasses, [System.Runtime.InteropServices.OptionalAttribute()] object method, [System.Runtime.InteropServices.OptionalAttribute()] object multiThresholdData, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoThreshold2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AutoThreshold2(sourceImage, destImage, numberOfClasses, method, multiThresholdData, maskImage);
        }
        
        /// <summary>
        /// Also serves as the about-box delegate registered in the constructor, so a designer
        /// request for the about box reaches the control through this check.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Typed template and options, and a report of the same type the multiple-pattern matcher
        /// uses. The optional regions are passed through unchanged.
        /// </summary>
        public virtual int MatchGeometricPattern(CWIMAQImage searchImage, CWIMAQImage template, CWIMAQMatchGeometricPatternOptions matchGeometricOptions, CWIMAQGeometricPatternMatchReport geometricPatternMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MatchGeometricPattern", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MatchGeometricPattern(searchImage, template, matchGeometricOptions, geometricPatternMatchReport, regions);
        }
        
        /// <summary>
        /// Returns the options type that MatchGeometricPattern requires as its third argument.
        /// </summary>
        public virtual CWIMAQMatchGeometricPatternOptions CreateCWIMAQMatchGeometricPatternOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMatchGeometricPatternOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMatchGeometricPatternOptions();
        }
        
        /// <summary>
        /// Returns an advanced-options object. No signature here takes the type directly.
        /// </summary>
        public virtual CWIMAQMatchGeometricPatternAdvancedOptions CreateCWIMAQMatchGeometricPatternAdvancedOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMatchGeometricPatternAdvancedOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMatchGeometricPatternAdvancedOptions();
        }
        
        /// <summary>
        /// Takes the template, learn options of the type CreateCWIMAQLearnGeometricPatternOptions
        /// returns, and an optional mask image.
        /// </summary>
        public virtual int LearnGeometricPattern(CWIMAQImage template, CWIMAQLearnGeometricPatternOptions options, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnGeometricPattern", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnGeometricPattern(template, options, maskImage);
        }
        
        /// <summary>
        /// Returns the options type that LearnGeometricPattern requires as its second argument.
        /// </summary>
        public virtual CWIMAQLearnGeometricPatternOptions CreateCWIMAQLearnGeometricPatternOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnGeometricPatternOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnGeometricPatternOptions();
        }
        
        /// <summary>
        /// Returns the curve-options type that ExtractCurves requires as its second argument.
        /// </summary>
        public virtual CWIMAQCurveOptions CreateCWIMAQCurveOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCurveOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCurveOptions();
        }
        
        /// <summary>
        /// Returns an advanced learn-options object that no signature here names directly.
        /// </summary>
        public virtual CWIMAQLearnGeometricPatternAdvancedOptions CreateCWIMAQLearnGeometricPatternAdvancedOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnGeometricPatternAdvancedOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnGeometricPatternAdvancedOptions();
        }
        
        /// <summary>
        /// Returns the report type shared by MatchGeometricPattern and
        /// MatchMultipleGeometricPatterns.
        /// </summary>
        public virtual CWIMAQGeometricPatternMatchReport CreateCWIMAQGeometricPatternMatchReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQGeometricPatternMatchReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQGeometricPatternMatchReport();
        }
        
        /// <summary>
        /// The findMultiple flag and regions are optional objects. The report has the same type
        /// ReadDataMatrixBarcode fills, namely the one CreateCWIMAQBarcode2DReport returns.
        /// </summary>
        public virtual int ReadPDF417Barcode(CWIMAQImage sourceImage, CWIMAQBarcode2DReport barcode2DReport, [System.Runtime.InteropServices.OptionalAttribute()] object findMultiple, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadPDF417Barcode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadPDF417Barcode(sourceImage, barcode2DReport, findMultiple, regions);
        }
        
        /// <summary>
        /// This older DataMatrix reader takes a single options object from
        /// CreateCWIMAQDataMatrixOptions and a shared 2D report. ReadDataMatrixBarcode2 instead
        /// takes four separate option and report objects.
        /// </summary>
        public virtual int ReadDataMatrixBarcode(CWIMAQImage sourceImage, CWIMAQDataMatrixOptions options, CWIMAQBarcode2DReport barcode2DReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadDataMatrixBarcode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadDataMatrixBarcode(sourceImage, options, barcode2DReport, regions);
        }
        
        /// <summary>
        /// Returns the 2D report type used by both ReadPDF417Barcode and ReadDataMatrixBarcode.
        /// </summary>
        public virtual CWIMAQBarcode2DReport CreateCWIMAQBarcode2DReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQBarcode2DReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQBarcode2DReport();
        }
        
        /// <summary>
        /// Returns the options type that ReadDataMatrixBarcode requires.
        /// </summary>
        public virtual CWIMAQDataMatrixOptions CreateCWIMAQDataMatrixOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQDataMatrixOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQDataMatrixOptions();
        }
        
        /// <summary>
        /// The keys reference is cleared before the call and then handed to the control's
        /// _NET-named member. The caller therefore always receives a value supplied by the control,
        /// or null, and never its own earlier array.
        /// </summary>
        public virtual int EnumerateCustomKeys(CWIMAQImage sourceImage, ref object keys) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnumerateCustomKeys", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Without this reset, a caller that reused a keys variable would send its old contents
            // back to the control along with the reference.
            keys = null;
            return this.ocx.EnumerateCustomKeys(sourceImage, ref keys);
        }
        
        /// <summary>
        /// Key and image are forwarded unchanged. The wrapper does not check whether the key
        /// exists; an empty or null key reaches the control as given.
        /// </summary>
        public virtual int RemoveCustomData(CWIMAQImage destImage, string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveCustomData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RemoveCustomData(destImage, key);
        }
        
        /// <summary>
        /// The data argument has the type CreateCWIMAQData returns. It is passed by value, so only
        /// changes the control makes inside that object reach the caller.
        /// </summary>
        public virtual int ReadCustomData(CWIMAQImage sourceImage, string key, CWIMAQData data) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCustomData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadCustomData(sourceImage, key, data);
        }
        
        /// <summary>
        /// Mirrors ReadCustomData with the same key and data types, aimed at the destination image.
        /// </summary>
        public virtual int WriteCustomData(CWIMAQImage destImage, string key, CWIMAQData data) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCustomData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteCustomData(destImage, key, data);
        }
        
        /// <summary>
        /// The string is passed by reference and not cleared first, so the caller's current text
        /// goes to the control. Any value the control assigns replaces it.
        /// </summary>
        public virtual int ReadCustomStringData(CWIMAQImage sourceImage, string key, ref string data) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCustomStringData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadCustomStringData(sourceImage, key, ref data);
        }
        
        /// <summary>
        /// The string value is passed by value; the control receives it and cannot change the
        /// caller's variable.
        /// </summary>
        public virtual int WriteCustomStringData(CWIMAQImage destImage, string key, string data) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCustomStringData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteCustomStringData(destImage, key, data);
        }
        
        /// <summary>
        /// One of the few void methods here: no status code comes back, so any failure surfaces
        /// only as an exception from the COM call.
        /// </summary>
        public virtual void WriteClassifierFile(CWIMAQClassifier classifier, string path, CWIMAQWriteClassifierFileModes writeMode, [System.Runtime.InteropServices.OptionalAttribute()] object description) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteClassifierFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.WriteClassifierFile(classifier, path, writeMode, description);
        }
        
        /// <summary>
        /// The classifier is passed by reference, so after a successful read the caller's variable
        /// may point to a different object than the one passed in. Reading mode and the optional
        /// description go through unchanged.
        /// </summary>
        public virtual int ReadClassifierFile(ref CWIMAQClassifier classifier, string path, CWIMAQReadClassifierFileModes readMode, [System.Runtime.InteropServices.OptionalAttribute()] object description) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadClassifierFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadClassifierFile(ref classifier, path, readMode, description);
        }
        
        /// <summary>
        /// Returns a custom classifier object. Whether it can be passed as the CWIMAQClassifier
        /// that the file methods take depends on the control's types, which this class does not
        /// check.
        /// </summary>
        public virtual CWIMAQCustomClassifier CreateCWIMAQCustomClassifier() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCustomClassifier", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCustomClassifier();
        }
        
        /// <summary>
        /// Returns a new training-report object from the control on each call.
        /// </summary>
        public virtual CWIMAQNearestNeighborTrainingReport CreateCWIMAQNearestNeighborTrainingReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQNearestNeighborTrainingReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQNearestNeighborTrainingReport();
        }
        
        /// <summary>
        /// Returns a new engine-options object from the control on each call.
        /// </summary>
        public virtual CWIMAQNearestNeighborEngineOptions CreateCWIMAQNearestNeighborEngineOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQNearestNeighborEngineOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQNearestNeighborEngineOptions();
        }
        
        /// <summary>
        /// Returns a new particle-classifier object from the control on each call.
        /// </summary>
        public virtual CWIMAQParticleClassifier CreateCWIMAQParticleClassifier() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQParticleClassifier", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQParticleClassifier();
        }
        
        /// <summary>
        /// Returns a new classifier-report object from the control on each call.
        /// </summary>
        public virtual CWIMAQClassifierReport CreateCWIMAQClassifierReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQClassifierReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQClassifierReport();
        }
        
        /// <summary>
        /// Takes a typed point plus three optional values: a real-or-pixel value, an imaginary part
        /// and a 64-bit RGB value. The control picks among them by the image type; the wrapper
        /// forwards all three unchanged.
        /// </summary>
        public virtual int SetPixel2(CWIMAQImage destImage, CWIMAQPoint point, [System.Runtime.InteropServices.OptionalAttribute()] object pixelValueOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary, [System.Runtime.InteropServices.OptionalAttribute()] object rGBU64) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPixel2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPixel2(destImage, point, pixelValueOrReal, imaginary, rGBU64);
        }
        
        /// <summary>
        /// Has the same three optional value slots as SetPixel2 plus an optional mask. The older
        /// FillImage instead requires a float value.
        /// </summary>
        public virtual int FillImage2(CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object pixelOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary, [System.Runtime.InteropServices.OptionalAttribute()] object rGBU64, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FillImage2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FillImage2(destImage, pixelOrReal, imaginary, rGBU64, maskImage);
        }
        
        /// <summary>
        /// Returns an image-dialog object from the control; no other member here takes its type.
        /// </summary>
        public virtual CWIMAQImageDialog CreateCWIMAQImageDialog() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQImageDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQImageDialog();
        }
        
        /// <summary>
        /// Takes two pattern-match reports of the same type, an input set and a refined one. Both
        /// are passed by value, so refinement reaches the caller only through changes inside the
        /// second object.
        /// </summary>
        public virtual int RefineMatches(CWIMAQImage searchImage, CWIMAQImage template, CWIMAQMatchPatternOptions matchPatternOptions, CWIMAQPatternMatchReport patternMatchReport, CWIMAQPatternMatchReport refinedPatternMatchReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RefineMatches", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RefineMatches(searchImage, template, matchPatternOptions, patternMatchReport, refinedPatternMatchReport);
        }
        
        /// <summary>
        /// Has the same arguments as MatchPattern; the optional searchRectangle is forwarded as
        /// given.
        /// </summary>
        public virtual int MatchPattern2(CWIMAQImage searchImage, CWIMAQImage template, CWIMAQMatchPatternOptions matchPatternOptions, CWIMAQPatternMatchReport patternMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object searchRectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MatchPattern2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MatchPattern2(searchImage, template, matchPatternOptions, patternMatchReport, searchRectangle);
        }
        
        /// <summary>
        /// Returns an advanced match-options object that no signature here names.
        /// </summary>
        public virtual CWIMAQMatchPatternAdvancedOptions CreateCWIMAQMatchPatternAdvancedOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMatchPatternAdvancedOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMatchPatternAdvancedOptions();
        }
        
        /// <summary>
        /// Unlike LearnPattern, the single options argument is optional, so a template alone is
        /// enough to make the call.
        /// </summary>
        public virtual int LearnPattern2(CWIMAQImage template, [System.Runtime.InteropServices.OptionalAttribute()] object learnPatternOptions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnPattern2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnPattern2(template, learnPatternOptions);
        }
        
        /// <summary>
        /// Returns an advanced learn-options object that no signature here names.
        /// </summary>
        public virtual CWIMAQLearnPatternAdvancedOptions CreateCWIMAQLearnPatternAdvancedOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnPatternAdvancedOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnPatternAdvancedOptions();
        }
        
        /// <summary>
        /// Returns a rotation sub-options object that no signature here names.
        /// </summary>
        public virtual CWIMAQLearnPatternAdvancedRotationOptions CreateCWIMAQLearnPatternAdvancedRotationOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnPatternAdvancedRotationOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnPatternAdvancedRotationOptions();
        }
        
        /// <summary>
        /// Returns a shift sub-options object that no signature here names.
        /// </summary>
        public virtual CWIMAQLearnPatternAdvancedShiftOptions CreateCWIMAQLearnPatternAdvancedShiftOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnPatternAdvancedShiftOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnPatternAdvancedShiftOptions();
        }
        
        /// <summary>
        /// Returns the data type that ReadCustomData and WriteCustomData require.
        /// </summary>
        public virtual CWIMAQData CreateCWIMAQData() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQData();
        }
        
        /// <summary>
        /// Returns a video-session object from the control; no member here consumes it.
        /// </summary>
        public virtual CWIMAQAVISession CreateCWIMAQAVISession() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQAVISession", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQAVISession();
        }
        
        /// <summary>
        /// Clears measurementsArray and calls the control's _ParticleMeasurement_NET member instead
        /// of a member named ParticleMeasurement. The caller receives only what that member writes
        /// back. The calibrated and connectivity8 flags are optional objects.
        /// </summary>
        public virtual int ParticleMeasurement(CWIMAQImage sourceImage, CWIMAQMeasurementTypes measurementType, ref object measurementsArray, [System.Runtime.InteropServices.OptionalAttribute()] object calibrated, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ParticleMeasurement", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The reset guarantees that a reused array variable is not sent into the call.
            measurementsArray = null;
            return this.ocx._ParticleMeasurement_NET(sourceImage, measurementType, ref measurementsArray, calibrated, connectivity8);
        }
        
        /// <summary>
        /// Extends ColorHistogram2 with an optional whiteReference before the mask. All three plane
        /// reports are untyped optional objects, so a report can be skipped plane by plane.
        /// </summary>
        public virtual int ColorHistogram3(CWIMAQImage sourceImage, CWIMAQColorFormats colorFormat, [System.Runtime.InteropServices.OptionalAttribute()] object numberOfClasses, [System.Runtime.InteropServices.OptionalAttribute()] object plane1HistogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object plane2HistogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object plane3HistogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object whiteReference, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorHistogram3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColorHistogram3(sourceImage, colorFormat, numberOfClasses, plane1HistogramReport, plane2HistogramReport, plane3HistogramReport, whiteReference, maskImage);
        }
        
        /// <summary>
        /// Returns a colour object from the control; signatures here take it only through untyped
        /// optional arguments.
        /// </summary>
        public virtual CWIMAQCIEXYZColor CreateCWIMAQCIEXYZColor() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCIEXYZColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCIEXYZColor();
        }
        
        /// <summary>
        /// Returns the filter-data type that ParticleFilter2 requires.
        /// </summary>
        public virtual CWIMAQParticleFilter2Data CreateCWIMAQParticleFilter2Data() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQParticleFilter2Data", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQParticleFilter2Data();
        }
        
        /// <summary>
        /// Unlike ParticleFilter, this takes a numParticles reference, which is cleared before the
        /// plainly named control member is called. The removeMatches bool is passed by value.
        /// </summary>
        public virtual int ParticleFilter2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQParticleFilter2Data particleFilterData, bool removeMatches, ref object numParticles, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ParticleFilter2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Ensures the count read after the call comes only from the control.
            numParticles = null;
            return this.ocx.ParticleFilter2(sourceImage, destImage, particleFilterData, removeMatches, ref numParticles, connectivity8);
        }
        
        /// <summary>
        /// Takes a report of the type CreateCWIMAQParticleReport returns, with optional calibrated
        /// and connectivity8 flags.
        /// </summary>
        public virtual int ParticleReport(CWIMAQImage sourceImage, CWIMAQParticleReport particleReport, [System.Runtime.InteropServices.OptionalAttribute()] object calibrated, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ParticleReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ParticleReport(sourceImage, particleReport, calibrated, connectivity8);
        }
        
        /// <summary>
        /// Returns the report type that ParticleReport requires.
        /// </summary>
        public virtual CWIMAQParticleReport CreateCWIMAQParticleReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQParticleReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQParticleReport();
        }
        
        /// <summary>
        /// Returns a conversion-options object; ColorValueConversion2 accepts it only as its
        /// untyped optional last argument.
        /// </summary>
        public virtual CWIMAQColorValueConversionOptions CreateCWIMAQColorValueConversionOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQColorValueConversionOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQColorValueConversionOptions();
        }
        
        /// <summary>
        /// The three source planes are doubles passed by value. The three destination planes are
        /// ref doubles that are not reset, so callers should read them only after a successful
        /// return.
        /// </summary>
        public virtual int ColorValueConversion2(CWIMAQColorFormats sourceColorFormat, double sourcePlane1, double sourcePlane2, double sourcePlane3, CWIMAQColorFormats destColorFormat, ref double destPlane1, ref double destPlane2, ref double destPlane3, [System.Runtime.InteropServices.OptionalAttribute()] object options) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorValueConversion2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColorValueConversion2(sourceColorFormat, sourcePlane1, sourcePlane2, sourcePlane3, destColorFormat, ref destPlane1, ref destPlane2, ref destPlane3, options);
        }
        
        /// <summary>
        /// Only an optional connectivity flag follows the two images. Convex, further down, takes
        /// the two images alone.
        /// </summary>
        public virtual int ConvexHull(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvexHull", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ConvexHull(sourceImage, destImage, connectivity8);
        }
        
        /// <summary>
        /// The numParticles reference is cleared to null before the plainly named control member is
        /// called, as in WatershedTransform.
        /// </summary>
        public virtual int Label2(CWIMAQImage sourceImage, CWIMAQImage destImage, ref object numParticles, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Label2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A caller's leftover count from an earlier Label2 call is never passed back in.
            numParticles = null;
            return this.ocx.Label2(sourceImage, destImage, ref numParticles, connectivity8);
        }
        
        /// <summary>
        /// Takes points, options from CreateCWIMAQFitEllipseOptions and a report from
        /// CreateCWIMAQFitEllipseReport. FitEllipse takes the same points and report but no
        /// options.
        /// </summary>
        public virtual int FitEllipse2(CWIMAQPoints radialPoints, CWIMAQFitEllipseOptions fitEllipseOptions, CWIMAQFitEllipseReport fitEllipseReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FitEllipse2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FitEllipse2(radialPoints, fitEllipseOptions, fitEllipseReport);
        }
        
        /// <summary>
        /// Returns the options type that FitEllipse2 requires.
        /// </summary>
        public virtual CWIMAQFitEllipseOptions CreateCWIMAQFitEllipseOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFitEllipseOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFitEllipseOptions();
        }
        
        /// <summary>
        /// The circle counterpart of FitEllipse2: points, options from CreateCWIMAQFitCircleOptions
        /// and a report from CreateCWIMAQFitCircleReport.
        /// </summary>
        public virtual int FitCircle2(CWIMAQPoints radialPoints, CWIMAQFitCircleOptions fitCircleOptions, CWIMAQFitCircleReport fitCircleReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FitCircle2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FitCircle2(radialPoints, fitCircleOptions, fitCircleReport);
        }
        
        /// <summary>
        /// Returns the options type that FitCircle2 requires.
        /// </summary>
        public virtual CWIMAQFitCircleOptions CreateCWIMAQFitCircleOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFitCircleOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFitCircleOptions();
        }
        
        /// <summary>
        /// Same as Rotate plus a trailing optional maintainSize. The angle is a float passed
        /// unchanged, so its unit is whatever the control expects.
        /// </summary>
        public virtual int Rotate2(CWIMAQImage sourceImage, CWIMAQImage destImage, float angle, [System.Runtime.InteropServices.OptionalAttribute()] object fillValue, [System.Runtime.InteropServices.OptionalAttribute()] object interpolateMethod, [System.Runtime.InteropServices.OptionalAttribute()] object maintainSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Rotate2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Rotate2(sourceImage, destImage, angle, fillValue, interpolateMethod, maintainSize);
        }
        
        /// <summary>
        /// Returns the colour-information type that MatchColor and LearnColor both take.
        /// </summary>
        public virtual CWIMAQColorInformation CreateCWIMAQColorInformation() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQColorInformation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQColorInformation();
        }
        
        /// <summary>
        /// Returns the text-options type that DrawText2 requires.
        /// </summary>
        public virtual CWIMAQTextOptions CreateCWIMAQTextOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQTextOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQTextOptions();
        }
        
        /// <summary>
        /// Returns a histogram-options object; Histogram2 takes it only as its untyped optional
        /// third argument.
        /// </summary>
        public virtual CWIMAQHistogramOptions CreateCWIMAQHistogramOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQHistogramOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQHistogramOptions();
        }
        
        /// <summary>
        /// Returns a collection-of-arcs object that no signature here names.
        /// </summary>
        public virtual CWIMAQArcs CreateCWIMAQArcs() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQArcs", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQArcs();
        }
        
        /// <summary>
        /// Returns the options type shared by LearnCalibrationPoints and LearnCalibrationGrid.
        /// </summary>
        public virtual CWIMAQLearnCalibrationOptions CreateCWIMAQLearnCalibrationOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnCalibrationOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnCalibrationOptions();
        }
        
        /// <summary>
        /// Returns the calibration-points type that LearnCalibrationPoints requires.
        /// </summary>
        public virtual CWIMAQCalibrationPoints CreateCWIMAQCalibrationPoints() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCalibrationPoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCalibrationPoints();
        }
        
        /// <summary>
        /// The qualityScore float is passed by reference and not reset, so it holds the caller's
        /// value until the control writes it. Regions is optional.
        /// </summary>
        public virtual int LearnCalibrationPoints(CWIMAQImage imageToCalibrate, CWIMAQCalibrationPoints pixelToRealWorldMapping, CWIMAQLearnCalibrationOptions learnCalibrationOptions, ref float qualityScore, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnCalibrationPoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnCalibrationPoints(imageToCalibrate, pixelToRealWorldMapping, learnCalibrationOptions, ref qualityScore, regions);
        }
        
        /// <summary>
        /// The clipboardHasImage flag is a ref bool and is not reset. A caller that does not
        /// initialise it keeps its own value if the control leaves it untouched.
        /// </summary>
        public virtual int ReadImageFromClipboard(CWIMAQImage destImage, ref bool clipboardHasImage, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadImageFromClipboard", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadImageFromClipboard(destImage, ref clipboardHasImage, colorPalette);
        }
        
        /// <summary>
        /// Sends the image and an optional palette; the control's status is returned.
        /// </summary>
        public virtual int WriteImageToClipboard(CWIMAQImage sourceImage, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteImageToClipboard", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteImageToClipboard(sourceImage, colorPalette);
        }
        
        /// <summary>
        /// Returns the LCD-information type that ReadLCD and FindLCDSegments both take.
        /// </summary>
        public virtual CWIMAQLCDInformation CreateCWIMAQLCDInformation() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLCDInformation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLCDInformation();
        }
        
        /// <summary>
        /// Each Make method builds a geometry object from plain floats in a single call, where the
        /// matching Create method returns an object the caller must fill in. Here the six floats
        /// describe the oval bounds and the start and end angles.
        /// </summary>
        public virtual CWIMAQArc MakeArc(float ovalLeft, float ovalTop, float ovalWidth, float ovalHeight, float startAngle, float endAngle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeArc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakeArc(ovalLeft, ovalTop, ovalWidth, ovalHeight, startAngle, endAngle);
        }
        
        /// <summary>
        /// The two arrays are untyped objects. Nothing here checks that they have the same length;
        /// for example, three x values with two y values reach the control as they are.
        /// </summary>
        public virtual CWIMAQPoints MakePoints(object xPointArray, object yPointArray) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakePoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakePoints(xPointArray, yPointArray);
        }
        
        /// <summary>
        /// Builds a rotated rectangle from its centre, size and angle; the floats are forwarded
        /// without any range check.
        /// </summary>
        public virtual CWIMAQRotatedRectangle MakeRotatedRectangle(float centerX, float centerY, float width, float height, float angle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeRotatedRectangle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakeRotatedRectangle(centerX, centerY, width, height, angle);
        }
        
        /// <summary>
        /// Builds an oval from a left, top, width and height bounding box.
        /// </summary>
        public virtual CWIMAQOval MakeOval(float left, float top, float width, float height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeOval", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakeOval(left, top, width, height);
        }
        
        /// <summary>
        /// Builds a rectangle from left, top, width and height, the same four floats MakeOval
        /// takes.
        /// </summary>
        public virtual CWIMAQRectangle MakeRectangle(float left, float top, float width, float height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeRectangle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakeRectangle(left, top, width, height);
        }
        
        /// <summary>
        /// Builds a line from two endpoints. A zero-length line, such as (5,5) to (5,5), is
        /// forwarded without complaint.
        /// </summary>
        public virtual CWIMAQLine MakeLine(float x1, float y1, float x2, float y2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakeLine(x1, y1, x2, y2);
        }
        
        /// <summary>
        /// Returns a point of the type taken by methods such as SetPixel2, MagicWand2 and
        /// FindIntersectionPoint.
        /// </summary>
        public virtual CWIMAQPoint MakePoint(float x, float y) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakePoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakePoint(x, y);
        }
        
        /// <summary>
        /// Builds an annulus of the type Unwrap takes. The inner and outer radii are not compared
        /// here.
        /// </summary>
        public virtual CWIMAQAnnulus MakeAnnulus(float centerX, float centerY, float innerRadius, float outerRadius, float startAngle, float endAngle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeAnnulus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MakeAnnulus(centerX, centerY, innerRadius, outerRadius, startAngle, endAngle);
        }
        
        /// <summary>
        /// Copies one plane selected by the enum from the source into the destination image.
        /// </summary>
        public virtual int ExtractSingleColorPlane(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQColorPlanes colorPlane) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtractSingleColorPlane", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExtractSingleColorPlane(sourceImage, destImage, colorPlane);
        }
        
        /// <summary>
        /// Returns the report type that DetectPeaksOrValleys requires.
        /// </summary>
        public virtual CWIMAQPeakValleyReport CreateCWIMAQPeakValleyReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQPeakValleyReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQPeakValleyReport();
        }
        
        /// <summary>
        /// Same as ColorHistogram3 without the whiteReference argument.
        /// </summary>
        public virtual int ColorHistogram2(CWIMAQImage sourceImage, CWIMAQColorFormats colorFormat, [System.Runtime.InteropServices.OptionalAttribute()] object numberOfClasses, [System.Runtime.InteropServices.OptionalAttribute()] object plane1HistogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object plane2HistogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object plane3HistogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorHistogram2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColorHistogram2(sourceImage, colorFormat, numberOfClasses, plane1HistogramReport, plane2HistogramReport, plane3HistogramReport, maskImage);
        }
        
        /// <summary>
        /// The options and mask are optional objects. The report has the type
        /// CreateCWIMAQHistogramReport returns, the same report Equalize takes.
        /// </summary>
        public virtual int Histogram2(CWIMAQImage sourceImage, CWIMAQHistogramReport histogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object histogramOptions, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Histogram2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Histogram2(sourceImage, histogramReport, histogramOptions, maskImage);
        }
        
        /// <summary>
        /// Returns the options type that BCGTransform requires. ColorBCGTransform takes per-plane
        /// options only as untyped optional arguments.
        /// </summary>
        public virtual CWIMAQBCGOptions CreateCWIMAQBCGOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQBCGOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQBCGOptions();
        }
        
        /// <summary>
        /// Returns the report type used by LinearAverages and LinearAverages2.
        /// </summary>
        public virtual CWIMAQLinearAveragesReport CreateCWIMAQLinearAveragesReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLinearAveragesReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLinearAveragesReport();
        }
        
        /// <summary>
        /// Returns a palette object; the file readers and writers take palettes only as untyped
        /// optional colorPalette arguments.
        /// </summary>
        public virtual CWIMAQPalette CreateCWIMAQPalette() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQPalette", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQPalette();
        }
        
        /// <summary>
        /// The format enum is required; only colorPalette is optional.
        /// </summary>
        public virtual int WriteImage(CWIMAQImage sourceImage, string path, CWIMAQFileFormats format, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteImage(sourceImage, path, format, colorPalette);
        }
        
        /// <summary>
        /// Reads into an existing destination image that the caller supplies. The wrapper never
        /// creates it.
        /// </summary>
        public virtual int ReadImage(CWIMAQImage destImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadImage(destImage, path, colorPalette);
        }
        
        /// <summary>
        /// Has the same arguments as Circles, forwarded in the same order to a differently named
        /// control member.
        /// </summary>
        public virtual int FindCircles(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQCirclesReport circlesReport, [System.Runtime.InteropServices.OptionalAttribute()] object minRadius, [System.Runtime.InteropServices.OptionalAttribute()] object maxRadius) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindCircles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindCircles(sourceImage, destImage, circlesReport, minRadius, maxRadius);
        }
        
        /// <summary>
        /// Typed-point version of MagicWand, which takes integer x and y coordinates instead.
        /// </summary>
        public virtual int MagicWand2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQPoint origin, [System.Runtime.InteropServices.OptionalAttribute()] object tolerance, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8, [System.Runtime.InteropServices.OptionalAttribute()] object replacementValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MagicWand2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MagicWand2(sourceImage, destImage, origin, tolerance, connectivity8, replacementValue);
        }
        
        /// <summary>
        /// The particleReport argument is an untyped object even though report types exist in this
        /// class, so any type compiles. The sourceImage argument is optional here, unlike almost
        /// everywhere else.
        /// </summary>
        public virtual int SelectParticles(CWIMAQParticleSelectionData particleSelectionData, object particleReport, [System.Runtime.InteropServices.OptionalAttribute()] object sourceImage, [System.Runtime.InteropServices.OptionalAttribute()] object rejectBorderParticles) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectParticles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SelectParticles(particleSelectionData, particleReport, sourceImage, rejectBorderParticles);
        }
        
        /// <summary>
        /// Returns the threshold-data type that MultiThreshold2 requires.
        /// </summary>
        public virtual CWIMAQMultiThresholdData CreateCWIMAQMultiThresholdData() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMultiThresholdData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMultiThresholdData();
        }
        
        /// <summary>
        /// Returns the selection-data type that SelectParticles requires.
        /// </summary>
        public virtual CWIMAQParticleSelectionData CreateCWIMAQParticleSelectionData() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQParticleSelectionData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQParticleSelectionData();
        }
        
        /// <summary>
        /// Clears interpolatedArray and calls the control's _InterpolatePoints_NET member, so the
        /// caller gets back only the control's result or null.
        /// </summary>
        public virtual int InterpolatePoints(CWIMAQImage sourceImage, CWIMAQPoints coordinates, CWIMAQInterpolateMethods interpolationMethod, CWIMAQSubPixelAccuracyValues subPixelAccuracy, ref object interpolatedArray) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InterpolatePoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The array is reset so stale values from a previous call are never handed to the
            // control.
            interpolatedArray = null;
            return this.ocx._InterpolatePoints_NET(sourceImage, coordinates, interpolationMethod, subPixelAccuracy, ref interpolatedArray);
        }
        
        /// <summary>
        /// Clears distances and calls _FindPointDistances_NET; the points object itself passes by
        /// value.
        /// </summary>
        public virtual int FindPointDistances(CWIMAQPoints points, ref object distances) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindPointDistances", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Guarantees the distances variable starts empty for this call.
            distances = null;
            return this.ocx._FindPointDistances_NET(points, ref distances);
        }
        
        /// <summary>
        /// The width argument is a ref int and is not reset before the call. Options come from
        /// CreateCWIMAQTextOptions, and the invert flag is optional.
        /// </summary>
        public virtual int DrawText2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQPoint origin, CWIMAQTextOptions textOptions, string text, ref int width, [System.Runtime.InteropServices.OptionalAttribute()] object invert) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawText2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawText2(sourceImage, destImage, origin, textOptions, text, ref width, invert);
        }
        
        /// <summary>
        /// Takes an optional rectangle where Correlate takes four integers for the region.
        /// </summary>
        public virtual int Correlate2(CWIMAQImage sourceImage, CWIMAQImage patternImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object rectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Correlate2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Correlate2(sourceImage, patternImage, destImage, rectangle);
        }
        
        /// <summary>
        /// Takes a line and a profile report of the type CreateCWIMAQProfileReport returns.
        /// </summary>
        public virtual int LineProfile2(CWIMAQImage sourceImage, CWIMAQLine line, CWIMAQProfileReport profileReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LineProfile2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LineProfile2(sourceImage, line, profileReport);
        }
        
        /// <summary>
        /// Rectangle form of Expand. Its optional rectangle replaces the four required integers
        /// Expand takes.
        /// </summary>
        public virtual int Expand2(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object rectangle, [System.Runtime.InteropServices.OptionalAttribute()] object xDuplication, [System.Runtime.InteropServices.OptionalAttribute()] object yDuplication) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Expand2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Expand2(sourceImage, destImage, rectangle, xDuplication, yDuplication);
        }
        
        /// <summary>
        /// Rectangle form of Extract; the subsample factors are optional objects.
        /// </summary>
        public virtual int Extract2(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object rectangle, [System.Runtime.InteropServices.OptionalAttribute()] object xSubsample, [System.Runtime.InteropServices.OptionalAttribute()] object ySubsample) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Extract2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Extract2(sourceImage, destImage, rectangle, xSubsample, ySubsample);
        }
        
        /// <summary>
        /// The new width and height are required ints and the rectangle is optional. Resample
        /// instead takes the region as four required integers.
        /// </summary>
        public virtual int Resample2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQInterpolateMethods method, int newWidth, int newHeight, [System.Runtime.InteropServices.OptionalAttribute()] object rectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Resample2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Resample2(sourceImage, destImage, method, newWidth, newHeight, rectangle);
        }
        
        /// <summary>
        /// Clears array and calls _GetLine2_NET, so the line's values come back only through that
        /// member.
        /// </summary>
        public virtual int GetLine2(CWIMAQImage sourceImage, CWIMAQLine line, ref object array) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLine2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A previously filled array is never passed back into the call.
            array = null;
            return this.ocx._GetLine2_NET(sourceImage, line, ref array);
        }
        
        /// <summary>
        /// Writes the caller's array, passed by value, along a typed line. GetLine2 reads along the
        /// same line type.
        /// </summary>
        public virtual int SetLine2(CWIMAQImage destImage, CWIMAQLine line, object array) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLine2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetLine2(destImage, line, array);
        }
        
        /// <summary>
        /// Oval-object form of DrawOval, which takes the bounds as four integers instead.
        /// </summary>
        public virtual int DrawOval2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQOval oval, CWIMAQDrawModes drawMode, [System.Runtime.InteropServices.OptionalAttribute()] object grayLevel) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawOval2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawOval2(sourceImage, destImage, oval, drawMode, grayLevel);
        }
        
        /// <summary>
        /// Rectangle-object form of DrawRect, which takes the bounds as four integers instead.
        /// </summary>
        public virtual int DrawRect2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQRectangle rectangle, CWIMAQDrawModes drawMode, [System.Runtime.InteropServices.OptionalAttribute()] object grayLevel) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawRect2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawRect2(sourceImage, destImage, rectangle, drawMode, grayLevel);
        }
        
        /// <summary>
        /// Line-object form of DrawLine, which takes two integer endpoints instead.
        /// </summary>
        public virtual int DrawLine2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQLine line, CWIMAQDrawModes drawMode, [System.Runtime.InteropServices.OptionalAttribute()] object grayLevel) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawLine2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawLine2(sourceImage, destImage, line, drawMode, grayLevel);
        }
        
        /// <summary>
        /// Typed multi-threshold data form of MultiThreshold, which takes CWIMAQThresholdData
        /// instead.
        /// </summary>
        public virtual int MultiThreshold2(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQMultiThresholdData multiThresholdData) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiThreshold2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MultiThreshold2(sourceImage, destImage, multiThresholdData);
        }
        
        /// <summary>
        /// Has the same arguments as GrayEdge, forwarded to a differently named control member.
        /// </summary>
        public virtual int EdgeFilter(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQGrayEdgeMethods edgeMethod, [System.Runtime.InteropServices.OptionalAttribute()] object threshold, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EdgeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.EdgeFilter(sourceImage, destImage, edgeMethod, threshold, maskImage);
        }
        
        /// <summary>
        /// The edgeCoordinates argument is a points object passed by value, so results reach the
        /// caller only through that object. The process and edgeReport arguments are untyped
        /// optional objects.
        /// </summary>
        public virtual int FindEdges2(CWIMAQImage sourceImage, CWIMAQPoints points, CWIMAQEdgeOptions edgeOptions, CWIMAQPoints edgeCoordinates, [System.Runtime.InteropServices.OptionalAttribute()] object process, [System.Runtime.InteropServices.OptionalAttribute()] object edgeReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindEdges2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindEdges2(sourceImage, points, edgeOptions, edgeCoordinates, process, edgeReport);
        }
        
        /// <summary>
        /// Returns the report type that ReadBarcode requires.
        /// </summary>
        public virtual CWIMAQBarcodeReport CreateCWIMAQBarcodeReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQBarcodeReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQBarcodeReport();
        }
        
        /// <summary>
        /// The caliper options and caliper report come from CreateCWIMAQCaliperOptions and
        /// CreateCWIMAQCaliperReport. The edge options are only an untyped optional argument here.
        /// </summary>
        public virtual int Caliper2(CWIMAQImage sourceImage, CWIMAQPoints points, CWIMAQCaliperOptions caliperOptions, CWIMAQCaliperReport caliperReport, [System.Runtime.InteropServices.OptionalAttribute()] object edgeOptions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Caliper2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Caliper2(sourceImage, points, caliperOptions, caliperReport, edgeOptions);
        }
        
        /// <summary>
        /// Returns the options type that Caliper2 requires.
        /// </summary>
        public virtual CWIMAQCaliperOptions CreateCWIMAQCaliperOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCaliperOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCaliperOptions();
        }
        
        /// <summary>
        /// Returns the options type shared by MatchPattern, MatchPattern2 and RefineMatches.
        /// </summary>
        public virtual CWIMAQMatchPatternOptions CreateCWIMAQMatchPatternOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMatchPatternOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMatchPatternOptions();
        }
        
        /// <summary>
        /// Colour-pattern counterpart of MatchPattern: the options type comes from
        /// CreateCWIMAQMatchColorPatternOptions, and the report type is the same.
        /// </summary>
        public virtual int MatchColorPattern(CWIMAQImage searchImage, CWIMAQImage template, CWIMAQMatchColorPatternOptions matchColorPatternOptions, CWIMAQPatternMatchReport patternMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object searchRectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MatchColorPattern", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MatchColorPattern(searchImage, template, matchColorPatternOptions, patternMatchReport, searchRectangle);
        }
        
        /// <summary>
        /// Both arguments are required. Unlike LearnPattern2, the options object cannot be left
        /// out.
        /// </summary>
        public virtual int LearnColorPattern(CWIMAQImage pattern, CWIMAQLearnColorPatternOptions learnColorPatternOptions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnColorPattern", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnColorPattern(pattern, learnColorPatternOptions);
        }
        
        /// <summary>
        /// Returns the options type that MatchColorPattern requires.
        /// </summary>
        public virtual CWIMAQMatchColorPatternOptions CreateCWIMAQMatchColorPatternOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMatchColorPatternOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMatchColorPatternOptions();
        }
        
        /// <summary>
        /// Returns the options type that LearnColorPattern requires.
        /// </summary>
        public virtual CWIMAQLearnColorPatternOptions CreateCWIMAQLearnColorPatternOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnColorPatternOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnColorPatternOptions();
        }
        
        /// <summary>
        /// Has the same arguments as WriteImage except that there is no format enum.
        /// </summary>
        public virtual int WriteImageAndVisionInfo(CWIMAQImage sourceImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteImageAndVisionInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteImageAndVisionInfo(sourceImage, path, colorPalette);
        }
        
        /// <summary>
        /// Has the same arguments as ReadImage, forwarded to a differently named control member.
        /// </summary>
        public virtual int ReadImageAndVisionInfo(CWIMAQImage destImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadImageAndVisionInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadImageAndVisionInfo(destImage, path, colorPalette);
        }
        
        /// <summary>
        /// A void method: the error code and optional source go to the control, and whatever the
        /// control does with them surfaces as its own exception or side effect.
        /// </summary>
        public virtual void RaiseError(int errorCode, [System.Runtime.InteropServices.OptionalAttribute()] object source) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RaiseError", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RaiseError(errorCode, source);
        }
        
        /// <summary>
        /// Returns the report type used by both coordinate conversion methods.
        /// </summary>
        public virtual CWIMAQCoordinatesReport CreateCWIMAQCoordinatesReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCoordinatesReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCoordinatesReport();
        }
        
        /// <summary>
        /// Returns the report type that GetCalibrationInformation requires.
        /// </summary>
        public virtual CWIMAQCalibrationReport CreateCWIMAQCalibrationReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCalibrationReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCalibrationReport();
        }
        
        /// <summary>
        /// Returns the grid-options type that LearnCalibrationGrid requires.
        /// </summary>
        public virtual CWIMAQCalibrationGridOptions CreateCWIMAQCalibrationGridOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCalibrationGridOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCalibrationGridOptions();
        }
        
        /// <summary>
        /// The operand is an untyped object, so the same call shape serves an image or a constant.
        /// Min, Max, Add and the other arithmetic methods share this shape.
        /// </summary>
        public virtual int AbsoluteDifference(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AbsoluteDifference", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AbsoluteDifference(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// Returns the options type that SetSimpleCalibration requires.
        /// </summary>
        public virtual CWIMAQSimpleCalibrationOptions CreateCWIMAQSimpleCalibrationOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQSimpleCalibrationOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQSimpleCalibrationOptions();
        }
        
        /// <summary>
        /// The angle is a ref double and is not reset; it keeps the caller's value unless the
        /// control writes it.
        /// </summary>
        public virtual int FindAngleBetweenLines(CWIMAQLine line1, CWIMAQLine line2, ref double angle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindAngleBetweenLines", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindAngleBetweenLines(line1, line2, ref angle);
        }
        
        /// <summary>
        /// The distance is returned through a ref double that is not reset, as with
        /// FindAngleBetweenLines.
        /// </summary>
        public virtual int FindDistanceFromPointToLine(CWIMAQLine line, CWIMAQPoint point, ref double distance) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindDistanceFromPointToLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindDistanceFromPointToLine(line, point, ref distance);
        }
        
        /// <summary>
        /// Returns the report type taken by both FitEllipse and FitEllipse2.
        /// </summary>
        public virtual CWIMAQFitEllipseReport CreateCWIMAQFitEllipseReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFitEllipseReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFitEllipseReport();
        }
        
        /// <summary>
        /// Returns the report type taken by both FitCircle and FitCircle2.
        /// </summary>
        public virtual CWIMAQFitCircleReport CreateCWIMAQFitCircleReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFitCircleReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFitCircleReport();
        }
        
        /// <summary>
        /// Returns the report type that FitLine requires.
        /// </summary>
        public virtual CWIMAQFitLineReport CreateCWIMAQFitLineReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFitLineReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFitLineReport();
        }
        
        /// <summary>
        /// Returns a line-equation object that no signature here names.
        /// </summary>
        public virtual CWIMAQLineEquation CreateCWIMAQLineEquation() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLineEquation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLineEquation();
        }
        
        /// <summary>
        /// Shares its eight-argument shape with Spoke and Rake; only the scan-direction enum type
        /// and the name of the last optional argument differ. All three take the report type
        /// CreateCWIMAQEdgeCoordinatesReport returns.
        /// </summary>
        public virtual int ConcentricRake(CWIMAQImage sourceImage, CWIMAQRegions regions, CWIMAQConcentricRakeScanDirections scanDirection, CWIMAQEdgeCoordinatesReport edgeCoordinatesReport, [System.Runtime.InteropServices.OptionalAttribute()] object edgeOptions, [System.Runtime.InteropServices.OptionalAttribute()] object process, [System.Runtime.InteropServices.OptionalAttribute()] object stepSize, [System.Runtime.InteropServices.OptionalAttribute()] object arcCoordinates) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConcentricRake", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ConcentricRake(sourceImage, regions, scanDirection, edgeCoordinatesReport, edgeOptions, process, stepSize, arcCoordinates);
        }
        
        /// <summary>
        /// Same shape as ConcentricRake and Rake, with a spoke scan-direction enum and optional
        /// lineCoordinates.
        /// </summary>
        public virtual int Spoke(CWIMAQImage sourceImage, CWIMAQRegions regions, CWIMAQSpokeScanDirections scanDirection, CWIMAQEdgeCoordinatesReport edgeCoordinatesReport, [System.Runtime.InteropServices.OptionalAttribute()] object edgeOptions, [System.Runtime.InteropServices.OptionalAttribute()] object process, [System.Runtime.InteropServices.OptionalAttribute()] object stepSize, [System.Runtime.InteropServices.OptionalAttribute()] object lineCoordinates) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Spoke", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Spoke(sourceImage, regions, scanDirection, edgeCoordinatesReport, edgeOptions, process, stepSize, lineCoordinates);
        }
        
        /// <summary>
        /// Point-object form of Centroid. The result goes into the passed CWIMAQPoint rather than
        /// into two ref floats.
        /// </summary>
        public virtual int Centroid2(CWIMAQImage sourceImage, CWIMAQPoint centroid, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Centroid2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Centroid2(sourceImage, centroid, maskImage);
        }
        
        /// <summary>
        /// The regions, replaceValue and interpolateMethod arguments are all optional objects.
        /// </summary>
        public virtual int CorrectCalibratedImage(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object regions, [System.Runtime.InteropServices.OptionalAttribute()] object replaceValue, [System.Runtime.InteropServices.OptionalAttribute()] object interpolateMethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CorrectCalibratedImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CorrectCalibratedImage(sourceImage, destImage, regions, replaceValue, interpolateMethod);
        }
        
        /// <summary>
        /// Takes a calibrated image, the points to convert and a coordinates report; it is the
        /// inverse direction of ConvertRealWorldToPixelCoordinates.
        /// </summary>
        public virtual int ConvertPixelToRealWorldCoordinates(CWIMAQImage calibratedImage, CWIMAQPoints pixelCoordinates, CWIMAQCoordinatesReport realWorldCoordinatesReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvertPixelToRealWorldCoordinates", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ConvertPixelToRealWorldCoordinates(calibratedImage, pixelCoordinates, realWorldCoordinatesReport);
        }
        
        /// <summary>
        /// Mirror of the method above with the same three argument types, converting the other way.
        /// </summary>
        public virtual int ConvertRealWorldToPixelCoordinates(CWIMAQImage calibratedImage, CWIMAQPoints realWorldCoordinates, CWIMAQCoordinatesReport pixelCoordinatesReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvertRealWorldToPixelCoordinates", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ConvertRealWorldToPixelCoordinates(calibratedImage, realWorldCoordinates, pixelCoordinatesReport);
        }
        
        /// <summary>
        /// Takes the report type CreateCWIMAQCalibrationReport returns.
        /// </summary>
        public virtual int GetCalibrationInformation(CWIMAQImage calibratedImage, CWIMAQCalibrationReport calibrationReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCalibrationInformation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCalibrationInformation(calibratedImage, calibrationReport);
        }
        
        /// <summary>
        /// The first image is the one passed as the calibrated source and the second receives its
        /// calibration. Swapping them compiles, because both share one type.
        /// </summary>
        public virtual int SetCalibrationInformation(CWIMAQImage calibratedImage, CWIMAQImage imageToCalibrate) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCalibrationInformation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetCalibrationInformation(calibratedImage, imageToCalibrate);
        }
        
        /// <summary>
        /// The grid options and learn options come from the factories in this class. The
        /// qualityScore ref float is not reset before the call.
        /// </summary>
        public virtual int LearnCalibrationGrid(CWIMAQImage imageToCalibrate, CWIMAQCalibrationGridOptions calibrationGridOptions, CWIMAQLearnCalibrationOptions learnCalibrationOptions, ref float qualityScore, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnCalibrationGrid", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnCalibrationGrid(imageToCalibrate, calibrationGridOptions, learnCalibrationOptions, ref qualityScore, regions);
        }
        
        /// <summary>
        /// Takes options of the type CreateCWIMAQSimpleCalibrationOptions returns.
        /// </summary>
        public virtual int SetSimpleCalibration(CWIMAQImage imageToCalibrate, CWIMAQSimpleCalibrationOptions simpleCalibrationOptions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSimpleCalibration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetSimpleCalibration(imageToCalibrate, simpleCalibrationOptions);
        }
        
        /// <summary>
        /// Takes reference points, an axis-orientation enum and a coordinate system of the type
        /// CreateCWIMAQCoordinateSystem returns.
        /// </summary>
        public virtual int BuildCoordinateSystem(CWIMAQPoints referencePoints, CWIMAQAxisOrientations axisOrientation, CWIMAQCoordinateSystem coordinateSystem) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BuildCoordinateSystem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.BuildCoordinateSystem(referencePoints, axisOrientation, coordinateSystem);
        }
        
        /// <summary>
        /// Options-free form of FitEllipse2 sharing its report type.
        /// </summary>
        public virtual int FitEllipse(CWIMAQPoints radialPoints, CWIMAQFitEllipseReport fitEllipseReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FitEllipse", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FitEllipse(radialPoints, fitEllipseReport);
        }
        
        /// <summary>
        /// Options-free form of FitCircle2 sharing its report type.
        /// </summary>
        public virtual int FitCircle(CWIMAQPoints radialPoints, CWIMAQFitCircleReport fitCircleReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FitCircle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FitCircle(radialPoints, fitCircleReport);
        }
        
        /// <summary>
        /// The area is a ref float and is not reset. With fewer than three vertices, any error
        /// depends entirely on the control.
        /// </summary>
        public virtual int FindPolygonArea(CWIMAQPoints vertices, ref float area) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindPolygonArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindPolygonArea(vertices, ref area);
        }
        
        /// <summary>
        /// The result goes into the midLine object the caller passes, which is not replaced.
        /// </summary>
        public virtual int FindMidLine(CWIMAQLine line, CWIMAQPoint point, CWIMAQLine midLine) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindMidLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindMidLine(line, point, midLine);
        }
        
        /// <summary>
        /// The result goes into the bisectingLine object the caller passes.
        /// </summary>
        public virtual int FindBisectingLine(CWIMAQLine line1, CWIMAQLine line2, CWIMAQLine bisectingLine) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindBisectingLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindBisectingLine(line1, line2, bisectingLine);
        }
        
        /// <summary>
        /// The result goes into the perpendicularLine object the caller passes.
        /// </summary>
        public virtual int FindPerpendicularLine(CWIMAQLine line, CWIMAQPoint point, CWIMAQLine perpendicularLine) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindPerpendicularLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindPerpendicularLine(line, point, perpendicularLine);
        }
        
        /// <summary>
        /// The result goes into the intersectionPoint object the caller passes. Whether parallel
        /// lines fail is decided by the control.
        /// </summary>
        public virtual int FindIntersectionPoint(CWIMAQLine line1, CWIMAQLine line2, CWIMAQPoint intersectionPoint) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindIntersectionPoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindIntersectionPoint(line1, line2, intersectionPoint);
        }
        
        /// <summary>
        /// The minimumScore, pixelRadius and maximumIterations arguments are optional objects
        /// forwarded without checks.
        /// </summary>
        public virtual int FitLine(CWIMAQPoints points, CWIMAQFitLineReport fitLineReport, [System.Runtime.InteropServices.OptionalAttribute()] object minimumScore, [System.Runtime.InteropServices.OptionalAttribute()] object pixelRadius, [System.Runtime.InteropServices.OptionalAttribute()] object maximumIterations) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FitLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FitLine(points, fitLineReport, minimumScore, pixelRadius, maximumIterations);
        }
        
        /// <summary>
        /// Returns a lines collection that no signature here names.
        /// </summary>
        public virtual CWIMAQLines CreateCWIMAQLines() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLines", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLines();
        }
        
        /// <summary>
        /// Returns the points type that many measurement methods here take.
        /// </summary>
        public virtual CWIMAQPoints CreateCWIMAQPoints() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQPoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQPoints();
        }
        
        /// <summary>
        /// Returns an empty arc object, where MakeArc builds one from six floats.
        /// </summary>
        public virtual CWIMAQArc CreateCWIMAQArc() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQArc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQArc();
        }
        
        /// <summary>
        /// Returns the report type that Rake, Spoke and ConcentricRake require.
        /// </summary>
        public virtual CWIMAQEdgeCoordinatesReport CreateCWIMAQEdgeCoordinatesReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQEdgeCoordinatesReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQEdgeCoordinatesReport();
        }
        
        /// <summary>
        /// Same eight-argument shape as Spoke and ConcentricRake, using the rake scan-direction
        /// enum.
        /// </summary>
        public virtual int Rake(CWIMAQImage sourceImage, CWIMAQRegions regions, CWIMAQRakeScanDirections scanDirection, CWIMAQEdgeCoordinatesReport edgeCoordinatesReport, [System.Runtime.InteropServices.OptionalAttribute()] object edgeOptions, [System.Runtime.InteropServices.OptionalAttribute()] object process, [System.Runtime.InteropServices.OptionalAttribute()] object stepSize, [System.Runtime.InteropServices.OptionalAttribute()] object lineCoordinates) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Rake", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Rake(sourceImage, regions, scanDirection, edgeCoordinatesReport, edgeOptions, process, stepSize, lineCoordinates);
        }
        
        /// <summary>
        /// Returns the edge-options type that FindEdges2 and LineGauge2 require.
        /// </summary>
        public virtual CWIMAQEdgeOptions CreateCWIMAQEdgeOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQEdgeOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQEdgeOptions();
        }
        
        /// <summary>
        /// Clears coefficientsArray and calls _CalculateCoefficients_NET. The full particle report
        /// has the same type Particle and ParticleDiscrimination take.
        /// </summary>
        public virtual int CalculateCoefficients(CWIMAQImage sourceImage, CWIMAQParticleParameters parameter, CWIMAQFullParticleReport fullParticleReport, ref object coefficientsArray) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CalculateCoefficients", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The reset makes the returned coefficients depend only on this call.
            coefficientsArray = null;
            return this.ocx._CalculateCoefficients_NET(sourceImage, parameter, fullParticleReport, ref coefficientsArray);
        }
        
        /// <summary>
        /// Clears angles and calls _GetAngles2_NET; the optional vertexPoint follows the ref
        /// argument.
        /// </summary>
        public virtual int GetAngles2(CWIMAQPoints coordinates, ref object angles, [System.Runtime.InteropServices.OptionalAttribute()] object vertexPoint) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAngles2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A caller-held angles array is never sent to the control.
            angles = null;
            return this.ocx._GetAngles2_NET(coordinates, ref angles, vertexPoint);
        }
        
        /// <summary>
        /// Both region sets and both coordinate systems are passed by value. The destination set is
        /// changed only through its own object.
        /// </summary>
        public virtual int TransformRegions(CWIMAQRegions sourceRegions, CWIMAQRegions destinationRegions, CWIMAQCoordinateSystem referenceCoordinateSystem, CWIMAQCoordinateSystem measurementCoordinateSystem) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TransformRegions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.TransformRegions(sourceRegions, destinationRegions, referenceCoordinateSystem, measurementCoordinateSystem);
        }
        
        /// <summary>
        /// Clears distances, then calls _LineGauge2_NET. The two coordinate systems and the offsets
        /// are optional objects after the ref argument.
        /// </summary>
        public virtual int LineGauge2(CWIMAQImage sourceImage, CWIMAQLine line, CWIMAQEdgeOptions edgeOptions, CWIMAQLineGaugeMeasurements measurementType, ref object distances, [System.Runtime.InteropServices.OptionalAttribute()] object referenceCoordinateSystem, [System.Runtime.InteropServices.OptionalAttribute()] object measurementCoordinateSystem, [System.Runtime.InteropServices.OptionalAttribute()] object offsets) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LineGauge2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Keeps a previous gauge result out of the new call.
            distances = null;
            return this.ocx._LineGauge2_NET(sourceImage, line, edgeOptions, measurementType, ref distances, referenceCoordinateSystem, measurementCoordinateSystem, offsets);
        }
        
        /// <summary>
        /// Returns the coordinate-system type used by BuildCoordinateSystem and TransformRegions.
        /// </summary>
        public virtual CWIMAQCoordinateSystem CreateCWIMAQCoordinateSystem() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCoordinateSystem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCoordinateSystem();
        }
        
        /// <summary>
        /// Returns a freeform-region object that no signature here names.
        /// </summary>
        public virtual CWIMAQFreeregion CreateCWIMAQFreeregion() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFreeregion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFreeregion();
        }
        
        /// <summary>
        /// Returns a freeline object that no signature here names.
        /// </summary>
        public virtual CWIMAQFreeline CreateCWIMAQFreeline() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFreeline", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFreeline();
        }
        
        /// <summary>
        /// Returns a polygon object that no signature here names.
        /// </summary>
        public virtual CWIMAQPolygon CreateCWIMAQPolygon() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQPolygon", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQPolygon();
        }
        
        /// <summary>
        /// Returns a broken-line object that no signature here names.
        /// </summary>
        public virtual CWIMAQBrokenline CreateCWIMAQBrokenline() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQBrokenline", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQBrokenline();
        }
        
        /// <summary>
        /// Returns an empty rotated rectangle, where MakeRotatedRectangle builds one from five
        /// floats.
        /// </summary>
        public virtual CWIMAQRotatedRectangle CreateCWIMAQRotatedRectangle() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQRotatedRectangle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQRotatedRectangle();
        }
        
        /// <summary>
        /// Returns an empty oval of the type DrawOval2 takes.
        /// </summary>
        public virtual CWIMAQOval CreateCWIMAQOval() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQOval", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQOval();
        }
        
        /// <summary>
        /// Returns an empty rectangle of the type DrawRect2 takes.
        /// </summary>
        public virtual CWIMAQRectangle CreateCWIMAQRectangle() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQRectangle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQRectangle();
        }
        
        /// <summary>
        /// Returns an empty line of the type taken by DrawLine2, GetLine2, SetLine2 and the line
        /// geometry methods.
        /// </summary>
        public virtual CWIMAQLine CreateCWIMAQLine() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLine();
        }
        
        /// <summary>
        /// Returns an empty point; MakePoint builds one from two floats instead.
        /// </summary>
        public virtual CWIMAQPoint CreateCWIMAQPoint() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQPoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQPoint();
        }
        
        /// <summary>
        /// Returns an empty annulus of the type Unwrap takes.
        /// </summary>
        public virtual CWIMAQAnnulus CreateCWIMAQAnnulus() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQAnnulus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQAnnulus();
        }
        
        /// <summary>
        /// Returns the file-information type that GetFileInformation requires.
        /// </summary>
        public virtual CWIMAQFileInformation CreateCWIMAQFileInformation() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFileInformation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFileInformation();
        }
        
        /// <summary>
        /// Object form of GetFileInfo. The result goes into the passed CWIMAQFileInformation
        /// instead of four ref values.
        /// </summary>
        public virtual int GetFileInformation(string path, CWIMAQFileInformation fileInformation) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileInformation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFileInformation(path, fileInformation);
        }
        
        /// <summary>
        /// The annulus is required; baselineOrientation and interpolationMethod are optional
        /// objects.
        /// </summary>
        public virtual int Unwrap(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQAnnulus annulus, [System.Runtime.InteropServices.OptionalAttribute()] object baselineOrientation, [System.Runtime.InteropServices.OptionalAttribute()] object interpolationMethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Unwrap", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Unwrap(sourceImage, destImage, annulus, baselineOrientation, interpolationMethod);
        }
        
        /// <summary>
        /// The result goes into the passed points object, not a ref array.
        /// </summary>
        public virtual int GetPointsOnLine(CWIMAQLine line, CWIMAQPoints points) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPointsOnLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPointsOnLine(line, points);
        }
        
        /// <summary>
        /// Clears array and calls _ComplexPlaneToArray_NET. Note that the ref argument comes before
        /// the plane enum here.
        /// </summary>
        public virtual int ComplexPlaneToArray(CWIMAQImage sourceImage, ref object array, CWIMAQComplexPlanes plane, [System.Runtime.InteropServices.OptionalAttribute()] object rectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ComplexPlaneToArray", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Ensures only the control's result lands in the caller's array variable.
            array = null;
            return this.ocx._ComplexPlaneToArray_NET(sourceImage, ref array, plane, rectangle);
        }
        
        /// <summary>
        /// Writes the caller's array into one complex plane. Its argument order differs from
        /// ComplexPlaneToArray: the array comes after both images and before the plane enum.
        /// </summary>
        public virtual int ArrayToComplexPlane(CWIMAQImage sourceImage, CWIMAQImage destImage, object array, CWIMAQComplexPlanes plane) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ArrayToComplexPlane", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ArrayToComplexPlane(sourceImage, destImage, array, plane);
        }
        
        /// <summary>
        /// Returns the report type that GetPointsOnContour requires.
        /// </summary>
        public virtual CWIMAQContourSegmentsReport CreateCWIMAQContourSegmentsReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQContourSegmentsReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQContourSegmentsReport();
        }
        
        /// <summary>
        /// Returns an LCD-segments report; ReadLCD takes it only as its untyped optional last
        /// argument.
        /// </summary>
        public virtual CWIMAQLCDSegmentsReport CreateCWIMAQLCDSegmentsReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLCDSegmentsReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLCDSegmentsReport();
        }
        
        /// <summary>
        /// Older fill with a required float value. FillImage2 makes every value slot optional and
        /// adds an RGB slot.
        /// </summary>
        public virtual int FillImage(CWIMAQImage destImage, float pixelOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FillImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FillImage(destImage, pixelOrReal, imaginary, maskImage);
        }
        
        /// <summary>
        /// Takes only source and destination images.
        /// </summary>
        public virtual int Transpose(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Transpose", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Transpose(sourceImage, destImage);
        }
        
        /// <summary>
        /// Both filter sizes and the mask are optional objects.
        /// </summary>
        public virtual int MedianFilter(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object xFilterSize, [System.Runtime.InteropServices.OptionalAttribute()] object yFilterSize, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MedianFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MedianFilter(sourceImage, destImage, xFilterSize, yFilterSize, maskImage);
        }
        
        /// <summary>
        /// Same image, operand, destination shape as Add; the operand may be an image or a
        /// constant.
        /// </summary>
        public virtual int Max(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Max", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Max(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// Same shape as Max.
        /// </summary>
        public virtual int Min(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Min", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Min(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// Returns JPEG options that WriteJPEGFile takes only as an untyped optional argument.
        /// </summary>
        public virtual CWIMAQJPEGFileOptions CreateCWIMAQJPEGFileOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQJPEGFileOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQJPEGFileOptions();
        }
        
        /// <summary>
        /// Returns PNG options that WritePNGFile takes only as an untyped optional argument.
        /// </summary>
        public virtual CWIMAQPNGFileOptions CreateCWIMAQPNGFileOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQPNGFileOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQPNGFileOptions();
        }
        
        /// <summary>
        /// Returns BMP options that WriteBMPFile takes only as an untyped optional argument.
        /// </summary>
        public virtual CWIMAQBMPFileOptions CreateCWIMAQBMPFileOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQBMPFileOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQBMPFileOptions();
        }
        
        /// <summary>
        /// Returns the meter-arc type that ReadMeter requires.
        /// </summary>
        public virtual CWIMAQMeterArc CreateCWIMAQMeterArc() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQMeterArc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQMeterArc();
        }
        
        /// <summary>
        /// Returns the report type used by the pattern-matching methods and RefineMatches.
        /// </summary>
        public virtual CWIMAQPatternMatchReport CreateCWIMAQPatternMatchReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQPatternMatchReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQPatternMatchReport();
        }
        
        /// <summary>
        /// The data array is an untyped object. The findPeaks flag picks peaks when true and
        /// valleys when false, and it is forwarded as a plain bool.
        /// </summary>
        public virtual int DetectPeaksOrValleys(object dataArray, bool findPeaks, CWIMAQPeakValleyReport peakValleyReport, [System.Runtime.InteropServices.OptionalAttribute()] object threshold, [System.Runtime.InteropServices.OptionalAttribute()] object width) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetectPeaksOrValleys", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectPeaksOrValleys(dataArray, findPeaks, peakValleyReport, threshold, width);
        }
        
        /// <summary>
        /// Same operand shape as the other arithmetic methods.
        /// </summary>
        public virtual int Average(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Average", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Average(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// The text is a ref string and is not reset. The sign, decimalPoint and segments-report
        /// arguments are optional objects after it.
        /// </summary>
        public virtual int ReadLCD(CWIMAQImage sourceImage, CWIMAQLCDInformation lCDInformation, ref string lCDText, [System.Runtime.InteropServices.OptionalAttribute()] object sign, [System.Runtime.InteropServices.OptionalAttribute()] object decimalPoint, [System.Runtime.InteropServices.OptionalAttribute()] object lCDSegmentsReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadLCD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadLCD(sourceImage, lCDInformation, ref lCDText, sign, decimalPoint, lCDSegmentsReport);
        }
        
        /// <summary>
        /// Takes regions and the LCD information object. The litSegments and threshold arguments
        /// are optional.
        /// </summary>
        public virtual int FindLCDSegments(CWIMAQImage sourceImage, CWIMAQRegions regions, CWIMAQLCDInformation lCDInformation, [System.Runtime.InteropServices.OptionalAttribute()] object litSegments, [System.Runtime.InteropServices.OptionalAttribute()] object threshold) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindLCDSegments", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindLCDSegments(sourceImage, regions, lCDInformation, litSegments, threshold);
        }
        
        /// <summary>
        /// The percentage is a ref double and is not reset. The needleEndpoint is an optional
        /// object.
        /// </summary>
        public virtual int ReadMeter(CWIMAQImage sourceImage, CWIMAQMeterArc meterArc, ref double percentage, [System.Runtime.InteropServices.OptionalAttribute()] object needleEndpoint) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadMeter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadMeter(sourceImage, meterArc, ref percentage, needleEndpoint);
        }
        
        /// <summary>
        /// Takes the contour report type CreateCWIMAQContourSegmentsReport returns.
        /// </summary>
        public virtual int GetPointsOnContour(CWIMAQImage sourceImage, CWIMAQContourSegmentsReport contourSegmentsReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPointsOnContour", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPointsOnContour(sourceImage, contourSegmentsReport);
        }
        
        /// <summary>
        /// Both destination images are optional objects, so a caller can ask for only the odd field
        /// or only the even field.
        /// </summary>
        public virtual int InterlaceSeparate(CWIMAQImage sourceFrame, [System.Runtime.InteropServices.OptionalAttribute()] object destOdd, [System.Runtime.InteropServices.OptionalAttribute()] object destEven) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InterlaceSeparate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.InterlaceSeparate(sourceFrame, destOdd, destEven);
        }
        
        /// <summary>
        /// Unlike InterlaceSeparate, all three images are required and typed.
        /// </summary>
        public virtual int InterlaceCombine(CWIMAQImage sourceOdd, CWIMAQImage sourceEven, CWIMAQImage destFrame) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InterlaceCombine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.InterlaceCombine(sourceOdd, sourceEven, destFrame);
        }
        
        /// <summary>
        /// The edges result goes into a points object. The process, subPixel, threshold and
        /// hysteresis arguments are optional.
        /// </summary>
        public virtual int SimpleEdge(CWIMAQImage sourceImage, CWIMAQPoints points, CWIMAQLevelTypes levelType, CWIMAQPoints edges, [System.Runtime.InteropServices.OptionalAttribute()] object process, [System.Runtime.InteropServices.OptionalAttribute()] object subPixel, [System.Runtime.InteropServices.OptionalAttribute()] object threshold, [System.Runtime.InteropServices.OptionalAttribute()] object hysteresis) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SimpleEdge", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SimpleEdge(sourceImage, points, levelType, edges, process, subPixel, threshold, hysteresis);
        }
        
        /// <summary>
        /// The radius is a required int and the angle is a ref float that is not reset.
        /// </summary>
        public virtual int DetectRotation(CWIMAQImage referenceImage, CWIMAQImage testImage, CWIMAQPoint referenceCenter, CWIMAQPoint testCenter, int radius, ref float angle, [System.Runtime.InteropServices.OptionalAttribute()] object precision) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetectRotation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectRotation(referenceImage, testImage, referenceCenter, testCenter, radius, ref angle, precision);
        }
        
        /// <summary>
        /// Turns an integer code, such as the ones the int-returning methods here return, into text
        /// from the control.
        /// </summary>
        public virtual string GetErrorText(int errorCode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetErrorText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetErrorText(errorCode);
        }
        
        /// <summary>
        /// Same arguments as MatchPattern2, forwarded to a differently named control member.
        /// </summary>
        public virtual int MatchPattern(CWIMAQImage searchImage, CWIMAQImage template, CWIMAQMatchPatternOptions matchPatternOptions, CWIMAQPatternMatchReport patternMatchReport, [System.Runtime.InteropServices.OptionalAttribute()] object searchRectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MatchPattern", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MatchPattern(searchImage, template, matchPatternOptions, patternMatchReport, searchRectangle);
        }
        
        /// <summary>
        /// Clears scores and calls _MatchColor_NET with the colour information that LearnColor also
        /// takes.
        /// </summary>
        public virtual int MatchColor(CWIMAQImage sourceImage, CWIMAQColorInformation colorInformation, ref object scores, [System.Runtime.InteropServices.OptionalAttribute()] object regions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MatchColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A caller-held scores array is never sent back in.
            scores = null;
            return this.ocx._MatchColor_NET(sourceImage, colorInformation, ref scores, regions);
        }
        
        /// <summary>
        /// The regions, colorSensitivity and saturation arguments are optional objects.
        /// </summary>
        public virtual int LearnColor(CWIMAQImage sourceImage, CWIMAQColorInformation colorInformation, [System.Runtime.InteropServices.OptionalAttribute()] object regions, [System.Runtime.InteropServices.OptionalAttribute()] object colorSensitivity, [System.Runtime.InteropServices.OptionalAttribute()] object saturation) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnColor(sourceImage, colorInformation, regions, colorSensitivity, saturation);
        }
        
        /// <summary>
        /// Each colour plane's options is a separate optional object, so any plane can be left out
        /// independently.
        /// </summary>
        public virtual int ColorBCGTransform(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object redPlaneBCGOptions, [System.Runtime.InteropServices.OptionalAttribute()] object greenPlaneBCGOptions, [System.Runtime.InteropServices.OptionalAttribute()] object bluePlaneBCGOptions, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorBCGTransform", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColorBCGTransform(sourceImage, destImage, redPlaneBCGOptions, greenPlaneBCGOptions, bluePlaneBCGOptions, maskImage);
        }
        
        /// <summary>
        /// Same as LinearAverages2 without the method enum.
        /// </summary>
        public virtual int LinearAverages(CWIMAQImage sourceImage, CWIMAQLinearAveragesReport linearAveragesReport, [System.Runtime.InteropServices.OptionalAttribute()] object rectangle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LinearAverages", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LinearAverages(sourceImage, linearAveragesReport, rectangle);
        }
        
        /// <summary>
        /// The sigma, both thresholds and the window size are optional objects forwarded without
        /// range checks.
        /// </summary>
        public virtual int CannyEdgeFilter(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object sigma, [System.Runtime.InteropServices.OptionalAttribute()] object lowerThreshold, [System.Runtime.InteropServices.OptionalAttribute()] object upperThreshold, [System.Runtime.InteropServices.OptionalAttribute()] object windowSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CannyEdgeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CannyEdgeFilter(sourceImage, destImage, sigma, lowerThreshold, upperThreshold, windowSize);
        }
        
        /// <summary>
        /// Only the mask is optional.
        /// </summary>
        public virtual int Inverse(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Inverse", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Inverse(sourceImage, destImage, maskImage);
        }
        
        /// <summary>
        /// Takes typed BCG options from CreateCWIMAQBCGOptions, with an optional mask.
        /// </summary>
        public virtual int BCGTransform(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQBCGOptions bCGOptions, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BCGTransform", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.BCGTransform(sourceImage, destImage, bCGOptions, maskImage);
        }
        
        /// <summary>
        /// Returns TIFF options that WriteTIFFFile takes only as an untyped optional argument.
        /// </summary>
        public virtual CWIMAQTIFFFileOptions CreateCWIMAQTIFFFileOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQTIFFFileOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQTIFFFileOptions();
        }
        
        /// <summary>
        /// The options and palette are both optional objects.
        /// </summary>
        public virtual int WriteTIFFFile(CWIMAQImage sourceImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object tIFFFileOptions, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteTIFFFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteTIFFFile(sourceImage, path, tIFFFileOptions, colorPalette);
        }
        
        /// <summary>
        /// The options and palette are both optional objects.
        /// </summary>
        public virtual int WritePNGFile(CWIMAQImage sourceImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object pNGFileOptions, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WritePNGFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WritePNGFile(sourceImage, path, pNGFileOptions, colorPalette);
        }
        
        /// <summary>
        /// Unlike the other writers, this has no palette argument.
        /// </summary>
        public virtual int WriteJPEGFile(CWIMAQImage sourceImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object jPEGFileOptions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteJPEGFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteJPEGFile(sourceImage, path, jPEGFileOptions);
        }
        
        /// <summary>
        /// The options and palette are both optional objects.
        /// </summary>
        public virtual int WriteBMPFile(CWIMAQImage sourceImage, string path, [System.Runtime.InteropServices.OptionalAttribute()] object bMPFileOptions, [System.Runtime.InteropServices.OptionalAttribute()] object colorPalette) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteBMPFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteBMPFile(sourceImage, path, bMPFileOptions, colorPalette);
        }
        
        /// <summary>
        /// Returns the filter-data type that ParticleFilter requires.
        /// </summary>
        public virtual CWIMAQParticleFilterData CreateCWIMAQParticleFilterData() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQParticleFilterData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQParticleFilterData();
        }
        
        /// <summary>
        /// Like ParticleFilter2 but with no particle count argument, and it uses
        /// CWIMAQParticleFilterData.
        /// </summary>
        public virtual int ParticleFilter(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQParticleFilterData particleFilterData, bool removeMatches, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ParticleFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ParticleFilter(sourceImage, destImage, particleFilterData, removeMatches, connectivity8);
        }
        
        /// <summary>
        /// The type enum is required; the lookupTable and shift arguments are optional objects.
        /// </summary>
        public virtual int Cast(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQImageTypes type, [System.Runtime.InteropServices.OptionalAttribute()] object lookupTable, [System.Runtime.InteropServices.OptionalAttribute()] object shift) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Cast", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Cast(sourceImage, destImage, type, lookupTable, shift);
        }
        
        /// <summary>
        /// Clears pixelValue and calls _GetPixel_NET, so the returned value depends only on the
        /// control's result.
        /// </summary>
        public virtual int GetPixel(CWIMAQImage sourceImage, CWIMAQPoint point, ref object pixelValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPixel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Makes sure a value left over from reading another pixel is not sent in.
            pixelValue = null;
            return this.ocx._GetPixel_NET(sourceImage, point, ref pixelValue);
        }
        
        /// <summary>
        /// Older form with a required float value and an optional imaginary part. SetPixel2 adds an
        /// RGB slot.
        /// </summary>
        public virtual int SetPixel(CWIMAQImage destImage, CWIMAQPoint point, float pixelValueOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPixel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPixel(destImage, point, pixelValueOrReal, imaginary);
        }
        
        /// <summary>
        /// The barcode type enum and the report are required; the regions and validate arguments
        /// are optional.
        /// </summary>
        public virtual int ReadBarcode(CWIMAQImage sourceImage, CWIMAQBarcodeTypes barcodeType, CWIMAQBarcodeReport barcodeReport, [System.Runtime.InteropServices.OptionalAttribute()] object regions, [System.Runtime.InteropServices.OptionalAttribute()] object validate) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadBarcode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadBarcode(sourceImage, barcodeType, barcodeReport, regions, validate);
        }
        
        /// <summary>
        /// Replaces Equalize's required histogram and range arguments with optional ones.
        /// </summary>
        public virtual int Equalize2(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object histogramReport, [System.Runtime.InteropServices.OptionalAttribute()] object minValue, [System.Runtime.InteropServices.OptionalAttribute()] object maxValue, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Equalize2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Equalize2(sourceImage, destImage, histogramReport, minValue, maxValue, maskImage);
        }
        
        /// <summary>
        /// Same as AutoThreshold2 without the mask.
        /// </summary>
        public virtual int AutoThreshold(CWIMAQImage sourceImage, CWIMAQImage destImage, int numberOfClasses, [System.Runtime.InteropServices.OptionalAttribute()] object method, [System.Runtime.InteropServices.OptionalAttribute()] object multiThresholdData) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AutoThreshold(sourceImage, destImage, numberOfClasses, method, multiThresholdData);
        }
        
        /// <summary>
        /// Unlike LearnPattern2 the first parameter is named pattern, but the shape is the same: an
        /// image and optional options.
        /// </summary>
        public virtual int LearnPattern(CWIMAQImage pattern, [System.Runtime.InteropServices.OptionalAttribute()] object learnPatternOptions) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearnPattern", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LearnPattern(pattern, learnPatternOptions);
        }
        
        /// <summary>
        /// Returns learn-pattern options that LearnPattern and LearnPattern2 take only as untyped
        /// optional arguments.
        /// </summary>
        public virtual CWIMAQLearnPatternOptions CreateCWIMAQLearnPatternOptions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQLearnPatternOptions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQLearnPatternOptions();
        }
        
        /// <summary>
        /// The maxPointsExceeded flag is a ref bool and is not reset. The externalEdgesOnly and
        /// maxPoints arguments are optional.
        /// </summary>
        public virtual int MaskToRegions(CWIMAQImage sourceImage, CWIMAQRegions regions, ref bool maxPointsExceeded, [System.Runtime.InteropServices.OptionalAttribute()] object externalEdgesOnly, [System.Runtime.InteropServices.OptionalAttribute()] object maxPoints) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaskToRegions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MaskToRegions(sourceImage, regions, ref maxPointsExceeded, externalEdgesOnly, maxPoints);
        }
        
        /// <summary>
        /// The modelImage and fillValue arguments are optional objects.
        /// </summary>
        public virtual int RegionsToMask(CWIMAQImage destImage, CWIMAQRegions regions, [System.Runtime.InteropServices.OptionalAttribute()] object modelImage, [System.Runtime.InteropServices.OptionalAttribute()] object fillValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RegionsToMask", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RegionsToMask(destImage, regions, modelImage, fillValue);
        }
        
        /// <summary>
        /// Returns the region collection type that many measurement methods here take.
        /// </summary>
        public virtual CWIMAQRegions CreateCWIMAQRegions() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQRegions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQRegions();
        }
        
        /// <summary>
        /// Operates in place on a single destination image; there is no source argument.
        /// </summary>
        public virtual int BorderOperation(CWIMAQImage destImage, CWIMAQBorderMethods borderMethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderOperation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.BorderOperation(destImage, borderMethod);
        }
        
        /// <summary>
        /// Returns the report type that Caliper2 requires.
        /// </summary>
        public virtual CWIMAQCaliperReport CreateCWIMAQCaliperReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCaliperReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCaliperReport();
        }
        
        /// <summary>
        /// Returns the report type that ShapeMatch requires.
        /// </summary>
        public virtual CWIMAQShapeReport CreateCWIMAQShapeReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQShapeReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQShapeReport();
        }
        
        /// <summary>
        /// Returns an edge report; FindEdges2 takes it only as its untyped optional edgeReport
        /// argument.
        /// </summary>
        public virtual CWIMAQEdgeReport CreateCWIMAQEdgeReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQEdgeReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQEdgeReport();
        }
        
        /// <summary>
        /// Returns the report type that LineProfile2 requires.
        /// </summary>
        public virtual CWIMAQProfileReport CreateCWIMAQProfileReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQProfileReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQProfileReport();
        }
        
        /// <summary>
        /// Returns the report type used by Particle, ParticleDiscrimination and
        /// CalculateCoefficients.
        /// </summary>
        public virtual CWIMAQFullParticleReport CreateCWIMAQFullParticleReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQFullParticleReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQFullParticleReport();
        }
        
        /// <summary>
        /// Returns the report type that BasicParticle requires.
        /// </summary>
        public virtual CWIMAQBasicParticleReport CreateCWIMAQBasicParticleReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQBasicParticleReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQBasicParticleReport();
        }
        
        /// <summary>
        /// Returns the data type that ParticleDiscrimination requires.
        /// </summary>
        public virtual CWIMAQDiscriminationData CreateCWIMAQDiscriminationData() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQDiscriminationData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQDiscriminationData();
        }
        
        /// <summary>
        /// Returns the report type Quantify takes twice, once for the global result and once for
        /// the region result.
        /// </summary>
        public virtual CWIMAQQuantifyReport CreateCWIMAQQuantifyReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQQuantifyReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQQuantifyReport();
        }
        
        /// <summary>
        /// Returns the data type that MultiThreshold requires.
        /// </summary>
        public virtual CWIMAQThresholdData CreateCWIMAQThresholdData() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQThresholdData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQThresholdData();
        }
        
        /// <summary>
        /// Returns the report type used by Histogram2 and Equalize.
        /// </summary>
        public virtual CWIMAQHistogramReport CreateCWIMAQHistogramReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQHistogramReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQHistogramReport();
        }
        
        /// <summary>
        /// Returns the report type used by FindCircles and Circles.
        /// </summary>
        public virtual CWIMAQCirclesReport CreateCWIMAQCirclesReport() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQCirclesReport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQCirclesReport();
        }
        
        /// <summary>
        /// Returns a structuring element that the morphology methods take only as untyped optional
        /// arguments.
        /// </summary>
        public virtual CWIMAQStructuringElement CreateCWIMAQStructuringElement() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQStructuringElement", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQStructuringElement();
        }
        
        /// <summary>
        /// Returns the kernel type that Convolute requires.
        /// </summary>
        public virtual CWIMAQKernel CreateCWIMAQKernel() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQKernel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQKernel();
        }
        
        /// <summary>
        /// Returns a new image from the control. Most methods here need one or more of these for
        /// their sources and destinations.
        /// </summary>
        public virtual CWIMAQImage CreateCWIMAQImage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateCWIMAQImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateCWIMAQImage();
        }
        
        /// <summary>
        /// The scaleInvariance, tolerance and connectivity8 arguments are optional objects after
        /// the typed report.
        /// </summary>
        public virtual int ShapeMatch(CWIMAQImage sourceImage, CWIMAQImage patternImage, CWIMAQImage destImage, CWIMAQShapeReport shapeReport, [System.Runtime.InteropServices.OptionalAttribute()] object scaleInvariance, [System.Runtime.InteropServices.OptionalAttribute()] object tolerance, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShapeMatch", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ShapeMatch(sourceImage, patternImage, destImage, shapeReport, scaleInvariance, tolerance, connectivity8);
        }
        
        /// <summary>
        /// All four results come back through ref arguments that are not reset: two ints and two
        /// floats. The two input arrays are untyped.
        /// </summary>
        public virtual int CoordinateReference(object xPointArray, object yPointArray, ref int originX, ref int originY, ref float angleDegrees, ref float angleRadians) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CoordinateReference", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CoordinateReference(xPointArray, yPointArray, ref originX, ref originY, ref angleDegrees, ref angleRadians);
        }
        
        /// <summary>
        /// Each plane's lookup is a separate optional object, and the mask is optional too.
        /// </summary>
        public virtual int ColorUserLookup(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQColorFormats colorFormat, [System.Runtime.InteropServices.OptionalAttribute()] object plane1, [System.Runtime.InteropServices.OptionalAttribute()] object plane2, [System.Runtime.InteropServices.OptionalAttribute()] object plane3, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorUserLookup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColorUserLookup(sourceImage, destImage, colorFormat, plane1, plane2, plane3, maskImage);
        }
        
        /// <summary>
        /// The shift value is a short passed unchanged.
        /// </summary>
        public virtual int Shift16To8(CWIMAQImage sourceImage, CWIMAQImage destImage, short shiftValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Shift16To8", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Shift16To8(sourceImage, destImage, shiftValue);
        }
        
        /// <summary>
        /// Older text drawing with every style attribute as a separate argument. DrawText2 groups
        /// them into a text options object.
        /// </summary>
        public virtual int DrawText(CWIMAQImage sourceImage, CWIMAQImage destImage, int x, int y, CWIMAQTextFillModes fillMode, string font, int size, CWIMAQTextStyles style, CWIMAQTextAlignments alignment, string text, ref int width) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawText(sourceImage, destImage, x, y, fillMode, font, size, style, alignment, text, ref width);
        }
        
        /// <summary>
        /// Older clipboard writer whose optional argument is named colorTable rather than
        /// colorPalette.
        /// </summary>
        public virtual int ImageToClipboard(CWIMAQImage sourceImage, [System.Runtime.InteropServices.OptionalAttribute()] object colorTable) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageToClipboard", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ImageToClipboard(sourceImage, colorTable);
        }
        
        /// <summary>
        /// All three results are ref arguments that are not reset, including the unit enum.
        /// </summary>
        public virtual int GetImageCalibration(CWIMAQImage sourceImage, ref float xAxisRatio, ref float yAxisRatio, ref CWIMAQCalibrationUnits unit) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetImageCalibration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetImageCalibration(sourceImage, ref xAxisRatio, ref yAxisRatio, ref unit);
        }
        
        /// <summary>
        /// Takes only the two images.
        /// </summary>
        public virtual int Copy(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Copy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Copy(sourceImage, destImage);
        }
        
        /// <summary>
        /// The region is four required ints, where Correlate2 takes an optional rectangle.
        /// </summary>
        public virtual int Correlate(CWIMAQImage sourceImage, CWIMAQImage patternImage, CWIMAQImage destImage, int left, int top, int width, int height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Correlate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Correlate(sourceImage, patternImage, destImage, left, top, width, height);
        }
        
        /// <summary>
        /// All four results are ref arguments that are not reset.
        /// </summary>
        public virtual int GetFileInfo(string path, ref CWIMAQFileFormats format, ref int bitsPerPixel, ref int width, ref int height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFileInfo(path, ref format, ref bitsPerPixel, ref width, ref height);
        }
        
        /// <summary>
        /// Older writer with the same shape as WriteImage, but its optional argument is named
        /// colorTable.
        /// </summary>
        public virtual int WriteFile(CWIMAQImage sourceImage, string path, CWIMAQFileFormats format, [System.Runtime.InteropServices.OptionalAttribute()] object colorTable) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteFile(sourceImage, path, format, colorTable);
        }
        
        /// <summary>
        /// Colour counterpart of SetLine with integer endpoints.
        /// </summary>
        public virtual int SetColorLine(CWIMAQImage destImage, int x1, int y1, int x2, int y2, object array) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetColorLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetColorLine(destImage, x1, y1, x2, y2, array);
        }
        
        /// <summary>
        /// Clears values and calls _ColorValueToInteger_NET. The three plane arrays are untyped
        /// inputs.
        /// </summary>
        public virtual int ColorValueToInteger(object plane1, object plane2, object plane3, CWIMAQColorFormats colorFormat, ref object values) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorValueToInteger", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Keeps an earlier result array out of the call.
            values = null;
            return this.ocx._ColorValueToInteger_NET(plane1, plane2, plane3, colorFormat, ref values);
        }
        
        /// <summary>
        /// Clears all three plane outputs before calling _IntegerToColorValue_NET. This is the only
        /// method here that resets more than one ref argument.
        /// </summary>
        public virtual int IntegerToColorValue(object values, CWIMAQColorFormats colorFormat, ref object plane1, ref object plane2, ref object plane3) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IntegerToColorValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All three resets happen before the call, so none of the caller's earlier plane
            // arrays are sent in.
            plane1 = null;
            plane2 = null;
            plane3 = null;
            return this.ocx._IntegerToColorValue_NET(values, colorFormat, ref plane1, ref plane2, ref plane3);
        }
        
        /// <summary>
        /// Writes one colour pixel given as an int, at integer coordinates.
        /// </summary>
        public virtual int SetColorPixelValue(CWIMAQImage destImage, int x, int y, int pixelValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetColorPixelValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetColorPixelValue(destImage, x, y, pixelValue);
        }
        
        /// <summary>
        /// The pixel value is a ref int and is not reset.
        /// </summary>
        public virtual int GetColorPixelValue(CWIMAQImage sourceImage, int x, int y, ref int pixelValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetColorPixelValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetColorPixelValue(sourceImage, x, y, ref pixelValue);
        }
        
        /// <summary>
        /// The new value and all six plane limits are optional objects, so any limit left out is
        /// decided by the control.
        /// </summary>
        public virtual int ColorThreshold(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQColorFormats colorFormat, [System.Runtime.InteropServices.OptionalAttribute()] object newValue, [System.Runtime.InteropServices.OptionalAttribute()] object plane1Min, [System.Runtime.InteropServices.OptionalAttribute()] object plane1Max, [System.Runtime.InteropServices.OptionalAttribute()] object plane2Min, [System.Runtime.InteropServices.OptionalAttribute()] object plane2Max, [System.Runtime.InteropServices.OptionalAttribute()] object plane3Min, [System.Runtime.InteropServices.OptionalAttribute()] object plane3Max) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColorThreshold(sourceImage, destImage, colorFormat, newValue, plane1Min, plane1Max, plane2Min, plane2Max, plane3Min, plane3Max);
        }
        
        /// <summary>
        /// Only the allPlanes flag is optional.
        /// </summary>
        public virtual int ColorEqualize(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object allPlanes) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorEqualize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColorEqualize(sourceImage, destImage, allPlanes);
        }
        
        /// <summary>
        /// The colorFormat enum comes last, after the three optional planes, unlike most methods
        /// where optional arguments trail.
        /// </summary>
        public virtual int ReplaceColorPlanes(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object plane1, [System.Runtime.InteropServices.OptionalAttribute()] object plane2, [System.Runtime.InteropServices.OptionalAttribute()] object plane3, CWIMAQColorFormats colorFormat) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReplaceColorPlanes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReplaceColorPlanes(sourceImage, destImage, plane1, plane2, plane3, colorFormat);
        }
        
        /// <summary>
        /// Three separate destination images, one per plane, all required.
        /// </summary>
        public virtual int ExtractColorPlanes(CWIMAQImage sourceImage, CWIMAQImage destImage1, CWIMAQImage destImage2, CWIMAQImage destImage3, CWIMAQColorFormats colorFormat) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtractColorPlanes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExtractColorPlanes(sourceImage, destImage1, destImage2, destImage3, colorFormat);
        }
        
        /// <summary>
        /// The plane enum chooses the complex part to replace.
        /// </summary>
        public virtual int ReplaceComplexPlane(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQComplexPlanes plane) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReplaceComplexPlane", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReplaceComplexPlane(sourceImage, destImage, plane);
        }
        
        /// <summary>
        /// The plane enum chooses the complex part to extract.
        /// </summary>
        public virtual int ExtractComplexPlane(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQComplexPlanes plane) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtractComplexPlane", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExtractComplexPlane(sourceImage, destImage, plane);
        }
        
        /// <summary>
        /// Takes discrimination data and a full particle report from the factories in this class.
        /// </summary>
        public virtual int ParticleDiscrimination(CWIMAQImage sourceImage, CWIMAQDiscriminationData discriminationData, CWIMAQFullParticleReport particlesReport) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ParticleDiscrimination", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ParticleDiscrimination(sourceImage, discriminationData, particlesReport);
        }
        
        /// <summary>
        /// Takes a full particle report and optional connectivity.
        /// </summary>
        public virtual int Particle(CWIMAQImage sourceImage, CWIMAQFullParticleReport particlesReport, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Particle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Particle(sourceImage, particlesReport, connectivity8);
        }
        
        /// <summary>
        /// Takes a basic particle report and optional connectivity.
        /// </summary>
        public virtual int BasicParticle(CWIMAQImage sourceImage, CWIMAQBasicParticleReport basicReport, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BasicParticle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.BasicParticle(sourceImage, basicReport, connectivity8);
        }
        
        /// <summary>
        /// The two reports are separate objects of one type, and the mask is optional.
        /// </summary>
        public virtual int Quantify(CWIMAQImage sourceImage, CWIMAQQuantifyReport globalReport, CWIMAQQuantifyReport regionReport, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Quantify", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Quantify(sourceImage, globalReport, regionReport, maskImage);
        }
        
        /// <summary>
        /// The ratios and unit are passed by value and mirror the outputs of GetImageCalibration.
        /// </summary>
        public virtual int SetImageCalibration(CWIMAQImage destImage, float xAxisRatio, float yAxisRatio, CWIMAQCalibrationUnits unit) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetImageCalibration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetImageCalibration(destImage, xAxisRatio, yAxisRatio, unit);
        }
        
        /// <summary>
        /// Integer-region form of Expand2. Left, top, width and height are all required.
        /// </summary>
        public virtual int Expand(CWIMAQImage sourceImage, CWIMAQImage destImage, int left, int top, int width, int height, [System.Runtime.InteropServices.OptionalAttribute()] object xDuplication, [System.Runtime.InteropServices.OptionalAttribute()] object yDuplication) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Expand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Expand(sourceImage, destImage, left, top, width, height, xDuplication, yDuplication);
        }
        
        /// <summary>
        /// Integer-region form of Extract2.
        /// </summary>
        public virtual int Extract(CWIMAQImage sourceImage, CWIMAQImage destImage, int left, int top, int width, int height, [System.Runtime.InteropServices.OptionalAttribute()] object xSubsample, [System.Runtime.InteropServices.OptionalAttribute()] object ySubsample) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Extract", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Extract(sourceImage, destImage, left, top, width, height, xSubsample, ySubsample);
        }
        
        /// <summary>
        /// The new size and source region are all required ints, nine arguments in all.
        /// </summary>
        public virtual int Resample(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQInterpolateMethods method, int newWidth, int newHeight, int left, int top, int width, int height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Resample", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Resample(sourceImage, destImage, method, newWidth, newHeight, left, top, width, height);
        }
        
        /// <summary>
        /// Places the source at an integer left and top offset in the destination.
        /// </summary>
        public virtual int ImageToImage(CWIMAQImage sourceImage, CWIMAQImage destImage, int left, int top) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageToImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ImageToImage(sourceImage, destImage, left, top);
        }
        
        /// <summary>
        /// Clears array and calls _GetRowColumn_NET. The enum after the ref argument chooses row or
        /// column.
        /// </summary>
        public virtual int GetRowColumn(CWIMAQImage sourceImage, int index, ref object array, CWIMAQRowColumn rowOrColumn) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetRowColumn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Makes sure a previous row or column is not sent back in.
            array = null;
            return this.ocx._GetRowColumn_NET(sourceImage, index, ref array, rowOrColumn);
        }
        
        /// <summary>
        /// Writes the caller's array, passed by value, into the indexed row or column.
        /// </summary>
        public virtual int SetRowColumn(CWIMAQImage destImage, int index, object array, CWIMAQRowColumn rowOrColumn) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetRowColumn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetRowColumn(destImage, index, array, rowOrColumn);
        }
        
        /// <summary>
        /// Integer-endpoint form of SetLine2.
        /// </summary>
        public virtual int SetLine(CWIMAQImage destImage, int x1, int y1, int x2, int y2, object array) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetLine(destImage, x1, y1, x2, y2, array);
        }
        
        /// <summary>
        /// Integer-coordinate form of MagicWand2.
        /// </summary>
        public virtual int MagicWand(CWIMAQImage sourceImage, CWIMAQImage destImage, int x, int y, [System.Runtime.InteropServices.OptionalAttribute()] object tolerance, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8, [System.Runtime.InteropServices.OptionalAttribute()] object replacementValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MagicWand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MagicWand(sourceImage, destImage, x, y, tolerance, connectivity8, replacementValue);
        }
        
        /// <summary>
        /// The lookup table is an untyped object, and unlike UserLookup there is no mask.
        /// </summary>
        public virtual int ConvertByLookup(CWIMAQImage sourceImage, CWIMAQImage destImage, object lookupTable) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvertByLookup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ConvertByLookup(sourceImage, destImage, lookupTable);
        }
        
        /// <summary>
        /// Older multi-threshold taking CWIMAQThresholdData rather than CWIMAQMultiThresholdData.
        /// </summary>
        public virtual int MultiThreshold(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQThresholdData thresholdData) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MultiThreshold(sourceImage, destImage, thresholdData);
        }
        
        /// <summary>
        /// Integer-bounds form of DrawOval2.
        /// </summary>
        public virtual int DrawOval(CWIMAQImage sourceImage, CWIMAQImage destImage, int left, int top, int width, int height, CWIMAQDrawModes drawMode, [System.Runtime.InteropServices.OptionalAttribute()] object grayLevel) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawOval", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawOval(sourceImage, destImage, left, top, width, height, drawMode, grayLevel);
        }
        
        /// <summary>
        /// Integer-bounds form of DrawRect2.
        /// </summary>
        public virtual int DrawRect(CWIMAQImage sourceImage, CWIMAQImage destImage, int left, int top, int width, int height, CWIMAQDrawModes drawMode, [System.Runtime.InteropServices.OptionalAttribute()] object grayLevel) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawRect(sourceImage, destImage, left, top, width, height, drawMode, grayLevel);
        }
        
        /// <summary>
        /// Integer-endpoint form of DrawLine2.
        /// </summary>
        public virtual int DrawLine(CWIMAQImage sourceImage, CWIMAQImage destImage, int x1, int y1, int x2, int y2, CWIMAQDrawModes drawMode, [System.Runtime.InteropServices.OptionalAttribute()] object grayLevel) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawLine(sourceImage, destImage, x1, y1, x2, y2, drawMode, grayLevel);
        }
        
        /// <summary>
        /// The border method and kernel are required; only the mask is optional.
        /// </summary>
        public virtual int Convolute(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQBorderMethods borderMethod, CWIMAQKernel kernel, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Convolute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Convolute(sourceImage, destImage, borderMethod, kernel, maskImage);
        }
        
        /// <summary>
        /// The operator parameter uses a verbatim identifier because operator is a C# keyword. The
        /// xValue, minValue, maxValue and maskImage arguments are optional.
        /// </summary>
        public virtual int MathLookup(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQMathLookupOperators @operator, [System.Runtime.InteropServices.OptionalAttribute()] object xValue, [System.Runtime.InteropServices.OptionalAttribute()] object minValue, [System.Runtime.InteropServices.OptionalAttribute()] object maxValue, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MathLookup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MathLookup(sourceImage, destImage, @operator, xValue, minValue, maxValue, maskImage);
        }
        
        /// <summary>
        /// The lookup table is required and the mask optional.
        /// </summary>
        public virtual int UserLookup(CWIMAQImage sourceImage, CWIMAQImage destImage, object lookupTable, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UserLookup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.UserLookup(sourceImage, destImage, lookupTable, maskImage);
        }
        
        /// <summary>
        /// The histogram, minValue and maxValue arguments are required untyped objects here, unlike
        /// Equalize2.
        /// </summary>
        public virtual int Equalize(CWIMAQImage sourceImage, CWIMAQImage destImage, object histogram, CWIMAQHistogramReport histogramReport, object minValue, object maxValue, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Equalize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Equalize(sourceImage, destImage, histogram, histogramReport, minValue, maxValue, maskImage);
        }
        
        /// <summary>
        /// Both coordinates return through ref floats that are not reset.
        /// </summary>
        public virtual int Centroid(CWIMAQImage sourceImage, ref float xCentroid, ref float yCentroid, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Centroid", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Centroid(sourceImage, ref xCentroid, ref yCentroid, maskImage);
        }
        
        /// <summary>
        /// Same arguments as FindCircles.
        /// </summary>
        public virtual int Circles(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQCirclesReport circlesReport, [System.Runtime.InteropServices.OptionalAttribute()] object minRadius, [System.Runtime.InteropServices.OptionalAttribute()] object maxRadius) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Circles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Circles(sourceImage, destImage, circlesReport, minRadius, maxRadius);
        }
        
        /// <summary>
        /// The number of erosions and the structuring element are optional.
        /// </summary>
        public virtual int Separation(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object numberOfErosions, [System.Runtime.InteropServices.OptionalAttribute()] object structuringElement) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Separation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Separation(sourceImage, destImage, numberOfErosions, structuringElement);
        }
        
        /// <summary>
        /// Only the structuring element is optional.
        /// </summary>
        public virtual int Distance(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object structuringElement) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Distance", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Distance(sourceImage, destImage, structuringElement);
        }
        
        /// <summary>
        /// The gray morphology operation enum is required.
        /// </summary>
        public virtual int GrayMorphology(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQGrayMorphOperations operation, [System.Runtime.InteropServices.OptionalAttribute()] object structuringElement) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GrayMorphology", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GrayMorphology(sourceImage, destImage, operation, structuringElement);
        }
        
        /// <summary>
        /// Four optional arguments follow the two images.
        /// </summary>
        public virtual int RemoveParticle(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object numberOfErosions, [System.Runtime.InteropServices.OptionalAttribute()] object keepLarge, [System.Runtime.InteropServices.OptionalAttribute()] object structuringElement, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveParticle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RemoveParticle(sourceImage, destImage, numberOfErosions, keepLarge, structuringElement, connectivity8);
        }
        
        /// <summary>
        /// The binary morphology operation enum is required.
        /// </summary>
        public virtual int Morphology(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQMorphOperations operation, [System.Runtime.InteropServices.OptionalAttribute()] object structuringElement) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Morphology", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Morphology(sourceImage, destImage, operation, structuringElement);
        }
        
        /// <summary>
        /// This and the next three complex operations share the same shape: the third argument can
        /// be an image or a real value, and the imaginary part is optional.
        /// </summary>
        public virtual int CxDivide(CWIMAQImage sourceImage, CWIMAQImage destImage, object imageOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxDivide", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxDivide(sourceImage, destImage, imageOrReal, imaginary);
        }
        
        /// <summary>
        /// Same shape as CxDivide.
        /// </summary>
        public virtual int CxMultiply(CWIMAQImage sourceImage, CWIMAQImage destImage, object imageOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxMultiply", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxMultiply(sourceImage, destImage, imageOrReal, imaginary);
        }
        
        /// <summary>
        /// Same shape as CxDivide.
        /// </summary>
        public virtual int CxSubtract(CWIMAQImage sourceImage, CWIMAQImage destImage, object imageOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxSubtract", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxSubtract(sourceImage, destImage, imageOrReal, imaginary);
        }
        
        /// <summary>
        /// Same shape as CxDivide.
        /// </summary>
        public virtual int CxAdd(CWIMAQImage sourceImage, CWIMAQImage destImage, object imageOrReal, [System.Runtime.InteropServices.OptionalAttribute()] object imaginary) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxAdd", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxAdd(sourceImage, destImage, imageOrReal, imaginary);
        }
        
        /// <summary>
        /// The order number and both filter sizes are optional objects.
        /// </summary>
        public virtual int NthOrder(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object xFilterSize, [System.Runtime.InteropServices.OptionalAttribute()] object yFilterSize, [System.Runtime.InteropServices.OptionalAttribute()] object orderNumber, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.NthOrder(sourceImage, destImage, xFilterSize, yFilterSize, orderNumber, maskImage);
        }
        
        /// <summary>
        /// The tolerance and both filter sizes are optional.
        /// </summary>
        public virtual int LowPass(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object xFilterSize, [System.Runtime.InteropServices.OptionalAttribute()] object yFilterSize, [System.Runtime.InteropServices.OptionalAttribute()] object tolerance, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LowPass", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LowPass(sourceImage, destImage, xFilterSize, yFilterSize, tolerance, maskImage);
        }
        
        /// <summary>
        /// Same arguments as EdgeFilter.
        /// </summary>
        public virtual int GrayEdge(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQGrayEdgeMethods edgeMethod, [System.Runtime.InteropServices.OptionalAttribute()] object threshold, [System.Runtime.InteropServices.OptionalAttribute()] object maskImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GrayEdge", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GrayEdge(sourceImage, destImage, edgeMethod, threshold, maskImage);
        }
        
        /// <summary>
        /// The pixel value is a ref float and is not reset.
        /// </summary>
        public virtual int GetPixelValue(CWIMAQImage sourceImage, int x, int y, ref float pixelValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPixelValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPixelValue(sourceImage, x, y, ref pixelValue);
        }
        
        /// <summary>
        /// The float value is passed by value.
        /// </summary>
        public virtual int SetPixelValue(CWIMAQImage destImage, int x, int y, float pixelValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPixelValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPixelValue(destImage, x, y, pixelValue);
        }
        
        /// <summary>
        /// Convex-hull counterpart of ConvexHull without the connectivity argument.
        /// </summary>
        public virtual int Convex(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Convex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Convex(sourceImage, destImage);
        }
        
        /// <summary>
        /// The skeleton enum chooses the variant.
        /// </summary>
        public virtual int Skeleton(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQSkeletons skeleton) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Skeleton", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Skeleton(sourceImage, destImage, skeleton);
        }
        
        /// <summary>
        /// Takes only the two images.
        /// </summary>
        public virtual int Segmentation(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Segmentation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Segmentation(sourceImage, destImage);
        }
        
        /// <summary>
        /// Only connectivity is optional.
        /// </summary>
        public virtual int FillHole(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FillHole", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FillHole(sourceImage, destImage, connectivity8);
        }
        
        /// <summary>
        /// Only connectivity is optional.
        /// </summary>
        public virtual int RejectBorder(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object connectivity8) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RejectBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RejectBorder(sourceImage, destImage, connectivity8);
        }
        
        /// <summary>
        /// The enum chooses the symmetry operation.
        /// </summary>
        public virtual int Symmetry(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQSymmetryOperations operation) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Symmetry", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Symmetry(sourceImage, destImage, operation);
        }
        
        /// <summary>
        /// Both offsets and the fill value are optional.
        /// </summary>
        public virtual int Shift(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object xOffset, [System.Runtime.InteropServices.OptionalAttribute()] object yOffset, [System.Runtime.InteropServices.OptionalAttribute()] object fillValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Shift", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Shift(sourceImage, destImage, xOffset, yOffset, fillValue);
        }
        
        /// <summary>
        /// Same as Rotate2 without maintainSize.
        /// </summary>
        public virtual int Rotate(CWIMAQImage sourceImage, CWIMAQImage destImage, float angle, [System.Runtime.InteropServices.OptionalAttribute()] object fillValue, [System.Runtime.InteropServices.OptionalAttribute()] object interpolateMethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Rotate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Rotate(sourceImage, destImage, angle, fillValue, interpolateMethod);
        }
        
        /// <summary>
        /// The direction is required and eight optional arguments follow, the most in this class.
        /// </summary>
        public virtual int View3D(CWIMAQImage sourceImage, CWIMAQImage destImage, CWIMAQView3DDirections direction, [System.Runtime.InteropServices.OptionalAttribute()] object subsample, [System.Runtime.InteropServices.OptionalAttribute()] object maxHeight, [System.Runtime.InteropServices.OptionalAttribute()] object alpha, [System.Runtime.InteropServices.OptionalAttribute()] object beta, [System.Runtime.InteropServices.OptionalAttribute()] object border, [System.Runtime.InteropServices.OptionalAttribute()] object background, [System.Runtime.InteropServices.OptionalAttribute()] object complexPlane) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("View3D", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.View3D(sourceImage, destImage, direction, subsample, maxHeight, alpha, beta, border, background, complexPlane);
        }
        
        /// <summary>
        /// The highPass and truncationFrequency arguments are optional.
        /// </summary>
        public virtual int CxTruncate(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object highPass, [System.Runtime.InteropServices.OptionalAttribute()] object truncationFrequency) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxTruncate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxTruncate(sourceImage, destImage, highPass, truncationFrequency);
        }
        
        /// <summary>
        /// Only highPass is optional.
        /// </summary>
        public virtual int CxAttenuate(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object highPass) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxAttenuate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxAttenuate(sourceImage, destImage, highPass);
        }
        
        /// <summary>
        /// Takes only the two images.
        /// </summary>
        public virtual int CxFlipFrequency(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxFlipFrequency", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxFlipFrequency(sourceImage, destImage);
        }
        
        /// <summary>
        /// Takes only the two images.
        /// </summary>
        public virtual int CxConjugate(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CxConjugate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CxConjugate(sourceImage, destImage);
        }
        
        /// <summary>
        /// Takes only the two images, the reverse direction of FFT.
        /// </summary>
        public virtual int InverseFFT(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InverseFFT", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.InverseFFT(sourceImage, destImage);
        }
        
        /// <summary>
        /// Takes only the two images.
        /// </summary>
        public virtual int FFT(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FFT", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FFT(sourceImage, destImage);
        }
        
        /// <summary>
        /// Takes only the two images.
        /// </summary>
        public virtual int Danielsson(CWIMAQImage sourceImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Danielsson", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Danielsson(sourceImage, destImage);
        }
        
        /// <summary>
        /// Same operand shape as the arithmetic methods.
        /// </summary>
        public virtual int LogDiff(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LogDiff", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LogDiff(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// The comparison operator uses a verbatim identifier and comes after the destination
        /// image.
        /// </summary>
        public virtual int Compare(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage, CWIMAQCompareOperators @operator) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Compare", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Compare(sourceImage, operand, destImage, @operator);
        }
        
        /// <summary>
        /// All three images are required, with the mask in the middle.
        /// </summary>
        public virtual int Mask(CWIMAQImage sourceImage, CWIMAQImage maskImage, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Mask", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Mask(sourceImage, maskImage, destImage);
        }
        
        /// <summary>
        /// The not argument uses a verbatim identifier and is optional, as in Or and And.
        /// </summary>
        public virtual int Xor(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object @not) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Xor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Xor(sourceImage, operand, destImage, @not);
        }
        
        /// <summary>
        /// Same shape as Xor.
        /// </summary>
        public virtual int Or(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object @not) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Or", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Or(sourceImage, operand, destImage, @not);
        }
        
        /// <summary>
        /// Same shape as Xor.
        /// </summary>
        public virtual int And(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object @not) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("And", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.And(sourceImage, operand, destImage, @not);
        }
        
        /// <summary>
        /// Takes two source images and a destination; the constant is optional.
        /// </summary>
        public virtual int MulDiv(CWIMAQImage sourceImageA, CWIMAQImage sourceImageB, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object constant) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MulDiv", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.MulDiv(sourceImageA, sourceImageB, destImage, constant);
        }
        
        /// <summary>
        /// Same operand shape as the arithmetic methods.
        /// </summary>
        public virtual int Modulo(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Modulo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Modulo(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// Same operand shape; a zero operand is forwarded unchecked.
        /// </summary>
        public virtual int Divide(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Divide", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Divide(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// Same operand shape as the arithmetic methods.
        /// </summary>
        public virtual int Multiply(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Multiply", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Multiply(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// Same operand shape as the arithmetic methods.
        /// </summary>
        public virtual int Add(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Add", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Add(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// Same operand shape as the arithmetic methods.
        /// </summary>
        public virtual int Subtract(CWIMAQImage sourceImage, object operand, CWIMAQImage destImage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Subtract", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Subtract(sourceImage, operand, destImage);
        }
        
        /// <summary>
        /// The range, the replacement flag and the new value are all optional objects.
        /// </summary>
        public virtual int Threshold(CWIMAQImage sourceImage, CWIMAQImage destImage, [System.Runtime.InteropServices.OptionalAttribute()] object minValue, [System.Runtime.InteropServices.OptionalAttribute()] object maxValue, [System.Runtime.InteropServices.OptionalAttribute()] object doReplacement, [System.Runtime.InteropServices.OptionalAttribute()] object newValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Threshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Threshold(sourceImage, destImage, minValue, maxValue, doReplacement, newValue);
        }
        
        /// <summary>
        /// AxHost calls this to connect events. A failure anywhere in the try block is swallowed,
        /// so the control runs without raising events instead of stopping the form.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster is created before the cookie because the cookie constructor
                // needs it as the sink object.
                this.eventMulticaster = new AxCWIMAQVisionEventMulticaster(this);
                // Connects the sink to the control's event interface. The cookie uses ocx, so it
                // depends on AttachInterfaces having already assigned it.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_DCWIMAQVisionEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this to disconnect events. A failure, including a call on a cookie that was
        /// never created, is caught and ignored.
        /// </summary>
        protected override void DetachSink() {
            try {
                // Disconnecting lets the control drop its reference to the multicaster.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the control object exists. It is the only place ocx is set, and
        /// it must run before any forwarding member is used.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // GetOcx returns the created control. A failed cast is caught, which leaves ocx
                // null, so every member then throws InvalidActiveXStateException.
                this.ocx = ((_DCWIMAQVision)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
}
#pragma warning restore 1591
