/*
 * Connects a Windows Forms window to a measuring device over the serial port serialPortAlco,
 * checks the device data typed into its fields, and writes settings to the device. verbinden or
 * verbindenStartcenter opens the port and starts timerConnect. Each connect tick sends command 2
 * with a software code until SendTo reports success; then verbunden unlocks the UI, the header
 * data is read, and timerPing starts. Pings that fail twice, or bKommunikationOK going false, lead
 * to trennen and getrennt, which close the port and reset the UI. Writes to the device are wrapped
 * in PingEnable(false) and PingEnable(true) so the ping timer does not send a ping in the middle
 * of them.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Fennetro
{
    public partial class Form1
    {

        /// <summary>
        /// Toggles the link. If the port is closed it is opened and the handshake is started; if it
        /// is open, the handshake timer is stopped and the port is closed. Either way the device
        /// data tab is selected afterwards. Any exception, such as a missing or busy port, ends in
        /// the catch, which logs it and enables the connect button again.
        /// </summary>
        private void verbinden()
        {
            try
            {
                // timerConnect_Tick stops as soon as this flag is false, and timerPing_Tick
                // disconnects, so the flag is set to true before the port is opened.
                bKommunikationOK = true;
                mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
                //
                if (serialPortAlco.IsOpen == false)
                {
                    // The || short-circuits: when bMesgBox is false no dialog appears and opening
                    // goes ahead at once.
                    if ((bMesgBox == false) || (MessageBox.Show(getUebersetzung("msgboxEinschalten", "Messagebox"), software, MessageBoxButtons.OK) == DialogResult.OK))
                    {
                        // Old values and red marks are cleared, and the tick counter shown in
                        // lbStatus2 restarts at 0 for the new handshake.
                        FelderLöschen();
                        anzeigeLoeschen();
                        timerConnectCount = 0;
                        if (bAuto)
                        {
                            // In auto mode the method waits for thrConnection to end and pauses
                            // 100 ms. It then builds the port name from the number that was found,
                            // so an iPortFound of 3 gives "COM3".
                            thrConnection.Join();
                            bBreakConn = true;
                            System.Threading.Thread.Sleep(100);
                            serialPortAlco.PortName = "COM" + iPortFound;
                        }
                        else
                        {
                            serialPortAlco.PortName = CURRPORT;
                        }
                        // Open throws if the port is missing or already in use, and then none of
                        // the UI changes below are made.
                        serialPortAlco.Open();
                        timerConnect.Start();
                        // The COM port menu stays locked while the port is open, so the port name
                        // cannot change under an open connection.
                        menitemCOMPort.Enabled = false;
                        pbGeraetMessmodus.Enabled = true;
                        //
                        bBreakConn = false; // wichtig, dass COMPort gesucht werden kann !!!
                        //
                    }
                }
                else
                {
                    // The connect timer is stopped before Close, so no handshake tick sends on a
                    // port that is being closed.
                    timerConnect.Stop();
                    System.Threading.Thread.Sleep(500);
                    serialPortAlco.Close();
                    System.Threading.Thread.Sleep(500);
                    menitemCOMPort.Enabled = true;
                }
                tabControl1.SelectedTab = tabGeraetedaten;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Verbinden mit Geraet", ex, true);
                MessageBox.Show(ex.Message);
                pbGeraetMessmodus.Enabled = false;
                pbVerbind.Enabled = true;
            }
        }

        /// <summary>
        /// Like verbinden, but it always uses CURRPORT, shows no dialog, and retries when an
        /// exception occurs. There are up to 20 attempts with 500 ms between them, which is about
        /// 9.5 s of waiting in all. The loop leaves after the first attempt that throws nothing. If
        /// the port was already open, that single attempt closes it.
        /// </summary>
        private void verbindenStartcenter()
        {
            int I;
            for (I = 0; I < 20; I++)
            {
                try
                {
                    bKommunikationOK = true;
                    mitschneidenBefehl("_bKommunikationOK: " + bKommunikationOK.ToString());
                    if (serialPortAlco.IsOpen == false)
                    {
                        // The connect button stays disabled during the retries; in this method it
                        // is enabled again only after the last attempt fails.
                        pbVerbind.Enabled = false;
                        FelderLöschen();
                        anzeigeLoeschen();
                        timerConnectCount = 0;
                        serialPortAlco.PortName = CURRPORT;
                        serialPortAlco.Open();
                        timerConnect.Start();
                        menitemCOMPort.Enabled = false;
                        pbGeraetMessmodus.Enabled = true;
                    }
                    else
                    {
                        timerConnect.Stop();
                        System.Threading.Thread.Sleep(500);
                        serialPortAlco.Close();
                        System.Threading.Thread.Sleep(500);
                        menitemCOMPort.Enabled = true;
                    }
                    tabControl1.SelectedTab = tabGeraetedaten;
                    break;
                }
                catch (Exception ex)
                {
                    // Attempts 0 to 18 are logged and followed by a 500 ms wait. Attempt 19 is the
                    // 20th and last: its error goes to the error log and a message box, and no
                    // further attempt is made.
                    if (I < 19)
                    {
                        mitschneidenBefehl("_Try Connect");
                        mitschneidenBefehl(ex.ToString());
                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        errorlog("Fehler beim Verbinden mit Geraet", ex, true);
                        MessageBox.Show(ex.Message);
                        pbVerbind.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Empties every display field and edit field of device data and resets their background
        /// colour, so no red mark left by an earlier check stays on an empty field. Called before
        /// connecting and again by getrennt.
        /// </summary>
        private void FelderLöschen()
        {
            DatenfeldLöschen(dfGeraetetyp);
            DatenfeldLöschen(dfGeraetenummer);
            DatenfeldLöschen(dfSoftwareVersion);
            DatenfeldLöschen(dfAnzMesswerte);
            DatenfeldLöschen(dfAnzNull);
            DatenfeldLöschen(dfName);
            DatenfeldLöschen(dfFamilie);
            DatenfeldLöschen(dfVersion);

            DatenfeldLöschen(dfGeraetAnzMessungen);
            DatenfeldLöschen(dfGeraetAnz1mgl);
            DatenfeldLöschen(dfGeraetKonzentration);
            DatenfeldLöschen(dfEinheit);
            DatenfeldLöschen(dfSprache);
            DatenfeldLöschen(dfDatum);
            DatenfeldLöschen(dfUhrzeit);
            DatenfeldLöschen(dfTastenTon);
            DatenfeldLöschen(dfNexKal);
            DatenfeldLöschen(dfKalIntegral);
            DatenfeldLöschen(dfFlowkorrektur);
            DatenfeldLöschen(dfSensorNr);
            DatenfeldLöschen(dfEinblasvolumen);

            DatenfeldLöschen(dfFehlerzählerRot);
            DatenfeldLöschen(dfFehlerzählerGruen);
            DatenfeldLöschen(dfFehlerzählerGelb);
            DatenfeldLöschen(dfFehlerzählerSignal);
            DatenfeldLöschen(dfFehlerzählerProbe);
            DatenfeldLöschen(dfFehlerzählerTemperatur);
            DatenfeldLöschen(dfFehlerzählerSpeicher);
            DatenfeldLöschen(dfFehlerzählerRTC);
            DatenfeldLöschen(dfFehlerzählerAlkoholSensor);
            DatenfeldLöschen(dfFehlerzählerEinblasfehler);
            DatenfeldLöschen(dfFehlerzählerKalfehler);

            DatenfeldLöschen(dfGeraeteAusgaben);

            DatenfeldLöschen(dfEdGeraeteNummer);
            DatenfeldLöschen(dfEdSensorNummer);
            DatenfeldLöschen(dfEdProbenahme);
            DatenfeldLöschen(dfEdPBCLOT);
            DatenfeldLöschen(dfEdEinblas);
            //
            DatenfeldLöschen(dfAnzahlMessungen);
            DatenfeldLöschen(dfAnzahlNullMessungen);
            //
            cbEditEinheit.SelectedItem = null;
            cbEditSprache.SelectedItem = null;
            DatenfeldLöschen(dfEditDatum);
            DatenfeldLöschen(dfEditUhrzeit);
            DatenfeldLöschen(dfKalibrierkonzentration);
            DatenfeldLöschen(dfKalibrierintervall);
            DatenfeldLöschen(dfLetzteKal);
            DatenfeldLöschen(dfNaechsteKal);
            DatenfeldLöschen(dfEdKalIntegral);
            DatenfeldLöschen(dfEdFlowkorrektur);          
        }

        /// <summary>
        /// Resets the background as well as the text, because the check methods paint invalid
        /// fields red and only this method or a passing check clears that mark.
        /// </summary>
        private void DatenfeldLöschen(System.Windows.Forms.TextBox df)
        {
            df.Text = "";
            df.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// The connected state of the UI, the reverse of getrennt: connecting is locked, while
        /// measuring mode, power off and the tabs are unlocked.
        /// </summary>
        private void verbunden()
        {          
            pbVerbind.Enabled = false;
            menitemGeraetVerbinden.Enabled = false;
          
            pbGeraetMessmodus.Enabled = true;
            menitemGeraetTrennen.Enabled = true;

            pbGeraetAus.Enabled = true;
            menitemGeraetAusschalten.Enabled = true;
            
            // bFound is what pbGeraetMessmodus_Click passes to messmodus to decide whether command
            // 3 is sent to the device.
            bFound = true;

            tabControl1.Enabled = true;
        }

        /// <summary>
        /// Ends the session through messmodus, then stops the port search: timerPortSearch is
        /// turned off, bBreakConn is set, and the port lists are emptied.
        /// </summary>
        private void pbGeraetMessmodus_Click(object sender, EventArgs e)
        {
            messmodus(bFound);
            timerPortSearch.Enabled = false;
            //
            bBreakConn = true;
            //
            timerPortSearch.Enabled = false;
            pbGeraetMessmodus.Enabled = false;
            pbVerbind.Enabled = true;
            // The port lists are replaced with empty arrays instead of null.
            straAvailPorts = new string[0];
            straNewPorts = new string[0];
        }

        /// <summary>
        /// Leaves the device session. If bConnected is true, command 3 with argument 0 is sent; if
        /// not, the connect timer is stopped, because a handshake may still be retrying. Both paths
        /// end in getrennt and a "no device" status.
        /// </summary>
        private void messmodus(bool bConnected)
        {
            try
            {
                // Pings are switched off first, so the ping timer does not act while the port is
                // being closed.
                PingEnable(false);
                if (bConnected)
                {
                    mitschneidenBefehl("Geraet in Messmodus");
                    // The UI is reset whether or not the device acknowledged the switch to
                    // measuring mode, as the caller enables connecting again either way.
                    SendTo(3, 0);
                    getrennt();
                }
                else
                {
                    timerConnect.Stop();
                    getrennt();
                }
                setStatus("statusAngeschlossenesGeraet", "statusKeinGeraet", "OK");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Schalten des Geraetes in den Messmodus", ex, true);
            }
        }

        /// <summary>
        /// Asks for confirmation; only OK leads to trennen, and Cancel leaves the device connected.
        /// </summary>
        private void pbGeraetAus_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(getUebersetzung("msgboxAusschalten", "Messagebox"), getUebersetzung("Frage", "Messagebox"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                trennen();
            }
        }

        /// <summary>
        /// Switches the device off and disconnects. Command 75 is sent only while bKommunikationOK
        /// is true, so when this is called because the ping timer saw a dead link, only the local
        /// port and UI are reset. When called from pingen after two failed pings, the flag may
        /// still be true and the command is attempted.
        /// </summary>
        private void trennen()
        {
            try
            {
                PingEnable(false);
                setStatus("statusGeraetAusschalten", "", "");
                mitschneidenBefehl("Geraet ausschalten");
                if (bKommunikationOK) SendTo(75);
                getrennt();
                setStatus("statusAngeschlossenesGeraet", "statusKeinGeraet", "OK");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Ausschalten des Geraets", ex, true);
            }
        }

        /// <summary>
        /// The disconnected state of the UI: connect is unlocked, device actions and the tabs are
        /// locked, the port is closed, and all fields and the display are cleared. Called after
        /// every way of ending a session.
        /// </summary>
        private void getrennt()
        {        
            // Button
            pbVerbind.Enabled = true;
            menitemGeraetVerbinden.Enabled = true;

            pbGeraetMessmodus.Enabled = false;
            menitemGeraetTrennen.Enabled = false;

            pbGeraetAus.Enabled = false;
            menitemGeraetAusschalten.Enabled = false;

            // Tabs
            tabControl1.SelectedTab = tabEvtetor;
            // The start tab is selected before the tab control is disabled, so the device tabs
            // cannot be reached while no device is connected.
            tabControl1.Enabled = false;

            // MenueOptionen
            menitemCOMPort.Enabled = true;

            // Port schliessen
            serialPortAlco.Close();

            // Anzeige löschen
            anzeigeLoeschen();

            // Button in Registerkarte 'Messungen'
            pbAlleDaten.Enabled = true;
            pbDatenspeicherLesen.Enabled = true;
            // The caption of the read button is set back to its translated default text.
            pbDatenspeicherLesen.Text = getUebersetzung("pbDatenspeicherLesen", "Button");
            pbDatenSpeichern.Enabled = false;
            pbAnzeigeLoeschen.Enabled = false;
            pbDrucken.Enabled = false;
            pbDruckenAlle.Enabled = false;

            // Registerkarte 'Loginfo'
            dfGeraeteAusgaben.Clear();
            pbDevicePrint.Enabled = false;

            // Felder löschen
            FelderLöschen();

            // IniStatus is hidden until the next session.
            IniStatus.Visible = false;
        }

        /// <summary>
        /// Writes the edited numbers to the device. PingEnable(true) runs after the try and catch,
        /// so pinging starts again even when a write throws.
        /// </summary>
        private void setGeraetedaten()
        {
            PingEnable(false);
            setStatus("statusGeraeteDaten", "StatusLaeuft", "");
            try
            {
                mitschneidenBefehl("Gerätenummer setzen");
                // The numbers are written in a fixed order, and the chain stops at the first write
                // that reports failure; the status then reports FALSE.
                bool res = alcoSetGetGeraetenummer(true);
                if (res) res = alcoSetGetSensornummer(true);
                if (res) res = alcoSetGetProbenahmenummer(true);
                if (res) res = alcoSetGetPCBnummer(true);
                if (res) res = alcoSetGetEinblasvolumen(true);
                setStatus("statusFERTIG", "LetztesKommandoGeraetedaten", res ? "OK" : "FALSE");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Setzen der Geraetedaten", ex, true);
                setStatus("statusFERTIG", "LetztesKommandoGeraetedaten", "FALSE");
            }
            PingEnable(true);
        }

        /// <summary>
        /// The edit fields are checked first. The confirmation, the writes and the refresh through
        /// tabEinstellungenSetzen happen only if every field is valid.
        /// </summary>
        private void pbInitialisieren_Click(object sender, EventArgs e)
        {
            if (checkEditGeraetedaten())
            {
                if (MessageBox.Show(getUebersetzung("msgboxInitdaten", "Messagebox"), getUebersetzung("Frage", "Messagebox"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The tab is refreshed so it is repainted before the blocking writes begin.
                    tabWerkseinstellungen.Refresh();
                    setGeraetedaten();
                    tabEinstellungenSetzen();
                }
            }
        }

        /// <summary>
        /// Checks the edit fields in a fixed order and stops at the first one that is invalid.
        /// Fields checked before it are set back to normal, the failing field turns red, and fields
        /// after it keep their colour. For example, if the sensor number is "a123456", the device
        /// number field turns white, the sensor field turns red, and msgboxFalscheSensorNummer is
        /// shown. The method returns true only if every check passes.
        /// </summary>
        private bool checkEditGeraetedaten()
        {
            bool res = false;
            string sFehlertext = "";
            if (checkGeraetenummer(true))
            {
                dfEdGeraeteNummer.BackColor = System.Drawing.SystemColors.Window;
                if (checkSensornummer(true))
                {
                    dfEdSensorNummer.BackColor = System.Drawing.SystemColors.Window;
                    if (checkProbenahme(true))
                    {
                        dfEdProbenahme.BackColor = System.Drawing.SystemColors.Window;
                        if (checkPBCLOT(true))
                        {
                            dfEdPBCLOT.BackColor = System.Drawing.SystemColors.Window;
                            if (checkEinblas(true))
                            {
                                dfEdEinblas.BackColor = System.Drawing.SystemColors.Window;
                                res = true;
                            }
                            else
                            {
                                sFehlertext = "msgboxFalschesFlow";
                                dfEdEinblas.BackColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            sFehlertext = "msgboxFalschePCBLOT";
                            dfEdPBCLOT.BackColor = System.Drawing.Color.Red;
                        }                            
                    }
                    else
                    {
                        sFehlertext = "msgboxFalscheProbenahme";
                        dfEdProbenahme.BackColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    sFehlertext = "msgboxFalscheSensorNummer";
                    dfEdSensorNummer.BackColor = System.Drawing.Color.Red;
                }
            }
            else
            {
                sFehlertext = "msgboxFalscheGeraeteNummer";
                dfEdGeraeteNummer.BackColor = System.Drawing.Color.Red;
            }
            if (!res) MessageBox.Show(getUebersetzung(sFehlertext, "Messagebox"));

            return (res);
        }

        /// <summary>
        /// Unlike checkEditGeraetedaten, every check runs here, and each result colours both the
        /// display field and its edit field. With bEdit false, the sampling check and the LOT check
        /// always pass, so those two edit fields always end up with the normal colour. Exceptions
        /// are shown in a message box instead of the error log.
        /// </summary>
        private void checkGeraetedaten()
        {
            try
            {
                if (checkGeraetenummer(false))
                {
                    dfGeraetenummer.BackColor = System.Drawing.SystemColors.Window;
                    dfEdGeraeteNummer.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    dfGeraetenummer.BackColor = System.Drawing.Color.Red;
                    dfEdGeraeteNummer.BackColor = System.Drawing.Color.Red;
                }
                //
                if (checkSensornummer(false))
                {
                    dfSensorNr.BackColor = System.Drawing.SystemColors.Window;
                    dfEdSensorNummer.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    dfSensorNr.BackColor = System.Drawing.Color.Red;
                    dfEdSensorNummer.BackColor = System.Drawing.Color.Red;
                }
                //
                if (checkProbenahme(false))
                    dfEdProbenahme.BackColor = System.Drawing.SystemColors.Window;
                else
                    dfEdProbenahme.BackColor = System.Drawing.Color.Red;
                //
                if (checkPBCLOT(false))
                    dfEdPBCLOT.BackColor = System.Drawing.SystemColors.Window;
                else
                    dfEdPBCLOT.BackColor = System.Drawing.Color.Red;
                //
                if (checkEinblas(false))
                {
                    dfEinblasvolumen.BackColor = System.Drawing.SystemColors.Window;
                    dfEdEinblas.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    dfEinblasvolumen.BackColor = System.Drawing.Color.Red;
                    dfEdEinblas.BackColor = System.Drawing.Color.Red;
                }
                //
                if (checkKalIntegral())
                {
                    dfKalIntegral.BackColor = System.Drawing.SystemColors.Window;
                    dfEdKalIntegral.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    dfKalIntegral.BackColor = System.Drawing.Color.Red;
                    dfEdKalIntegral.BackColor = System.Drawing.Color.Red;
                }
                //
                if (checkFlowKorr())
                {
                    dfFlowkorrektur.BackColor = System.Drawing.SystemColors.Window;
                    dfEdFlowkorrektur.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    dfFlowkorrektur.BackColor = System.Drawing.Color.Red;
                    dfEdFlowkorrektur.BackColor = System.Drawing.Color.Red;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("Fehler beim Überprüfen der Gerätedaten auf Korrektheit.\r\n" + ex.ToString(), "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);            
            }
        }

        /// <summary>
        /// Checks the display fields in order and stops at the first failure, showing only its
        /// message and changing no colours. Because the sampling check and the LOT check are called
        /// with false, they always pass. The language and unit fail only if they show exactly the
        /// translated "unknown" text.
        /// </summary>
        private bool checkInitGeraetedaten()
        {
            bool res = false;
            string sFehlertext = "";
            if (checkGeraetenummer(false))
            {
                if (checkSensornummer(false))
                {
                    if (checkKalIntegral())
                    {
                        if (checkFlowKorr())
                        {
                            if (checkEinblas(false))
                            {
                                if (checkProbenahme(false))
                                {
                                    if (checkPBCLOT(false))
                                    {
                                        if (dfSprache.Text != getUebersetzung("unbekannteSprache", "TextBox"))
                                        {
                                            if (dfEinheit.Text != getUebersetzung("unbekannteEinheit", "TextBox"))
                                            {
                                                res = true;
                                            }
                                            else
                                                sFehlertext = "inittestEinheit";
                                        }
                                        else sFehlertext = "inittestSprache";   
                                    }
                                    else sFehlertext = "inittestLOT";         
                                }
                                else sFehlertext = "inittestProbenahme";
                            }
                            else sFehlertext = "inittestEinblasvolumen";
                        }
                        else
                            sFehlertext = "inittestFlowkalibriert";
                    }
                    else
                        sFehlertext = "inittestKalibriert";
                }
                else
                    sFehlertext = "inittestSensornummer";
            }
            else
                sFehlertext = "inittestGeraetenummer";
            if (!res) MessageBox.Show(getUebersetzung(sFehlertext, "Messagebox"));

            return (res);
        }

        private bool checkGeraetenummer(bool bEdit)
        {
           // bEdit chooses the edit field; otherwise the display field is checked.
           System.Windows.Forms.TextBox df = dfGeraetenummer;
           if (bEdit) df = dfEdGeraeteNummer;
           // The text must be one ASCII capital letter followed by six digits. For example,
           // "A123456" passes, while "a123456" and "A12345" fail. In .NET, $ also accepts a single
           // trailing newline.
           return System.Text.RegularExpressions.Regex.IsMatch(df.Text, @"^[A-Z][0-9]{6}$");
        }

        private bool checkSensornummer(bool bEdit)
        {
            System.Windows.Forms.TextBox df = dfSensorNr;
            if (bEdit) df = dfEdSensorNummer;
            return System.Text.RegularExpressions.Regex.IsMatch(df.Text, @"^[A-Z][0-9]{6}$");
        }

        private bool checkProbenahme(bool bEdit)
        {
            // Only the edit field is checked, and it must hold exactly six digits, such as
            // "012345". The display field counts as valid in every case.
            if (bEdit)
            {
                return System.Text.RegularExpressions.Regex.IsMatch(dfEdProbenahme.Text, @"^[0-9]{6}$");
            }
            else
            {
                return true;
            }
        }

        private bool checkPBCLOT(bool bEdit)
        {
            if (bEdit)
            {
                // The edit field must hold exactly eight digits; the display field always passes.
                return System.Text.RegularExpressions.Regex.IsMatch(dfEdPBCLOT.Text, @"^[0-9]{8}$");
            }
            else return true;
        }

        /// <summary>
        /// Reads the field as an int using the current culture. Empty, non-numeric or overflowing
        /// text throws; the empty catch swallows it and the result stays false. Values from 500 to
        /// 2000, both included, pass, so "500" passes and "2001" fails. Leading and trailing spaces
        /// and a leading sign are accepted.
        /// </summary>
        private bool checkEinblas(bool bEdit)
        {
            System.Windows.Forms.TextBox df = dfEinblasvolumen;
            if (bEdit) df = dfEdEinblas;
            bool res = false;
            int val = 0;
            try
            {
                val = int.Parse(df.Text);
                if (val >= 500 && val <= 2000)
                {
                    res = true;
                }
            }catch{}
            return (res);
        }

        /// <summary>
        /// The display field only, with the same parsing rules; the valid range runs from 10000 to
        /// 3000000, both included.
        /// </summary>
        private bool checkKalIntegral()
        {
            bool res = false;
            int val = 0;
            try
            {
                val = int.Parse(dfKalIntegral.Text);
                if (val >= 10000 && val <= 3000000)
                {
                    res = true;
                }
            }
            catch { }
            return (res);
        }

        /// <summary>
        /// The display field only; the valid range runs from 600 to 1400, both included, so "599"
        /// fails.
        /// </summary>
        private bool checkFlowKorr()
        {
            bool res = false;
            int val = 0;
            try
            {
                val = int.Parse(dfFlowkorrektur.Text);
                if (val >= 600 && val <= 1400)
                {
                    res = true;
                }
            }
            catch { }
            return (res);
        }

        /// <summary>
        /// Works only while the device data tab is selected, and after confirmation it sets the
        /// device clock to the PC's current time.
        /// </summary>
        private void pbDateEinstellungen1_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabGeraetedaten)
            {
                if (MessageBox.Show(getUebersetzung("msgboxDATUMUHRZEIT", "Messagebox"), getUebersetzung("Frage", "Messagebox"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    tabGeraetedaten.Refresh();
                    PingEnable(false);
                    alcoSetGetDatumUhrzeit(true, DateTime.Now);
                    PingEnable(true);
                    tabEinstellungenSetzen();
                }
            }
        }

        /// <summary>
        /// The dialog's result decides what is sent: Yes sends the PC's current time, OK sends the
        /// time chosen in the dialog, and any other result writes nothing. tabEinstellungenSetzen
        /// is called in all three cases.
        /// </summary>
        private void pbDateEinstellungen_Click(object sender, EventArgs e)
        {            
            try
            {
                dlgEdDatum dlg = new dlgEdDatum();
                // The device time is handed to the dialog only once it has been set, that is, when
                // it is later than DateTime.MinValue.
                if (KDDatumUhrzeit > DateTime.MinValue) dlg.GeraetDatumUhrzeit = KDDatumUhrzeit;
                System.Windows.Forms.DialogResult res = dlg.ShowDialog();
                if (res == DialogResult.Yes)
                {
                    tabWerkseinstellungen.Refresh();
                    PingEnable(false);
                    alcoSetGetDatumUhrzeit(true, DateTime.Now);
                    PingEnable(true);
                }
                else if (res == DialogResult.OK)
                {
                    tabWerkseinstellungen.Refresh();
                    PingEnable(false);
                    alcoSetGetDatumUhrzeit(true, dlg.GeraetDatumUhrzeit);
                    PingEnable(true);
                }
                tabEinstellungenSetzen();
            }
            catch (Exception ex)
            {
                errorlog("Werkseinstellungen Datum einstellen", ex, false);
                System.Windows.Forms.MessageBox.Show("Fehler beim Öffnen der Datumseinstellungen\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Starts the factory self test with pings switched off. The status is set to OK only if
        /// the call does not throw.
        /// </summary>
        private void pbFactorySelbsttest_Click(object sender, EventArgs e)
        {
            PingEnable(false);
            try
            {
                setStatus("", "", "");
                alcoSetGetFactorySelbsttest(true, false);
                setStatus("", "", "OK");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Loeschen der Messdaten", ex, true);
            }
            PingEnable(true);
        }

        private void pbCreateKonfig_Click(object sender, EventArgs e)
        {

        }

        private void cbGeraetStarttext_CheckedChanged(object sender, EventArgs e)
        {
            // The start text panel can be used only while its checkbox is ticked.
            panelGeraetStarttext.Enabled = cbGeraetStarttext.Checked;
        }

        private void pbGeraetStarttext_Click(object sender, EventArgs e)
        {
            PingEnable(false);
            bool bOnOff = true;
            if (bKommunikationOK) alcoSetGetStarttextOnOff(true, ref bOnOff);
            if (bKommunikationOK) alcoSetGetStarttext(1, true);
            if (bKommunikationOK) alcoSetGetStarttext(2, true);
            if (bKommunikationOK) alcoSetGetStarttext(3, true);
            if (bKommunikationOK) alcoSetGetStarttext(4, true);
            setStatus("statusFERTIG", "", "OK");
            PingEnable(true);
        }

        private void dfGeraetStarttext_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The handler is shared by several text boxes, so the box that changed is taken
                // from sender.
                System.Windows.Forms.TextBox df = (System.Windows.Forms.TextBox)sender;
                // More than 20 characters marks the box red and locks the checkbox; for example,
                // 21 characters are refused and 20 are accepted.
                if (df.TextLength > 20)
                {
                    df.BackColor = System.Drawing.Color.Red;
                    cbGeraetStarttext.Enabled = false;
                }
                else
                {
                    df.BackColor = System.Drawing.SystemColors.Window;
                    cbGeraetStarttext.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Eingeben des Starttextes.", ex, false);
            }
        }

        /// <summary>
        /// Only the local checkbox and its translated on or off text change; nothing is sent to the
        /// device.
        /// </summary>
        private void pbEditTastenton_Click(object sender, EventArgs e)
        {
            cbTastenton.Checked = !cbTastenton.Checked;
            if (cbTastenton.Checked) dfEditTastenton.Text = getUebersetzung("TastentonEIN", "TextBox");
            else dfEditTastenton.Text = getUebersetzung("TastentonAUS", "TextBox");
        }

        /// <summary>
        /// Writes the edited settings in a fixed order. Each write is guarded by bKommunikationOK,
        /// and the first exception stops the chain and sets the status to FALSE. Pinging is
        /// switched on again and the settings are reloaded through tabEinstellungenSetzen whether
        /// or not the writes succeeded.
        /// </summary>
        private void pbSaveEinstellungen_Click(object sender, EventArgs e)
        {
            PingEnable(false);
            try
            {
                // The tab is refreshed so it is repainted before the blocking writes begin.
                tabWerkseinstellungen.Refresh();
                // The device numbers languages and units from 1, so index 0 is sent as 1. With no
                // selection, SelectedIndex is -1 and 0 is sent.
                if (bKommunikationOK) alcoSetGetSprache(true, cbEditSprache.SelectedIndex+1);
                if (bKommunikationOK) alcoSetGetEinheit(true, cbEditEinheit.SelectedIndex + 1);
                if (bKommunikationOK) alcoSetGetTastenTon(true);
                // Parsing empty or non-numeric text throws; the catch reports it and the values
                // after it are not sent.
                if (bKommunikationOK) alcoSetGetKalibrierIntervall(true, int.Parse(dfKalibrierintervall.Text));
                // float.Parse uses the current culture, so the decimal separator has to match the
                // Windows settings; the other one is refused, not read as a thousands separator.
                if (bKommunikationOK) alcoSetGetKalibrierKonzentration(true, float.Parse(dfKalibrierkonzentration.Text, System.Globalization.NumberStyles.Float));
                // The clock is written only if cbUseSystemTime is ticked, and then with the PC's
                // current time.
                if (bKommunikationOK) if (cbUseSystemTime.Checked) alcoSetGetDatumUhrzeit(true, DateTime.Now);
                if (bKommunikationOK) alcoSetGetKalibrierintegral(true);
                if (bKommunikationOK) alcoSetGetFlowkorrektur(true);
                if (bKommunikationOK) alcoSetGetLetzteKalibrierung(true);
                if (bKommunikationOK) alcoSetGetNächsteKalibrierung(true);
                setStatus("statusFERTIG", "", "OK");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Speichern der Einstellungen", ex, false);
                setStatus("statusFERTIG", "", "FALSE");
            }
            PingEnable(true);
            tabEinstellungenSetzen();
        }

        private void pbKalStarten_Click(object sender, EventArgs e)
        {
            kalibrierungStart();
        }

        /// <summary>
        /// Runs the calibration on backgroundWorkerKali. The main window is disabled and a status
        /// dialog is shown modelessly, so the UI thread stays free. The worker receives a
        /// Kalibrierung object that holds a reference to this form. Pings stay off until
        /// kalibrierungEnde switches them on again.
        /// </summary>
        private void kalibrierungStart()
        {
            PingEnable(false);
            setStatus("", "statusKalibriermodus", "");
            this.Enabled = false;
            dlgKali = new dlgKaliStatus(this); //Kalibrierung neues Fenster
            sprachbezeichnung(dlgKali);
            dlgKali.Show();

            Kalibrierung Param = new Kalibrierung();
            Param.form1 = this;
            backgroundWorkerKali.RunWorkerAsync(Param);
            mitschneidenBefehl("Kalibriermodus");
            //
        }

        /// <summary>
        /// Finishes the calibration: the header data is read again, the settings are reloaded, the
        /// status is set, and pinging is switched back on.
        /// </summary>
        private void kalibrierungEnde()
        {
            getKopfdaten();
            tabEinstellungenSetzen();
            setStatus("statusFERTIG", "LetztesKommandoKalibrierung", "OK");
            PingEnable(true);
        }

        /// <summary>
        /// Like kalibrierungEnde but without reading the header data again; timerKalibrierung_Tick
        /// calls this one.
        /// </summary>
        private void kalibrierungEnde_Alt()
        {
            tabEinstellungenSetzen();
            setStatus("statusFERTIG", "LetztesKommandoKalibrierung", "OK");
            PingEnable(true);
        }
        
        private void timerKalibrierung_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is disabled for the length of the tick, so ticks cannot overlap.
                timerKalibrierung.Enabled = false;
                //
                bKalibrierungEnde = false; // solange nicht am Anfang ein Befehl gesendet wird...
                this.Cursor = Cursors.WaitCursor;
                // Any unread byte on the port counts as the end of the calibration; the bytes
                // themselves are not read here.
                if (serialPortAlco.BytesToRead > 0)
                {
                    bKalibrierungEnde = true; // eine Antwort !!!
                    kalibrierungEnde_Alt();
                    this.Cursor = Cursors.Default;
                    timerKalibrierung.Stop();
                }
                // bKalibrierungEnde is cleared on every tick, so the timer starts again unless this
                // tick saw bytes waiting.
                if (bKalibrierungEnde == false) timerKalibrierung.Enabled = true;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Kalibrierung-Timer", ex, false);
                // After an error the timer is started again, so the polling goes on.
                timerKalibrierung.Enabled = true;
                //
            }
        }

        /// <summary>
        /// After confirmation, both tabs are repainted, the counters on the device are set to zero,
        /// and the display is cleared.
        /// </summary>
        private void pbMessungenLoeschen_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(getUebersetzung("msgboxMessdatenLoeschen", "Messagebox"), getUebersetzung("Frage", "Messagebox"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                tabWerkseinstellungen.Refresh();
                tabGeraetedaten.Refresh();
                deleteMessdaten();
                anzeigeLoeschen();
                tabEinstellungenSetzen();
            }
        }

        /// <summary>
        /// Clears the stored measurements on the device by writing 0 to the measurement count and
        /// to the zero-measurement count.
        /// </summary>
        private void deleteMessdaten()
        {
            PingEnable(false);
            try
            {
                setStatus("", "", "");
                mitschneidenBefehl("Sensordaten loeschen");
                alcoSetGetAnzahlMessungen(true, 0);
                alcoSetGetAnzahlNullMessungen(true, 0);
                setStatus("", "", "OK");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Loeschen der Messdaten", ex, true);
            }
            PingEnable(true);
        }

        /// <summary>
        /// Clears the statistics on the device by writing 0 to three counters: measurements,
        /// results over 1 mg/l, and concentration.
        /// </summary>
        private void deleteStatistik()
        {
            PingEnable(false);
            try
            {
                setStatus("", "", "");
                mitschneidenBefehl("Statistik loeschen");
                alcoSetGetGeraetAnzMessungen(true, 0);
                alcoSetGetGeraetAnz1mgl(true, 0);
                alcoSetGetGeraetKonzentration(true, 0);
                setStatus("", "", "OK");
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Loeschen der Statistik", ex, true);
            }
            PingEnable(true);
        }

        /// <summary>
        /// The checkbox is flipped before alcoSetGetTastenTon writes the key tone setting to the
        /// device.
        /// </summary>
        private void pbTastenton_Click(object sender, EventArgs e)
        {
            tabGeraetedaten.Refresh();
            PingEnable(false);
            cbTastenton.Checked = !cbTastenton.Checked;
            alcoSetGetTastenTon(true);
            PingEnable(true);
            tabEinstellungenSetzen();
        }

        //Ping nach dem setzen aktivieren/deaktivieren
        public void PingEnable(bool bEnable)
        {
            // Only the flag changes here: timerPing keeps ticking and checks _bPing on every tick,
            // so pings stop without the timer stopping.
            _bPing = bEnable;
            if (_bPing) mitschneidenBefehl("Ping eingeschaltet"); else mitschneidenBefehl("Ping ausgeschaltet");
        }

        // Timer zum Pingen der Verbindung
        private void timerPing_Tick(object sender, EventArgs e)
        {
            // The timer is off while a tick runs, because pingen and trennen can block, for
            // example while a message box is open. It is turned on again at the end of both paths,
            // even after a disconnect.
            try
            {
                timerPing.Enabled = false;
                if (_bPing)
                {
                    // A dead link is detected here without sending anything. Pings are switched
                    // off first, so later ticks do nothing until the next connect switches them on
                    // again.
                    if (bKommunikationOK == false)
                    {
                        PingEnable(false);
                        errorlog("Keine Kommunikation zum Geraet. 'timerPing' beendet.", null, true);
                        trennen();
                        System.Windows.Forms.MessageBox.Show(getUebersetzung("msgboxVerbindungUnterbrochen", "Messagebox"));
                        setStatus("statusAngeschlossenesGeraet", "statusKeinGeraet", "TimedOut");
                    }
                    else
                    {
                        // A 30 ms pause comes before each ping.
                        System.Threading.Thread.Sleep(30);
                        pingen();
                    }
                }
                timerPing.Enabled = true;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Ping-Timer", ex, false);
                timerPing.Enabled = true;
            }
        }

        /// <summary>
        /// Sends command 1 and tries once more if it fails. Only when both attempts fail does the
        /// method disconnect, through trennen, and report the timeout.
        /// </summary>
        public void pingen()
        {
            mitschneidenBefehl("Ping");
            if (!SendTo(01))
            {
                mitschneidenBefehl("zweiter Ping");
                if (!SendTo(01))
                {
                    PingEnable(false);
                    errorlog("Keine Kommunikation zum Geraet. Zweimal wurde der Ping vom Geraet nicht geechot.", null, true);
                    trennen();
                    System.Windows.Forms.MessageBox.Show(getUebersetzung("msgboxVerbindungUnterbrochen", "Messagebox"));
                    setStatus("statusAngeschlossenesGeraet", "statusKeinGeraet", "TimedOut");
                }
            }
        }

        /// <summary>
        /// Handshake loop. Each tick sends command 2 with a software code, counts up the counter
        /// shown in lbStatus2, and starts the timer again if the command fails or throws. When
        /// bKommunikationOK is false, the method returns without starting the timer again, which
        /// ends the connection attempt. On success it stops the timer, unlocks the UI, reads the
        /// header data and starts pinging.
        /// </summary>
        private void timerConnect_Tick(object sender, EventArgs e)
        {
            try
            {
                timerConnect.Enabled = false;
                if (bKommunikationOK == false)
                {
                    errorlog("Keine Kommunikation zum Geraet. 'timerConnect' beendet.", null, false);
                    return;
                }
                setStatus("statusWarteVerbindung", "", "");                
                lbStatus2.Text = timerConnectCount.ToString();
                timerConnectCount++;
                //
                byte sSoftware = 1;
                if (software == "Service Software Plus")
                {
                    sSoftware = 2;
                }
                else if (software == "Service Software")
                {
                    sSoftware = 3;
                }
                if (software.StartsWith("Data Manager"))
                {
                    sSoftware = 4;
                }
                //
                if (SendTo(02, sSoftware))
                {
                    timerConnect.Stop();
                    verbunden();
                    setStatus("statusFERTIG", "statusGeraetVerbunden", "OK");
                    // The settings view is filled only if the header data was read successfully;
                    // pinging starts either way.
                    if (getKopfdaten())
                    {
                        tabEinstellungenSetzen();
                    }
                    timerPing.Start();
                    PingEnable(true);
                }
                else timerConnect.Enabled = true;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Connect-Timer", ex, false);
                timerConnect.Enabled = true;
            }
        }

        // Timer für Uhrzeitanzeige
        private void timerUhrzeit_Tick(object sender, EventArgs e)
        {
            // The timer is off while a tick runs and is turned on again after the catch, so an
            // error does not stop the clock.
            timerUhrzeit.Enabled = false;
            try
            {
                //label der Uhrzeitanzeige mit der aktuellen Uhrzeit beschriften
                if (dfUhrzeit.Text != "")
                {
                    // The clock is updated only while dfUhrzeit is filled, which ends when
                    // FelderLöschen clears it. If the device time is within 30 s of the PC's time
                    // of day, it is rebuilt from the PC's time plus the stored offset. For
                    // example, with an offset of +5 s, a PC time of 10:00:00 and a device time of
                    // 10:00:04, it becomes 10:00:05. Only the time of day is compared, so 23:59:50
                    // against 00:00:10 counts as 86380 s apart and the value stays as it is.
                    if (Math.Abs((KDDatumUhrzeit.TimeOfDay - DateTime.Now.TimeOfDay).TotalSeconds) < 30)
                        KDDatumUhrzeit = DateTime.Now.AddMilliseconds(KDDatumUhrzeitAbweichung.TotalMilliseconds);
                    //
                    dfUhrzeit.Text = KDDatumUhrzeit.ToLongTimeString();
                    dfEditUhrzeit.Text = KDDatumUhrzeit.ToLongTimeString();
                }
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Uhrzeit-Timer", ex, false);
            }
            timerUhrzeit.Enabled = true;
        }

        /// <summary>
        /// Hands the button click to deleteFehler.
        /// </summary>
        private void pbFehlerLoeschen_Click(object sender, EventArgs e)
        {
            deleteFehler();
        }
    }
}
