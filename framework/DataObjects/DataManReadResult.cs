using System;
using System.Drawing;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// State of a part of a read result.
	/// </summary>
	public enum DataManResultAvailability
	{
		/// <summary>The result has no such part.</summary>
		NotAvailable,
		/// <summary>A code was read (general status) / the part is present.</summary>
		Available,
		/// <summary>No code was read.</summary>
		Failed,
		/// <summary>The part was checked and passed.</summary>
		Valid,
		/// <summary>The part was checked and failed.</summary>
		Invalid,
		/// <summary>Same as Available.</summary>
		Good = Available,
		/// <summary>Same as Available.</summary>
		Success = Available,
		/// <summary>Same as Available.</summary>
		ResultAvailable = Available,
		/// <summary>Same as Valid.</summary>
		ResultValid = Valid
	}

	/// <summary>
	/// One result the reader reports after a trigger: the code read (or a no-read) with its timing,
	/// and the validation and code quality data when the reader sends them.
	/// </summary>
	public class DataManReadResult
	{
		private DataManResultAvailability mGeneralStatus;
		private byte[] mCode;
		private string mCodeString;
		private int mTriggerTime;
		private int mDecodeTime;
		private string mSymbology;
		private DateTime mTimeStamp;

		private DataManResultAvailability mCodeQualityStatus = DataManResultAvailability.NotAvailable;
		private DataManResultAvailability mValidationStatus = DataManResultAvailability.NotAvailable;
		private DataManResultAvailability mCalibrationStatus = DataManResultAvailability.NotAvailable;
		private int mImageSlot = -1;
		private Image mImageThumbnail;
		private int mMissedTriggers;
		private string mFormatHeader = "";
		private string mConcatenatedUID = "";
		private string[] mDataElements = new string[0];
		private string mValidationISO = "";
		private string mValidationMatchPattern = "";
		private int mValidationErrorCode;
		private int mValidationErrorPosition;
		private string mValidationErrorString = "";
		private CodeQualityMainData mCodeQualityCalibrateSystem;
		private CodeQualityMainData mCodeQualityContractCompliantVerification;
		private CodeQualityMainData mCodeQualityCustom;
		private CodeQualityMainData mCodeQualityMarkQualityAssessment;
		private CodeQualityMainData mCodeQualityProcessControlMetrics;
		private CodeQualitySupplemental mCodeQualitySupplementals;

		/// <summary>
		/// Creates a result: status (Available = code read, Failed = no-read), the code's bytes
		/// (may be null) and text, trigger and decode time in ms, symbology and arrival time.
		/// </summary>
		public DataManReadResult(DataManResultAvailability generalStatus, byte[] code, string codeString,
			int triggerTime, int decodeTime, string symbology, DateTime timeStamp)
		{
			mGeneralStatus = generalStatus;
			mCode = code;
			mCodeString = codeString == null ? "" : codeString;
			mTriggerTime = triggerTime;
			mDecodeTime = decodeTime;
			mSymbology = symbology == null ? "" : symbology;
			mTimeStamp = timeStamp;
		}

		/// <summary>Whether a code was read.</summary>
		public DataManResultAvailability GeneralStatus { get { return mGeneralStatus; } }

		/// <summary>The code's bytes (may be null).</summary>
		public byte[] Code { get { return mCode; } }

		/// <summary>The code as text ("" for a no-read).</summary>
		public string CodeString { get { return mCodeString; } }

		/// <summary>Time from trigger to result, ms.</summary>
		public int TriggerTime { get { return mTriggerTime; } }

		/// <summary>Decoding time, ms.</summary>
		public int DecodeTime { get { return mDecodeTime; } }

		/// <summary>The symbology of the code ("" if unknown).</summary>
		public string Symbology { get { return mSymbology; } }

		/// <summary>When the result arrived.</summary>
		public DateTime TimeStamp { get { return mTimeStamp; } }

		/// <summary>The arrival time as short text (time of day).</summary>
		public string TimeStampShort { get { return mTimeStamp.ToLongTimeString(); } }

		/// <summary>State of the code quality data.</summary>
		public DataManResultAvailability CodeQualityStatus { get { return mCodeQualityStatus; } set { mCodeQualityStatus = value; } }

		/// <summary>State of the validation data.</summary>
		public DataManResultAvailability ValidationStatus { get { return mValidationStatus; } set { mValidationStatus = value; } }

		/// <summary>State of the code quality calibration.</summary>
		public DataManResultAvailability CalibrationStatus { get { return mCalibrationStatus; } set { mCalibrationStatus = value; } }

		/// <summary>The reader's buffered image slot of this result, -1 if none.</summary>
		public int ImageSlot { get { return mImageSlot; } set { mImageSlot = value; } }

		/// <summary>A small picture of the result's image, or null.</summary>
		public Image ImageThumbnail { get { return mImageThumbnail; } set { mImageThumbnail = value; } }

		/// <summary>Triggers missed since the previous result.</summary>
		public int MissedTriggers { get { return mMissedTriggers; } set { mMissedTriggers = value; } }

		/// <summary>The validation's format header.</summary>
		public string FormatHeader { get { return mFormatHeader; } set { mFormatHeader = value; } }

		/// <summary>The concatenated unique identifier found by validation ("" if none).</summary>
		public string ConcatenatedUID { get { return mConcatenatedUID; } set { mConcatenatedUID = value; } }

		/// <summary>The data elements found by validation.</summary>
		public string[] DataElements { get { return mDataElements; } set { mDataElements = value; } }

		/// <summary>The ISO validation result text ("" if none).</summary>
		public string ValidationISO { get { return mValidationISO; } set { mValidationISO = value; } }

		/// <summary>The match pattern validation result text ("" if none).</summary>
		public string ValidationMatchPattern { get { return mValidationMatchPattern; } set { mValidationMatchPattern = value; } }

		/// <summary>Code of the validation error.</summary>
		public int ValidationErrorCode { get { return mValidationErrorCode; } set { mValidationErrorCode = value; } }

		/// <summary>Position in the code of the validation error.</summary>
		public int ValidationErrorPosition { get { return mValidationErrorPosition; } set { mValidationErrorPosition = value; } }

		/// <summary>Description of the validation error.</summary>
		public string ValidationErrorString { get { return mValidationErrorString; } set { mValidationErrorString = value; } }

		/// <summary>Code quality data of the calibrate system mode, or null.</summary>
		public CodeQualityMainData CodeQualityCalibrateSystem { get { return mCodeQualityCalibrateSystem; } set { mCodeQualityCalibrateSystem = value; } }

		/// <summary>Code quality data of contract compliant verification, or null.</summary>
		public CodeQualityMainData CodeQualityContractCompliantVerification { get { return mCodeQualityContractCompliantVerification; } set { mCodeQualityContractCompliantVerification = value; } }

		/// <summary>Code quality data of the custom mode, or null.</summary>
		public CodeQualityMainData CodeQualityCustom { get { return mCodeQualityCustom; } set { mCodeQualityCustom = value; } }

		/// <summary>Code quality data of mark quality assessment, or null.</summary>
		public CodeQualityMainData CodeQualityMarkQualityAssessment { get { return mCodeQualityMarkQualityAssessment; } set { mCodeQualityMarkQualityAssessment = value; } }

		/// <summary>Code quality data of process control metrics, or null.</summary>
		public CodeQualityMainData CodeQualityProcessControlMetrics { get { return mCodeQualityProcessControlMetrics; } set { mCodeQualityProcessControlMetrics = value; } }

		/// <summary>Supplemental code quality data, or null.</summary>
		public CodeQualitySupplemental CodeQualitySupplementals { get { return mCodeQualitySupplementals; } set { mCodeQualitySupplementals = value; } }
	}
}
