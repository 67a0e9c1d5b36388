using System.IO;

namespace Fennetro
{
    // This section contains all event handler
    public partial class Form1
    {
        /*
         * pbReadMessdatensatz_Click
         *
         * DESCRIPTION: This Method opens the debug dialog for a measurement data set
         * ARGUMENTS:   System.Object sender, System.EventArgs e
         * RETURNS:     Nothing
         */
        private void pbReadMessdatensatz_Click(object sender, System.EventArgs e)
        {
            dlgDebugMessdatensatz frmDebugMessdatensatz = new dlgDebugMessdatensatz(this);
            frmDebugMessdatensatz.Show();
        }

        /*
         * pbRefreshKopfdaten_Click
         *
         * DESCRIPTION: This Method executes the function 
         *              getKopfdaten();
         *              tabEinstellungenSetzen()
         * ARGUMENTS:    System.Object sender, System.EventArgs e
         * RETURNS:      Nothing
         */
        private void pbRefreshKopfdaten_Click(object sender, System.EventArgs e)
        {
            // The head data is read first so that tabEinstellungenSetzen works on the values just
            // fetched from the device.
            getKopfdaten();
            tabEinstellungenSetzen();
        }

        /*
         * pbGerätKonfigurierenAlt_Click
         *
         * DESCRIPTION: This Method includes no commands
         * ARGUMENTS:    System.Object sender, System.EventArgs e
         * RETURNS:      Nothing
         */
        private void pbGerätKonfigurierenAlt_Click(object sender, System.EventArgs e)
        {
        }

        /*
         * pbBSLStarten_Click
         *
         * DESCRIPTION: executing predefined functions to start the boot loader of the device
         * ARGUMENTS:    System.Object sender, System.EventArgs e
         * RETURNS:      Nothing
         */
        private void pbBSLStarten_Click(object sender, System.EventArgs e)
        {
            // The first 16 bytes of this array are written below, so alcoStartBSL must return at
            // least 16 bytes or the loop throws.
            byte[] Message1 = alcoStartBSL();
            // Once this flag is false, the full SendTo overload returns false without sending
            // anything until the flag is set again elsewhere.
            bKommunikationOK = false;

            string Datei  = "BSL_P.txt";
            // The file has a fixed layout: the line "@FFF0", then the 16 bytes as two-digit hex
            // values each followed by a space, then a line holding only "q".
            string sData1 = "@FFF0\r\n";
            for(int i=0; i<16; i++) 
            {
                sData1 += (string.Format("{0:X02}",(Message1[i])) + " ");
            }
            sData1 += "\r\nq\r\n";
            
            // File.Delete does not throw when the file is missing, so the delete followed by an
            // append always leaves a file holding only this run's data.
            File.Delete(Datei);
            File.AppendAllText(Datei, sData1);
        }
    }
}
