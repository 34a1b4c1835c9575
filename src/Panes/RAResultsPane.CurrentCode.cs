/*
 * Refreshes the results pane from one DataManReadResult by setting status icons, filling the code
 * quality and validation fields, and stacking the visible panels from top to bottom. Work runs in
 * a fixed order: icons first (by z-order), then the code quality block (chosen by
 * CodeQualityStatus), then the supplemental block, then the validation block. Panels are laid out
 * by hand. Each shown panel gets a fixed height and a Top equal to the Bottom of the panel above
 * it, while hidden panels are collapsed to height 0. Later placement therefore tests for a height
 * above 10 to tell which panels are on screen. Device text is turned into a resource key and
 * looked up in UIResources, and the raw text is shown when no resource is found.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.Text.RegularExpressions;
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class RAResultsPane : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Rebuilds the pane for one read, overwriting the text, visibility, size and position left
		/// by the previous call. It touches WinForms controls directly, so it has to run on the
		/// thread that owns the pane.
		/// </summary>
		public void 
			DoCurrentCode(DataManReadResult result)
		{
			// A null result returns before any control changes, so the pane keeps showing the
			// previous read.
			if (result == null)
			{
				return;
			}

			//
			// Bring unavailable to front
			//
			pictureBoxUnavailable.BringToFront();

			//
			// Bring current validation icon to top. Use Invalid icon if validation status
			// is invalid or Code Quality status is invalid (or both). Use Valid icon if either
			// validation status is valid or the code quality status is not invalid.
			//

			if ((result.ValidationStatus == DataManResultAvailability.Valid) && 
				(result.CodeQualityStatus == DataManResultAvailability.Valid))
			{
				// BringToFront changes z-order, so the icon raised last covers the others where
				// they overlap. The chain first tests the four cases where both statuses are Valid
				// or Invalid, then validation alone, then code quality alone. If neither status is
				// Valid or Invalid, no branch runs and the unavailable image stays on top.
				pictureBoxValidEn.BringToFront();
				Debug.print(this, 3, "Valid!");
			}
			else if ((result.ValidationStatus == DataManResultAvailability.Invalid) && 
				(result.CodeQualityStatus == DataManResultAvailability.Valid)) 
			{
				// When both statuses are set, any Invalid among them selects the invalid icon,
				// even though code quality is Valid here.
				pictureBoxInvalidEn.BringToFront();
				Debug.print(this, 3, "Invalid!");
			}
			else if ((result.ValidationStatus == DataManResultAvailability.Valid) && 
				(result.CodeQualityStatus == DataManResultAvailability.Invalid))
			{
				// Uses the same icon as the branch above, so this icon does not show which of the
				// two statuses failed.
				pictureBoxInvalidEn.BringToFront();
				Debug.print(this, 3, "Valid!");
			}
			else if ((result.ValidationStatus == DataManResultAvailability.Invalid) && 
				(result.CodeQualityStatus == DataManResultAvailability.Invalid))
			{
				pictureBoxInvalidEn.BringToFront();
				Debug.print(this, 3, "Invalid!");
			}
			else if (result.ValidationStatus == DataManResultAvailability.Valid)
			{
				// Reached only when code quality is neither Valid nor Invalid, so the icons
				// without the En suffix mark a result that carries validation status alone.
				pictureBoxValid.BringToFront();		
				Debug.print(this, 3, "Valid!");
			}
			else if (result.ValidationStatus == DataManResultAvailability.Invalid)
			{
				// Validation Invalid with no usable code quality status gives the plain invalid
				// icon.
				pictureBoxInvalid.BringToFront();		
				Debug.print(this, 3, "Invalid!");
			}
			else if (result.CodeQualityStatus == DataManResultAvailability.Valid)
			{
				// Reached only when validation is neither Valid nor Invalid, so code quality alone
				// chooses between the two En icons.
				pictureBoxValidEn.BringToFront();		
				Debug.print(this, 3, "Invalid!");
			}
			else if (result.CodeQualityStatus == DataManResultAvailability.Invalid)
			{
				pictureBoxInvalidEn.BringToFront();		
				Debug.print(this, 3, "Invalid!");
			}
			//
			//Uncalibrated status
			//
			if (result.CalibrationStatus == DataManResultAvailability.Invalid) 
			{
				// Runs after the validity chain, so an Invalid calibration status covers whichever
				// validity or unavailable icon was raised above. Other calibration values leave
				// the current icon in place.
				pictureBoxUncalibratedEn.BringToFront();
				Debug.print(this, 3, "Invalid!");
			}
			//
			//CodeQuality status
			//
			if (result.CodeQualityStatus == DataManResultAvailability.Valid)
			{
				// For Valid code quality, raising the green-on and red-off images of all four
				// quality panels (verification, 15415, laser etch, dot peen) switches each
				// indicator to green, whichever panel is shown below.
				pictureBoxVerificationGreenOn.BringToFront();
				pictureBoxVerificationRedOff.BringToFront();
				pictureBox15415GreenOn.BringToFront();
				pictureBox15415RedOff.BringToFront();
				pictureBoxLEGreenOn.BringToFront();	
				pictureBoxLERedOff.BringToFront();
				pictureBoxDPGreenOn.BringToFront();
				pictureBoxDPRedOff.BringToFront();



				//
				//Get main data
				//
				CodeQualityMainData mainData;
				// Chooses the first non-null quality set in this order:
				// ContractCompliantVerification, MarkQualityAssessment, ProcessControlMetrics,
				// CalibrateSystem, Custom. A later set is read only while every earlier one is
				// null.
				mainData = result.CodeQualityContractCompliantVerification;
				if (result.CodeQualityContractCompliantVerification != null)
				{
					mainData = result.CodeQualityContractCompliantVerification;
				}
				else if (result.CodeQualityMarkQualityAssessment != null)
				{
					mainData = result.CodeQualityMarkQualityAssessment;
				}
				else if (result.CodeQualityProcessControlMetrics != null)
				{
					mainData = result.CodeQualityProcessControlMetrics;
				}
				else if (result.CodeQualityCalibrateSystem != null)
				{
					mainData = result.CodeQualityCalibrateSystem;
				}
				else if (result.CodeQualityCustom != null)
				{
					mainData = result.CodeQualityCustom;
				}				
				// When all five sets are null, an object built from empty strings and new
				// ValueGradePair instances takes their place. The member reads below then have an
				// object to work on instead of a null mainData.
				if (mainData == null)
				{
					mainData = new CodeQualityMainData(
						"", "", "", "",
						new ValueGradePair(),"",new ValueGradePair(),new ValueGradePair(),new ValueGradePair(),
						new ValueGradePair(),"",new ValueGradePair(),new ValueGradePair(),"","","",
						new ValueGradePair(),new ValueGradePair(),new ValueGradePair(),new ValueGradePair(),
						new ValueGradePair());
				}

				// This layout switch depends only on MarkQualityAssessment being present, not on
				// which set was chosen above. The value boxes and result label are hidden, and
				// each grade box widens from 32 to 40 pixels while moving from x=208 to x=200. The
				// right edge stays at 240 (200+40 = 208+32), and Y keeps its current value.
				if (result.CodeQualityMarkQualityAssessment != null)
				{
					this.textBoxLMinVal.Visible = false; 
					this.textBoxSymbolContrastVal.Visible = false; 
                    this.textBoxAxialNonUniformityVal.Visible = false;
					this.textBoxUnusedErrorCorrectionVal.Visible = false;
					this.textBoxGridNonUniformityVal.Visible = false;
					this.labelResult.Visible = false; 

                    this.textBoxSymbolGrade.Width = 40;
                    this.textBoxSymbolGrade.Location = new Point(200,this.textBoxSymbolGrade.Location.Y);
                    this.textBoxModulationGrade.Width = 40;
                    this.textBoxModulationGrade.Location = new Point(200,this.textBoxModulationGrade.Location.Y);
                    this.textBoxLMinGrade.Width = 40;
                    this.textBoxLMinGrade.Location = new Point(200,this.textBoxLMinGrade.Location.Y);
                    this.textBoxFpdGrade.Width = 40;
                    this.textBoxFpdGrade.Location = new Point(200,this.textBoxFpdGrade.Location.Y);
                    this.textBoxSymbolContrastGrade.Width = 40;
                    this.textBoxSymbolContrastGrade.Location = new Point(200,this.textBoxSymbolContrastGrade.Location.Y);
                    this.textBoxAxialNonUniformityGrade.Width = 40;
                    this.textBoxAxialNonUniformityGrade.Location = new Point(200,this.textBoxAxialNonUniformityGrade.Location.Y);
                    this.textBoxUnusedErrorCorrectionGrade.Width = 40;
                    this.textBoxUnusedErrorCorrectionGrade.Location = new Point(200,this.textBoxUnusedErrorCorrectionGrade.Location.Y);
                    this.textBoxGridNonUniformityGrade.Width = 40;
                    this.textBoxGridNonUniformityGrade.Location = new Point(200,this.textBoxGridNonUniformityGrade.Location.Y);
                    this.textBoxRdGrade.Width = 40;
                    this.textBoxRdGrade.Location = new Point(200,this.textBoxRdGrade.Location.Y);
				}
				else
				{
                    // Restores the value column and the narrower grade boxes. Every call sets
                    // these properties one way or the other, so a narrow layout from an earlier
                    // mark quality read is never carried over.
                    this.textBoxLMinVal.Visible = true; 
                    this.textBoxSymbolContrastVal.Visible = true; 
                    this.textBoxAxialNonUniformityVal.Visible = true; 
                    this.textBoxUnusedErrorCorrectionVal.Visible = true; 
                    this.textBoxGridNonUniformityVal.Visible = true; 
                    this.labelResult.Visible = true; 

                    this.textBoxSymbolGrade.Width = 32;
                    this.textBoxSymbolGrade.Location = new Point(208,this.textBoxSymbolGrade.Location.Y);
                    this.textBoxModulationGrade.Width = 32;
                    this.textBoxModulationGrade.Location = new Point(208,this.textBoxModulationGrade.Location.Y);
                    this.textBoxLMinGrade.Width = 32;
                    this.textBoxLMinGrade.Location = new Point(208,this.textBoxLMinGrade.Location.Y);
                    this.textBoxFpdGrade.Width = 32;
                    this.textBoxFpdGrade.Location = new Point(208,this.textBoxFpdGrade.Location.Y);
                    this.textBoxSymbolContrastGrade.Width = 32;
                    this.textBoxSymbolContrastGrade.Location = new Point(208,this.textBoxSymbolContrastGrade.Location.Y);
                    this.textBoxAxialNonUniformityGrade.Width = 32;
                    this.textBoxAxialNonUniformityGrade.Location = new Point(208,this.textBoxAxialNonUniformityGrade.Location.Y);
                    this.textBoxUnusedErrorCorrectionGrade.Width = 32;
                    this.textBoxUnusedErrorCorrectionGrade.Location = new Point(208,this.textBoxUnusedErrorCorrectionGrade.Location.Y);
                    this.textBoxGridNonUniformityGrade.Width = 32;
                    this.textBoxGridNonUniformityGrade.Location = new Point(208,this.textBoxGridNonUniformityGrade.Location.Y);
                    this.textBoxRdGrade.Width = 32;
                    this.textBoxRdGrade.Location = new Point(208,this.textBoxRdGrade.Location.Y);
				}


				//
				//Mode and Method
				//
                System.Text.RegularExpressions.Regex locale;
                System.Text.RegularExpressions.MatchCollection validationResult;
                locale = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
                validationResult = locale.Matches(mainData.Mode);
				String UIKey = "";
                String Resource = "";
                try 
				{
					// Both labels are blanked first. If a lookup throws, they stay empty, the
					// empty catch below absorbs the exception, and the grade fields are still
					// filled. The DP, LE and 15415 labels then keep their earlier text.
					this.labelMode.Text = "";
					this.labelMethod.Text = "";
					// Joining every match of [A-Za-z0-9]* removes all other characters, which
					// turns device text into a resource key. The empty matches that the pattern
					// also yields add nothing. Example: "AS9132-Dotpeen" gives the key
					// "AS9132Dotpeen".
					locale = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
					validationResult = locale.Matches(mainData.Mode);
					UIKey = "";
					for (int i = 0; i < validationResult.Count; i++)
					{
						UIKey += validationResult[i].Value;
					}
					// A null from UIResources means no entry exists for the key, and the
					// untranslated Mode text is shown instead.
					Resource = UIResources.GetString(UIKey);
					if (Resource == null)
					{
						Resource = mainData.Mode;
					}
                    // One translated string feeds the mode label of all four quality panels, so
                    // they agree whichever panel becomes visible.
                    this.labelDPMode.Text = this.labelLEMode.Text = this.label15415Mode.Text = this.labelMode.Text = Resource;
					
					// Method uses the same key stripping and raw-text fallback as Mode and reuses
					// the regex built above.
					validationResult = locale.Matches(mainData.Method);
					UIKey = "";
					for (int i = 0; i < validationResult.Count; i++)
					{
						UIKey += validationResult[i].Value;
					}
					Resource = UIResources.GetString(UIKey);
					if (Resource == null)
					{
						Resource = mainData.Method;
					}
                    this.labelDPMethod.Text = this.labelLEMethod.Text = this.label15415Method.Text = this.labelMethod.Text = Resource;
				} 
				catch (Exception) 
				{
				}
			
						
				//
				//Symbol grade
				//
                this.textBox15415SG_G.Text = this.textBoxSymbolGrade.Text = mainData.SymbolGrade;
                CheckFail(this.textBoxSymbolGrade);
                CheckFail(this.textBox15415SG_G);
						
				//
				//Modulation
				//
                this.textBox15415M_G.Text = this.textBoxModulationGrade.Text = mainData.Modulation;
                CheckFail(this.textBoxModulationGrade);
                CheckFail(this.textBox15415M_G);
						
				//
				//Min light reflectance
				//
				this.textBoxLMinVal.Text = mainData.LMin.Value;
				this.textBoxLMinGrade.Text = mainData.LMin.Grade;
                CheckFail(this.textBoxLMinGrade);
						
				//
				//Fixed pattern damage
				//
                this.textBox15415FPD_G.Text = this.textBoxFpdGrade.Text = mainData.Fpd;
                CheckFail(this.textBoxFpdGrade);
                CheckFail(this.textBox15415FPD_G);
						
				//
				//Symbol contrast
				//
                this.textBox15415SC_V.Text = this.textBoxSymbolContrastVal.Text = mainData.SymbolContrast.Value;
                this.textBox15415SC_G.Text = this.textBoxSymbolContrastGrade.Text = mainData.SymbolContrast.Grade;
                CheckFail(this.textBoxSymbolContrastGrade);
                CheckFail(this.textBox15415SC_G);

				//
				//Axial non-uniformity
				//
                this.textBox15415ANU_V.Text = this.textBoxAxialNonUniformityVal.Text = mainData.AxialNonUniformity.Value;
                this.textBox15415ANU_G.Text = this.textBoxAxialNonUniformityGrade.Text = mainData.AxialNonUniformity.Grade;
                CheckFail(this.textBoxAxialNonUniformityGrade);
                CheckFail(this.textBox15415ANU_G);
						
				//
				//Unused error correction
				//
                this.textBox15415UEC_V.Text = this.textBoxUnusedErrorCorrectionVal.Text = mainData.UnusedErrorCorrection.Value;
                this.textBox15415UEC_G.Text = this.textBoxUnusedErrorCorrectionGrade.Text = mainData.UnusedErrorCorrection.Grade;
                CheckFail(this.textBoxUnusedErrorCorrectionGrade);
                CheckFail(this.textBox15415UEC_G);

				//
				//Grid non-uniformity
				//
                this.textBox15415GNU_V.Text = this.textBoxGridNonUniformityVal.Text = mainData.GridNonUniformity.Value;
                this.textBox15415GNU_G.Text = this.textBoxGridNonUniformityGrade.Text = mainData.GridNonUniformity.Grade;
                CheckFail(this.textBoxGridNonUniformityGrade);
                CheckFail(this.textBox15415GNU_G);
						
				//
				//Reflectance Difference
				//
                this.textBox15415RD_G.Text = this.textBoxRdGrade.Text = mainData.Rd;
                CheckFail(this.textBoxRdGrade);
                CheckFail(this.textBox15415RD_G);

				//
				//Angle of Distortion grading
				//
                this.textBoxLEDA_V.Text = this.textBoxDPDA_V.Text = mainData.AngleOfDistortion.Value;
                this.textBoxLEDA_G.Text = this.textBoxDPDA_G.Text = mainData.AngleOfDistortion.Grade;
                CheckFail(this.textBoxLEDA_G);
                CheckFail(this.textBoxDPDA_G);
						
				//
				//Verification for Laser Etch
				//
				this.textBoxLECC_V.Text = mainData.SymbolContrast.Value;
				this.textBoxLECC_G.Text = mainData.SymbolContrast.Grade;
                CheckFail(this.textBoxLECC_G);
						
				// CellFillX fills the LECFH row and CellFillY fills the LECFV row, and each grade
				// is checked like the others.
				this.textBoxLECFH_V.Text = mainData.CellFillX.Value;
				this.textBoxLECFH_G.Text = mainData.CellFillX.Grade;
                CheckFail(this.textBoxLECFH_G);
						
				this.textBoxLECFV_V.Text = mainData.CellFillY.Value;
				this.textBoxLECFV_G.Text = mainData.CellFillY.Grade;
                CheckFail(this.textBoxLECFV_G);
						
				//
				//Verification for Dotpeen
				//
				this.textBoxDPSOF_V.Text = mainData.SizeOvalityFailed.Value;
				this.textBoxDPSOF_G.Text = mainData.SizeOvalityFailed.Grade;
                CheckFail(this.textBoxDPSOF_G);
						
				this.textBoxDPPF_V.Text = mainData.PositionFailed.Value;
				this.textBoxDPPF_G.Text = mainData.PositionFailed.Grade;
                CheckFail(this.textBoxDPPF_G);
						
				//
				//Print growth
				//
                locale = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				String resLookupString = "";
				if (mainData.PrintGrowthHorizontal.Units != null)
				{
					resLookupString = mainData.PrintGrowthHorizontal.Units;
				}
				validationResult = locale.Matches(resLookupString);
				UIKey = "";
				for (int i = 0; i < validationResult.Count; i++)
				{
					UIKey += validationResult[i].Value;
				}
				// An empty key skips the lookup and leaves Resource null, and the next step turns
				// that back into the raw units. Example: Units "%" strips to "", so no lookup
				// happens and "%" is shown as is. Units "mm" would try the key "mm" first.
				if (!UIKey.Equals(""))
				{
					Resource = UIResources.GetString(UIKey);
				}
				else
				{
					Resource = null;
				}
				if (Resource == null)
				{
					Resource = resLookupString;
				}
				// Value and unit are always joined by a space. Example: Value "5" with empty units
				// shows "5 " with a trailing blank.
				this.textBoxPrintGrowthHorVal.Text = mainData.PrintGrowthHorizontal.Value + " " + Resource;

				//
				//Print Growth Vertical units
				//
				resLookupString = "";
				if (mainData.PrintGrowthVertical.Units != null)
				{
					resLookupString = mainData.PrintGrowthVertical.Units;
				}
				validationResult = locale.Matches(resLookupString);
				UIKey = "";
				for (int i = 0; i < validationResult.Count; i++)
				{
					UIKey += validationResult[i].Value;
				}
				if (!UIKey.Equals(""))
				{
					Resource = UIResources.GetString(UIKey);
				}
				else
				{
					Resource = null;
				}
				if (Resource == null)
				{
					Resource = resLookupString;
				}
				this.textBoxPrintGrowthVertVal.Text = mainData.PrintGrowthVertical.Value + " " + Resource;

				//Verification, 15415, Laser etch or dotpeen have their panels set up
				//accordingly
				Panel aboveSuppPanel = null;
				// Selects one of four panels from the trimmed Method. A "15415" suffix is checked
				// first, then exact matches for the two AS9132 names, and anything else uses the
				// generic verification panel. The chosen panel gets its fixed height, and the
				// other three are set to height 0 and hidden, which the later height>10 tests rely
				// on.
				if (mainData.Method.Trim().EndsWith("15415"))
				{
					panelCQ15415.Height = 280;
					panelCQ15415.Visible = true;
                    panelCQLE.Height = panelDPCQ.Height = panelVerification.Height = 0;
                    panelCQLE.Visible = panelDPCQ.Visible = panelVerification.Visible = false;
					aboveSuppPanel = this.panelCQ15415;
				}
				else if (mainData.Method.Trim().Equals("AS9132-LaserEtch"))
				{
					// Equals here is exact and case-sensitive after trimming, so
					// "as9132-laseretch" falls through to the verification panel.
					panelCQLE.Height = 192;
					panelCQLE.Visible = true;
                    this.panelCQ15415.Height = panelDPCQ.Height = panelVerification.Height = 0;
                    panelCQ15415.Visible = panelDPCQ.Visible = panelVerification.Visible = false;
                    aboveSuppPanel = this.panelCQLE;
				}
				else if (mainData.Method.Trim().Equals("AS9132-Dotpeen"))
				{
                    panelDPCQ.Height = 168;
                    panelDPCQ.Visible = true;
                    this.panelCQ15415.Height = this.panelCQLE.Height = panelVerification.Height = 0;
                    panelCQ15415.Visible = panelCQLE.Visible = panelVerification.Visible = false;
                    aboveSuppPanel = this.panelDPCQ;
				}
				else
				{
                    // Any other method, including an empty one, uses the verification panel at 304
                    // pixels, the tallest of the four.
                    panelVerification.Height = 304;
                    panelVerification.Visible = true;
                    this.panelCQLE.Height = panelDPCQ.Height = panelCQ15415.Height = 0;
                    panelCQLE.Visible = panelDPCQ.Visible = panelCQ15415.Visible = false;
                    aboveSuppPanel = this.panelVerification;
				}
				// Print growth is shown only when both the horizontal and vertical values are
				// non-empty, and it sits right under the chosen panel. Example: panelCQLE at Top
				// 40 with Height 192 puts print growth at Top 232.
				if ((mainData.PrintGrowthHorizontal.Value != null && mainData.PrintGrowthHorizontal.Value != "") &&
					(mainData.PrintGrowthVertical.Value != null && mainData.PrintGrowthVertical.Value != ""))
				{
					this.panelPrintGrowth.Height = 96;
					this.panelPrintGrowth.Top = aboveSuppPanel.Bottom;
					this.panelPrintGrowth.Visible = true;
				}
				else
				{
					// A hidden print growth panel is set to height 0 at Top 0, so it fails the >10
					// test used to place the supplemental and validation panels.
					this.panelPrintGrowth.Height = 0;
					this.panelPrintGrowth.Top = 0;
					this.panelPrintGrowth.Visible = false;
				}

			}
			else if(result.CodeQualityStatus == DataManResultAvailability.Invalid)
			{
				// For Invalid code quality, every quality indicator switches to red. The fields
				// are then filled from the chosen quality set in the same way as for Valid.
				pictureBoxVerificationGreenOff.BringToFront();
				pictureBoxVerificationRedOn.BringToFront();
				pictureBox15415GreenOff.BringToFront();
				pictureBox15415RedOn.BringToFront();
				pictureBoxLEGreenOff.BringToFront();	
				pictureBoxLERedOn.BringToFront();
				pictureBoxDPGreenOff.BringToFront();
				pictureBoxDPRedOn.BringToFront();



				//
				//Get main data
				//
				CodeQualityMainData mainData;
				// Uses the same priority order for the quality sets as the Valid branch.
				mainData = result.CodeQualityContractCompliantVerification;
				if (result.CodeQualityContractCompliantVerification != null)
				{
					mainData = result.CodeQualityContractCompliantVerification;
				}
				else if (result.CodeQualityMarkQualityAssessment != null)
				{
					mainData = result.CodeQualityMarkQualityAssessment;
				}
				else if (result.CodeQualityProcessControlMetrics != null)
				{
					mainData = result.CodeQualityProcessControlMetrics;
				}
				else if (result.CodeQualityCalibrateSystem != null)
				{
					mainData = result.CodeQualityCalibrateSystem;
				}
				else if (result.CodeQualityCustom != null)
				{
					mainData = result.CodeQualityCustom;
				}				
				// Same empty fallback as in the Valid branch, so the reads below have an object to
				// work on.
				if (mainData == null)
				{
					mainData = new CodeQualityMainData(
						"", "", "", "",
						new ValueGradePair(),"",new ValueGradePair(),new ValueGradePair(),new ValueGradePair(),
						new ValueGradePair(),"",new ValueGradePair(),new ValueGradePair(),"","","",
						new ValueGradePair(),new ValueGradePair(),new ValueGradePair(),new ValueGradePair(),
						new ValueGradePair());
				}

				// Same mark quality layout switch as above. The 40/200 and 32/208 width and
				// position pairs both keep the grade column's right edge at 240.
				if (result.CodeQualityMarkQualityAssessment != null)
				{
					this.textBoxLMinVal.Visible = false; 
					this.textBoxSymbolContrastVal.Visible = false; 
                    this.textBoxAxialNonUniformityVal.Visible = false;
					this.textBoxUnusedErrorCorrectionVal.Visible = false;
					this.textBoxGridNonUniformityVal.Visible = false;
					this.labelResult.Visible = false; 

                    this.textBoxSymbolGrade.Width = 40;
                    this.textBoxSymbolGrade.Location = new Point(200,this.textBoxSymbolGrade.Location.Y);
                    this.textBoxModulationGrade.Width = 40;
                    this.textBoxModulationGrade.Location = new Point(200,this.textBoxModulationGrade.Location.Y);
                    this.textBoxLMinGrade.Width = 40;
                    this.textBoxLMinGrade.Location = new Point(200,this.textBoxLMinGrade.Location.Y);
                    this.textBoxFpdGrade.Width = 40;
                    this.textBoxFpdGrade.Location = new Point(200,this.textBoxFpdGrade.Location.Y);
                    this.textBoxSymbolContrastGrade.Width = 40;
                    this.textBoxSymbolContrastGrade.Location = new Point(200,this.textBoxSymbolContrastGrade.Location.Y);
                    this.textBoxAxialNonUniformityGrade.Width = 40;
                    this.textBoxAxialNonUniformityGrade.Location = new Point(200,this.textBoxAxialNonUniformityGrade.Location.Y);
                    this.textBoxUnusedErrorCorrectionGrade.Width = 40;
                    this.textBoxUnusedErrorCorrectionGrade.Location = new Point(200,this.textBoxUnusedErrorCorrectionGrade.Location.Y);
                    this.textBoxGridNonUniformityGrade.Width = 40;
                    this.textBoxGridNonUniformityGrade.Location = new Point(200,this.textBoxGridNonUniformityGrade.Location.Y);
                    this.textBoxRdGrade.Width = 40;
                    this.textBoxRdGrade.Location = new Point(200,this.textBoxRdGrade.Location.Y);
				}
				else
				{
                    this.textBoxLMinVal.Visible = true; 
                    this.textBoxSymbolContrastVal.Visible = true; 
                    this.textBoxAxialNonUniformityVal.Visible = true; 
                    this.textBoxUnusedErrorCorrectionVal.Visible = true; 
                    this.textBoxGridNonUniformityVal.Visible = true; 
                    this.labelResult.Visible = true; 

                    this.textBoxSymbolGrade.Width = 32;
                    this.textBoxSymbolGrade.Location = new Point(208,this.textBoxSymbolGrade.Location.Y);
                    this.textBoxModulationGrade.Width = 32;
                    this.textBoxModulationGrade.Location = new Point(208,this.textBoxModulationGrade.Location.Y);
                    this.textBoxLMinGrade.Width = 32;
                    this.textBoxLMinGrade.Location = new Point(208,this.textBoxLMinGrade.Location.Y);
                    this.textBoxFpdGrade.Width = 32;
                    this.textBoxFpdGrade.Location = new Point(208,this.textBoxFpdGrade.Location.Y);
                    this.textBoxSymbolContrastGrade.Width = 32;
                    this.textBoxSymbolContrastGrade.Location = new Point(208,this.textBoxSymbolContrastGrade.Location.Y);
                    this.textBoxAxialNonUniformityGrade.Width = 32;
                    this.textBoxAxialNonUniformityGrade.Location = new Point(208,this.textBoxAxialNonUniformityGrade.Location.Y);
                    this.textBoxUnusedErrorCorrectionGrade.Width = 32;
                    this.textBoxUnusedErrorCorrectionGrade.Location = new Point(208,this.textBoxUnusedErrorCorrectionGrade.Location.Y);
                    this.textBoxGridNonUniformityGrade.Width = 32;
                    this.textBoxGridNonUniformityGrade.Location = new Point(208,this.textBoxGridNonUniformityGrade.Location.Y);
                    this.textBoxRdGrade.Width = 32;
                    this.textBoxRdGrade.Location = new Point(208,this.textBoxRdGrade.Location.Y);
				}

				//
				//Mode and Method
				//
				if (mainData != null)
				{
                    // Mode and Method are translated by the same rule: keep only alphanumerics,
                    // look up the result in UIResources, and show the raw text when the lookup
                    // returns null.
                    System.Text.RegularExpressions.Regex locale;
                    System.Text.RegularExpressions.MatchCollection validationResult;
                    locale = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
                    validationResult = locale.Matches(mainData.Mode);
					String UIKey = "";
                    String Resource = "";
                    try 
				    {
						// Labels are blanked before the lookups. An exception is caught here, so
						// the grade and value fields below still update.
						this.labelMode.Text = "";
						this.labelMethod.Text = "";
						locale = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
						validationResult = locale.Matches(mainData.Mode);
						UIKey = "";
						for (int i = 0; i < validationResult.Count; i++)
						{
							UIKey += validationResult[i].Value;
						}
						Resource = UIResources.GetString(UIKey);
						if (Resource == null)
						{
							Resource = mainData.Mode;
						}
                        this.labelDPMode.Text = this.labelLEMode.Text = this.label15415Mode.Text = this.labelMode.Text = Resource;
					
						validationResult = locale.Matches(mainData.Method);
						UIKey = "";
						for (int i = 0; i < validationResult.Count; i++)
						{
							UIKey += validationResult[i].Value;
						}
						Resource = UIResources.GetString(UIKey);
						if (Resource == null)
						{
							Resource = mainData.Method;
						}
                        this.labelDPMethod.Text = this.labelLEMethod.Text = this.label15415Method.Text = this.labelMethod.Text = Resource;
				    } 
				    catch (Exception) 
				    {
				    }
					
						
					//
					//Symbol grade
					//
                    this.textBox15415SG_G.Text = this.textBoxSymbolGrade.Text = mainData.SymbolGrade;
                    CheckFail(this.textBoxSymbolGrade);
                    CheckFail(this.textBox15415SG_G);
						
					//
					//Modulation
					//
                    this.textBox15415M_G.Text = this.textBoxModulationGrade.Text = mainData.Modulation;
                    CheckFail(this.textBoxModulationGrade);
                    CheckFail(this.textBox15415M_G);
						
					//
					//Min light reflectance
					//
                    this.textBoxLMinVal.Text = mainData.LMin.Value;
                    this.textBoxLMinGrade.Text = mainData.LMin.Grade;
                    CheckFail(this.textBoxLMinGrade);
						
					//
					//Fixed pattern damage
					//
                    this.textBox15415FPD_G.Text = this.textBoxFpdGrade.Text = mainData.Fpd;
                    CheckFail(this.textBoxFpdGrade);
                    CheckFail(this.textBox15415FPD_G);
						
					//
					//Symbol contrast
					//
                    this.textBox15415SC_V.Text = this.textBoxSymbolContrastVal.Text = mainData.SymbolContrast.Value;
                    this.textBox15415SC_G.Text = this.textBoxSymbolContrastGrade.Text = mainData.SymbolContrast.Grade;
                    CheckFail(this.textBoxSymbolContrastGrade);
                    CheckFail(this.textBox15415SC_G);

					//
					//Axial non-uniformity
					//
                    this.textBox15415ANU_V.Text = this.textBoxAxialNonUniformityVal.Text = mainData.AxialNonUniformity.Value;
                    this.textBox15415ANU_G.Text = this.textBoxAxialNonUniformityGrade.Text = mainData.AxialNonUniformity.Grade;
                    CheckFail(this.textBoxAxialNonUniformityGrade);
                    CheckFail(this.textBox15415ANU_G);
						
					//
					//Unused error correction
					//
                    this.textBox15415UEC_V.Text = this.textBoxUnusedErrorCorrectionVal.Text = mainData.UnusedErrorCorrection.Value;
                    this.textBox15415UEC_G.Text = this.textBoxUnusedErrorCorrectionGrade.Text = mainData.UnusedErrorCorrection.Grade;
                    CheckFail(this.textBoxUnusedErrorCorrectionGrade);
                    CheckFail(this.textBox15415UEC_G);

					//
					//Grid non-uniformity
					//
                    this.textBox15415GNU_V.Text = this.textBoxGridNonUniformityVal.Text = mainData.GridNonUniformity.Value;
                    this.textBox15415GNU_G.Text = this.textBoxGridNonUniformityGrade.Text = mainData.GridNonUniformity.Grade;
                    CheckFail(this.textBoxGridNonUniformityGrade);
                    CheckFail(this.textBox15415GNU_G);
						
					//
					//Reflectance Difference
					//
                    this.textBox15415RD_G.Text = this.textBoxRdGrade.Text = mainData.Rd;
                    CheckFail(this.textBoxRdGrade);
                    CheckFail(this.textBox15415RD_G);

					//
					//Angle of Distortion grading
					//
                    this.textBoxLEDA_V.Text = this.textBoxDPDA_V.Text = mainData.AngleOfDistortion.Value;
                    this.textBoxLEDA_G.Text = this.textBoxDPDA_G.Text = mainData.AngleOfDistortion.Grade;
                    CheckFail(this.textBoxLEDA_G);
                    CheckFail(this.textBoxDPDA_G);
						
					//
					//Verification for Laser Etch
					//
					this.textBoxLECC_V.Text = mainData.SymbolContrast.Value;
					this.textBoxLECC_G.Text = mainData.SymbolContrast.Grade;
                    CheckFail(this.textBoxLECC_G);
						
					this.textBoxLECFH_V.Text = mainData.CellFillX.Value;
					this.textBoxLECFH_G.Text = mainData.CellFillX.Grade;
                    CheckFail(this.textBoxLECFH_G);
						
					this.textBoxLECFV_V.Text = mainData.CellFillY.Value;
					this.textBoxLECFV_G.Text = mainData.CellFillY.Grade;
                    CheckFail(this.textBoxLECFV_G);
						
					//
					//Verification for Dotpeen
					//
					this.textBoxDPSOF_V.Text = mainData.SizeOvalityFailed.Value;
					this.textBoxDPSOF_G.Text = mainData.SizeOvalityFailed.Grade;
                    CheckFail(this.textBoxDPSOF_G);
						
					this.textBoxDPPF_V.Text = mainData.PositionFailed.Value;
					this.textBoxDPPF_G.Text = mainData.PositionFailed.Grade;
                    CheckFail(this.textBoxDPPF_G);
						
					//
					//Print growth
					//
                    locale = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
					String resLookupString = "";
					if (mainData.PrintGrowthHorizontal.Units != null)
					{
						resLookupString = mainData.PrintGrowthHorizontal.Units;
					}
					validationResult = locale.Matches(resLookupString);
					UIKey = "";
					for (int i = 0; i < validationResult.Count; i++)
					{
						UIKey += validationResult[i].Value;
					}
					if (!UIKey.Equals(""))
					{
						Resource = UIResources.GetString(UIKey);
					}
					else
					{
						Resource = null;
					}
					if (Resource == null)
					{
						Resource = resLookupString;
					}
					// Example: Value "3" with units "%" shows "3 %", because "%" strips to an
					// empty key and is displayed as is.
					this.textBoxPrintGrowthHorVal.Text = mainData.PrintGrowthHorizontal.Value + " " + Resource;

					//
					//Print Growth Vertical units
					//
					resLookupString = "";
					if (mainData.PrintGrowthVertical.Units != null)
					{
						resLookupString = mainData.PrintGrowthVertical.Units;
					}
					validationResult = locale.Matches(resLookupString);
					UIKey = "";
					for (int i = 0; i < validationResult.Count; i++)
					{
						UIKey += validationResult[i].Value;
					}
					if (!UIKey.Equals(""))
					{
						Resource = UIResources.GetString(UIKey);
					}
					else
					{
						Resource = null;
					}
					if (Resource == null)
					{
						Resource = resLookupString;
					}
					this.textBoxPrintGrowthVertVal.Text = mainData.PrintGrowthVertical.Value + " " + Resource;
				}
				else
				{
					//
					//Mode and Method
					//
					this.labelDPMode.Text = this.labelLEMode.Text = this.label15415Mode.Text = this.labelMode.Text = "";
					this.labelDPMethod.Text = this.labelLEMethod.Text = this.label15415Method.Text = this.labelMethod.Text = "";

					//
					//Symbol grade
					//
					this.textBox15415SG_G.Text = this.textBoxSymbolGrade.Text = "";
					
					//
					//Modulation
					//
					this.textBox15415M_G.Text = this.textBoxModulationGrade.Text = "";

					//
					//Min light reflectance
					//
					this.textBoxLMinVal.Text = "";
					this.textBoxLMinGrade.Text = "";
						
					//
					//Fixed pattern damage
					//
					this.textBox15415FPD_G.Text = this.textBoxFpdGrade.Text = "";
						
					//
					//Axial non-uniformity
					//
                    this.textBox15415ANU_V.Text = this.textBoxAxialNonUniformityVal.Text = "";
                    this.textBox15415ANU_G.Text = this.textBoxAxialNonUniformityGrade.Text = "";

					//
					//Unused error correction
					//
                    this.textBox15415UEC_V.Text = this.textBoxUnusedErrorCorrectionVal.Text = "";
                    this.textBox15415UEC_G.Text = this.textBoxUnusedErrorCorrectionGrade.Text = "";

					//
					//Grid non-uniformity
					//
                    this.textBox15415GNU_V.Text = this.textBoxGridNonUniformityVal.Text = "";
                    this.textBox15415GNU_G.Text = this.textBoxGridNonUniformityGrade.Text = "";
						
					//
					//Reflectance Difference
					//
					this.textBox15415RD_G.Text = this.textBoxRdGrade.Text = "";

					//
					//Symbol contrast
					//
                    this.textBox15415SC_V.Text = this.textBoxSymbolContrastVal.Text = "";
                    this.textBox15415SC_G.Text = this.textBoxSymbolContrastGrade.Text = "";

					//
					//Angle of Distortion grading
					//
                    this.textBoxLEDA_V.Text = this.textBoxDPDA_V.Text = "";
                    this.textBoxLEDA_G.Text = this.textBoxDPDA_G.Text = "";
						
					//
					//Verification for Laser Etch
					//
					this.textBoxLECC_V.Text = "";
					this.textBoxLECC_G.Text = "";
						
					this.textBoxLECFH_V.Text = "";
					this.textBoxLECFH_G.Text = "";
						
					this.textBoxLECFV_V.Text = "";
					this.textBoxLECFV_G.Text = "";
						
					//
					//Verification for Dotpeen
					//
					this.textBoxDPSOF_V.Text = "";
					this.textBoxDPSOF_G.Text = "";
						
					this.textBoxDPPF_V.Text = "";
					this.textBoxDPPF_G.Text = "";
						
					//
					//Print growth
					//
					this.textBoxPrintGrowthHorVal.Text = "";
					this.textBoxPrintGrowthVertVal.Text = "";
				}

				//Verification, 15415, Laser etch or dotpeen have their panels set up
				//accordingly
				Panel aboveSuppPanel2 = null;
				// Panel selection sits outside the mainData test and uses the same rule and
				// heights as the Valid branch: a 15415 suffix, then the two exact AS9132 names,
				// else verification.
				if (mainData.Method.Trim().EndsWith("15415"))
				{
					panelCQ15415.Height = 280;
					panelCQ15415.Visible = true;
                    panelCQLE.Height = panelDPCQ.Height = panelVerification.Height = 0;
                    panelCQLE.Visible = panelDPCQ.Visible = panelVerification.Visible = false;
					aboveSuppPanel2 = this.panelCQ15415;
				}
				else if (mainData.Method.Trim().Equals("AS9132-LaserEtch"))
				{
					panelCQLE.Height = 192;
					panelCQLE.Visible = true;
                    this.panelCQ15415.Height = panelDPCQ.Height = panelVerification.Height = 0;
                    panelCQ15415.Visible = panelDPCQ.Visible = panelVerification.Visible = false;
                    aboveSuppPanel2 = this.panelCQLE;
				}
				else if (mainData.Method.Trim().Equals("AS9132-Dotpeen"))
				{
                    panelDPCQ.Height = 168;
                    panelDPCQ.Visible = true;
                    this.panelCQ15415.Height = this.panelCQLE.Height = panelVerification.Height = 0;
                    panelCQ15415.Visible = panelCQLE.Visible = panelVerification.Visible = false;
                    aboveSuppPanel2 = this.panelDPCQ;
				}
				else
				{
                    panelVerification.Height = 304;
                    panelVerification.Visible = true;
                    this.panelCQLE.Height = panelDPCQ.Height = panelCQ15415.Height = 0;
                    panelCQLE.Visible = panelDPCQ.Visible = panelCQ15415.Visible = false;
                    aboveSuppPanel2 = this.panelVerification;
				}
				// Print growth again hangs under the chosen panel only when both of its values are
				// non-empty, and otherwise collapses to height 0.
				if ((mainData.PrintGrowthHorizontal.Value != null && mainData.PrintGrowthHorizontal.Value != "") &&
					(mainData.PrintGrowthVertical.Value != null && mainData.PrintGrowthVertical.Value != ""))
				{
					this.panelPrintGrowth.Height = 96;
					this.panelPrintGrowth.Top = aboveSuppPanel2.Bottom;
					this.panelPrintGrowth.Visible = true;
				}
				else
				{
					this.panelPrintGrowth.Height = 0;
					this.panelPrintGrowth.Top = 0;
					this.panelPrintGrowth.Visible = false;
				}
			}
			else
			{
				//
				//Zero out/disable CodeQuality panels
				//
				this.panelVerification.Height = 0;
                this.panelVerification.Visible = false;
                this.panelCQ15415.Height = 0;
                this.panelCQ15415.Visible = false;
				this.panelCQLE.Height = 0;
                this.panelCQLE.Visible = false;
				this.panelDPCQ.Height = 0;
                this.panelDPCQ.Visible = false;
				this.panelPrintGrowth.Height = 0;
				this.panelPrintGrowth.Top = 0;
				this.panelPrintGrowth.Visible = false;
			}

			// Supplemental figures appear for either Valid or Invalid code quality, but only when
			// the result carries a CodeQualitySupplementals object.
			if (result.CodeQualityStatus == DataManResultAvailability.Valid || 
                result.CodeQualityStatus == DataManResultAvailability.Invalid)
			{
				if (result.CodeQualitySupplementals != null)
				{
					CodeQualitySupplemental suppData = result.CodeQualitySupplementals;
					
					//
					//Background Uniformity
					//
					this.textBoxBackgroundUniformityGrade.Text = suppData.BackgroundUniformity.Grade;
					this.textBoxBackgroundUniformityVal.Text = suppData.BackgroundUniformity.Value;

					//
					//Symbol Separability
					//
					this.textBoxSymbolSeparabilityGrade.Text = suppData.SymbolSeparability.Grade;
					this.textBoxSymbolSeparabilityVal.Text = suppData.SymbolSeparability.Value;

					//
					//Module Separability
					//
					this.textBoxModuleSeparabilityGrade.Text = suppData.ModuleSeparability.Grade;
					this.textBoxModuleSeparabilityVal.Text = suppData.ModuleSeparability.Value;

					//
					//Finder Pattern Continuous
					//
					this.textBoxFinderPatternContinuousGrade.Text = suppData.FinderPatternContinuous.Grade;
					this.textBoxFinderPatternContinuousVal.Text = suppData.FinderPatternContinuous.Value;

					//
					//Finder Pattern Dot Matrix
					//
					this.textBoxFinderPatternDotMatrixGrade.Text = suppData.FinderPatternDotMatrix.Grade;
					this.textBoxFinderPatternDotMatrixVal.Text = suppData.FinderPatternDotMatrix.Value;

					//
					//Image Sharpness
					//
					this.textBoxImageSharpnessGrade.Text = suppData.ImageSharpness.Grade;
					this.textBoxImageSharpnessVal.Text = suppData.ImageSharpness.Value;



					// Fixed 200-pixel height. Top starts at 0 and moves below the first quality
					// panel taller than 10, tested in the order verification, 15415, laser etch,
					// dot peen. In the Valid and Invalid paths at most one of these panels has a
					// height.
					this.panelCodeQualitySupplemental.Height = 200;
					this.panelCodeQualitySupplemental.Top = 0;
					if (this.panelVerification.Height > 10)
					{
						this.panelCodeQualitySupplemental.Top = this.panelVerification.Bottom;
					}
					else if (this.panelCQ15415.Height > 10)
					{
						this.panelCodeQualitySupplemental.Top = this.panelCQ15415.Bottom;
					}
					else if (this.panelCQLE.Height > 10)
					{
						this.panelCodeQualitySupplemental.Top = this.panelCQLE.Bottom;
					}
					else if (this.panelDPCQ.Height > 10)
					{
						this.panelCodeQualitySupplemental.Top = this.panelDPCQ.Bottom;
					}
					// Print growth sits below the quality panel, so when it is shown its Bottom
					// replaces the Top chosen above. Example: verification at Top 0 with height
					// 304, plus 96 of print growth, gives Top 400 instead of 304.
					if (this.panelPrintGrowth.Height > 10)
					{
						this.panelCodeQualitySupplemental.Top = this.panelPrintGrowth.Bottom;
					}

					this.panelCodeQualitySupplemental.Visible = true;
				}
				else
				{
					// Without supplemental data the panel collapses, and its height of 0 fails the
					// >10 test when the validation panel is placed.
					this.panelCodeQualitySupplemental.Height = 0;
					this.panelCodeQualitySupplemental.Top = 0;
					this.panelCodeQualitySupplemental.Visible = false;
				}
			}
			else
			{
				// Code quality status is neither Valid nor Invalid, so the supplemental panel is
				// collapsed like the quality panels above.
				this.panelCodeQualitySupplemental.Height = 0;
				this.panelCodeQualitySupplemental.Top = 0;
				this.panelCodeQualitySupplemental.Visible = false;
			}

			//
			//Validation status icons
			//
			if (result.ValidationStatus == DataManResultAvailability.Valid)
			{
				// Valid validation switches the validation indicator to green and shows the
				// success sub-pane instead of the error sub-pane.
				pictureBoxGreenOn.BringToFront();
				pictureBoxRedOff.BringToFront();
				//
				//Hide Validation Invalid pane
				panelValidationInvalid.Visible = false; 
				//
				//Show Validation Correct pane
				panelValidationValid.Visible = true;

				// The box shows the first non-empty of ConcatenatedUID, ValidationISO and
				// ValidationMatchPattern, with the caption from the matching resource key. When
				// all three are empty, both caption and box are cleared.
				if (!result.ConcatenatedUID.Equals(""))
				{
					labelConcatenatedUID.Text = 
						UIResources.GetString("lblConcatenatedUII");
					textBoxConcatenatedUID.Text = 
						result.ConcatenatedUID;
				} 
				else if (!result.ValidationISO.Equals(""))
				{
					labelConcatenatedUID.Text = 
						UIResources.GetString("lblVaISO");
					textBoxConcatenatedUID.Text = 
						result.ValidationISO;
				}
				else if (!result.ValidationMatchPattern.Equals(""))
				{
					labelConcatenatedUID.Text = 
						UIResources.GetString("lblVaMatchPattern");
					textBoxConcatenatedUID.Text = 
						result.ValidationMatchPattern;
				}
				else
				{
					labelConcatenatedUID.Text = "";
					textBoxConcatenatedUID.Text = "";
				}

				// The caption is blank when there is no format header, so an empty header shows
				// neither caption nor text.
				if (result.FormatHeader.Equals(""))
				{
					labelFormatHeader.Text = "";
				}
				else
				{
					labelFormatHeader.Text = 
						UIResources.GetString("lblFormatHeader");
				}

				// The data elements caption appears only when the array has at least one entry.
				if (result.DataElements.Length == 0)
				{
					labelDataElements.Text = "";
				}
				else
				{
					labelDataElements.Text = 
						UIResources.GetString("lblDataElements");
				}
				textBoxFormatHeader.Text = result.FormatHeader;
				// Clearing before AddRange keeps items from earlier reads out of the list.
				listBoxDataElements.Items.Clear();
				listBoxDataElements.Items.AddRange(result.DataElements);
				// Validation goes below the lowest visible panel. The search runs from the bottom
				// of the stack upward: supplemental, print growth, then each quality panel, else
				// Top 0. Each lower panel was already placed under the one above it, so the first
				// match is the lowest. Example: supplemental at Top 400 with height 200 puts
				// validation at 600.
				panelValidation.Height = 264;
				if (this.panelCodeQualitySupplemental.Height > 10)
				{
					panelValidation.Top = this.panelCodeQualitySupplemental.Bottom;
				}
				else if (this.panelPrintGrowth.Height > 10)
				{
					panelValidation.Top = this.panelPrintGrowth.Bottom;
				}
				else if (this.panelVerification.Height > 10)
				{
					panelValidation.Top = this.panelVerification.Bottom;
				}
				else if (this.panelCQ15415.Height > 10)
				{
					panelValidation.Top = this.panelCQ15415.Bottom;
				}
				else if (this.panelCQLE.Height > 10)
				{
					panelValidation.Top = this.panelCQLE.Bottom;
				}
				else if (this.panelDPCQ.Height > 10)
				{
					panelValidation.Top = this.panelDPCQ.Bottom;
				}
				else
				{
					panelValidation.Top = 0;
				}
				panelValidation.Visible = true;
			}
			else if (result.ValidationStatus == DataManResultAvailability.Invalid)
			{
				// Invalid validation switches the indicator to red, shows the error sub-pane and
				// fills it from the result.
				pictureBoxGreenOff.BringToFront();
				pictureBoxRedOn.BringToFront();
				//
				//Show Validation Invalid pane
				panelValidationInvalid.Visible = true; 
				//
				//Hide Validation Correct pane
				panelValidationValid.Visible = false;

				// Error position and code are shown through ToString, and the message list holds
				// just the current error string after the Clear.
				textBoxVaErrorPos.Text = result.ValidationErrorPosition.ToString();
				textBoxVaErrorCode.Text = result.ValidationErrorCode.ToString();
				listBoxVaErrorString.Items.Clear();
				listBoxVaErrorString.Items.Add(result.ValidationErrorString);
				// Uses the same height and the same bottom-up placement search as the Valid
				// branch.
				panelValidation.Height = 264;
				if (this.panelCodeQualitySupplemental.Height > 10)
				{
					panelValidation.Top = this.panelCodeQualitySupplemental.Bottom;
				}
				else if (this.panelPrintGrowth.Height > 10)
				{
					panelValidation.Top = this.panelPrintGrowth.Bottom;
				}
				else if (this.panelVerification.Height > 10)
				{
					panelValidation.Top = this.panelVerification.Bottom;
				}
				else if (this.panelCQ15415.Height > 10)
				{
					panelValidation.Top = this.panelCQ15415.Bottom;
				}
				else if (this.panelCQLE.Height > 10)
				{
					panelValidation.Top = this.panelCQLE.Bottom;
				}
				else if (this.panelDPCQ.Height > 10)
				{
					panelValidation.Top = this.panelDPCQ.Bottom;
				}
				else
				{
					panelValidation.Top = 0;
				}
				panelValidation.Visible = true;
			}
			else
			{
				//
				//Hide Validation Invalid pane
				panelValidationInvalid.Visible = false; 
				//
				//Hide Validation Correct pane
				panelValidationValid.Visible = false;
				// With neither Valid nor Invalid validation status, the validation panel collapses
				// to height 0 at Top 0 and both of its sub-panes stay hidden.
				panelValidation.Top = 0;
				panelValidation.Height = 0;
				panelValidation.Visible = false;
			}
		}
	}
}
