/*
 * Runs a calibration exchange on a BackgroundWorker thread. It sends the single command byte 'S'
 * through form1, then reads status bytes from form1.serialPortAlco. Each byte is reported as a
 * CurrentState progress object until two 0xFF bytes arrive in a row or cancellation is requested.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO.Ports;
using System.Security.Cryptography;


namespace Fennetro {
    class Kalibrierung {

        public class CurrentState {
            /// <summary>
            /// -1 never reaches a listener, because each reported object has its status set first.
            /// </summary>
            public int nStatus = -1;
        }

        public Form1 form1;

        public void loopKalibrierung(BackgroundWorker worker, DoWorkEventArgs e) {
            try {
                CurrentState currentState;

                byte[] cmd = new byte[1];
                cmd[0] = (byte)'S';
                form1._SendTo((byte)'S', cmd, 1);


                bool bFFGelesen = false;
                while (true) {
                    if (worker.CancellationPending) {
                        e.Cancel = true;
                        break;
                    }
                    if (form1.serialPortAlco.BytesToRead > 0) {
                        // A new object for each status: ProgressChanged reads it later, on the UI thread.
                        currentState = new CurrentState();
                        byte b = (byte)form1.serialPortAlco.ReadByte();
                        // A single 0xFF is not reported. For example, 3, FF, 5 reports 3 and 5,
                        // while 3, FF, FF reports 3 and then 255 and ends.
                        if (b == 0xff) {
                            if (bFFGelesen) {
                                currentState.nStatus = b;
                                worker.ReportProgress(0, currentState);
                                break;
                            }
                            bFFGelesen = true;
                        }
                        else {
                            bFFGelesen = false;
                            currentState.nStatus = b;
                            worker.ReportProgress(0, currentState);
                        }
                    }
                    else {
                        // With no data the loop checks again every 200 ms, and it also checks for
                        // cancellation on each pass.
                        Thread.Sleep(200);
                    }
                }
            }
            catch (Exception ex) {
                form1.errorlog("Fehler bei der Kalibrierung", ex, false);
                // Rethrowing after the log entry lets the BackgroundWorker pass the exception on
                // to its RunWorkerCompleted handler.
                throw;
            }
        }
    }
}
