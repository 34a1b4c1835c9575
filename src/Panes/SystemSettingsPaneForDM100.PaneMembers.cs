/*
 * Provides the PaneBase overrides for the DM100 system settings pane and keeps its controls in
 * step with their parameters. Assigning a non-null Manager stores it and then calls Init, while
 * assigning null calls UnInit only if a manager was held before. paramToSubscribe_ValueChanged
 * re-evaluates each parameter's Show and State expressions through mManager and copies the results
 * onto the matching label and control, skipping any parameter field that is null. When the pane is
 * hidden, the NoRead text box contents are copied back into errorCodeParameter, so that value
 * reaches its parameter only at that moment and not on each edit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes {
	/// <summary>
	/// The system settings pane for the DM100.
	/// 
	/// This class inherits from the Pane base class.
	/// </summary>
	public partial class SystemSettingsPaneForDM100 : PaneBase {

		#region Pane Abstract Class Props & Methods

		/// <summary>
		/// This is the dockstyle that the pane was designed to have
		/// </summary>
		[Browsable(true)]
		[Category("Layout")]
		[Description("This is the dockstyle that the pane was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			// Returns a fixed value with no backing state, so the pane never asks its host to dock
			// it to an edge or to fill the host.
			get
			{
				return DockStyle.None;
			}
		}
	
		/// <summary>
		/// Only stores and returns mAdvanced; nothing in this file reads the flag or reacts when it
		/// changes, so any effect of setting it comes from the code that reads it.
		/// </summary>
		public override bool Advanced {
			get {
				return mAdvanced;
			}
			set {
				mAdvanced = value;
			}
		}

		/// <summary>
		/// This is the name of the pane as it shold appear in the applications menu
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("This is the name of the pane as it shold appear in the applications menu")]
		public override string MenuItemName 
		{
			// Read-only here; the text comes from mMenuItemName, and a caller cannot change it
			// through this property.
			get
			{
				return mMenuItemName;
			}
		}

		/// <summary>
		/// This object provides all the actual background funtionality of the Setup Tool.
		/// It is analgous to the Model from the MVC pattern.
		/// </summary>
		[Browsable(false)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnly(true)]
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set 
			{
				// A non-null value always replaces the current manager and runs Init, even when
				// the same manager is assigned twice, so Init can run more than once.
				if (value != null)
				{
					// The field is assigned before Init is called, so that Init and the expression
					// evaluations below see the new manager.
					mManager = value;
					Init();
				}
				else
				{
					// Assigning null only triggers UnInit when a manager was set before; assigning
					// null to a pane that never had one does nothing. This branch leaves mManager
					// holding the old reference, so the getter still returns it after UnInit.
					if (mManager != null)
					{
						UnInit();
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Handles a parameter value change by refreshing every parameter-driven control, not just
		/// the one that changed; sender and e are ignored. Whenever any parameter field below is
		/// non-null, mManager is dereferenced, so a manager must already be assigned. For example,
		/// if out0ActionParameter.Show evaluates to false and its State to true, labelOut0Action
		/// and comboBoxOut0Action are both hidden but stay enabled, ready for when Show turns true
		/// again.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			if (out0ActionParameter != null){
				// A chained assignment runs right to left: the combo box receives the evaluated
				// value first and the label receives the same value, so the pair can never
				// disagree.
				labelOut0Action.Visible		= comboBoxOut0Action.Visible	= mManager.EvaluateExpression(out0ActionParameter.Show,out0ActionParameter);
				labelOut0Action.Enabled		= comboBoxOut0Action.Enabled	= mManager.EvaluateExpression(out0ActionParameter.State,out0ActionParameter);
			}
			if (out1ActionParameter != null){
				labelOut1Action.Visible		= comboBoxOut1Action.Visible	= mManager.EvaluateExpression(out1ActionParameter.Show,out1ActionParameter);
				labelOut1Action.Enabled		= comboBoxOut1Action.Enabled	= mManager.EvaluateExpression(out1ActionParameter.State,out1ActionParameter);
			}
			// Pulse width values are entered in text boxes rather than combo boxes, but the Show
			// and State handling is the same as for the output actions.
			if (pulsWidthOut0Parameter != null){
				labelPulsWidthOut0.Visible			= textBoxPulseWidthOut0.Visible	= mManager.EvaluateExpression(pulsWidthOut0Parameter.Show,pulsWidthOut0Parameter);
                labelPulsWidthOut0.Enabled			= textBoxPulseWidthOut0.Enabled	= mManager.EvaluateExpression(pulsWidthOut0Parameter.State,pulsWidthOut0Parameter);
			}
			if (pulsWidthOut1Parameter != null){
				labelPulsWidthOut1.Visible			= textBoxPulsWidthOut1.Visible	= mManager.EvaluateExpression(pulsWidthOut1Parameter.Show,pulsWidthOut1Parameter);
				labelPulsWidthOut1.Enabled			= textBoxPulsWidthOut1.Enabled	= mManager.EvaluateExpression(pulsWidthOut1Parameter.State,pulsWidthOut1Parameter);
			}
			if (reserveForExtIlluParameter != null){
				// The reserve-for-illumination option is a single check box with no separate
				// label, so only that control is updated.
				checkBoxReserveForIllu.Visible		= mManager.EvaluateExpression(reserveForExtIlluParameter.Show,reserveForExtIlluParameter);
				checkBoxReserveForIllu.Enabled		= mManager.EvaluateExpression(reserveForExtIlluParameter.State,reserveForExtIlluParameter);
			}
			// The bad, good, validation, trigger overrun and buffer overflow groups below each
			// have four parameters (beep tone, number of beeps, output 0 and output 1), and each
			// pair is refreshed in the same way as the output actions.
			if (badBeepToneParameter != null){
				labelBadBeepTone.Visible			= comboBoxBadBeepTone.Visible	= mManager.EvaluateExpression(badBeepToneParameter.Show,badBeepToneParameter);
				labelBadBeepTone.Enabled			= comboBoxBadBeepTone.Enabled	= mManager.EvaluateExpression(badBeepToneParameter.State,badBeepToneParameter);
			}
			if (badBeepNumParameter != null){
				labelBadBeepNo.Visible				= comboBoxBadNumBeeps.Visible	= mManager.EvaluateExpression(badBeepNumParameter.Show,badBeepNumParameter);
				labelBadBeepNo.Enabled				= comboBoxBadNumBeeps.Enabled	= mManager.EvaluateExpression(badBeepNumParameter.State,badBeepNumParameter);
			}
			if (badOut0Parameter != null){
				labelBadOut0.Visible                = comboBoxBadOut0.Visible		= mManager.EvaluateExpression(badOut0Parameter.Show,badOut0Parameter);
				labelBadOut0.Enabled                = comboBoxBadOut0.Enabled		= mManager.EvaluateExpression(badOut0Parameter.State,badOut0Parameter);
			}
			if (badOut1Parameter != null){
				labelBadOut1.Visible                = comboBoxBadOut1.Visible		= mManager.EvaluateExpression(badOut1Parameter.Show,badOut1Parameter);
				labelBadOut1.Enabled                = comboBoxBadOut1.Enabled		= mManager.EvaluateExpression(badOut1Parameter.State,badOut1Parameter);
			}
			// The NoRead text box is only shown and enabled here; its text is not written to
			// errorCodeParameter in this method but in the VisibleChanged handler.
			if (errorCodeParameter != null){
				labelNoRead.Visible		 			= textBoxNoRead.Visible			= mManager.EvaluateExpression(errorCodeParameter.Show,errorCodeParameter);
				labelNoRead.Enabled		 			= textBoxNoRead.Enabled			= mManager.EvaluateExpression(errorCodeParameter.State,errorCodeParameter);
			}
			if (goodBeepToneParameter != null){
				labelGoodBeepTone.Visible           = comboBoxGoodBeepTone.Visible 	= mManager.EvaluateExpression(goodBeepToneParameter.Show,goodBeepToneParameter);
				labelGoodBeepTone.Enabled           = comboBoxGoodBeepTone.Enabled 	= mManager.EvaluateExpression(goodBeepToneParameter.State,goodBeepToneParameter);
			}
			if (goodBeepNumParameter != null){
				labelGoodBeepNo.Visible             = comboBoxGoodNumBeeps.Visible	= mManager.EvaluateExpression(goodBeepNumParameter.Show,goodBeepNumParameter);
				labelGoodBeepNo.Enabled             = comboBoxGoodNumBeeps.Enabled	= mManager.EvaluateExpression(goodBeepNumParameter.State,goodBeepNumParameter);
			}
			if (goodOut0Parameter != null){
				labelGoodOut0.Visible               = comboBoxGoodOut0.Visible 		= mManager.EvaluateExpression(goodOut0Parameter.Show,goodOut0Parameter);
				labelGoodOut0.Enabled               = comboBoxGoodOut0.Enabled 		= mManager.EvaluateExpression(goodOut0Parameter.State,goodOut0Parameter);
			}
			if (goodOut1Parameter != null){
				labelGoodOut1.Visible               = comboBoxGoodOut1.Visible 		= mManager.EvaluateExpression(goodOut1Parameter.Show,goodOut1Parameter);
				labelGoodOut1.Enabled               = comboBoxGoodOut1.Enabled 		= mManager.EvaluateExpression(goodOut1Parameter.State,goodOut1Parameter);
			}
			if (validationBeepToneParameter != null){
				labelValidationBeepTone.Visible     = comboBoxValidationBeepTone.Visible = mManager.EvaluateExpression(validationBeepToneParameter.Show,validationBeepToneParameter);
				labelValidationBeepTone.Enabled     = comboBoxValidationBeepTone.Enabled = mManager.EvaluateExpression(validationBeepToneParameter.State,validationBeepToneParameter);
			}
			if (validationBeepNumParameter != null){
				labelValidationBeepNo.Visible       = comboBoxValidationBeepNo.Visible	= mManager.EvaluateExpression(validationBeepNumParameter.Show,validationBeepNumParameter);
				labelValidationBeepNo.Enabled       = comboBoxValidationBeepNo.Enabled	= mManager.EvaluateExpression(validationBeepNumParameter.State,validationBeepNumParameter);
			}
			if (validationOut0Parameter != null){
				labelValidationOut0.Visible         = comboBoxValidationOut0.Visible = mManager.EvaluateExpression(validationOut0Parameter.Show,validationOut0Parameter);
				labelValidationOut0.Enabled         = comboBoxValidationOut0.Enabled = mManager.EvaluateExpression(validationOut0Parameter.State,validationOut0Parameter);
			}
			if (validationOut1Parameter != null){
				labelValidationOut1.Visible         = comboBoxValidationOut1.Visible = mManager.EvaluateExpression(validationOut1Parameter.Show,validationOut1Parameter);
				labelValidationOut1.Enabled         = comboBoxValidationOut1.Enabled = mManager.EvaluateExpression(validationOut1Parameter.State,validationOut1Parameter);
			}
			if (triggerOverrunBeepToneParameter != null){
				labelTriggerOverrunBeepTone.Visible = comboBoxTriggerOverrunBeepTone.Visible = mManager.EvaluateExpression(triggerOverrunBeepToneParameter.Show,triggerOverrunBeepToneParameter);
				labelTriggerOverrunBeepTone.Enabled = comboBoxTriggerOverrunBeepTone.Enabled = mManager.EvaluateExpression(triggerOverrunBeepToneParameter.State,triggerOverrunBeepToneParameter);
			}
			if (triggerOverrunBeepNumParameter != null){
				labelTriggerOverrunBeepNo.Visible   = comboBoxTriggerOverrunBeepNo.Visible = mManager.EvaluateExpression(triggerOverrunBeepNumParameter.Show,triggerOverrunBeepNumParameter);
				labelTriggerOverrunBeepNo.Enabled   = comboBoxTriggerOverrunBeepNo.Enabled = mManager.EvaluateExpression(triggerOverrunBeepNumParameter.State,triggerOverrunBeepNumParameter);
			}
			if (triggerOverrunOut0Parameter != null){
				labelTriggerOverrunOut0.Visible     = comboBoxTriggerOverrunOut0.Visible = mManager.EvaluateExpression(triggerOverrunOut0Parameter.Show,triggerOverrunOut0Parameter);
				labelTriggerOverrunOut0.Enabled     = comboBoxTriggerOverrunOut0.Enabled = mManager.EvaluateExpression(triggerOverrunOut0Parameter.State,triggerOverrunOut0Parameter);
			}
			if (triggerOverrunOut1Parameter != null){
				labelTriggerOverrunOut1.Visible     = comboBoxTriggerOverrunOut1.Visible = mManager.EvaluateExpression(triggerOverrunOut1Parameter.Show,triggerOverrunOut1Parameter);
				labelTriggerOverrunOut1.Enabled     = comboBoxTriggerOverrunOut1.Enabled = mManager.EvaluateExpression(triggerOverrunOut1Parameter.State,triggerOverrunOut1Parameter);
			}
			if (bufferOverflowBeepToneParameter != null){
				labelBufferOverflowBeepTone.Visible = comboBoxBufferOverflowBeepTone.Visible = mManager.EvaluateExpression(bufferOverflowBeepToneParameter.Show,bufferOverflowBeepToneParameter);
				labelBufferOverflowBeepTone.Enabled = comboBoxBufferOverflowBeepTone.Enabled = mManager.EvaluateExpression(bufferOverflowBeepToneParameter.State,bufferOverflowBeepToneParameter);
			}
			if (bufferOverflowBeepNumParameter != null){
				labelBufferOverflowBeepNo.Visible   = comboBoxBufferOverflowBeepNo.Visible = mManager.EvaluateExpression(bufferOverflowBeepNumParameter.Show,bufferOverflowBeepNumParameter);
				labelBufferOverflowBeepNo.Enabled   = comboBoxBufferOverflowBeepNo.Enabled = mManager.EvaluateExpression(bufferOverflowBeepNumParameter.State,bufferOverflowBeepNumParameter);
			}
			if (bufferOverflowOut0Parameter != null){
				labelBufferOverflowOut0.Visible     = comboBoxBufferOverflowOut0.Visible = mManager.EvaluateExpression(bufferOverflowOut0Parameter.Show,bufferOverflowOut0Parameter);
				labelBufferOverflowOut0.Enabled     = comboBoxBufferOverflowOut0.Enabled = mManager.EvaluateExpression(bufferOverflowOut0Parameter.State,bufferOverflowOut0Parameter);
			}
			if (bufferOverflowOut1Parameter != null){
				labelBufferOverflowOut1.Visible     = comboBoxBufferOverflowOut1.Visible = mManager.EvaluateExpression(bufferOverflowOut1Parameter.Show,bufferOverflowOut1Parameter);
				labelBufferOverflowOut1.Enabled     = comboBoxBufferOverflowOut1.Enabled = mManager.EvaluateExpression(bufferOverflowOut1Parameter.State,bufferOverflowOut1Parameter);
			}
		}

		/// <summary>
		/// VisibleChanged is raised both when the pane is shown and when it is hidden; only the
		/// hiding transition does any work.
		/// </summary>
		private void SystemSettingsPaneForDM100_VisibleChanged(object sender, System.EventArgs e){
			if(!this.Visible){
				// Store NoRead string
				// This must be done because "NoRead" is to be understood as an error code, not as a normal ASCII Text 
				// and thus need to be treated in a different way from the "standerd part" of the parameter value.
				if (errorCodeParameter != null){
					// The text box contents are copied unchanged, without checks, and only on
					// hide, so edits made while the pane is visible reach errorCodeParameter only
					// when the pane is hidden.
					errorCodeParameter.Value = textBoxNoRead.Text;
				}
			}
		}
	}
}
