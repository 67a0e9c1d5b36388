/*
 * Handles the main form's user-interface events: clearing and printing the measurement grid,
 * choosing the language, COM port and file paths, switching tabs and moving focus with Enter, plus
 * error logging and a trace of serial traffic. Printing first writes a UTF-8 text data source
 * built from the device captions, text boxes and gridDaten rows, then starts an external report
 * viewer or editor process on it. Settings live under the current user's registry key
 * registrypfad: readRegistry loads them and writes defaults for missing values, and the menu
 * handlers write each change back at once. errorlog appends to errorlog.txt in programdatapath and
 * can also dump the in-memory mitschnitt buffer, which the mitschneiden methods fill and trim.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace Fennetro
{
	public partial class Form1 : Form
	{
        #region GUIEvents

        #region Button - clicked
        #region DatenSpeicher

        #region Löschen

        /// <summary>
        /// Resets the data view and returns the buttons to their pre-read state: reading from
        /// device memory is possible again, while saving, clearing and both print buttons stay off
        /// until new data are read.
        /// </summary>
        private void pbAnzeigeLoeschen_Click(object sender, EventArgs e)
        {
            anzeigeLoeschen();


            pbAlleDaten.Enabled                 = true;

            pbDatenspeicherLesen.Enabled        = true;
            // Reloads the caption from the translation table for the current language instead of
            // keeping whatever text the button shows now.
            pbDatenspeicherLesen.Text           = getUebersetzung("pbDatenspeicherLesen", "Button");

            pbDatenSpeichern.Enabled            = false;
            pbAnzeigeLoeschen.Enabled           = false;
            pbDrucken.Enabled                   = false;
            pbDruckenAlle.Enabled               = false;

            // Anzeige löschen, Buttons vorerst disabled, unbd warten auf neues Daten lesen
        }

        /// <summary>
        /// löscht die aktuelle Ansicht (grid und Berechnung) und ordnet dem Button pbDatenspeicherLesen den Text 'Alle Messergebnisse lesen' zu
        /// </summary>
        private void anzeigeLoeschen()
        {
            // Failures are logged, not thrown, so the button updates in the click handler still
            // run after a failed clear.
            try
            {
                // Discards the collected statistics values and resets count20Daten, so a following
                // read starts from an empty state.
                StatistikWerte = new ArrayList();
                count20Daten = 0;

                RefreshDatenauslesestatus(1, 0);

                // The columns are removed as well as the rows, so the next read has to rebuild the
                // grid layout.
                gridDaten.Rows.Clear();
                gridDaten.Columns.Clear();
            }
            catch (Exception ex)
            {
                // The false argument means no serial trace file is written for this error.
                errorlog("Fehler beim Loeschen der Datenanzeige", ex, false);
            }
        }
        #endregion

        #region Drucken
        private void pbDrucken_Click(object sender, EventArgs e)
        {
            Drucken(false);

        }


        /// <summary>
        /// With vbAlle true every grid row is printed; with false only the row of the first
        /// selected cell. Path.GetTempFileName creates a unique empty file, and appending ".dat"
        /// gives a second, distinct name for the data source, e.g. tmp1A2B.tmp becomes
        /// tmp1A2B.tmp.dat.
        /// </summary>
        private void Drucken(bool vbAlle)
        {
            try
            {
                string dateiDrucken = Path.GetTempFileName() + ".dat";

                // The viewer starts only when the data source was written;
                // Drucken_Datenquelle_erstellen logs its own error and returns false otherwise.
                if (Drucken_Datenquelle_erstellen(dateiDrucken, vbAlle))
                    Drucken_Start_Reportviewer(vbAlle, dateiDrucken);

            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Drucken eines Messwertes", ex, vbAlle);
            }
        }

        #region Erstellen der Datenqquelle

        /// <summary>
        /// Writes the print data source and returns true only after the file is on disk. The layout
        /// is: Label_/Value_ line pairs keyed by category and field, each pair followed by a blank
        /// line; the translated header fields; 30 "Label_ColumnN:" header lines; a line of '#'
        /// characters; then one line per printed row holding 30 tab-terminated cells.
        /// </summary>
        private bool Drucken_Datenquelle_erstellen(string sDateiDatenquelle, bool vbAlle)
        {
            bool ret = false;
            try
            {
                // These prefixes let the report tell caption lines from value lines that share the
                // same key, e.g. "Label_Gerätedaten__Typ:" and "Value_Gerätedaten__Typ:".
                string rahmenid = "Label_";
                string datenid = "Value_";

                string Catgeraet = "Gerätedaten__";
                string CatGeraetetest = "Gerätetest__";
                string CatGeraetewerkseinstellung = "Werkseinstellungen__";

                StringBuilder sbDaten = new StringBuilder();

                // Each Drucken_Daten result already ends in a line break, so AppendLine adds a
                // blank line after every pair. This is the same shape the hand-written
                // Werkseinstellungen pairs below produce with their explicit AppendLine().
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Typ", lbTyp, dfGeraetetyp));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Gerätenummer", lbGeraetenummer, dfGeraetenummer));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Softwareversion", lbSoftwareVersion, dfSoftwareVersion));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Anzahl_Messwerte", lbAnzMesswerte, dfAnzMesswerte));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Anzahl_0_Promille", lbAnzNull, dfAnzNull));
                

                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Gesamtanzahl_Messungen", lbGeraetAnzMessungen, dfGeraetAnzMessungen));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Gesamtanzahl_1mg_L", lbGeraetAnz1mgl, dfGeraetAnz1mgl));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Durchschnittskonzentration", lbGeraetKonzentration, dfGeraetKonzentration));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Konfiguration_Name", lbName, dfName));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Konfiguration_Familie", lbFamilie, dfFamilie));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Konfiguration_Version", lbVersion, dfVersion));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Einheit", lbEinheit, dfEinheit));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Sprache", lbSprache, dfSprache));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Tastenton", lbTastenton, dfTastenTon));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "nächsteKalibrierung", lbNexKal, dfNexKal));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Kalibrierungsintegral", lbKalIntegral, dfKalIntegral));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Flowkorrekturwert", lbFlowkorrektur, dfFlowkorrektur));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Sensor_Nr", lbSensorNr, dfSensorNr));
                sbDaten.AppendLine(Drucken_Daten(Catgeraet + "Einblasvolumen", lbEinblasvolumen, dfEinblasvolumen));

                // The Gerätetest__ entries pair each test caption with the error counter box of
                // the same test.
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "LEDRot", lbLEDRot, dfFehlerzählerRot));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "LEDGruen", lbLEDGruen, dfFehlerzählerGruen));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "LEDGelb", lbLEDGelb, dfFehlerzählerGelb));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Signal", lbSignal, dfFehlerzählerSignal));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Probenahme", lbProbe, dfFehlerzählerProbe));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Temperatur", lbTemperatur, dfFehlerzählerTemperatur));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Speicher", lbSpeicher, dfFehlerzählerSpeicher));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "RTC", lbRTC, dfFehlerzählerRTC));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Alkoholsensor", lbSensor, dfFehlerzählerAlkoholSensor));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Einbalsfehler", lbEinblasfehler, dfFehlerzählerEinblasfehler));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Kalibrierfehler", lbKalFehler, dfFehlerzählerKalfehler));

                // These two pairs are written inline under the Werkseinstellungen__ category, but
                // in the same Label_/Value_ form as Drucken_Daten.
                sbDaten.AppendLine(rahmenid + CatGeraetewerkseinstellung + "Kalibrierkonzentration:" + lbKalKonzentration.Text);
                sbDaten.AppendLine(datenid + CatGeraetewerkseinstellung + "Kalibrierkonzentration:" + dfKalibrierkonzentration.Text);
                sbDaten.AppendLine();

                sbDaten.AppendLine(rahmenid + CatGeraetewerkseinstellung + "Kalibrierintervall:" + lbKalIntervall.Text);
                sbDaten.AppendLine(datenid + CatGeraetewerkseinstellung + "Kalibrierintervall:" + dfKalibrierintervall.Text);
                sbDaten.AppendLine();

                // letzteKalibrierung and a second Flowkorrektur entry are filed under
                // Gerätetest__, so dfFlowkorrektur appears twice in the data source, under two
                // different keys.
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "letzteKalibrierung", lbLetzteKal, dfLetzteKal));
                sbDaten.AppendLine(Drucken_Daten(CatGeraetetest + "Flowkorrektur", lbFlowkorrektur, dfFlowkorrektur));
                // The caption is the translation of the rbRundenMath radio button, not the current
                // text of any control.
                sbDaten.AppendLine(rahmenid + CatGeraetewerkseinstellung + "RundenMathematisch:" + getUebersetzung("rbRundenMath", "RadioButton"));
                // Append rather than AppendLine, so the value written next ends up on the same
                // line after the colon.
                sbDaten.Append(datenid + CatGeraetewerkseinstellung + "RundenMathematisch:");

                // Rundungsart
                
                    sbDaten.AppendLine("1");

                // Two empty lines close the device block before the header field list starts.
                sbDaten.AppendLine();
                sbDaten.AppendLine();

                foreach (string item in Report_Kopfdaten)
                {
                    // Each Report_Kopfdaten entry is written as its key, a colon and its
                    // translation from the FeldBezeichnung table.
                    sbDaten.AppendLine(item + ":" + getUebersetzung(item, "FeldBezeichnung"));
                }

                // Anzeigeliste Spalten
                for (int iSpalte = 0; iSpalte < 30; iSpalte++)
                {
                    // Row -1 makes TabellenText return the column header. Indexes at or beyond
                    // ColumnCount give a single space, so exactly 30 lines are always written;
                    // with 12 grid columns, Column12 to Column29 each end in ": ".
                    sbDaten.AppendLine(rahmenid + "Column" + iSpalte.ToString() + ":" + TabellenText(iSpalte, -1));
                }
                sbDaten.AppendLine();

                // The hash line separates the descriptive part from the tab-separated measurement
                // rows that follow.
                sbDaten.AppendLine("#############################");

                int iZeileStart = 0;
                // For all records the range is 0 to RowCount-1; an empty grid gives an end of -1,
                // and no rows are written.
                int iZeileEnd = gridDaten.RowCount - 1;
                if (!vbAlle)
                {
                    // A single-record print uses the row of the first selected cell. With no cell
                    // selected, SelectedCells[0] throws, the catch logs it, and the method returns
                    // false, so nothing is printed.
                    iZeileStart = gridDaten.SelectedCells[0].RowIndex;
                    iZeileEnd = iZeileStart;
                }

                // Anzeigeliste mit Messwerten
                for (int iZeile = iZeileStart; iZeile <= iZeileEnd; iZeile++)
                {
                    for (int iSpalte = 0; iSpalte < 30; iSpalte++)
                    {
                        // Every cell, including the last, is followed by a tab, so each row holds
                        // 30 tab-terminated fields.
                        sbDaten.Append(TabellenText(iSpalte, iZeile) + "\t");

                    }
                    sbDaten.AppendLine();
                }

                // File.WriteAllText replaces any existing file of that name.
                File.WriteAllText(sDateiDatenquelle, sbDaten.ToString(), Encoding.UTF8);
                ret = true;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Erstellen der Druckdatenquelle", ex, false);
            }
            return ret;
        }

        /// <summary>
        /// Returns two lines, caption then value, each with its own line break. The keys are built
        /// from sFeld, e.g. "Label_Gerätedaten__Typ:" followed by the label text.
        /// </summary>
        private string Drucken_Daten(string sFeld, Label lb, TextBox df)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Label_" + sFeld + ":" + lb.Text);
            sb.AppendLine("Value_" + sFeld + ":" + df.Text);

            return sb.ToString();
        }

        /// <summary>
        /// Returns the text for one grid position. nZeile -1 gives the header text, a column beyond
        /// ColumnCount gives " ", and a cell whose Value is null gives an empty string.
        /// </summary>
        private string TabellenText(int nSpalte, int nZeile)
        {

            // This check runs first, so an out-of-range column never reaches the grid indexer or
            // the Columns collection.
            if (nSpalte >= gridDaten.ColumnCount)
                return " ";

            else if (nZeile == -1)
                return gridDaten.Columns[nSpalte].HeaderText;

            else
            {
                if (gridDaten[nSpalte, nZeile].Value != null)
                    return gridDaten[nSpalte, nZeile].Value.ToString();
                else
                    return "";
            }
        }
        #endregion

        #region Daruf drucken

        /// <summary>
        /// Picks report_default_all.lst or report_default_one.lst from workingpath, then starts
        /// Fennetro_Report_Viewer.exe maximised, passing the data file first and the layout second.
        /// </summary>
        private void Drucken_Start_Reportviewer(bool vbAlleDatensätze, string sDateiDatenquelle)
        {
            try
            {
                String sDateiLayout = "";

                if (vbAlleDatensätze)
                    sDateiLayout = Path.Combine(workingpath, "report_default_all.lst");
                else
                    sDateiLayout = Path.Combine(workingpath, "report_default_one.lst");


                ProcessStartInfo pistart = new ProcessStartInfo(Path.Combine(workingpath, "Fennetro_Report_Viewer.exe"));
                pistart.WindowStyle = ProcessWindowStyle.Maximized;
                // Both paths are quoted, so spaces in the temp or install path cannot split them
                // into extra arguments.
                pistart.Arguments = "  \"" + sDateiDatenquelle + "\" \"" + sDateiLayout + "\"";
                // Start errors are handled inside Start_Programm_Extern, so this catch only covers
                // building the paths and the start info.
                Start_Programm_Extern(pistart);
            }
            catch (Exception ex)
            {

                errorlog("Fehler beim Starten des Reportviewers", ex, false);
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Passes data to the report editor only when the grid has rows. The user chooses all
        /// records or the selected one, the data source goes to the fixed name Report_Daten.dat in
        /// workingpath, and the editor is started without a file argument.
        /// </summary>
        private void menitemReportEditor_Click(object sender, EventArgs e)
        {
            if (gridDaten.RowCount > 0)
            {
                bool drucken_alle = MessageBox.Show("Sollen alle Messdatensätze übergeben werden?", "ReportEditor", MessageBoxButtons.YesNo) == DialogResult.Yes;

                string dateiDrucken = Path.Combine(workingpath, "Report_Daten.dat");
                try
                {
                    // The old file is deleted first, and any failure, such as a locked file, is
                    // ignored; the write below then tries to overwrite the file anyway.
                    File.Delete(dateiDrucken);

                }
                catch { }

                // With drucken_alle false the data source holds only the row of the selected cell,
                // exactly as for a single-record print.
                if (Drucken_Datenquelle_erstellen(dateiDrucken, drucken_alle))
                {
                    try
                    {
                        ProcessStartInfo pistart = new ProcessStartInfo(Path.Combine(workingpath, "Fennetro_Report_Editor.exe"));
                        pistart.WindowStyle = ProcessWindowStyle.Maximized;
                        pistart.Arguments = " ";
                        Start_Programm_Extern(pistart);
                    }
                    catch (Exception ex)
                    {

                        errorlog("Fehler beim Starten des Reporteditors", ex, false);
                    }
                }
            }
            else
                MessageBox.Show("Keine Messdaten vorhanden!");


        }

        /// <summary>
        /// Wraps a bare program path in a ProcessStartInfo with default settings and uses the
        /// overload below.
        /// </summary>
        private Process Start_Programm_Extern(string sProgramm)
        {
            ProcessStartInfo pistart = new ProcessStartInfo(sProgramm);
            return Start_Programm_Extern(pistart);
        }

        /// <summary>
        /// Returns the started Process, or null when starting fails. Failures are logged and also
        /// shown in a message box with the program path, so callers need no try/catch of their own.
        /// </summary>
        private Process Start_Programm_Extern(ProcessStartInfo pi)
        {
            Process prg = null;
            try
            {
                prg = Process.Start(pi);
            }
            catch (Exception ex)
            {

                errorlog("Fehler beim Starten!\r\n" + pi.FileName, ex, false);
                MessageBox.Show("Fehler beim Starten!\r\n" + pi.FileName + "\r\n" + ex.Message);
            }

            return prg;
        }

        private void pbDruckenAlle_Click(object sender, EventArgs e)
        {
            Drucken(true);
        }
        #endregion

        #region Register: Einstellungen

        #region Werkseinstellungen
        /// <summary>
        /// Transfers the device configuration stored at PATHCONFIG, shown in the UI as
        /// Gerätekonfiguration. It needs the file to exist and LoadKonfigAusDatei to return true.
        /// The ping is switched off, then the factory self-test call and the reset to factory
        /// defaults run, and then the ping is switched back on.
        /// </summary>
        private void pbGerätKonfigurieren_Click(object sender, EventArgs e)
        {
            
            // readRegistry sets PATHCONFIG to "" until a file is chosen; File.Exists("") is false,
            // so the user gets the "no configuration file" message.
            if (File.Exists(PATHCONFIG))
            {
                Konfiguration kf = new Konfiguration();
                
                try
                {
                    if (kf.LoadKonfigAusDatei(this, PATHCONFIG))
                    {
                        PingEnable(false);
                        alcoSetGetFactorySelbsttest(true, true);
                        alcoResetToFactoryDefaults();
                        PingEnable(true);
                    }
                }
                catch (Exception ex)
                {
                    // The true argument also dumps the serial trace to a file named with "error".
                    errorlog("Fehler beim Übertragen der Gerätekonfiguration", ex, true);
                    System.Windows.Forms.MessageBox.Show("Fehler beim Übertragen der Gerätekonfiguration.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            else 
            {
                System.Windows.Forms.MessageBox.Show("Es existiert keine Konfigurationsdatei.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

            }

        }

        #endregion

        #endregion

        #region Sprachauswahl
        #region Ablagepfad
        /// <summary>
        /// Loads LANGUAGE, CURRPORT (only when bParameter is false), PATHINIT, PATHCONFIG and
        /// PATHTESTREPORT. The key is opened or created first. A value that is present is read as
        /// it is; a missing value gets a default in memory, which is also written back, so the next
        /// call finds it.
        /// </summary>
        private void readRegistry()
        {
            try
            {
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(registrypfad);
                // OpenSubKey opens the key read-only; writes go through writeRegistryDWord and
                // writeRegistrySZ, which each open their own writable handle.
                if (rkey == null)
                    rkey = Registry.CurrentUser.CreateSubKey(registrypfad);


                //Read language settings
                if (rkey.GetValue("LANGUAGE") != null)
                {
                    // The value is stored as a DWORD by writeRegistryDWord and read back here as
                    // an int.
                    LANGUAGE = (int)rkey.GetValue("LANGUAGE", 1);
                }
                else
                {
                    // Without a stored language, the two-letter ISO code of the default input
                    // language decides. For example, a German layout gives "de" and so
                    // SpracheDeutsch, while "it" matches no case and keeps SpracheEnglisch.
                    string sprachkuerzel = InputLanguage.DefaultInputLanguage.Culture.TwoLetterISOLanguageName;

                    // Any input language not listed below falls back to English.
                    LANGUAGE = SpracheEnglisch;
                    switch (sprachkuerzel)
                    {
                        case "de":
                            LANGUAGE = SpracheDeutsch;
                            break;
                        case "en":
                            LANGUAGE = SpracheEnglisch;
                            break;
                        case "cs":
                            LANGUAGE = SpracheTschechisch;
                            break;
                        case "pt":
                            LANGUAGE = SprachePortugisisch;
                            break;
                        case "sk":
                            LANGUAGE = SpracheSlowakisch;
                            break;
                        case "es":
                            LANGUAGE = SpracheSpanisch;
                            break;
                        case "fr":
                            LANGUAGE = SpracheFranzoesisch;
                            break;
                        case "sr":
                            LANGUAGE = SpracheSerbisch;
                            break;
                        case "ba":
                            LANGUAGE = SpracheBosnisch;
                            break;
                        case "pl":
                            LANGUAGE = SprachePolnisch;
                            break;


                    }
                    // Stores the detected language, so the next read takes the stored value and
                    // skips detection.
                    writeRegistryDWord("LANGUAGE", LANGUAGE);
                }
                
                

                // When bParameter is set, CURRPORT is left as it already is and the registry is
                // not read for it.
                if (!bParameter)
                {
                    //Read CommPort settings
                    if (rkey.GetValue("CURRPORT") != null)
                    {
                        // The port is stored as a number, so 5 becomes "COM5". A stored 0 becomes
                        // "COMAuto", the same text the COM port dialog builds from its "Auto"
                        // entry.
                        CURRPORT = "COM" + rkey.GetValue("CURRPORT", 0);
                        if (CURRPORT == "COM0") CURRPORT = "COMAuto";
                    }
                    else
                    {
                        // On the first run the in-memory value is "COM0", while the registry gets
                        // 0, which later reads back as "COMAuto".
                        CURRPORT = "COM0";
                        writeRegistryDWord("CURRPORT", 0);
                    }
                }

                //Read Default Location
                if (rkey.GetValue("PATHINIT") != null)
                {
                    PATHINIT =
                        (string)rkey.GetValue("PATHINIT", programdatapath);
                }
                else
                {
                    // The initialisation path defaults to programdatapath.
                    PATHINIT = programdatapath;
                    writeRegistrySZ("PATHINIT", PATHINIT);
                }

                if (rkey.GetValue("PATHCONFIG") != null)
                {
                    PATHCONFIG =
                        (string)rkey.GetValue("PATHCONFIG", "");
                }
                else
                {
                    // An empty string marks PATHCONFIG, and likewise PATHTESTREPORT, as unset; the
                    // menu handlers test for it before using the path.
                    PATHCONFIG = "";
                    writeRegistrySZ("PATHCONFIG", PATHCONFIG);
                }


                if (rkey.GetValue("PATHTESTREPORT") != null)
                {
                    PATHTESTREPORT =
                        (string)rkey.GetValue("PATHTESTREPORT", "");
                }
                else
                {
                    PATHTESTREPORT = "";
                    writeRegistrySZ("PATHTESTREPORT", PATHTESTREPORT);
                }
                rkey.Close();
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Einlesen der Registry", ex, false);
            }
        }



        /// <summary>
        /// Opens or creates the key with write access on every call and stores value as REG_DWORD.
        /// Errors are logged with the key and value, not thrown.
        /// </summary>
        private void writeRegistryDWord(string key, int value)
        {
            try
            {
                RegistryKey rkey = Registry.CurrentUser.CreateSubKey(registrypfad, RegistryKeyPermissionCheck.ReadWriteSubTree);
                rkey.SetValue(key, value, RegistryValueKind.DWord);
                rkey.Close();
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Schreiben der Registry (" + key + ", " + value + ")", ex, false);

            }

        }

        /// <summary>
        /// Same as writeRegistryDWord, but stores the value as REG_SZ.
        /// </summary>
        private void writeRegistrySZ(string key, string value)
        {
            try
            {
                RegistryKey rkey = Registry.CurrentUser.CreateSubKey(registrypfad, RegistryKeyPermissionCheck.ReadWriteSubTree);
                rkey.SetValue(key, value, RegistryValueKind.String);
                rkey.Close();
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Schreiben der Registry (" + key + ", " + value + ")", ex, false);

            }
        }
        

        #endregion
        /// <summary>
        /// Each language menu item carries its language number in Tag. The handler applies the
        /// number through sprachbezeichnung, stores it and updates the check marks. The three path
        /// menu items then get their stored paths back where set, and the status bar, tooltips and,
        /// if it is open, the Werkseinstellungen tab are refreshed.
        /// </summary>
        private void menitemSprachwahl_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem selectedItem = (ToolStripMenuItem)sender;
				// A Tag that is not an integer makes int.Parse throw; the catch logs it, and
				// LANGUAGE keeps its old value.
				LANGUAGE = int.Parse(selectedItem.Tag.ToString());
				sprachbezeichnung(this);
                writeRegistryDWord("LANGUAGE", LANGUAGE);
				setSpracheChecked();

                if (PATHINIT != null && PATHINIT != "")
                    menitemAblageInitBlank.Text = PATHINIT;

                if (PATHCONFIG != null && PATHCONFIG != "")
                    menitemKonfigBlank.Text = PATHCONFIG;

                if (PATHTESTREPORT != null && PATHTESTREPORT != "")
                    menitemServiceReportBlank.Text = PATHTESTREPORT;

                //Statusleiste aktualisieren
                setStatus("", "", "");

                setTooltips();

                // Copies the overview values into the edit fields again, e.g. the unit and
                // language combo texts taken from dfEinheit and dfSprache.
                if (tabControl1.SelectedTab == tabWerkseinstellungen)
                    tabEinstellungenSetzen();


				
			}
			catch (System.Exception ex)
			{
				errorlog("Fehler beim Umschalten der Oberflaechensprache", ex, false);
			}
        }

        #endregion

        #region Datei
        private void menitemBeenden_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        #region Einstellungen
        #region Ablagepfad

        /// <summary>
        /// Only an OK in the folder dialog changes the path; the new path is stored in the registry
        /// at once and shown in the menu item.
        /// </summary>
        private void menitemAblageInitAndere_Click(object sender, EventArgs e)
        {
            try
            {
                if (folderBrowserDialogPathInit.ShowDialog() == DialogResult.OK)
                {
                    PATHINIT = folderBrowserDialogPathInit.SelectedPath;
                    writeRegistrySZ("PATHINIT", PATHINIT);
                    menitemAblageInitBlank.Text = PATHINIT;
                }
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Setzen des Pfades fuer die Initialisierungsdateien", ex, false);
            }
        }

        

        #endregion

        /// <summary>
        /// Lets the user pick the .acg configuration file. The dialog starts in the folder of the
        /// current file, or in programdatapath when none is set. openFileDialogKonfig is shared
        /// with the report path selection, so the filter is set again on every call.
        /// </summary>
        private void menitemKonfigAndere_Click(object sender, EventArgs e)
        {
            try
            {

                if (PATHCONFIG != null && PATHCONFIG != "")
                {
                    try
                    {
                        // Path.GetDirectoryName can throw on an invalid stored path; the exception
                        // is ignored, and the dialog keeps its previous directory.
                        openFileDialogKonfig.InitialDirectory = Path.GetDirectoryName(PATHCONFIG);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        openFileDialogKonfig.InitialDirectory = programdatapath;
                    }
                    catch { }
                }

                openFileDialogKonfig.Filter = "ACG Files (*.acg)|*.acg";

                if (openFileDialogKonfig.ShowDialog() == DialogResult.OK)
                {
                    PATHCONFIG = openFileDialogKonfig.FileName;
                    writeRegistrySZ("PATHCONFIG", PATHCONFIG);
                    menitemKonfigBlank.Text = PATHCONFIG;

                    // Shows only the file name, e.g. a selection ending in \Konfig\kunde.acg
                    // displays "kunde.acg".
                    if (PATHCONFIG != null && PATHCONFIG != "")
                        dfInitKonfiguration.Text = Path.GetFileName(PATHCONFIG);
                }
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Setzen des Pfades fuer die Initialisierungsdateien", ex, false);
            }
        }
        #endregion

        #region Hilfe

        private void menitemHilfe_Click(object sender, EventArgs e)
        {
            try
            {
                // Only German and English have their own help file. Every other language opens
                // the neutral file.
                if (LANGUAGE == SpracheDeutsch)
                {
                    // Process.Start on a .chm path opens it through its shell association. A
                    // missing file throws, and the catch below logs it.
                    Process.Start(Path.Combine(workingpath, "help\\Service6020de.chm"));
                }
                else if (LANGUAGE == SpracheEnglisch)
                {
                    Process.Start(Path.Combine(workingpath, "help\\Service6020en.chm"));
                }
                else
                {
                    Process.Start(Path.Combine(workingpath, "help\\Service6020.chm"));
                }
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Oeffnen der Hilfe", ex, false);
            }
        }

        /// <summary>
        /// Builds the port dialog: "Auto" first, then the system port numbers sorted by value and
        /// right-aligned to four characters. An OK applies the chosen port to serialPortAlco,
        /// stores it, and shows the translated msgboxCOMPort notice.
        /// </summary>
        private void menitemCOMPort_Click(object sender, EventArgs e)
        {
            try
            {
                dlgComPort dlgPort = new dlgComPort();
                sprachbezeichnung(dlgPort);

                string[] arrPortName = SerialPort.GetPortNames();
                string szNameLang = "";

                // Load combo box with collected port names.
                dlgPort.cbComPort.Items.Add("Auto");

                // Sort
                Array.Sort(arrPortName, (s1, s2) => int.Parse(s1.Substring(3)).CompareTo(int.Parse(s2.Substring(3))));

                foreach (string sPort in arrPortName)
                {
                    // Pads and keeps the last four characters, e.g. "COM7" becomes "   7" and
                    // "COM12" becomes "  12".
                    szNameLang = "    " + sPort.Substring(3);
                    szNameLang = szNameLang.Substring(szNameLang.Length - 4);
                    dlgPort.cbComPort.Items.Add(szNameLang);
                }

                // Applies the same padding to the current port, so the combo text matches its list
                // entry: "COM5" gives "   5" and "COMAuto" gives "Auto".
                szNameLang = "    " + CURRPORT.Remove(0, 3);
                szNameLang = szNameLang.Substring(szNameLang.Length - 4);
                dlgPort.cbComPort.Text = szNameLang;

                if (dlgPort.ShowDialog() == DialogResult.OK)
                {
                    // Trim removes the padding again: "   5" gives "COM5" and "Auto" gives
                    // "COMAuto".
                    CURRPORT = "COM" + dlgPort.cbComPort.Text.Trim();


                    // Only a concrete port is set on serialPortAlco and stored by its number;
                    // "Auto" and "0" are both stored as 0.
                    if (CURRPORT != "COMAuto" && CURRPORT != "COM0")
                    {
                        serialPortAlco.PortName = CURRPORT;
                        writeRegistryDWord("CURRPORT", int.Parse(CURRPORT.Remove(0, 3)));
                    }
                    else
                        writeRegistryDWord("CURRPORT", 0);

                    MessageBox.Show(getUebersetzung("msgboxCOMPort", "Messagebox"), software);
                }
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Einstellen des ComPorts", ex, false);
            }
        }
        #endregion

        #region Service
        #region Service Code

        /// <summary>
        /// Calls alcoSetGetServicePin with true and 0, and shows the fixed PIN message only when
        /// that call returns true.
        /// </summary>
        private void menitemServiceCode_Click(object sender, EventArgs e)
        {
            // Der Servicecode der Geräte ist auf 0000 gestellt, im Moment wird keine Änderung vorgenommen
            if (alcoSetGetServicePin(true, 0))
                MessageBox.Show("SERVICE PIN = 0000", software, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region Report
        /// <summary>
        /// Works like menitemKonfigAndere_Click but for the .lst test report layout. The result is
        /// shown only in the menu item, with no separate display field.
        /// </summary>
        private void menitemServiceReportAndere_Click(object sender, EventArgs e)
        {
            try
            {

                if (PATHTESTREPORT != null && PATHTESTREPORT != "")
                {
                    try
                    {
                        openFileDialogKonfig.InitialDirectory = Path.GetDirectoryName(PATHTESTREPORT);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        openFileDialogKonfig.InitialDirectory = programdatapath;
                    }
                    catch { }
                }

                openFileDialogKonfig.Filter = "Report (*.lst)|*.lst";

                if (openFileDialogKonfig.ShowDialog() == DialogResult.OK)
                {
                    PATHTESTREPORT = openFileDialogKonfig.FileName;
                    writeRegistrySZ("PATHTESTREPORT", PATHTESTREPORT);
                    menitemServiceReportBlank.Text = PATHTESTREPORT;


                }
            }
            catch (System.Exception ex)
            {
                errorlog("Fehler beim Setzen des Pfades fuer den Test-Report", ex, false);
            }
        }
        #endregion

        #endregion


        #endregion

        #region Tabcontrol


        /// <summary>
        /// Prepares the tab that is currently selected. The edit values are refreshed from the
        /// overview for Werkseinstellungen, and the read buttons are set for Datenspeicher.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (tabControl1.SelectedTab == tabWerkseinstellungen)
            {
                tabEinstellungenSetzen();
                // pbInitialisieren is also the last stop of the Enter-key focus chain on this tab.
                pbInitialisieren.Focus();
            }

            else if (tabControl1.SelectedTab == tabDatenspeicher)
            {
                tabDatenspeicherSetzen();
            }


        }


        /// <summary>
        /// Copies the overview fields into the edit fields of the settings tab, including their
        /// colours. Spaces are removed from the device and sensor numbers, e.g. "12 345" becomes
        /// "12345".
        /// </summary>
        private void tabEinstellungenSetzen()
        {
            try
            {
                dfEdGeraeteNummer.Text = dfGeraetenummer.Text.Replace(" ", "");
                dfEdGeraeteNummer.BackColor = dfGeraetenummer.BackColor;
                dfEdSensorNummer.Text = dfSensorNr.Text.Replace(" ", "");
                dfEdSensorNummer.BackColor = dfSensorNr.BackColor;
                dfEdEinblas.Text = dfEinblasvolumen.Text;
                dfEdEinblas.BackColor = dfEinblasvolumen.BackColor;
                // Geräteübersicht
                cbEditEinheit.Text = dfEinheit.Text;

                cbEditSprache.Text = dfSprache.Text;

                dfEditDatum.Text = dfDatum.Text;
                dfEditDatum.ForeColor = dfDatum.ForeColor;
                dfEditUhrzeit.Text = dfUhrzeit.Text;
                dfEditUhrzeit.ForeColor = dfUhrzeit.ForeColor;
                dfNaechsteKal.Text = dfNexKal.Text;
                dfNaechsteKal.BackColor = dfNexKal.BackColor;
                dfEdKalIntegral.Text = dfKalIntegral.Text;
                dfEdKalIntegral.BackColor = dfKalIntegral.BackColor;
                dfEdFlowkorrektur.Text = dfFlowkorrektur.Text;
                dfEdFlowkorrektur.BackColor = dfFlowkorrektur.BackColor;
                dfAnzahlMessungen.Text = dfAnzMesswerte.Text;
                dfAnzahlNullMessungen.Text = dfAnzNull.Text;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Setzen der Werte der Registerkarte 'Einstellungen'", ex, false);
            }
        }

        private void tabDatenspeicherSetzen()
        {
            try
            {
                // With no stored measurements both read buttons are disabled; this method never
                // enables them again.
                if (AnzMessungen == 0)
                {
                    pbAlleDaten.Enabled = false;
                    pbDatenspeicherLesen.Enabled = false;
                }

                // The partial-read button is shown only when more than 20 measurements are stored;
                // with exactly 20 it is hidden.
                pbDatenspeicherLesen.Visible = AnzMessungen > 20;
            }
            catch (Exception ex)
            {
                errorlog("Fehler beim Setzen der Buttons in der Registerkarte 'Datenspeicher'", ex, false);
            }
        }
        #endregion
        #region KeyDown (Enter)
        #region Geräteübersicht

        /// <summary>
        /// Enter moves focus to the next visible edit field, in the order sensor number, PBCLOT,
        /// sample, blow volume, and then to pbInitialisieren. Hidden fields are skipped, so the
        /// chain fits whichever fields are shown.
        /// </summary>
        private void dfEdGeraeteNummer_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (dfEdSensorNummer.Visible)
                        dfEdSensorNummer.Focus();
                    else if (dfEdPBCLOT.Visible)
                        dfEdPBCLOT.Focus();
                    else if (dfEdProbenahme.Visible)
                        dfEdProbenahme.Focus();
                    else if (dfEdEinblas.Visible)
                        dfEdEinblas.Focus();
                    else
                        pbInitialisieren.Focus();
                }

            }
            catch (Exception ex)
            {
                errorlog("Fehler KeyDown grpEditGeraet", ex, false);
            }

        }

        /// <summary>
        /// Continues the Enter chain from the sensor number field onward.
        /// </summary>
        private void dfEdSensorNummer_KeyDown(object sender, KeyEventArgs e)
        {
             try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (dfEdPBCLOT.Visible)
                        dfEdPBCLOT.Focus();
                    else if (dfEdProbenahme.Visible)
                        dfEdProbenahme.Focus();
                    else if (dfEdEinblas.Visible)
                        dfEdEinblas.Focus();
                    else
                        pbInitialisieren.Focus();
                }

            }
            catch (Exception ex)
            {
                errorlog("Fehler KeyDown grpEditGeraet", ex, false);
            }
        }
        /// <summary>
        /// Continues the Enter chain from the PBCLOT field onward.
        /// </summary>
        private void dfEdPBCLOT_KeyDown(object sender, KeyEventArgs e)
        {
             try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (dfEdProbenahme.Visible)
                        dfEdProbenahme.Focus();
                    else if (dfEdEinblas.Visible)
                        dfEdEinblas.Focus();
                    else
                        pbInitialisieren.Focus();
                }

            }
            catch (Exception ex)
            {
                errorlog("Fehler KeyDown grpEditGeraet", ex, false);
            }
        }

        /// <summary>
        /// Continues the Enter chain from the sample field onward.
        /// </summary>
        private void dfEdProbenahme_KeyDown(object sender, KeyEventArgs e)
        {
             try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (dfEdEinblas.Visible)
                        dfEdEinblas.Focus();
                    else
                        pbInitialisieren.Focus();
                }

            }
            catch (Exception ex)
            {
                errorlog("Fehler KeyDown grpEditGeraet", ex, false);
            }
        }

        /// <summary>
        /// Last field of the chain; Enter always moves focus to pbInitialisieren.
        /// </summary>
        private void dfEdEinblas_KeyDown(object sender, KeyEventArgs e)
        {
             try
            {
                if (e.KeyCode == Keys.Return)
                {
                    pbInitialisieren.Focus();
                }

            }
            catch (Exception ex)
            {
                errorlog("Fehler KeyDown grpEditGeraet", ex, false);
            }
        }

        #endregion

        /// <summary>
        /// F5 and F6 work as shortcuts only while the Werkseinstellungen tab is selected. They call
        /// the click handlers directly, and any exception from them is swallowed here.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tabWerkseinstellungen && e.KeyCode == Keys.F5)
                {
                    // Initialisierungsdaten schicken (F5)
                    pbIniRelease_Click(sender, e);
                }
                else if (tabControl1.SelectedTab == tabWerkseinstellungen && e.KeyCode == Keys.F6)
                {
                    // Gerätekonfiguration übertragen (F6)
                    pbGerätKonfigurieren_Click(sender, e);
                }
            }
            catch
            {
            }
        }


        #endregion

        #endregion

        #region Fehlerlog
        /// <summary>
        /// Appends one entry to errorlog.txt in programdatapath: date and time with the message,
        /// then the program name, assembly version and the executable's last write date, then the
        /// full exception text. With bMitschnittDatei true the serial trace is also written to a
        /// file named with "error".
        /// </summary>
        public void errorlog(string msg, Exception ex, bool bMitschnittDatei)
        {
            DateTime jetzt = System.DateTime.Now;
            StreamWriter logfile = null;
            string szException = "";

            if (ex != null)
                szException = ex.ToString();


            // Aktuelle Version holen
            Assembly asmCurrent = System.Reflection.Assembly.GetAssembly(this.GetType());

            // The writer is created before the try, so an exception while opening the file reaches
            // the caller of errorlog.
            logfile = new StreamWriter(Path.Combine(programdatapath, "errorlog.txt"), true);
            try
            {
                logfile.Write(jetzt.ToShortDateString() + " " + jetzt.TimeOfDay.ToString() + "    " + msg + "\r\n");

                // Environment.GetCommandLineArgs()[0] is the program's path, and its file date is
                // logged next to the version.
                logfile.Write("Version: " + software + " " + asmCurrent.GetName().Version
                    + " vom " + File.GetLastWriteTime(Environment.GetCommandLineArgs()[0]).ToShortDateString() + "\r\n");

                logfile.Write(szException + "\r\n\r\n");
                // The writer is closed here and again in finally; closing an already closed
                // StreamWriter has no further effect.
                logfile.Close();
            }
            catch { }
            finally
            {
                if (logfile != null) logfile.Close();
            }

            if (bMitschnittDatei)
                mitschnittDatei("error");
        }

        #endregion
        #region Mitschnitt Serielle Schnittstelle
        /// <summary>
        /// Adds one trace line per sent byte, shown as three digits in the middle column, e.g. 65
        /// becomes "065 |".
        /// </summary>
        private void mitschneidenSend(System.Byte send)
        {
            mitschnitt.AppendLine(System.DateTime.Now.TimeOfDay.ToString() + " | " + send.ToString("000") + " |");
            // Once the buffer is over 1,000,000 characters, the oldest 100,000 are dropped, so the
            // cut can start in the middle of a line.
            if (mitschnitt.Length > 1000000)
                mitschnitt.Remove(0, 100000);
        }

        /// <summary>
        /// Received bytes go into the third column, so sent and received bytes line up in two
        /// columns, e.g. "|     | 010".
        /// </summary>
        private void mitschneidenRead(int read)
        {
            mitschnitt.AppendLine(System.DateTime.Now.TimeOfDay.ToString() + " |     | " + read.ToString("000"));
            if (mitschnitt.Length > 1000000)
                mitschnitt.Remove(0, 100000);
        }

        /// <summary>
        /// Public, so other code can mark the start of a command with a dashed separator line
        /// before the bytes that follow.
        /// </summary>
        public void mitschneidenBefehl(string befehl)
        {
            mitschnitt.AppendLine();
            mitschnitt.AppendLine("---------------------------------------");
            mitschnitt.AppendLine(System.DateTime.Now.TimeOfDay.ToString() + " - " + befehl);
            if (mitschnitt.Length > 1000000)
                mitschnitt.Remove(0, 100000);
        }

        #region mitschnittDatei & pbSerialPortProtokoll_Click

        /// <summary>
        /// Writes the whole trace buffer to programdatapath\log\&lt;grund&gt; plus a timestamp down
        /// to hundredths of a second, with a .txt extension. Only for "protokoll" is the file
        /// opened through the shell afterwards. The buffer is not cleared.
        /// </summary>
        private void mitschnittDatei(string grund)
        {
            DateTime jetzt = System.DateTime.Now;
            StreamWriter logfile = null;
            // The hundredths in the name keep calls made moments apart in separate files; append
            // mode would add to a file of the same name.
            string szFileName = Path.Combine(Path.Combine(programdatapath, "log"), grund
                + jetzt.ToString(" yyyy-MM-dd HH-mm-ss-ff") + ".txt");

            logfile = new StreamWriter(szFileName, true);
            try
            {
                logfile.Write(mitschnitt.ToString());

                logfile.Close();

                if (grund == "protokoll")
                    Process.Start(szFileName);

            }
            catch { }
            finally
            {
                if (logfile != null) logfile.Close();
            }
        }

        private void pbSerialPortProtokoll_Click(object sender, EventArgs e)
        {
            mitschnittDatei("protokoll");
        }

        #endregion
        #endregion
        #region Debugmodus
        private void pbSpeicherabfrage_Click(object sender, EventArgs e)
        {
            try
            {
                // Repaints the debug tab before the memory query runs.
                tabDebugmodus.Refresh();
                speicherabfrage();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private void speicherabfrage()
        {

        }


        private void pbSpeicherManipulation_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Parses decimal text, or hex text with a 0x prefix in either case, e.g. " 0x1f " becomes
        /// "0X1F" and gives 31, and "42" gives 42. Empty or invalid input shows a message naming
        /// the field and returns -1. An input of "-1" returns the same value.
        /// </summary>
        public int get_int_from_text(string name, string wert)
        {
            int iWert = -1;
            try
            {
                wert = wert.Trim().ToUpper();
                if (wert == "")
                {
                    MessageBox.Show("Das Datenfeld '" + name + "' muss gefüllt sein!");
                }
                else if (wert.StartsWith("0X"))
                {
                    // Convert.ToInt32 with base 16 takes up to eight hex digits, and values from
                    // 0x80000000 upward come out negative.
                    iWert = Convert.ToInt32(wert.Substring(2), 16);
                }
                else
                {
                    iWert = int.Parse(wert);
                }
            }
            catch (Exception ex)
            {
                iWert = -1;
                MessageBox.Show("Fehler im Datenfeld  '" + name + "'!\r\n" + ex.ToString());
            }

            return iWert;
        }
        #endregion


    }

}
