namespace NationalInstruments.Analysis.Design.Designer.Resources
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ContextHelp_resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ContextHelp_resources()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Analysis.Design.Designer.Resources.ContextHelp.resources", typeof(ContextHelp_resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string AutoCorrelationMatrixCDB
        {
            get
            {
                return ResourceManager.GetString("AutoCorrelationMatrixCDB", resourceCulture);
            }
        }
        
        internal static string AutoCorrelationMatrixDBL
        {
            get
            {
                return ResourceManager.GetString("AutoCorrelationMatrixDBL", resourceCulture);
            }
        }
        
        internal static string BlackmanHarrisWindowCDB
        {
            get
            {
                return ResourceManager.GetString("BlackmanHarrisWindowCDB", resourceCulture);
            }
        }
        
        internal static string BlackmanHarrisWindowDBL
        {
            get
            {
                return ResourceManager.GetString("BlackmanHarrisWindowDBL", resourceCulture);
            }
        }
        
        internal static string BlackmanNuttallWindowCDB
        {
            get
            {
                return ResourceManager.GetString("BlackmanNuttallWindowCDB", resourceCulture);
            }
        }
        
        internal static string BlackmanNuttallWindowDBL
        {
            get
            {
                return ResourceManager.GetString("BlackmanNuttallWindowDBL", resourceCulture);
            }
        }
        
        internal static string BlackmanWindowCDB
        {
            get
            {
                return ResourceManager.GetString("BlackmanWindowCDB", resourceCulture);
            }
        }
        
        internal static string BlackmanWindowDBL
        {
            get
            {
                return ResourceManager.GetString("BlackmanWindowDBL", resourceCulture);
            }
        }
        
        internal static string BohmanWindowCDB
        {
            get
            {
                return ResourceManager.GetString("BohmanWindowCDB", resourceCulture);
            }
        }
        
        internal static string BohmanWindowDBL
        {
            get
            {
                return ResourceManager.GetString("BohmanWindowDBL", resourceCulture);
            }
        }
        
        internal static string ChebyshevWindowCDB
        {
            get
            {
                return ResourceManager.GetString("ChebyshevWindowCDB", resourceCulture);
            }
        }
        
        internal static string ChebyshevWindowDBL
        {
            get
            {
                return ResourceManager.GetString("ChebyshevWindowDBL", resourceCulture);
            }
        }
        
        internal static string CholeskyFactorizationRankOneUpdateCDB
        {
            get
            {
                return ResourceManager.GetString("CholeskyFactorizationRankOneUpdateCDB", resourceCulture);
            }
        }
        
        internal static string CholeskyFactorizationRankOneUpdateDBL
        {
            get
            {
                return ResourceManager.GetString("CholeskyFactorizationRankOneUpdateDBL", resourceCulture);
            }
        }
        
        internal static string ComplexAxB
        {
            get
            {
                return ResourceManager.GetString("ComplexAxB", resourceCulture);
            }
        }
        
        internal static string ComplexAxVector
        {
            get
            {
                return ResourceManager.GetString("ComplexAxVector", resourceCulture);
            }
        }
        
        internal static string ComplexCholeskyFactorization
        {
            get
            {
                return ResourceManager.GetString("ComplexCholeskyFactorization", resourceCulture);
            }
        }
        
        internal static string ComplexConjugateTransposeMatrix
        {
            get
            {
                return ResourceManager.GetString("ComplexConjugateTransposeMatrix", resourceCulture);
            }
        }
        
        internal static string ComplexDeterminant
        {
            get
            {
                return ResourceManager.GetString("ComplexDeterminant", resourceCulture);
            }
        }
        
        internal static string ComplexDotProduct
        {
            get
            {
                return ResourceManager.GetString("ComplexDotProduct", resourceCulture);
            }
        }
        
        internal static string ComplexEigenvaluesAndVectors
        {
            get
            {
                return ResourceManager.GetString("ComplexEigenvaluesAndVectors", resourceCulture);
            }
        }
        
        internal static string ComplexFFT
        {
            get
            {
                return ResourceManager.GetString("ComplexFFT", resourceCulture);
            }
        }
        
        internal static string ComplexGeneralizedEigenvaluesAndVectors
        {
            get
            {
                return ResourceManager.GetString("ComplexGeneralizedEigenvaluesAndVectors", resourceCulture);
            }
        }
        
        internal static string ComplexGeneralizedSVDDecomposition
        {
            get
            {
                return ResourceManager.GetString("ComplexGeneralizedSVDDecomposition", resourceCulture);
            }
        }
        
        internal static string ComplexInverseMatrix
        {
            get
            {
                return ResourceManager.GetString("ComplexInverseMatrix", resourceCulture);
            }
        }
        
        internal static string ComplexKroneckerProduct
        {
            get
            {
                return ResourceManager.GetString("ComplexKroneckerProduct", resourceCulture);
            }
        }
        
        internal static string ComplexLUFactorization
        {
            get
            {
                return ResourceManager.GetString("ComplexLUFactorization", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixConditionNumber
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixConditionNumber", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixExp
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixExp", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixLogarithm
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixLogarithm", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixNorm
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixNorm", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixPower
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixPower", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixRank
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixRank", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixSquareRoot
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixSquareRoot", resourceCulture);
            }
        }
        
        internal static string ComplexMatrixTrace
        {
            get
            {
                return ResourceManager.GetString("ComplexMatrixTrace", resourceCulture);
            }
        }
        
        internal static string ComplexOuterProduct
        {
            get
            {
                return ResourceManager.GetString("ComplexOuterProduct", resourceCulture);
            }
        }
        
        internal static string ComplexPseudoinverseMatrix
        {
            get
            {
                return ResourceManager.GetString("ComplexPseudoinverseMatrix", resourceCulture);
            }
        }
        
        internal static string ComplexQRDecomposition
        {
            get
            {
                return ResourceManager.GetString("ComplexQRDecomposition", resourceCulture);
            }
        }
        
        internal static string ComplexSVDDecomposition
        {
            get
            {
                return ResourceManager.GetString("ComplexSVDDecomposition", resourceCulture);
            }
        }
        
        internal static string ComplexVecterxA
        {
            get
            {
                return ResourceManager.GetString("ComplexVecterxA", resourceCulture);
            }
        }
        
        internal static string ComplexVectorNorm
        {
            get
            {
                return ResourceManager.GetString("ComplexVectorNorm", resourceCulture);
            }
        }
        
        internal static string CosineTaperedWindowCDB
        {
            get
            {
                return ResourceManager.GetString("CosineTaperedWindowCDB", resourceCulture);
            }
        }
        
        internal static string CosineTaperedWindowDBL
        {
            get
            {
                return ResourceManager.GetString("CosineTaperedWindowDBL", resourceCulture);
            }
        }
        
        internal static string CreateSpecialComplexMatrix
        {
            get
            {
                return ResourceManager.GetString("CreateSpecialComplexMatrix", resourceCulture);
            }
        }
        
        internal static string CreateSpecialRealMatrix
        {
            get
            {
                return ResourceManager.GetString("CreateSpecialRealMatrix", resourceCulture);
            }
        }
        
        internal static string DecimateContinuousCDB
        {
            get
            {
                return ResourceManager.GetString("DecimateContinuousCDB", resourceCulture);
            }
        }
        
        internal static string DecimateContinuousDBL
        {
            get
            {
                return ResourceManager.GetString("DecimateContinuousDBL", resourceCulture);
            }
        }
        
        internal static string DecimateSingleShotCDB
        {
            get
            {
                return ResourceManager.GetString("DecimateSingleShotCDB", resourceCulture);
            }
        }
        
        internal static string DecimateSingleShotDBL
        {
            get
            {
                return ResourceManager.GetString("DecimateSingleShotDBL", resourceCulture);
            }
        }
        
        internal static string ExactBlackmanWindowCDB
        {
            get
            {
                return ResourceManager.GetString("ExactBlackmanWindowCDB", resourceCulture);
            }
        }
        
        internal static string ExactBlackmanWindowDBL
        {
            get
            {
                return ResourceManager.GetString("ExactBlackmanWindowDBL", resourceCulture);
            }
        }
        
        internal static string ExponentialWindowCDB
        {
            get
            {
                return ResourceManager.GetString("ExponentialWindowCDB", resourceCulture);
            }
        }
        
        internal static string ExponentialWindowDBL
        {
            get
            {
                return ResourceManager.GetString("ExponentialWindowDBL", resourceCulture);
            }
        }
        
        internal static string FIRFilterCDB
        {
            get
            {
                return ResourceManager.GetString("FIRFilterCDB", resourceCulture);
            }
        }
        
        internal static string FIRFilterDBL
        {
            get
            {
                return ResourceManager.GetString("FIRFilterDBL", resourceCulture);
            }
        }
        
        internal static string FIRFilterWithICCDB
        {
            get
            {
                return ResourceManager.GetString("FIRFilterWithICCDB", resourceCulture);
            }
        }
        
        internal static string FIRFilterWithICDBL
        {
            get
            {
                return ResourceManager.GetString("FIRFilterWithICDBL", resourceCulture);
            }
        }
        
        internal static string FIRNarrowbandFilterCDB
        {
            get
            {
                return ResourceManager.GetString("FIRNarrowbandFilterCDB", resourceCulture);
            }
        }
        
        internal static string FIRNarrowbandFilterDBL
        {
            get
            {
                return ResourceManager.GetString("FIRNarrowbandFilterDBL", resourceCulture);
            }
        }
        
        internal static string FlatTopWindowCDB
        {
            get
            {
                return ResourceManager.GetString("FlatTopWindowCDB", resourceCulture);
            }
        }
        
        internal static string FlatTopWindowDBL
        {
            get
            {
                return ResourceManager.GetString("FlatTopWindowDBL", resourceCulture);
            }
        }
        
        internal static string ForceWindowCDB
        {
            get
            {
                return ResourceManager.GetString("ForceWindowCDB", resourceCulture);
            }
        }
        
        internal static string ForceWindowDBL
        {
            get
            {
                return ResourceManager.GetString("ForceWindowDBL", resourceCulture);
            }
        }
        
        internal static string GaussianWindowCDB
        {
            get
            {
                return ResourceManager.GetString("GaussianWindowCDB", resourceCulture);
            }
        }
        
        internal static string GaussianWindowDBL
        {
            get
            {
                return ResourceManager.GetString("GaussianWindowDBL", resourceCulture);
            }
        }
        
        internal static string GeneralCosineWindowCDB
        {
            get
            {
                return ResourceManager.GetString("GeneralCosineWindowCDB", resourceCulture);
            }
        }
        
        internal static string GeneralCosineWindowDBL
        {
            get
            {
                return ResourceManager.GetString("GeneralCosineWindowDBL", resourceCulture);
            }
        }
        
        internal static string HammingWindowCDB
        {
            get
            {
                return ResourceManager.GetString("HammingWindowCDB", resourceCulture);
            }
        }
        
        internal static string HammingWindowDBL
        {
            get
            {
                return ResourceManager.GetString("HammingWindowDBL", resourceCulture);
            }
        }
        
        internal static string HanningWindowCDB
        {
            get
            {
                return ResourceManager.GetString("HanningWindowCDB", resourceCulture);
            }
        }
        
        internal static string HanningWindowDBL
        {
            get
            {
                return ResourceManager.GetString("HanningWindowDBL", resourceCulture);
            }
        }
        
        internal static string IIRCascadeFilterCDB
        {
            get
            {
                return ResourceManager.GetString("IIRCascadeFilterCDB", resourceCulture);
            }
        }
        
        internal static string IIRCascadeFilterDBL
        {
            get
            {
                return ResourceManager.GetString("IIRCascadeFilterDBL", resourceCulture);
            }
        }
        
        internal static string IIRCascadeFilterWithICCDB
        {
            get
            {
                return ResourceManager.GetString("IIRCascadeFilterWithICCDB", resourceCulture);
            }
        }
        
        internal static string IIRCascadeFilterWithICDBL
        {
            get
            {
                return ResourceManager.GetString("IIRCascadeFilterWithICDBL", resourceCulture);
            }
        }
        
        internal static string IIRFilterCDB
        {
            get
            {
                return ResourceManager.GetString("IIRFilterCDB", resourceCulture);
            }
        }
        
        internal static string IIRFilterDBL
        {
            get
            {
                return ResourceManager.GetString("IIRFilterDBL", resourceCulture);
            }
        }
        
        internal static string IIRFilterWithICCDB
        {
            get
            {
                return ResourceManager.GetString("IIRFilterWithICCDB", resourceCulture);
            }
        }
        
        internal static string IIRFilterWithICDBL
        {
            get
            {
                return ResourceManager.GetString("IIRFilterWithICDBL", resourceCulture);
            }
        }
        
        internal static string InverseComplexFFT
        {
            get
            {
                return ResourceManager.GetString("InverseComplexFFT", resourceCulture);
            }
        }
        
        internal static string InverseRealFFT
        {
            get
            {
                return ResourceManager.GetString("InverseRealFFT", resourceCulture);
            }
        }
        
        internal static string KaiserBesselWindowCDB
        {
            get
            {
                return ResourceManager.GetString("KaiserBesselWindowCDB", resourceCulture);
            }
        }
        
        internal static string KaiserBesselWindowDBL
        {
            get
            {
                return ResourceManager.GetString("KaiserBesselWindowDBL", resourceCulture);
            }
        }
        
        internal static string ModifiedBartlettHanningWindowCDB
        {
            get
            {
                return ResourceManager.GetString("ModifiedBartlettHanningWindowCDB", resourceCulture);
            }
        }
        
        internal static string ModifiedBartlettHanningWindowDBL
        {
            get
            {
                return ResourceManager.GetString("ModifiedBartlettHanningWindowDBL", resourceCulture);
            }
        }
        
        internal static string OneDAutoCorrelationCDB
        {
            get
            {
                return ResourceManager.GetString("OneDAutoCorrelationCDB", resourceCulture);
            }
        }
        
        internal static string OneDAutoCorrelationDBL
        {
            get
            {
                return ResourceManager.GetString("OneDAutoCorrelationDBL", resourceCulture);
            }
        }
        
        internal static string OneDConvolutionCDB
        {
            get
            {
                return ResourceManager.GetString("OneDConvolutionCDB", resourceCulture);
            }
        }
        
        internal static string OneDConvolutionDBL
        {
            get
            {
                return ResourceManager.GetString("OneDConvolutionDBL", resourceCulture);
            }
        }
        
        internal static string OneDCrossCorrelationCDB
        {
            get
            {
                return ResourceManager.GetString("OneDCrossCorrelationCDB", resourceCulture);
            }
        }
        
        internal static string OneDCrossCorrelationDBL
        {
            get
            {
                return ResourceManager.GetString("OneDCrossCorrelationDBL", resourceCulture);
            }
        }
        
        internal static string OneDDCT
        {
            get
            {
                return ResourceManager.GetString("OneDDCT", resourceCulture);
            }
        }
        
        internal static string OneDDST
        {
            get
            {
                return ResourceManager.GetString("OneDDST", resourceCulture);
            }
        }
        
        internal static string OneDInverseDCT
        {
            get
            {
                return ResourceManager.GetString("OneDInverseDCT", resourceCulture);
            }
        }
        
        internal static string OneDInverseDST
        {
            get
            {
                return ResourceManager.GetString("OneDInverseDST", resourceCulture);
            }
        }
        
        internal static string ParzenWindowCDB
        {
            get
            {
                return ResourceManager.GetString("ParzenWindowCDB", resourceCulture);
            }
        }
        
        internal static string ParzenWindowDBL
        {
            get
            {
                return ResourceManager.GetString("ParzenWindowDBL", resourceCulture);
            }
        }
        
        internal static string PowerSpectrumCDB
        {
            get
            {
                return ResourceManager.GetString("PowerSpectrumCDB", resourceCulture);
            }
        }
        
        internal static string PowerSpectrumDBL
        {
            get
            {
                return ResourceManager.GetString("PowerSpectrumDBL", resourceCulture);
            }
        }
        
        internal static string RationalResampleMultiChannelCDB
        {
            get
            {
                return ResourceManager.GetString("RationalResampleMultiChannelCDB", resourceCulture);
            }
        }
        
        internal static string RationalResampleMultiChannelDBL
        {
            get
            {
                return ResourceManager.GetString("RationalResampleMultiChannelDBL", resourceCulture);
            }
        }
        
        internal static string RationalResampleSingleChannelCDB
        {
            get
            {
                return ResourceManager.GetString("RationalResampleSingleChannelCDB", resourceCulture);
            }
        }
        
        internal static string RationalResampleSingleChannelDBL
        {
            get
            {
                return ResourceManager.GetString("RationalResampleSingleChannelDBL", resourceCulture);
            }
        }
        
        internal static string RealAxB
        {
            get
            {
                return ResourceManager.GetString("RealAxB", resourceCulture);
            }
        }
        
        internal static string RealAxVector
        {
            get
            {
                return ResourceManager.GetString("RealAxVector", resourceCulture);
            }
        }
        
        internal static string RealCholeskyFactorization
        {
            get
            {
                return ResourceManager.GetString("RealCholeskyFactorization", resourceCulture);
            }
        }
        
        internal static string RealDeterminant
        {
            get
            {
                return ResourceManager.GetString("RealDeterminant", resourceCulture);
            }
        }
        
        internal static string RealDotProduct
        {
            get
            {
                return ResourceManager.GetString("RealDotProduct", resourceCulture);
            }
        }
        
        internal static string RealEigenvaluesAndVectors
        {
            get
            {
                return ResourceManager.GetString("RealEigenvaluesAndVectors", resourceCulture);
            }
        }
        
        internal static string RealFFT
        {
            get
            {
                return ResourceManager.GetString("RealFFT", resourceCulture);
            }
        }
        
        internal static string RealGeneralizedEigenvaluesAndVectors
        {
            get
            {
                return ResourceManager.GetString("RealGeneralizedEigenvaluesAndVectors", resourceCulture);
            }
        }
        
        internal static string RealGeneralizedSVDDecomposition
        {
            get
            {
                return ResourceManager.GetString("RealGeneralizedSVDDecomposition", resourceCulture);
            }
        }
        
        internal static string RealInverseMatrix
        {
            get
            {
                return ResourceManager.GetString("RealInverseMatrix", resourceCulture);
            }
        }
        
        internal static string RealKroneckerProduct
        {
            get
            {
                return ResourceManager.GetString("RealKroneckerProduct", resourceCulture);
            }
        }
        
        internal static string RealLUFactorization
        {
            get
            {
                return ResourceManager.GetString("RealLUFactorization", resourceCulture);
            }
        }
        
        internal static string RealMatrixConditionNumber
        {
            get
            {
                return ResourceManager.GetString("RealMatrixConditionNumber", resourceCulture);
            }
        }
        
        internal static string RealMatrixExp
        {
            get
            {
                return ResourceManager.GetString("RealMatrixExp", resourceCulture);
            }
        }
        
        internal static string RealMatrixLogarithm
        {
            get
            {
                return ResourceManager.GetString("RealMatrixLogarithm", resourceCulture);
            }
        }
        
        internal static string RealMatrixNorm
        {
            get
            {
                return ResourceManager.GetString("RealMatrixNorm", resourceCulture);
            }
        }
        
        internal static string RealMatrixPower
        {
            get
            {
                return ResourceManager.GetString("RealMatrixPower", resourceCulture);
            }
        }
        
        internal static string RealMatrixRank
        {
            get
            {
                return ResourceManager.GetString("RealMatrixRank", resourceCulture);
            }
        }
        
        internal static string RealMatrixSquareRoot
        {
            get
            {
                return ResourceManager.GetString("RealMatrixSquareRoot", resourceCulture);
            }
        }
        
        internal static string RealMatrixTrace
        {
            get
            {
                return ResourceManager.GetString("RealMatrixTrace", resourceCulture);
            }
        }
        
        internal static string RealOuterProduct
        {
            get
            {
                return ResourceManager.GetString("RealOuterProduct", resourceCulture);
            }
        }
        
        internal static string RealPseudoInverseMatrix
        {
            get
            {
                return ResourceManager.GetString("RealPseudoInverseMatrix", resourceCulture);
            }
        }
        
        internal static string RealQRDecomposition
        {
            get
            {
                return ResourceManager.GetString("RealQRDecomposition", resourceCulture);
            }
        }
        
        internal static string RealSVDDecomposition
        {
            get
            {
                return ResourceManager.GetString("RealSVDDecomposition", resourceCulture);
            }
        }
        
        internal static string RealTransposeMatrix
        {
            get
            {
                return ResourceManager.GetString("RealTransposeMatrix", resourceCulture);
            }
        }
        
        internal static string RealVecterxA
        {
            get
            {
                return ResourceManager.GetString("RealVecterxA", resourceCulture);
            }
        }
        
        internal static string RealVectorNorm
        {
            get
            {
                return ResourceManager.GetString("RealVectorNorm", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToConstantComplexMultiChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToConstantComplexMultiChannel", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToConstantComplexSingleChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToConstantComplexSingleChannel", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToConstantMultiChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToConstantMultiChannel", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToConstantSingleChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToConstantSingleChannel", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToVariableComplexMultiChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToVariableComplexMultiChannel", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToVariableComplexSingleChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToVariableComplexSingleChannel", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToVariableMultiChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToVariableMultiChannel", resourceCulture);
            }
        }
        
        internal static string ResampleConstantToVariableSingleChannel
        {
            get
            {
                return ResourceManager.GetString("ResampleConstantToVariableSingleChannel", resourceCulture);
            }
        }
        
        internal static string ScaledTimeDomainWindowCDB
        {
            get
            {
                return ResourceManager.GetString("ScaledTimeDomainWindowCDB", resourceCulture);
            }
        }
        
        internal static string ScaledTimeDomainWindowDBL
        {
            get
            {
                return ResourceManager.GetString("ScaledTimeDomainWindowDBL", resourceCulture);
            }
        }
        
        internal static string SolveComplexLinearEquationsMultipleRightHand
        {
            get
            {
                return ResourceManager.GetString("SolveComplexLinearEquationsMultipleRightHand", resourceCulture);
            }
        }
        
        internal static string SolveComplexLinearEquationsSingleRightHand
        {
            get
            {
                return ResourceManager.GetString("SolveComplexLinearEquationsSingleRightHand", resourceCulture);
            }
        }
        
        internal static string SolveLinearEquationsMultipleRightHand
        {
            get
            {
                return ResourceManager.GetString("SolveLinearEquationsMultipleRightHand", resourceCulture);
            }
        }
        
        internal static string SolveLinearEquationsSingleRightHand
        {
            get
            {
                return ResourceManager.GetString("SolveLinearEquationsSingleRightHand", resourceCulture);
            }
        }
        
        internal static string SubspacesAngleOneD
        {
            get
            {
                return ResourceManager.GetString("SubspacesAngleOneD", resourceCulture);
            }
        }
        
        internal static string SubspacesAngleTwoD
        {
            get
            {
                return ResourceManager.GetString("SubspacesAngleTwoD", resourceCulture);
            }
        }
        
        internal static string SubspacesAngleTwoDOneD
        {
            get
            {
                return ResourceManager.GetString("SubspacesAngleTwoDOneD", resourceCulture);
            }
        }
        
        internal static string SymmetricWindowCDB
        {
            get
            {
                return ResourceManager.GetString("SymmetricWindowCDB", resourceCulture);
            }
        }
        
        internal static string SymmetricWindowDBL
        {
            get
            {
                return ResourceManager.GetString("SymmetricWindowDBL", resourceCulture);
            }
        }
        
        internal static string TestComplexMatrixType
        {
            get
            {
                return ResourceManager.GetString("TestComplexMatrixType", resourceCulture);
            }
        }
        
        internal static string TestRealMatrixType
        {
            get
            {
                return ResourceManager.GetString("TestRealMatrixType", resourceCulture);
            }
        }
        
        internal static string TriangleWindowCDB
        {
            get
            {
                return ResourceManager.GetString("TriangleWindowCDB", resourceCulture);
            }
        }
        
        internal static string TriangleWindowDBL
        {
            get
            {
                return ResourceManager.GetString("TriangleWindowDBL", resourceCulture);
            }
        }
        
        internal static string TwoDAutoCorrelationCDB
        {
            get
            {
                return ResourceManager.GetString("TwoDAutoCorrelationCDB", resourceCulture);
            }
        }
        
        internal static string TwoDAutoCorrelationDBL
        {
            get
            {
                return ResourceManager.GetString("TwoDAutoCorrelationDBL", resourceCulture);
            }
        }
        
        internal static string TwoDComplexFFT
        {
            get
            {
                return ResourceManager.GetString("TwoDComplexFFT", resourceCulture);
            }
        }
        
        internal static string TwoDConvolutionCDB
        {
            get
            {
                return ResourceManager.GetString("TwoDConvolutionCDB", resourceCulture);
            }
        }
        
        internal static string TwoDConvolutionDBL
        {
            get
            {
                return ResourceManager.GetString("TwoDConvolutionDBL", resourceCulture);
            }
        }
        
        internal static string TwoDCrossCorrelationCDB
        {
            get
            {
                return ResourceManager.GetString("TwoDCrossCorrelationCDB", resourceCulture);
            }
        }
        
        internal static string TwoDCrossCorrelationDBL
        {
            get
            {
                return ResourceManager.GetString("TwoDCrossCorrelationDBL", resourceCulture);
            }
        }
        
        internal static string TwoDDCT
        {
            get
            {
                return ResourceManager.GetString("TwoDDCT", resourceCulture);
            }
        }
        
        internal static string TwoDDST
        {
            get
            {
                return ResourceManager.GetString("TwoDDST", resourceCulture);
            }
        }
        
        internal static string TwoDInverseComplexFFT
        {
            get
            {
                return ResourceManager.GetString("TwoDInverseComplexFFT", resourceCulture);
            }
        }
        
        internal static string TwoDInverseDCT
        {
            get
            {
                return ResourceManager.GetString("TwoDInverseDCT", resourceCulture);
            }
        }
        
        internal static string TwoDInverseDST
        {
            get
            {
                return ResourceManager.GetString("TwoDInverseDST", resourceCulture);
            }
        }
        
        internal static string TwoDInverseRealFFT
        {
            get
            {
                return ResourceManager.GetString("TwoDInverseRealFFT", resourceCulture);
            }
        }
        
        internal static string TwoDRealFFT
        {
            get
            {
                return ResourceManager.GetString("TwoDRealFFT", resourceCulture);
            }
        }
        
        internal static string UpsampleCDB
        {
            get
            {
                return ResourceManager.GetString("UpsampleCDB", resourceCulture);
            }
        }
        
        internal static string UpsampleDBL
        {
            get
            {
                return ResourceManager.GetString("UpsampleDBL", resourceCulture);
            }
        }
        
        internal static string WelchWindowCDB
        {
            get
            {
                return ResourceManager.GetString("WelchWindowCDB", resourceCulture);
            }
        }
        
        internal static string WelchWindowDBL
        {
            get
            {
                return ResourceManager.GetString("WelchWindowDBL", resourceCulture);
            }
        }
        
        internal static string WindowPropertiesByCoef
        {
            get
            {
                return ResourceManager.GetString("WindowPropertiesByCoef", resourceCulture);
            }
        }
        
        internal static string WindowPropertiesByName
        {
            get
            {
                return ResourceManager.GetString("WindowPropertiesByName", resourceCulture);
            }
        }
    }
}
