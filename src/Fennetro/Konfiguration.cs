/*
 * Turns a configuration workbook open in a running Excel instance into a byte image for device
 * memory and uploads it. SaveKonfigInDatei reads the sheets by position and lays their tables out
 * back to back from the device's text table address, so each table starts where the previous one
 * ends. It stores the image, the table addresses and the single settings in an Ini file with an
 * MD5 value. LoadKonfigAusDatei checks that hash and the text table address, sends counts,
 * addresses and settings through the main form, then writes the image in blocks. The form's
 * bKommunikationOK flag gates every device call.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using _Excel = Microsoft.Office.Interop.Excel;


namespace Fennetro
{
    /// <summary>
    /// Has no fields. The public methods get device access, paths and the communication flag from
    /// the Form1 passed in, and the workbook through the running Excel instance.
    /// </summary>
    public class Konfiguration
    {
        /// <summary>
        /// Builds the file in a temp path, uploads it, then deletes the file. A failed delete is
        /// ignored. The save writes the file only at its end, so an empty file means it stopped
        /// and has said why; nothing is uploaded then.
        /// </summary>
        public void SaveAndLoadKonfiguration(Form1 vfrmMain)
        {
            // Path.GetTempFileName creates the file with zero length, which is the state the
            // length test below reads as an unfinished save.
            String tempFile = Path.GetTempFileName();
            SaveKonfigInDatei(vfrmMain, tempFile);
            // The bool result of LoadKonfigAusDatei is not used here; that method reports its
            // outcome in its own dialogs. An exception it throws leaves this method before the
            // delete below.
            if (new FileInfo(tempFile).Length > 0) LoadKonfigAusDatei(vfrmMain, tempFile);
            try
            {
                File.Delete(tempFile);
            }
            catch { }
        }
        /// <summary>
        /// Builds the whole image in one pass over the workbook. Each table's start address is
        /// derived from the end of the one before, so the sections must keep this order. Any
        /// exception before ini.save is caught at the end and shown, and the file is not written.
        /// The early return on a wrong first sheet also leaves it unwritten.
        /// </summary>
        public void SaveKonfigInDatei(Form1 vfrmMain, String filename)
        {
            // Starts as null so the finally block can tell whether a dialog was opened and is
            // still open.
            dlgLaufbalkenSmall dlgLB = null;
            try
            {
                int n;
                int nMax;

                // These hold the counts and absolute device addresses that become the SPEICHER
                // entries of the file. Every address is measured in the same address space as the
                // device's text table.
                int nTextSprachen, nTextZeilen, nEinheiten;
                int nSpeicheradresse_TextTabelle_Start, nSpeicheradresse_TextTabelle_Next;
                int nSpeicheradresse_EinheitenTabelle_Start;
                int nSpeicheradresse_BerechtigungsTabelle_Start;
                int nAnzahlMessungZusatzfelder;
                int nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start;
                int nAnzahlAutomatenkanten;
                int nSpeicheradresse_AutomatenTabelle_Start;
                int nAnzahlAutomatenkantenKalibrierung;
                int nSpeicheradresse_AutomatenTabelleKalibrierung_Start;
                int nSpeicheradresse_ParameterTabelle_Start, nSpeicheradresse_ParameterTabelle_Next;
                int nGroesseMessdatensatz;
                int nSpeicheradresse_MessdatenTabelle_Start;
                int nSpracheKonfig, nEinheitKonfig, nKontrastKonfig;
                float fKalibrierkonzentration;
                int nKalibrierIntervall, nEinblasvolumen, nTastenton;
                int nUhrzeitZeitverschiebung;
                bool bUhrzeitsyncronisieren;
                int nDataDownloadConstraint, nDerateFactor;
                int nFlaschenkonzentration;
                int nLuftdruck;
                float fTrockengasTestobererGrenzwert;
                float fTrockengasTestuntererGrenzwert;
                float fNassgasTestobererGrenzwert;
                float fNassgasTestuntererGrenzwert;

                dlgLB = new dlgLaufbalkenSmall();
                dlgLB.Show();
                n = 0;
                // There are eleven progress steps, numbered 0 to 10 from "Excel-Datei öffnen" to
                // "Create ACG", before the final call sets the bar to nMax.
                nMax = 11;

                dlgLB.setStatus(n++, nMax, "Excel-Datei öffnen");
                vfrmMain.pingen();

                // trifft sehr häufig die eigentlich nutzlose, aber Zeit verschwendende Fehlermeldung
                // "Catastrophic failure", die durch diesen ersten Aufruf direkt am Anfang vermieden wird.
                try
                {
                    Marshal.GetActiveObject("Excel.Application");
                }
                catch
                { }


                // This call throws when no Excel instance is registered. The exception ends in the
                // catch at the end, so no file is written.
                Excel.Application appExcel =
                (Excel.Application)System.Runtime.InteropServices.Marshal.GetActiveObject("Excel.Application");

                Workbooks myWorkbooks = appExcel.Workbooks;
                // Sheets belong to the active workbook and are taken by 1-based position: 1
                // settings, 2 texts, 3 units, 4 permissions, 5 extra fields, 6 automaton, 7 menu,
                // 8 to 12 parameter sets, 11 also calibration edges, 13 the sixth level.
                Sheets myWorksheets = appExcel.Sheets;


                // Zusammenfassung
                _Excel.Worksheet myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(1); // 1 = Erstes Worksheet
                String myWorksheet2Name = myWorksheet2.Name;
                // Both sides are upper-cased, so the sheet name is matched without regard to case.
                // The return inside the try still runs the finally block, which closes the dialog.
                if(myWorksheet2Name.ToUpper() != "1 Zusammenfassung".ToUpper())
                {
                    MessageBox.Show("Bitte öffnen Sie die Konfigurationsdatei!\r\n(Das erste Tabellenblatt muss den Namen '1 Zusammenfassung' tragen.)");
                    return ;
                }

                // A value of -1 marks a setting or count as not given. LoadKonfigAusDatei skips
                // such settings or replaces them with defaults. The text counts stay at -1 unless
                // the text sheet has content.
                nTextSprachen = -1;
                nTextZeilen = -1;
                nEinheiten = 0;
                nSpeicheradresse_TextTabelle_Start = 0;
                nSpeicheradresse_TextTabelle_Next = 0; ;
                nSpeicheradresse_EinheitenTabelle_Start = 0;
                nSpeicheradresse_BerechtigungsTabelle_Start = 0;
                nAnzahlMessungZusatzfelder = 0;
                nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start = 0;
                nAnzahlAutomatenkanten = 0;
                nSpeicheradresse_AutomatenTabelle_Start = 0;
                nAnzahlAutomatenkantenKalibrierung = 0;
                nSpeicheradresse_AutomatenTabelleKalibrierung_Start = 0;
                nSpeicheradresse_ParameterTabelle_Start = 0;
                nSpeicheradresse_ParameterTabelle_Next = 0;
                // The measurement record starts at 8 bytes. The extra fields are placed after this
                // offset, so the first field sits at offset 8.
                nGroesseMessdatensatz = 8;
                nSpeicheradresse_MessdatenTabelle_Start = 0;
                nSpracheKonfig = -1;
                nEinheitKonfig = -1;
                nKontrastKonfig = -1;
                fKalibrierkonzentration = -1.0f;
                nKalibrierIntervall = -1;
                nEinblasvolumen = -1;
                nUhrzeitZeitverschiebung = 0;
                bUhrzeitsyncronisieren = false;
                nTastenton = -1;
                nDataDownloadConstraint = -1;
                nDerateFactor = -1;
                nFlaschenkonzentration = -1;
                nLuftdruck = -1;
                fTrockengasTestobererGrenzwert = -1;
                fTrockengasTestuntererGrenzwert = -1;
                fNassgasTestobererGrenzwert = -1;
                fNassgasTestuntererGrenzwert = -1;


                // EXCEL_ReadZelle reads through appExcel.Cells, which addresses the active sheet.
                // Every section activates its sheet before reading, and reading before Activate
                // would take cells from the previous sheet.
                myWorksheet2.Activate();
                vfrmMain.pingen();

                // Scans rows 1 to 79 for key/value pairs, with the key in column 1 and the value
                // in column 2. The row order does not matter.
                for (int i = 1; i < 80; i++)
                {
                    try
                    {
                        // The key is trimmed and upper-cased and each literal is upper-cased too.
                        // The match therefore ignores case and outer spaces, but inner spaces must
                        // be exactly as written.
                        String nIndex = EXCEL_ReadZelle(appExcel, 1, i).Trim().ToUpper();
                        String nWert = EXCEL_ReadZelle(appExcel, 2, i);

                        // Every row is tested against all keys. If a key appears twice, the later
                        // row wins. A value that fails to parse is dropped by the catch below, and
                        // the setting keeps its default.
                        if (nIndex == "Sprache".ToUpper()) nSpracheKonfig = int.Parse(nWert);
                        if (nIndex == "Einheit".ToUpper()) nEinheitKonfig = int.Parse(nWert);
                        if (nIndex == "Kontrast".ToUpper()) nKontrastKonfig = int.Parse(nWert);
                        if (nIndex == "Kalibrierintervall".ToUpper()) nKalibrierIntervall = int.Parse(nWert);
                        if (nIndex == "Kalibrierkonzentration".ToUpper()) fKalibrierkonzentration = float.Parse(nWert);
                        if (nIndex == "Einblasvolumen".ToUpper()) nEinblasvolumen = int.Parse(nWert);
                        // Only the integer 1 turns synchronisation on; any other number leaves it
                        // off.
                        if (nIndex == "Uhrzeit syncronisieren".ToUpper()) bUhrzeitsyncronisieren = (int.Parse(nWert)==1);
                        if (nIndex == "Uhrzeit Zeitverschiebung".ToUpper()) nUhrzeitZeitverschiebung = int.Parse(nWert);
                        if (nIndex == "Tastenton".ToUpper()) nTastenton = int.Parse(nWert);
                        if (nIndex == "DataDownloadConstraint".ToUpper()) nDataDownloadConstraint = int.Parse(nWert);
                        if (nIndex == "Derate Factor".ToUpper()) nDerateFactor = int.Parse(nWert);
                        if (nIndex == "Flaschenkonzentration".ToUpper()) nFlaschenkonzentration = int.Parse(nWert);
                        if (nIndex == "Luftdruck".ToUpper()) nLuftdruck = int.Parse(nWert);
                        if (nIndex == "Trockengas Test oberer Grenzwert".ToUpper()) fTrockengasTestobererGrenzwert = float.Parse(nWert);
                        if (nIndex == "Trockengas Test unterer Grenzwert".ToUpper()) fTrockengasTestuntererGrenzwert = float.Parse(nWert);
                        if (nIndex == "Nassgas Test oberer Grenzwert".ToUpper()) fNassgasTestobererGrenzwert = float.Parse(nWert);
                        if (nIndex == "Nassgas Test unterer Grenzwert".ToUpper()) fNassgasTestuntererGrenzwert = float.Parse(nWert);
                    }
                    catch
                    {
                    }


                }



                // Buffer by byte
                byte[] byteBuffer = new byte[100000];


                // Sprache
                dlgLB.setStatus(n++, nMax, "Sprachdaten zusammenstellen");
                myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(2);
                myWorksheet2.Activate();
                vfrmMain.pingen();


                {
                    // Anzahl Textzeilen bestimmen
                    int xmax = 500;
                    // Rows 2 to 500 of column 2 are scanned, and the count is the last non-empty
                    // row minus one, so gaps inside still count. For example, entries in rows 2, 3
                    // and 6 give 5 lines.
                    for (int j = 1; j < xmax; j++)
                    {
                        String Wert = EXCEL_ReadZelle(appExcel, 2, j + 1);
                        if (Wert != "") nTextZeilen = j;
                    }

                    // Anzahl Sprachen bestimmen
                    xmax = 20;
                    // Language columns are 3 to 21 in row 1. The last non-empty one sets the
                    // count, for example columns 3 and 4 give 2 languages.
                    for (int i2 = 1; i2 < xmax; i2++)
                    {
                        String Wert = EXCEL_ReadZelle(appExcel, i2 + 2, 1);
                        if (Wert != "") nTextSprachen = i2;
                    }

                    // Konfiguration in Buffer schreiben
                    if (nTextZeilen > 0 && nTextSprachen > 0)
                    {
                        // All indexes into byteBuffer in this method are an absolute address minus
                        // this start. The image therefore begins exactly at the device's text
                        // table.
                        nSpeicheradresse_TextTabelle_Start = vfrmMain.alcoGetAdresseTexttabelle();
                        // The strings follow a pointer array of 4 bytes per language and line.
                        // With start 4096, 2 languages and 3 lines, the array takes 24 bytes and
                        // the first string lies at 4120.
                        int nTexttabelleInBytes = nSpeicheradresse_TextTabelle_Start + (nTextSprachen * nTextZeilen * 4);

                        for (int j = 1; j <= nTextSprachen; j++)
                        {
                            for (int i2 = 1; i2 <= nTextZeilen; i2++)
                            {
                                // Language j is in column j+2 and line i2 in row i2+1, matching
                                // the ranges counted above.
                                String Wert = EXCEL_ReadZelle(appExcel, j + 2, i2 + 1);

                                // The UTF-16 encoding below takes two bytes per char, so this
                                // equals the length of enc.
                                int nTextInBytes = Wert.Length * 2;

                                int s = ((j - 1) * nTextZeilen + (i2 - 1)) * 4;

                                // Each slot holds the string's absolute address in three
                                // little-endian bytes, then its byte length in the fourth byte,
                                // masked to 0 to 255.
                                byteBuffer[s] = (byte)(nTexttabelleInBytes & 0xFF);
                                byteBuffer[s + 1] = (byte)((nTexttabelleInBytes >> 8) & 0xFF);
                                byteBuffer[s + 2] = (byte)((nTexttabelleInBytes >> 16) & 0xFF);
                                byteBuffer[s + 3] = (byte)((nTextInBytes) & 0xFF);

                                byte[] enc = System.Text.Encoding.Unicode.GetBytes(Wert);
                                // The string goes to its address minus the table start, right
                                // behind the previous string, so the strings form one contiguous
                                // block.
                                Array.Copy(enc, 0, byteBuffer, nTexttabelleInBytes - nSpeicheradresse_TextTabelle_Start, nTextInBytes);

                                // Continuing the example, a first string "Ja" of 4 bytes moves the
                                // next address from 4120 to 4124.
                                nTexttabelleInBytes += nTextInBytes;
                            }
                        }

                        // The end of the last string becomes the start of the units table. If no
                        // text was found, this stays 0.
                        nSpeicheradresse_TextTabelle_Next = nTexttabelleInBytes;

                        /*
                         *  Kommentar: Reihenfolge (Sprache1 - 
                         *  alle Elemente des Menuespeichers hintereinander).
                         *  alle Menues enthalten gleich viele Elemente.
                         * 
                         */
                    }
                } // Sprachen

                dlgLB.setStatus(n++, nMax, "Einheiten");
                myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(3);
                myWorksheet2.Activate();
                vfrmMain.pingen();
                // Einheiten
                {
                    // Anzahl Einheiten ermitteln
                    int xmax = 500;
                    for (int i = 1; i < xmax; i++)
                    {
                        // Units are counted by column 3 in rows 2 to 500. The last filled row
                        // gives the count.
                        String Wert = EXCEL_ReadZelle(appExcel, 3, i + 1);
                        // An empty column leaves the count at 0: no units.
                        if (Wert != "") nEinheiten = i;
                    }

                    nSpeicheradresse_EinheitenTabelle_Start = nSpeicheradresse_TextTabelle_Next;


                    // Each unit takes 9 bytes, so 4 units reserve 36 bytes before the permissions
                    // table begins.
                    nSpeicheradresse_BerechtigungsTabelle_Start = nSpeicheradresse_EinheitenTabelle_Start + (nEinheiten * 9);

                    // The buffer index follows from the units start just as the text offsets
                    // follow from the text start.
                    int nIndex_byteBuffer = nSpeicheradresse_EinheitenTabelle_Start - nSpeicheradresse_TextTabelle_Start;
                    for (int i = 1; i <= nEinheiten; i++)
                    {

                        // Columns 3, 4, 5, 6 and 8 are read; column 7 is not. int.Parse throws on
                        // an empty or fractional cell inside the counted range, which ends the
                        // save.
                        int nWert_1 = int.Parse(EXCEL_ReadZelle(appExcel, 3, i + 1));
                        int nWert_2 = int.Parse(EXCEL_ReadZelle(appExcel, 4, i + 1));
                        int nWert_3 = int.Parse(EXCEL_ReadZelle(appExcel, 5, i + 1));
                        int nWert_4 = int.Parse(EXCEL_ReadZelle(appExcel, 6, i + 1));
                        int nWert_5 = int.Parse(EXCEL_ReadZelle(appExcel, 8, i + 1));
                        // Layout per unit: column 3 and column 4 as 16-bit little-endian, column 5
                        // as one byte, column 6 and column 8 as 16-bit, 9 bytes in all.
                        byteBuffer[nIndex_byteBuffer + 0] = (byte)((nWert_1) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 1] = (byte)((nWert_1 >> 8) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 2] = (byte)((nWert_2) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 3] = (byte)((nWert_2 >> 8) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 4] = (byte)((nWert_3) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 5] = (byte)((nWert_4) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 6] = (byte)((nWert_4 >> 8) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 7] = (byte)((nWert_5) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 8] = (byte)((nWert_5 >> 8) & 0xFF);

                        nIndex_byteBuffer += 9;
                    }

                } // Einheiten



                // The permissions table has a fixed size of 100 bytes whatever the sheet holds.
                // The extra-field table therefore always starts 100 bytes after it.
                int nBerechtigungen = 100;
                dlgLB.setStatus(n++, nMax, "Berechtigungen");
                myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(4);
                vfrmMain.pingen();
                myWorksheet2.Activate();
                nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start = nSpeicheradresse_BerechtigungsTabelle_Start + nBerechtigungen;



                // Berechtigungen
                {
                    // Reads rows 3 to 102, one per possible permission byte.
                    for (int i = 3; i <= nBerechtigungen + 2; i++)
                    {

                        String nWert = EXCEL_ReadZelle(appExcel, 2, i);
                        if (nWert != "")
                        {
                            // Column 2 gives the byte offset within the permissions table. Rows
                            // with an empty column 2 are skipped, and their marks are ignored.
                            int nIndex = int.Parse(nWert);
                            // Columns 3 to 10 each set one bit, from 0x01 up to 0x80, when the
                            // cell holds any non-blank text. For offset 5 with marks in columns 3
                            // and 5, byte 5 becomes 0x05. Two rows with the same offset merge
                            // their bits.
                            if (EXCEL_ReadZelle(appExcel, 3, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x01;
                            if (EXCEL_ReadZelle(appExcel, 4, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x02;
                            if (EXCEL_ReadZelle(appExcel, 5, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x04;
                            if (EXCEL_ReadZelle(appExcel, 6, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x08;
                            if (EXCEL_ReadZelle(appExcel, 7, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x10;
                            if (EXCEL_ReadZelle(appExcel, 8, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x20;
                            if (EXCEL_ReadZelle(appExcel, 9, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x40;
                            if (EXCEL_ReadZelle(appExcel, 10, i).Trim() != "") byteBuffer[nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_TextTabelle_Start + nIndex] |= 0x80;
                        }
                    }
                }



                // Messdaten Zusatzfelder
                dlgLB.setStatus(n++, nMax, "Messdatenzusatzfelder");
                myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(5);
                myWorksheet2.Activate();
                vfrmMain.pingen();

                {
                    // Anzahl Zusatzfelder
                    int xmax = 500;
                    for (int i = 1; i < xmax; i++)
                    {
                        // Extra fields are counted by column 2 in rows 3 to 501; the last filled
                        // row minus two gives the count.
                        String nWert = EXCEL_ReadZelle(appExcel, 2, i + 2);
                        if (nWert != "") nAnzahlMessungZusatzfelder = i;
                    }

                    // große jedes Zusatzfeld
                    int nGroeße = 6;
                    // Six bytes per field, so 3 fields reserve 18 bytes before the automaton
                    // table.
                    nSpeicheradresse_AutomatenTabelle_Start = nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start + (nAnzahlMessungZusatzfelder * nGroeße);

                    for (int i = 1; i <= nAnzahlMessungZusatzfelder; i++)
                    {

                        // Column 2 is a 16-bit value and column 4 is the field's width in the
                        // measurement record.
                        int nWert_1 = int.Parse(EXCEL_ReadZelle(appExcel, 2, i + 2));
                        int nWert_2 = int.Parse(EXCEL_ReadZelle(appExcel, 4, i + 2));

                        // Field i occupies the i-th 6-byte slot, so the row order decides the slot
                        // order.
                        int nIndex_byteBuffer = nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start - nSpeicheradresse_TextTabelle_Start + ((i - 1) * nGroeße);
                        byteBuffer[nIndex_byteBuffer + 0] = (byte)((nWert_1) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 1] = (byte)((nWert_1 >> 8) & 0xFF);
                        byteBuffer[nIndex_byteBuffer + 2] = (byte)((nWert_2) & 0xFF);
                        // Byte 3 holds the field's offset in the record, that is the running total
                        // before this field's width is added.
                        byteBuffer[nIndex_byteBuffer + 3] = (byte)(nGroesseMessdatensatz & 0xFF);
                        // Columns 5 and 6 must parse as bytes (0 to 255), otherwise the save stops
                        // with the exception message.
                        byteBuffer[nIndex_byteBuffer + 4] = byte.Parse(EXCEL_ReadZelle(appExcel, 5, i + 2));
                        byteBuffer[nIndex_byteBuffer + 5] = byte.Parse(EXCEL_ReadZelle(appExcel, 6, i + 2));

                        // With widths 2 and 4, the fields get offsets 8 and 10 and the record
                        // length ends at 14.
                        nGroesseMessdatensatz += nWert_2;
                        // The record length is stored in a single offset byte per field, hence the
                        // limit of 255.
                        if (nGroesseMessdatensatz > 255)
                        {
                            // Clearing this flag makes every gated device call in
                            // LoadKonfigAusDatei skip. The save itself goes on and still writes
                            // the file.
                            vfrmMain.bKommunikationOK = false;
                            vfrmMain.mitschneidenBefehl("bKommunikationOK: " + vfrmMain.bKommunikationOK.ToString());

                            MessageBox.Show("Fehler!\r\nDie Länge des Messdatensatzes übersteigt 255 Byte!");
                        }
                    }
                } // Messdaten Zusatzfelder

                // Automatentabelle

                dlgLB.setStatus(n++, nMax, "Automat");
                myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(6);
                myWorksheet2.Activate();
                vfrmMain.pingen();

                {
                    // Anzahl Kanten
                    int xmax = 500;
                    for (int i = 1; i < xmax; i++)
                    {
                        // Automaton edges are counted by column 2 in rows 2 to 500.
                        String nWert = EXCEL_ReadZelle(appExcel, 2, i + 1);
                        if (nWert != "") nAnzahlAutomatenkanten = i;
                    }

                    // große einer Kante 5 Bytes
                    int nGroeße = 5;
                    // Five bytes per edge, so 3 edges reserve 15 bytes before the calibration
                    // table.
                    nSpeicheradresse_AutomatenTabelleKalibrierung_Start = nSpeicheradresse_AutomatenTabelle_Start + (nAnzahlAutomatenkanten * nGroeße);

                    // Rows run from 2 to count+1. A row with an empty column 3 writes nothing and
                    // leaves its slot zero.
                    for (int i = 2; i <= nAnzahlAutomatenkanten + 1; i++)
                    {

                        String nWert_1 = EXCEL_ReadZelle(appExcel, 3, i);
                        if (nWert_1 != "")
                        {
                            // Column 3 is the 1-based slot number, so the slot and not the row
                            // position sets where the edge lands.
                            int nIndex = int.Parse(nWert_1);

                            byte nWert_2 = byte.Parse(EXCEL_ReadZelle(appExcel, 2, i));

                            String nWert_3s = EXCEL_ReadZelle(appExcel, 4, i);
                            byte nWert_3 = 0;
                            // A "*" in column 4 is stored as 0; any other text must parse as a
                            // byte.
                            if (nWert_3s != "*") nWert_3 = byte.Parse(nWert_3s);

                            byte nWert_4 = byte.Parse(EXCEL_ReadZelle(appExcel, 5, i));
                            byte nWert_5 = byte.Parse(EXCEL_ReadZelle(appExcel, 6, i));
                            byte nWert_6 = byte.Parse(EXCEL_ReadZelle(appExcel, 7, i));

                            // Slot 2 of a table starting at 5000 lands at address 5005. Numbers
                            // from 1 to the counted edges fill exactly the reserved space.
                            int nIndex_byteBuffer = nSpeicheradresse_AutomatenTabelle_Start - nSpeicheradresse_TextTabelle_Start + (nIndex - 1) * nGroeße;
                            byteBuffer[nIndex_byteBuffer] = nWert_2;
                            byteBuffer[nIndex_byteBuffer + 1] = nWert_3;
                            byteBuffer[nIndex_byteBuffer + 2] = nWert_4;
                            byteBuffer[nIndex_byteBuffer + 3] = nWert_5;
                            byteBuffer[nIndex_byteBuffer + 4] = nWert_6;
                        }
                    }
                } // Automatentabelle

                // Automatentabelle Kalibrierung


                dlgLB.setStatus(n++, nMax, "Automat Kalibrierung");
                // Sheet 11 holds the calibration edges in columns 8 to 13, starting in row 3. The
                // same sheet is read again later as the fourth parameter set.
                myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(11);
                myWorksheet2.Activate();
                vfrmMain.pingen();
                {
                    // Anzahl Kanten
                    int xmax = 500;
                    for (int i = 1; i < xmax; i++)
                    {
                        // These edges are counted by column 8 in rows 3 to 501.
                        String nWert = EXCEL_ReadZelle(appExcel, 8, i + 2);
                        if (nWert != "") nAnzahlAutomatenkantenKalibrierung = i;
                    }

                    // große einer Kante 5 Bytes
                    int nGroeße = 5;
                    // The parameter table starts right after the calibration edges, at 5 bytes
                    // each.
                    nSpeicheradresse_ParameterTabelle_Start = nSpeicheradresse_AutomatenTabelleKalibrierung_Start + (nAnzahlAutomatenkantenKalibrierung * nGroeße);


                    // Same 5-byte layout as the automaton table, with the columns shifted by six:
                    // slot in column 9, bytes from columns 8, 10, 11, 12 and 13.
                    for (int i = 3; i <= nAnzahlAutomatenkantenKalibrierung + 2; i++)
                    {

                        String nWert_1 = EXCEL_ReadZelle(appExcel, 9, i);
                        if (nWert_1 != "")
                        {
                            int nIndex = int.Parse(nWert_1);

                            byte nWert_2 = byte.Parse(EXCEL_ReadZelle(appExcel, 8, i));

                            String nWert_3s = EXCEL_ReadZelle(appExcel, 10, i);
                            byte nWert_3 = 0;
                            if (nWert_3s != "*") nWert_3 = byte.Parse(nWert_3s);

                            byte nWert_4 = byte.Parse(EXCEL_ReadZelle(appExcel, 11, i));
                            byte nWert_5 = byte.Parse(EXCEL_ReadZelle(appExcel, 12, i));
                            byte nWert_6 = byte.Parse(EXCEL_ReadZelle(appExcel, 13, i));

                            int nIndex_byteBuffer = nSpeicheradresse_AutomatenTabelleKalibrierung_Start - nSpeicheradresse_TextTabelle_Start + (nIndex - 1) * nGroeße;
                            byteBuffer[nIndex_byteBuffer] = nWert_2;
                            byteBuffer[nIndex_byteBuffer + 1] = nWert_3;
                            byteBuffer[nIndex_byteBuffer + 2] = nWert_4;
                            byteBuffer[nIndex_byteBuffer + 3] = nWert_5;
                            byteBuffer[nIndex_byteBuffer + 4] = nWert_6;
                        }
                    }
                } // Automatentabelle Kalibrierung


                // Running absolute address where the next parameter structure is written. It is
                // carried from the menu section through all parameter levels to the end of the
                // image.
                int nCellAddr = 0;
                {
                    vfrmMain.pingen();
                    // The parameter table begins with ten 3-byte top-level pointers, which take 30
                    // bytes. Entry 0 is the menu, entries 1 to 5 the parameter sets and entry 6
                    // the sixth-level list. Entries 7 to 9 are never written and stay zero.
                    int Ebene = 10;
                    dlgLB.setStatus(n++, nMax, "Menu Parametersätze");

                    // The menu pointer array starts right after the 30-byte header.
                    int nSpeicheradresse_MenuZeiger = nSpeicheradresse_ParameterTabelle_Start + Ebene * 3; // we only need the top level pointers.

                    // Top-level entry 0 points to the menu pointer array, as a 3-byte
                    // little-endian address.
                    byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + 0 * 3 + 0] = (byte)((nSpeicheradresse_MenuZeiger) & 0xFF);
                    byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + 0 * 3 + 1] = (byte)((nSpeicheradresse_MenuZeiger >> 8) & 0xFF);
                    byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + 0 * 3 + 2] = (byte)((nSpeicheradresse_MenuZeiger >> 16) & 0xFF);

                    myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(7);
                    myWorksheet2.Activate();

                    // Cell B1 of sheet 7 gives the number of menu entries. It must parse as a
                    // byte.
                    byte nAnzWorksheet = byte.Parse(EXCEL_ReadZelle(appExcel, 2, 1));

                    // Each menu entry has a 3-byte pointer, so with 4 entries the first menu block
                    // starts 12 bytes after the pointer array.
                    nCellAddr = nSpeicheradresse_MenuZeiger + nAnzWorksheet * 3;

                    // Each pointer is written before its block is built. An entry with an empty
                    // column leaves nCellAddr unchanged, so it points to the same address as the
                    // next entry.
                    for (int i = 1; i <= nAnzWorksheet; i++)
                    {
                        byteBuffer[nSpeicheradresse_MenuZeiger - nSpeicheradresse_TextTabelle_Start + (i - 1) * 3 + 0] = (byte)((nCellAddr) & 0xFF);
                        byteBuffer[nSpeicheradresse_MenuZeiger - nSpeicheradresse_TextTabelle_Start + (i - 1) * 3 + 1] = (byte)((nCellAddr >> 8) & 0xFF);
                        byteBuffer[nSpeicheradresse_MenuZeiger - nSpeicheradresse_TextTabelle_Start + (i - 1) * 3 + 2] = (byte)((nCellAddr >> 16) & 0xFF);

                        // Menu entry i is read from column i*2, so only the even columns 2, 4, 6
                        // and so on are used, from row 3 down.
                        String nWert = EXCEL_ReadZelle(appExcel, i * 2, 3);
                        if (nWert != "")
                        {
                            // Rows 3 to 5 must parse as bytes. Rows 7 to 9 and the values are
                            // stored in 16 bits, and row 6 is not read.
                            int nAnzWerte = byte.Parse(nWert);
                            int nMin = byte.Parse(EXCEL_ReadZelle(appExcel, i * 2, 4));
                            int nMax2 = byte.Parse(EXCEL_ReadZelle(appExcel, i * 2, 5));
                            int nFnk = int.Parse(EXCEL_ReadZelle(appExcel, i * 2, 7));
                            int nNorm = int.Parse(EXCEL_ReadZelle(appExcel, i * 2, 8));
                            int nSup = int.Parse(EXCEL_ReadZelle(appExcel, i * 2, 9));


                            int nIndex_byteBuffer = nCellAddr - nSpeicheradresse_TextTabelle_Start;

                            // Block layout: count, min and max as single bytes, then rows 7, 8 and
                            // 9 as 16-bit little-endian values. The values follow from byte 9 on.
                            byteBuffer[nIndex_byteBuffer + 0] = (byte)((nAnzWerte) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 1] = (byte)((nMin) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 2] = (byte)((nMax2) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 3] = (byte)((nFnk) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 4] = (byte)((nFnk >> 8) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 5] = (byte)((nNorm) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 6] = (byte)((nNorm >> 8) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 7] = (byte)((nSup) & 0xFF);
                            byteBuffer[nIndex_byteBuffer + 8] = (byte)((nSup >> 8) & 0xFF);


                            // The values come from rows 10 onward, two bytes each, low byte first.
                            for (int k = 0; k < nAnzWerte; k++)
                            {
                                int nSupVal = int.Parse(EXCEL_ReadZelle(appExcel, i * 2, 10 + k));
                                byteBuffer[nIndex_byteBuffer + 9 + k * 2] = (byte)((nSupVal) & 0xFF);
                                byteBuffer[nIndex_byteBuffer + 9 + k * 2 + 1] = (byte)((nSupVal >> 8));
                            }


                            // A block with 3 values takes 9 + 6 = 15 bytes, so the next block
                            // starts 15 bytes later.
                            nCellAddr += 9 + (nAnzWerte * 2);
                        }
                    }
                }

                {

                    // Parameter sets 1 to 5 come from sheets 8 to 12 and are placed one after
                    // another behind the menu blocks.
                    int Ebene = 5;
                    dlgLB.setStatus(n++, nMax, "Parametersätze");

                    for (int i = 1; i <= Ebene; i++)
                    {

                        // Top-level entry i points to the start of set i.
                        byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + i * 3 + 0] = (byte)((nCellAddr) & 0xFF);
                        byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + i * 3 + 1] = (byte)((nCellAddr >> 8) & 0xFF);
                        byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + i * 3 + 2] = (byte)((nCellAddr >> 16) & 0xFF);

                        myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(i + 7);
                        myWorksheet2.Activate();


                        int nCellAddrWorksheetPointers = nCellAddr - nSpeicheradresse_TextTabelle_Start;
                        // D1 gives the size of the set in bytes. It is read outside the per-row
                        // handler, so a bad value stops the whole save.
                        int nGroesseParametersatz = int.Parse(EXCEL_ReadZelle(appExcel, 4, 1));

                        // Rows 3 to 79: column 1 is the byte offset within the set, column 2 the
                        // width and column 4 the value. A row that fails to parse is skipped.
                        for (int i2 = 3; i2 < 80; i2++)
                        {
                            try
                            {
                                String nIndex = EXCEL_ReadZelle(appExcel, 1, i2).Trim().ToUpper();

                                if (nIndex != "")
                                {
                                    int idx = int.Parse(nIndex);
                                    int nbyt = int.Parse(EXCEL_ReadZelle(appExcel, 2, i2));
                                    int anchor = int.Parse(EXCEL_ReadZelle(appExcel, 4, i2));

                                    //sanity tests
                                    if (idx + nbyt <= nGroesseParametersatz)
                                    {
                                        // Writes the value little-endian into at most three bytes,
                                        // and only when offset plus width fits the set. With size
                                        // 20, offset 18 and width 2, value 0x1234 gives bytes 18
                                        // and 19 = 0x34 and 0x12. Offset 19 with width 2 needs 21
                                        // bytes and is not written.
                                        if (nbyt >= 1)
                                            byteBuffer[nCellAddrWorksheetPointers + idx] = (byte)((anchor) & 0xFF);
                                        if (nbyt >= 2)
                                            byteBuffer[nCellAddrWorksheetPointers + idx + 1] = (byte)((anchor >> 8) & 0xFF);
                                        if (nbyt >= 3)
                                            byteBuffer[nCellAddrWorksheetPointers + idx + 2] = (byte)((anchor >> 16) & 0xFF);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        // The set always advances by its declared size. Bytes that no row writes
                        // stay zero.
                        nCellAddr += nGroesseParametersatz;
                    }
                }
                dlgLB.setStatus(n++, nMax, "Parametersätze");
                {

                    // Level 6 is read from sheet 13 (6 + 7).
                    int Ebene = 6;


                    // Top-level entry 6 points to this list, after the five parameter sets.
                    byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + Ebene * 3 + 0] = (byte)((nCellAddr) & 0xFF);
                    byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + Ebene * 3 + 1] = (byte)((nCellAddr >> 8) & 0xFF);
                    byteBuffer[nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_TextTabelle_Start + Ebene * 3 + 2] = (byte)((nCellAddr >> 16) & 0xFF);

                    myWorksheet2 = (_Excel.Worksheet)myWorksheets.get_Item(Ebene + 7);
                    myWorksheet2.Activate();

                    int nCellAddrWorksheetPointers2 = nCellAddr - nSpeicheradresse_TextTabelle_Start;


                    // B1 gives the number of entries, stored first as a 16-bit count.
                    int nEintraege = int.Parse(EXCEL_ReadZelle(appExcel, 2,1));


                    byteBuffer[nCellAddrWorksheetPointers2] = (byte)(nEintraege & 0xFF);
                    byteBuffer[nCellAddrWorksheetPointers2 + 1] = (byte)((nEintraege >> 8) & 0xFF);

                    nCellAddrWorksheetPointers2 += 2;


                    // Behind the 2-byte count comes a directory of 6 bytes per entry, and the
                    // value bytes follow it. With 3 entries, the data begins 20 bytes after the
                    // list start.
                    nCellAddr += nEintraege * 6 + 2;




                    for (int i = 1; i <= nEintraege; i++)
                    {

                        // Entry i is in row i+2: column 1 is the type, column 2 the values
                        // separated by semicolons.
                        string type = EXCEL_ReadZelle(appExcel, 1, i + 2);
                        string sWerte = EXCEL_ReadZelle(appExcel, 2, i + 2);
                        string[] vals = sWerte.Split(';');
                        // An empty value cell still splits into one item, so nWerte is at least 1.
                        int nWerte = vals.Length;


                        // Only the first character of the type cell is used, stored as its 16-bit
                        // char code.
                        char ptype = type.ToCharArray()[0];

                        // Directory entry layout: type code (2 bytes), address of the data (3
                        // bytes) and the value count (1 byte).
                        byteBuffer[nCellAddrWorksheetPointers2 + (i - 1) * 6] = (byte)((ptype) & 0xFF);
                        byteBuffer[nCellAddrWorksheetPointers2 + (i - 1) * 6 + 1] = (byte)((ptype >> 8) & 0xFF);

                        // The data address is the current nCellAddr, which the inner loop below
                        // then moves past this entry's bytes.
                        byteBuffer[nCellAddrWorksheetPointers2 + (i - 1) * 6 + 2] = (byte)((nCellAddr) & 0xFF);
                        byteBuffer[nCellAddrWorksheetPointers2 + (i - 1) * 6 + 3] = (byte)((nCellAddr >> 8) & 0xFF);
                        byteBuffer[nCellAddrWorksheetPointers2 + (i - 1) * 6 + 4] = (byte)((nCellAddr >> 16) & 0xFF);

                        byteBuffer[nCellAddrWorksheetPointers2 + (i - 1) * 6 + 5] = (byte)((nWerte) & 0xFF);
                        for (int p = 0; p < nWerte; p++)
                        {
                            // A value that does not parse, like an empty type cell above,
                            // stops the save with its message.
                            byte nByte = (byte)(Convert.ToInt32(vals[p], 16));
                            // Each value is read as hexadecimal and truncated to one byte, so
                            // "0A;FF" stores 0x0A and 0xFF with a count of 2.
                            byteBuffer[nCellAddr - nSpeicheradresse_TextTabelle_Start] = nByte;
                            nCellAddr++;
                        }

                    }

                }

                // The end of the last level marks the end of the image. LoadKonfigAusDatei uses it
                // as the start of the measurement data and for the upload length.
                nSpeicheradresse_ParameterTabelle_Next = nCellAddr;


                // Daten in .acg Datei speichern
                dlgLB.setStatus(n++, nMax, "Create ACG");
                Ini ini = new Ini();

                                    // ini.acg in the main form's working path is loaded first, as
                                    // the base into which the bytes and entries below are put.
                                    ini.load(vfrmMain.workingpath + "\\ini.acg");

                // The full buffer is handed over, including the unused part beyond the image end.
                ini.setBytes(byteBuffer);
                // The key names must match those read in LoadKonfigAusDatei character for
                // character. Several float values are stored under names starting with "n".
                ini.put("SPEICHER", "nTextSprachen", nTextSprachen.ToString());
                ini.put("SPEICHER", "nTextZeilen", nTextZeilen.ToString());
                ini.put("SPEICHER", "nSpracheKonfig", nSpracheKonfig.ToString());
                ini.put("SPEICHER", "nEinheiten", nEinheiten.ToString());
                ini.put("SPEICHER", "nSpeicheradresse_EinheitenTabelle_Start", nSpeicheradresse_EinheitenTabelle_Start.ToString());
                ini.put("SPEICHER", "nEinheitKonfig", nEinheitKonfig.ToString());
                ini.put("SPEICHER", "nKontrastKonfig", nKontrastKonfig.ToString());
                ini.put("SPEICHER", "nKalibrierkonzentration", fKalibrierkonzentration.ToString());
                ini.put("SPEICHER", "nKalibrierIntervall", nKalibrierIntervall.ToString());
                ini.put("SPEICHER", "nEinblasvolumen", nEinblasvolumen.ToString());
                ini.put("SPEICHER", "nUhrzeitZeitverschiebung", nUhrzeitZeitverschiebung.ToString());
                ini.put("SPEICHER", "nFlaschenkonzentration", nFlaschenkonzentration.ToString());
                ini.put("SPEICHER", "nLuftdruck", nLuftdruck.ToString());
                ini.put("SPEICHER", "nTrockengasTestobererGrenzwert", fTrockengasTestobererGrenzwert.ToString());
                ini.put("SPEICHER", "nTrockengasTestuntererGrenzwert", fTrockengasTestuntererGrenzwert.ToString());
                ini.put("SPEICHER", "nNassgasTestobererGrenzwert", fNassgasTestobererGrenzwert.ToString());
                ini.put("SPEICHER", "nNassgasTestuntererGrenzwert", fNassgasTestuntererGrenzwert.ToString());
                ini.put("SPEICHER", "nTastenton", nTastenton.ToString());
                ini.put("SPEICHER", "nDataDownloadConstraint", nDataDownloadConstraint.ToString());
                ini.put("SPEICHER", "nDerateFactor", nDerateFactor.ToString());
                ini.put("SPEICHER", "nSpeicheradresse_BerechtigungsTabelle_Start", nSpeicheradresse_BerechtigungsTabelle_Start.ToString());
                ini.put("SPEICHER", "nAnzahlMessungZusatzfelder", nAnzahlMessungZusatzfelder.ToString());
                ini.put("SPEICHER", "nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start", nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start.ToString());
                ini.put("SPEICHER", "nAnzahlAutomatenkanten", nAnzahlAutomatenkanten.ToString());
                ini.put("SPEICHER", "nSpeicheradresse_AutomatenTabelle_Start", nSpeicheradresse_AutomatenTabelle_Start.ToString());
                ini.put("SPEICHER", "nAnzahlAutomatenkantenKalibrierung", nAnzahlAutomatenkantenKalibrierung.ToString());
                ini.put("SPEICHER", "nSpeicheradresse_AutomatenTabelleKalibrierung_Start", nSpeicheradresse_AutomatenTabelleKalibrierung_Start.ToString());
                ini.put("SPEICHER", "nSpeicheradresse_ParameterTabelle_Start", nSpeicheradresse_ParameterTabelle_Start.ToString());
                ini.put("SPEICHER", "nGroesseMessdatensatz", nGroesseMessdatensatz.ToString());
                // This is still 0 here. LoadKonfigAusDatei replaces it with ParameterTabelle_Next
                // before use.
                ini.put("SPEICHER", "nSpeicheradresse_MessdatenTabelle_Start", nSpeicheradresse_MessdatenTabelle_Start.ToString());

                ini.put("SPEICHER", "nSpeicheradresse_TextTabelle_Start", nSpeicheradresse_TextTabelle_Start.ToString());
                ini.put("SPEICHER", "nSpeicheradresse_ParameterTabelle_Next", nSpeicheradresse_ParameterTabelle_Next.ToString());
                ini.put("SPEICHER", "bUhrzeitsyncronisieren", (bUhrzeitsyncronisieren ? "1" : "0"));

                // The hash is taken after the bytes and all SPEICHER entries are in place, then
                // stored under HASH. LoadKonfigAusDatei recomputes getMD5 and compares it with
                // this entry.
                String md5 = ini.getMD5();

                ini.put("HASH", "Value", md5);


                ini.save(filename);


                dlgLB.setStatus(nMax, nMax, "Fertig");



                // Setting the dialog to null keeps the finally block from closing it a second
                // time.
                dlgLB.Close(); dlgLB = null;
            }
            catch (Exception ex)
            {
                // Any failure from Excel, parsing or buffer indexing lands here. Its text is
                // shown, and the method returns without writing the file.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                try
                {
                    // This closes the dialog after an exception or the early return. A failing
                    // Close is ignored.
                    if (dlgLB != null) dlgLB.Close();
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Returns true only when the hash matches, the text table address matches the device and
        /// every gated call and block write ran with the communication flag still set. The parses
        /// below are not guarded, so a missing or non-numeric entry throws to the caller.
        /// </summary>
        public bool LoadKonfigAusDatei(Form1 vfrmMain, String filename)
        {
            bool bVal = false;

            int n;
            int nMax;

            int i;

            int nTextSprachen, nGeraet_nTextZeilen, nEinheiten;
            int nSpeicheradresse_TextTabelle_Start;
            int nSpeicheradresse_EinheitenTabelle_Start;
            int nSpeicheradresse_BerechtigungsTabelle_Start;
            int nAnzahlMessungZusatzfelder;
            int nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start;
            int nAnzahlAutomatenkanten;
            int nSpeicheradresse_AutomatenTabelle_Start;
            int nAnzahlAutomatenkantenKalibrierung;
            int nSpeicheradresse_AutomatenTabelleKalibrierung_Start;
            int nSpeicheradresse_ParameterTabelle_Start, nSpeicheradresse_ParameterTabelle_Next;
            int nGroesseMessdatensatz;
            int nSpeicheradresse_MessdatenTabelle_Start;
            int nSpracheKonfig, nEinheitKonfig, nKontrastKonfig;
            float fKalibrierkonzentration;
            int nKalibrierIntervall, nEinblasvolumen;
            int nUhrzeitZeitverschiebung;
            bool bUhrzeitsyncronisieren;
            int nTastenton;
            int nDataDownloadConstraint, nDerateFactor;
            int nFlaschenkonzentration;
            int nLuftdruck;
            float fTrockengasTestobererGrenzwert;
            float fTrockengasTestuntererGrenzwert;
            float fNassgasTestobererGrenzwert;
            float fNassgasTestuntererGrenzwert;


            n = 0;
            nMax = 3;
            // The dialog is left open at the end so the summary text can be read in it.
            dlgLaufbalken dlgLB = new dlgLaufbalken();
            dlgLB.Show();

            dlgLB.setStatus(n++, nMax, "Open ACG File");

            vfrmMain.pingen();
            Ini ini = new Ini();
            ini.load(filename);

            dlgLB.setStatus(n++, nMax, "Read ACG File");
            vfrmMain.pingen();

            // The image starts at the text table address, so data[k] belongs at device address
            // TextTabelle_Start + k.
            byte[] data = ini.getBytes();


            nTextSprachen = int.Parse(ini.get("SPEICHER", "nTextSprachen"));
            nGeraet_nTextZeilen = int.Parse(ini.get("SPEICHER", "nTextZeilen"));
            nSpracheKonfig = int.Parse(ini.get("SPEICHER", "nSpracheKonfig"));
            nEinheiten = int.Parse(ini.get("SPEICHER", "nEinheiten"));
            nSpeicheradresse_EinheitenTabelle_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_EinheitenTabelle_Start"));
            nEinheitKonfig = int.Parse(ini.get("SPEICHER", "nEinheitKonfig"));
            nKontrastKonfig = int.Parse(ini.get("SPEICHER", "nKontrastKonfig"));
            fKalibrierkonzentration = float.Parse(ini.get("SPEICHER", "nKalibrierkonzentration"));
            nKalibrierIntervall = int.Parse(ini.get("SPEICHER", "nKalibrierIntervall"));
            nEinblasvolumen = int.Parse(ini.get("SPEICHER", "nEinblasvolumen"));
            nUhrzeitZeitverschiebung = int.Parse(ini.get("SPEICHER", "nUhrzeitZeitverschiebung"));
            nFlaschenkonzentration = int.Parse(ini.get("SPEICHER", "nFlaschenkonzentration"));
            nLuftdruck = int.Parse(ini.get("SPEICHER", "nLuftdruck"));
            fTrockengasTestobererGrenzwert = float.Parse(ini.get("SPEICHER", "nTrockengasTestobererGrenzwert"));
            fTrockengasTestuntererGrenzwert = float.Parse(ini.get("SPEICHER", "nTrockengasTestuntererGrenzwert"));
            fNassgasTestobererGrenzwert = float.Parse(ini.get("SPEICHER", "nNassgasTestobererGrenzwert"));
            fNassgasTestuntererGrenzwert = float.Parse(ini.get("SPEICHER", "nNassgasTestuntererGrenzwert"));
            nTastenton = int.Parse(ini.get("SPEICHER", "nTastenton"));
            nDataDownloadConstraint = int.Parse(ini.get("SPEICHER", "nDataDownloadConstraint"));
            nDerateFactor = int.Parse(ini.get("SPEICHER", "nDerateFactor"));
            nSpeicheradresse_BerechtigungsTabelle_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_BerechtigungsTabelle_Start"));
            nAnzahlMessungZusatzfelder = int.Parse(ini.get("SPEICHER", "nAnzahlMessungZusatzfelder"));
            nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start"));
            nAnzahlAutomatenkanten = int.Parse(ini.get("SPEICHER", "nAnzahlAutomatenkanten"));
            nSpeicheradresse_AutomatenTabelle_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_AutomatenTabelle_Start"));
            nAnzahlAutomatenkantenKalibrierung = int.Parse(ini.get("SPEICHER", "nAnzahlAutomatenkantenKalibrierung"));
            nSpeicheradresse_AutomatenTabelleKalibrierung_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_AutomatenTabelleKalibrierung_Start"));
            nSpeicheradresse_ParameterTabelle_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_ParameterTabelle_Start"));
            nGroesseMessdatensatz = int.Parse(ini.get("SPEICHER", "nGroesseMessdatensatz"));
            nSpeicheradresse_MessdatenTabelle_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_MessdatenTabelle_Start"));

            nSpeicheradresse_TextTabelle_Start = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_TextTabelle_Start"));
            nSpeicheradresse_ParameterTabelle_Next = int.Parse(ini.get("SPEICHER", "nSpeicheradresse_ParameterTabelle_Next"));
            bUhrzeitsyncronisieren = (int.Parse(ini.get("SPEICHER", "bUhrzeitsyncronisieren")) == 1);

            // The hash is recomputed from the loaded content and compared with the stored HASH
            // entry. A mismatch ends the load with a message and a false result.
            String md5calc = ini.getMD5();
            String md5read = ini.get("HASH", "Value"); ;

            dlgLB.setStatus(nMax, nMax, "Load ACG File Finished");


            // check MD5 file
            if (md5calc != md5read)
            {
                // fehler meldung
                MessageBox.Show(vfrmMain.getUebersetzung("msgboxInvalidINI", "Messagebox"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // The file is rejected unless it was built for the same text table address the
                // device reports now, since every pointer in the image is absolute.
                int nTexttabelleAdress = vfrmMain.alcoGetAdresseTexttabelle();
                if (nSpeicheradresse_TextTabelle_Start != nTexttabelleAdress)
                {
                    MessageBox.Show("Texttabelle der Konigurationsdatei (" + nSpeicheradresse_TextTabelle_Start
                    + ") passt nicht zum Gerät (" + nTexttabelleAdress + ").", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {

                    // Messdaten, etc löschen!


                    nSpeicheradresse_MessdatenTabelle_Start = nSpeicheradresse_ParameterTabelle_Next;

                    // Device pinging stays off while settings and blocks are sent. It is switched
                    // back on after the upload loop, but only on this path.
                    vfrmMain.PingEnable(false);
                    // The measurement and null-measurement counters are set to 0 first; the
                    // measurement table will start at the new image end.
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlMessungen(true, 0);
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlNullMessungen(true, 0);

                    // Texte einlesen
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlSprachen(true, nTextSprachen);
                    // Every call is wrapped in the flag test, so once the flag is cleared the
                    // remaining steps are skipped.
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlTexteProSprache(true, nGeraet_nTextZeilen);

                    // Sprache, Einheit and Kontrast
                    if (vfrmMain.bKommunikationOK) { if (nSpracheKonfig != -1) vfrmMain.alcoSetGetAktuelleSprache(true, nSpracheKonfig); else vfrmMain.alcoSetGetAktuelleSprache(true, 1); }
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlEinheiten(true, nEinheiten);
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAdresseEinheitentabelle(true, nSpeicheradresse_EinheitenTabelle_Start);
                    if (vfrmMain.bKommunikationOK) { if (nEinheitKonfig != -1) vfrmMain.alcoSetGetAktuelleEinheit(true, nEinheitKonfig); else vfrmMain.alcoSetGetAktuelleEinheit(true, 1); }
                    // A -1 from the file means not given: language and unit then default to 1 and
                    // contrast to 50.
                    if (vfrmMain.bKommunikationOK) { if (nKontrastKonfig != -1) vfrmMain.alcoSetGetKontrast(true, nKontrastKonfig); else vfrmMain.alcoSetGetKontrast(true, 50); }

                    // Kalibrierung
                    if (vfrmMain.bKommunikationOK) if (fKalibrierkonzentration != -1) vfrmMain.alcoSetGetKalibrierKonzentration(true, fKalibrierkonzentration);
                    // From here on, a setting left at -1 is not sent at all, and the device keeps
                    // its current value.
                    if (vfrmMain.bKommunikationOK) if (nKalibrierIntervall != -1) vfrmMain.alcoSetGetKalibrierIntervall(true, nKalibrierIntervall);

                    // Einblasvolumen
                    if (vfrmMain.bKommunikationOK) if (nEinblasvolumen != -1) { vfrmMain.dfEdEinblas.Text = nEinblasvolumen.ToString(); vfrmMain.alcoSetGetEinblasvolumen(true); }

                    // Uhrzeit
                    if (vfrmMain.bKommunikationOK) if (bUhrzeitsyncronisieren) vfrmMain.alcoSetGetDatumUhrzeit(true, DateTime.Now.AddHours(nUhrzeitZeitverschiebung));




                    if (vfrmMain.bKommunikationOK) if (nFlaschenkonzentration != -1) vfrmMain.alcoSetGetFlaschenkonzentration(true, nFlaschenkonzentration);
                    if (vfrmMain.bKommunikationOK) if (nLuftdruck != -1) vfrmMain.alcoSetGetLuftdruck(true, nLuftdruck);
                    if (vfrmMain.bKommunikationOK) if (fTrockengasTestobererGrenzwert != -1) vfrmMain.alcoSetGetTrockengasTestobererGrenzwert(true, fTrockengasTestobererGrenzwert);
                    if (vfrmMain.bKommunikationOK) if (fTrockengasTestuntererGrenzwert != -1) vfrmMain.alcoSetGetTrockengasTestuntererGrenzwert(true, fTrockengasTestuntererGrenzwert);
                    if (vfrmMain.bKommunikationOK) if (fNassgasTestobererGrenzwert != -1) vfrmMain.alcoSetGetNassgasTestobererGrenzwert(true, fNassgasTestobererGrenzwert);
                    if (vfrmMain.bKommunikationOK) if (fNassgasTestuntererGrenzwert != -1) vfrmMain.alcoSetGetNassgasTestuntererGrenzwert(true, fNassgasTestuntererGrenzwert);
                    // The key tone, like the blow volume above, goes through a form control: its
                    // state is set first and then the form's setter is called. Any non-zero value
                    // turns the tone on.
                    if (vfrmMain.bKommunikationOK) { if (nTastenton != -1) { if (nTastenton == 0) vfrmMain.cbTastenton.Checked = false; else vfrmMain.cbTastenton.Checked = true; vfrmMain.alcoSetGetTastenTon(true); } }

                    // Berechtigungen, Messdaten Zusatzfelder, Art des Automaten uns dessen Kanten
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAdresseBerechtigungstabelle(true, nSpeicheradresse_BerechtigungsTabelle_Start);
                    // These counts and start addresses tell the device where each table in the
                    // image lies.
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlMessdatenzusatzfelder(true, nAnzahlMessungZusatzfelder);
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAdresseMessdatenZusatzfelderAufbautabelle(true, nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start);
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlAutomatenkanten(true, nAnzahlAutomatenkanten);
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAdresseAutomatentabelle(true, nSpeicheradresse_AutomatenTabelle_Start);

                    // Art des Automaten uns dessen Kanten für Kalibrierung

                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAnzahlAutomatenkantenKalibrierung(true, nAnzahlAutomatenkantenKalibrierung);
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAdresseAutomatentabelleKalibrierung(true, nSpeicheradresse_AutomatenTabelleKalibrierung_Start);


                    // Parameter
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAdresseFunktionsParameterTabelle(true, nSpeicheradresse_ParameterTabelle_Start);
                    // The record length is the 8-byte base plus all extra-field widths summed
                    // during the save.
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetMessdatensatz_Länge(true, nGroesseMessdatensatz);
                    // Measurement data begins right after the parameter tables, at the image end.
                    if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetAdresseMessdatentabelle(true, nSpeicheradresse_MessdatenTabelle_Start);

                    // The image is written in chunks of 44 bytes.
                    int blockSpeicher = 44;
                    // This is the image length: everything from the text table start up to the end
                    // of the parameter tables.
                    int MaxSendByte = nSpeicheradresse_MessdatenTabelle_Start - nSpeicheradresse_TextTabelle_Start;

                    dlgLB.setStatusUpload(0, MaxSendByte);

                    // Daten abschnittsweise senden
                    for (i = 0; i < MaxSendByte; i += blockSpeicher)
                    {
                        if (!vfrmMain.bKommunikationOK)
                        {
                            // Senden wurde von User über Eingabe im Laufbalkendialog abgebrochen!
                            break;
                        }

                        // The last chunk is shortened to what remains. For 100 bytes the chunks
                        // are 44, 44 and 12.
                        if ((MaxSendByte - i) < blockSpeicher) blockSpeicher = (MaxSendByte - i);

                        byte[] datenBlock = new byte[blockSpeicher];
                        Array.Copy(data, i, datenBlock, 0, blockSpeicher);

                        // The chunk at image offset i is written to device address
                        // TextTabelle_Start + i.
                        if (vfrmMain.bKommunikationOK) vfrmMain.alcoSetGetEEPromSpeicherbereich(true, nSpeicheradresse_TextTabelle_Start + i, blockSpeicher, datenBlock);

                        dlgLB.setStatusUpload(i + blockSpeicher, MaxSendByte);
                    }
                    vfrmMain.PingEnable(true);

                    // The flag still set after the loop means no step was skipped and all chunks
                    // were sent.
                    if (vfrmMain.bKommunikationOK)
                    {
                        bVal = true;
                        String msg = "Die Datenübertragung wurde erfolgreich abgeschlossen! \r\n";
                        msg += "\r\nText Tabelle\r\n";
                        // Each table size shown below is the next table's start minus this one's
                        // start, given in decimal and as six hex digits.
                        msg += "Startpunkt : " + nSpeicheradresse_TextTabelle_Start + "  0x" + nSpeicheradresse_TextTabelle_Start.ToString("X6") + "\r\n";
                        msg += "grösse : " + (nSpeicheradresse_EinheitenTabelle_Start - nSpeicheradresse_TextTabelle_Start) + " byte\r\n";

                        msg += "\r\nEinheiten Tabelle\r\n";
                        msg += "Startpunkt : " + nSpeicheradresse_EinheitenTabelle_Start + "  0x" + nSpeicheradresse_EinheitenTabelle_Start.ToString("X6") + "\r\n";
                        msg += "grösse : " + (nSpeicheradresse_BerechtigungsTabelle_Start - nSpeicheradresse_EinheitenTabelle_Start) + " byte\r\n";

                        msg += "\r\nBerechtigungs Tabelle\r\n";
                        msg += "Startpunkt : " + nSpeicheradresse_BerechtigungsTabelle_Start + "  0x" + nSpeicheradresse_BerechtigungsTabelle_Start.ToString("X6") + "\r\n";
                        msg += "grösse : " + (nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start - nSpeicheradresse_BerechtigungsTabelle_Start) + " byte\r\n";

                        msg += "\r\nMessdaten Zusatzfelder Tabelle\r\n";
                        msg += "Startpunkt : " + nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start + "  0x" + nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start.ToString("X6") + "\r\n";
                        msg += "grösse : " + (nSpeicheradresse_AutomatenTabelle_Start - nSpeicheradresse_MessdatenZusatzfelderAufbauTabelle_Start) + " byte\r\n";

                        msg += "\r\nAutomaten Tabelle\r\n";
                        msg += "Startpunkt : " + nSpeicheradresse_AutomatenTabelle_Start + "  0x" + nSpeicheradresse_AutomatenTabelle_Start.ToString("X6") + "\r\n";
                        // This span runs up to the parameter table, so it covers the automaton
                        // edges and the calibration edges together.
                        msg += "grösse : " + (nSpeicheradresse_ParameterTabelle_Start - nSpeicheradresse_AutomatenTabelle_Start) + " byte\r\n";

                        msg += "\r\nParameter Tabelle\r\n";
                        msg += "Startpunkt : " + nSpeicheradresse_ParameterTabelle_Start + "  0x" + nSpeicheradresse_ParameterTabelle_Start.ToString("X6") + "\r\n";
                        msg += "grösse : " + (nSpeicheradresse_MessdatenTabelle_Start - nSpeicheradresse_ParameterTabelle_Start) + " byte\r\n";

                        msg += "\r\nMessdaten\r\n";
                        msg += "Startpunkt : " + nSpeicheradresse_MessdatenTabelle_Start + "  0x" + nSpeicheradresse_MessdatenTabelle_Start.ToString("X6") + "\r\n";
                        // The space runs from the measurement start to the fixed end 0x40000. A
                        // start of 0x10000 leaves 196608 bytes, and with a 14-byte record that is
                        // 14043 records.
                        int maxSizeVal = 0x40000 - nSpeicheradresse_MessdatenTabelle_Start;
                        int nMaxAnzahlMessdaten = maxSizeVal / nGroesseMessdatensatz;
                        msg += "grösse : " + (maxSizeVal) + " byte\r\n";
                        msg += "maximale Anzahl Messdaten: " + nMaxAnzahlMessdaten + "\r\n";

                        // The summary is shown in the open progress dialog rather than in a
                        // message box.
                        dlgLB.mlZusammenfassung.Text = msg;
                    }
                    else
                    {
                        MessageBox.Show("Die Datenübertragung wurde abgebrochen!");
                    }
                }
            }


            // False after a hash mismatch, an address mismatch or a cleared flag.
            return bVal;
        }


        /// <summary>
        /// Takes column then row, the reverse of Excel's Cells[row, column] order. It returns the
        /// cell's Value2 as text and an empty string for an empty cell.
        /// </summary>
        private String EXCEL_ReadZelle(Excel.Application appExcel, int nSpalte, int nZeile)
        {
            // Reads from the active sheet, so callers must activate the right sheet first. Numeric
            // cells arrive as double values, so whole numbers read as "3", which int.Parse
            // accepts.
            Range cell = (Range)appExcel.Cells[nZeile, nSpalte];
            if (cell != null)
                if (cell.Value2 != null)
                    return cell.Value2.ToString();
            // An empty string is what all the counting loops treat as an unused row or column.
            return "";
        }
    }
}
