/*
 * Partial Form1 code that reads and writes numbered device parameters over the link and shows the
 * results in the form. It also handles the calibration worker's events and searches serial ports
 * for a device. Each parameter call logs a text with mitschneidenBefehl, then exchanges one
 * Kennung byte and a DatenFormat through SendTo, or through _SendTo plus ReadFrom. Most calls map
 * the returned Berechtigung onto control visibility: 0 hides, 1 shows read-only or disabled, 17
 * shows editable. Port search is a chain: thrPortSearch starts one search_loop thread per new
 * port. Those threads set bFound and iPortFound under the block lock, and timerPortSearch_Tick
 * polls bFound and then calls verbinden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using System.ComponentModel;
using System.Security.Cryptography;

namespace Fennetro
{
    public partial class Form1 : Form
    {
        // ------------------------------------------------------------
        // Zusätliche Felder
        // ------------------------------------------------------------
        #region Anzahl Zusatzfelder + Automatentabelle

        public int alcoSetGetAnzahlMessdatenzusatzfelder(Boolean bSet, int nAnzahl)
        {
    	    // Only the number is handed back; Berechtigung and the success flag are dropped. If
    	    // the call fails or communication is marked broken, nAnzahl returns unchanged, so the
    	    // caller gets back its own input.
    	    byte Berechtigung = 0;
    	    // Kennung 45 in the one-byte format; on a get, alcoSetGetZahl overwrites nAnzahl with
    	    // the device value.
    	    bool bOK = alcoSetGetZahl(45, bSet, ref nAnzahl, ref Berechtigung, DatenFormat._Zahl1Byte, "AnzahlMessdatenzusatzfelder");
    	    return nAnzahl;
        }

        public int alcoSetGetAdresseAutomatentabelle(Boolean bSet, int nAdresseAutomatentabelle)
        {
    	    byte Berechtigung = 0;
    	    // Three-byte format, so the address travels as 24 bits, unlike the one-byte counters
    	    // around it.
    	    bool bOK = alcoSetGetZahl(46, bSet, ref nAdresseAutomatentabelle, ref Berechtigung, DatenFormat._Zahl3Byte, "AdresseAutomatentabelle");
    	    return nAdresseAutomatentabelle;
        }

        public String alcoGetMessdatensatzZusatzfeldBezeichnung(int nFeld)
        {
            // Reads the label of one extra field. The request is built by hand because it carries
            // an argument byte, which alcoSetGetZahl cannot send.
            bool b = false;
            object oBez = "";
            byte nBerechtigung = 0;
            byte[] arry = new byte[2];

            // Request layout: byte 0 repeats the Kennung, byte 1 is the field number; the length
            // passed to _SendTo must match.
            arry[0] = 47;
            // The cast keeps only the low 8 bits, so field 260 would be sent as 4.
            arry[1] = (byte)nFeld;

            mitschneidenBefehl("MessdatensatzZusatzfeldBezeichnung " + nFeld.ToString());
            b = _SendTo(47, arry, 2);
            if(b == true)
            {
                // The reply is read with the same Kennung as the request, as a wide string into
                // oBez.
                int i = ReadFrom(47, DatenFormat._WideString, ref oBez, ref nBerechtigung, 300);
                if(i <= 0) b = false;
            }
            // If _SendTo fails, ReadFrom is skipped and oBez keeps its initial empty string, so
            // callers cannot tell a failed call from an empty label.
            return (String)oBez;
        }

        public String alcoGetMessdatensatz_Wert(int nMessungNr)
        {
            bool b = false;
            object oBez = "";
            byte nBerechtigung = 0;
            byte[] arry = new byte[3];

            arry[0] = 48;
            // The record number is split low byte first: 300 gives byte 1 = 44 (0x2C) and byte 2 =
            // 1. Only 16 bits reach the device; bits above that are cut off by the byte cast.
            arry[1] = (byte)(nMessungNr & 0xFF);
            arry[2] = (byte)(nMessungNr >> 8);

            mitschneidenBefehl("Messdatensatz " + nMessungNr.ToString() + " Wert");
            b = _SendTo(48, arry, 3);
            if(b == true)
            {
                int i = ReadFrom(48, DatenFormat._WideString, ref oBez, ref nBerechtigung, 300);
                if(i <= 0) b = false;
            }
            // "\r\n" is replaced before "\n" so a Windows line break becomes one space; in the
            // other order "a\r\nb" would keep the "\r". Example: "a\r\nb\nc" becomes "a b c".
            return ((String)oBez).Replace("\r\n", " ").Replace("\n", " ");
        }

        public String alcoGetMessdatensatzZusatzfeldWert(int nMessungNr, int nFeld)
        {
            bool b = false;
            object oBez = "";
            byte nBerechtigung = 0;
            byte[] arry = new byte[4];

            arry[0] = 49;
            arry[1] = (byte)(nMessungNr & 0xFF);
            arry[2] = (byte)(nMessungNr >> 8);
            // The field number follows the two record-number bytes, giving a four-byte request.
            arry[3] = (byte)nFeld;

            mitschneidenBefehl("Messdatensatz " + nMessungNr.ToString() + " Zusatzfeld: " + nFeld.ToString());
            b = _SendTo(49, arry, 4);
            if(b == true)
            {
                int i = ReadFrom(49, DatenFormat._WideString, ref oBez, ref nBerechtigung, 300);
                if(i <= 0) b = false;
            }
            return (String)oBez;
        }

        public int alcoSetGetMessdatensatz_Länge(Boolean bSet, int nLen)
        {
    	    byte Berechtigung = 0;
    	    // Same pattern as the other one-byte counters: on failure the passed nLen is returned
    	    // as is.
    	    bool bOK = alcoSetGetZahl(50, bSet, ref nLen, ref Berechtigung, DatenFormat._Zahl1Byte, "Messdatensatz Länge");
    	    return nLen;
    	}

        public String alcoGetMessdatensatz_Datum_Alt(int nMessungNr)
        {
            // Same request shape as alcoGetMessdatensatz_Datum, but sent with Kennung 51 instead
            // of 89.
            bool b = false;
            object oBez = "";
            byte nBerechtigung = 0;
            byte[] arry = new byte[3];

            arry[0] = 51;
            arry[1] = (byte)(nMessungNr & 0xFF);
            arry[2] = (byte)(nMessungNr >> 8);

            mitschneidenBefehl("Messdatensatz " + nMessungNr.ToString() + " Datum");
            b = _SendTo(51, arry, 3);
            if(b == true)
            {
                int i = ReadFrom(51, DatenFormat._WideString, ref oBez, ref nBerechtigung, 300);
                if(i <= 0) b = false;
            }
            return (String)oBez;
        }

        public String alcoGetMessdatensatz_Datum(int nMessungNr)
        {
            bool b = false;
            object oBez = "";
            byte nBerechtigung = 0;
            // Three bytes: Kennung 89, then the record number low byte and high byte.
            byte[] arry = new byte[3];

            arry[0] = 89;
            arry[1] = (byte)(nMessungNr & 0xFF);
            arry[2] = (byte)(nMessungNr >> 8);

            mitschneidenBefehl("Messdatensatz " + nMessungNr.ToString() + " Datum");
            b = _SendTo(89, arry, 3);
            if(b == true)
            {
                int i = ReadFrom(89, DatenFormat._WideString, ref oBez, ref nBerechtigung, 300);
                if(i <= 0) b = false;
            }
            return (String)oBez;
        }

        public String alcoGetMessdatensatz_Uhrzeit(int nMessungNr)
        {
            bool b = false;
            object oBez = "";
            byte nBerechtigung = 0;
            // Same layout as the date request, with Kennung 90.
            byte[] arry = new byte[3];

            arry[0] = 90;
            arry[1] = (byte)(nMessungNr & 0xFF);
            arry[2] = (byte)(nMessungNr >> 8);

            mitschneidenBefehl("Messdatensatz " + nMessungNr.ToString() + " Datum");
            b = _SendTo(90, arry, 3);
            if(b == true)
            {
                int i = ReadFrom(90, DatenFormat._WideString, ref oBez, ref nBerechtigung, 300);
                if(i <= 0) b = false;
            }
            return (String)oBez;
        }

        public int alcoSetGetAnzahlAutomatenkanten(Boolean bSet, int nLen)
        {
    	    byte Berechtigung = 0;
    	    // Counter read or written as one byte; values above 255 cannot be carried in this
    	    // format.
    	    bool bOK = alcoSetGetZahl(52, bSet, ref nLen, ref Berechtigung, DatenFormat._Zahl1Byte, "Anzahl Automatenkanten");
    	    return nLen;
    	}

        public int alcoSetGetAdresseFunktionsParameterTabelle(Boolean bSet, int nAdresse)
        {
            byte Berechtigung = 0;
    	    // Three-byte address, like AdresseAutomatentabelle.
    	    bool bOK = alcoSetGetZahl(53, bSet, ref nAdresse, ref Berechtigung, DatenFormat._Zahl3Byte, "Adresse Funktionsparameter Tabelle");
    	    return nAdresse;
    	}

        public int alcoSetGetKontrast(Boolean bSet, int nKontrast)
        {
    	    byte Berechtigung = 0;
    	    // One-byte value; Berechtigung is not used to change any control here.
    	    bool bOK = alcoSetGetZahl(54, bSet, ref nKontrast, ref Berechtigung, DatenFormat._Zahl1Byte, "Kontrast");
    	    return nKontrast;
    	}

        private bool alcoSetGetZahl(byte nKennung, bool bSet, ref int nWert, ref byte Berechtigung,
                                    DatenFormat nFormat, String sLogtext)
        {
            // Shared helper for the plain numeric parameters. It returns false without contacting
            // the device when bKommunikationOK is false, and nWert keeps the caller's value. Any
            // exception turns bKommunikationOK off, so every later call through this helper is
            // skipped until that flag is set true again.
            bool b = false;
            object oWert = 0;

            try
            {
                // Only this helper checks the flag; methods that call SendTo directly do not.
                if(bKommunikationOK == true)
                {
                    // On a get, oWert stays the boxed 0 and only acts as the slot for the reply.
                    if(bSet == true) oWert = nWert;

                    mitschneidenBefehl(sLogtext);
                    b = this.SendTo(nKennung, nFormat, bSet, ref oWert, ref Berechtigung);
                    // Unboxing cast: if SendTo leaves anything but a boxed int in oWert, this
                    // throws InvalidCastException and lands in the catch below.
                    nWert = (int)oWert;
                }
            }
            catch(Exception e)
            {
                // The failure is logged with the parameter's log text, and the state change is
                // also written to the log trace.
                b = false;
                errorlog("Fehler beim Einlesen der Daten Kennung " + sLogtext, e, true);
                bKommunikationOK = false;
                mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
            }
            return b;
        }
        #endregion
        // ------------------------------------------------------------
        // Kalibrier-Konzentration / -Intervall
        // ------------------------------------------------------------
        #region KalibrierKonzentration / -Intervall
        public bool alcoSetGetKalibrierKonzentration(Boolean bSet, float nKalibrierKonzentration)
        {
            // Converts between the float shown in the form and the scaled integer exchanged with
            // the device, then updates the text box and its visibility from Berechtigung.
            object oWert = 0;

            float fKKon = nKalibrierKonzentration * 1000; // im Gerät werden die Kali-Werte als int-Werte (*1000) abgelegt
            // The cast truncates toward zero: 1.2345 becomes 1234.5 and then 1234, so digits
            // beyond thousandths are lost before sending.
            int nKKon = (int)fKKon;

            // On a get, the scaled input is ignored and 0 is sent.
            if(bSet == true) oWert = nKKon;
            byte Berechtigung = 0;

            mitschneidenBefehl("KalibrierKonzentration");
            bool b = this.SendTo(55, DatenFormat._Zahl2Byte, bSet, ref oWert, ref Berechtigung);
            if(b == true)
            {
                // Back-conversion: a device value of 500 shows as 0.5.
                nKKon = (int)oWert;
                nKalibrierKonzentration = (((float)nKKon)/1000);

                // float.ToString uses the current culture, so the decimal separator in the box
                // depends on system settings.
                dfKalibrierkonzentration.Text = nKalibrierKonzentration.ToString();
            }
            else
            {
                // A failed call clears the box instead of keeping a stale value.
                dfKalibrierkonzentration.Text = "";
            }

            // Berechtigung 0 hides label and box, 1 shows them read-only, 17 shows them editable.
            // Any other value leaves the controls as they were.
            if(Berechtigung == 0)
            {
                lbKalKonzentration.Visible = false;
                dfKalibrierkonzentration.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                lbKalKonzentration.Visible = true;
                dfKalibrierkonzentration.Visible = true;
                dfKalibrierkonzentration.ReadOnly = true;
            }
            else if(Berechtigung == 17)
            {
                lbKalKonzentration.Visible = true;
                dfKalibrierkonzentration.Visible = true;
                dfKalibrierkonzentration.ReadOnly = false;
            }

            return b;
        }

        public bool alcoSetGetKalibrierIntervall(Boolean bSet, int nKalibrierIntervall)
        {
            // Same as the concentration method but unscaled and in one byte; the text box and
            // visibility follow the same Berechtigung rule.
            object oWert = 0;
            if(bSet == true) oWert = nKalibrierIntervall;
            byte Berechtigung = 0;

            mitschneidenBefehl("KalibrierIntervall");
            bool b = this.SendTo(56, DatenFormat._Zahl1Byte, bSet, ref oWert, ref Berechtigung);
            if(b == true)
            {
                // Unboxing: the returned value must be a boxed int.
                nKalibrierIntervall = (int)oWert;
                dfKalibrierintervall.Text = nKalibrierIntervall.ToString();
            }
            else
            {
                dfKalibrierintervall.Text = "";
            }

            // Same 0/1/17 mapping as for the calibration concentration.
            if(Berechtigung == 0)
            {
                lbKalIntervall.Visible = false;
                dfKalibrierintervall.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                lbKalIntervall.Visible = true;
                dfKalibrierintervall.Visible = true;
                dfKalibrierintervall.ReadOnly = true;
            }
            else if(Berechtigung == 17)
            {
                lbKalIntervall.Visible = true;
                dfKalibrierintervall.Visible = true;
                dfKalibrierintervall.ReadOnly = false;
            }

            return b;
        }

        public int alcoSetGetAdresseAutomatentabelleKalibrierung(Boolean bSet, int nAdresseAutomatentabelle)
        {
    	    byte Berechtigung = 0;
    	    // Calibration counterpart of AdresseAutomatentabelle, Kennung 57, three bytes.
    	    bool bOK = alcoSetGetZahl(57, bSet, ref nAdresseAutomatentabelle, ref Berechtigung, DatenFormat._Zahl3Byte, "AdresseAutomatentabelle kalibrierung");
    	    return nAdresseAutomatentabelle;
        }

        public int alcoSetGetAnzahlAutomatenkantenKalibrierung(Boolean bSet, int nLen)
        {
    	    byte Berechtigung = 0;
    	    // Calibration counterpart of the edge count, Kennung 58, one byte.
    	    bool bOK = alcoSetGetZahl(58, bSet, ref nLen, ref Berechtigung, DatenFormat._Zahl1Byte, "Anzahl Automatenkanten Kalibrierung");
    	    return nLen;
    	}
        #endregion
        // ------------------------------------------------------------
        // Flaschenkonzentration / Sollwert / Luftdruck
        // ------------------------------------------------------------
        #region Flaschenkonzentration / Sollwert / Luftdruck
        public int alcoSetGetFlaschenkonzentration(Boolean bSet, int nFlaschenkonzentration)
        {
    	    byte Berechtigung = 0;
    	    // Two-byte format; the return is the device value, or the input if the call fails or
    	    // is skipped.
    	    bool bOK = alcoSetGetZahl(59, bSet, ref nFlaschenkonzentration, ref Berechtigung, DatenFormat._Zahl2Byte, "Flaschenkonzentration");
    	    return nFlaschenkonzentration;
        }

        public int alcoSetGetLuftdruck(Boolean bSet, int nLuftdruck)
        {
    	    byte Berechtigung = 0;
    	    // Two-byte value, same fallback to the input on failure.
    	    bool bOK = alcoSetGetZahl(60, bSet, ref nLuftdruck, ref Berechtigung, DatenFormat._Zahl2Byte, "Luftdruck");
    	    return nLuftdruck;
    	}
        #endregion

        // ------------------------------------------------------------
        // Trockengas und Nassgas-Test Parameter
        // ------------------------------------------------------------
        #region Trockengas & NassgasTest

        public float alcoSetGetTrockengasTestobererGrenzwert(Boolean bSet, float nWert)
        {
            // Each of these four limits uses the same *1000 scaling as the calibration
            // concentration but touches no controls. On failure the input float is returned
            // unchanged; e.g. a get passed 0.5 returns 0.5 if SendTo fails.
            object oWert = 0;
            float fVal = nWert * 1000;
            int nVal = (int)fVal;

            // On a get, 0 is sent and the scaled input only serves as the fallback.
            if(bSet == true) oWert = nVal;
            byte Berechtigung = 0;

            mitschneidenBefehl("Trockengas Test oberer Grenzwert");
            bool b = this.SendTo(61, DatenFormat._Zahl2Byte, bSet, ref oWert, ref Berechtigung);
            if(b == true)
            {
                nVal = (int)oWert;
                // Device value 250 comes back as 0.25.
                nWert = ((float)nVal) / 1000;
            }
            return nWert;
        }

        public float alcoSetGetTrockengasTestuntererGrenzwert(Boolean bSet, float nWert)
        {
            object oWert = 0;
            float fVal = nWert * 1000;
            int nVal = (int)fVal;

            if(bSet == true) oWert = nVal;
            byte Berechtigung = 0;

            mitschneidenBefehl("Trockengas Test unterer Grenzwert");
            // Kennung 62; same scaling and fallback as the upper limit.
            bool b = this.SendTo(62, DatenFormat._Zahl2Byte, bSet, ref oWert, ref Berechtigung);
            if(b == true)
            {
                nVal = (int)oWert;
                nWert = ((float)nVal) / 1000;
            }
            return nWert;
        }

        public float alcoSetGetNassgasTestobererGrenzwert(Boolean bSet, float nWert)
        {
            object oWert = 0;
            float fVal = nWert * 1000;
            int nVal = (int)fVal;

            if(bSet == true) oWert = nVal;
            byte Berechtigung = 0;

            mitschneidenBefehl("Nassgas Test oberer Grenzwert");
            // Kennung 63; same conversion as the dry-gas limits.
            bool b = this.SendTo(63, DatenFormat._Zahl2Byte, bSet, ref oWert, ref Berechtigung);
            if(b == true)
            {
                nVal = (int)oWert;
                nWert = ((float)nVal) / 1000;
            }
            return nWert;
        }

        public float alcoSetGetNassgasTestuntererGrenzwert(Boolean bSet, float nWert)
        {
            object oWert = 0;
            float fVal = nWert * 1000;
            int nVal = (int)fVal;

            if(bSet == true) oWert = nVal;
            byte Berechtigung = 0;

            mitschneidenBefehl("Nassgas Test unterer Grenzwert");
            // Kennung 64; same conversion as the other three limits.
            bool b = this.SendTo(64, DatenFormat._Zahl2Byte, bSet, ref oWert, ref Berechtigung);
            if(b == true)
            {
                nVal = (int)oWert;
                nWert = ((float)nVal) / 1000;
            }
            return nWert;
        }

        #endregion
        // ------------------------------------------------------------
        // BSL starten
        // ------------------------------------------------------------
        #region BSL starten

        public byte[] alcoStartBSL()
        {
            // Sends Kennung 65 with an empty byte array as payload and expects exactly 16 bytes
            // back. The caller always receives a new 16-byte array, filled only when both the
            // length and the success flag match.
            object oWert;
            byte[] arry;
            byte[] arry2 = new byte[16];

            arry = new byte[0];
            oWert = arry;

            byte Berechtigung = 0;

            mitschneidenBefehl("BSL Starten");
            // bSet is fixed to true here, so this is always a write; the reply replaces oWert.
            bool b = this.SendTo(65, DatenFormat._ByteArray, true, ref oWert, ref Berechtigung);

            // The length is checked before b. A 16-byte reply with b false still counts as no
            // error but is not copied.
            if(((byte[])oWert).Length == 16)
            {
                if(b == true) System.Array.Copy((byte[])oWert, 0, arry2, 0, 16);
            }
            else
            {
                // Any other reply length logs to the trace, shows a message box and marks
                // communication as broken.
                String sLog = "Fehler beim Starten des BSL!";
                mitschnitt.AppendLine(sLog);
                MessageBox.Show(sLog);
                bKommunikationOK = false;
                mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
            }
            return arry2;
        }
        #endregion
        // ------------------------------------------------------------
        // Factory Selbsttest on/off
        // ------------------------------------------------------------
        #region Factory Selbsttest

        public bool alcoSetGetFactorySelbsttest(Boolean bSet, bool bSetOff)
        {
            // Sends 170 when bSetOff is true or the box currently reads "ON", otherwise 0. The
            // returned low byte then decides the text. Example: box "ON", bSet true → 170 is sent;
            // if 170 comes back the box reads "OFF".
            int nWert = 0;
            byte Berechtigung = 0;
            if(bSetOff == true) nWert = 170;
            else if(dfFactorySelbsttest.Text == "ON") nWert = 170;
    		// Goes through alcoSetGetZahl, so with communication marked broken b is false and the
    		// box shows "unknown".
    		bool b = alcoSetGetZahl(73, bSet, ref nWert, ref Berechtigung, DatenFormat._Zahl1Byte, "EEPROM Init");

            if(b == true)
            {
                // Only the low byte is compared, so 426 (0x1AA) would also count as 170.
                if((byte)nWert == 170)
                {
                    dfFactorySelbsttest.Text = "OFF";
                }
                else
                {
                    dfFactorySelbsttest.Text = "ON";
                }
            }
            else
            {
                dfFactorySelbsttest.Text = "unknown";
            }

            // Here 1 shows the whole group disabled and 17 enables it; 0 hides it.
            if(Berechtigung == 0)
            {
                grpFactorySelbsttest.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                grpFactorySelbsttest.Visible = true;
                grpFactorySelbsttest.Enabled = false;
            }
            else if(Berechtigung == 17)
            {
                grpFactorySelbsttest.Visible = true;
                grpFactorySelbsttest.Enabled = true;
            }
            return b;
        }

        #endregion
        // ------------------------------------------------------------
        // Service Code
        // ------------------------------------------------------------
        #region Service Code

        public bool alcoSetGetServicePin(Boolean bSet, int nPin)
        {
            // The returned pin value is not kept; the call only affects the service-code menu
            // item's visibility and enabled state.
            object oWert = 0;
            byte Berechtigung = 0;
            // On a get, 0 is sent.
            if(bSet == true)
                oWert = nPin;

            mitschneidenBefehl("Service Code");
            bool b = this.SendTo(78, DatenFormat._Zahl2Byte, bSet, ref oWert, ref Berechtigung);

            if(Berechtigung == 0)
            {
                menitemServiceCode.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                menitemServiceCode.Visible = true;
                menitemServiceCode.Enabled = false;
            }
            else if(Berechtigung == 17)
            {
                menitemServiceCode.Visible = true;
                menitemServiceCode.Enabled = true;
            }

            return b;
        }

        #endregion
        // ------------------------------------------------------------
        // Factory Defaults
        // ------------------------------------------------------------
        #region Factory Defaults

        public bool alcoResetToFactoryDefaults()
        {
            // Uses the SendTo overload that takes only a Kennung, with no value or format.
            return this.SendTo(76);
        }

        #endregion
        // ------------------------------------------------------------
        // Starttext
        // ------------------------------------------------------------
        #region Starttext

        public bool alcoSetGetStarttextOnOff(Boolean bSet, ref bool bInit)
        {
            // The checkbox state is sent as 1 or 0. The returned value then drives the checkbox
            // and panel, and reports through bInit whether it was 0 or 1.
            object oWert = 0;
            if(cbGeraetStarttext.Checked == true) oWert = 1; else oWert = 0;

            byte Berechtigung = 0;
            mitschneidenBefehl("Starttext On/Off");

            // The current checkbox value is placed in oWert even when bSet is false.
            bool b = this.SendTo(74, DatenFormat._Zahl1Byte, bSet, ref oWert, ref Berechtigung);
            // Unboxing: the reply must be a boxed int; any value other than 1 unchecks the box.
            cbGeraetStarttext.Checked = ((int)oWert == 1);
            panelGeraetStarttext.Enabled = ((int)oWert == 1);

            // True for returned values 0 and 1 (and negatives); any value of 2 or more sets bInit
            // false.
            bInit = ((int)oWert <= 1);

            // With 0 the Starttext tab is taken out of the tab control and its controls are
            // hidden; with 1 or 17 it is put back. The Contains checks stop the tab from being
            // added twice or removed when absent.
            if(Berechtigung == 0)
            {
                if(tabControl1.TabPages.Contains(tabStarttext))
                    tabControl1.TabPages.Remove(tabStarttext);

                cbGeraetStarttext.Visible = false;
                panelGeraetStarttext.Visible = false;
                pbGeraetStarttext.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                if(!tabControl1.TabPages.Contains(tabStarttext))
                    tabControl1.TabPages.Add(tabStarttext);

                cbGeraetStarttext.Visible = true;
                cbGeraetStarttext.Enabled = false;
                panelGeraetStarttext.Visible = true;
                panelGeraetStarttext.Enabled = false;
                pbGeraetStarttext.Visible = true;
                pbGeraetStarttext.Enabled = false;
            }
            else if(Berechtigung == 17)
            {
                // For 17 the panel's Enabled is not set here, so it keeps the state derived from
                // the device value above.
                if(!tabControl1.TabPages.Contains(tabStarttext))
                    tabControl1.TabPages.Add(tabStarttext);

                cbGeraetStarttext.Visible = true;
                cbGeraetStarttext.Enabled = true;
                panelGeraetStarttext.Visible = true;
                pbGeraetStarttext.Visible = true;
                pbGeraetStarttext.Enabled = true;
            }
            return b;
        }

        public bool alcoSetGetStarttext(int idx, Boolean bSet)
        {
            // Maps idx 1..4 to Kennung 0x42..0x45 and the matching text box. Any other idx is
            // logged and returns false before anything is sent.
            byte nKennung = 0x42;
            // The fresh TextBox only fills the variable; for valid idx it is replaced, and for
            // invalid idx the method returns before using it.
            TextBox df = new TextBox();
            switch(idx)
            {
                case 1:
                    nKennung = 0x42;
                    df = dfGeraetStarttext1;
                    break;
                case 2:
                    nKennung = 0x43;
                    df = dfGeraetStarttext2;
                    break;
                case 3:
                    nKennung = 0x44;
                    df = dfGeraetStarttext3;
                    break;
                case 4:
                    nKennung = 0x45;
                    df = dfGeraetStarttext4;
                    break;
                default:
                    nKennung = 0;
                    errorlog("Fehlerhafter Parameter SetGetStarttext '" + idx.ToString() + "'", new Exception(), false);
                    break;
            };
            if(nKennung == 0) return false;

            // The box's text is sent as the value even on a get.
            object oVal = df.Text;
            byte Berechtigung = 0;

            mitschneidenBefehl("Starttext " + idx.ToString());
            bool b = this.SendTo(nKennung, DatenFormat._WideString, bSet, ref oVal, ref Berechtigung);
            // A null reply clears the box instead of throwing in ToString.
            if(oVal != null)
                df.Text = oVal.ToString();
            else
                df.Text = "";

            // Only the one text box is shown, disabled or enabled according to Berechtigung.
            if(Berechtigung == 0)
            {
                df.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                df.Visible = true;
                df.Enabled = false;
            }
            else if(Berechtigung == 17)
            {
                df.Visible = true;
                df.Enabled = true;
            }
            return b;
        }

        public bool alcoGetConfigName(Boolean bSet, String sName)
        {
            // Only devices whose software date geraeteSWDatum is on or after the threshold are
            // queried. For older ones the field is hidden and true is returned, so callers treat
            // it as done.
            if(this.geraeteSWDatum >= new DateTime(2012,7,1))
            {
                object oVal = "";
                if(bSet == true) oVal = sName;

                byte Berechtigung = 0;
                
                mitschneidenBefehl("Konfiguration Name");
                // Wide string with Kennung 85; on a get, "" is sent.
                bool b = this.SendTo(85, DatenFormat._WideString, bSet, ref oVal, ref Berechtigung);
                if(b == true)
                {
                    dfName.Text = (String)oVal;
                }
                else
                {
                    dfName.Text = "";
                }

                // Unlike the numeric fields, 1 and 17 both just show label and box; read-only is
                // not set here.
                if(Berechtigung == 0)
                {
                    lbName.Visible = false;
                    dfName.Visible = false;
                }
                else if(Berechtigung == 1)
                {
                    lbName.Visible = true;
                    dfName.Visible = true;
                }
                else if(Berechtigung == 17)
                {
                    lbName.Visible = true;
                    dfName.Visible = true;
                }
                return b;
            }
            else
            {
                this.dfName.Text = "";
                this.lbName.Visible = false;
                this.dfName.Visible = false;
                return true;
            }
        }

        public bool alcoGetConfigFamilie(Boolean bSet, String sFamilie)
        {
            // Same gating and pattern as the configuration name, with Kennung 86.
            if(this.geraeteSWDatum >= new DateTime(2012, 7, 1))
            {
                object oVal = "";
                if(bSet == true) oVal = sFamilie;

                byte Berechtigung = 0;

                mitschneidenBefehl("Konfiguration Familie");
                bool b = this.SendTo(86, DatenFormat._WideString, bSet, ref oVal, ref Berechtigung);
                if(b == true)
                {
                    dfFamilie.Text = (String)oVal;
                }
                else
                {
                    dfFamilie.Text = "";
                }

                if(Berechtigung == 0)
                {
                    lbFamilie.Visible = false;
                    dfFamilie.Visible = false;
                }
                else if(Berechtigung == 1)
                {
                    lbFamilie.Visible = true;
                    dfFamilie.Visible = true;
                }
                else if(Berechtigung == 17)
                {
                    lbFamilie.Visible = true;
                    dfFamilie.Visible = true;
                }
                return b;
            }
            else
            {
                this.dfFamilie.Text = "";
                this.lbFamilie.Visible = false;
                this.dfFamilie.Visible = false;
                return true;
            }
        }

        public bool alcoGetConfigVersion(Boolean bSet, String sVersion)
        {
            // Same gating and pattern as the configuration name, with Kennung 87.
            if(this.geraeteSWDatum >= new DateTime(2012, 7, 1))
            {
                object oVal = "";
                if(bSet == true) oVal = sVersion;

                byte Berechtigung = 0;

                mitschneidenBefehl("Konfiguration Version");
                bool b = this.SendTo(87, DatenFormat._WideString, bSet, ref oVal, ref Berechtigung);
                if(b == true)
                {
                    dfVersion.Text = (String)oVal;
                }
                else
                {
                    dfVersion.Text = "";
                }

                if(Berechtigung == 0)
                {
                    lbVersion.Visible = false;
                    dfVersion.Visible = false;
                }
                else if(Berechtigung == 1)
                {
                    lbVersion.Visible = true;
                    dfVersion.Visible = true;
                }
                else if(Berechtigung == 17)
                {
                    lbVersion.Visible = true;
                    dfVersion.Visible = true;
                }
                return b;
            }
            else
            {
                this.dfVersion.Text = "";
                this.lbVersion.Visible = false;
                this.dfVersion.Visible = false;
                return true;
            }
        }

        public bool alcoGetReportEditor(Boolean bSet)
        {
            // Uses the same software-date gate. The one-byte value is always 0 and is not read
            // back; only the Report-Editor menu item's visibility follows Berechtigung.
            if(this.geraeteSWDatum >= new DateTime(2012, 7, 1))
            {
                object oVal = 0;
                byte Berechtigung = 0;
                mitschneidenBefehl("Anzeigen Report-Editor");
                bool b = this.SendTo(88, DatenFormat._Zahl1Byte, bSet, ref oVal, ref Berechtigung);

                if(Berechtigung == 0)
                {
                    this.menitemReportEditor.Visible = false;
                }
                else if(Berechtigung == 1)
                {
                    this.menitemReportEditor.Visible = true;
                }
                else if(Berechtigung == 17)
                {
                    this.menitemReportEditor.Visible = true;
                }
                return b;
            }
            else
            {
                // Older devices never show the Report-Editor menu item.
                this.menitemReportEditor.Visible = false;
                return true;
            }
        }
        #endregion

        #region Kalibrierung Delegates

        /// <summary>
        /// Runs on the worker thread: the argument given to RunWorkerAsync must be a Kalibrierung.
        /// Its loop receives the worker and event args so it can report progress and react to
        /// cancellation.
        /// </summary>
        private void backgroundWorkerKali_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = (BackgroundWorker)sender;
                Kalibrierung ActiveKali = (Kalibrierung)e.Argument;

                ActiveKali.loopKalibrierung(worker, e);
            }
            catch(Exception ex)
            {
                errorlog("Fehler bei backgroundWorkerKali_DoWork", ex, false);
                // Passed on, so RunWorkerCompleted sees it in e.Error.
                throw;
            }
        }

        private void backgroundWorkerKali_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // UserState must be a Kalibrierung.CurrentState, or the cast throws and is only
                // logged. BackgroundWorker raises this event on the thread that started it, so the
                // dialog can be updated directly.
                Kalibrierung.CurrentState state = (Kalibrierung.CurrentState)e.UserState;
                // The status dialog may already be closed and set to null.
                if(dlgKali != null)
                    dlgKali.aktuellerStatusGUI(state.nStatus);
            }
            catch(Exception ex)
            {
                errorlog("Fehler bei backgroundWorkerKali_ProgressChanged", ex, false);
            }
        }

        private void backgroundWorkerKali_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Order matters: e.Error is checked first, and e.Cancelled is true only if the
                // calibration loop set e.Cancel after a cancel request.
                if(e.Error != null)
                {
                    errorlog("Fehler BackgroundWorkerKali: " + e.Error.ToString(), null, false);
                    getrennt();
                }
                else if(e.Cancelled == true)
                {
                    // On cancellation the status dialog is closed and dropped, the form is
                    // re-enabled and brought to the front, and the connection is treated as ended
                    // through getrennt.
                    try
                    {
                        if(dlgKali != null) dlgKali.Close();
                        dlgKali = null;
                    }
                    catch(Exception ex)
                    {
                        errorlog("Fehler beim Schließen des Kali-Status-Fensters.", ex, false);
                    }
                    this.Enabled = true;
                    Activate();
                    errorlog("Kalibrierung manuell beendet", null, false);
                    getrennt();
                }
                else
                {
                    // A normal end hands over to kalibrierungEnde.
                    kalibrierungEnde();
                    this.Enabled = true;
                }
                // The form is re-enabled on every path, including after an error, so the UI cannot
                // stay locked.
                this.Enabled = true;
            }
            catch(Exception ex)
            {
                errorlog("Fehler bei backgroundWorkerKali_RunWorkerCompleted", ex, false);
                this.Enabled = true;
            }
        }

        #endregion

        /*
         * Die Funktion stops the Kalibrierung sendet einen asynchronen Abbruch zur Kalibrierung
         */
        public void StopKalibrierung()
        {
            // CancelAsync only sets CancellationPending, and it throws InvalidOperationException
            // if WorkerSupportsCancellation is false. The calibration loop must check the flag
            // itself for RunWorkerCompleted to see Cancelled.
            backgroundWorkerKali.CancelAsync();
        }

        #region PortSearch
        /* Die PortSearchFunction startet für jeden neu gefundenen verfügbaren Port einen Suchthread.
        */
        /// <summary>
        /// Polls the serial ports every 50 ms until one search thread reports a device; each newly
        /// appeared port gets its own thread, and ports already seen are not searched again.
        /// </summary>
        private void thrPortSearch()
        {
            // Both port lists start empty, so every port present on the first pass counts as new.
            straAvailPorts = new string[0];
            straNewPorts = new string[0];

            // Stops search threads from an earlier run before a new pool is made.
            thread_pool.kill_all();
            thread_pool = new DeviceChooser.threads();

            // Shared flags are reset before any search thread starts; search_loop reads bBreakConn
            // and bFound.
            bFound = false;
            bBreakConn = false;
            iPortFound = 0;

            while(bFound == false)
            {
                // Set difference against the previous pass: e.g. previous {COM1}, now {COM1, COM3}
                // gives {COM3}. A port that disappears and later reappears is new again, because
                // straAvailPorts is replaced each pass.
                string[] straCurrentPorts = System.IO.Ports.SerialPort.GetPortNames();
                var diff = straCurrentPorts.Except(straAvailPorts);
                int i = 0;
                Array.Resize(ref straNewPorts, 0);

                straAvailPorts = straCurrentPorts;

                foreach(var d in diff)
                {
                    // straNewPorts grows by one slot per new port; it is emptied at the start of
                    // each pass.
                    Array.Resize(ref straNewPorts, i + 1);
                    straNewPorts[i] = d;
                    i++;
                }
                if(straNewPorts.Length > 0) bNewPorts = true; else bNewPorts = false;

                if(bNewPorts == true)
                {
                    for(int ii = 0; ii < straNewPorts.Length; ii++)
                    {
                        // The number is taken from the fourth character onward: "COM12" gives
                        // "12", then 12. Int32.Parse throws FormatException if that tail is not a
                        // number.
                        string num = straNewPorts[ii].Substring(3);
                        int portID = Int32.Parse(num);
                        // One thread per new port, started with the port number as its argument.
                        int thr = thread_pool.add_thread(new ParameterizedThreadStart(search_loop));
                        thread_pool.start_thread(thr, portID);
                    }
                }
                // The loop ends only when a search thread sets bFound.
                Thread.Sleep(50);
            }
        }

        private void search_loop(object o)
        {
            // The argument must be a boxed int port number.
            int port = (int)o;
            DeviceChooser.device dev = new DeviceChooser.alcoplus(port);

            try
            {
                while(bBreakConn == false)
                {
                    // The block lock makes checking and setting bFound and iPortFound one step
                    // against the other search threads.
                    Monitor.Enter(block);
                    try
                    {
                        if(dev.bo_connected == true)
                        {
                            // A connected thread keeps looping and keeps setting the flags until
                            // bBreakConn becomes true.
                            bFound = true;
                            iPortFound = port;
                        }
                        else if(bFound == true && dev.bo_connected == false)
                        {
                            // Once another port has won, unconnected threads end their search and
                            // leave the loop.
                            dev.end_search();
                            break;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(block);
                    }
                    Thread.Sleep(25);
                }
            }
            finally
            {
                // Runs on every exit path, including the break above, so end_search can be called
                // twice for the same device.
                dev.end_search();
                // The pause gives the device time to end its search before the reference is
                // dropped.
                Thread.Sleep(200);
                dev = null;
            }
        }

        private void timerPortSearch_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs on the UI timer; the counter in lbStatus2 shows how many ticks have passed
                // while waiting.
                setStatus("statusWarteVerbindung", "", "");
                lbStatus2.Text = timerConnectCount.ToString();
                timerConnectCount++;
                // Once any search thread has set bFound, the connection is made and the search
                // timer hands over to timerConnect.
                if(bFound == true)
                {
                    verbinden();
                    timerPortSearch.Enabled = false;
                    // Short pause on the UI thread between verbinden and starting timerConnect.
                    Thread.Sleep(50);
                    timerConnect.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                errorlog("Fehler beim PortSearch-Timer", ex, false);
                // On an error timerConnect is still started, but the search timer is not stopped
                // here.
                timerConnect.Enabled = true;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Standard WinForms pattern: the designer's components container is disposed only on
            // explicit disposal, not from a finalizer.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
