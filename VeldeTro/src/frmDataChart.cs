/*
 * Runs a borderless chart window that plots up to three selected signals as waveforms over time,
 * each in its own graph, next to a grid listing name, current value, cursor delta, unit and
 * display format. The form's Load event themes the controls and sets the grid headers, and the
 * first Activated event builds the per-graph arrays and calls AddPlots. AddPlots reads the
 * selected items into the grid, creates the plots, then lays them out in that order. DisplayValue
 * is called from outside to append samples, and the buttons zoom or shift the axes of every shown
 * graph or only of the graphs whose grid rows are selected. WndProc supplies hit-testing and a
 * minimum drag size, since the form has no system frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Runtime.InteropServices;

namespace VeldeTro
{
	public partial class frmDataChart: System.Windows.Forms.Form
    {
        /// <summary>
        /// Built when the type is first used and never shown, this instance keeps the designer's
        /// minimum size (794 x 460) and layout; the resize checks and MainWindow's zoom calls
        /// measure against it.
        /// </summary>
        public static frmDataChart orig_form = new frmDataChart();

        /// <summary>
        /// Set in Load and cleared in Closed, so getInstance yields null whenever no chart form is
        /// loaded.
        /// </summary>
        private static frmDataChart myDataChart = null;

        /// <summary>
        /// Graphs A, B and C in that order; index i here matches grid row i and the entries of
        /// every other per-graph array.
        /// </summary>
        private WaveformGraph[] myGraphic;
        /// <summary>
        /// Grid column indexes; column 6 (Format) is reached by number elsewhere and holds the .NET
        /// format string for each row.
        /// </summary>
        private const int VALUE_COL = 1;
        private const int DELTA_COL = 2;

        /// <summary>
        /// Assigned only in CreatePlot, from the measurement rate.
        /// </summary>
        private int myXPoints;
        /// <summary>
        /// X range set by CreatePlot, restored by Clear; every graph gets the same X range, so the
        /// last plot created sets these two.
        /// </summary>
        private double myInitialMinX;
        private double myInitialMaxX;
        /// <summary>
        /// Y ranges from CreatePlot per graph, restored by Clear.
        /// </summary>
        private double[] myInitialMinY;
        private double[] myInitialMaxY;
        /// <summary>
        /// Step between the last two samples in X-axis units; DisplayValue recomputes it for every
        /// sample.
        /// </summary>
        private double myDeltaX;
        /// <summary>
        /// Time, in X-axis units, of the latest sample appended to each graph.
        /// </summary>
        private double[] myX;
        /// <summary>
        /// Divisor turning ModbusController.Time into X-axis units: 1000 for seconds, 60000 for
        /// minutes, 3600000 for hours.
        /// </summary>
        private double myXTimeNorm;
        private Color[] myLineColor;
        /// <summary>
        /// Number of graphs in use, 0 to 3; loops over graphs use it rather than myGraphic.Length
        /// so unused graphs stay untouched.
        /// </summary>
        private int myNumPlots;
        /// <summary>
        /// Lowest and highest values seen per graph since the last Clear, used by the Auto Y
        /// button; they start at 1E10 and -1E10 so the first sample replaces both.
        /// </summary>
        private double[] myMinimumY;
        private double[] myMaximumY;
        /// <summary>
        /// Unit caption of the time axis, also shown in the cursor labels.
        /// </summary>
        private string myUnitX = "";

        /// <summary>
        /// Guards the one-time setup in Activated; while false, SizeChanged skips ArrangePlots
        /// because myGraphic is still null.
        /// </summary>
        private bool isFormFirstActivated = false;

        /// <summary>
        /// X scale factor from the previous resize, passed to MainWindow.MainZoomForm so it can
        /// scale from the old size to the new one.
        /// </summary>
        public float zoomfactor_old = 0.9f;

        public static frmDataChart getInstance { get { return myDataChart; } }

        //**************************************
        //Purpose: C'tor
        // Inputs: None
        //Outputs: None
        public frmDataChart ()
        {
            // Failures are handed to LorsaTro and not rethrown.
            try
            {
                // Builds the designer controls; LorsaTro receives any exception and the
                // constructor still returns, leaving a partly built form.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Constructing LorsaTro is how every method here reports an exception; the object
                // is not used after that.
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Form is loaded
        // Inputs: None
        //Outputs: None
        private void frmDataChart_Load(System.Object sender, System.EventArgs e)
        {
            // Publishes this form as the instance, applies the MainWindow colour theme, prepares
            // the grid, translates the texts and scales the controls against orig_form.
            try
            {
                // Must come first so code outside the form can reach it through getInstance while
                // it is open.
                myDataChart = this;

                // Some controls get the same back colour twice below; the repeat has no further
                // effect.
                BackColor = MainWindow.Quabevel_backcolor;
                this.lblClose.BackColor = MainWindow.Quabevel_backcolor;
                this.lblClose.ForeColor = MainWindow.Quabevel_color;
                this.lblMinimize.ForeColor = MainWindow.Quabevel_color;
                this.lblMinimize.BackColor = MainWindow.Quabevel_backcolor;
                this.cmdClear.BackColor = MainWindow.Quabevel_backcolor;
                this.cmdClear.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                this.tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                this.tbTitle.ForeColor = MainWindow.Quabevel_color;
                chkCursor.BackColor = MainWindow.Quabevel_backcolor;
                cwGraphicA.BackColor = MainWindow.Quabevel_backcolor;
                cwGraphicB.BackColor = MainWindow.Quabevel_backcolor;
                cwGraphicC.BackColor = MainWindow.Quabevel_backcolor;
                lblCursor.BackColor = MainWindow.Quabevel_backcolor;
                lblCursorDelta.BackColor = MainWindow.Quabevel_backcolor;
                pnlCursor.BackColor = MainWindow.Quabevel_backcolor;
                grdValues.BackColor = MainWindow.Quabevel_backcolor;
                cwGraphicA.BackColor = MainWindow.Quabevel_backcolor;
                cwGraphicC.BackColor = MainWindow.Quabevel_backcolor;

                chkCursor.BackColor = MainWindow.Quabevel_backcolor;
                pnlCursor.BackColor = MainWindow.Quabevel_backcolor;
                lblCursor.BackColor = MainWindow.Quabevel_backcolor;
                lblCursorDelta.BackColor = MainWindow.Quabevel_backcolor;

                //*** Data table parameters
                InitDataGrid();
                      
                //*** Texts (must be last!)
                Language.LanguageGetControlTexts(this);
                // The custom title label copies the form text after translation, since the
                // borderless form shows no caption of its own.
                tbTitle.Text = this.Text;
                
                // Makes sure the next Activated event rebuilds the graph arrays and plots.
                isFormFirstActivated = false;

                // Scale factors 1.0, 1.0 fit the controls to the designer size held by orig_form.
                MainWindow.MainZoomControls(this, orig_form, 1.0f, 1.0f);

                // Clearing the active control keeps a button or grid from holding the focus when
                // the form appears.
                this.ActiveControl = null;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Form gets the focus
        // Inputs: None
        //Outputs: None
        private void frmDataChart_Activated(System.Object sender, System.EventArgs e)
        {
            // Runs once: Activated fires whenever the form gets focus, but the flag limits the
            // setup to the first time.
            try
            {
                if(!isFormFirstActivated)
                {
                    // Graph order must match grid rows; ReadSelectedItems and CreatePlot need
                    // myLineColor, and AddPlots needs every array below, so these assignments must
                    // come before AddPlots.
                    myGraphic = new WaveformGraph[]{cwGraphicA, cwGraphicB, cwGraphicC};
                    // Plot line colours per graph; ReadSelectedItems uses the same colours for the
                    // text of the first three grid rows.
                    myLineColor = new Color[]{Color.Blue, Color.Red, Color.Green};
                    // Sentinels for min/max tracking: any real sample is below 1E10 and above
                    // -1E10.
                    myMinimumY = new double[]{1E10, 1E10, 1E10};
                    myMaximumY = new double[]{-1E10, -1E10, -1E10};
                    myX = new double[3];
                    myInitialMaxY = new double[]{1, 1, 1};
                    myInitialMinY = new double[]{-1, -1, -1};
                    lblCursor.Text = "";
                    lblCursorDelta.Text = "";
                    // Default step and divisor, replaced by CreatePlot through AddPlots right
                    // after.
                    myDeltaX = 10.0;
                    myXTimeNorm = 1.0;
                    // Graph setup
                    AddPlots();
                    // Set only after AddPlots returns, so resizes in between do not call
                    // ArrangePlots on half-built arrays.
                    isFormFirstActivated = true;
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Form is closed
        // Inputs: None
        //Outputs: None
        private void frmDataChart_Closed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // Lets callers of getInstance see that no chart is open.
                myDataChart = null;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Check box "Cursor" checked/unchecked
        // Inputs: None
        //Outputs: None
        private void chkCursor_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // While monitoring runs, turning the cursor on is refused: the box is unchecked again,
            // which raises this handler a second time and takes the else branch to CursorOff, and
            // then the message is shown.
            try
            {
                if (chkCursor.CheckState == CheckState.Checked)
                {
                    if(Settings.MonitoringStarted)
                    {
                        chkCursor.CheckState = CheckState.Unchecked;
                        MessageBox.Show(Language.errChartCursor, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        CursorOn();
                    }
                }
                else
                {
                    CursorOff();
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Auto" Y
        // Inputs: None
        //Outputs: None
        private void cmdAutoY_Click(System.Object sender, System.EventArgs e)
        {
            // Fits the Y axis of each selected row's graph to the min and max recorded since
            // Clear, e.g. samples 2.5, 7 and 4 give a range of 2.5 to 7.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (grdValues.Rows[i].Selected)
                    {
                        WaveformPlot myPlot = myGraphic[i].Plots[0];
                        // Needs at least two different samples; with none, one, or all equal the
                        // sentinel or equal bounds fail this test and the range stays as it is.
                        if (myMaximumY[i] > myMinimumY[i])
                        {
                            double valmin = myMinimumY[i];
                            double valmax = myMaximumY[i];
                            myPlot.YAxis.Range = new Range(valmin, valmax);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "NULL"
        // Inputs: None
        //Outputs: None
        private void cmdAutoNull_Click(System.Object sender, System.EventArgs e)
        {
            // Centres the Y range of each selected graph on zero while keeping its span: a range
            // of 10 to 30 (span 20) becomes -10 to 10.
            try
            {
                WaveformPlot myPlot;
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (grdValues.Rows[i].Selected)
                    {
                        myPlot = myGraphic[i].Plots[0];
                        double valRange = myPlot.YAxis.Range.Maximum - myPlot.YAxis.Range.Minimum;
                        double valmin = -1 * valRange / 2.0;
                        double valmax = valRange / 2;
                        myPlot.YAxis.Range = new Range(valmin, valmax);
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Clear"
        // Inputs: None
        //Outputs: None
        private void cmdClear_Click(System.Object sender, System.EventArgs e)
        {
            // Resets all three graphs whether or not they are in use: clears their data, restores
            // the ranges from CreatePlot, resets min/max sentinels and last X, and sets the shared
            // ModbusController.Time back to zero.
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    myGraphic[i].ClearData();
                    myGraphic[i].Plots[0].XAxis.Range = new Range(myInitialMinX, myInitialMaxX);
                    myGraphic[i].Plots[0].YAxis.Range = new Range(myInitialMinY[i], myInitialMaxY[i]);
                    myMinimumY[i] = 1E10;
                    myMaximumY[i] = -1E10;
                    myX[i] = 0.0;
                }
                // Because time restarts at zero, the next DisplayValue computes times from the new
                // origin and matches myX, which is now zero.
                ModbusController.Time = 0.0;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Reduce Y"
        // Inputs: None
        //Outputs: None
        private void cmdReduceY_Click(System.Object sender, System.EventArgs e)
        {
            // Widens the Y range of each selected graph by a tenth of its span on both ends, so
            // the curve looks smaller: 0 to 100 becomes -10 to 110.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (grdValues.Rows[i].Selected)
                    {
                        WaveformPlot myPlot = myGraphic[i].Plots[0];
                        double valmin = myPlot.YAxis.Range.Minimum;
                        double valmax = myPlot.YAxis.Range.Maximum;
                        double val = (valmax - valmin) / 10;
                        valmin -= val;
                        valmax += val;
                        myPlot.YAxis.Range = new Range(valmin, valmax);
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Enlarge Y"
        // Inputs: None
        //Outputs: None
        private void cmdEnlargeY_Click(System.Object sender, System.EventArgs e)
        {
            // Narrows the Y range of each selected graph by a tenth of its span on both ends,
            // magnifying the curve: 0 to 100 becomes 10 to 90; each step takes 20 % of the current
            // span, so repeated presses shrink it geometrically and never reach zero.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (grdValues.Rows[i].Selected)
                    {
                        WaveformPlot myPlot = myGraphic[i].Plots[0];
                        double valmin = myPlot.YAxis.Range.Minimum;
                        double valmax = myPlot.YAxis.Range.Maximum;
                        double val = (valmax - valmin) / 10;
                        valmin += val;
                        valmax -= val;
                        myPlot.YAxis.Range = new Range(valmin, valmax);
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Reduce X"
        // Inputs: None
        //Outputs: None
        private void cmdReduceX_Click(System.Object sender, System.EventArgs e)
        {
            // Lengthens the shown time window of every graph in use by a fifth, keeping the start
            // fixed: 0 to 60 becomes 0 to 72.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    WaveformPlot myPlot = myGraphic[i].Plots[0];
                    double valmin = myPlot.XAxis.Range.Minimum;
                    double valmax = myPlot.XAxis.Range.Maximum;
                    double val = (valmax - valmin) / 5;
                    valmax += val;
                    myPlot.XAxis.Range = new Range(valmin, valmax);
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Enlarge X"
        // Inputs: None
        //Outputs: None
        private void cmdEnlargeX_Click(System.Object sender, System.EventArgs e)
        {
            // Shortens the shown time window of every graph in use by a fifth, keeping the start
            // fixed: 0 to 60 becomes 0 to 48.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    WaveformPlot myPlot = myGraphic[i].Plots[0];
                    double valmin = myPlot.XAxis.Range.Minimum;
                    double valmax = myPlot.XAxis.Range.Maximum;
                    double val = (valmax - valmin) / 5;
                    valmax -= val;
                    myPlot.XAxis.Range = new Range(valmin, valmax);
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Shift down"
        // Inputs: None
        //Outputs: None
        private void cmdShiftDown_Click(System.Object sender, System.EventArgs e)
        {
            // Adds a tenth of the span to both Y bounds of each selected graph, so the curve moves
            // down on screen: 0 to 100 becomes 10 to 110.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (grdValues.Rows[i].Selected)
                    {
                        WaveformPlot myPlot = myGraphic[i].Plots[0];
                        double valmin = myPlot.YAxis.Range.Minimum;
                        double valmax = myPlot.YAxis.Range.Maximum;
                        double val = (valmax - valmin) / 10;
                        valmin += val;
                        valmax += val;
                        myPlot.YAxis.Range = new Range(valmin, valmax);
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Shift up"
        // Inputs: None
        //Outputs: None
        private void cmdShiftUp_Click(System.Object sender, System.EventArgs e)
        {
            // Subtracts a tenth of the span from both Y bounds of each selected graph, so the
            // curve moves up on screen: 0 to 100 becomes -10 to 90.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (grdValues.Rows[i].Selected)
                    {
                        WaveformPlot myPlot = myGraphic[i].Plots[0];
                        double valmin = myPlot.YAxis.Range.Minimum;
                        double valmax = myPlot.YAxis.Range.Maximum;
                        double val = (valmax - valmin) / 10;
                        valmin -= val;
                        valmax -= val;
                        myPlot.YAxis.Range = new Range(valmin, valmax);
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Shift left"
        // Inputs: None
        //Outputs: None
        private void cmdShiftLeft_Click(System.Object sender, System.EventArgs e)
        {
            // Moves the time window of every graph in use later by a tenth of its width, so the
            // curve slides left: 0 to 60 becomes 6 to 66.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    WaveformPlot myPlot = myGraphic[i].Plots[0];
                    double valmin = myPlot.XAxis.Range.Minimum;
                    double valmax = myPlot.XAxis.Range.Maximum;
                    double val = (valmax - valmin) / 10;
                    valmin += val;
                    valmax += val;
                    myPlot.XAxis.Range = new Range(valmin, valmax);
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Button press on "Shift right"
        // Inputs: None
        //Outputs: None
        private void cmdShiftRight_Click(System.Object sender, System.EventArgs e)
        {
            // Moves the time window earlier by a tenth of its width, but not below zero time.
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    WaveformPlot myPlot = myGraphic[i].Plots[0];
                    double valmin = myPlot.XAxis.Range.Minimum;
                    double valmax = myPlot.XAxis.Range.Maximum;
                    double val = (valmax - valmin) / 10;
                    // Example: 10 to 70 with step 6 becomes 4 to 64; from 4 to 64 the step is 6
                    // and 4 < 6, so the else branch sets 0 to 64 and the window gets narrower
                    // instead.
                    if (valmin >= val)
                    {
                        valmin -= val;
                        valmax -= val;
                        myPlot.XAxis.Range = new Range(valmin, valmax);
                    }
                    else
                    {
                        myPlot.XAxis.Range = new Range(0, valmax);
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Cursor position changed
        // Inputs: Sender, Event
        //Outputs: None
        private void cwGraphic_AfterMoveCursor(System.Object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e)
        {
            // Cursors only get a Tag in CursorInit, so moves of a cursor never set up there are
            // ignored; otherwise the graph's Tag names its index and CursorDisplay refreshes
            // labels, grid and the other graphs' cursors.
            try
            {
                if (e.Cursor.Tag == null)
                {
                    return;
                }
                WaveformGraph myWaveformGraph = (WaveformGraph)sender;
                int index = GraphIndexFromTag(myWaveformGraph.Tag.ToString());
                CursorDisplay(index);
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Key pressed
        // Inputs: Sender, Event
        //Outputs: None
        private void cwGraphic_KeyDown(System.Object sender, KeyEventArgs e)
        {
            // Steps a cursor by one data point with the arrow keys while cursors are shown:
            // Alt+Left/Right moves the delta cursor (Cursors[1]), plain Left/Right moves the main
            // cursor (Cursors[0]).
            try
            {
                int myCurrentMainIndex;
                int myCurrentDeltaIndex;
                XYCursor myMainCursor;
                XYCursor myDeltaCursor;
                WaveformGraph myWaveformGraph = (WaveformGraph)sender;
                int index = GraphIndexFromTag(myWaveformGraph.Tag.ToString());
                myMainCursor = myGraphic[index].Cursors[0];
                myDeltaCursor = myGraphic[index].Cursors[1];
                // Count of stored X points bounds the moves, so cursor indexes stay within 0 to
                // points - 1.
                int points = myWaveformGraph.Plots[0].GetXData().Length;

                myCurrentMainIndex = myMainCursor.GetCurrentIndex();
                myCurrentDeltaIndex = myDeltaCursor.GetCurrentIndex();
                // Main cursor visibility stands in for cursor mode, since CursorOn and CursorOff
                // switch both cursors together.
                if (myMainCursor.Visible)
                {
                    if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                    {
                        if (e.Alt && e.KeyCode == Keys.Left)
                        {
                            if (myCurrentDeltaIndex > 0)
                            {
                                myDeltaCursor.MoveCursor(myCurrentDeltaIndex - 1);
                            }
                        }
                        else if (e.Alt && e.KeyCode == Keys.Right)
                        {
                            if (myCurrentDeltaIndex < points - 1)
                            {
                                myDeltaCursor.MoveCursor(myCurrentDeltaIndex + 1);
                            }
                        }
                        else if (e.KeyCode == Keys.Left)
                        {
                            if (myCurrentMainIndex > 0)
                            {
                                myMainCursor.MoveCursor(myCurrentMainIndex - 1);
                            }
                        }
                        else if (e.KeyCode == Keys.Right)
                        {
                            if (myCurrentMainIndex < points - 1)
                            {
                                myMainCursor.MoveCursor(myCurrentMainIndex + 1);
                            }
                        }
                        // Called after any arrow key, even if the cursor was already at an end and
                        // did not move.
                        CursorDisplay(index);
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Main method to refresh plots
        // Inputs: None
        //Outputs: None
        public void AddPlots()
        {
            // Rebuilds the chart from Settings.SelectedChartItems: fills the grid, caps the graph
            // count at three, then creates and lays out the plots.
            try
            {
                int numChartItems = ReadSelectedItems();

                // Grid rows can exceed three, but only the first three items get a graph.
                myNumPlots = Math.Min(numChartItems, 3);

                if (myNumPlots == 0)
                {
                    // With no items there is no plot to place cursors on, so the cursor box is
                    // disabled.
                    chkCursor.Enabled = false;
                }
                else
                {
                    chkCursor.Enabled = true;
                }

                Utils.DataGridViewAdaptCols(grdValues, this);               
                CreatePlots(true);
                ArrangePlots(true);
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Arrange the plots
        // Inputs: remove/display all
        //Outputs: None
        private void ArrangePlots(bool bRemoveAll)
        {
            // Stacks the graphs in use vertically in the area to the right of the buttons' left
            // edge and below the button row, giving them equal height; only the bottom graph shows
            // its time axis.
            try
            {
                int i;

                // Example at 794 x 460 with the designer positions: xWidth 384, xLeft (graph
                // width) 794 - 384 - 15 = 395, xHeight 460 - (int)48.96 = 412, yTop 45 + 25 + 15 =
                // 85, leaving 327 pixels of height.
                int xWidth = cmdEnlargeY.Location.X;
                int xTop = 0;
                int xLeft = this.Width - xWidth - 15;
                int xHeight = this.Height - (int)(this.Width * 0.061666667f);
                int yTop = cmdEnlargeY.Location.Y + cmdEnlargeY.Height + 15;
                int yHeight = xHeight - yTop;

                if (bRemoveAll)
                {
                    for (i = 0; i < myGraphic.Length; i++)
                    {
                        myGraphic[i].Visible = false;
                    }
                }

                // With 3 graphs each gets 327 / 3 = 109; the guard avoids dividing by zero when
                // nothing is selected.
                if (myNumPlots > 0)
                {
                    yHeight = (xHeight - yTop) / myNumPlots;
                }

                xTop = yTop;

                int plotW;
                int plotH;
                int plotWBorder;

                for (i = 0; i < myNumPlots; i++)
                {
                    myGraphic[i].Location = new Point(xWidth, xTop);
                    plotWBorder = 4;

                    // Upper graphs lose 4 pixels and the last gains myNumPlots * 4: for 3 graphs
                    // the heights are 105, 105 and 121.
                    if (i < myNumPlots - 1)
                    {
                        plotH = yHeight - plotWBorder;
                    }
                    else
                    {
                        plotH = yHeight + myNumPlots * plotWBorder;
                    }

                    myGraphic[i].Size = new Size(xLeft, plotH);
                    myGraphic[i].Visible = true;

                    // Each next graph starts where the previous one ends.
                    xTop += plotH;
                }     

                // Without items graph A is still shown at full height, with its time axis, as an
                // empty chart.
                if(myNumPlots==0)
                {
                    myGraphic[0].Visible = true;
                    myGraphic[0].Location = new Point(xWidth, xTop);
                    myGraphic[0].Size = new Size(xLeft, yHeight);
                    AxisVisible(myGraphic[0].Plots[0].XAxis, myLineColor[0], true);
                }
                else
                {
                    // The bottom graph's time axis is shown in the first line colour; CreatePlot
                    // has hidden all the others.
                    AxisVisible(myGraphic[myNumPlots - 1].Plots[0].XAxis, myLineColor[0], true);
                }

                // With more than one graph the shared time axis no longer belongs to one signal,
                // so it is turned black.
                if (myNumPlots > 1 )
                {
                    myGraphic[myNumPlots - 1].Plots[0].XAxis.CaptionForeColor = Color.Black;
                    myGraphic[myNumPlots - 1].Plots[0].XAxis.MajorDivisions.LabelForeColor = Color.Black;
                    myGraphic[myNumPlots - 1].Plots[0].XAxis.MajorDivisions.TickColor = Color.Black;
                    myGraphic[myNumPlots - 1].Plots[0].XAxis.MinorDivisions.TickColor = Color.Black;
                }   
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Shows an axis in the given colour, or hides it by painting its caption, labels and ticks
        /// in graph A's back colour and hiding the caption.
        /// </summary>
        private void AxisVisible(Axis aAxis, Color aColor, bool bVisible)
        {
            try
            {
                if (bVisible)
                {
                    aAxis.CaptionForeColor = aColor;
                    aAxis.MajorDivisions.LabelForeColor = aColor;
                    aAxis.MajorDivisions.TickColor = aColor;
                    aAxis.MinorDivisions.TickColor = aColor;
                    aAxis.CaptionVisible = true;                 
                }
                else
                {
                    aAxis.CaptionForeColor = myGraphic[0].BackColor;
                    aAxis.MajorDivisions.LabelForeColor = myGraphic[0].BackColor;
                    aAxis.MajorDivisions.TickColor = myGraphic[0].BackColor;
                    aAxis.MinorDivisions.TickColor = myGraphic[0].BackColor;
                    aAxis.CaptionVisible = false;
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Create the plots
        // Inputs: remove/display all
        //Outputs: None
        private void CreatePlots(bool bRemoveAll)
        {
            // Graph A is always set up, even with no items, so an empty chart still gets axes;
            // graphs B and C only when there are at least two or three items.
            try
            {
                // create the first plot
                CreatePlot(myGraphic[0], 0, bRemoveAll);

                // create additional plots if there are any
                for (int i = 1; i < myNumPlots; i++)
                {
                    CreatePlot(myGraphic[i], i, bRemoveAll);
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Create a plot
        // Inputs: graph object, needed settings, remove/display all
        //Outputs: None
        private void CreatePlot(WaveformGraph aGraphic, int iGraphIndex, bool bRemoveAll)
        {
            // Configures one graph: line colour, time axis from the measurement rate, Y axis from
            // the signal's unit range and format, then both cursors.
            try
            {
                // clear out an existing waveform plot
                if (bRemoveAll)
                {
                    aGraphic.ClearData();
                    aGraphic.PlotAreaColor = Color.White;
                }

                // Axis autoscaling is off for both axes, so ranges change only through this form's
                // code.
                WaveformPlot myWaveformPlot = aGraphic.Plots[0];
                myWaveformPlot.LineColor = myLineColor[iGraphIndex];
                myWaveformPlot.CanScaleXAxis = false;
                myWaveformPlot.CanScaleYAxis = false;
                //*** Add Time unit to X-axis
                string unitTime="Time";
                Language.LanguageGetText("textTime",ref unitTime);
                string unit0 = "[s]";
                Language.LanguageGetText("textUnitSecond",ref unit0);
                string unit1 = "[min]";
                Language.LanguageGetText("textUnitMinute",ref unit1);
                string unit2 = "[h]";
                Language.LanguageGetText("textUnitHour",ref unit2);

                // The measurement rate is divided by 1000 for a seconds axis, so it is read as
                // milliseconds per sample: rates up to 1000 show seconds, up to 60000 minutes, and
                // longer rates hours.
                if (Settings.MeasurementRate <= 1000)
                {
                    // Example rate 500: window 0 to 60 s, step 500 / 1000 = 0.5, points 60000 /
                    // 500 = 120.
                    myWaveformPlot.XAxis.Range = new Range(0, 60);
                    myUnitX = unit0;
                    myWaveformPlot.XAxis.Caption = unitTime + " " + myUnitX;
                    myXTimeNorm = 1000.0;
                    myDeltaX = (Settings.MeasurementRate) / myXTimeNorm;
                    myX[iGraphIndex] = 0;
                    myXPoints = (int)(60000.0 / (Settings.MeasurementRate));
                }
                else if ((Settings.MeasurementRate > 1000) && (Settings.MeasurementRate <= 60000))
                {
                    // Example rate 5000: window 0 to 60 min, step 5000 / 60000 ≈ 0.083, points
                    // 3600000 / 5000 = 720.
                    myWaveformPlot.XAxis.Range = new Range(0, 60);
                    myUnitX = unit1;
                    myWaveformPlot.XAxis.Caption = unitTime + " " + myUnitX;
                    myXTimeNorm = 60000.0;
                    myDeltaX = (Settings.MeasurementRate) / myXTimeNorm;
                    myX[iGraphIndex] = 0;
                    myXPoints = (int)(3600000.0 / (Settings.MeasurementRate));
                }
                else
                {
                    // Example rate 120000: window 0 to 10 h, step 120000 / 3600000 ≈ 0.033, points
                    // 3600000 / 120000 = 30.
                    myWaveformPlot.XAxis.Range = new Range(0, 10);
                    myUnitX = unit2;
                    myWaveformPlot.XAxis.Caption = unitTime + " " + myUnitX;
                    myXTimeNorm = 3600000.0;
                    myDeltaX = (Settings.MeasurementRate) / myXTimeNorm;
                    myX[iGraphIndex] = 0;
                    myXPoints = (int)(3600000.0 / (Settings.MeasurementRate));
                }

                // Every graph gets the same X range, so the values the last graph stores here
                // serve all of them on Clear.
                myInitialMinX = myWaveformPlot.XAxis.Range.Minimum;
                myInitialMaxX = myWaveformPlot.XAxis.Range.Maximum;
                myWaveformPlot.XAxis.CaptionForeColor = myLineColor[iGraphIndex];
                myWaveformPlot.XAxis.MajorDivisions.LabelForeColor = myLineColor[iGraphIndex];
                myWaveformPlot.XAxis.MajorDivisions.TickColor = myLineColor[iGraphIndex];
                myWaveformPlot.XAxis.MajorDivisions.GridVisible = true;
                myWaveformPlot.XAxis.MajorDivisions.GridColor = Color.LightGray;
                myWaveformPlot.XAxis.MinorDivisions.TickColor = myLineColor[iGraphIndex];
                myWaveformPlot.XAxis.Visible = true;
                myWaveformPlot.XAxis.EndLabelsAlwaysVisible = false;
                // Hides the time axis of every graph; ArrangePlots then shows only the bottom one.
                AxisVisible(myWaveformPlot.XAxis,myLineColor[0], false);

                // Fill Y-axis
                double valmin = 0;
                // Used when the grid is empty: range 0 to 100, no caption, format G7.
                double valmax = 100;
                string label = "";
                string channelNo = "";
                string unitY = "";
                string format = "G7";
                if (grdValues.Rows.Count > 0)
                {
                    string[] Fields = Settings.SelectedChartItems[iGraphIndex].Split(';');
                    // Ch0=0;30003;T-Mass [T];T-Mass-flow;-100000;100000;[kg/s];0;0;ModbusReal10;Ch;F
                    channelNo = Fields[2];
                    string mySignalUnit = Fields[1];
                    // Long names are cut to 10 characters plus "...": "T-Mass [T]" has exactly 10
                    // and stays whole.
                    if (channelNo.Length > 10)
                    {
                        channelNo = channelNo.Substring(0, 10) + "...";
                    }
                    //*** Check unit range and if unit isn't current one, take current one instead of unit range one
                    Units.GetUnitMinMax(mySignalUnit, out unitY, out valmin, out valmax, this);
                    // When GetUnitMinMax returns no unit, the unit text in field 4 of the item is
                    // used instead.
                    if (unitY == "")
                    {
                        unitY = Fields[4];
                    }
                    label = channelNo + " [" + unitY + "]";
                    if (iGraphIndex < grdValues.Rows.Count)
                    {
                        // Column 6 is the Format column filled by ReadSelectedItems.
                        format = grdValues.Rows[iGraphIndex].Cells[6].Value.ToString();
                    }
                }

                myWaveformPlot.YAxis.Caption = label;
                myWaveformPlot.YAxis.CaptionForeColor = myLineColor[iGraphIndex];
                myWaveformPlot.YAxis.MajorDivisions.LabelForeColor = myLineColor[iGraphIndex];
                myWaveformPlot.YAxis.MajorDivisions.TickColor = myLineColor[iGraphIndex];
                myWaveformPlot.YAxis.MajorDivisions.GridVisible = true;
                myWaveformPlot.YAxis.MajorDivisions.GridColor = Color.LightGray;
                // The row's format string also sets how the Y-axis labels are printed.
                myWaveformPlot.YAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.Numeric, "10:" + format);
                myWaveformPlot.YAxis.MinorDivisions.TickColor = myLineColor[iGraphIndex];
                myWaveformPlot.YAxis.EndLabelsAlwaysVisible = false;
                myWaveformPlot.YAxis.Visible = true;
                myWaveformPlot.YAxis.Range = new Range(valmin, valmax);
                // Remembered so Clear can restore this Y range.
                myInitialMinY[iGraphIndex] = valmin;
                myInitialMaxY[iGraphIndex] = valmax;

                // Cursors are reset and hidden each time plots are created, whatever the state of
                // the cursor box.
                CursorInit(aGraphic);

                aGraphic.Visible = true;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }
        //****************************************
        //Purpose: Setting positions of marks and cursors
        // Inputs: Index of chart
        //Outputs: None
        private void CursorDisplay(int iGraphIndex)
        {
            // Shows the cursor times in the labels and the main cursor value and delta in the grid
            // row, and copies both cursor X positions to the other graphs in use so all cursors
            // line up.
            try
            {
                if (myNumPlots == 0)
                {
                    return;
                }
                // By this form's convention Cursors[0] is the main cursor and Cursors[1] the delta
                // cursor, as CursorInit sets them up.
                XYCursor myMainCursor = ((XYGraph)myGraphic[iGraphIndex]).Cursors[0];
                XYCursor myDeltaCursor = ((XYGraph)myGraphic[iGraphIndex]).Cursors[1];
                string format1 = grdValues.Rows[iGraphIndex].Cells[6].Value.ToString();
                double myX1 = myMainCursor.XPosition;
                double myX2 = myDeltaCursor.XPosition;
                double myY1 = myMainCursor.YPosition;
                double myY2 = myDeltaCursor.YPosition;
                string curDescr = "Cursor: Time = {0} {1}";
                Language.LanguageGetText("textLblCursor",ref curDescr);
                // The main cursor time always uses one decimal, while the delta label below uses
                // the row's format.
                this.lblCursor.Text = string.Format(curDescr, myX1.ToString("0.0"), myUnitX);
                grdValues.Rows[iGraphIndex].Cells[VALUE_COL].Value = myY1.ToString(format1);
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (iGraphIndex != i)
                    {
                        ((XYGraph)myGraphic[i]).Cursors[0].XPosition = myX1;
                    }
                }
                // Time between the cursors, e.g. main at 12.0 and delta at 30.5 gives 18.5 in
                // myUnitX.
                double deltaX = myX2 - myX1;
                string curDeltaDescr = "Cursor Delta: Time = {0} {1} dT: {2} {3}";
                Language.LanguageGetText("textLblCursorDelta",ref curDeltaDescr);
                lblCursorDelta.Text = string.Format(curDeltaDescr, myX2.ToString(format1), myUnitX, deltaX.ToString(format1), myUnitX);
                // The Delta column holds the Y difference from main to delta cursor, in the row's
                // format.
                grdValues.Rows[iGraphIndex].Cells[DELTA_COL].Value =(myY2 - myY1).ToString(format1);
                for (int i = 0; i < myNumPlots; i++)
                {
                    if (iGraphIndex != i)
                    {
                        ((XYGraph)myGraphic[i]).Cursors[1].XPosition = myX2;
                    }
                }
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //****************************************
        //Purpose: Initialization of cursors
        // Inputs: Graphic object
        //Outputs: None
        private void CursorInit(WaveformGraph aGraphic)
        {
            // Sets up both cursors of a graph: Tags that mark them for AfterMoveCursor, snapping,
            // vertical full-length lines, colours, starting positions, hidden until CursorOn.
            try
            {
                WaveformPlot myPlot = aGraphic.Plots[0];

                XYCursor myCursor = ((XYGraph)aGraphic).Cursors[0];
                myCursor.Tag = "Cursor";
                myCursor.Plot = myPlot;
                myCursor.SnapMode = CursorSnapMode.ToPlot;
                myPlot.Snappable = true;
                myCursor.PointStyle = PointStyle.EmptyCircle;
                myCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                myCursor.VerticalCrosshairMode = CursorCrosshairMode.FullLength;
                myCursor.Color = Color.Black;
                myCursor.LineWidth = 1F;
                // 30 % and 60 % of the X span: with 0 to 60 the cursors sit at 18 and 36.
                myCursor.XPosition = (myPlot.XAxis.Range.Maximum - myPlot.XAxis.Range.Minimum) * 0.3;
                myCursor.Visible = false;
                // Each label takes its cursor's colour so users can tell main and delta apart.
                lblCursor.ForeColor = myCursor.Color;

                XYCursor myDeltaCursor = ((XYGraph)aGraphic).Cursors[1];
                myDeltaCursor.Tag = "DeltaCursor";
                myDeltaCursor.Plot = myPlot;
                // Unlike the main cursor, which snaps to the plot, the delta cursor snaps to the
                // nearest data point.
                myDeltaCursor.SnapMode = CursorSnapMode.NearestPoint;
                myPlot.Snappable = true;
                myDeltaCursor.PointStyle = PointStyle.EmptyCircle;
                myDeltaCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                myDeltaCursor.VerticalCrosshairMode = CursorCrosshairMode.FullLength;
                myDeltaCursor.Color = Color.Magenta;
                myDeltaCursor.LineWidth = 1F;
                myDeltaCursor.XPosition = (myPlot.XAxis.Range.Maximum - myPlot.XAxis.Range.Minimum) * 0.6;
                myDeltaCursor.Visible = false;
                lblCursorDelta.ForeColor = myDeltaCursor.Color;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }
        //****************************************
        //Purpose: Switch cursors off
        // Inputs: None
        //Outputs: None
        private void CursorOff()
        {
            // Hides every cursor of the graphs in use, both cursor labels, and the Delta column
            // (index 2, the same as DELTA_COL).
            try
            {
                for (int i = 0; i < myNumPlots; i++)
                {
                    for (int j = 0; j < ((XYGraph)myGraphic[i]).Cursors.Count; j++)
                    {
                        ((XYGraph)myGraphic[i]).Cursors[j].Visible = false;
                    }
                }
                lblCursor.Visible = false;
                lblCursorDelta.Visible = false;
                grdValues.Columns[2].Visible = false;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }
        //****************************************
        //Purpose: Switch cursors on
        // Inputs: None
        //Outputs: None
        private void CursorOn()
        {
            // Shows both cursors on every graph in use, at about one third and two thirds of the
            // stored points, then clears and shows the Delta column.
            try
            {
                int myIndex;
                int deltaIndex;

                WaveformPlot myPlot = null;
                XYCursor myCursor = null;
                XYCursor myDeltaCursor = null;

                for (int i = 0; i < myNumPlots; i++)
                {
                    myPlot = myGraphic[i].Plots[0];
                    int points = myPlot.GetXData().Length;
                    //*** Cursor 1 initial position
                    myIndex = Math.Max(1, points / 3);
                    myCursor = ((XYGraph)myGraphic[i]).Cursors[0];
                    myCursor.MoveCursor(myIndex);
                    myCursor.Visible = true;
                    //*** Cursor 2 initial position
                    deltaIndex = Math.Max(1, points * 2 / 3);
                    myDeltaCursor = ((XYGraph)myGraphic[i]).Cursors[1];
                    myDeltaCursor.MoveCursor(deltaIndex);
                    myDeltaCursor.Visible = true;
                }
                lblCursor.Visible = true;
                lblCursorDelta.Visible = true;
                // Old deltas are blanked for all rows; the next CursorDisplay fills in the current
                // one.
                for (int i = 0; i < grdValues.Rows.Count; i++)
                {
                    grdValues.Rows[i].Cells[DELTA_COL].Value = "";
                }
                grdValues.Columns[DELTA_COL].Visible = true;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Data table parameters
        // Inputs: None
        //Outputs: None
        private void InitDataGrid()
        {
            // Makes the grid read-only with whole-row selection; the selected rows decide which
            // graphs the Y buttons act on.
            try
            {
                grdValues.ReadOnly = true;
                grdValues.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grdValues.RowsDefaultCellStyle.SelectionBackColor = Color.LightBlue;

                string defaultChartText="Name;Value;Delta;Unit;Format";
                // The default header list is replaced by a translation when one exists.
                Language.LanguageGetText("headerDataChartTable",ref defaultChartText);
                Utils.DataGridViewSetHeadline(grdValues, defaultChartText, this);
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Read the selected items
        // Inputs: None
        //Outputs: Number of selected items
        private int ReadSelectedItems()
        {
            // Refills the grid from Settings.SelectedChartItems, one row per item, and returns the
            // item count; if anything throws, the catch returns 0 and rows added so far remain.
            try
            {
                // do the preparation
                grdValues.Rows.Clear();

                // ch0=0;30003;T-Mass [T];T-Mass-flow;-100000;100000;[kg/s];0;0;ModbusReal10;Ch;F
                for (int i = 0; i < Settings.SelectedChartItems.Count; i++)
                {
                    //Fields {Ch0; 30005; CH4/H2 [V/V]; Split molar fraction CH4/H2; 0; 100; [%]; 0; 0; ModbusReal10; Ch; F}
                    string[] cfg = Settings.SelectedChartItems[i].Split(';');
                    string modbusAdd = null;
                    // Field 1 of the item is the key into ModbusMap; if the key is not found
                    // modbusAdd stays null, Split throws and the catch returns 0.
                    Settings.ModbusMap.TryGetValue(cfg[1], out modbusAdd);
                    string[] Fields = modbusAdd.Split(';');
                    // Field 13 of the map entry gives the display format, turned into a .NET
                    // format string below.
                    string myDisplayFormat = Fields[13];
                    // An integer gives a fixed-point format with that many decimals: "3" becomes
                    // "0.000", "0" becomes "0".
                    if (Utils.IsNumeric(myDisplayFormat) == enStringType.TypeInt)
                    {
                        int n = (int)Utils.ConvertToDouble(myDisplayFormat);
                        myDisplayFormat = "0";
                        if (n > 0)
                        {
                            myDisplayFormat += ".";
                        }
                        while (n > 0)
                        {
                            myDisplayFormat = myDisplayFormat + "0";
                            n -= 1;
                        }
                    }
                    else if (myDisplayFormat.Equals("G"))
                    {
                        // A bare "G" becomes "G7"; other values starting with G or F are kept, and
                        // anything else becomes "0".
                        myDisplayFormat = "G7";
                    }
                    else if (!(myDisplayFormat[0] == 'G' || myDisplayFormat[0] == 'F'))
                    {
                        myDisplayFormat = "0";
                    }
                    // Columns: name from field 2, empty Value and Delta, unit from field 4, fields
                    // 9 and 10 in the hidden Minimum and Maximum columns, and the format in column
                    // 6.
                    grdValues.Rows.Add(new System.Object[] { cfg[2], "", "", cfg[4], cfg[9], cfg[10], myDisplayFormat });
                    // Only the first rows, matching the three graphs, get a line colour.
                    if (i < myLineColor.Length)
                    {
                        grdValues.Rows[i].DefaultCellStyle.ForeColor = myLineColor[i];
                        grdValues.Rows[i].DefaultCellStyle.SelectionForeColor = myLineColor[i];
                    }
                }
                // May exceed 3; AddPlots caps it.
                return Settings.SelectedChartItems.Count;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
                return 0;
            }
        }

        //**************************************
        //Purpose: Display a datagrid value in the chart
        // Inputs: Index, measurement
        //Outputs: None
        public void DisplayValue(int iIndex, double dValue)
        {
            // Appends one sample to graph iIndex at the current ModbusController.Time, scrolls the
            // time window when needed, writes the value to the grid and updates that graph's
            // min/max.
            try
            {
                WaveformPlot myPlot = myGraphic[iIndex].Plots[0];
                double minRange = (double)myPlot.XAxis.Range.Minimum;
                double maxRange = (double)myPlot.XAxis.Range.Maximum;
                // Example: with norm 1000 and Time 61500 the sample sits at 61.5 s.
                double valTime = ModbusController.Time / myXTimeNorm;
                myDeltaX = valTime - myX[iIndex];
                // Time behind this graph's last sample resets all graphs through Clear; the sample
                // is then stored for graph 0 with a step of zero.
                if (myDeltaX < 0)
                {
                    cmdClear_Click(this, null);
                    iIndex = 0;
                    myDeltaX = 0;
                    minRange = (double)myPlot.XAxis.Range.Minimum;
                    maxRange = (double)myPlot.XAxis.Range.Maximum;
                }

                myX[iIndex] = valTime;
                // Scrolls without changing the width: range 0 to 60 and time 61.5 give 1.5 to
                // 61.5.
                if (maxRange < myX[iIndex])
                {
                    minRange += myX[iIndex] - maxRange;
                    maxRange = myX[iIndex];
                    myPlot.XAxis.Range = new Range(minRange, maxRange);
                }
                // The step since this graph's previous sample is passed with the value, so samples
                // are spaced by real elapsed time.
                myPlot.PlotYAppend(dValue, myDeltaX);

                // Measurement
                grdValues.Rows[iIndex].Cells[VALUE_COL].Value = dValue.ToString(grdValues.Rows[iIndex].Cells[6].Value.ToString());

                // Min/Max
                myMinimumY[iIndex] = Math.Min(myMinimumY[iIndex], dValue);
                // These bounds feed the Auto Y button until the next Clear.
                myMaximumY[iIndex] = Math.Max(myMaximumY[iIndex], dValue);
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        //**************************************
        //Purpose: Get the Graph index from its Tag
        // Inputs: String
        //Outputs: Index
        private int GraphIndexFromTag(string strTag)
        {
            // Maps the Tags set in the designer to graph indexes 0, 1 and 2; any other tag yields
            // -1.
            try
            {
                if (strTag.Equals("cwGraphicA"))
                {
                    return 0;
                }
                else if (strTag.Equals("cwGraphicB"))
                {
                    return 1;
                }
                else if (strTag.Equals("cwGraphicC"))
                {
                    return 2;
                }
                return -1;
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
                return -1;
            }
        }

        /// <summary>
        /// Same field order as the Win32 RECT so Marshal can copy the rectangle the message points
        /// to.
        /// </summary>
        private struct RECT
        {
            public int Left;		// left most coordinate of Windows Form 
            public int Top;			// topmost coordinte of Windows Form 
            public int Right;		// right most coordinate of Windows Form 
            public int Bottom;		// bottom most coordinate of Windows Form 
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws the custom window decoration, as the form has no system border.
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        /// <summary>
        /// Gives the borderless form resize corners and a draggable title strip, and keeps
        /// drag-resizing above the minimum size.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x84 is WM_NCHITTEST and 0x0200 WM_MOUSEMOVE; LParam holds the screen point, changed
            // here to client coordinates.
            if (m.Msg == 0x84 || m.Msg == 0x0200)
            {
                Point mPoint = new Point(unchecked((int)m.LParam.ToInt64()));
                mPoint = this.PointToClient(mPoint);

                // Returned hit codes are Win32 values: 17 bottom-right, 16 bottom-left, 13
                // top-left, 14 top-right, and 2 caption, which lets the window be dragged by its
                // top 32 pixels.
                if (mPoint.X >= ClientSize.Width - 16)
                {
                    if (mPoint.Y >= ClientSize.Height - 16)
                    {
                        m.Result = (System.IntPtr)(17);
                        return;
                    }
                }

                if (mPoint.X <= 10)
                {
                    if (mPoint.Y >= ClientSize.Height - 10)
                    {
                        m.Result = (System.IntPtr)(16);
                        return;
                    }
                }

                if (mPoint.X <= 10 && mPoint.Y <= 10)
                {
                    m.Result = (System.IntPtr)(13);
                    return;
                }

                if (mPoint.X >= ClientSize.Width - 16 && mPoint.Y <= 10)
                {
                    m.Result = (System.IntPtr)(14);
                    return;
                }

                if (mPoint.Y < 32)
                {
                    m.Result = (System.IntPtr)(2);
                    return;
                }
            }
            // 0x0214 is WM_SIZING; LParam points to the drag rectangle, which is enlarged to at
            // least orig_form's minimum size and written back so Windows uses it.
            if (m.Msg == 0x0214)
            {
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int width = rc.Right - rc.Left;
                int height = rc.Bottom - rc.Top;

                // Example: dragging to 600 wide sets Right to Left + 794, keeping the left edge.
                if (height < orig_form.MinimumSize.Height)
                {
                    height = orig_form.MinimumSize.Height;
                }
                if (width < orig_form.MinimumSize.Width)
                {
                    width = orig_form.MinimumSize.Width;
                }
                rc.Bottom = rc.Top + height;
                rc.Right = rc.Left + width;

                Marshal.StructureToPtr(rc, m.LParam, true);
            }
            // Every message, including those changed above, still goes to the base handler, but
            // messages whose result was set above return earlier and never reach it.
            base.WndProc(ref m);
        }

        private void frmDataChart_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the form at its minimum size, rescales all controls by the ratio to the 794 x
            // 460 designer size, lays the graphs out again, and repaints.
            try
            {
                // A zero size shows up while minimizing; skipping it also avoids zero scale
                // factors.
                if (this.Width == 0 || this.Height == 0 || orig_form == null)
                {
                    return;
                }
                if (Height < orig_form.MinimumSize.Height)
                {
                    Height = orig_form.MinimumSize.Height;
                }
                if (Width < orig_form.MinimumSize.Width)
                {
                	Width = orig_form.MinimumSize.Width;
                }

                // Example: a width of 1191 gives factx 1.5, passed to MainZoomForm with the
                // previous factor.
                float factx = (float)Width / 794f;
                float facty = (float)Height / 460f;

                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, factx, facty);
                // ArrangePlots needs myGraphic, which the first Activated event creates.
                if (isFormFirstActivated)
                {
                    ArrangePlots(false);
                }

                // ***** Draw Window ******
                zoomfactor_old = factx;
                this.ActiveControl = null;
                // Invalidating the whole client area with its children redraws the custom
                // decoration at the new size.
                Region reg = new Region(this.ClientRectangle);
                this.Invalidate(reg, true);
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, this);
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which clears the instance.
            this.Close();
        }

        private void lblMinimize_Click(object sender, EventArgs e)
        {
            // Used by the title-bar label in place of the system minimize button.
            this.WindowState = FormWindowState.Minimized;
        }
	}
}
