/*
 * Reads and writes single device settings, error counters and table addresses over the device
 * protocol, and mirrors each result into the form's controls. Most methods follow one pattern.
 * They take a value from a control or argument when writing, then exchange one command code
 * through SendTo or the alcoSetGetZahl wrapper. Afterwards they fill display fields from the
 * returned value and set visibility and editability from the returned access level (0 none, 1
 * read, 17 write). State is shared through form fields: alcoGetSoftwareDatum stores
 * geraeteSWDatum, which gates the three device-statistics methods, while AnzMessungen,
 * AnzMessungenGeraet and bKommunikationOK are updated here. The language and unit methods chain a
 * count query, a current-index query and one name request per index, and the EEPROM method splits
 * a block into 44-byte transfers and compares each write with the bytes returned.
 */
namespace Fennetro
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Printing;
    using System.IO.Ports;
    using System.Windows.Forms;
    using OfficeOpenXml;


    public partial class Form1 : Form
    {

        /// <summary>
        /// Reads or writes the key-tone flag with command code 11 as a one-byte number, then
        /// updates the two text fields, the checkbox and the access-dependent controls; returns the
        /// exchange's success flag.
        /// </summary>
        public bool    alcoSetGetTastenTon(bool bSet)
        {
            // t is seeded from the checkbox in both directions, so on a read the current checkbox
            // state is what goes in; after the call t is treated as the device's value.
            int t = 0;
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            // Zahlen mit 1 Byte 
            if (cbTastenton.Checked == true)
                t = 1;
            else
                t = 0;
            // t and nZugriff travel by reference: on return t holds the value to display and
            // nZugriff the access level the code branches on below.
            bool b = alcoSetGetZahl(11, bSet, ref t, ref nZugriff, DatenFormat._Zahl1Byte, "TastenTon");

            if (b == true)
            {
                // Only the low byte is tested: a value of 1 means on and anything else means off,
                // for example 257 casts to 1 and shows as on, 0 or 2 shows as off.
                if ((byte)t == 1)
                {
                    this.dfTastenTon.Text = getUebersetzung("TastentonEIN", "TextBox");
                    this.dfEditTastenton.Text = getUebersetzung("TastentonEIN", "TextBox");
                    this.cbTastenton.Checked = true;
                }   
                else
                {
                    this.dfTastenTon.Text = getUebersetzung("TastentonAUS", "TextBox");
                    this.dfEditTastenton.Text = getUebersetzung("TastentonAUS", "TextBox");
                    this.cbTastenton.Checked = false;
                }   
            }
            else
            {
                // A failed exchange blanks both text fields and unchecks the box, so no earlier
                // value stays on screen.
                this.dfTastenTon.Text = "";
                this.dfEditTastenton.Text = "";
                this.cbTastenton.Checked = false;
            }

            // Access level 0 hides label, field and button in both panels, 1 shows them with the
            // buttons disabled, 17 shows and enables them; any other value leaves the controls as
            // they were.
            if (nZugriff == 0)
            {
                this.lbEditTastenton.Visible = false;
                this.dfEditTastenton.Visible = false;
                this.pbEditTastenton.Visible = false;

                this.lbTastenton.Visible = false;
                this.dfTastenTon.Visible = false;
                this.pbTastenton.Visible = false;
            }
            else if (nZugriff == 1)
            {
                this.lbEditTastenton.Visible = true;
                this.dfEditTastenton.Visible = true;
                this.pbEditTastenton.Visible = true;
                this.pbEditTastenton.Enabled = false;

                this.lbTastenton.Visible = true;
                this.dfTastenTon.Visible = true;
                this.pbTastenton.Visible = true;
                this.pbTastenton.Enabled = false;
            }
            else if (nZugriff == 17)
            {
                this.lbEditTastenton.Visible = true;
                this.dfEditTastenton.Visible = true;
                this.pbEditTastenton.Visible = true;
                this.pbEditTastenton.Enabled = true;

                this.lbTastenton.Visible = true;
                this.dfTastenTon.Visible = true;
                this.pbTastenton.Visible = true;
                this.pbTastenton.Enabled = true;
            }
            return b;
        }


        /// <summary>
        /// Reads or writes the stored measurement count with command code 14 as a two-byte number
        /// and keeps the result in AnzMessungen as well as in two text fields.
        /// </summary>
        public bool    alcoSetGetAnzahlMessungen(bool bSet, int nAnzahlMessungen)
        {
            // o starts as a boxed int, not a string, so the cast to int below succeeds even when
            // no value comes back.
            object o = 0;
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            // On a read the nAnzahlMessungen argument is ignored and the boxed 0 is sent instead.
            if (bSet == true) 
                o = nAnzahlMessungen;

            // Records the command name in the trace before the exchange.
            mitschneidenBefehl("AnzahlMessungen");
            bool b = SendTo(14, DatenFormat._Zahl2Byte, bSet, ref o, ref nZugriff);
            // This cast runs even when SendTo fails; o then still holds its initial 0.
            AnzMessungen = (int)o;
            if (b == true)
            {
                this.dfAnzahlMessungen.Text = (o.ToString());
                this.dfAnzMesswerte.Text = (o.ToString());
            }
            else
            {
                this.dfAnzahlMessungen.Text = "";
                this.dfAnzMesswerte.Text = "";
            }

            // Both delete buttons are governed by this access level; alcoSetGetAnzahlNullMessungen
            // sets the same two buttons, so whichever of the two methods runs last decides their
            // state.
            if (nZugriff == 0)
            {
                this.lbAnzahlMessungen.Visible = false;
                this.dfAnzahlMessungen.Visible = false;
                this.lbAnzMesswerte.Visible = false;
                this.dfAnzMesswerte.Visible = false;
                this.pbMessungenLoeschen.Visible = false;
                this.pbMessungenLoeschen1.Visible = false;
            }
            else if (nZugriff == 1)
            {
                this.lbAnzahlMessungen.Visible = true;
                this.dfAnzahlMessungen.Visible = true;
                this.lbAnzMesswerte.Visible = true;
                this.dfAnzMesswerte.Visible = true;
                this.pbMessungenLoeschen.Visible = true;
                this.pbMessungenLoeschen1.Visible = true;
                this.pbMessungenLoeschen.Enabled = false;
                this.pbMessungenLoeschen1.Enabled = false;
            }
            else if (nZugriff == 17)
            {
                this.lbAnzahlMessungen.Visible = true;
                this.dfAnzahlMessungen.Visible = true;
                this.lbAnzMesswerte.Visible = true;
                this.dfAnzMesswerte.Visible = true;
                this.pbMessungenLoeschen.Visible = true;
                this.pbMessungenLoeschen1.Visible = true;
                this.pbMessungenLoeschen.Enabled = true;
                this.pbMessungenLoeschen1.Enabled = true;
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the zero-measurement count with command code 15 as a two-byte number;
        /// unlike the measurement count it is only displayed, not kept in a field.
        /// </summary>
        public bool    alcoSetGetAnzahlNullMessungen(bool bSet, int nAnzahlNullMessungen)
        {
            // o starts as an empty string; it is only converted with ToString, so no cast can fail
            // here.
            object o = "";
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            if (bSet == true)
                o = nAnzahlNullMessungen;

            mitschneidenBefehl("AnzahlNullMessungen");
            bool b = SendTo(15, DatenFormat._Zahl2Byte, bSet, ref o, ref nZugriff);
            if (b == true)
            {
                this.dfAnzahlNullMessungen.Text = (o.ToString());
                this.dfAnzNull.Text = (o.ToString());
            }
            else
            {
                this.dfAnzahlNullMessungen.Text = "";
                this.dfAnzNull.Text = "";
            }

            // Same access handling as the measurement count, including the two shared delete
            // buttons.
            if (nZugriff == 0)
            {
                this.lbAnzahlNullMessungen.Visible = false;
                this.dfAnzahlNullMessungen.Visible = false;
                this.lbAnzNull.Visible = false;
                this.dfAnzNull.Visible = false;
                this.pbMessungenLoeschen.Visible = false;
                this.pbMessungenLoeschen1.Visible = false;
            }
            else if (nZugriff == 1)
            {
                this.lbAnzahlNullMessungen.Visible = true;
                this.dfAnzahlNullMessungen.Visible = true;
                this.lbAnzNull.Visible = true;
                this.dfAnzNull.Visible = true;
                this.pbMessungenLoeschen.Visible = true;
                this.pbMessungenLoeschen1.Visible = true;
                this.pbMessungenLoeschen.Enabled = false;
                this.pbMessungenLoeschen1.Enabled = false;
            }
            else if (nZugriff == 17)
            {
                this.lbAnzahlNullMessungen.Visible = true;
                this.dfAnzahlNullMessungen.Visible = true;
                this.lbAnzNull.Visible = true;
                this.dfAnzNull.Visible = true;
                this.pbMessungenLoeschen.Visible = true;
                this.pbMessungenLoeschen1.Visible = true;
                this.pbMessungenLoeschen.Enabled = true;
                this.pbMessungenLoeschen1.Enabled = true;
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the device's measurement total with command code 80 as a three-byte
        /// number, only when the device firmware date is at or after a fixed threshold.
        /// </summary>
        public bool    alcoSetGetGeraetAnzMessungen(bool bSet, int nAnzahlMessungen)
        {
            // geraeteSWDatum is filled by alcoGetSoftwareDatum, which therefore has to run first;
            // if that read failed, geraeteSWDatum holds the default DateTime and this branch is
            // skipped.
            if (geraeteSWDatum >= new DateTime(2012, 7, 1))
            {
                object o = 0;
                byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

                if (bSet == true)
                    o = nAnzahlMessungen;

                mitschneidenBefehl("AnzahlMesswerte");
                bool b = SendTo(80, DatenFormat._Zahl3Byte, bSet, ref o, ref nZugriff);
                // Without a reply o still holds its initial 0.
                AnzMessungenGeraet = (int)o;
                if (b == true)
                {
                    this.dfGeraetAnzMessungen.Text = (o.ToString());
                }
                else
                {
                    this.dfGeraetAnzMessungen.Text = "";
                }

                // Levels 1 and 17 have the same effect because there is no edit control for this
                // value.
                if (nZugriff == 0)
                {
                    this.lbGeraetAnzMessungen.Visible = false;
                    this.dfGeraetAnzMessungen.Visible = false;
                }
                else if (nZugriff == 1)
                {
                    this.lbGeraetAnzMessungen.Visible = true;
                    this.dfGeraetAnzMessungen.Visible = true;
                }
                else if (nZugriff == 17)
                {
                    this.lbGeraetAnzMessungen.Visible = true;
                    this.dfGeraetAnzMessungen.Visible = true;
                }
                return b;
            }
            else
            {
                // With older firmware nothing is sent: the field is cleared and hidden and the
                // method reports success.
                this.dfGeraetAnzMessungen.Text = "";
                this.lbGeraetAnzMessungen.Visible = false;
                this.dfGeraetAnzMessungen.Visible = false;
            }
            return true;
        }

        /// <summary>
        /// Same firmware-gated pattern as alcoSetGetGeraetAnzMessungen with command code 81; the
        /// value is only shown in dfGeraetAnz1mgl and not stored in a field.
        /// </summary>
        public bool    alcoSetGetGeraetAnz1mgl(bool bSet, int nAnzahlMessungen)
        {
            if (geraeteSWDatum >= new DateTime(2012, 7, 1))
            {
                object o = "";
                byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

                if (bSet == true)
                    o = nAnzahlMessungen;

                mitschneidenBefehl("AnzahlMesswerte > 1mg/L");
                bool b = SendTo(81, DatenFormat._Zahl3Byte, bSet, ref o, ref nZugriff);
                if (b == true)
                {
                    this.dfGeraetAnz1mgl.Text = (o.ToString());
                }
                else
                {
                    this.dfGeraetAnz1mgl.Text = "";
                }

                if (nZugriff == 0)
                {
                    this.lbGeraetAnz1mgl.Visible = false;
                    this.dfGeraetAnz1mgl.Visible = false;
                }
                else if (nZugriff == 1)
                {
                    this.lbGeraetAnz1mgl.Visible = true;
                    this.dfGeraetAnz1mgl.Visible = true;
                }
                else if (nZugriff == 17)
                {
                    this.lbGeraetAnz1mgl.Visible = true;
                    this.dfGeraetAnz1mgl.Visible = true;
                }
                return b;
            }
            else
            {
                this.dfGeraetAnz1mgl.Text = "";
                this.lbGeraetAnz1mgl.Visible = false;
                this.dfGeraetAnz1mgl.Visible = false;
            }
            return true;
        }

        /// <summary>
        /// Same firmware-gated pattern with command code 82, except that the raw integer is scaled
        /// before display.
        /// </summary>
        public bool    alcoSetGetGeraetKonzentration(bool bSet, int nKonzentration)
        {
            if (geraeteSWDatum >= new DateTime(2012, 7, 1))
            {
                object o = "";
                byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

                if (bSet == true)
                    o = nKonzentration;

                mitschneidenBefehl("Durchschnittskonzentration");
                bool b = SendTo(82, DatenFormat._Zahl3Byte, bSet, ref o, ref nZugriff);
                if (b == true)
                {
                    try
                    {
                        // The raw value is divided by one million and shown with five decimals,
                        // for example 1234567 becomes 1.23457 with the current culture's decimal
                        // separator; if o is not a boxed int the cast throws, the error is logged
                        // and the field is cleared.
                        float f = ((int)o) / 1000000.0f;
                        this.dfGeraetKonzentration.Text = f.ToString("F5");
                    }
                    catch(Exception ex)
                    {
                        errorlog("Fehler Umrechnung Durchschnittskonzentration '" + o + "'.", ex, false);
                        this.dfGeraetKonzentration.Text = ""; ;
                    }
                }
                else
                {
                    this.dfGeraetKonzentration.Text = "";
                }

                if (nZugriff == 0)
                {
                    this.lbGeraetKonzentration.Visible = false;
                    this.dfGeraetKonzentration.Visible = false;
                }
                else if (nZugriff == 1)
                {
                    this.lbGeraetKonzentration.Visible = true;
                    this.dfGeraetKonzentration.Visible = true;
                }
                else if (nZugriff == 17)
                {
                    this.lbGeraetKonzentration.Visible = true;
                    this.dfGeraetKonzentration.Visible = true;
                }
                return b;
            }
            else
            {
                this.dfGeraetKonzentration.Text = "";
                this.lbGeraetKonzentration.Visible = false;
                this.dfGeraetKonzentration.Visible = false;
            }
            return true;
        }
        /// <summary>
        /// Reads or writes the calibration integral with command code 16 as a three-byte number,
        /// shown both in the edit field and in the read-only display.
        /// </summary>
        public bool    alcoSetGetKalibrierintegral(bool bSet)
        {
            object o = "";
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            // When writing, dfEdKalIntegral must hold a valid integer; otherwise int.Parse throws
            // before any command is sent.
            if (bSet == true)
                o = int.Parse(this.dfEdKalIntegral.Text);

            mitschneidenBefehl("Kalibierintegral");
            bool b = SendTo(16, DatenFormat._Zahl3Byte, bSet, ref o, ref nZugriff);
            // After a successful exchange both fields show the value left in o, so a write
            // displays what came back rather than what was typed.
            if (b == true)
            {
                this.dfEdKalIntegral.Text = (o.ToString());
                this.dfKalIntegral.Text = (o.ToString());
            }
            else
            {
                this.dfEdKalIntegral.Text = "";
                this.dfKalIntegral.Text = "";
            }

            // Level 0 hides both fields and locks the edit field, 1 shows them with the edit field
            // read-only, 17 makes the edit field writable.
            if (nZugriff == 0)
            {
                this.lbEdKalIntegral.Visible = false;
                this.dfEdKalIntegral.Visible = false;
                this.dfEdKalIntegral.ReadOnly = true;

                this.lbKalIntegral.Visible = false;
                this.dfKalIntegral.Visible = false;
            }
            else if (nZugriff == 1)
            {
                this.lbEdKalIntegral.Visible = true;
                this.dfEdKalIntegral.Visible = true;
                this.dfEdKalIntegral.ReadOnly = true;

                this.lbKalIntegral.Visible = true;
                this.dfKalIntegral.Visible = true;
            }
            else if (nZugriff == 17)
            {
                this.lbEdKalIntegral.Visible = true;
                this.dfEdKalIntegral.Visible = true;
                this.dfEdKalIntegral.ReadOnly = false;

                this.lbKalIntegral.Visible = true;
                this.dfKalIntegral.Visible = true;
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the flow correction with command code 17 as a two-byte number;
        /// structured like alcoSetGetKalibrierintegral, including the int.Parse precondition when
        /// writing.
        /// </summary>
        public bool    alcoSetGetFlowkorrektur(bool bSet)
        {
            object o = "";
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            if (bSet == true)
                o = int.Parse(this.dfEdFlowkorrektur.Text);

            mitschneidenBefehl("Flowkorrektur");
            bool b = SendTo(17, DatenFormat._Zahl2Byte, bSet, ref o, ref nZugriff);
            if (b == true)
            {
                this.dfEdFlowkorrektur.Text = (o.ToString());
                this.dfFlowkorrektur.Text = (o.ToString());
            }
            else
            {
                this.dfEdFlowkorrektur.Text = "";
                this.dfFlowkorrektur.Text = "";
            }

            // Same three-way access handling as the calibration integral: hidden and locked,
            // read-only, or editable.
            if (nZugriff == 0)
            {
                this.lbEdFlowkorrektur.Visible = false;
                this.dfEdFlowkorrektur.Visible = false;
                this.dfEdFlowkorrektur.ReadOnly = true;

                this.lbFlowkorrektur.Visible = false;
                this.dfFlowkorrektur.Visible = false;
            }
            else if (nZugriff == 1)
            {
                this.lbEdFlowkorrektur.Visible = true;
                this.dfEdFlowkorrektur.Visible = true;
                this.dfEdFlowkorrektur.ReadOnly = true;

                this.lbFlowkorrektur.Visible = true;
                this.dfFlowkorrektur.Visible = true;
            }
            else if (nZugriff == 17)
            {
                this.lbEdFlowkorrektur.Visible = true;
                this.dfEdFlowkorrektur.Visible = true;
                this.dfEdFlowkorrektur.ReadOnly = false;

                this.lbFlowkorrektur.Visible = true;
                this.dfFlowkorrektur.Visible = true;
            }
            return b;
        }

        /// <summary>
        /// Reads the firmware version string with command code 18; read-only, so the access level
        /// is ignored.
        /// </summary>
        public bool    alcoGetSoftwareversion()
        {
            object o = "";
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            mitschneidenBefehl("Softwareversion");

            bool b = SendTo(18, DatenFormat._WideString, false, ref o, ref nZugriff);
            // The reply is cast to string, and a failed read leaves the previous text in place.
            if (b == true)
                this.dfSoftwareVersion.Text = (string)o;
            return b;
        }

        /// <summary>
        /// Reads the firmware date with command code 19 and stores it in geraeteSWDatum for the
        /// firmware-gated methods.
        /// </summary>
        public bool    alcoGetSoftwareDatum()
        {
            object o = DateTime.Now;
            // Resetting first means a failed read leaves the default DateTime, which is earlier
            // than any threshold, so the gated methods hide their fields.
            geraeteSWDatum = new DateTime();
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            mitschneidenBefehl("SoftwareDatum");

            bool b = SendTo(19, DatenFormat._Date, false, ref o, ref nZugriff);
            if (b == true)
            {
                geraeteSWDatum = (DateTime)o;
                // The date is appended to the existing text, so alcoGetSoftwareversion must run
                // immediately before; calling this twice without it appends a second date.
                this.dfSoftwareVersion.Text = this.dfSoftwareVersion.Text + " / " + ((DateTime)o).ToShortDateString();
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the date of the last calibration with command code 20.
        /// </summary>
        public bool    alcoSetGetLetzteKalibrierung(bool bSet)
        {
            object o = DateTime.MinValue;

            // Writing parses the field with the current culture, matching the ToShortDateString
            // format used to fill it; text that is not a date makes DateTime.Parse throw before
            // anything is sent.
            if (bSet == true)
                o = DateTime.Parse(this.dfLetzteKal.Text);
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write

            mitschneidenBefehl("LetzteKalibrierung");

            bool b = SendTo(20, DatenFormat._Date, bSet, ref o, ref nZugriff);
            // Unlike the numeric values, a failed exchange leaves the date text unchanged instead
            // of clearing it.
            if (b == true)
            {
                this.dfLetzteKal.Text = ((DateTime)o).ToShortDateString();
            }

            // Level 0 hides the field without touching ReadOnly, so an earlier editable state
            // persists while hidden.
            if (nZugriff == 0)
            {
                this.lbLetzteKal.Visible = false;
                this.dfLetzteKal.Visible = false;
            }
            else if (nZugriff == 1)
            {
                this.lbLetzteKal.Visible = true;
                this.dfLetzteKal.Visible = true;
                this.dfLetzteKal.ReadOnly = true;
            }
            else if (nZugriff == 17)
            {
                this.lbLetzteKal.Visible = true;
                this.dfLetzteKal.Visible = true;
                this.dfLetzteKal.ReadOnly = false;
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the next calibration date with command code 21 and mirrors it into a
        /// second display field.
        /// </summary>
        public bool    alcoSetGetNächsteKalibrierung(bool bSet)
        {
            object o = DateTime.MinValue;

            if (bSet == true)
                o = DateTime.Parse(this.dfNaechsteKal.Text);
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            mitschneidenBefehl("NächsteKalibrierung");

            bool b = SendTo(21, DatenFormat._Date, bSet, ref o, ref nZugriff);
            if (b == true)
            {
                this.dfNaechsteKal.Text = ((DateTime)o).ToShortDateString();
                // Copies the already formatted text, so both fields always show the same string
                // after a successful exchange.
                this.dfNexKal.Text = this.dfNaechsteKal.Text;
            }

            // Both label/field pairs follow the access level; only dfNaechsteKal switches between
            // read-only and editable.
            if (nZugriff == 0)
            {
                this.lbNaechsteKal.Visible = false;
                this.dfNaechsteKal.Visible = false;

                this.lbNexKal.Visible = false;
                this.dfNexKal.Visible = false;
            }
            else if (nZugriff == 1)
            {
                this.lbNaechsteKal.Visible = true;
                this.dfNaechsteKal.Visible = true;
                this.dfNaechsteKal.ReadOnly = true;

                this.lbNexKal.Visible = true;
                this.dfNexKal.Visible = true;
            }
            else if (nZugriff == 17)
            {
                this.lbNaechsteKal.Visible = true;
                this.dfNaechsteKal.Visible = true;
                this.dfNaechsteKal.ReadOnly = false;

                this.lbNexKal.Visible = true;
                this.dfNexKal.Visible = true;
            }
            return b;
        }
        /// <summary>
        /// Error counters, each a one-byte value passed through alcoSetGetZahl: red LED 70, green
        /// 71, yellow 72, signal 24, sample 25, temperature 26, memory 27, RTC 28, alcohol sensor
        /// 29, blow error 30, calibration 31. The access level is returned but not used for
        /// visibility.
        /// </summary>
        public bool    alcoSetGetFehlerzählerLEDRot(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            // When writing, the counter's text field must hold a valid integer, or int.Parse
            // throws before the exchange.
            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerRot.Text);
            bool b = alcoSetGetZahl(70, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler LED Rot");
            // Success shows the returned value; failure clears the field.
            if (b == true)
            {
                this.dfFehlerzählerRot.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerRot.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Green LED counter, command code 70's neighbour 71; same read/write and clearing
        /// behaviour as the red counter.
        /// </summary>
        public bool    alcoSetGetFehlerzählerLEDGruen(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerGruen.Text);
            bool b = alcoSetGetZahl(71, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler LED Grün");
            if (b == true)
            {
                this.dfFehlerzählerGruen.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerGruen.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Yellow LED counter with command code 72, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerLEDGelb(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerGelb.Text);
            bool b = alcoSetGetZahl(72, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler LED Gelb");
            if (b == true)
            {
                this.dfFehlerzählerGelb.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerGelb.Text = "";
            }
            return b;
        }

        /// <summary>
        /// Signal counter with command code 24, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerSignalgeber(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerSignal.Text);
            bool b = alcoSetGetZahl(24, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler Signalgeber");
            if (b == true)
            {
                this.dfFehlerzählerSignal.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerSignal.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Sample counter with command code 25, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerProbe(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerProbe.Text);
            bool b = alcoSetGetZahl(25, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler Probe");
            if (b == true)
            {
                this.dfFehlerzählerProbe.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerProbe.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Temperature counter with command code 26, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerTemperatur(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerTemperatur.Text);
            bool b = alcoSetGetZahl(26, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler Temperatur");
            if (b == true)
            {
                this.dfFehlerzählerTemperatur.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerTemperatur.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Memory counter with command code 27, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerSpeicher(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerSpeicher.Text);
            bool b = alcoSetGetZahl(27, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler Speicher");
            if (b == true)
            {
                this.dfFehlerzählerSpeicher.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerSpeicher.Text = "";
            }
            return b;
        }
        /// <summary>
        /// RTC counter with command code 28, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerRTC(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerRTC.Text);
            bool b = alcoSetGetZahl(28, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler RTC");
            if (b == true)
            {
                this.dfFehlerzählerRTC.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerRTC.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Alcohol-sensor counter with command code 29, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerAlkoholSensor(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerAlkoholSensor.Text);
            // This counter records its name in the trace here as well as passing it to
            // alcoSetGetZahl; the other counters only pass it on.
            mitschneidenBefehl("Fehlerzähler Alkoholsensor");
            bool b = alcoSetGetZahl(29, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler Alkoholsensor");
            if (b == true)
            {
                this.dfFehlerzählerAlkoholSensor.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerAlkoholSensor.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Blow-error counter with command code 30, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerEinblasfehler(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerEinblasfehler.Text);
            bool b = alcoSetGetZahl(30, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler Einblasfehler");
            if (b == true)
            {
                this.dfFehlerzählerEinblasfehler.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerEinblasfehler.Text = "";
            }
            return b;
        }
        /// <summary>
        /// Calibration-error counter with command code 31, same pattern.
        /// </summary>
        public bool    alcoSetGetFehlerzählerKalfehler(bool bSet)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = 0;

            if (bSet == true)
                n = int.Parse(this.dfFehlerzählerKalfehler.Text);
            bool b = alcoSetGetZahl(31, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "Fehlerzähler Kalibrierfehler");
            if (b == true)
            {
                this.dfFehlerzählerKalfehler.Text = (n.ToString());
            }
            else
            {
                this.dfFehlerzählerKalfehler.Text = "";
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the number of languages with command code 32 as a one-byte value;
        /// returns n, which starts as the passed value, and the success flag b is not used.
        /// </summary>
        public int alcoSetGetAnzahlSprachen(bool bSet, int nAnzahlSprachen)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAnzahlSprachen;

            bool b = alcoSetGetZahl(32, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "AnzahlSprachen");

            return n;
        }

        /// <summary>
        /// Reads or writes the current language index with command code 34 and sets the language
        /// controls from the access level; returns the index left in n.
        /// </summary>
        public int alcoSetGetAktuelleSprache(bool bSet, int nAktuelleSprache)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAktuelleSprache;

            bool b = alcoSetGetZahl(34, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "AktuelleSprache");
            // Level 0 hides and disables the language combo box, 1 shows it disabled, 17 enables
            // it; other values leave the controls unchanged.
            if (nZugriff == 0)
            {
                this.lbSprache.Visible = false;
                this.dfSprache.Visible = false;
                this.lbEditSprache.Visible = false;
                this.cbEditSprache.Visible = false;
                cbEditSprache.Enabled = false;
            }
            else if (nZugriff == 1)
            {
                this.lbSprache.Visible = true;
                this.dfSprache.Visible = true;
                this.lbEditSprache.Visible = true;
                this.cbEditSprache.Visible = true;
                cbEditSprache.Enabled = false;
            }
            else if (nZugriff == 17)
            {
                this.lbSprache.Visible = true;
                this.dfSprache.Visible = true;
                this.lbEditSprache.Visible = true;
                this.cbEditSprache.Visible = true;
                cbEditSprache.Enabled = true;
            }

            return n;
        }

        /// <summary>
        /// Reads or writes the number of texts per language with command code 35 as a two-byte
        /// value and returns it.
        /// </summary>
        public int      alcoSetGetAnzahlTexteProSprache(bool bSet, int n)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n1 = n;

            bool b = alcoSetGetZahl(35, bSet, ref n1, ref nZugriff, DatenFormat._Zahl2Byte, "AnzahlTexteProSprache");

            return n1;
        }

        /// <summary>
        /// Reads the text table address with command code 36; o starts as boxed 0, so the returned
        /// value is 0 when nothing is filled in.
        /// </summary>
        public int      alcoGetAdresseTexttabelle()
        {
            object o = 0;
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            mitschneidenBefehl("AdresseTexttabelle");
            bool b = SendTo(36, DatenFormat._Zahl2Byte, false, ref o, ref nZugriff);
            return (int)o;
        }

        /// <summary>
        /// Reads or writes nLen bytes of EEPROM starting at nAdresse in chunks of at most 44 bytes,
        /// returning the bytes collected from the replies; write failures and length mismatches
        /// show a message and clear bKommunikationOK.
        /// </summary>
        public byte[]   alcoSetGetEEPromSpeicherbereich(bool bSet, int nAdresse, int nLen, byte[] Speicher)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            object o = 0;
            // Chunks that fail are never copied, so their positions in the result stay zero.
            byte[] b = new byte[nLen];

            int i;

            // Example: nLen 100 at address 0x1000 gives chunks of 44 bytes at 0x1000, 44 at 0x102C
            // and 12 at 0x1058; nLen 0 sends nothing.
            for (i = 0; i < nLen; i += 44)
            {
                int n2,
                    n1 = nLen - i;
                if (n1 > 44)
                    n1 = 44;
                n2 = nAdresse + i;
                if (bSet == true)
                {
                    byte[] bBuffer = new byte[n1 + 4];
                    // Request header: the address in three little-endian bytes, then the chunk
                    // length, which fits a byte because n1 is at most 44; bits of the address
                    // above 24 are dropped, so 0x1234567 is sent as 0x234567.
                    bBuffer[0] = (byte)(n2 & 0xff);
                    bBuffer[1] = (byte)((n2 >> 8) & 0xff);
                    bBuffer[2] = (byte)((n2 >> 16) & 0xff);
                    bBuffer[3] = (byte)(n1);
                    // A write appends the chunk's data after the header; Speicher must hold at
                    // least i plus n1 bytes or Array.Copy throws.
                    Array.Copy(Speicher, i, bBuffer, 4, n1);
                    o = bBuffer;
                }
                else
                {
                    // A read sends only the four-byte header.
                    byte[] bBuffer = new byte[4];
                    bBuffer[0] = (byte)(n2 & 0xff);
                    bBuffer[1] = (byte)((n2 >> 8) & 0xff);
                    bBuffer[2] = (byte)((n2 >> 16) & 0xff);
                    bBuffer[3] = (byte)(n1);
                    o = bBuffer;
                }
                mitschneidenBefehl("Speicherbereich " + n1.ToString() + " byte");
                // The direction flag is always true because even a read must send the header; the
                // reply comes back in o.
                bool b1 = SendTo(37, DatenFormat._ByteArray, true, ref o, ref nZugriff);
                // The reply must be exactly as long as the requested chunk; for the 12-byte chunk
                // above, anything but 12 bytes is an error.
                if (((byte[])o).Length == n1)
                {
                    if (bSet == true)
                    {
                        // On a write, the returned bytes are compared with the source chunk,
                        // stopping at the first mismatch.
                        for (int j = 0; j < n1; j++)
                        {
                            b1 = ((byte[])o)[j] == Speicher[j + i];
                            if (b1 == false)
                            {
                                string sMsg = "Fehler beim Schreiben von Daten in dem EEProm! \r\nDie zurückgelesenen Daten stimmen nicht mit den zu schreibenden überein!";
                                mitschnitt.AppendLine(sMsg);
                                MessageBox.Show(sMsg);
                                bKommunikationOK = false;
                                mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
                                break;
                            }
                        }
                    }
                    // On a read b1 is still SendTo's result; on a write it is the outcome of the
                    // comparison, so only confirmed chunks are copied into the result.
                    if (b1 == true)
                        Array.Copy((byte[])o, 0, b, i, n1);
                }
                else
                {
                    // A wrong reply length shows a message and clears bKommunikationOK, but the
                    // loop carries on with the next chunk.
                    string sMsg = "Fehler beim Lesen von Daten aus dem EEProm! \r\nLänge der gelesen Daten simmen nicht mit der angeforderten Länge überein!";
                    mitschnitt.AppendLine(sMsg);
                    MessageBox.Show(sMsg);
                    bKommunikationOK = false;
                    mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
                }
            }

            // The final check runs only if bKommunikationOK is still true; it is a form field not
            // reset here, so a false value on entry skips the check.
            if (nLen > 0 && bKommunikationOK == true)
            {
                if (bSet == true)
                {
                    // A write is compared once more over all nLen bytes; a mismatch again shows a
                    // message and clears bKommunikationOK.
                    if ((Speicher.Length >= nLen) && (b.Length == nLen))
                    {
                        bool bResult = true;
                        for (i = 0; i < nLen; i++)
                        {
                            bResult &= Speicher[i] == b[i];
                        }
                        if (bResult == false)
                        {
                            MessageBox.Show("Fehler beim Schreiben/Lesen von Daten in den EEProm! \r\nGelesen Daten simmen nicht mit zu schreibenden überein!");
                            bKommunikationOK = false;
                            mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show("Fehler beim Schreiben/Lesen von Daten in den EEProm!");
                        bKommunikationOK = false;
                        mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
                    }
                }
                else
                {
                    if (b.Length != nLen)
                    {
                        MessageBox.Show("Fehler beim Lesen von Daten in den EEProm!");
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Reads the language count, reads or writes the current index, then asks for every
        /// language name to fill cbEditSprache and select the current one; returns true only when
        /// all names were read.
        /// </summary>
        public bool alcoSetGetSprache(bool bSet, int nSprache)
        {
            int n = alcoSetGetAnzahlSprachen(false, 0);
            int n1 = alcoSetGetAktuelleSprache(bSet, nSprache);
            bool b = false;
            cbEditSprache.Items.Clear();
            // The index must lie between 1 and the count, and the count must be below 255 so the
            // byte counter cannot wrap: with 255, i would go from 255 to 0 and the loop would
            // never end.
            if (n1 > 0 && n1 <= n && n > 0 && n < 255)
            {
                object o = "";
                byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
                byte i;
                byte[] b1 = new byte[2];

                // Each name request is two bytes: command code 33 followed by the one-based
                // language index.
                b1[0] = 33;

                i = 1;
                while (i <= n)
                {
                    b1[1] = i;
                    // Each name gets up to five attempts; a success breaks out early.
                    for (int k = 0; k < 5; k++)
                    {
                        mitschneidenBefehl("Sprache " + i.ToString() + " Name");
                        b = _SendTo(33, b1, 2);
                        if (b == true)
                        {
                            // ReadFrom receives the reply as a wide string into o; a positive
                            // return counts as success. The last argument 300 is passed as given.
                            int l = ReadFrom(33, DatenFormat._WideString, ref o, ref nZugriff, 300);
                            b = (l > 0);
                        }
                        if (b == true)
                        {
                            break;
                        }
                    }
                    // If all five attempts fail, the outer loop stops and the combo box keeps only
                    // the names read so far.
                    if (b == false)
                    {
                        break;
                    }
                    // Each reply object is added as an item; o is reused for the next request.
                    cbEditSprache.Items.Add(o);

                    i++;
                }
            }
            // b is true only if the last index succeeded, which requires every earlier one too.
            if (b == true)
            {
                // The device index is one-based and the combo box zero-based: with 3 languages and
                // current index 2, the list holds 3 names and SelectedIndex becomes 1.
                cbEditSprache.SelectedIndex = n1 - 1;
                dfSprache.Text = cbEditSprache.SelectedItem.ToString();
            }
            else
            {
                dfSprache.Text = "";
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the number of units with command code 38 as a one-byte value and returns
        /// it; the success flag is not used.
        /// </summary>
        public int alcoSetGetAnzahlEinheiten(bool bSet, int nAnzahlEinheiten)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAnzahlEinheiten;

            bool b = alcoSetGetZahl(38, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "AnzahlEinheiten");

            return n;
        }

        /// <summary>
        /// Reads or writes the current unit index with command code 40 and sets the unit controls
        /// from the access level, like the language index.
        /// </summary>
        public int      alcoSetGetAktuelleEinheit(bool bSet, int nAktuelleEinheit)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAktuelleEinheit;

            bool b = alcoSetGetZahl(40, bSet, ref n, ref nZugriff, DatenFormat._Zahl1Byte, "AktuelleEinheit");
            if (nZugriff == 0)
            {
                this.lbEinheit.Visible = false;
                this.dfEinheit.Visible = false;
                this.lbEditEinheit.Visible = false;
                this.cbEditEinheit.Visible = false;
                cbEditEinheit.Enabled = false;
            }
            else if (nZugriff == 1)
            {
                this.lbEinheit.Visible = true;
                this.dfEinheit.Visible = true;
                this.lbEditEinheit.Visible = true;
                this.cbEditEinheit.Visible = true;
                cbEditEinheit.Enabled = false;
            }
            else if (nZugriff == 17)
            {
                this.lbEinheit.Visible = true;
                this.dfEinheit.Visible = true;
                this.lbEditEinheit.Visible = true;
                this.cbEditEinheit.Visible = true;
                cbEditEinheit.Enabled = true;
            }

            return n;
        }

        /// <summary>
        /// Same sequence as alcoSetGetSprache for units: count via command code 38, current index
        /// via 40, names via 39.
        /// </summary>
        public bool alcoSetGetEinheit(bool bSet, int nEinheit)
        {
            int n = alcoSetGetAnzahlEinheiten(false, 0);
            int n1 = alcoSetGetAktuelleEinheit(bSet, nEinheit);
            bool b = false;
            cbEditEinheit.Items.Clear();
            // Same range guard as for languages, keeping the byte counter from wrapping.
            if (n1 > 0 && n1 <= n && n > 0 && n < 255)
            {
                object o = "";
                byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
                byte i;
                byte[] b1 = new byte[2];

                b1[0] = 39;

                i = 1;
                while (i <= n)
                {
                    b1[1] = i;
                    // Up to five attempts per unit name before the whole loop stops.
                    for (int k = 0; k < 5; k++)
                    {
                        mitschneidenBefehl("Einheit " + i.ToString() + " Name");
                        b = _SendTo(39, b1, 2);
                        if (b == true)
                        {
                            int l = ReadFrom(39, DatenFormat._WideString, ref o, ref nZugriff, 300);
                            b = (l > 0);
                        }
                        if (b == true)
                        {
                            break;
                        }
                    }
                    if (b == false)
                    {
                        break;
                    }
                    cbEditEinheit.Items.Add(o);

                    i++;
                }
            }
            if (b == true)
            {
                // Converts the one-based device index to the combo box's zero-based index.
                cbEditEinheit.SelectedIndex = n1 - 1;
                dfEinheit.Text = cbEditEinheit.SelectedItem.ToString();
            }
            else
            {
                dfEinheit.Text = "";
            }
            return b;
        }

        /// <summary>
        /// Reads or writes the unit table address with command code 41 as a three-byte value and
        /// returns it.
        /// </summary>
        public int alcoSetGetAdresseEinheitentabelle(bool bSet, int nAdresseEinheitentabelle)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAdresseEinheitentabelle;

            bool b = alcoSetGetZahl(41, bSet, ref n, ref nZugriff, DatenFormat._Zahl3Byte, "AdresseEinheitentabelle");

            return n;
        }

        /// <summary>
        /// Reads or writes the permission table address with command code 42 as a three-byte value
        /// and returns it.
        /// </summary>
        public int alcoSetGetAdresseBerechtigungstabelle(bool bSet, int nAdresseBerechtigungstabelle)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAdresseBerechtigungstabelle;

            bool b = alcoSetGetZahl(42, bSet, ref n, ref nZugriff, DatenFormat._Zahl3Byte, "AdresseBerechtigungstabelle");

            return n;
        }

        /// <summary>
        /// Reads or writes the measurement data table address with command code 43 as a three-byte
        /// value and returns it.
        /// </summary>
        public int alcoSetGetAdresseMessdatentabelle(bool bSet, int nAdresseMessdatentabelle)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAdresseMessdatentabelle;

            bool b = alcoSetGetZahl(43, bSet, ref n, ref nZugriff, DatenFormat._Zahl3Byte, "AdresseMessdatentabelle");

            return n;
        }

        /// <summary>
        /// Reads or writes the address of the extra-field layout table with command code 44 as a
        /// three-byte value and returns it.
        /// </summary>
        public int alcoSetGetAdresseMessdatenZusatzfelderAufbautabelle(bool bSet, int nAdresseMessdatenAufbautabelle)
        {
            byte nZugriff = 0x00;	// 0 = keiner, 1 = read, 17 = write
            int n = nAdresseMessdatenAufbautabelle;

            bool b = alcoSetGetZahl(44, bSet, ref n, ref nZugriff, DatenFormat._Zahl3Byte, "AdresseMessdatenAufbautabelle");

            return n;
        }
    
    }
}
