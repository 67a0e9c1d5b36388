/*
 * Drives the device's service and measurement-memory functions from the main form. It clears the
 * error counters and runs a self-test that marks counters which rose during the test. It builds a
 * service report for an external viewer, writes a backup file before a factory initialisation, and
 * reads stored records into gridDaten in blocks of up to 20 for export to an Excel workbook. Most
 * device operations call PingEnable(false) before talking to the device and PingEnable(true)
 * afterwards. The readers share count20Daten as the read position counted from the newest record,
 * AnzMessungen as the total and bKommunikationOK as the gate for each device call. Results reach
 * the user through setStatus, errorlog and the form's fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using OfficeOpenXml;

namespace Fennetro
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Löschen der Fehlerzähler
        /// </summary>
        private void deleteFehler()
        {
            //----        
            // Device-Pinging deaktivieren
            PingEnable(false);
            //----
            try
            {
                // Resets all eleven counter fields in one pass: each background goes back to the
                // window colour, then each text becomes 0 and its matching alcoSetGet call is made
                // with true right after. The status is OK only when every step finishes without an
                // exception.
                setStatus("statusFehlerzaehler", "", "");
                //---- Farben resetten
                dfFehlerzählerRot.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerGruen.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerGelb.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerSignal.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerProbe.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerTemperatur.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerSpeicher.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerRTC.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerAlkoholSensor.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerEinblasfehler.BackColor = System.Drawing.SystemColors.Window;
                dfFehlerzählerKalfehler.BackColor = System.Drawing.SystemColors.Window;
                //----
                mitschneidenBefehl("Fehlerzaehler loeschen");
                //----                
                dfFehlerzählerRot.Text = "0";
                // Each field is zeroed just before its device call. If a later call throws, the
                // fields already handled show 0 while the rest keep their old numbers, and the
                // status is set to FALSE below.
                alcoSetGetFehlerzählerLEDRot(true);
                dfFehlerzählerGruen.Text = "0";
                alcoSetGetFehlerzählerLEDGruen(true);
                dfFehlerzählerGelb.Text = "0";
                alcoSetGetFehlerzählerLEDGelb(true);
                dfFehlerzählerSignal.Text = "0";
                alcoSetGetFehlerzählerSignalgeber(true);
                dfFehlerzählerProbe.Text = "0";
                alcoSetGetFehlerzählerProbe(true);
                dfFehlerzählerTemperatur.Text = "0";
                alcoSetGetFehlerzählerTemperatur(true);
                dfFehlerzählerSpeicher.Text = "0";
                alcoSetGetFehlerzählerSpeicher(true);
                dfFehlerzählerRTC.Text = "0";
                alcoSetGetFehlerzählerRTC(true);
                dfFehlerzählerAlkoholSensor.Text = "0";
                alcoSetGetFehlerzählerAlkoholSensor(true);
                dfFehlerzählerEinblasfehler.Text = "0";
                alcoSetGetFehlerzählerEinblasfehler(true);
                dfFehlerzählerKalfehler.Text = "0";
                alcoSetGetFehlerzählerKalfehler(true);
                //----
                setStatus("statusFERTIG", "LetztesKommandoFehlerzaehler", "OK");

            }
            catch (Exception ex)
            {
                // Any failure, from the UI or from a device call, ends here without rethrowing, so
                // PingEnable(true) below still runs.
                errorlog("Fehler beim Loeschen der Fehler", ex, true);
                setStatus("statusFERTIG", "LetztesKommandoFehlerzaehler", "FALSE");

            }
            //----        
            // Device-Pinging wieder aktivieren
            PingEnable(true);
            //----
        }



        //--------------------------------------------------------------------------------
        //--- Hier beginnt der Code zum Klick des Selbsttest / Service-Report-Buttons ---
        //--------------------------------------------------------------------------------
     

        private void pbStartSelbsttest_Click(object sender, EventArgs e)
        {
            // The print button is enabled only when geraeteSWDatum is on or after a set cutoff.
            // For older devices the button is left in whatever state it already had.
            selbsttest();
            if (geraeteSWDatum >= new DateTime(2012, 07, 01))
            {
                pbDevicePrint.Enabled = true;
            }
        }


        /// <summary>
        /// Ausführen eines Selbsttests
        /// </summary>
        private void selbsttest()
        {
            //----        
            // Device-Pinging deaktivieren
            PingEnable(false);
            //----
            try
            {
                //----
                int nRot = 0, nGruen = 0, nGelb = 0, nSignal = 0, nProbe = 0, nTemperatur = 0,
                    nSpeicher = 0, nRTC = 0, nAlkoholSensor = 0, nEinblasfehler = 0, nKalfehler = 0;
                // Takes a snapshot of the counters shown before the test, used afterwards to
                // colour only counters that rose. If a field is not a number, Int32.Parse throws
                // and the empty catch swallows it. The values parsed before that field keep their
                // numbers, the later ones stay 0, and the colours and the output box are not
                // reset.
                try
                {
                    //---- bestehende Gerätewerte erfassen
                    nRot = Int32.Parse(dfFehlerzählerRot.Text);
                    nGruen = Int32.Parse(dfFehlerzählerGruen.Text);
                    nGelb = Int32.Parse(dfFehlerzählerGelb.Text);
                    nSignal = Int32.Parse(dfFehlerzählerSignal.Text);
                    nProbe = Int32.Parse(dfFehlerzählerProbe.Text);
                    nTemperatur = Int32.Parse(dfFehlerzählerTemperatur.Text);
                    nSpeicher = Int32.Parse(dfFehlerzählerSpeicher.Text);
                    nRTC = Int32.Parse(dfFehlerzählerRTC.Text);
                    nAlkoholSensor = Int32.Parse(dfFehlerzählerAlkoholSensor.Text);
                    nEinblasfehler = Int32.Parse(dfFehlerzählerEinblasfehler.Text);
                    nKalfehler = Int32.Parse(dfFehlerzählerKalfehler.Text);
                    //---- alle Farben loeschen
                    dfFehlerzählerRot.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerGruen.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerGelb.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerSignal.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerProbe.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerTemperatur.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerSpeicher.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerRTC.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerAlkoholSensor.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerEinblasfehler.BackColor = System.Drawing.Color.White;
                    dfFehlerzählerKalfehler.BackColor = System.Drawing.Color.White;
                    //----
                    dfGeraeteAusgaben.Text = "";
                }
                catch
                { 
                }
                // The running status is shown before the command is sent, so it is visible while
                // the device works.
                setStatus("statusSelbsttest", "LetztesKommandoSelbsttestLaeuft", "");
                //----
                mitschneidenBefehl("Selbsttest starten");
                //----
                bool bSend = SendTo(77);
                // Only when SendTo(77) succeeds are the reply text and the panel data read. On
                // failure no status is set here and the method goes straight on to
                // PingEnable(true).
                if (bSend == true)
                {
                    // Selbsttest lesen
                    dfGeraeteAusgaben.Text = readSelbsttest();
                    // Paneldaten holen
                    getKopfdaten();
                    // Bei Veränderungen den Eintrag markieren
                    if (Int32.Parse(dfFehlerzählerRot.Text) > 0 && Int32.Parse(dfFehlerzählerRot.Text) > nRot)
                        dfFehlerzählerRot.BackColor = System.Drawing.Color.Red;                    
                    // A counter turns red only if it is above zero and above its value before the
                    // test. For example, 3 before and 5 after marks it red, while 5 before and 5
                    // after leaves it white. The texts are read as getKopfdaten left them. A
                    // non-numeric text throws into the outer catch, which skips the remaining
                    // colours and the final status.
                    if (Int32.Parse(dfFehlerzählerGruen.Text) > 0 && Int32.Parse(dfFehlerzählerGruen.Text) > nGruen)
                        dfFehlerzählerGruen.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerGelb.Text) > 0 && Int32.Parse(dfFehlerzählerGelb.Text) > nGelb)
                        dfFehlerzählerGelb.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerSignal.Text) > 0 && Int32.Parse(dfFehlerzählerSignal.Text) > nSignal)
                        dfFehlerzählerSignal.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerProbe.Text) > 0 && Int32.Parse(dfFehlerzählerProbe.Text) > nProbe)
                        dfFehlerzählerProbe.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerTemperatur.Text) > 0 && Int32.Parse(dfFehlerzählerTemperatur.Text) > nTemperatur)
                        dfFehlerzählerTemperatur.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerSpeicher.Text) > 0 && Int32.Parse(dfFehlerzählerSpeicher.Text) > nSpeicher)
                        dfFehlerzählerSpeicher.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerRTC.Text) > 0 && Int32.Parse(dfFehlerzählerRTC.Text) > nRTC)
                        dfFehlerzählerRTC.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerAlkoholSensor.Text) > 0 && Int32.Parse(dfFehlerzählerAlkoholSensor.Text) > nAlkoholSensor)
                        dfFehlerzählerAlkoholSensor.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerEinblasfehler.Text) > 0 && Int32.Parse(dfFehlerzählerEinblasfehler.Text) > nEinblasfehler)
                        dfFehlerzählerEinblasfehler.BackColor = System.Drawing.Color.Red;
                    if (Int32.Parse(dfFehlerzählerKalfehler.Text) > 0 && Int32.Parse(dfFehlerzählerKalfehler.Text) > nKalfehler)
                        dfFehlerzählerKalfehler.BackColor = System.Drawing.Color.Red;
                    //----
                    setStatus("statusFERTIG", "LetztesKommandoSelbsttest", "");
                }
                //----
            }
            catch (Exception ex)
            {
                // Errors are only logged here. No FALSE status is set, so the status line keeps
                // what setStatus last showed.
                errorlog("Fehler beim Selbsttest", ex, true);
            }
            //----        
            // Device-Pinging wieder aktivieren
            PingEnable(true);
            //----
        }

        /// <summary>
        /// Auslesen der Selbsttest-Rückgabe
        /// </summary>
        /// <returns></returns>
        private string readSelbsttest()
        {
            // obj starts as an empty string and is replaced through ref by ReadFrom. The code then
            // treats it as a byte array.
            object obj = "";
            byte Berechtigung = 0;
            string sBuf = "";

            // Reads the replies one block at a time with timeout argument 1000, decodes each block
            // as UTF-16 (Encoding.Unicode) and appends it to sBuf. The loop ends when ReadFrom
            // returns zero or less, or when a block starts with the two bytes 0xFF 0xFF.
            while (true)
            {
                try
                {
                    try
                    {
                        int i = ReadFrom(77, DatenFormat._ByteArray, ref obj, ref Berechtigung, 1000);
                        // && binds tighter than ||, so the loop stops when i <= 0, or when both of
                        // the first two bytes are 0xFF. Only the first i bytes are decoded, so a
                        // longer buffer adds no trailing characters.
                        if (i <= 0 || ((byte[])obj)[0] == 0xFF && ((byte[])obj)[1] == 0xFF) break;
                        string sOut = Encoding.Unicode.GetString((byte[])obj, 0, i);
                        sBuf += sOut;
                    }
                    catch (Exception ex)
                    {
                        // A read or decode error is logged and the loop carries on with the next
                        // read.
                        errorlog("Fehler beim Lesen des Selbsttest", ex, true);
                    }
                }
                catch (Exception ex)
                {                    
                    errorlog("Fehler beim Lesen des Selbsttest", ex, true);
                    break;
                }
            }
            // Holds the joined text of all blocks. It is empty when the very first read already
            // ends the loop.
            return sBuf;
        }

        /// <summary>
        /// Service-Report
        /// </summary>
        private void pbDevicePrint_Click(object sender, EventArgs e)
        {
            // createServiceReport catches its own errors. This handler only sees what escapes from
            // it and logs that with false as the third argument.
            try
            {
                createServiceReport();
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Speichern des Selbsttest", ex, false);
            }
        }

        /// <summary>
        /// Erstellen des Service-Reports
        /// </summary>
        private void createServiceReport()
        {
            //----        
            // Device-Pinging deaktivieren
            PingEnable(false);
            //----
            try
            {
                // Sends 84 and, on success, reads the device's answer into a 50 x 3 table. It
                // turns pinging back on, writes the table as key:value text to a temporary file
                // and starts Fennetro_Report_Viewer.exe with that file and PATHTESTREPORT.
                setStatus("statusServiceReport", "LetztesKommandoServiceReportLaeuft", "");
                //----
                mitschneidenBefehl("Service Report");
                //----
                bool bSend = SendTo(84);
                // The replies to 84 are read by readServiceReport, which passes 77 to ReadFrom.
                if (bSend == true)
                {
                    // Service-Report lesen
                    string[,] sRet = readServiceReport();
                    
                    // Device-Pinging wieder aktivieren
                    //----        
                    PingEnable(true);
                    //----
                    // Testreport erstellen
                    string sSelbsttestBezeichnung = "Selbsttest_Bezeichnung__";
                    // Each table row becomes three lines whose key is a prefix plus the row index.
                    // For example, row 4 gives Selbsttest_Bezeichnung__4, Selbsttest_Testwert__4
                    // and Selbsttest_Sollwert__4, each followed by a colon and the cell text.
                    string sSelbsttestTestwert = "Selbsttest_Testwert__";
                    string sSelbsttestSollwert = "Selbsttest_Sollwert__";
                    System.Text.StringBuilder sNachricht = new System.Text.StringBuilder();
                    // The three header lines for type, device number and software version come
                    // from Drucken_Daten, which is given a key, the label and the value field.
                    sNachricht.AppendLine(Drucken_Daten("Gerätedaten__Typ", lbTyp, dfGeraetetyp));
                    sNachricht.AppendLine(Drucken_Daten("Gerätedaten__Gerätenummer", lbGeraetenummer, dfGeraetenummer));
                    sNachricht.AppendLine(Drucken_Daten("Gerätedaten__Softwareversion", lbSoftwareVersion, dfSoftwareVersion));
                    // All 50 rows are written, including rows the device never filled. Their null
                    // cells join as empty text, giving lines such as 'Selbsttest_Testwert__12:'.
                    for (int i = 0; i < 50; i++)
                    {
                        string s0 = sRet[i, 0];
                        string s1 = sRet[i, 1];
                        string s2 = sRet[i, 2];
                        sNachricht.AppendLine(sSelbsttestBezeichnung + i.ToString() + ":" + s0);
                        sNachricht.AppendLine(sSelbsttestTestwert + i.ToString() + ":" + s1);
                        sNachricht.AppendLine(sSelbsttestSollwert + i.ToString() + ":" + s2);
                    }
                    // GetTempFileName creates an empty file and returns its name. Appending .dat
                    // gives a second path, which WriteAllText then creates and fills with UTF-8
                    // text.
                    var tempFile = System.IO.Path.GetTempFileName() + ".dat";
                    File.WriteAllText(tempFile, sNachricht.ToString(), Encoding.UTF8);

                    // The viewer executable is looked up in workingpath. Start_Programm_Extern
                    // receives the prepared ProcessStartInfo with a maximized window style.
                    var p = new ProcessStartInfo(System.IO.Path.Combine(workingpath, "Fennetro_Report_Viewer.exe"));
                    p.WindowStyle = ProcessWindowStyle.Maximized;
                    // The arguments are the data file path and PATHTESTREPORT, each wrapped in
                    // double quotes, so paths containing spaces arrive as one argument each.
                    p.Arguments = " " + " \"" + tempFile + "\"" + " \"" + PATHTESTREPORT + "\"";
                    Start_Programm_Extern(p);

                    // The finished status is set only after the viewer has been started. An
                    // exception from the launch goes to the catch instead.
                    setStatus("statusFERTIG", "LetztesKommandoServiceReport", "");
                }
            }
            catch (Exception ex)
            {
                // On the success path PingEnable(true) runs twice: once after reading and once
                // after this block.
                errorlog("Fehler beim Service Report", ex, true);
            }
            //----        
            // Device-Pinging wieder aktivieren
            PingEnable(true);
            //----
        }

        /// <summary>
        /// Auslesen vom Service-Report
        /// </summary>
        /// <returns></returns>
        private string[,] readServiceReport()
        {
            // obj is filled by ReadFrom through ref and is read as a byte array.
            object obj = "";
            byte Berechtigung = 0;
            // iLine and iColl hold the target cell, set by two-byte control blocks. -1 means not
            // yet set, so text that arrives before both are set is logged instead of stored.
            int iLine = -1;
            int iColl = -1;
            // The table has 50 rows and 3 columns. createServiceReport labels the columns as
            // description, test value and target value.
            string[,] sLines = new string[50, 3];
            bool firstread = true;

            while (true)
            {
                try
                {
                    // The first read uses 5000 as its timeout (1000 + 4000) and every later read
                    // uses 1000, giving the device longer for its first reply.
                    int iTimeoutReadComms = 1000;
                    if (firstread) iTimeoutReadComms += 4000;

                    firstread = false;
                    int i = ReadFrom(77, DatenFormat._ByteArray, ref obj, ref Berechtigung, iTimeoutReadComms);
                    // This uses the same end test as readSelbsttest: no data, or a block starting
                    // with 0xFF 0xFF.
                    if (i <= 0 || ((byte[])obj)[0] == 0xFF && ((byte[])obj)[1] == 0xFF) break;

                    bool bData = false;
                    // A two-byte block is a control word when its second byte is 0xFE or 0xFF.
                    // 0xFE sets the row to the first byte, so 07 FE selects row 7. 0xFF after F0,
                    // F1 or F2 selects column 0, 1 or 2. Any other two-byte block, and every block
                    // of a different length, counts as text.
                    if (i == 2)
                    {

                        byte[] rValues = (byte[])obj;
                        // Any row byte is accepted here, including 50 or more. The range check
                        // happens only when text arrives.
                        if (rValues[1] == 0xFE) iLine = rValues[0];
                        else if (rValues[1] == 0xFF)
                        {
                            if (rValues[0] == 0xF0) iColl = 0;
                            else if (rValues[0] == 0xF1) iColl = 1;
                            else if (rValues[0] == 0xF2) iColl = 2;
                            else if (rValues[0] == 0xFF)
                            {
                                // Ende des Service Reports
                                break;
                            }
                            else errorlog("Fehler beim Lesen des Selbsttest (0xFF: " + rValues[0].ToString() + ")", null, true);
                        }
                        else
                        {
                            bData = true;
                        }
                    }
                    else
                    {
                        bData = true;
                    }

                    if (bData)
                    {
                        // Text is decoded as UTF-16 and stored in the selected cell. A second text
                        // block for the same cell replaces the first rather than being appended.
                        string sOut = Encoding.Unicode.GetString((byte[])obj, 0, i);
                        // Both indices must be inside the table. For example, row 60 or a column
                        // not yet chosen (-1) is logged with the row, column and text and then
                        // dropped.
                        if (iLine > -1 && iLine < 50 && iColl > -1 && iColl < 3)
                        {
                            sLines[iLine, iColl] = sOut;
                        }
                        else
                        {
                            errorlog("Fehler beim Lesen des Selbsttest (Zeile: " + iLine + ", Spalte: " + iColl + ", Value: " + sOut + ")", null, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged and the loop continues with the next read.
                    errorlog("Fehler beim Lesen des Selbsttest (Service Report)", ex, true);
                }
            }

            // Cells that were never addressed remain null.
            return sLines;
        }

        /// <summary>
        /// erstellt die Datei mit den Servicedaten
        /// </summary>
        /// <param name="pfad">Pfad der Datei</param>
        private void evtetorreport(string pfad)
        {
            //----        
            // Device-Pinging deaktivieren
            PingEnable(false);
            //----
            try
            {
                // Sends 77, then writes the self-test text plus the measurement list from
                // evtetorreportAusgabe to pfad as UTF-8, overwriting any existing file. If SendTo
                // fails, nothing is written and the status is FALSE.
                setStatus("statusServicedatei", "statusServicedateiLaeuft", "");
                //----
                mitschneidenBefehl("Selbsttest starten");
                //----
                bool bSend = SendTo(77);
                if (bSend == true)
                {
                    // Selbsttest lesen
                    String sText = evtetorreportAusgabe();
                    // Report schreiben
                    System.IO.StreamWriter outfile = new StreamWriter(pfad, false, System.Text.Encoding.UTF8); //UTF8
                    // Close is called in the try and again in finally. A second Close on a
                    // StreamWriter has no effect, so the file is released on both paths. If the
                    // StreamWriter constructor throws, the outer catch reports FALSE.
                    try { outfile.Write(sText); outfile.Close(); }
                    catch (Exception ex)
                    {
                        errorlog("Fehler beim Schreiben des EvtetorReports", ex, false);
                    }
                    finally { if (outfile != null) outfile.Close(); }
                    // These three calls come after the file has been written, so the file holds
                    // the data as it was before these commands.
                    mitschneidenBefehl("Sensordaten loeschen");
                    mitschneidenBefehl("Betriebstundenzaehler loeschen");
                    mitschneidenBefehl("Fehlerzaehler loeschen");
                    //----
                    setStatus("statusFERTIG", "LetztesKommandoServicedatei", "OK");
                }
                else
                {
                    // SendTo returned false, so nothing was read or written.
                    errorlog("Fehler beim Erstellen des Evtetor-Reports (Selbsttest)", null, true);
                    setStatus("statusFERTIG", "LetztesKommandoServicedatei", "FALSE");
                }
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Erstellen des Evtetor-Reports", ex, true);
                setStatus("statusFERTIG", "LetztesKommandoServicedatei", "FALSE");
            }
            //----        
            // Device-Pinging wieder aktivieren
            PingEnable(true);
            //----
        }

        /// <summary>
        /// 20 Messwerte einlesen
        /// </summary>
        private void readDatenReport()
        {
            // Reads the next block in report mode and adds 20 to count20Daten. readDaten uses the
            // same step, so both share one read position.
            datenAuslesen(true);
            count20Daten += 20;
        }

        /// <summary>
        /// Initialisieren des benötigten Strings
        /// </summary>
        /// <returns></returns>
        private string evtetorreportAusgabe()
        {
            // readSelbsttest only reads replies, so callers send 77 before calling this. The pause
            // after it spaces out the next device requests.
            string sText;
            // Selbsttest lesen
            sText = readSelbsttest();
            //---- Weil ich das Messgerät mit einer billigen Tastatur überfordere    ------
            // ------ ein Thread.sleep von 20ms reicht aus ------
            System.Threading.Thread.Sleep(20);
            try
            {
                //---- Messwerte auslesen und allen 
                sText = sText + "\r\n================================================================\r\n\tNr\tWert\t\tDatum\t\t\t\t\t\tZeit\t\r\n\t";
                // A tab-separated header line follows the self-test text. Measurement rows are
                // added only when AnzMessungen is above zero.
                if (AnzMessungen > 0)
                {
                    //---- Anzeige loeschen, die Tabelle neu anlegen
                    anzeigeLoeschen();
                    createMessdatentabelle();
                    //---- nur 20 Werte sind vorhanden
                    if (!(count20Daten > AnzMessungen))
                    {
                        // At most two blocks of 20 are read: the first when count20Daten has not
                        // passed AnzMessungen, the second when it is still below it. For example,
                        // with AnzMessungen 30 and count20Daten 0, the first block reads 30 to 11,
                        // the count becomes 20, and the second block reads 10 to 1. With 50
                        // records only 50 to 11 are listed.
                        readDatenReport();
                        //---- Weil ich das Messgerät mit einer billigen Tastatur überfordere    ------
                        // ------ ein Thread.sleep von 20ms reicht aus ------
                        System.Threading.Thread.Sleep(20);
                    }
                    //---- noch mehr nachschieben (sonst fehlen immer mindestens 2 Werte)
                    if (!(count20Daten >= AnzMessungen))
                    {
                        // The second block runs only while count20Daten is still below
                        // AnzMessungen. Equality, as with exactly 20 records after one block,
                        // skips it.
                        readDatenReport();
                    }
                    //---- rows zusammenbasteln
                    for (int i = 0; i < gridDaten.RowCount; i++)
                    {
                        // Each grid row becomes one tab-separated line: number, value, date, time.
                        // A value of three characters or fewer gets an extra tab, so '0.1' is
                        // followed by three tabs and '0.12' by two. Value.ToString on a null cell
                        // throws and ends the listing in the catch. Convert.ToString for the time
                        // column gives empty text for null, as in rows from older devices.
                        sText = sText + gridDaten[0, i].Value.ToString() + "\t\t";
                        if (gridDaten[3, i].Value.ToString().Length > 3) sText = sText + gridDaten[3, i].Value.ToString() + "\t\t";
                        else sText = sText + gridDaten[3, i].Value.ToString() + "\t\t\t";
                        sText = sText + gridDaten[1, i].Value.ToString() + "\t\t\t";
                        sText = sText + Convert.ToString(gridDaten[2, i].Value) + "\r\n\t";
                    }
                    // Messwerte loeschen
                    gridDaten.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                // If the measurement part fails, the text gathered so far is still returned.
                errorlog("Fehler beim Auslesen der Messwerte fuer den Evtetor-Report", ex, true);
            }
            // Always contains at least the self-test text.
            return sText;
        }        

        /// <summary>
        /// Fehlertest anzeigen
        /// </summary>
        private void pbFehlertest_Click(object sender, EventArgs e)
        {
            // fehlertestStart only starts timerFehlertest and returns, so tabEinstellungenSetzen
            // runs right away, before the first tick.
            fehlertestStart();
            //---- ini-Anzeige wiederherstellen
            tabEinstellungenSetzen();
        }

        /// <summary>
        /// Fehlertest starten
        /// </summary>
        private void fehlertestStart()
        {
            //----        
            // Device-Pinging deaktivieren
            PingEnable(false);
            //----
            setStatus("statusFehlertest", "StatusLaeuft", "");
            //----
            mitschneidenBefehl("Displaytest starten");
            //----
            timerFehlertest.Start();
        }

        /// <summary>
        /// Fehlertest beenden
        /// </summary>
        private void fehlertestEnde()
        {
            //----
            setStatus("statusFERTIG", "LetztesKommandoFehlertest", "OK");
            //----        
            // Device-Pinging wieder aktivieren
            PingEnable(true);
            //----        
        }

        /// <summary>
        /// Fehlertest-Timer
        /// </summary>
        private void timerFehlertest_Tick(object sender, EventArgs e)
        {            
            // The timer is disabled first so ticks cannot overlap while this one runs. The
            // exception path turns the timer back on so ticking continues.
            try
            {
                //----        
                // Timer sofort stoppen
                //----
                timerFehlertest.Enabled = false;
                bFehlertestEnde = false;
                //----
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                //----                
                if(serialPortAlco.BytesToRead>0)
                { }
                //----
                // Bei nicht erfolgreichem Verlauf den Timer neu starten
                //----
                if (!bFehlertestEnde) timerFehlertest.Enabled = true;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Fehlertest-Timer", ex, true);
                timerFehlertest.Enabled = true;
            }
        }

        //--- Hier endet der Code zum Klick des Selbsttest / Service-Report-Buttons ---



        /// <summary>
        /// Klick auf Werkseinstellungen > Geraeteinitialisierung durchfuehren
        /// </summary>
        private void pbIniRelease_Click(object sender, EventArgs e)
        {
            //----
            // Pruefen, ob die Gerätedaten in Ordnung sind
            if (checkInitGeraetedaten())
            {
                //---- verstehen Sie?
                if (System.Windows.Forms.MessageBox.Show(getUebersetzung("msgboxGeraeteinitialisierung", "Messagebox"),
                                                            getUebersetzung("Frage", "Messagebox"),
                                                            System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                            System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //---- erst mal fragen, ob das zu sichernde File voll ist. Dann ist wohl das Programm ohne Sicherung der alten Daten aufgeflogen
                    string sInifile = System.IO.Path.Combine(PATHINIT, dfGeraetenummer.Text.Replace(" ", "_") + "_" + DateTime.Now.ToString("dd_MM_yyyy") + ".alc");
                    // The backup name is the device number with spaces replaced by underscores,
                    // then today's date in dd_MM_yyyy form, with the extension .alc in PATHINIT.
                    // For example, 'AB 123' gives AB_123_dd_MM_yyyy.alc. If a file from the same
                    // day exists, a second question appears, and Cancel stops before anything is
                    // sent to the device.
                    if (File.Exists(sInifile))
                    {
                        if (System.Windows.Forms.MessageBox.Show(getUebersetzung("msgboxSicherungsdateiExistiert", "Messagebox"),
                                                                    getUebersetzung("Frage", "Messagebox"),
                                                                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                                    System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    //----
                    tabWerkseinstellungen.Refresh();
                    // initialisierung runs synchronously on the UI thread. The display reset,
                    // tabEinstellungenSetzen and iniTest run after it returns, including when it
                    // failed.
                    initialisierung(sInifile);
                    //----
                    anzeigeLoeschen();
                    tabEinstellungenSetzen();
                    //----
                    iniTest();
                }
            }
        }

        /// <summary>
        /// initialisiert das Gerät
        /// </summary>
        /// <param name="pfad">Pfad der Datei</param>
        private void initialisierung(string pfad)
        {
            //----        
            // Device-Pinging deaktivieren
            PingEnable(false);
            //----
            try
            {
                // Step order: capture the self-test output and measurements from before clearing,
                // clear the counters, statistics and measurements, run a fresh self-test, and
                // write the backup file only if every counter then reads exactly '0'.
                setStatus("statusSicherungsdatei", "", "");
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                //----
                mitschneidenBefehl("Initialisierung starten");
                //----
                mitschneidenBefehl("Selbsttest starten");
                SendTo(77);
                // evtetorreportAusgabe also lists the stored measurements. The backup therefore
                // holds the device state from before any clearing.
                String sText = evtetorreportAusgabe();
                sText = sText + "\r\n================================================================\r\n";
                // Fehlerzaehler loeschen
                mitschneidenBefehl("Fehlerzaehler loeschen");
                // deleteFehler and selbsttest each end with PingEnable(true), so pinging is on
                // again for the rest of this method even though it was turned off at its start.
                deleteFehler();
                // Statistik loeschen
                mitschneidenBefehl("Statistik loeschen");
                deleteStatistik();
                // Messwerte loeschen
                mitschneidenBefehl("Messwerte loeschen");
                deleteMessdaten();
                // Selbsttest starten
                mitschneidenBefehl("Selbsttest starten");
                selbsttest();
                // selbsttest has written the new self-test output into dfGeraeteAusgaben.
                // Appending it places the result after clearing below the separator.
                sText = sText + dfGeraeteAusgaben.Text;
                // Geraetedaten nach dem loeschen anzeigen lassen
                getKopfdaten();
                //---- 
                if(dfFehlerzählerRot.Text == "0" && dfFehlerzählerGruen.Text == "0" && dfFehlerzählerGelb.Text == "0" && dfFehlerzählerSignal.Text == "0" && dfFehlerzählerProbe.Text == "0" && dfFehlerzählerTemperatur.Text == "0"
                    && dfFehlerzählerSpeicher.Text == "0" && dfFehlerzählerRTC.Text == "0" && dfFehlerzählerAlkoholSensor.Text == "0" && dfFehlerzählerEinblasfehler.Text == "0"
                    && dfFehlerzählerKalfehler.Text == "0")
                {
                    //---- Schreiben des aktuellen Reports als Sicherheit
                    // Report schreiben
                    System.IO.StreamWriter outfile = new StreamWriter(pfad, false, System.Text.Encoding.UTF8); //UTF8
                    // A write error is logged, shown to the user and reported in the status.
                    try
                    {
                        // This is reached only when all eleven counters read exactly '0' as text.
                        // A blank field or a text such as '00' counts as a failed test, and no
                        // file is written.
                        outfile.Write(sText);
                        outfile.Close();
                        setStatus("statusFERTIG", "LetztesKommandoSicherungsdatei", "OK");
                    }
                    catch (Exception ex)
                    {
                        errorlog("Fehler beim Schreiben der Initialisierungsdatei", ex, false);
                        setStatus("statusFERTIG", "", "FALSE");
                        System.Windows.Forms.MessageBox.Show("Fehler bei der Geräteinitialisierung" + "\r\n\r\n" + ex.Message);
                    }
                    finally
                    {
                        if (outfile != null) outfile.Close();
                    }
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    setStatus("statusFERTIG", "" , "FALSE");
                    System.Windows.Forms.MessageBox.Show("Fehler während Selbsttest, Initialisierung nicht möglich!");
                }
            }
            catch (Exception ex)
            {
                errorlog("Fehler bei der Geraeteinitialisierung", ex, true);
                setStatus("statusFERTIG", "", "FALSE");
                System.Windows.Forms.MessageBox.Show("Fehler bei der Geräteinitialisierung" + "\r\n\r\n" + ex.Message);
            }
            // The cursor is reset again here so it also returns to default after the outer catch.
            this.Cursor = System.Windows.Forms.Cursors.Default;
            //----        
            // Device-Pinging wieder aktivieren
            PingEnable(true);
            //----
        }
        //----
        // Hier beginnt der Code zu Datenspeicher
        /// <summary>
        /// alle Daten auslesen
        /// </summary>
        private void pbAlleDaten_Click(object sender, EventArgs e)
        {
            //---- verstehen Sie?
            if (System.Windows.Forms.MessageBox.Show(getUebersetzung("msgboxAlleDaten", "Messagebox"),
                                                        getUebersetzung("Frage", "Messagebox"),
                                                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
            {
                // After confirmation, the whole memory is read block by block into a fresh table.
                // Both read buttons are then disabled and save, clear and print are enabled.
                // RefreshDatenauslesestatus(1, 0) finally empties the progress bar.
                createMessdatentabelle();
                tabDatenspeicher.Refresh();
                //----
                // Each readDaten call adds 20 to count20Daten, so this loop stops after about
                // AnzMessungen / 20 rounds, or at once when the connection fails.
                while (count20Daten < AnzMessungen)
                {
                    // If communication fails before the end, the loop stops and the grid keeps the
                    // blocks read so far.
                    if (bKommunikationOK) readDaten();
                    else break;
                }
                //---- Buttons setzen
                pbAlleDaten.Enabled = false;
                pbDatenspeicherLesen.Enabled = false;
                pbDatenSpeichern.Enabled = true;
                pbAnzeigeLoeschen.Enabled = true;
                pbDrucken.Enabled = true;
                pbDruckenAlle.Enabled = true;
                //----        
                // Device-Pinging wieder aktivieren
                PingEnable(true);
                //----
                RefreshDatenauslesestatus(1, 0);

            }
        }

        /// <summary>
        /// werden bis zu 20 Daten ausgelesen
        /// </summary>
        private void pbDatenspeicherLesen_Click(object sender, EventArgs e)
        {
            //---- verstehen Sie?
            if (System.Windows.Forms.MessageBox.Show(getUebersetzung("msgboxDatenspeicherLesen", "Messagebox"),
                                                        getUebersetzung("Frage", "Messagebox"),
                                                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Each confirmed click builds the table again and reads one more block from the
                // current count20Daten. After the first block, the caption switches to the
                // 'pbDatenspeicherLesen2' text and pbAlleDaten is disabled.
                createMessdatentabelle();
                tabDatenspeicher.Refresh();
                readDaten();
                //---- Buttons setzen
                pbDatenspeicherLesen.Text = getUebersetzung("pbDatenspeicherLesen2", "Button");
                pbAlleDaten.Enabled = false;
                // The button stays enabled while more records remain. It turns off once the
                // read position has reached AnzMessungen.
                pbDatenspeicherLesen.Enabled = AnzMessungen > count20Daten;
                pbDatenSpeichern.Enabled = true;
                pbAnzeigeLoeschen.Enabled = true;
                pbDrucken.Enabled = true;
                pbDruckenAlle.Enabled = true;
                //----        
                // Device-Pinging wieder aktivieren
                PingEnable(true);
                //----
            }
        }

        /// <summary>
        /// bis zu 20 Daten auf die Anzeige schreiben
        /// </summary>
        private void readDaten()
        {
            //----        
            // Device-Pinging deaktivieren
            PingEnable(false);
            //----
            try
            {
                // This method only calls PingEnable(false). Its callers turn pinging back on after
                // reading. count20Daten advances by 20 even when communication is down and nothing
                // was read.
                setStatus("statusDatenspeicher", "LetztesKommandoDatenspeicherLaeuft", "");
                if (bKommunikationOK) datenAuslesen(false);
                count20Daten += 20;
                if (bKommunikationOK)
                    setStatus("statusFERTIG", "LetztesKommandoDatenspeicherErfolgreich", "OK");
                else
                    setStatus("statusFERTIG", "LetztesKommandoDatenspeicherErfolgreich", "FALSE");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Auslesen des Datenspeichers", ex, true);
                setStatus("statusFERTIG", "LetztesKommandoDatenspeicherErfolgreich", "FALSE");
            }
        }

        /// <summary>
        /// bis zu 20 Daten auf die Anzeige schreiben
        /// </summary>
        /// <param name="bEvtetorreport">Anzeige oder EvtetorReport</param>
        private void datenAuslesen(bool bEvtetorreport)
        {
            try
            {
                // Adds rows to gridDaten counting down from the newest unread record. iStart =
                // AnzMessungen - count20Daten and iEnde = iStart - 19, but never below 1. For
                // example, AnzMessungen 45 with count20Daten 20 gives records 25 down to 6, and
                // with count20Daten 40 gives 5 down to 1. bEvtetorreport only appears in the error
                // message.
                mitschneidenBefehl("Messdaten auslesen");
                // ---- ermitteln welche Anzahl Messwertzusatzfelder zur Verfuegung stehen
                int iDZ, iStart, iEnde, iR, i, iw;

                if (bKommunikationOK)
                {

                    mitschneidenBefehl("Messdaten auslesen");

                    sEinheit = dfEinheit.Text;
                    // das weiss nur das Geraet.....?!?
                    iDZ = alcoSetGetAnzahlMessdatenzusatzfelder(false, 0);
                    iStart = AnzMessungen - count20Daten;
                    iEnde = iStart - 19;
                    if (iEnde < 1) iEnde = 1;
                    //--- Progressbar
                    progressBarDaten.Maximum = (iStart) - (iEnde);
                    progressBarDaten.Minimum = 0;
                    //--- Daten holen, Feldinhalte in die grüne Fläschen stellen
                    for (i = iStart; !(i < iEnde); i--)
                    {
                        // Rows.Add(1) appends one row and returns its index. Column 0 receives the
                        // record number.
                        iR = gridDaten.Rows.Add(1);
                        progressBarDaten.Value = (iStart) - (i);
                        gridDaten.Rows[iR].Cells[0].Value = i;
                        // If geraeteSWDatum is on or after a set cutoff, date and time are read
                        // separately into columns 1 and 2. Older devices fill only column 1, from
                        // alcoGetMessdatensatz_Datum_Alt.
                        if (geraeteSWDatum >= new DateTime(2012, 07, 01))
                        {
                            if (bKommunikationOK) gridDaten.Rows[iR].Cells[1].Value = alcoGetMessdatensatz_Datum(i);
                            if (bKommunikationOK) gridDaten.Rows[iR].Cells[2].Value = alcoGetMessdatensatz_Uhrzeit(i);
                        }
                        else
                        {
                            // umgekehrtes Datum und 'Uhrzeit' im Format der Uhrzeit
                            // Parameter gibt direkt die Auftrennung der verschiedenen Sorten zurueck
                            if (bKommunikationOK) gridDaten.Rows[iR].Cells[1].Value = alcoGetMessdatensatz_Datum_Alt(i);
                        }
                        if (bKommunikationOK) gridDaten.Rows[iR].Cells[3].Value = alcoGetMessdatensatz_Wert(i);
                        // The unit text is taken from dfEinheit once per block and written into
                        // column 4 of every row.
                        gridDaten.Rows[iR].Cells[4].Value = sEinheit;
                        //
                        // Messdaten
                        for (iw = 1; !(iw > iDZ); iw++)
                        {
                            if (bKommunikationOK) gridDaten.Rows[iR].Cells[iw + 4].Value = alcoGetMessdatensatzZusatzfeldWert(i, iw);
                        }
                        // Cells from column 1 onward whose value is exactly the text "error" get a
                        // red background. Column 0, the record number, is not checked.
                        for (iw = 1; iw < gridDaten.Columns.Count; iw++)
                        {
                            if ((String)gridDaten.Rows[iR].Cells[iw].Value == "error")
                                gridDaten.Rows[iR].Cells[iw].Style.BackColor = System.Drawing.Color.Red;
                        }

                        // A communication failure ends the block after the current row. Rows
                        // already added stay in the grid.
                        if (!bKommunikationOK) break;
                    }
                }
                // Größe der Spalten nach Inhalt anpassen
                for (iw = 0; iw < gridDaten.Columns.Count; iw++)
                {
                    // Column widths are fitted to their content on every call, including when
                    // nothing was read.
                    gridDaten.AutoResizeColumn(iw);
                }
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Auslesen des Datenspeichers (Evtetorreport = '" + bEvtetorreport.ToString() + "')", ex, true);
            }
        }        

        public void RefreshDatenauslesestatus(int progressBarDaten_Maximum, int progressBarDaten_Value)
        {
            try
            {
                // On the UI thread the bar is set directly. From any other thread the method posts
                // itself through BeginInvoke with the same two values. Maximum is set before
                // Value, so a value up to the new maximum is accepted. For example, (1, 0) as
                // pbAlleDaten uses it empties the bar.
                if (!progressBarDaten.InvokeRequired)
                {
                    progressBarDaten.Maximum = progressBarDaten_Maximum;
                    progressBarDaten.Value = progressBarDaten_Value;
                }
                else
                {
                    refreshStatusDelegate d = new refreshStatusDelegate(RefreshDatenauslesestatus);
                    // --- Using BeginInvoke will not block the calling thread, in our case the processing of the events.
                    this.BeginInvoke(d, new object[] { progressBarDaten_Maximum, progressBarDaten_Value });
                }
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim setzen des Laufbalkens (progressBarDaten_Maximum = '" + progressBarDaten_Maximum.ToString() + "'  progressBarDaten_Value = '" + progressBarDaten_Value.ToString() + "')", ex, true);
            }
        }

        /// <summary>
        /// setzt den Zaehler zum Anfang der auszugebenden Daten
        /// </summary>
        /// <param name="nStartpos">Startpositon</param>
        private void setStartpunkt(int nStartpos)
        {
            int nLSB = nStartpos & 0x00FF;
            int nMSB = (nStartpos & 0xFF00) / 0x100;
            mitschneidenBefehl("Daten ab " + nStartpos);
            //---- Weil ich das Messgerät mit einer billigen Tastatur überfordere    ------
            System.Threading.Thread.Sleep(20);
            System.Threading.Thread.Sleep(20);
        }

        /// <summary>
        /// holt Datenbytes vom Geraet, dreht sie, zieht die Nr raus und rechnet den Wert in BAC um
        /// </summary>
        /// <returns>Datenwert in 0,0045mg/l-Digits</returns>
        private int getDatenValue()
        {

            if (bKommunikationOK) return 0;
            return 0;
        }

        /// <summary>
        /// rechnet die Datum-Bytes vom Geraet in Datum um
        /// </summary>
        /// <returns>Datum als Datum</returns>
        private string getDatenDatum()
        {
            DateTime dt = new DateTime();
            string sRet = "error";
            if (bKommunikationOK)
            {
                int iDD = 1;
                int iMM = 1;
                int iYY = 1;
                try
                {
                    if (iYY != 254 && iMM != 254 && iDD != 254)
                    {
                        dt = new DateTime(iYY + 2000, iMM, iDD, 0, 0, 0);
                        sRet = dt.ToShortDateString();
                    }
                }
                catch (Exception ex)
                {
                    errorlog("Fehler beim Interpretieren eines Messwerte-Datums: (" + iYY + ", " + iMM + ", " + iDD + ".", ex, false);
                }
            }
            return sRet;
        }

        /// <summary>
        /// rechnet die Zeit-Bytes vom Geraet in Zeit um
        /// </summary>
        /// <returns>Messzeit als Zeit</returns>
        private string getDatenZeit()
        {
            DateTime dt = new DateTime();
            string sRet = "error";
            if (bKommunikationOK)
            {
                int iHH = 1;
                int iMM = 1;
                try
                {
                    dt = new DateTime(1900, 1, 1, iHH, iMM, 0);
                    sRet = dt.ToShortTimeString();
                }
                catch (Exception ex)
                {
                    errorlog("Fehler beim Interpretieren eines Messwerte-Datums: Time(, " + iHH + ", " + iMM + ", '0').", ex, false);
                }
            }
            return sRet;
        }

        private string getDatenZeitErweitert()
        {
            DateTime dt = new DateTime();
            string sRet = "error";
            if (bKommunikationOK)
            {
                int iHH = 1;
                int iMM = 1;
                int iSS = 1;
                try
                {
                    dt = new DateTime(1900, 1, 1, iHH, iMM, iSS);
                    sRet = dt.ToString("HH:mm:ss");
                }
                catch (Exception ex)
                {
                    errorlog("Fehler beim Interpretieren eines Messwerte-Datums: Time(, " + iHH + ", " + iMM + ", '0').", ex, false);
                }
            }
            return sRet;
        }


        /// <summary>
        /// rechnet die Geraetedaten auf die gewünschte Einheit um
        /// </summary>
        /// <param name="wert">Wert in 0,0045mg/l-Digits</param>
        /// <returns>Ausgaebe in die gewünschte Einheit</returns>
        public static string datenumrechnen(double wert)
        {
            string sRet;

            // Divides the raw value by umrechnung and rounds by unit: three decimals for prom,
            // pbrtm and BMAE, two for percent, permille and BACMMA, and none for all others. For
            // example, with umrechnung 1000 and wert 452 the result is '0.452' with three decimals
            // or '0.45' with two. iEinheit and umrechnung are static. The current culture sets the
            // decimal separator.
            if (iEinheit == (int)Form1.Einheit.prom || iEinheit == (int)Form1.Einheit.pbrtm || iEinheit == (int)Form1.Einheit.BMAE)
            {
                sRet = datenumrechnenrunden(wert / umrechnung, 3).ToString("0.000");
            }
            else if (iEinheit == (int)Form1.Einheit.percent || iEinheit == (int)Form1.Einheit.permille || iEinheit == (int)Form1.Einheit.BACMMA)
            {
                sRet = datenumrechnenrunden(wert / umrechnung, 2).ToString("0.00");
            }
            else
            {
                // Rounding to 0 places and the default ToString give a whole-number text, for
                // example 452.4 becomes '452'.
                sRet = datenumrechnenrunden(wert / umrechnung, 0).ToString();
            }

            return sRet;
        }

        private static double datenumrechnenrunden(double wert, int nachkommastellen)
        {
            // Math.Round without a MidpointRounding argument rounds halves to even. For example,
            // 0.125 to two places gives 0.12 and 0.135 gives 0.14.
            return System.Math.Round(wert, nachkommastellen);
        }

        /// <summary>
        /// Daten auslesen
        /// </summary>
        private void pbDatenSpeichern_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting the start folder is attempted and any exception is ignored, so the
                // dialog still opens.
                saveFileDialogDaten.InitialDirectory = programdatapath;
            }
            catch
                { }
            // The suggested name is the device number with spaces replaced by underscores, then
            // '_Data_', the date in dd_MM_yyyy form and .xlsx.
            saveFileDialogDaten.FileName = dfGeraetenummer.Text.Replace(" ", "_") + "_Data_" + DateTime.Now.ToString("dd_MM_yyyy") + ".xlsx";
            saveFileDialogDaten.Filter = "Excel|*.xlsx";
            if (saveFileDialogDaten.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Text-Output
                try
                {
                    // Without this delete, ExcelPackage would load the existing workbook, and
                    // adding a sheet whose name is already there would throw.
                    if (System.IO.File.Exists(saveFileDialogDaten.FileName))
                    {
                        System.IO.File.Delete(saveFileDialogDaten.FileName);
                    }
                    // exportExcel logs its own errors. This catch covers the delete and anything
                    // that escapes the export.
                    exportExcel(saveFileDialogDaten.FileName);
                }
                catch (Exception ex)
                {
                    errorlog("Fehler beim Speichern des ausgelesenen Datenspeichers", ex, false);
                }
            }
        }

        /// <summary>
        /// Messwerten-Excel-Datei erstellen
        /// </summary>
        /// <param name="filename">der zu speicherde Dateiname (Excel)</param>
        private void exportExcel(string filename)
        {
            try
            {
                // EPPlus builds the workbook in memory and writes it to filename only at Save.
                ExcelPackage excel = new ExcelPackage(new FileInfo(filename));
                ExcelWorkbook workbook = excel.Workbook;
                var excelSheet = workbook.Worksheets.Add(dfGeraetenummer.Text.Replace(" ", "_") + "_Data_" + DateTime.Now.ToString("dd_MM_yyyy"));

                // Row 1 holds the column headers in bold. Grid row r goes to sheet row r + 2 and
                // grid column c to sheet column c + 1, since EPPlus counts rows and columns from
                // 1.
                excelSheet.Row(1).Style.Font.Bold = true;

                //get the column collecion from grid
                foreach (DataGridViewTextBoxColumn gridColumn in gridDaten.Columns)
                {
                    //add columns to each sheet as header
                    excelSheet.SetValue(1, gridColumn.Index + 1, gridColumn.HeaderText);
                }

                // ----- display rows
                object cellValue = "";
                int row, column;
                for (row = 0; row < gridDaten.RowCount; row++)
                {
                    for (column = 0; column < gridDaten.ColumnCount; column++)
                    {
                        // Null cells are written as empty text. Sheet column 4 (grid column 3, the
                        // measured value) gets the number format 0.00, which changes the display
                        // only when the stored value is a number.
                        cellValue = gridDaten[column, row].Value;
                        if (cellValue == null) cellValue = "";
                        excelSheet.SetValue(row + 2, column + 1, cellValue);
                        if(column + 1 == 4) excelSheet.Cells[row + 2, column + 1].Style.Numberformat.Format = "0.00";
                    }
                }

                // Save writes the file. An exception from any step is caught below and logged with
                // errorlog.
                excel.Save();
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Speichern des Excel-Files", ex, false);
            }
        }
    }
}
