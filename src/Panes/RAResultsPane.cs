/*
 * Hosts a Windows Forms user control whose fields hold the labels, text boxes, list boxes, picture
 * boxes and panels for a decode status area, a data validation area and several code-quality
 * groups. The constructor runs InitializeComponent. SetLanguage can then be called to overwrite
 * each caption label's text with a localized string, looked up by key through
 * UIResources.GetString. SetLanguage writes only labels; the text boxes and list boxes that show
 * values keep whatever they hold. Dispose releases the components container when called from code
 * and then defers to the base UserControl.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// A custom user control used to preview the decoded result of an acquired image, and the lastly triggered analytics results,
  /// which are preloaded into the corresponding analytics labels
	/// </summary>
	public partial class RAResultsPane : System.Windows.Forms.UserControl
	{
    /// <summary>
    /// Typed as ManagerBase; the constructor leaves it at its default of null.
    /// </summary>
    private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
    /// <summary>
    /// The fields from here on are the child controls. SetLanguage reaches the caption labels among
    /// them directly through these fields.
    /// </summary>
    private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.PictureBox pictureBoxUnavailable;
		private System.Windows.Forms.Panel panelOverallStatus;
		private System.Windows.Forms.PictureBox pictureBoxValid;
		private System.Windows.Forms.PictureBox pictureBoxInvalid;
		private System.Windows.Forms.PictureBox pictureBoxWarning;
		private System.Windows.Forms.Panel panelResults;
		private System.Windows.Forms.Panel panelVerification;
		private System.Windows.Forms.Panel panelValidation;
		private System.Windows.Forms.Label labelDataValidation;
    /// <summary>
    /// The On/Off picture box pairs come in red and green variants for each group: this one for
    /// validation, then verification, 15415, LE and DP further down.
    /// </summary>
    private System.Windows.Forms.PictureBox pictureBoxGreenOn;
		private System.Windows.Forms.PictureBox pictureBoxRedOff;
    private System.Windows.Forms.PictureBox pictureBoxRedOn;
    private System.Windows.Forms.PictureBox pictureBoxGreenOff;
    private System.Windows.Forms.PictureBox pictureBoxVerificationRedOff;
    private System.Windows.Forms.PictureBox pictureBoxVerificationGreenOff;
    private System.Windows.Forms.PictureBox pictureBoxVerificationRedOn;
    private System.Windows.Forms.PictureBox pictureBoxVerificationGreenOn;
    private System.Windows.Forms.Label labelConcatenatedUID;
    private System.Windows.Forms.TextBox textBoxConcatenatedUID;
    private System.Windows.Forms.Label labelFormatHeader;
    private System.Windows.Forms.Label labelDataElements;
    private System.Windows.Forms.TextBox textBoxFormatHeader;
    private System.Windows.Forms.ListBox listBoxDataElements;
    private System.Windows.Forms.Panel panelValidationValid;
    private System.Windows.Forms.Panel panelValidationInvalid;
    private System.Windows.Forms.TextBox textBoxVaErrorCode;
    private System.Windows.Forms.Label labelVaErrorCode;
    private System.Windows.Forms.Label labelVaErrorString;
    private System.Windows.Forms.Label labelVaErrorPos;
    private System.Windows.Forms.ListBox listBoxVaErrorString;
    private System.Windows.Forms.TextBox textBoxVaErrorPos;
    //RA results
    private System.Windows.Forms.Label labelReadAnalytics;
    /// <summary>
    /// SetLanguage leaves labelMode and labelMethod unchanged, and the same holds for the Mode and
    /// Method labels of the 15415, LE and DP groups.
    /// </summary>
    private System.Windows.Forms.Label labelMode;
    private System.Windows.Forms.Label labelMethod;
    private System.Windows.Forms.Label labelModulation;
    private System.Windows.Forms.Label labelLMin;
    private System.Windows.Forms.Label labelFpd;
    private System.Windows.Forms.Label labelSymbolContrast;
    private System.Windows.Forms.Label labelAxialNonUniformity;
    private System.Windows.Forms.Label labelUnusedErrorCorrection;
    private System.Windows.Forms.Label labelGridNonUniformity;
    private System.Windows.Forms.Label labelRd;
    /// <summary>
    /// None of the Grade and Val text boxes below are written by SetLanguage, so switching language
    /// does not clear or reformat the results they show.
    /// </summary>
    private System.Windows.Forms.TextBox textBoxSymbolGrade;
    private System.Windows.Forms.TextBox textBoxModulationGrade;
    private System.Windows.Forms.TextBox textBoxLMinVal;
    private System.Windows.Forms.TextBox textBoxLMinGrade;
    private System.Windows.Forms.TextBox textBoxFpdGrade;
    private System.Windows.Forms.TextBox textBoxSymbolContrastGrade;
    private System.Windows.Forms.TextBox textBoxSymbolContrastVal;
    private System.Windows.Forms.TextBox textBoxAxialNonUniformityVal;
    private System.Windows.Forms.TextBox textBoxAxialNonUniformityGrade;
    private System.Windows.Forms.TextBox textBoxUnusedErrorCorrectionVal;
    private System.Windows.Forms.TextBox textBoxUnusedErrorCorrectionGrade;
    private System.Windows.Forms.TextBox textBoxGridNonUniformityVal;
    private System.Windows.Forms.TextBox textBoxGridNonUniformityGrade;
    private System.Windows.Forms.TextBox textBoxRdGrade;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.TextBox textBoxImageSharpnessVal;
    private System.Windows.Forms.TextBox textBoxImageSharpnessGrade;
    private System.Windows.Forms.TextBox textBoxFinderPatternDotMatrixGrade;
    private System.Windows.Forms.TextBox textBoxFinderPatternDotMatrixVal;
    private System.Windows.Forms.TextBox textBoxFinderPatternContinuousGrade;
    private System.Windows.Forms.TextBox textBoxFinderPatternContinuousVal;
    private System.Windows.Forms.TextBox textBoxModuleSeparabilityGrade;
    private System.Windows.Forms.TextBox textBoxModuleSeparabilityVal;
    private System.Windows.Forms.TextBox textBoxSymbolSeparabilityVal;
    private System.Windows.Forms.TextBox textBoxSymbolSeparabilityGrade;
    private System.Windows.Forms.TextBox textBoxBackgroundUniformityGrade;
    private System.Windows.Forms.TextBox textBoxBackgroundUniformityVal;
    private System.Windows.Forms.Label labelImageSharpness;
    private System.Windows.Forms.Label labelFinderPatternDotMatrix;
    private System.Windows.Forms.Label labelFinderPatternContinuous;
    private System.Windows.Forms.Label labelModuleSeparability;
    private System.Windows.Forms.Label labelSymbolSeparability;
    private System.Windows.Forms.Label labelBackgroundUniformity;
    private System.Windows.Forms.Label labelSupplemental;
    private System.Windows.Forms.Panel panelCodeQualitySupplemental;
    private System.Windows.Forms.Label labelPrintGrowth;
    private System.Windows.Forms.Label labelPrintGrowthHor;
    private System.Windows.Forms.Label labelPrintGrowthVert;
    private System.Windows.Forms.TextBox textBoxPrintGrowthHorVal;
    private System.Windows.Forms.TextBox textBoxPrintGrowthVertVal;
    private System.Windows.Forms.Panel panelPrintGrowth;
    private System.Windows.Forms.Label labelResult;
    private System.Windows.Forms.Label labelGrade;
    private System.Windows.Forms.PictureBox pictureBoxValidEn;
    private System.Windows.Forms.PictureBox pictureBoxInvalidEn;
    private System.Windows.Forms.PictureBox pictureBoxUncalibratedEn;
    private System.Windows.Forms.Label labelSymbolGrade;
    /// <summary>
    /// The controls prefixed 15415 get their captions in the block of SetLanguage marked 15415.
    /// Several of those captions reuse keys from the first code-quality section.
    /// </summary>
    private System.Windows.Forms.Panel panelCQ15415;
    private System.Windows.Forms.Label label15415Grade;
    private System.Windows.Forms.Label label15415Result;
    private System.Windows.Forms.Label label15415RD;
    private System.Windows.Forms.Label label15415GNU;
    private System.Windows.Forms.Label label15415UEC;
    private System.Windows.Forms.Label label15415ANU;
    private System.Windows.Forms.Label label15415FPD;
    private System.Windows.Forms.Label label15415SC;
    private System.Windows.Forms.Label label15415M;
    private System.Windows.Forms.Label label15415SG;
    private System.Windows.Forms.Label label15415Method;
    private System.Windows.Forms.Label label15415Mode;
    private System.Windows.Forms.Label label15415CodeQuality;
    private System.Windows.Forms.TextBox textBox15415RD_G;
    private System.Windows.Forms.TextBox textBox15415GNU_G;
    private System.Windows.Forms.TextBox textBox15415UEC_G;
    private System.Windows.Forms.TextBox textBox15415UEC_V;
    private System.Windows.Forms.TextBox textBox15415ANU_V;
    private System.Windows.Forms.TextBox textBox15415ANU_G;
    private System.Windows.Forms.TextBox textBox15415FPD_G;
    private System.Windows.Forms.TextBox textBox15415SC_G;
    private System.Windows.Forms.TextBox textBox15415SC_V;
    private System.Windows.Forms.TextBox textBox15415M_G;
    private System.Windows.Forms.TextBox textBox15415SG_G;
    private System.Windows.Forms.PictureBox pictureBox15415RedOff;
    private System.Windows.Forms.PictureBox pictureBox15415GreenOff;
    private System.Windows.Forms.PictureBox pictureBox15415RedOn;
    private System.Windows.Forms.PictureBox pictureBox15415GreenOn;
    private System.Windows.Forms.TextBox textBox15415GNU_V;
    private System.Windows.Forms.PictureBox pictureBox4;
    /// <summary>
    /// The controls prefixed LE get their captions in the LE block of SetLanguage.
    /// </summary>
    private System.Windows.Forms.Panel panelCQLE;
    private System.Windows.Forms.PictureBox pictureBoxLERedOff;
    private System.Windows.Forms.PictureBox pictureBoxLEGreenOff;
    private System.Windows.Forms.PictureBox pictureBoxLERedOn;
    private System.Windows.Forms.PictureBox pictureBoxLEGreenOn;
    private System.Windows.Forms.Label labelLECodeQuality;
    private System.Windows.Forms.Label labelLEGrade;
    private System.Windows.Forms.Label labelLEResult;
    private System.Windows.Forms.TextBox textBoxLECFV_G;
    private System.Windows.Forms.TextBox textBoxLECFV_V;
    private System.Windows.Forms.TextBox textBoxLECFH_G;
    private System.Windows.Forms.TextBox textBoxLECFH_V;
    private System.Windows.Forms.TextBox textBoxLECC_V;
    private System.Windows.Forms.TextBox textBoxLECC_G;
    private System.Windows.Forms.TextBox textBoxLEDA_G;
    private System.Windows.Forms.TextBox textBoxLEDA_V;
    private System.Windows.Forms.Label labelLECFV;
    private System.Windows.Forms.Label labelLECFH;
    private System.Windows.Forms.Label labelLECC;
    private System.Windows.Forms.Label labelLEDA;
    private System.Windows.Forms.Label labelLEMethod;
    private System.Windows.Forms.Label labelLEMode;
    /// <summary>
    /// The controls prefixed DP get their captions in the DP block of SetLanguage.
    /// </summary>
    private System.Windows.Forms.Panel panelDPCQ;
    private System.Windows.Forms.Label labelDPGrade;
    private System.Windows.Forms.Label labelDPResult;
    private System.Windows.Forms.TextBox textBoxDPPF_G;
    private System.Windows.Forms.TextBox textBoxDPPF_V;
    private System.Windows.Forms.TextBox textBoxDPSOF_V;
    private System.Windows.Forms.TextBox textBoxDPSOF_G;
    private System.Windows.Forms.TextBox textBoxDPDA_G;
    private System.Windows.Forms.TextBox textBoxDPDA_V;
    private System.Windows.Forms.Label labelDPPF;
    private System.Windows.Forms.Label labelDPSOF;
    private System.Windows.Forms.Label labelDPDA;
    private System.Windows.Forms.Label labelDPMethod;
    private System.Windows.Forms.Label labelDPMode;
    private System.Windows.Forms.PictureBox pictureBoxDPRedOff;
    private System.Windows.Forms.PictureBox pictureBoxDPGreenOff;
    private System.Windows.Forms.PictureBox pictureBoxDPRedOn;
    private System.Windows.Forms.PictureBox pictureBoxDPGreenOn;
    private System.Windows.Forms.Label labelCodeQualityDP;

		/// <summary>
		/// Starts as null, so Dispose checks it before disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts false; neither the constructor nor SetLanguage changes it.
		/// </summary>
		private bool mInitialised = false;

		/// <summary>Default constructor</summary>
		public RAResultsPane()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Language support
    /// </summary>
    public void SetLanguage()
    {		
      // Each assignment replaces the whole caption, so calling the method again after the UI
      // language changes leaves no text from the previous language on these labels. Every label is
      // dereferenced without a null check, so any of these fields that is still null when this
      // runs raises a NullReferenceException. The key "lblCodeQuality" also titles the 15415, LE
      // and DP groups below, so one resource entry drives four headings.
      labelReadAnalytics.Text = UIResources.GetString("lblCodeQuality");
      // "lblSymbolGrade" is reused for label15415SG, so editing that entry changes both symbol
      // grade captions.
      labelSymbolGrade.Text = UIResources.GetString("lblSymbolGrade");
      // The modulation and symbol contrast captions here use "lblModulation" and
      // "lblSymbolContrast". The 15415 group uses its own keys for the same measures, so the two
      // sections can show different wording for them.
      labelModulation.Text = UIResources.GetString("lblModulation");
      labelLMin.Text = UIResources.GetString("lblLMin");
      // The keys for FPD, axial non-uniformity, unused error correction, grid non-uniformity and
      // Rd are shared with the 15415 group. The key strings are matched as written, so they must
      // stay identical to the resource names even where they differ from the label field names.
      labelFpd.Text = UIResources.GetString("lblfpd");
      labelSymbolContrast.Text = UIResources.GetString("lblSymbolContrast");
      labelAxialNonUniformity.Text = UIResources.GetString("lblAxialNonUnifomity");
      labelUnusedErrorCorrection.Text = UIResources.GetString("lblUnusedErrorCorrection");
      labelGridNonUniformity.Text = UIResources.GetString("lblGridNonUniformity");
      labelRd.Text = UIResources.GetString("lblRd");

      // Supplemental heading and its measures. Each line is an independent assignment, so the
      // order within the block has no effect on the result.
      labelSupplemental.Text = UIResources.GetString("lblSupplemental");
      labelBackgroundUniformity.Text = UIResources.GetString("lblBackgroundUniformity");
      labelSymbolSeparability.Text = UIResources.GetString("lblSymbolSeparability");
      labelModuleSeparability.Text = UIResources.GetString("lblModuleSeparability");
      labelFinderPatternContinuous.Text = UIResources.GetString("lblFinderPatternContinuous");
      labelFinderPatternDotMatrix.Text = UIResources.GetString("lblFinderPatternDotMatrix");
      labelImageSharpness.Text = UIResources.GetString("lblImageSharpness");

      // The two print growth direction captions are set before their heading. The order is free
      // here too, since no assignment reads another label.
      labelPrintGrowthHor.Text = UIResources.GetString("lblPrintGrowthHorizontal");
      labelPrintGrowthVert.Text = UIResources.GetString("lblPrintGrowthVertical");
      labelPrintGrowth.Text = UIResources.GetString("lblPrintGrowth");

      // "lblResult" and "lblGrade" are reused by the 15415, LE and DP groups, so these column
      // headings read the same in every section.
      labelResult.Text = UIResources.GetString("lblResult");
      labelGrade.Text = UIResources.GetString("lblGrade");

      // Captions for the data validation area. The error code, position and string labels here
      // caption the Va text box and list box fields, which SetLanguage does not touch.
      labelDataValidation.Text = UIResources.GetString("lblDataValidation");
      // The field is named for UID while the key ends in UII. The key is what must match the
      // resource entry.
      labelConcatenatedUID.Text = UIResources.GetString("lblConcatenatedUII");
      labelFormatHeader.Text = UIResources.GetString("lblFormatHeader");      
      labelDataElements.Text = UIResources.GetString("lblDataElements");      
      labelVaErrorCode.Text = UIResources.GetString("lblVaErrorCode");
      labelVaErrorPos.Text = UIResources.GetString("lblVaErrorPos");
      labelVaErrorString.Text = UIResources.GetString("lblVaErrorString");

      //15415
      label15415CodeQuality.Text = UIResources.GetString("lblCodeQuality");
      // Result and Grade reuse the same keys as labelResult and labelGrade above.
      label15415Result.Text = UIResources.GetString("lblResult");
      label15415Grade.Text = UIResources.GetString("lblGrade");
      label15415SG.Text = UIResources.GetString("lblSymbolGrade");
      // lbl15415M and lbl15415SC are the only keys specific to this group; the other captions here
      // reuse keys from the first code-quality section.
      label15415M.Text = UIResources.GetString("lbl15415M");
      label15415FPD.Text = UIResources.GetString("lblfpd");
      label15415RD.Text = UIResources.GetString("lblRd");
      label15415SC.Text = UIResources.GetString("lbl15415SC");
      label15415ANU.Text = UIResources.GetString("lblAxialNonUnifomity");
      label15415UEC.Text = UIResources.GetString("lblUnusedErrorCorrection");
      label15415GNU.Text = UIResources.GetString("lblGridNonUniformity");

      //LE
      labelLECodeQuality.Text = UIResources.GetString("lblCodeQuality");
      // Result and Grade share the common keys. The LE measure captions that follow use keys found
      // nowhere else in this method.
      labelLEResult.Text = UIResources.GetString("lblResult");
      labelLEGrade.Text = UIResources.GetString("lblGrade");
      labelLEDA.Text = UIResources.GetString("lblLEDA");
      labelLECC.Text = UIResources.GetString("lblLECC");
      labelLECFH.Text = UIResources.GetString("lblLECFH");
      labelLECFV.Text = UIResources.GetString("lblLECFV");

      //DP
      labelCodeQualityDP.Text = UIResources.GetString("lblCodeQuality");
      // Result and Grade share the common keys. The DP measure captions that follow use their own
      // keys.
      labelDPResult.Text = UIResources.GetString("lblResult");
      labelDPGrade.Text = UIResources.GetString("lblGrade");
      labelDPDA.Text = UIResources.GetString("lblDPDA");
      labelDPSOF.Text = UIResources.GetString("lblDPSOF");
      labelDPPF.Text = UIResources.GetString("lblDPPF");
    }    

		#region Form Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed objects are released only when disposing is true, which is a call from code
			// rather than from a finalizer.
			if(disposing)
			{
				// Guards against the container never having been assigned, since the field starts
				// as null.
				if(components != null) components.Dispose();
			}
			// Runs whether or not disposing is true, so the base UserControl always gets to
			// release its own resources.
			base.Dispose(disposing);
		}		
		#endregion
	}
}
