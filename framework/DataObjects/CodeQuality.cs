using System;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// A measured value with its grade (and, for print growth, its units), as text.
	/// </summary>
	public class ValueGradePair
	{
		private string mValue = "";
		private string mGrade = "";
		private string mUnits = "";

		/// <summary>The measured value.</summary>
		public string Value { get { return mValue; } set { mValue = value; } }

		/// <summary>The grade (e.g. "A" .. "F").</summary>
		public string Grade { get { return mGrade; } set { mGrade = value; } }

		/// <summary>The units of the value.</summary>
		public string Units { get { return mUnits; } set { mUnits = value; } }
	}

	/// <summary>
	/// The main code quality grades of one verification mode.
	/// </summary>
	public class CodeQualityMainData
	{
		private string mMethod, mMode, mSymbolGrade, mAimDpmGrade, mModulation, mFpd, mRd, mExtremeReflectance, mDecode;
		private ValueGradePair mSymbolContrast, mAxialNonUniformity, mGridNonUniformity, mUnusedErrorCorrection, mLMin,
			mCellFillX, mCellFillY, mAngleOfDistortion, mPositionFailed, mSizeOvalityFailed,
			mPrintGrowthHorizontal, mPrintGrowthVertical;

		/// <summary>
		/// Creates the grades.
		/// </summary>
		public CodeQualityMainData(string method, string mode, string symbolGrade, string aimDpmGrade,
			ValueGradePair symbolContrast, string modulation, ValueGradePair axialNonUniformity,
			ValueGradePair gridNonUniformity, ValueGradePair unusedErrorCorrection, ValueGradePair lMin,
			string fpd, ValueGradePair cellFillX, ValueGradePair cellFillY, string rd, string extremeReflectance,
			string decode, ValueGradePair angleOfDistortion, ValueGradePair positionFailed,
			ValueGradePair sizeOvalityFailed, ValueGradePair printGrowthHorizontal, ValueGradePair printGrowthVertical)
		{
			mMethod = method;
			mMode = mode;
			mSymbolGrade = symbolGrade;
			mAimDpmGrade = aimDpmGrade;
			mSymbolContrast = symbolContrast;
			mModulation = modulation;
			mAxialNonUniformity = axialNonUniformity;
			mGridNonUniformity = gridNonUniformity;
			mUnusedErrorCorrection = unusedErrorCorrection;
			mLMin = lMin;
			mFpd = fpd;
			mCellFillX = cellFillX;
			mCellFillY = cellFillY;
			mRd = rd;
			mExtremeReflectance = extremeReflectance;
			mDecode = decode;
			mAngleOfDistortion = angleOfDistortion;
			mPositionFailed = positionFailed;
			mSizeOvalityFailed = sizeOvalityFailed;
			mPrintGrowthHorizontal = printGrowthHorizontal;
			mPrintGrowthVertical = printGrowthVertical;
		}

		/// <summary>Verification method, e.g. "ISO/IEC 15415".</summary>
		public string Method { get { return mMethod; } }
		/// <summary>Code quality mode.</summary>
		public string Mode { get { return mMode; } }
		/// <summary>Overall symbol grade.</summary>
		public string SymbolGrade { get { return mSymbolGrade; } }
		/// <summary>AIM DPM grade.</summary>
		public string AimDpmGrade { get { return mAimDpmGrade; } }
		/// <summary>Modulation grade.</summary>
		public string Modulation { get { return mModulation; } }
		/// <summary>Fixed pattern damage grade.</summary>
		public string Fpd { get { return mFpd; } }
		/// <summary>Reflectance difference grade.</summary>
		public string Rd { get { return mRd; } }
		/// <summary>Extreme reflectance.</summary>
		public string ExtremeReflectance { get { return mExtremeReflectance; } }
		/// <summary>Decode grade.</summary>
		public string Decode { get { return mDecode; } }
		/// <summary>Symbol contrast.</summary>
		public ValueGradePair SymbolContrast { get { return mSymbolContrast; } }
		/// <summary>Axial non-uniformity.</summary>
		public ValueGradePair AxialNonUniformity { get { return mAxialNonUniformity; } }
		/// <summary>Grid non-uniformity.</summary>
		public ValueGradePair GridNonUniformity { get { return mGridNonUniformity; } }
		/// <summary>Unused error correction.</summary>
		public ValueGradePair UnusedErrorCorrection { get { return mUnusedErrorCorrection; } }
		/// <summary>Minimum light reflectance.</summary>
		public ValueGradePair LMin { get { return mLMin; } }
		/// <summary>Horizontal cell fill.</summary>
		public ValueGradePair CellFillX { get { return mCellFillX; } }
		/// <summary>Vertical cell fill.</summary>
		public ValueGradePair CellFillY { get { return mCellFillY; } }
		/// <summary>Angle of distortion.</summary>
		public ValueGradePair AngleOfDistortion { get { return mAngleOfDistortion; } }
		/// <summary>Dot position failures.</summary>
		public ValueGradePair PositionFailed { get { return mPositionFailed; } }
		/// <summary>Dot size/ovality failures.</summary>
		public ValueGradePair SizeOvalityFailed { get { return mSizeOvalityFailed; } }
		/// <summary>Horizontal print growth (Value, Units).</summary>
		public ValueGradePair PrintGrowthHorizontal { get { return mPrintGrowthHorizontal; } }
		/// <summary>Vertical print growth (Value, Units).</summary>
		public ValueGradePair PrintGrowthVertical { get { return mPrintGrowthVertical; } }
	}

	/// <summary>
	/// Supplemental code quality grades.
	/// </summary>
	public class CodeQualitySupplemental
	{
		private ValueGradePair mBackgroundUniformity = new ValueGradePair();
		private ValueGradePair mFinderPatternContinuous = new ValueGradePair();
		private ValueGradePair mFinderPatternDotMatrix = new ValueGradePair();
		private ValueGradePair mImageSharpness = new ValueGradePair();
		private ValueGradePair mModuleSeparability = new ValueGradePair();
		private ValueGradePair mSymbolSeparability = new ValueGradePair();

		/// <summary>Background uniformity.</summary>
		public ValueGradePair BackgroundUniformity { get { return mBackgroundUniformity; } }
		/// <summary>Continuity of the finder pattern.</summary>
		public ValueGradePair FinderPatternContinuous { get { return mFinderPatternContinuous; } }
		/// <summary>Finder pattern of dot matrix codes.</summary>
		public ValueGradePair FinderPatternDotMatrix { get { return mFinderPatternDotMatrix; } }
		/// <summary>Image sharpness.</summary>
		public ValueGradePair ImageSharpness { get { return mImageSharpness; } }
		/// <summary>Module separability.</summary>
		public ValueGradePair ModuleSeparability { get { return mModuleSeparability; } }
		/// <summary>Symbol separability.</summary>
		public ValueGradePair SymbolSeparability { get { return mSymbolSeparability; } }
	}
}
