/*
 * Resets, paints and handles clipboard commands for a results pane whose grade text boxes sit on
 * several panels that are shown or hidden per result. Clear collapses and hides every result
 * panel. CheckFail colors a grade box and swaps its raw text for a resource string keyed by that
 * text. The Paint handlers draw fixed, centered status captions into picture boxes. Cut, Copy and
 * Paste first check that the pane is visible, and Copy then chooses the focused text box by
 * checking which panels are visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;

using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UI.Panes;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class RAResultsPane : UserControl
    {
        /// <summary>
        /// Sets each result panel to zero height and hides it. Only the supplemental code-quality
        /// panel and the print-growth panel also have Top reset to 0. Panels are not removed, so a
        /// later display step can set their height and visibility again.
        /// </summary>
        public void Clear()
        {
            panelCodeQualitySupplemental.Height = 0;
            panelCodeQualitySupplemental.Top = 0;
            panelCodeQualitySupplemental.Visible = false;

            panelVerification.Height = 0;
            panelVerification.Visible = false;

            panelCQ15415.Height = 0;
            panelCQ15415.Visible = false;

            panelCQLE.Height = 0;
            panelCQLE.Visible = false;

            panelDPCQ.Height = 0;
            panelDPCQ.Visible = false;

            panelValidation.Height = 0;
            panelValidation.Visible = false;

            panelPrintGrowth.Height = 0;
            panelPrintGrowth.Top = 0;
            panelPrintGrowth.Visible = false;
        }

        /// <summary>
        /// Colors the box red when its text is exactly "FAIL", using a case-sensitive, whole-string
        /// match, and the normal light control color otherwise. It then replaces the text with a
        /// resource string looked up by the text's letters and digits. The color is chosen from the
        /// raw text before that replacement.
        /// </summary>
        private void CheckFail(TextBox box)
        {

            if (box.Text.Equals("FAIL") == true)
            {
                box.BackColor = Color.Red;
            }
            else
            {
                box.BackColor = SystemColors.ControlLight;
            }
            try
            {
                // The pattern matches runs of ASCII letters and digits, plus empty matches between
                // them. Joining all matches removes every other character. For example, "B (3.0)"
                // yields the matches "B", "3" and "0" and the key "B30", and "FAIL" stays "FAIL".
                Regex cleaner = new Regex("[A-Za-z0-9]*");
                MatchCollection captureMatches = cleaner.Matches(box.Text);
                String gradeCode = "";
                for (int i = 0; i < captureMatches.Count; ++i)
                {
                    gradeCode += captureMatches[i].Value;
                }
                // When the lookup yields null, the box keeps its raw text, so unknown grades still
                // show their original value.
                String uiString = UIResources.GetString(gradeCode);
                if (uiString == null)
                {
                    uiString = box.Text;
                }
                box.Text = uiString;
            }
            catch (Exception)
            {
            }
        }




        /// <summary>
        /// Every caption handler draws into a fixed 128 by 48 rectangle at the origin, not into the
        /// control's own bounds, so the text is centered only within that area. The handlers differ
        /// only in the string drawn and the font size: 17 here, 15 for the uncalibrated caption and
        /// 19 for the others.
        /// </summary>
        private void pictureBoxUnavailable_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush drawBrush = new SolidBrush(SystemColors.ControlText);
            Font drawFont = new Font("Tahoma", 17.0F);
            RectangleF layoutRect = new RectangleF(new PointF(0.0F, 0.0F), new SizeF(128.0F, 48.0F));

            StringFormat centeringFormat = new StringFormat();
            centeringFormat.Alignment = StringAlignment.Center;
            centeringFormat.LineAlignment = StringAlignment.Center;
            // The caption drawn here is the empty string, unlike the other handlers, which look up
            // resource keys.
            g.DrawString("", drawFont, drawBrush, layoutRect, centeringFormat);
        }

        private void pictureBoxValid_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush drawBrush = new SolidBrush(SystemColors.ControlText);
            Font drawFont = new Font("Tahoma", 19.0F);
            RectangleF layoutRect = new RectangleF(new PointF(0.0F, 0.0F), new SizeF(128.0F, 48.0F));

            StringFormat centeringFormat = new StringFormat();
            centeringFormat.Alignment = StringAlignment.Center;
            centeringFormat.LineAlignment = StringAlignment.Center;
            // The caption comes from the resource key "Valid", so the drawn text follows whatever
            // the resources return for that key.
            g.DrawString(UIResources.GetString("Valid"), drawFont, drawBrush, layoutRect, centeringFormat);
        }

        private void pictureBoxInvalid_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush drawBrush = new SolidBrush(SystemColors.ControlText);
            Font drawFont = new Font("Tahoma", 19.0F);
            RectangleF layoutRect = new RectangleF(new PointF(0.0F, 0.0F), new SizeF(128.0F, 48.0F));

            StringFormat centeringFormat = new StringFormat();
            centeringFormat.Alignment = StringAlignment.Center;
            centeringFormat.LineAlignment = StringAlignment.Center;
            g.DrawString(UIResources.GetString("Invalid"), drawFont, drawBrush, layoutRect, centeringFormat);
        }

        private void pictureBoxInvalidEn_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush drawBrush = new SolidBrush(SystemColors.ControlText);
            Font drawFont = new Font("Tahoma", 19.0F);
            RectangleF layoutRect = new RectangleF(new PointF(0.0F, 0.0F), new SizeF(128.0F, 48.0F));

            StringFormat centeringFormat = new StringFormat();
            centeringFormat.Alignment = StringAlignment.Center;
            centeringFormat.LineAlignment = StringAlignment.Center;
            // Uses the "InvalidEn" key, a separate key from the "Invalid" one drawn by the handler
            // above.
            g.DrawString(UIResources.GetString("InvalidEn"), drawFont, drawBrush, layoutRect, centeringFormat);
        }

        private void pictureBoxValidEn_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush drawBrush = new SolidBrush(SystemColors.ControlText);
            Font drawFont = new Font("Tahoma", 19.0F);
            RectangleF layoutRect = new RectangleF(new PointF(0.0F, 0.0F), new SizeF(128.0F, 48.0F));

            StringFormat centeringFormat = new StringFormat();
            centeringFormat.Alignment = StringAlignment.Center;
            centeringFormat.LineAlignment = StringAlignment.Center;
            // Uses the "ValidEn" key, a separate key from the "Valid" one drawn by
            // pictureBoxValid_Paint.
            g.DrawString(UIResources.GetString("ValidEn"), drawFont, drawBrush, layoutRect, centeringFormat);
        }

        private void pictureBoxUncalibratedEn_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush drawBrush = new SolidBrush(SystemColors.ControlText);
            // The smaller 15-point font is the only difference in layout from the 19-point
            // handlers.
            Font drawFont = new Font("Tahoma", 15.0F);
            RectangleF layoutRect = new RectangleF(new PointF(0.0F, 0.0F), new SizeF(128.0F, 48.0F));

            StringFormat centeringFormat = new StringFormat();
            centeringFormat.Alignment = StringAlignment.Center;
            centeringFormat.LineAlignment = StringAlignment.Center;
            g.DrawString(UIResources.GetString("UncalibratedEn"), drawFont, drawBrush, layoutRect, centeringFormat);
        }


        /// <summary>
        /// When the pane is hidden it returns at once. When the pane is visible it does nothing
        /// further either.
        /// </summary>
        public void Cut()
        {
            if (this.Visible == false)
            {
                return;
            }
        }

        /// <summary>
        /// Finds the text box that has focus among those on the visible panels and calls its Copy,
        /// which puts the box's selected text on the clipboard. A hidden pane returns at once.
        /// </summary>
        public void Copy()
        {
            if (this.Visible == false)
            {
                return;
            }

            // The valid and invalid validation panels form an else-if pair. The invalid panel's
            // boxes are checked only when the valid panel is hidden.
            if (this.panelValidationValid.Visible == true)
            {
                if (this.textBoxConcatenatedUID.Focused == true)
					this.textBoxConcatenatedUID.Copy ();
				if (this.textBoxFormatHeader.Focused == true)
					this.textBoxFormatHeader.Copy ();
			}
			else if( this.panelValidationInvalid.Visible == true)
			{
				if (this.textBoxVaErrorPos.Focused == true)
					this.textBoxVaErrorPos.Copy ();
				if (this.textBoxVaErrorCode.Focused == true)
					this.textBoxVaErrorCode.Copy ();
			}

			// Unlike the validation pair, this group and each group below use an independent if,
			// so several groups can be checked in one call.
			if (this.panelVerification.Visible == true)
			{
				if (this.textBoxSymbolGrade.Focused == true)
					this.textBoxSymbolGrade.Copy ();
				if (this.textBoxModulationGrade.Focused == true)
					this.textBoxModulationGrade.Copy ();
				if (this.textBoxLMinVal.Focused == true)
					this.textBoxLMinVal.Copy ();
				if (this.textBoxLMinGrade.Focused == true)
					this.textBoxLMinGrade.Copy ();
				if (this.textBoxFpdGrade.Focused == true)
					this.textBoxFpdGrade.Copy ();
				if (this.textBoxSymbolContrastVal.Focused == true)
					this.textBoxSymbolContrastVal.Copy ();
				if (this.textBoxSymbolContrastGrade.Focused == true)
					this.textBoxSymbolContrastGrade.Copy ();
				if (this.textBoxAxialNonUniformityVal.Focused == true)
					this.textBoxAxialNonUniformityVal.Copy ();
				if (this.textBoxAxialNonUniformityGrade.Focused == true)
					this.textBoxAxialNonUniformityGrade.Copy ();
				if (this.textBoxUnusedErrorCorrectionVal.Focused == true)
					this.textBoxUnusedErrorCorrectionVal.Copy ();
				if (this.textBoxUnusedErrorCorrectionGrade.Focused == true)
					this.textBoxUnusedErrorCorrectionGrade.Copy ();
				if (this.textBoxGridNonUniformityVal.Focused == true)
					this.textBoxGridNonUniformityVal.Copy ();
				if (this.textBoxGridNonUniformityGrade.Focused == true)
					this.textBoxGridNonUniformityGrade.Copy ();
				if (this.textBoxRdGrade.Focused == true)
					this.textBoxRdGrade.Copy ();
				// The two print-growth boxes are also checked in the 15415, CQLE and DPCQ groups.
				// If one of them has focus while several of those panels are visible, its Copy
				// runs once for each visible group.
				if (this.textBoxPrintGrowthHorVal.Focused == true)
					this.textBoxPrintGrowthHorVal.Copy ();
				if (this.textBoxPrintGrowthVertVal.Focused == true)
					this.textBoxPrintGrowthVertVal.Copy ();
			}

			// The 15415 group has value and grade boxes for several measures. Symbol grade,
			// modulation, fixed-pattern damage and the last measure have a grade box only.
			if(this.panelCQ15415.Visible == true)
			{
				if (this.textBox15415SG_G.Focused == true)
					this.textBox15415SG_G.Copy ();
				if (this.textBox15415M_G.Focused == true)
					this.textBox15415M_G.Copy ();
				if (this.textBox15415FPD_G.Focused == true)
					this.textBox15415FPD_G.Copy ();
				if (this.textBox15415SC_V.Focused == true)
					this.textBox15415SC_V.Copy ();
				if (this.textBox15415SC_G.Focused == true)
					this.textBox15415SC_G.Copy ();
				if (this.textBox15415ANU_V.Focused == true)
					this.textBox15415ANU_V.Copy ();
				if (this.textBox15415ANU_G.Focused == true)
					this.textBox15415ANU_G.Copy ();
				if (this.textBox15415UEC_V.Focused == true)
					this.textBox15415UEC_V.Copy ();
				if (this.textBox15415UEC_G.Focused == true)
					this.textBox15415UEC_G.Copy ();
				if (this.textBox15415GNU_V.Focused == true)
					this.textBox15415GNU_V.Copy ();
				if (this.textBox15415GNU_G.Focused == true)
					this.textBox15415GNU_G.Copy ();
				if (this.textBox15415RD_G.Focused == true)
					this.textBox15415RD_G.Copy ();
				if (this.textBoxPrintGrowthHorVal.Focused == true)
					this.textBoxPrintGrowthHorVal.Copy ();
				if (this.textBoxPrintGrowthVertVal.Focused == true)
					this.textBoxPrintGrowthVertVal.Copy ();
			}

			if (this.panelCQLE.Visible == true) 
			{
				if (this.textBoxLEDA_V.Focused == true)
					this.textBoxLEDA_V.Copy ();
				if (this.textBoxLEDA_G.Focused == true)
					this.textBoxLEDA_G.Copy ();
				if (this.textBoxLECC_V.Focused == true)
					this.textBoxLECC_V.Copy ();
				if (this.textBoxLECC_G.Focused == true)
					this.textBoxLECC_G.Copy ();
				if (this.textBoxLECFH_V.Focused == true)
					this.textBoxLECFH_V.Copy ();
				if (this.textBoxLECFH_G.Focused == true)
					this.textBoxLECFH_G.Copy ();
				if (this.textBoxLECFV_V.Focused == true)
					this.textBoxLECFV_V.Copy ();
				if (this.textBoxLECFV_G.Focused == true)
					this.textBoxLECFV_G.Copy ();
				if (this.textBoxPrintGrowthHorVal.Focused == true)
					this.textBoxPrintGrowthHorVal.Copy ();
				if (this.textBoxPrintGrowthVertVal.Focused == true)
					this.textBoxPrintGrowthVertVal.Copy ();
			}

			if (this.panelDPCQ.Visible == true) 
			{
				if (this.textBoxDPDA_V.Focused == true)
					this.textBoxDPDA_V.Copy ();
				if (this.textBoxDPDA_G.Focused == true)
					this.textBoxDPDA_G.Copy ();
				if (this.textBoxDPSOF_V.Focused == true)
					this.textBoxDPSOF_V.Copy ();
				if (this.textBoxDPSOF_G.Focused == true)
					this.textBoxDPSOF_G.Copy ();
				if (this.textBoxDPPF_V.Focused == true)
					this.textBoxDPPF_V.Copy ();
				if (this.textBoxDPPF_G.Focused == true)
					this.textBoxDPPF_G.Copy ();
				if (this.textBoxPrintGrowthHorVal.Focused == true)
					this.textBoxPrintGrowthHorVal.Copy ();
				if (this.textBoxPrintGrowthVertVal.Focused == true)
					this.textBoxPrintGrowthVertVal.Copy ();
			}

			// The supplemental group checks grade and value boxes for six measures, and none of
			// its boxes appear in the other groups.
			if (this.panelCodeQualitySupplemental.Visible == true)
			{
				if (this.textBoxBackgroundUniformityGrade.Focused == true)
					this.textBoxBackgroundUniformityGrade.Copy ();
				if (this.textBoxBackgroundUniformityVal.Focused == true)
					this.textBoxBackgroundUniformityVal.Copy ();
				if (this.textBoxSymbolSeparabilityGrade.Focused == true)
					this.textBoxSymbolSeparabilityGrade.Copy ();
				if (this.textBoxSymbolSeparabilityVal.Focused == true)
					this.textBoxSymbolSeparabilityVal.Copy ();
				if (this.textBoxModuleSeparabilityGrade.Focused == true)
					this.textBoxModuleSeparabilityGrade.Copy ();
				if (this.textBoxModuleSeparabilityVal.Focused == true)
					this.textBoxModuleSeparabilityVal.Copy ();
				if (this.textBoxFinderPatternContinuousGrade.Focused == true)
					this.textBoxFinderPatternContinuousGrade.Copy ();
				if (this.textBoxFinderPatternContinuousVal.Focused == true)
					this.textBoxFinderPatternContinuousVal.Copy ();
				if (this.textBoxFinderPatternDotMatrixGrade.Focused == true)
					this.textBoxFinderPatternDotMatrixGrade.Copy ();
				if (this.textBoxFinderPatternDotMatrixVal.Focused == true)
					this.textBoxFinderPatternDotMatrixVal.Copy ();
				if (this.textBoxImageSharpnessGrade.Focused == true)
					this.textBoxImageSharpnessGrade.Copy ();
				if (this.textBoxImageSharpnessVal.Focused == true)
					this.textBoxImageSharpnessVal.Copy ();
			}
        }

        /// <summary>
        /// A hidden pane returns at once. Otherwise the method asks the clipboard whether it holds
        /// data in text format, and no text box is changed.
        /// </summary>
        public void Paste()
        {
            if (this.Visible == false)
            {
                return;
            }
            Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
        }
    }
}
