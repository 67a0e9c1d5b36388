/*
 * Shows calibration progress in a dialog. Each status code passed to aktuellerStatusGUI reveals
 * one green check mark beside its step, and code 255 swaps the abort button for a close button.
 * Calls made from other threads are re-posted to the UI thread. The abort button hands control
 * back to the owning Form1 through StopKalibrierung.
 */
using System;
using System.Windows.Forms;

namespace Fennetro
{
    public partial class dlgKaliStatus : Form
    {
        Form1 form1 = null;
        public dlgKaliStatus(Form1 _Form1)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            form1 = _Form1;

            InitializeComponent();

            Cursor = Cursors.Default;
        }

        delegate void aktuellerStatusDelegate(int nOk);
       
        /// <summary>
        /// Codes come in groups: 1–3 for alcohol calibration, 17–19 for flow calibration and 33–36
        /// for the test measurement. For example, nOk 18 reveals _lbKaliFlowLaeuftOK. Marks are
        /// only ever shown here, never hidden, so they pile up over a run. Unlisted codes change
        /// nothing but still cause a Refresh.
        /// </summary>
        public void aktuellerStatusGUI(int nOk)
        {
            try
            {
                // Any control of this form can tell whether the caller is off the UI thread;
                // lbKaliBereit serves as the probe.
                if (lbKaliBereit.InvokeRequired == false)
                {
                    try
                    {
                        if (nOk == 1)
                        {
                            _lbKaliBereitOK.Visible = true;
                        }
                        else if (nOk == 2)
                        {
                            _lbKaliLaeuftOK.Visible = true;
                        }
                        else if (nOk == 3)
                        {
                            _lbKaliErfolgOK.Visible = true;
                        }
                        else if (nOk == 17)
                        {
                            _lbKaliFlowBereitOK.Visible = true;
                        }
                        else if (nOk == 18)
                        {
                            _lbKaliFlowLaeuftOK.Visible = true;
                        }
                        else if (nOk == 19)
                        {
                            _lbKaliFlowErfolgOK.Visible = true;
                        }
                        else if (nOk == 33)
                        {
                            _lbKaliTestBereitOK.Visible = true;
                        }
                        else if (nOk == 34)
                        {
                            _lbKaliTestLaeuftOK.Visible = true;
                        }
                        else if (nOk == 35)
                        {
                            _lbKaliTestErfolgOK.Visible = true;
                        }
                        else if (nOk == 36)
                        {
                            _lbKaliTestZahlOK.Visible = true;
                        }
                        else if (nOk == 255)
                        {
                            // Both buttons sit at the same location, so this swaps Abbruch for
                            // Schließen in place.
                            pbKaliAbbruch.Visible = false;
                            pbKaliClose.Visible = true;
                        }
                    }
                    catch
                    {
                        System.Diagnostics.Debug.WriteLine("Fehler bei Aufrufen aktuellerStatusGUI");
                    }
                    // Forces an immediate repaint rather than waiting for the next queued paint
                    // message.
                    Refresh();
                }
                else
                {
                    // BeginInvoke queues this same call on the UI thread and returns without
                    // waiting, and the queued call then takes the branch above.
                    aktuellerStatusDelegate del = new aktuellerStatusDelegate(aktuellerStatusGUI);
                    this.BeginInvoke(del, new object[] { nOk });
                }
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("Fehler bei Aufrufen");
            }
           
        }

        void pbKaliAbbruch_Click(object sender, EventArgs e)
        {

            form1.StopKalibrierung();

        }

        void pbKaliClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
