/*
 * Lets the user pick which of four quadrant flags (north, east, south, west) are on, chosen from a
 * fixed set of combinations. Init looks up the four boolean parameters in the setup, shows only
 * the buttons whose quadrants exist and subscribes to each parameter's changes. It then checks the
 * button that matches the current values. Checking a button sends its combination through
 * SetParameters, while a change made elsewhere comes back through Parameter_ValueChanged to
 * SetRadioButtons. The static Updating flag keeps these two paths from feeding each other, and
 * until Init runs every parameter is null, so the buttons write nothing.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.Utils;

    public class LightPipeRadioButtons : UserControl
    {
        /// <summary>
        /// Static, so one flag is shared by every instance of this control: while any instance is
        /// writing or refreshing, handlers in all instances skip their work.
        /// </summary>
        private static bool mUpdating = false;
        /// <summary>
        /// Each is null when the setup lacks that quadrant, and every read or write below checks
        /// for null first.
        /// </summary>
        private BooleanParameter northParameter,
            eastParameter, southParameter, westParameter;
        private Panel panelBack;
        private RadioButton radioButtonNone;
        private Label labelLightPipe;
        private RadioButton radioButtonNorth;
        private RadioButton radioButtonEast;
        private RadioButton radioButtonSouth;
        private RadioButton radioButtonWest;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonNorthSouth;
        private RadioButton radioButtonEastWest;
        private SetupTree setup;
        /// <summary>
        /// Keys that Init looks up in setup.ContentDataObjects, one per quadrant.
        /// </summary>
        String northPathId = "/Camera/North";
        String eastPathId = "/Camera/East";
        String southPathId = "/Camera/South";
        String westPathId = "/Camera/West";

        private System.ComponentModel.Container components = null;

        public LightPipeRadioButtons()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// All eight buttons sit in panelBack, so they act as one radio group, and the fallback
        /// loop in SetRadioButtons clears them by walking panelBack.Controls. The single sides form
        /// the row at y=8. All, N/S, E/W and None form the row at y=32.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBack = new Panel();
            this.radioButtonAll = new RadioButton();
            this.radioButtonNone = new RadioButton();
            this.radioButtonEastWest = new RadioButton();
            this.radioButtonNorthSouth = new RadioButton();
            this.radioButtonSouth = new RadioButton();
            this.radioButtonWest = new RadioButton();
            this.radioButtonEast = new RadioButton();
            this.radioButtonNorth = new RadioButton();
            this.labelLightPipe = new Label();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.radioButtonAll);
            this.panelBack.Controls.Add(this.radioButtonNone);
            this.panelBack.Controls.Add(this.radioButtonEastWest);
            this.panelBack.Controls.Add(this.radioButtonNorthSouth);
            this.panelBack.Controls.Add(this.radioButtonSouth);
            this.panelBack.Controls.Add(this.radioButtonWest);
            this.panelBack.Controls.Add(this.radioButtonEast);
            this.panelBack.Controls.Add(this.radioButtonNorth);
            this.panelBack.Controls.Add(this.labelLightPipe);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(336, 56);
            this.panelBack.TabIndex = 0;
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Location = new System.Drawing.Point(96, 32);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(56, 24);
            this.radioButtonAll.TabIndex = 28;
            this.radioButtonAll.Text = "All";
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.Location = new System.Drawing.Point(264, 32);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(56, 24);
            this.radioButtonNone.TabIndex = 27;
            this.radioButtonNone.Text = "None";
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // radioButtonEastWest
            // 
            this.radioButtonEastWest.Location = new System.Drawing.Point(208, 32);
            this.radioButtonEastWest.Name = "radioButtonEastWest";
            this.radioButtonEastWest.Size = new System.Drawing.Size(56, 24);
            this.radioButtonEastWest.TabIndex = 26;
            this.radioButtonEastWest.Text = "E/W";
            this.radioButtonEastWest.CheckedChanged += new System.EventHandler(this.radioButtonEastWest_CheckedChanged);
            // 
            // radioButtonNorthSouth
            // 
            this.radioButtonNorthSouth.Location = new System.Drawing.Point(152, 32);
            this.radioButtonNorthSouth.Name = "radioButtonNorthSouth";
            this.radioButtonNorthSouth.Size = new System.Drawing.Size(48, 24);
            this.radioButtonNorthSouth.TabIndex = 25;
            this.radioButtonNorthSouth.Text = "N/S";
            this.radioButtonNorthSouth.CheckedChanged += new System.EventHandler(this.radioButtonNorthSouth_CheckedChanged);
            // 
            // radioButtonSouth
            // 
            this.radioButtonSouth.Location = new System.Drawing.Point(208, 8);
            this.radioButtonSouth.Name = "radioButtonSouth";
            this.radioButtonSouth.Size = new System.Drawing.Size(56, 24);
            this.radioButtonSouth.TabIndex = 24;
            this.radioButtonSouth.Text = "South";
            this.radioButtonSouth.CheckedChanged += new System.EventHandler(this.radioButtonSouth_CheckedChanged);
            // 
            // radioButtonWest
            // 
            this.radioButtonWest.Location = new System.Drawing.Point(264, 8);
            this.radioButtonWest.Name = "radioButtonWest";
            this.radioButtonWest.Size = new System.Drawing.Size(48, 24);
            this.radioButtonWest.TabIndex = 23;
            this.radioButtonWest.Text = "West";
            this.radioButtonWest.CheckedChanged += new System.EventHandler(this.radioButtonWest_CheckedChanged);
            // 
            // radioButtonEast
            // 
            this.radioButtonEast.Location = new System.Drawing.Point(152, 8);
            this.radioButtonEast.Name = "radioButtonEast";
            this.radioButtonEast.Size = new System.Drawing.Size(48, 24);
            this.radioButtonEast.TabIndex = 22;
            this.radioButtonEast.Text = "East";
            this.radioButtonEast.CheckedChanged += new System.EventHandler(this.radioButtonEast_CheckedChanged);
            // 
            // radioButtonNorth
            // 
            this.radioButtonNorth.Location = new System.Drawing.Point(96, 8);
            this.radioButtonNorth.Name = "radioButtonNorth";
            this.radioButtonNorth.Size = new System.Drawing.Size(56, 24);
            this.radioButtonNorth.TabIndex = 21;
            this.radioButtonNorth.Text = "North";
            this.radioButtonNorth.CheckedChanged += new System.EventHandler(this.radioButtonNorth_CheckedChanged);
            // 
            // labelLightPipe
            // 
            this.labelLightPipe.Location = new System.Drawing.Point(8, 16);
            this.labelLightPipe.Name = "labelLightPipe";
            this.labelLightPipe.Size = new System.Drawing.Size(80, 16);
            this.labelLightPipe.TabIndex = 20;
            this.labelLightPipe.Text = "Light Pipe:";
            // 
            // LightPipeRadioButtons
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "LightPipeRadioButtons";
            this.Size = new System.Drawing.Size(336, 56);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Must run before the control does anything useful. It also subscribes to ValueChanged on
        /// every parameter it finds.
        /// </summary>
        public void Init(SetupTree setup)
        {
            this.setup = setup;
            Updating = true;
            bool visible = false, isNorth=false, isEast=false, isSouth=false, isWest=false;

            // The cast yields null when the lookup yields null, and that is how a missing quadrant
            // is detected. A stored object that is not a BooleanParameter makes the cast throw
            // InvalidCastException instead.
            northParameter = (BooleanParameter)
                    setup.ContentDataObjects[northPathId];
            if (northParameter == null)
            {
                isNorth = false;
                Debug.print(this, 2,
                        "Setup missing north quadrant darkfield parameter");
            }
            else
            {
                isNorth = true;
                visible = true;
                northParameter.ValueChanged +=
                        new ParameterValueChangedHandler(Parameter_ValueChanged);
            }
            southParameter = (BooleanParameter)
                    setup.ContentDataObjects[southPathId];
            if (southParameter == null)
            {
                isSouth = false;
                Debug.print(this, 2,
                        "Setup missing south quadrant darkfield parameter");
            }
            else
            {
                isSouth = true;
                visible = true;
                southParameter.ValueChanged +=
                        new ParameterValueChangedHandler(Parameter_ValueChanged);
            }
            eastParameter = (BooleanParameter)
                    setup.ContentDataObjects[eastPathId];
            if (eastParameter == null)
            {
                isEast = false;
                Debug.print(this, 2,
                        "Setup missing east quadrant darkfield parameter");
            }
            else
            {
                isEast = true;
                visible = true;
                eastParameter.ValueChanged +=
                        new ParameterValueChangedHandler(Parameter_ValueChanged);
            }
            westParameter = (BooleanParameter)
                    setup.ContentDataObjects[westPathId];
            if (westParameter == null)
            {
                isWest = false;
                Debug.print(this, 2,
                        "Setup missing west quadrant darkfield parameter");
            }
            else
            {
                isWest = true;
                visible = true;
                westParameter.ValueChanged +=
                        new ParameterValueChangedHandler(Parameter_ValueChanged);
            }
            // If none of the four quadrants exists, the whole control is hidden rather than
            // showing an empty row.
            if (visible == false)
                Visible = false;

            // A combination button is shown only when every quadrant it sets exists. For example,
            // a setup with only north and south shows North, South, N/S and None, and hides East,
            // West, E/W and All.
            if ((isNorth == true) &&(isEast == true) &&
                    (isSouth == true) && (isWest == true))
                radioButtonAll.Visible = true;
            else
                radioButtonAll.Visible = false;

            if ((isNorth == true) && (isSouth == true))
                radioButtonNorthSouth.Visible = true;
            else
                radioButtonNorthSouth.Visible = false;

            if ((isEast == true) && (isWest == true))
                radioButtonEastWest.Visible = true;
            else
                radioButtonEastWest.Visible = false;

            if (visible == true)
                radioButtonNone.Visible = true;
            else
                radioButtonNone.Visible = false;

            if (isNorth == true)
                radioButtonNorth.Visible = true;
            else
                radioButtonNorth.Visible = false;

            if (isEast == true)
                radioButtonEast.Visible = true;
            else
                radioButtonEast.Visible = false;

            if (isSouth == true)
                radioButtonSouth.Visible = true;
            else
                radioButtonSouth.Visible = false;

            if (isWest == true)
                radioButtonWest.Visible = true;
            else
                radioButtonWest.Visible = false;


            // Updating is cleared before SetRadioButtons, so the matched button's handler does
            // run. For example, with all four flags true, All is checked and calls
            // SetParameters(true, true, true, true), which writes back the values already held.
            Updating = false;
            SetRadioButtons();
        }

        /// <summary>
        /// Re-entry guard between SetParameters, ValueChanged and CheckedChanged. It is set and
        /// cleared by hand around each guarded block.
        /// </summary>
        private static bool Updating
        {
            get { return mUpdating; }
            set { mUpdating = value; }
        }

        /// <summary>
        /// Writes only the quadrants that exist; the argument for a missing quadrant is dropped.
        /// Writing is skipped entirely while Updating is already true, so a button checked during a
        /// refresh does not push its combination back. Any ValueChanged raised by these writes
        /// reaches Parameter_ValueChanged while Updating is true and is ignored there.
        /// </summary>
        private void SetParameters(bool north, bool east,
                bool south, bool west)
        {
            if (Updating == false)
            {
                Updating = true;
                if (northParameter != null)
                    northParameter.Value = north;
                if (eastParameter != null)
                    eastParameter.Value = east;
                if (southParameter != null)
                    southParameter.Value = south;
                if (westParameter != null)
                    westParameter.Value = west;
                Updating = false;
            }
        }

        /// <summary>
        /// Picks the button matching the current four flags, checked in this order: all on, all
        /// off, each single side, N/S, E/W. Any other mix, such as north plus east, has no button
        /// and leaves every button unchecked. A missing quadrant counts as off. Checking one
        /// button unchecks the others in the same container, and
        /// each of them raises CheckedChanged.
        /// </summary>
        private void SetRadioButtons()
        {
            // The flags are read fresh from the parameters on each call, not cached from the last
            // button choice.
            bool north = (northParameter != null) && (northParameter.Value == true);
            bool east = (eastParameter != null) && (eastParameter.Value == true);
            bool south = (southParameter != null) && (southParameter.Value == true);
            bool west = (westParameter != null) && (westParameter.Value == true);
            if ((north == true) && (south ==true) 
                    && (east == true) &&
                    (west == true))
                radioButtonAll.Checked = true;
            else
            {
                if ((north == false)
                        && (south == false) 
                        && (east == false) &&
                       (west == false))
                radioButtonNone.Checked = true;
                else
                {
                    if((north == true) &&
                            (south == false) 
                            && (east == false) &&
                            (west == false))
                        radioButtonNorth.Checked = true;
                    else
                    {
                        if ((north == false) &&
                            (south == false) 
                            && (east == true) &&
                            (west == false))
                            radioButtonEast.Checked = true;
                        else
                        {
                            if ((north == false) &&
                                (south == true) 
                                && (east == false) && 
                                (west == false))
                                radioButtonSouth.Checked = true;
                            else
                            {
                                if ((north == false) 
                                        && (south == false) 
                                        && (east == false) &&
                                        (west == true))
                                    radioButtonWest.Checked = true;
                                else
                                {
                                    if ((north == true)
                                            && (south == true) 
                                            && (east == false) 
                                            &&(west == false))
                                        radioButtonNorthSouth.Checked = true;
                                    else
                                    {
                                        if ((north == false) 
                                                && (south == false) 
                                                && (east == true) 
                                                && (west == true))
                                            radioButtonEastWest.Checked = true;
                                        else
                                        {
                                            // Reached for mixes with no matching button, for
                                            // example north and east both on. Clearing the buttons
                                            // writes nothing, because every handler acts only when
                                            // its button becomes checked.
                                            foreach (Control control in panelBack.Controls)
                                            {
                                                RadioButton radioButton = control as RadioButton;
                                                if (radioButton != null)
                                                    radioButton.Checked = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires both on the button being checked and on the one being cleared. Only
        /// the newly checked button writes its flags, so the cleared button cannot overwrite the
        /// new choice.
        /// </summary>
        private void radioButtonNorth_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonNorth.Checked == true)
                SetParameters(true, false, false, false);
        }

        private void radioButtonEast_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonEast.Checked == true)
                SetParameters(false, true, false, false);
        }

        private void radioButtonSouth_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonSouth.Checked == true)
                SetParameters(false, false, true, false);
        }

        private void radioButtonWest_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonWest.Checked == true)
                SetParameters(false, false, false, true);
        }

        /// <summary>
        /// Only reachable when all four quadrants exist, since the button is hidden otherwise.
        /// SetRadioButtons also counts a missing quadrant as off, so it never picks All in that
        /// case.
        /// </summary>
        private void radioButtonAll_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonAll.Checked == true)
                SetParameters(true, true, true, true);
        }

        /// <summary>
        /// Turns north and south on and forces east and west off.
        /// </summary>
        private void radioButtonNorthSouth_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonNorthSouth.Checked == true)
                SetParameters(true, false, true, false);
        }

        /// <summary>
        /// Turns east and west on and forces north and south off.
        /// </summary>
        private void radioButtonEastWest_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonEastWest.Checked == true)
                SetParameters(false, true, false, true);

        }

        /// <summary>
        /// Turns every existing quadrant off. The button is shown whenever at least one quadrant
        /// exists.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender,
                System.EventArgs e)
        {
            if (radioButtonNone.Checked == true)
                SetParameters(false, false, false, false);
        }

        /// <summary>
        /// Reflects changes made to the setup outside this panel. Changes made by SetParameters
        /// itself are skipped, because Updating is true while they are written. The buttons are
        /// set with Updating true too: values from the reader arrive one flag at a time, and the
        /// button matching a partial set must not write its flags back.
        /// </summary>
        private void Parameter_ValueChanged(object sender,
                ParameterValueChangedEventArgs e)
        {
            // If another change is already in progress, this call returns without refreshing. The
            // buttons then reflect whatever the next unguarded refresh finds.
            if (Updating == false)
            {
                Updating = true;
                SetRadioButtons();
                Updating = false;
            }
        }

    }
    }
