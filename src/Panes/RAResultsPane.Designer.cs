namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class RAResultsPane
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RAResultsPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelResults = new System.Windows.Forms.Panel();
            this.panelVerification = new System.Windows.Forms.Panel();
            this.labelGrade = new System.Windows.Forms.Label();
            this.labelResult = new System.Windows.Forms.Label();
            this.textBoxRdGrade = new System.Windows.Forms.TextBox();
            this.textBoxGridNonUniformityGrade = new System.Windows.Forms.TextBox();
            this.textBoxGridNonUniformityVal = new System.Windows.Forms.TextBox();
            this.textBoxUnusedErrorCorrectionGrade = new System.Windows.Forms.TextBox();
            this.textBoxUnusedErrorCorrectionVal = new System.Windows.Forms.TextBox();
            this.textBoxAxialNonUniformityGrade = new System.Windows.Forms.TextBox();
            this.textBoxAxialNonUniformityVal = new System.Windows.Forms.TextBox();
            this.textBoxSymbolContrastVal = new System.Windows.Forms.TextBox();
            this.textBoxSymbolContrastGrade = new System.Windows.Forms.TextBox();
            this.textBoxFpdGrade = new System.Windows.Forms.TextBox();
            this.textBoxLMinGrade = new System.Windows.Forms.TextBox();
            this.textBoxLMinVal = new System.Windows.Forms.TextBox();
            this.textBoxModulationGrade = new System.Windows.Forms.TextBox();
            this.textBoxSymbolGrade = new System.Windows.Forms.TextBox();
            this.labelRd = new System.Windows.Forms.Label();
            this.labelGridNonUniformity = new System.Windows.Forms.Label();
            this.labelUnusedErrorCorrection = new System.Windows.Forms.Label();
            this.labelAxialNonUniformity = new System.Windows.Forms.Label();
            this.labelSymbolContrast = new System.Windows.Forms.Label();
            this.labelFpd = new System.Windows.Forms.Label();
            this.labelLMin = new System.Windows.Forms.Label();
            this.labelModulation = new System.Windows.Forms.Label();
            this.labelSymbolGrade = new System.Windows.Forms.Label();
            this.labelMethod = new System.Windows.Forms.Label();
            this.labelMode = new System.Windows.Forms.Label();
            this.pictureBoxVerificationRedOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxVerificationGreenOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxVerificationRedOn = new System.Windows.Forms.PictureBox();
            this.pictureBoxVerificationGreenOn = new System.Windows.Forms.PictureBox();
            this.labelReadAnalytics = new System.Windows.Forms.Label();
            this.panelCQ15415 = new System.Windows.Forms.Panel();
            this.label15415Grade = new System.Windows.Forms.Label();
            this.label15415Result = new System.Windows.Forms.Label();
            this.textBox15415RD_G = new System.Windows.Forms.TextBox();
            this.textBox15415GNU_G = new System.Windows.Forms.TextBox();
            this.textBox15415GNU_V = new System.Windows.Forms.TextBox();
            this.textBox15415UEC_G = new System.Windows.Forms.TextBox();
            this.textBox15415UEC_V = new System.Windows.Forms.TextBox();
            this.textBox15415ANU_V = new System.Windows.Forms.TextBox();
            this.textBox15415ANU_G = new System.Windows.Forms.TextBox();
            this.textBox15415FPD_G = new System.Windows.Forms.TextBox();
            this.textBox15415SC_G = new System.Windows.Forms.TextBox();
            this.textBox15415SC_V = new System.Windows.Forms.TextBox();
            this.textBox15415M_G = new System.Windows.Forms.TextBox();
            this.textBox15415SG_G = new System.Windows.Forms.TextBox();
            this.label15415RD = new System.Windows.Forms.Label();
            this.label15415GNU = new System.Windows.Forms.Label();
            this.label15415UEC = new System.Windows.Forms.Label();
            this.label15415ANU = new System.Windows.Forms.Label();
            this.label15415FPD = new System.Windows.Forms.Label();
            this.label15415SC = new System.Windows.Forms.Label();
            this.label15415M = new System.Windows.Forms.Label();
            this.label15415SG = new System.Windows.Forms.Label();
            this.label15415Method = new System.Windows.Forms.Label();
            this.label15415Mode = new System.Windows.Forms.Label();
            this.pictureBox15415RedOff = new System.Windows.Forms.PictureBox();
            this.pictureBox15415GreenOff = new System.Windows.Forms.PictureBox();
            this.pictureBox15415RedOn = new System.Windows.Forms.PictureBox();
            this.pictureBox15415GreenOn = new System.Windows.Forms.PictureBox();
            this.label15415CodeQuality = new System.Windows.Forms.Label();
            this.panelCQLE = new System.Windows.Forms.Panel();
            this.labelLEGrade = new System.Windows.Forms.Label();
            this.labelLEResult = new System.Windows.Forms.Label();
            this.textBoxLECFV_G = new System.Windows.Forms.TextBox();
            this.textBoxLECFV_V = new System.Windows.Forms.TextBox();
            this.textBoxLECFH_G = new System.Windows.Forms.TextBox();
            this.textBoxLECFH_V = new System.Windows.Forms.TextBox();
            this.textBoxLECC_V = new System.Windows.Forms.TextBox();
            this.textBoxLECC_G = new System.Windows.Forms.TextBox();
            this.textBoxLEDA_G = new System.Windows.Forms.TextBox();
            this.textBoxLEDA_V = new System.Windows.Forms.TextBox();
            this.labelLECFV = new System.Windows.Forms.Label();
            this.labelLECFH = new System.Windows.Forms.Label();
            this.labelLECC = new System.Windows.Forms.Label();
            this.labelLEDA = new System.Windows.Forms.Label();
            this.labelLEMethod = new System.Windows.Forms.Label();
            this.labelLEMode = new System.Windows.Forms.Label();
            this.pictureBoxLERedOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxLEGreenOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxLERedOn = new System.Windows.Forms.PictureBox();
            this.pictureBoxLEGreenOn = new System.Windows.Forms.PictureBox();
            this.labelLECodeQuality = new System.Windows.Forms.Label();
            this.panelDPCQ = new System.Windows.Forms.Panel();
            this.labelDPGrade = new System.Windows.Forms.Label();
            this.labelDPResult = new System.Windows.Forms.Label();
            this.textBoxDPPF_G = new System.Windows.Forms.TextBox();
            this.textBoxDPPF_V = new System.Windows.Forms.TextBox();
            this.textBoxDPSOF_V = new System.Windows.Forms.TextBox();
            this.textBoxDPSOF_G = new System.Windows.Forms.TextBox();
            this.textBoxDPDA_G = new System.Windows.Forms.TextBox();
            this.textBoxDPDA_V = new System.Windows.Forms.TextBox();
            this.labelDPPF = new System.Windows.Forms.Label();
            this.labelDPSOF = new System.Windows.Forms.Label();
            this.labelDPDA = new System.Windows.Forms.Label();
            this.labelDPMethod = new System.Windows.Forms.Label();
            this.labelDPMode = new System.Windows.Forms.Label();
            this.pictureBoxDPRedOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxDPGreenOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxDPRedOn = new System.Windows.Forms.PictureBox();
            this.pictureBoxDPGreenOn = new System.Windows.Forms.PictureBox();
            this.labelCodeQualityDP = new System.Windows.Forms.Label();
            this.panelValidation = new System.Windows.Forms.Panel();
            this.panelValidationValid = new System.Windows.Forms.Panel();
            this.textBoxFormatHeader = new System.Windows.Forms.TextBox();
            this.labelFormatHeader = new System.Windows.Forms.Label();
            this.labelDataElements = new System.Windows.Forms.Label();
            this.labelConcatenatedUID = new System.Windows.Forms.Label();
            this.listBoxDataElements = new System.Windows.Forms.ListBox();
            this.textBoxConcatenatedUID = new System.Windows.Forms.TextBox();
            this.pictureBoxRedOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxGreenOff = new System.Windows.Forms.PictureBox();
            this.pictureBoxRedOn = new System.Windows.Forms.PictureBox();
            this.pictureBoxGreenOn = new System.Windows.Forms.PictureBox();
            this.labelDataValidation = new System.Windows.Forms.Label();
            this.panelValidationInvalid = new System.Windows.Forms.Panel();
            this.textBoxVaErrorCode = new System.Windows.Forms.TextBox();
            this.labelVaErrorCode = new System.Windows.Forms.Label();
            this.labelVaErrorString = new System.Windows.Forms.Label();
            this.labelVaErrorPos = new System.Windows.Forms.Label();
            this.listBoxVaErrorString = new System.Windows.Forms.ListBox();
            this.textBoxVaErrorPos = new System.Windows.Forms.TextBox();
            this.panelCodeQualitySupplemental = new System.Windows.Forms.Panel();
            this.textBoxImageSharpnessVal = new System.Windows.Forms.TextBox();
            this.textBoxImageSharpnessGrade = new System.Windows.Forms.TextBox();
            this.textBoxFinderPatternDotMatrixGrade = new System.Windows.Forms.TextBox();
            this.textBoxFinderPatternDotMatrixVal = new System.Windows.Forms.TextBox();
            this.textBoxFinderPatternContinuousGrade = new System.Windows.Forms.TextBox();
            this.textBoxFinderPatternContinuousVal = new System.Windows.Forms.TextBox();
            this.textBoxModuleSeparabilityGrade = new System.Windows.Forms.TextBox();
            this.textBoxModuleSeparabilityVal = new System.Windows.Forms.TextBox();
            this.textBoxSymbolSeparabilityVal = new System.Windows.Forms.TextBox();
            this.textBoxSymbolSeparabilityGrade = new System.Windows.Forms.TextBox();
            this.textBoxBackgroundUniformityGrade = new System.Windows.Forms.TextBox();
            this.textBoxBackgroundUniformityVal = new System.Windows.Forms.TextBox();
            this.labelImageSharpness = new System.Windows.Forms.Label();
            this.labelFinderPatternDotMatrix = new System.Windows.Forms.Label();
            this.labelFinderPatternContinuous = new System.Windows.Forms.Label();
            this.labelModuleSeparability = new System.Windows.Forms.Label();
            this.labelSymbolSeparability = new System.Windows.Forms.Label();
            this.labelBackgroundUniformity = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labelSupplemental = new System.Windows.Forms.Label();
            this.panelPrintGrowth = new System.Windows.Forms.Panel();
            this.textBoxPrintGrowthHorVal = new System.Windows.Forms.TextBox();
            this.textBoxPrintGrowthVertVal = new System.Windows.Forms.TextBox();
            this.labelPrintGrowthHor = new System.Windows.Forms.Label();
            this.labelPrintGrowthVert = new System.Windows.Forms.Label();
            this.labelPrintGrowth = new System.Windows.Forms.Label();
            this.panelOverallStatus = new System.Windows.Forms.Panel();
            this.pictureBoxUnavailable = new System.Windows.Forms.PictureBox();
            this.pictureBoxUncalibratedEn = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvalidEn = new System.Windows.Forms.PictureBox();
            this.pictureBoxValidEn = new System.Windows.Forms.PictureBox();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvalid = new System.Windows.Forms.PictureBox();
            this.pictureBoxValid = new System.Windows.Forms.PictureBox();
            this.panelBack.SuspendLayout();
            this.panelResults.SuspendLayout();
            this.panelVerification.SuspendLayout();
            this.panelCQ15415.SuspendLayout();
            this.panelCQLE.SuspendLayout();
            this.panelDPCQ.SuspendLayout();
            this.panelValidation.SuspendLayout();
            this.panelValidationValid.SuspendLayout();
            this.panelValidationInvalid.SuspendLayout();
            this.panelCodeQualitySupplemental.SuspendLayout();
            this.panelPrintGrowth.SuspendLayout();
            this.panelOverallStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.BackColor = System.Drawing.SystemColors.Window;
            this.panelBack.Controls.Add(this.panelResults);
            this.panelBack.Controls.Add(this.panelOverallStatus);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(280, 768);
            this.panelBack.TabIndex = 13;
            // 
            // panelResults
            // 
            this.panelResults.AutoScroll = true;
            this.panelResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelResults.Controls.Add(this.panelVerification);
            this.panelResults.Controls.Add(this.panelCQ15415);
            this.panelResults.Controls.Add(this.panelCQLE);
            this.panelResults.Controls.Add(this.panelDPCQ);
            this.panelResults.Controls.Add(this.panelValidation);
            this.panelResults.Controls.Add(this.panelCodeQualitySupplemental);
            this.panelResults.Controls.Add(this.panelPrintGrowth);
            this.panelResults.Location = new System.Drawing.Point(8, 104);
            this.panelResults.Name = "panelResults";
            this.panelResults.Size = new System.Drawing.Size(264, 656);
            this.panelResults.TabIndex = 1;
            // 
            // panelVerification
            // 
            this.panelVerification.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelVerification.Controls.Add(this.labelGrade);
            this.panelVerification.Controls.Add(this.labelResult);
            this.panelVerification.Controls.Add(this.textBoxRdGrade);
            this.panelVerification.Controls.Add(this.textBoxGridNonUniformityGrade);
            this.panelVerification.Controls.Add(this.textBoxGridNonUniformityVal);
            this.panelVerification.Controls.Add(this.textBoxUnusedErrorCorrectionGrade);
            this.panelVerification.Controls.Add(this.textBoxUnusedErrorCorrectionVal);
            this.panelVerification.Controls.Add(this.textBoxAxialNonUniformityGrade);
            this.panelVerification.Controls.Add(this.textBoxAxialNonUniformityVal);
            this.panelVerification.Controls.Add(this.textBoxSymbolContrastVal);
            this.panelVerification.Controls.Add(this.textBoxSymbolContrastGrade);
            this.panelVerification.Controls.Add(this.textBoxFpdGrade);
            this.panelVerification.Controls.Add(this.textBoxLMinGrade);
            this.panelVerification.Controls.Add(this.textBoxLMinVal);
            this.panelVerification.Controls.Add(this.textBoxModulationGrade);
            this.panelVerification.Controls.Add(this.textBoxSymbolGrade);
            this.panelVerification.Controls.Add(this.labelRd);
            this.panelVerification.Controls.Add(this.labelGridNonUniformity);
            this.panelVerification.Controls.Add(this.labelUnusedErrorCorrection);
            this.panelVerification.Controls.Add(this.labelAxialNonUniformity);
            this.panelVerification.Controls.Add(this.labelSymbolContrast);
            this.panelVerification.Controls.Add(this.labelFpd);
            this.panelVerification.Controls.Add(this.labelLMin);
            this.panelVerification.Controls.Add(this.labelModulation);
            this.panelVerification.Controls.Add(this.labelSymbolGrade);
            this.panelVerification.Controls.Add(this.labelMethod);
            this.panelVerification.Controls.Add(this.labelMode);
            this.panelVerification.Controls.Add(this.pictureBoxVerificationRedOff);
            this.panelVerification.Controls.Add(this.pictureBoxVerificationGreenOff);
            this.panelVerification.Controls.Add(this.pictureBoxVerificationRedOn);
            this.panelVerification.Controls.Add(this.pictureBoxVerificationGreenOn);
            this.panelVerification.Controls.Add(this.labelReadAnalytics);
            this.panelVerification.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVerification.Location = new System.Drawing.Point(0, 640);
            this.panelVerification.Name = "panelVerification";
            this.panelVerification.Size = new System.Drawing.Size(260, 304);
            this.panelVerification.TabIndex = 1;
            this.panelVerification.Visible = false;
            // 
            // labelGrade
            // 
            this.labelGrade.Location = new System.Drawing.Point(208, 56);
            this.labelGrade.Name = "labelGrade";
            this.labelGrade.Size = new System.Drawing.Size(48, 23);
            this.labelGrade.TabIndex = 37;
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(144, 56);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(64, 23);
            this.labelResult.TabIndex = 36;
            // 
            // textBoxRdGrade
            // 
            this.textBoxRdGrade.Location = new System.Drawing.Point(208, 152);
            this.textBoxRdGrade.Name = "textBoxRdGrade";
            this.textBoxRdGrade.ReadOnly = true;
            this.textBoxRdGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxRdGrade.TabIndex = 35;
            this.textBoxRdGrade.Text = "";
            // 
            // textBoxGridNonUniformityGrade
            // 
            this.textBoxGridNonUniformityGrade.Location = new System.Drawing.Point(208, 272);
            this.textBoxGridNonUniformityGrade.Name = "textBoxGridNonUniformityGrade";
            this.textBoxGridNonUniformityGrade.ReadOnly = true;
            this.textBoxGridNonUniformityGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxGridNonUniformityGrade.TabIndex = 34;
            this.textBoxGridNonUniformityGrade.Text = "";
            // 
            // textBoxGridNonUniformityVal
            // 
            this.textBoxGridNonUniformityVal.Location = new System.Drawing.Point(144, 272);
            this.textBoxGridNonUniformityVal.Name = "textBoxGridNonUniformityVal";
            this.textBoxGridNonUniformityVal.ReadOnly = true;
            this.textBoxGridNonUniformityVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxGridNonUniformityVal.TabIndex = 33;
            this.textBoxGridNonUniformityVal.Text = "";
            // 
            // textBoxUnusedErrorCorrectionGrade
            // 
            this.textBoxUnusedErrorCorrectionGrade.Location = new System.Drawing.Point(208, 248);
            this.textBoxUnusedErrorCorrectionGrade.Name = "textBoxUnusedErrorCorrectionGrade";
            this.textBoxUnusedErrorCorrectionGrade.ReadOnly = true;
            this.textBoxUnusedErrorCorrectionGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxUnusedErrorCorrectionGrade.TabIndex = 32;
            this.textBoxUnusedErrorCorrectionGrade.Text = "";
            // 
            // textBoxUnusedErrorCorrectionVal
            // 
            this.textBoxUnusedErrorCorrectionVal.Location = new System.Drawing.Point(144, 248);
            this.textBoxUnusedErrorCorrectionVal.Name = "textBoxUnusedErrorCorrectionVal";
            this.textBoxUnusedErrorCorrectionVal.ReadOnly = true;
            this.textBoxUnusedErrorCorrectionVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxUnusedErrorCorrectionVal.TabIndex = 31;
            this.textBoxUnusedErrorCorrectionVal.Text = "";
            // 
            // textBoxAxialNonUniformityGrade
            // 
            this.textBoxAxialNonUniformityGrade.Location = new System.Drawing.Point(208, 224);
            this.textBoxAxialNonUniformityGrade.Name = "textBoxAxialNonUniformityGrade";
            this.textBoxAxialNonUniformityGrade.ReadOnly = true;
            this.textBoxAxialNonUniformityGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxAxialNonUniformityGrade.TabIndex = 30;
            this.textBoxAxialNonUniformityGrade.Text = "";
            // 
            // textBoxAxialNonUniformityVal
            // 
            this.textBoxAxialNonUniformityVal.Location = new System.Drawing.Point(144, 224);
            this.textBoxAxialNonUniformityVal.Name = "textBoxAxialNonUniformityVal";
            this.textBoxAxialNonUniformityVal.ReadOnly = true;
            this.textBoxAxialNonUniformityVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxAxialNonUniformityVal.TabIndex = 29;
            this.textBoxAxialNonUniformityVal.Text = "";
            // 
            // textBoxSymbolContrastVal
            // 
            this.textBoxSymbolContrastVal.Location = new System.Drawing.Point(144, 200);
            this.textBoxSymbolContrastVal.Name = "textBoxSymbolContrastVal";
            this.textBoxSymbolContrastVal.ReadOnly = true;
            this.textBoxSymbolContrastVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxSymbolContrastVal.TabIndex = 28;
            this.textBoxSymbolContrastVal.Text = "";
            // 
            // textBoxSymbolContrastGrade
            // 
            this.textBoxSymbolContrastGrade.Location = new System.Drawing.Point(208, 200);
            this.textBoxSymbolContrastGrade.Name = "textBoxSymbolContrastGrade";
            this.textBoxSymbolContrastGrade.ReadOnly = true;
            this.textBoxSymbolContrastGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxSymbolContrastGrade.TabIndex = 27;
            this.textBoxSymbolContrastGrade.Text = "";
            // 
            // textBoxFpdGrade
            // 
            this.textBoxFpdGrade.Location = new System.Drawing.Point(208, 128);
            this.textBoxFpdGrade.Name = "textBoxFpdGrade";
            this.textBoxFpdGrade.ReadOnly = true;
            this.textBoxFpdGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxFpdGrade.TabIndex = 26;
            this.textBoxFpdGrade.Text = "";
            // 
            // textBoxLMinGrade
            // 
            this.textBoxLMinGrade.Location = new System.Drawing.Point(208, 176);
            this.textBoxLMinGrade.Name = "textBoxLMinGrade";
            this.textBoxLMinGrade.ReadOnly = true;
            this.textBoxLMinGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxLMinGrade.TabIndex = 25;
            this.textBoxLMinGrade.Text = "";
            // 
            // textBoxLMinVal
            // 
            this.textBoxLMinVal.Location = new System.Drawing.Point(144, 176);
            this.textBoxLMinVal.Name = "textBoxLMinVal";
            this.textBoxLMinVal.ReadOnly = true;
            this.textBoxLMinVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxLMinVal.TabIndex = 24;
            this.textBoxLMinVal.Text = "";
            // 
            // textBoxModulationGrade
            // 
            this.textBoxModulationGrade.Location = new System.Drawing.Point(208, 104);
            this.textBoxModulationGrade.Name = "textBoxModulationGrade";
            this.textBoxModulationGrade.ReadOnly = true;
            this.textBoxModulationGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxModulationGrade.TabIndex = 23;
            this.textBoxModulationGrade.Text = "";
            // 
            // textBoxSymbolGrade
            // 
            this.textBoxSymbolGrade.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSymbolGrade.Location = new System.Drawing.Point(208, 80);
            this.textBoxSymbolGrade.Name = "textBoxSymbolGrade";
            this.textBoxSymbolGrade.ReadOnly = true;
            this.textBoxSymbolGrade.Size = new System.Drawing.Size(32, 20);
            this.textBoxSymbolGrade.TabIndex = 22;
            this.textBoxSymbolGrade.Text = "";
            // 
            // labelRd
            // 
            this.labelRd.Location = new System.Drawing.Point(16, 152);
            this.labelRd.Name = "labelRd";
            this.labelRd.Size = new System.Drawing.Size(128, 23);
            this.labelRd.TabIndex = 21;
            // 
            // labelGridNonUniformity
            // 
            this.labelGridNonUniformity.Location = new System.Drawing.Point(16, 272);
            this.labelGridNonUniformity.Name = "labelGridNonUniformity";
            this.labelGridNonUniformity.Size = new System.Drawing.Size(128, 23);
            this.labelGridNonUniformity.TabIndex = 19;
            // 
            // labelUnusedErrorCorrection
            // 
            this.labelUnusedErrorCorrection.Location = new System.Drawing.Point(16, 248);
            this.labelUnusedErrorCorrection.Name = "labelUnusedErrorCorrection";
            this.labelUnusedErrorCorrection.Size = new System.Drawing.Size(128, 23);
            this.labelUnusedErrorCorrection.TabIndex = 18;
            // 
            // labelAxialNonUniformity
            // 
            this.labelAxialNonUniformity.Location = new System.Drawing.Point(16, 224);
            this.labelAxialNonUniformity.Name = "labelAxialNonUniformity";
            this.labelAxialNonUniformity.Size = new System.Drawing.Size(128, 23);
            this.labelAxialNonUniformity.TabIndex = 17;
            // 
            // labelSymbolContrast
            // 
            this.labelSymbolContrast.Location = new System.Drawing.Point(16, 200);
            this.labelSymbolContrast.Name = "labelSymbolContrast";
            this.labelSymbolContrast.Size = new System.Drawing.Size(128, 23);
            this.labelSymbolContrast.TabIndex = 16;
            // 
            // labelFpd
            // 
            this.labelFpd.Location = new System.Drawing.Point(16, 128);
            this.labelFpd.Name = "labelFpd";
            this.labelFpd.Size = new System.Drawing.Size(128, 23);
            this.labelFpd.TabIndex = 15;
            // 
            // labelLMin
            // 
            this.labelLMin.Location = new System.Drawing.Point(16, 176);
            this.labelLMin.Name = "labelLMin";
            this.labelLMin.Size = new System.Drawing.Size(128, 23);
            this.labelLMin.TabIndex = 14;
            // 
            // labelModulation
            // 
            this.labelModulation.Location = new System.Drawing.Point(16, 104);
            this.labelModulation.Name = "labelModulation";
            this.labelModulation.Size = new System.Drawing.Size(128, 23);
            this.labelModulation.TabIndex = 13;
            // 
            // labelSymbolGrade
            // 
            this.labelSymbolGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelSymbolGrade.Location = new System.Drawing.Point(8, 80);
            this.labelSymbolGrade.Name = "labelSymbolGrade";
            this.labelSymbolGrade.Size = new System.Drawing.Size(128, 23);
            this.labelSymbolGrade.TabIndex = 12;
            // 
            // labelMethod
            // 
            this.labelMethod.Location = new System.Drawing.Point(176, 32);
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.Size = new System.Drawing.Size(80, 23);
            this.labelMethod.TabIndex = 11;
            // 
            // labelMode
            // 
            this.labelMode.Location = new System.Drawing.Point(8, 32);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(168, 23);
            this.labelMode.TabIndex = 10;
            // 
            // pictureBoxVerificationRedOff
            // 
            this.pictureBoxVerificationRedOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVerificationRedOff.Image")));
            this.pictureBoxVerificationRedOff.Location = new System.Drawing.Point(208, 8);
            this.pictureBoxVerificationRedOff.Name = "pictureBoxVerificationRedOff";
            this.pictureBoxVerificationRedOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxVerificationRedOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxVerificationRedOff.TabIndex = 7;
            this.pictureBoxVerificationRedOff.TabStop = false;
            // 
            // pictureBoxVerificationGreenOff
            // 
            this.pictureBoxVerificationGreenOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVerificationGreenOff.Image")));
            this.pictureBoxVerificationGreenOff.Location = new System.Drawing.Point(184, 8);
            this.pictureBoxVerificationGreenOff.Name = "pictureBoxVerificationGreenOff";
            this.pictureBoxVerificationGreenOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxVerificationGreenOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxVerificationGreenOff.TabIndex = 9;
            this.pictureBoxVerificationGreenOff.TabStop = false;
            // 
            // pictureBoxVerificationRedOn
            // 
            this.pictureBoxVerificationRedOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVerificationRedOn.Image")));
            this.pictureBoxVerificationRedOn.Location = new System.Drawing.Point(208, 8);
            this.pictureBoxVerificationRedOn.Name = "pictureBoxVerificationRedOn";
            this.pictureBoxVerificationRedOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxVerificationRedOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxVerificationRedOn.TabIndex = 8;
            this.pictureBoxVerificationRedOn.TabStop = false;
            // 
            // pictureBoxVerificationGreenOn
            // 
            this.pictureBoxVerificationGreenOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVerificationGreenOn.Image")));
            this.pictureBoxVerificationGreenOn.Location = new System.Drawing.Point(184, 8);
            this.pictureBoxVerificationGreenOn.Name = "pictureBoxVerificationGreenOn";
            this.pictureBoxVerificationGreenOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxVerificationGreenOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxVerificationGreenOn.TabIndex = 6;
            this.pictureBoxVerificationGreenOn.TabStop = false;
            // 
            // labelReadAnalytics
            // 
            this.labelReadAnalytics.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelReadAnalytics.Location = new System.Drawing.Point(8, 8);
            this.labelReadAnalytics.Name = "labelReadAnalytics";
            this.labelReadAnalytics.Size = new System.Drawing.Size(176, 23);
            this.labelReadAnalytics.TabIndex = 5;
            this.labelReadAnalytics.Text = "Code Quality";
            // 
            // panelCQ15415
            // 
            this.panelCQ15415.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelCQ15415.Controls.Add(this.label15415Grade);
            this.panelCQ15415.Controls.Add(this.label15415Result);
            this.panelCQ15415.Controls.Add(this.textBox15415RD_G);
            this.panelCQ15415.Controls.Add(this.textBox15415GNU_G);
            this.panelCQ15415.Controls.Add(this.textBox15415GNU_V);
            this.panelCQ15415.Controls.Add(this.textBox15415UEC_G);
            this.panelCQ15415.Controls.Add(this.textBox15415UEC_V);
            this.panelCQ15415.Controls.Add(this.textBox15415ANU_V);
            this.panelCQ15415.Controls.Add(this.textBox15415ANU_G);
            this.panelCQ15415.Controls.Add(this.textBox15415FPD_G);
            this.panelCQ15415.Controls.Add(this.textBox15415SC_G);
            this.panelCQ15415.Controls.Add(this.textBox15415SC_V);
            this.panelCQ15415.Controls.Add(this.textBox15415M_G);
            this.panelCQ15415.Controls.Add(this.textBox15415SG_G);
            this.panelCQ15415.Controls.Add(this.label15415RD);
            this.panelCQ15415.Controls.Add(this.label15415GNU);
            this.panelCQ15415.Controls.Add(this.label15415UEC);
            this.panelCQ15415.Controls.Add(this.label15415ANU);
            this.panelCQ15415.Controls.Add(this.label15415FPD);
            this.panelCQ15415.Controls.Add(this.label15415SC);
            this.panelCQ15415.Controls.Add(this.label15415M);
            this.panelCQ15415.Controls.Add(this.label15415SG);
            this.panelCQ15415.Controls.Add(this.label15415Method);
            this.panelCQ15415.Controls.Add(this.label15415Mode);
            this.panelCQ15415.Controls.Add(this.pictureBox15415RedOff);
            this.panelCQ15415.Controls.Add(this.pictureBox15415GreenOff);
            this.panelCQ15415.Controls.Add(this.pictureBox15415RedOn);
            this.panelCQ15415.Controls.Add(this.pictureBox15415GreenOn);
            this.panelCQ15415.Controls.Add(this.label15415CodeQuality);
            this.panelCQ15415.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCQ15415.Location = new System.Drawing.Point(0, 360);
            this.panelCQ15415.Name = "panelCQ15415";
            this.panelCQ15415.Size = new System.Drawing.Size(260, 280);
            this.panelCQ15415.TabIndex = 38;
            this.panelCQ15415.Visible = false;
            // 
            // label15415Grade
            // 
            this.label15415Grade.Location = new System.Drawing.Point(208, 56);
            this.label15415Grade.Name = "label15415Grade";
            this.label15415Grade.Size = new System.Drawing.Size(48, 23);
            this.label15415Grade.TabIndex = 37;
            // 
            // label15415Result
            // 
            this.label15415Result.Location = new System.Drawing.Point(144, 56);
            this.label15415Result.Name = "label15415Result";
            this.label15415Result.Size = new System.Drawing.Size(64, 23);
            this.label15415Result.TabIndex = 36;
            // 
            // textBox15415RD_G
            // 
            this.textBox15415RD_G.Location = new System.Drawing.Point(208, 152);
            this.textBox15415RD_G.Name = "textBox15415RD_G";
            this.textBox15415RD_G.ReadOnly = true;
            this.textBox15415RD_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415RD_G.TabIndex = 35;
            this.textBox15415RD_G.Text = "";
            // 
            // textBox15415GNU_G
            // 
            this.textBox15415GNU_G.Location = new System.Drawing.Point(208, 248);
            this.textBox15415GNU_G.Name = "textBox15415GNU_G";
            this.textBox15415GNU_G.ReadOnly = true;
            this.textBox15415GNU_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415GNU_G.TabIndex = 32;
            this.textBox15415GNU_G.Text = "";
            // 
            // textBox15415GNU_V
            // 
            this.textBox15415GNU_V.Location = new System.Drawing.Point(144, 248);
            this.textBox15415GNU_V.Name = "textBox15415GNU_V";
            this.textBox15415GNU_V.ReadOnly = true;
            this.textBox15415GNU_V.Size = new System.Drawing.Size(56, 20);
            this.textBox15415GNU_V.TabIndex = 31;
            this.textBox15415GNU_V.Text = "";
            // 
            // textBox15415UEC_G
            // 
            this.textBox15415UEC_G.Location = new System.Drawing.Point(208, 224);
            this.textBox15415UEC_G.Name = "textBox15415UEC_G";
            this.textBox15415UEC_G.ReadOnly = true;
            this.textBox15415UEC_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415UEC_G.TabIndex = 30;
            this.textBox15415UEC_G.Text = "";
            // 
            // textBox15415UEC_V
            // 
            this.textBox15415UEC_V.Location = new System.Drawing.Point(144, 224);
            this.textBox15415UEC_V.Name = "textBox15415UEC_V";
            this.textBox15415UEC_V.ReadOnly = true;
            this.textBox15415UEC_V.Size = new System.Drawing.Size(56, 20);
            this.textBox15415UEC_V.TabIndex = 29;
            this.textBox15415UEC_V.Text = "";
            // 
            // textBox15415ANU_V
            // 
            this.textBox15415ANU_V.Location = new System.Drawing.Point(144, 200);
            this.textBox15415ANU_V.Name = "textBox15415ANU_V";
            this.textBox15415ANU_V.ReadOnly = true;
            this.textBox15415ANU_V.Size = new System.Drawing.Size(56, 20);
            this.textBox15415ANU_V.TabIndex = 28;
            this.textBox15415ANU_V.Text = "";
            // 
            // textBox15415ANU_G
            // 
            this.textBox15415ANU_G.Location = new System.Drawing.Point(208, 200);
            this.textBox15415ANU_G.Name = "textBox15415ANU_G";
            this.textBox15415ANU_G.ReadOnly = true;
            this.textBox15415ANU_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415ANU_G.TabIndex = 27;
            this.textBox15415ANU_G.Text = "";
            // 
            // textBox15415FPD_G
            // 
            this.textBox15415FPD_G.Location = new System.Drawing.Point(208, 128);
            this.textBox15415FPD_G.Name = "textBox15415FPD_G";
            this.textBox15415FPD_G.ReadOnly = true;
            this.textBox15415FPD_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415FPD_G.TabIndex = 26;
            this.textBox15415FPD_G.Text = "";
            // 
            // textBox15415SC_G
            // 
            this.textBox15415SC_G.Location = new System.Drawing.Point(208, 176);
            this.textBox15415SC_G.Name = "textBox15415SC_G";
            this.textBox15415SC_G.ReadOnly = true;
            this.textBox15415SC_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415SC_G.TabIndex = 25;
            this.textBox15415SC_G.Text = "";
            // 
            // textBox15415SC_V
            // 
            this.textBox15415SC_V.Location = new System.Drawing.Point(144, 176);
            this.textBox15415SC_V.Name = "textBox15415SC_V";
            this.textBox15415SC_V.ReadOnly = true;
            this.textBox15415SC_V.Size = new System.Drawing.Size(56, 20);
            this.textBox15415SC_V.TabIndex = 24;
            this.textBox15415SC_V.Text = "";
            // 
            // textBox15415M_G
            // 
            this.textBox15415M_G.Location = new System.Drawing.Point(208, 104);
            this.textBox15415M_G.Name = "textBox15415M_G";
            this.textBox15415M_G.ReadOnly = true;
            this.textBox15415M_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415M_G.TabIndex = 23;
            this.textBox15415M_G.Text = "";
            // 
            // textBox15415SG_G
            // 
            this.textBox15415SG_G.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox15415SG_G.Location = new System.Drawing.Point(208, 80);
            this.textBox15415SG_G.Name = "textBox15415SG_G";
            this.textBox15415SG_G.ReadOnly = true;
            this.textBox15415SG_G.Size = new System.Drawing.Size(32, 20);
            this.textBox15415SG_G.TabIndex = 22;
            this.textBox15415SG_G.Text = "";
            // 
            // label15415RD
            // 
            this.label15415RD.Location = new System.Drawing.Point(16, 152);
            this.label15415RD.Name = "label15415RD";
            this.label15415RD.Size = new System.Drawing.Size(128, 23);
            this.label15415RD.TabIndex = 21;
            // 
            // label15415GNU
            // 
            this.label15415GNU.Location = new System.Drawing.Point(16, 248);
            this.label15415GNU.Name = "label15415GNU";
            this.label15415GNU.Size = new System.Drawing.Size(128, 23);
            this.label15415GNU.TabIndex = 18;
            // 
            // label15415UEC
            // 
            this.label15415UEC.Location = new System.Drawing.Point(16, 224);
            this.label15415UEC.Name = "label15415UEC";
            this.label15415UEC.Size = new System.Drawing.Size(128, 23);
            this.label15415UEC.TabIndex = 17;
            // 
            // label15415ANU
            // 
            this.label15415ANU.Location = new System.Drawing.Point(16, 200);
            this.label15415ANU.Name = "label15415ANU";
            this.label15415ANU.Size = new System.Drawing.Size(128, 23);
            this.label15415ANU.TabIndex = 16;
            // 
            // label15415FPD
            // 
            this.label15415FPD.Location = new System.Drawing.Point(16, 128);
            this.label15415FPD.Name = "label15415FPD";
            this.label15415FPD.Size = new System.Drawing.Size(128, 23);
            this.label15415FPD.TabIndex = 15;
            // 
            // label15415SC
            // 
            this.label15415SC.Location = new System.Drawing.Point(16, 176);
            this.label15415SC.Name = "label15415SC";
            this.label15415SC.Size = new System.Drawing.Size(128, 23);
            this.label15415SC.TabIndex = 14;
            // 
            // label15415M
            // 
            this.label15415M.Location = new System.Drawing.Point(16, 104);
            this.label15415M.Name = "label15415M";
            this.label15415M.Size = new System.Drawing.Size(128, 23);
            this.label15415M.TabIndex = 13;
            // 
            // label15415SG
            // 
            this.label15415SG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label15415SG.Location = new System.Drawing.Point(8, 80);
            this.label15415SG.Name = "label15415SG";
            this.label15415SG.Size = new System.Drawing.Size(128, 23);
            this.label15415SG.TabIndex = 12;
            // 
            // label15415Method
            // 
            this.label15415Method.Location = new System.Drawing.Point(176, 32);
            this.label15415Method.Name = "label15415Method";
            this.label15415Method.Size = new System.Drawing.Size(80, 23);
            this.label15415Method.TabIndex = 11;
            // 
            // label15415Mode
            // 
            this.label15415Mode.Location = new System.Drawing.Point(8, 32);
            this.label15415Mode.Name = "label15415Mode";
            this.label15415Mode.Size = new System.Drawing.Size(168, 23);
            this.label15415Mode.TabIndex = 10;
            // 
            // pictureBox15415RedOff
            // 
            this.pictureBox15415RedOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox15415RedOff.Image")));
            this.pictureBox15415RedOff.Location = new System.Drawing.Point(208, 8);
            this.pictureBox15415RedOff.Name = "pictureBox15415RedOff";
            this.pictureBox15415RedOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBox15415RedOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox15415RedOff.TabIndex = 7;
            this.pictureBox15415RedOff.TabStop = false;
            // 
            // pictureBox15415GreenOff
            // 
            this.pictureBox15415GreenOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox15415GreenOff.Image")));
            this.pictureBox15415GreenOff.Location = new System.Drawing.Point(184, 8);
            this.pictureBox15415GreenOff.Name = "pictureBox15415GreenOff";
            this.pictureBox15415GreenOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBox15415GreenOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox15415GreenOff.TabIndex = 9;
            this.pictureBox15415GreenOff.TabStop = false;
            // 
            // pictureBox15415RedOn
            // 
            this.pictureBox15415RedOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox15415RedOn.Image")));
            this.pictureBox15415RedOn.Location = new System.Drawing.Point(208, 8);
            this.pictureBox15415RedOn.Name = "pictureBox15415RedOn";
            this.pictureBox15415RedOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBox15415RedOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox15415RedOn.TabIndex = 8;
            this.pictureBox15415RedOn.TabStop = false;
            // 
            // pictureBox15415GreenOn
            // 
            this.pictureBox15415GreenOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox15415GreenOn.Image")));
            this.pictureBox15415GreenOn.Location = new System.Drawing.Point(184, 8);
            this.pictureBox15415GreenOn.Name = "pictureBox15415GreenOn";
            this.pictureBox15415GreenOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBox15415GreenOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox15415GreenOn.TabIndex = 6;
            this.pictureBox15415GreenOn.TabStop = false;
            // 
            // label15415CodeQuality
            // 
            this.label15415CodeQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label15415CodeQuality.Location = new System.Drawing.Point(8, 8);
            this.label15415CodeQuality.Name = "label15415CodeQuality";
            this.label15415CodeQuality.Size = new System.Drawing.Size(176, 23);
            this.label15415CodeQuality.TabIndex = 5;
            this.label15415CodeQuality.Text = "Code Quality";
            // 
            // panelCQLE
            // 
            this.panelCQLE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelCQLE.Controls.Add(this.labelLEGrade);
            this.panelCQLE.Controls.Add(this.labelLEResult);
            this.panelCQLE.Controls.Add(this.textBoxLECFV_G);
            this.panelCQLE.Controls.Add(this.textBoxLECFV_V);
            this.panelCQLE.Controls.Add(this.textBoxLECFH_G);
            this.panelCQLE.Controls.Add(this.textBoxLECFH_V);
            this.panelCQLE.Controls.Add(this.textBoxLECC_V);
            this.panelCQLE.Controls.Add(this.textBoxLECC_G);
            this.panelCQLE.Controls.Add(this.textBoxLEDA_G);
            this.panelCQLE.Controls.Add(this.textBoxLEDA_V);
            this.panelCQLE.Controls.Add(this.labelLECFV);
            this.panelCQLE.Controls.Add(this.labelLECFH);
            this.panelCQLE.Controls.Add(this.labelLECC);
            this.panelCQLE.Controls.Add(this.labelLEDA);
            this.panelCQLE.Controls.Add(this.labelLEMethod);
            this.panelCQLE.Controls.Add(this.labelLEMode);
            this.panelCQLE.Controls.Add(this.pictureBoxLERedOff);
            this.panelCQLE.Controls.Add(this.pictureBoxLEGreenOff);
            this.panelCQLE.Controls.Add(this.pictureBoxLERedOn);
            this.panelCQLE.Controls.Add(this.pictureBoxLEGreenOn);
            this.panelCQLE.Controls.Add(this.labelLECodeQuality);
            this.panelCQLE.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCQLE.Location = new System.Drawing.Point(0, 168);
            this.panelCQLE.Name = "panelCQLE";
            this.panelCQLE.Size = new System.Drawing.Size(260, 192);
            this.panelCQLE.TabIndex = 39;
            this.panelCQLE.Visible = false;
            // 
            // labelLEGrade
            // 
            this.labelLEGrade.Location = new System.Drawing.Point(208, 64);
            this.labelLEGrade.Name = "labelLEGrade";
            this.labelLEGrade.Size = new System.Drawing.Size(48, 23);
            this.labelLEGrade.TabIndex = 37;
            // 
            // labelLEResult
            // 
            this.labelLEResult.Location = new System.Drawing.Point(144, 64);
            this.labelLEResult.Name = "labelLEResult";
            this.labelLEResult.Size = new System.Drawing.Size(64, 23);
            this.labelLEResult.TabIndex = 36;
            // 
            // textBoxLECFV_G
            // 
            this.textBoxLECFV_G.Location = new System.Drawing.Point(208, 160);
            this.textBoxLECFV_G.Name = "textBoxLECFV_G";
            this.textBoxLECFV_G.ReadOnly = true;
            this.textBoxLECFV_G.Size = new System.Drawing.Size(32, 20);
            this.textBoxLECFV_G.TabIndex = 32;
            this.textBoxLECFV_G.Text = "";
            // 
            // textBoxLECFV_V
            // 
            this.textBoxLECFV_V.Location = new System.Drawing.Point(144, 160);
            this.textBoxLECFV_V.Name = "textBoxLECFV_V";
            this.textBoxLECFV_V.ReadOnly = true;
            this.textBoxLECFV_V.Size = new System.Drawing.Size(56, 20);
            this.textBoxLECFV_V.TabIndex = 31;
            this.textBoxLECFV_V.Text = "";
            // 
            // textBoxLECFH_G
            // 
            this.textBoxLECFH_G.Location = new System.Drawing.Point(208, 136);
            this.textBoxLECFH_G.Name = "textBoxLECFH_G";
            this.textBoxLECFH_G.ReadOnly = true;
            this.textBoxLECFH_G.Size = new System.Drawing.Size(32, 20);
            this.textBoxLECFH_G.TabIndex = 30;
            this.textBoxLECFH_G.Text = "";
            // 
            // textBoxLECFH_V
            // 
            this.textBoxLECFH_V.Location = new System.Drawing.Point(144, 136);
            this.textBoxLECFH_V.Name = "textBoxLECFH_V";
            this.textBoxLECFH_V.ReadOnly = true;
            this.textBoxLECFH_V.Size = new System.Drawing.Size(56, 20);
            this.textBoxLECFH_V.TabIndex = 29;
            this.textBoxLECFH_V.Text = "";
            // 
            // textBoxLECC_V
            // 
            this.textBoxLECC_V.Location = new System.Drawing.Point(144, 112);
            this.textBoxLECC_V.Name = "textBoxLECC_V";
            this.textBoxLECC_V.ReadOnly = true;
            this.textBoxLECC_V.Size = new System.Drawing.Size(56, 20);
            this.textBoxLECC_V.TabIndex = 28;
            this.textBoxLECC_V.Text = "";
            // 
            // textBoxLECC_G
            // 
            this.textBoxLECC_G.Location = new System.Drawing.Point(208, 112);
            this.textBoxLECC_G.Name = "textBoxLECC_G";
            this.textBoxLECC_G.ReadOnly = true;
            this.textBoxLECC_G.Size = new System.Drawing.Size(32, 20);
            this.textBoxLECC_G.TabIndex = 27;
            this.textBoxLECC_G.Text = "";
            // 
            // textBoxLEDA_G
            // 
            this.textBoxLEDA_G.Location = new System.Drawing.Point(208, 88);
            this.textBoxLEDA_G.Name = "textBoxLEDA_G";
            this.textBoxLEDA_G.ReadOnly = true;
            this.textBoxLEDA_G.Size = new System.Drawing.Size(32, 20);
            this.textBoxLEDA_G.TabIndex = 25;
            this.textBoxLEDA_G.Text = "";
            // 
            // textBoxLEDA_V
            // 
            this.textBoxLEDA_V.Location = new System.Drawing.Point(144, 88);
            this.textBoxLEDA_V.Name = "textBoxLEDA_V";
            this.textBoxLEDA_V.ReadOnly = true;
            this.textBoxLEDA_V.Size = new System.Drawing.Size(56, 20);
            this.textBoxLEDA_V.TabIndex = 24;
            this.textBoxLEDA_V.Text = "";
            // 
            // labelLECFV
            // 
            this.labelLECFV.Location = new System.Drawing.Point(16, 160);
            this.labelLECFV.Name = "labelLECFV";
            this.labelLECFV.Size = new System.Drawing.Size(128, 23);
            this.labelLECFV.TabIndex = 18;
            // 
            // labelLECFH
            // 
            this.labelLECFH.Location = new System.Drawing.Point(16, 136);
            this.labelLECFH.Name = "labelLECFH";
            this.labelLECFH.Size = new System.Drawing.Size(128, 23);
            this.labelLECFH.TabIndex = 17;
            // 
            // labelLECC
            // 
            this.labelLECC.Location = new System.Drawing.Point(16, 112);
            this.labelLECC.Name = "labelLECC";
            this.labelLECC.Size = new System.Drawing.Size(128, 23);
            this.labelLECC.TabIndex = 16;
            // 
            // labelLEDA
            // 
            this.labelLEDA.Location = new System.Drawing.Point(16, 88);
            this.labelLEDA.Name = "labelLEDA";
            this.labelLEDA.Size = new System.Drawing.Size(128, 23);
            this.labelLEDA.TabIndex = 14;
            // 
            // labelLEMethod
            // 
            this.labelLEMethod.Location = new System.Drawing.Point(176, 32);
            this.labelLEMethod.Name = "labelLEMethod";
            this.labelLEMethod.Size = new System.Drawing.Size(80, 32);
            this.labelLEMethod.TabIndex = 11;
            // 
            // labelLEMode
            // 
            this.labelLEMode.Location = new System.Drawing.Point(8, 32);
            this.labelLEMode.Name = "labelLEMode";
            this.labelLEMode.Size = new System.Drawing.Size(168, 23);
            this.labelLEMode.TabIndex = 10;
            // 
            // pictureBoxLERedOff
            // 
            this.pictureBoxLERedOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLERedOff.Image")));
            this.pictureBoxLERedOff.Location = new System.Drawing.Point(208, 8);
            this.pictureBoxLERedOff.Name = "pictureBoxLERedOff";
            this.pictureBoxLERedOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxLERedOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLERedOff.TabIndex = 7;
            this.pictureBoxLERedOff.TabStop = false;
            // 
            // pictureBoxLEGreenOff
            // 
            this.pictureBoxLEGreenOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLEGreenOff.Image")));
            this.pictureBoxLEGreenOff.Location = new System.Drawing.Point(184, 8);
            this.pictureBoxLEGreenOff.Name = "pictureBoxLEGreenOff";
            this.pictureBoxLEGreenOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxLEGreenOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLEGreenOff.TabIndex = 9;
            this.pictureBoxLEGreenOff.TabStop = false;
            // 
            // pictureBoxLERedOn
            // 
            this.pictureBoxLERedOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLERedOn.Image")));
            this.pictureBoxLERedOn.Location = new System.Drawing.Point(208, 8);
            this.pictureBoxLERedOn.Name = "pictureBoxLERedOn";
            this.pictureBoxLERedOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxLERedOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLERedOn.TabIndex = 8;
            this.pictureBoxLERedOn.TabStop = false;
            // 
            // pictureBoxLEGreenOn
            // 
            this.pictureBoxLEGreenOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLEGreenOn.Image")));
            this.pictureBoxLEGreenOn.Location = new System.Drawing.Point(184, 8);
            this.pictureBoxLEGreenOn.Name = "pictureBoxLEGreenOn";
            this.pictureBoxLEGreenOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxLEGreenOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLEGreenOn.TabIndex = 6;
            this.pictureBoxLEGreenOn.TabStop = false;
            // 
            // labelLECodeQuality
            // 
            this.labelLECodeQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLECodeQuality.Location = new System.Drawing.Point(8, 8);
            this.labelLECodeQuality.Name = "labelLECodeQuality";
            this.labelLECodeQuality.Size = new System.Drawing.Size(176, 23);
            this.labelLECodeQuality.TabIndex = 5;
            this.labelLECodeQuality.Text = "Code Quality";
            // 
            // panelDPCQ
            // 
            this.panelDPCQ.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDPCQ.Controls.Add(this.labelDPGrade);
            this.panelDPCQ.Controls.Add(this.labelDPResult);
            this.panelDPCQ.Controls.Add(this.textBoxDPPF_G);
            this.panelDPCQ.Controls.Add(this.textBoxDPPF_V);
            this.panelDPCQ.Controls.Add(this.textBoxDPSOF_V);
            this.panelDPCQ.Controls.Add(this.textBoxDPSOF_G);
            this.panelDPCQ.Controls.Add(this.textBoxDPDA_G);
            this.panelDPCQ.Controls.Add(this.textBoxDPDA_V);
            this.panelDPCQ.Controls.Add(this.labelDPPF);
            this.panelDPCQ.Controls.Add(this.labelDPSOF);
            this.panelDPCQ.Controls.Add(this.labelDPDA);
            this.panelDPCQ.Controls.Add(this.labelDPMethod);
            this.panelDPCQ.Controls.Add(this.labelDPMode);
            this.panelDPCQ.Controls.Add(this.pictureBoxDPRedOff);
            this.panelDPCQ.Controls.Add(this.pictureBoxDPGreenOff);
            this.panelDPCQ.Controls.Add(this.pictureBoxDPRedOn);
            this.panelDPCQ.Controls.Add(this.pictureBoxDPGreenOn);
            this.panelDPCQ.Controls.Add(this.labelCodeQualityDP);
            this.panelDPCQ.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDPCQ.Location = new System.Drawing.Point(0, 0);
            this.panelDPCQ.Name = "panelDPCQ";
            this.panelDPCQ.Size = new System.Drawing.Size(260, 168);
            this.panelDPCQ.TabIndex = 40;
            this.panelDPCQ.Visible = false;
            // 
            // labelDPGrade
            // 
            this.labelDPGrade.Location = new System.Drawing.Point(208, 64);
            this.labelDPGrade.Name = "labelDPGrade";
            this.labelDPGrade.Size = new System.Drawing.Size(48, 23);
            this.labelDPGrade.TabIndex = 37;
            // 
            // labelDPResult
            // 
            this.labelDPResult.Location = new System.Drawing.Point(144, 64);
            this.labelDPResult.Name = "labelDPResult";
            this.labelDPResult.Size = new System.Drawing.Size(64, 23);
            this.labelDPResult.TabIndex = 36;
            // 
            // textBoxDPPF_G
            // 
            this.textBoxDPPF_G.Location = new System.Drawing.Point(208, 136);
            this.textBoxDPPF_G.Name = "textBoxDPPF_G";
            this.textBoxDPPF_G.ReadOnly = true;
            this.textBoxDPPF_G.Size = new System.Drawing.Size(32, 20);
            this.textBoxDPPF_G.TabIndex = 30;
            this.textBoxDPPF_G.Text = "";
            // 
            // textBoxDPPF_V
            // 
            this.textBoxDPPF_V.Location = new System.Drawing.Point(144, 136);
            this.textBoxDPPF_V.Name = "textBoxDPPF_V";
            this.textBoxDPPF_V.ReadOnly = true;
            this.textBoxDPPF_V.Size = new System.Drawing.Size(56, 20);
            this.textBoxDPPF_V.TabIndex = 29;
            this.textBoxDPPF_V.Text = "";
            // 
            // textBoxDPSOF_V
            // 
            this.textBoxDPSOF_V.Location = new System.Drawing.Point(144, 112);
            this.textBoxDPSOF_V.Name = "textBoxDPSOF_V";
            this.textBoxDPSOF_V.ReadOnly = true;
            this.textBoxDPSOF_V.Size = new System.Drawing.Size(56, 20);
            this.textBoxDPSOF_V.TabIndex = 28;
            this.textBoxDPSOF_V.Text = "";
            // 
            // textBoxDPSOF_G
            // 
            this.textBoxDPSOF_G.Location = new System.Drawing.Point(208, 112);
            this.textBoxDPSOF_G.Name = "textBoxDPSOF_G";
            this.textBoxDPSOF_G.ReadOnly = true;
            this.textBoxDPSOF_G.Size = new System.Drawing.Size(32, 20);
            this.textBoxDPSOF_G.TabIndex = 27;
            this.textBoxDPSOF_G.Text = "";
            // 
            // textBoxDPDA_G
            // 
            this.textBoxDPDA_G.Location = new System.Drawing.Point(208, 88);
            this.textBoxDPDA_G.Name = "textBoxDPDA_G";
            this.textBoxDPDA_G.ReadOnly = true;
            this.textBoxDPDA_G.Size = new System.Drawing.Size(32, 20);
            this.textBoxDPDA_G.TabIndex = 25;
            this.textBoxDPDA_G.Text = "";
            // 
            // textBoxDPDA_V
            // 
            this.textBoxDPDA_V.Location = new System.Drawing.Point(144, 88);
            this.textBoxDPDA_V.Name = "textBoxDPDA_V";
            this.textBoxDPDA_V.ReadOnly = true;
            this.textBoxDPDA_V.Size = new System.Drawing.Size(56, 20);
            this.textBoxDPDA_V.TabIndex = 24;
            this.textBoxDPDA_V.Text = "";
            // 
            // labelDPPF
            // 
            this.labelDPPF.Location = new System.Drawing.Point(16, 136);
            this.labelDPPF.Name = "labelDPPF";
            this.labelDPPF.Size = new System.Drawing.Size(128, 23);
            this.labelDPPF.TabIndex = 17;
            // 
            // labelDPSOF
            // 
            this.labelDPSOF.Location = new System.Drawing.Point(16, 112);
            this.labelDPSOF.Name = "labelDPSOF";
            this.labelDPSOF.Size = new System.Drawing.Size(128, 23);
            this.labelDPSOF.TabIndex = 16;
            // 
            // labelDPDA
            // 
            this.labelDPDA.Location = new System.Drawing.Point(16, 88);
            this.labelDPDA.Name = "labelDPDA";
            this.labelDPDA.Size = new System.Drawing.Size(128, 23);
            this.labelDPDA.TabIndex = 14;
            // 
            // labelDPMethod
            // 
            this.labelDPMethod.Location = new System.Drawing.Point(176, 32);
            this.labelDPMethod.Name = "labelDPMethod";
            this.labelDPMethod.Size = new System.Drawing.Size(80, 32);
            this.labelDPMethod.TabIndex = 11;
            // 
            // labelDPMode
            // 
            this.labelDPMode.Location = new System.Drawing.Point(8, 32);
            this.labelDPMode.Name = "labelDPMode";
            this.labelDPMode.Size = new System.Drawing.Size(168, 23);
            this.labelDPMode.TabIndex = 10;
            // 
            // pictureBoxDPRedOff
            // 
            this.pictureBoxDPRedOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDPRedOff.Image")));
            this.pictureBoxDPRedOff.Location = new System.Drawing.Point(208, 8);
            this.pictureBoxDPRedOff.Name = "pictureBoxDPRedOff";
            this.pictureBoxDPRedOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxDPRedOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxDPRedOff.TabIndex = 7;
            this.pictureBoxDPRedOff.TabStop = false;
            // 
            // pictureBoxDPGreenOff
            // 
            this.pictureBoxDPGreenOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDPGreenOff.Image")));
            this.pictureBoxDPGreenOff.Location = new System.Drawing.Point(184, 8);
            this.pictureBoxDPGreenOff.Name = "pictureBoxDPGreenOff";
            this.pictureBoxDPGreenOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxDPGreenOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxDPGreenOff.TabIndex = 9;
            this.pictureBoxDPGreenOff.TabStop = false;
            // 
            // pictureBoxDPRedOn
            // 
            this.pictureBoxDPRedOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDPRedOn.Image")));
            this.pictureBoxDPRedOn.Location = new System.Drawing.Point(208, 8);
            this.pictureBoxDPRedOn.Name = "pictureBoxDPRedOn";
            this.pictureBoxDPRedOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxDPRedOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxDPRedOn.TabIndex = 8;
            this.pictureBoxDPRedOn.TabStop = false;
            // 
            // pictureBoxDPGreenOn
            // 
            this.pictureBoxDPGreenOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDPGreenOn.Image")));
            this.pictureBoxDPGreenOn.Location = new System.Drawing.Point(184, 8);
            this.pictureBoxDPGreenOn.Name = "pictureBoxDPGreenOn";
            this.pictureBoxDPGreenOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxDPGreenOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxDPGreenOn.TabIndex = 6;
            this.pictureBoxDPGreenOn.TabStop = false;
            // 
            // labelCodeQualityDP
            // 
            this.labelCodeQualityDP.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelCodeQualityDP.Location = new System.Drawing.Point(8, 8);
            this.labelCodeQualityDP.Name = "labelCodeQualityDP";
            this.labelCodeQualityDP.Size = new System.Drawing.Size(176, 23);
            this.labelCodeQualityDP.TabIndex = 5;
            this.labelCodeQualityDP.Text = "Code Quality";
            // 
            // panelValidation
            // 
            this.panelValidation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelValidation.Controls.Add(this.panelValidationValid);
            this.panelValidation.Controls.Add(this.pictureBoxRedOff);
            this.panelValidation.Controls.Add(this.pictureBoxGreenOff);
            this.panelValidation.Controls.Add(this.pictureBoxRedOn);
            this.panelValidation.Controls.Add(this.pictureBoxGreenOn);
            this.panelValidation.Controls.Add(this.labelDataValidation);
            this.panelValidation.Controls.Add(this.panelValidationInvalid);
            this.panelValidation.Location = new System.Drawing.Point(0, 416);
            this.panelValidation.Name = "panelValidation";
            this.panelValidation.Size = new System.Drawing.Size(260, 232);
            this.panelValidation.TabIndex = 0;
            this.panelValidation.Visible = false;
            // 
            // panelValidationValid
            // 
            this.panelValidationValid.Controls.Add(this.textBoxFormatHeader);
            this.panelValidationValid.Controls.Add(this.labelFormatHeader);
            this.panelValidationValid.Controls.Add(this.labelDataElements);
            this.panelValidationValid.Controls.Add(this.labelConcatenatedUID);
            this.panelValidationValid.Controls.Add(this.listBoxDataElements);
            this.panelValidationValid.Controls.Add(this.textBoxConcatenatedUID);
            this.panelValidationValid.Location = new System.Drawing.Point(0, 40);
            this.panelValidationValid.Name = "panelValidationValid";
            this.panelValidationValid.Size = new System.Drawing.Size(256, 224);
            this.panelValidationValid.TabIndex = 11;
            this.panelValidationValid.Visible = false;
            // 
            // textBoxFormatHeader
            // 
            this.textBoxFormatHeader.Location = new System.Drawing.Point(32, 88);
            this.textBoxFormatHeader.Name = "textBoxFormatHeader";
            this.textBoxFormatHeader.ReadOnly = true;
            this.textBoxFormatHeader.TabIndex = 9;
            this.textBoxFormatHeader.Text = "";
            // 
            // labelFormatHeader
            // 
            this.labelFormatHeader.Location = new System.Drawing.Point(8, 64);
            this.labelFormatHeader.Name = "labelFormatHeader";
            this.labelFormatHeader.Size = new System.Drawing.Size(224, 23);
            this.labelFormatHeader.TabIndex = 6;
            this.labelFormatHeader.Text = "Format Header";
            // 
            // labelDataElements
            // 
            this.labelDataElements.Location = new System.Drawing.Point(8, 120);
            this.labelDataElements.Name = "labelDataElements";
            this.labelDataElements.Size = new System.Drawing.Size(224, 23);
            this.labelDataElements.TabIndex = 7;
            this.labelDataElements.Text = "DataElements";
            // 
            // labelConcatenatedUID
            // 
            this.labelConcatenatedUID.Location = new System.Drawing.Point(8, 8);
            this.labelConcatenatedUID.Name = "labelConcatenatedUID";
            this.labelConcatenatedUID.Size = new System.Drawing.Size(224, 23);
            this.labelConcatenatedUID.TabIndex = 5;
            this.labelConcatenatedUID.Text = "Concatenated UID";
            // 
            // listBoxDataElements
            // 
            this.listBoxDataElements.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.listBoxDataElements.Location = new System.Drawing.Point(32, 144);
            this.listBoxDataElements.Name = "listBoxDataElements";
            this.listBoxDataElements.Size = new System.Drawing.Size(200, 69);
            this.listBoxDataElements.TabIndex = 10;
            // 
            // textBoxConcatenatedUID
            // 
            this.textBoxConcatenatedUID.Location = new System.Drawing.Point(32, 32);
            this.textBoxConcatenatedUID.Name = "textBoxConcatenatedUID";
            this.textBoxConcatenatedUID.ReadOnly = true;
            this.textBoxConcatenatedUID.Size = new System.Drawing.Size(200, 20);
            this.textBoxConcatenatedUID.TabIndex = 8;
            this.textBoxConcatenatedUID.Text = "";
            // 
            // pictureBoxRedOff
            // 
            this.pictureBoxRedOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRedOff.Image")));
            this.pictureBoxRedOff.Location = new System.Drawing.Point(216, 8);
            this.pictureBoxRedOff.Name = "pictureBoxRedOff";
            this.pictureBoxRedOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxRedOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxRedOff.TabIndex = 2;
            this.pictureBoxRedOff.TabStop = false;
            // 
            // pictureBoxGreenOff
            // 
            this.pictureBoxGreenOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGreenOff.Image")));
            this.pictureBoxGreenOff.Location = new System.Drawing.Point(192, 8);
            this.pictureBoxGreenOff.Name = "pictureBoxGreenOff";
            this.pictureBoxGreenOff.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxGreenOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxGreenOff.TabIndex = 4;
            this.pictureBoxGreenOff.TabStop = false;
            // 
            // pictureBoxRedOn
            // 
            this.pictureBoxRedOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRedOn.Image")));
            this.pictureBoxRedOn.Location = new System.Drawing.Point(216, 8);
            this.pictureBoxRedOn.Name = "pictureBoxRedOn";
            this.pictureBoxRedOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxRedOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxRedOn.TabIndex = 3;
            this.pictureBoxRedOn.TabStop = false;
            // 
            // pictureBoxGreenOn
            // 
            this.pictureBoxGreenOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGreenOn.Image")));
            this.pictureBoxGreenOn.Location = new System.Drawing.Point(192, 8);
            this.pictureBoxGreenOn.Name = "pictureBoxGreenOn";
            this.pictureBoxGreenOn.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxGreenOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxGreenOn.TabIndex = 1;
            this.pictureBoxGreenOn.TabStop = false;
            // 
            // labelDataValidation
            // 
            this.labelDataValidation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelDataValidation.Location = new System.Drawing.Point(8, 8);
            this.labelDataValidation.Name = "labelDataValidation";
            this.labelDataValidation.Size = new System.Drawing.Size(184, 23);
            this.labelDataValidation.TabIndex = 0;
            this.labelDataValidation.Text = "Data Validation";
            // 
            // panelValidationInvalid
            // 
            this.panelValidationInvalid.Controls.Add(this.textBoxVaErrorCode);
            this.panelValidationInvalid.Controls.Add(this.labelVaErrorCode);
            this.panelValidationInvalid.Controls.Add(this.labelVaErrorString);
            this.panelValidationInvalid.Controls.Add(this.labelVaErrorPos);
            this.panelValidationInvalid.Controls.Add(this.listBoxVaErrorString);
            this.panelValidationInvalid.Controls.Add(this.textBoxVaErrorPos);
            this.panelValidationInvalid.Location = new System.Drawing.Point(0, 40);
            this.panelValidationInvalid.Name = "panelValidationInvalid";
            this.panelValidationInvalid.Size = new System.Drawing.Size(256, 224);
            this.panelValidationInvalid.TabIndex = 12;
            this.panelValidationInvalid.Visible = false;
            // 
            // textBoxVaErrorCode
            // 
            this.textBoxVaErrorCode.Location = new System.Drawing.Point(32, 88);
            this.textBoxVaErrorCode.Name = "textBoxVaErrorCode";
            this.textBoxVaErrorCode.ReadOnly = true;
            this.textBoxVaErrorCode.TabIndex = 9;
            this.textBoxVaErrorCode.Text = "";
            // 
            // labelVaErrorCode
            // 
            this.labelVaErrorCode.Location = new System.Drawing.Point(8, 64);
            this.labelVaErrorCode.Name = "labelVaErrorCode";
            this.labelVaErrorCode.Size = new System.Drawing.Size(224, 23);
            this.labelVaErrorCode.TabIndex = 6;
            this.labelVaErrorCode.Text = "Error Code";
            // 
            // labelVaErrorString
            // 
            this.labelVaErrorString.Location = new System.Drawing.Point(8, 120);
            this.labelVaErrorString.Name = "labelVaErrorString";
            this.labelVaErrorString.Size = new System.Drawing.Size(224, 23);
            this.labelVaErrorString.TabIndex = 7;
            this.labelVaErrorString.Text = "Error";
            // 
            // labelVaErrorPos
            // 
            this.labelVaErrorPos.Location = new System.Drawing.Point(8, 8);
            this.labelVaErrorPos.Name = "labelVaErrorPos";
            this.labelVaErrorPos.Size = new System.Drawing.Size(224, 23);
            this.labelVaErrorPos.TabIndex = 5;
            this.labelVaErrorPos.Text = "Error Position";
            // 
            // listBoxVaErrorString
            // 
            this.listBoxVaErrorString.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.listBoxVaErrorString.Location = new System.Drawing.Point(32, 144);
            this.listBoxVaErrorString.Name = "listBoxVaErrorString";
            this.listBoxVaErrorString.Size = new System.Drawing.Size(200, 69);
            this.listBoxVaErrorString.TabIndex = 10;
            // 
            // textBoxVaErrorPos
            // 
            this.textBoxVaErrorPos.Location = new System.Drawing.Point(32, 32);
            this.textBoxVaErrorPos.Name = "textBoxVaErrorPos";
            this.textBoxVaErrorPos.ReadOnly = true;
            this.textBoxVaErrorPos.Size = new System.Drawing.Size(200, 20);
            this.textBoxVaErrorPos.TabIndex = 8;
            this.textBoxVaErrorPos.Text = "";
            // 
            // panelCodeQualitySupplemental
            // 
            this.panelCodeQualitySupplemental.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxImageSharpnessVal);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxImageSharpnessGrade);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxFinderPatternDotMatrixGrade);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxFinderPatternDotMatrixVal);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxFinderPatternContinuousGrade);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxFinderPatternContinuousVal);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxModuleSeparabilityGrade);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxModuleSeparabilityVal);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxSymbolSeparabilityVal);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxSymbolSeparabilityGrade);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxBackgroundUniformityGrade);
            this.panelCodeQualitySupplemental.Controls.Add(this.textBoxBackgroundUniformityVal);
            this.panelCodeQualitySupplemental.Controls.Add(this.labelImageSharpness);
            this.panelCodeQualitySupplemental.Controls.Add(this.labelFinderPatternDotMatrix);
            this.panelCodeQualitySupplemental.Controls.Add(this.labelFinderPatternContinuous);
            this.panelCodeQualitySupplemental.Controls.Add(this.labelModuleSeparability);
            this.panelCodeQualitySupplemental.Controls.Add(this.labelSymbolSeparability);
            this.panelCodeQualitySupplemental.Controls.Add(this.labelBackgroundUniformity);
            this.panelCodeQualitySupplemental.Controls.Add(this.pictureBox1);
            this.panelCodeQualitySupplemental.Controls.Add(this.pictureBox2);
            this.panelCodeQualitySupplemental.Controls.Add(this.pictureBox3);
            this.panelCodeQualitySupplemental.Controls.Add(this.pictureBox4);
            this.panelCodeQualitySupplemental.Controls.Add(this.labelSupplemental);
            this.panelCodeQualitySupplemental.Location = new System.Drawing.Point(0, 0);
            this.panelCodeQualitySupplemental.Name = "panelCodeQualitySupplemental";
            this.panelCodeQualitySupplemental.Size = new System.Drawing.Size(260, 0);
            this.panelCodeQualitySupplemental.TabIndex = 38;
            this.panelCodeQualitySupplemental.Visible = false;
            // 
            // textBoxImageSharpnessVal
            // 
            this.textBoxImageSharpnessVal.Location = new System.Drawing.Point(136, 160);
            this.textBoxImageSharpnessVal.Name = "textBoxImageSharpnessVal";
            this.textBoxImageSharpnessVal.ReadOnly = true;
            this.textBoxImageSharpnessVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxImageSharpnessVal.TabIndex = 37;
            this.textBoxImageSharpnessVal.Text = "";
            // 
            // textBoxImageSharpnessGrade
            // 
            this.textBoxImageSharpnessGrade.Location = new System.Drawing.Point(200, 160);
            this.textBoxImageSharpnessGrade.Name = "textBoxImageSharpnessGrade";
            this.textBoxImageSharpnessGrade.ReadOnly = true;
            this.textBoxImageSharpnessGrade.Size = new System.Drawing.Size(40, 20);
            this.textBoxImageSharpnessGrade.TabIndex = 36;
            this.textBoxImageSharpnessGrade.Text = "";
            // 
            // textBoxFinderPatternDotMatrixGrade
            // 
            this.textBoxFinderPatternDotMatrixGrade.Location = new System.Drawing.Point(200, 136);
            this.textBoxFinderPatternDotMatrixGrade.Name = "textBoxFinderPatternDotMatrixGrade";
            this.textBoxFinderPatternDotMatrixGrade.ReadOnly = true;
            this.textBoxFinderPatternDotMatrixGrade.Size = new System.Drawing.Size(40, 20);
            this.textBoxFinderPatternDotMatrixGrade.TabIndex = 34;
            this.textBoxFinderPatternDotMatrixGrade.Text = "";
            // 
            // textBoxFinderPatternDotMatrixVal
            // 
            this.textBoxFinderPatternDotMatrixVal.Location = new System.Drawing.Point(136, 136);
            this.textBoxFinderPatternDotMatrixVal.Name = "textBoxFinderPatternDotMatrixVal";
            this.textBoxFinderPatternDotMatrixVal.ReadOnly = true;
            this.textBoxFinderPatternDotMatrixVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxFinderPatternDotMatrixVal.TabIndex = 33;
            this.textBoxFinderPatternDotMatrixVal.Text = "";
            // 
            // textBoxFinderPatternContinuousGrade
            // 
            this.textBoxFinderPatternContinuousGrade.Location = new System.Drawing.Point(200, 112);
            this.textBoxFinderPatternContinuousGrade.Name = "textBoxFinderPatternContinuousGrade";
            this.textBoxFinderPatternContinuousGrade.ReadOnly = true;
            this.textBoxFinderPatternContinuousGrade.Size = new System.Drawing.Size(40, 20);
            this.textBoxFinderPatternContinuousGrade.TabIndex = 32;
            this.textBoxFinderPatternContinuousGrade.Text = "";
            // 
            // textBoxFinderPatternContinuousVal
            // 
            this.textBoxFinderPatternContinuousVal.Location = new System.Drawing.Point(136, 112);
            this.textBoxFinderPatternContinuousVal.Name = "textBoxFinderPatternContinuousVal";
            this.textBoxFinderPatternContinuousVal.ReadOnly = true;
            this.textBoxFinderPatternContinuousVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxFinderPatternContinuousVal.TabIndex = 31;
            this.textBoxFinderPatternContinuousVal.Text = "";
            // 
            // textBoxModuleSeparabilityGrade
            // 
            this.textBoxModuleSeparabilityGrade.Location = new System.Drawing.Point(200, 88);
            this.textBoxModuleSeparabilityGrade.Name = "textBoxModuleSeparabilityGrade";
            this.textBoxModuleSeparabilityGrade.ReadOnly = true;
            this.textBoxModuleSeparabilityGrade.Size = new System.Drawing.Size(40, 20);
            this.textBoxModuleSeparabilityGrade.TabIndex = 30;
            this.textBoxModuleSeparabilityGrade.Text = "";
            // 
            // textBoxModuleSeparabilityVal
            // 
            this.textBoxModuleSeparabilityVal.Location = new System.Drawing.Point(136, 88);
            this.textBoxModuleSeparabilityVal.Name = "textBoxModuleSeparabilityVal";
            this.textBoxModuleSeparabilityVal.ReadOnly = true;
            this.textBoxModuleSeparabilityVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxModuleSeparabilityVal.TabIndex = 29;
            this.textBoxModuleSeparabilityVal.Text = "";
            // 
            // textBoxSymbolSeparabilityVal
            // 
            this.textBoxSymbolSeparabilityVal.Location = new System.Drawing.Point(136, 64);
            this.textBoxSymbolSeparabilityVal.Name = "textBoxSymbolSeparabilityVal";
            this.textBoxSymbolSeparabilityVal.ReadOnly = true;
            this.textBoxSymbolSeparabilityVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxSymbolSeparabilityVal.TabIndex = 28;
            this.textBoxSymbolSeparabilityVal.Text = "";
            // 
            // textBoxSymbolSeparabilityGrade
            // 
            this.textBoxSymbolSeparabilityGrade.Location = new System.Drawing.Point(200, 64);
            this.textBoxSymbolSeparabilityGrade.Name = "textBoxSymbolSeparabilityGrade";
            this.textBoxSymbolSeparabilityGrade.ReadOnly = true;
            this.textBoxSymbolSeparabilityGrade.Size = new System.Drawing.Size(40, 20);
            this.textBoxSymbolSeparabilityGrade.TabIndex = 27;
            this.textBoxSymbolSeparabilityGrade.Text = "";
            // 
            // textBoxBackgroundUniformityGrade
            // 
            this.textBoxBackgroundUniformityGrade.Location = new System.Drawing.Point(200, 40);
            this.textBoxBackgroundUniformityGrade.Name = "textBoxBackgroundUniformityGrade";
            this.textBoxBackgroundUniformityGrade.ReadOnly = true;
            this.textBoxBackgroundUniformityGrade.Size = new System.Drawing.Size(40, 20);
            this.textBoxBackgroundUniformityGrade.TabIndex = 25;
            this.textBoxBackgroundUniformityGrade.Text = "";
            // 
            // textBoxBackgroundUniformityVal
            // 
            this.textBoxBackgroundUniformityVal.Location = new System.Drawing.Point(136, 40);
            this.textBoxBackgroundUniformityVal.Name = "textBoxBackgroundUniformityVal";
            this.textBoxBackgroundUniformityVal.ReadOnly = true;
            this.textBoxBackgroundUniformityVal.Size = new System.Drawing.Size(56, 20);
            this.textBoxBackgroundUniformityVal.TabIndex = 24;
            this.textBoxBackgroundUniformityVal.Text = "";
            // 
            // labelImageSharpness
            // 
            this.labelImageSharpness.Location = new System.Drawing.Point(8, 160);
            this.labelImageSharpness.Name = "labelImageSharpness";
            this.labelImageSharpness.Size = new System.Drawing.Size(128, 23);
            this.labelImageSharpness.TabIndex = 20;
            // 
            // labelFinderPatternDotMatrix
            // 
            this.labelFinderPatternDotMatrix.Location = new System.Drawing.Point(8, 136);
            this.labelFinderPatternDotMatrix.Name = "labelFinderPatternDotMatrix";
            this.labelFinderPatternDotMatrix.Size = new System.Drawing.Size(128, 23);
            this.labelFinderPatternDotMatrix.TabIndex = 19;
            // 
            // labelFinderPatternContinuous
            // 
            this.labelFinderPatternContinuous.Location = new System.Drawing.Point(8, 112);
            this.labelFinderPatternContinuous.Name = "labelFinderPatternContinuous";
            this.labelFinderPatternContinuous.Size = new System.Drawing.Size(128, 23);
            this.labelFinderPatternContinuous.TabIndex = 18;
            // 
            // labelModuleSeparability
            // 
            this.labelModuleSeparability.Location = new System.Drawing.Point(8, 88);
            this.labelModuleSeparability.Name = "labelModuleSeparability";
            this.labelModuleSeparability.Size = new System.Drawing.Size(128, 23);
            this.labelModuleSeparability.TabIndex = 17;
            // 
            // labelSymbolSeparability
            // 
            this.labelSymbolSeparability.Location = new System.Drawing.Point(8, 64);
            this.labelSymbolSeparability.Name = "labelSymbolSeparability";
            this.labelSymbolSeparability.Size = new System.Drawing.Size(128, 23);
            this.labelSymbolSeparability.TabIndex = 16;
            // 
            // labelBackgroundUniformity
            // 
            this.labelBackgroundUniformity.Location = new System.Drawing.Point(8, 40);
            this.labelBackgroundUniformity.Name = "labelBackgroundUniformity";
            this.labelBackgroundUniformity.Size = new System.Drawing.Size(128, 23);
            this.labelBackgroundUniformity.TabIndex = 14;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(208, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(176, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(208, 8);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(176, 8);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 6;
            this.pictureBox4.TabStop = false;
            // 
            // labelSupplemental
            // 
            this.labelSupplemental.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelSupplemental.Location = new System.Drawing.Point(8, 8);
            this.labelSupplemental.Name = "labelSupplemental";
            this.labelSupplemental.Size = new System.Drawing.Size(168, 23);
            this.labelSupplemental.TabIndex = 5;
            this.labelSupplemental.Text = "Supp";
            // 
            // panelPrintGrowth
            // 
            this.panelPrintGrowth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPrintGrowth.Controls.Add(this.textBoxPrintGrowthHorVal);
            this.panelPrintGrowth.Controls.Add(this.textBoxPrintGrowthVertVal);
            this.panelPrintGrowth.Controls.Add(this.labelPrintGrowthHor);
            this.panelPrintGrowth.Controls.Add(this.labelPrintGrowthVert);
            this.panelPrintGrowth.Controls.Add(this.labelPrintGrowth);
            this.panelPrintGrowth.Location = new System.Drawing.Point(0, 312);
            this.panelPrintGrowth.Name = "panelPrintGrowth";
            this.panelPrintGrowth.Size = new System.Drawing.Size(260, 96);
            this.panelPrintGrowth.TabIndex = 42;
            this.panelPrintGrowth.Visible = false;
            // 
            // textBoxPrintGrowthHorVal
            // 
            this.textBoxPrintGrowthHorVal.Location = new System.Drawing.Point(144, 40);
            this.textBoxPrintGrowthHorVal.Name = "textBoxPrintGrowthHorVal";
            this.textBoxPrintGrowthHorVal.ReadOnly = true;
            this.textBoxPrintGrowthHorVal.Size = new System.Drawing.Size(96, 20);
            this.textBoxPrintGrowthHorVal.TabIndex = 41;
            this.textBoxPrintGrowthHorVal.Text = "";
            // 
            // textBoxPrintGrowthVertVal
            // 
            this.textBoxPrintGrowthVertVal.Location = new System.Drawing.Point(144, 64);
            this.textBoxPrintGrowthVertVal.Name = "textBoxPrintGrowthVertVal";
            this.textBoxPrintGrowthVertVal.ReadOnly = true;
            this.textBoxPrintGrowthVertVal.Size = new System.Drawing.Size(96, 20);
            this.textBoxPrintGrowthVertVal.TabIndex = 40;
            this.textBoxPrintGrowthVertVal.Text = "";
            // 
            // labelPrintGrowthHor
            // 
            this.labelPrintGrowthHor.Location = new System.Drawing.Point(8, 40);
            this.labelPrintGrowthHor.Name = "labelPrintGrowthHor";
            this.labelPrintGrowthHor.Size = new System.Drawing.Size(128, 23);
            this.labelPrintGrowthHor.TabIndex = 39;
            // 
            // labelPrintGrowthVert
            // 
            this.labelPrintGrowthVert.Location = new System.Drawing.Point(8, 64);
            this.labelPrintGrowthVert.Name = "labelPrintGrowthVert";
            this.labelPrintGrowthVert.Size = new System.Drawing.Size(128, 23);
            this.labelPrintGrowthVert.TabIndex = 38;
            // 
            // labelPrintGrowth
            // 
            this.labelPrintGrowth.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelPrintGrowth.Location = new System.Drawing.Point(8, 8);
            this.labelPrintGrowth.Name = "labelPrintGrowth";
            this.labelPrintGrowth.Size = new System.Drawing.Size(240, 23);
            this.labelPrintGrowth.TabIndex = 5;
            this.labelPrintGrowth.Text = "Print Growth";
            // 
            // panelOverallStatus
            // 
            this.panelOverallStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelOverallStatus.Controls.Add(this.pictureBoxUnavailable);
            this.panelOverallStatus.Controls.Add(this.pictureBoxUncalibratedEn);
            this.panelOverallStatus.Controls.Add(this.pictureBoxInvalidEn);
            this.panelOverallStatus.Controls.Add(this.pictureBoxValidEn);
            this.panelOverallStatus.Controls.Add(this.pictureBoxWarning);
            this.panelOverallStatus.Controls.Add(this.pictureBoxInvalid);
            this.panelOverallStatus.Controls.Add(this.pictureBoxValid);
            this.panelOverallStatus.Location = new System.Drawing.Point(8, 8);
            this.panelOverallStatus.Name = "panelOverallStatus";
            this.panelOverallStatus.Size = new System.Drawing.Size(264, 88);
            this.panelOverallStatus.TabIndex = 0;
            // 
            // pictureBoxUnavailable
            // 
            this.pictureBoxUnavailable.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUnavailable.Image")));
            this.pictureBoxUnavailable.Location = new System.Drawing.Point(72, 16);
            this.pictureBoxUnavailable.Name = "pictureBoxUnavailable";
            this.pictureBoxUnavailable.Size = new System.Drawing.Size(128, 48);
            this.pictureBoxUnavailable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxUnavailable.TabIndex = 0;
            this.pictureBoxUnavailable.TabStop = false;
            this.pictureBoxUnavailable.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxUnavailable_Paint);
            // 
            // pictureBoxUncalibratedEn
            // 
            this.pictureBoxUncalibratedEn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUncalibratedEn.Image")));
            this.pictureBoxUncalibratedEn.Location = new System.Drawing.Point(72, 16);
            this.pictureBoxUncalibratedEn.Name = "pictureBoxUncalibratedEn";
            this.pictureBoxUncalibratedEn.Size = new System.Drawing.Size(128, 48);
            this.pictureBoxUncalibratedEn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxUncalibratedEn.TabIndex = 6;
            this.pictureBoxUncalibratedEn.TabStop = false;
            this.pictureBoxUncalibratedEn.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxUncalibratedEn_Paint);
            // 
            // pictureBoxInvalidEn
            // 
            this.pictureBoxInvalidEn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxInvalidEn.Image")));
            this.pictureBoxInvalidEn.Location = new System.Drawing.Point(72, 16);
            this.pictureBoxInvalidEn.Name = "pictureBoxInvalidEn";
            this.pictureBoxInvalidEn.Size = new System.Drawing.Size(128, 48);
            this.pictureBoxInvalidEn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxInvalidEn.TabIndex = 5;
            this.pictureBoxInvalidEn.TabStop = false;
            this.pictureBoxInvalidEn.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxInvalidEn_Paint);
            // 
            // pictureBoxValidEn
            // 
            this.pictureBoxValidEn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxValidEn.Image")));
            this.pictureBoxValidEn.Location = new System.Drawing.Point(72, 16);
            this.pictureBoxValidEn.Name = "pictureBoxValidEn";
            this.pictureBoxValidEn.Size = new System.Drawing.Size(128, 48);
            this.pictureBoxValidEn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxValidEn.TabIndex = 4;
            this.pictureBoxValidEn.TabStop = false;
            this.pictureBoxValidEn.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxValidEn_Paint);
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWarning.Image")));
            this.pictureBoxWarning.Location = new System.Drawing.Point(72, 16);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new System.Drawing.Size(128, 48);
            this.pictureBoxWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxWarning.TabIndex = 3;
            this.pictureBoxWarning.TabStop = false;
            // 
            // pictureBoxInvalid
            // 
            this.pictureBoxInvalid.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxInvalid.Image")));
            this.pictureBoxInvalid.Location = new System.Drawing.Point(72, 16);
            this.pictureBoxInvalid.Name = "pictureBoxInvalid";
            this.pictureBoxInvalid.Size = new System.Drawing.Size(128, 48);
            this.pictureBoxInvalid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxInvalid.TabIndex = 2;
            this.pictureBoxInvalid.TabStop = false;
            this.pictureBoxInvalid.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxInvalid_Paint);
            // 
            // pictureBoxValid
            // 
            this.pictureBoxValid.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxValid.Image")));
            this.pictureBoxValid.Location = new System.Drawing.Point(72, 16);
            this.pictureBoxValid.Name = "pictureBoxValid";
            this.pictureBoxValid.Size = new System.Drawing.Size(128, 48);
            this.pictureBoxValid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxValid.TabIndex = 1;
            this.pictureBoxValid.TabStop = false;
            this.pictureBoxValid.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxValid_Paint);
            // 
            // RAResultsPane
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "RAResultsPane";
            this.Size = new System.Drawing.Size(280, 768);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.RAResultsPane_Layout);
            this.panelBack.ResumeLayout(false);
            this.panelResults.ResumeLayout(false);
            this.panelVerification.ResumeLayout(false);
            this.panelCQ15415.ResumeLayout(false);
            this.panelCQLE.ResumeLayout(false);
            this.panelDPCQ.ResumeLayout(false);
            this.panelValidation.ResumeLayout(false);
            this.panelValidationValid.ResumeLayout(false);
            this.panelValidationInvalid.ResumeLayout(false);
            this.panelCodeQualitySupplemental.ResumeLayout(false);
            this.panelPrintGrowth.ResumeLayout(false);
            this.panelOverallStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
