/*
 * Main window of a Data Manager program for a device on the serial port (serialPortAlco). It
 * builds the form, removes three tabs and hides three menu items, reads the translation table from
 * language.lng and applies it to controls, menus, grid headers, the status bar and tooltips. On
 * first show it connects, either by a port search thread or directly. Sprachbezeichner maps a
 * control or menu name to a semicolon-separated list with one column per language, and
 * getUebersetzung picks column LANGUAGE-1, falling back to column index 1. The constructor fills
 * that table before InitializeNachRegistry translates the interface, so the order of its calls
 * must be kept.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.XPath;


namespace Fennetro
{
	/// <summary>
	/// Zusammenfassung für Form1.
	/// </summary>
	public partial class Form1 : Form
	{
		/// <summary>
		/// Win32 PostMessage from user32.dll, used in Form1_Shown to notify the window whose handle
		/// is in WNDHANDLE.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// Language numbers match the LANGUAGE value and the checked menu item's Tag; number n
		/// selects column n-1 of a Sprachbezeichner value, so SpracheDeutsch (1) reads column 0.
		/// </summary>
		private const int SpracheDeutsch = 1;
		private const int SpracheEnglisch = 2;
		private const int SpracheTschechisch = 3;
		private const int SprachePortugisisch = 4;
		private const int SpracheSlowakisch = 5;
		private const int SpracheSpanisch = 6;
		private const int SpracheFranzoesisch = 7;
		private const int SpracheSerbisch = 8;
		private const int SpracheBosnisch = 9;
		private const int SprachePolnisch = 10;
		/// <summary>
		/// Keys are the first field of each language.lng line; values are the rest of the line
		/// without quotes, still separated by ';'.
		/// </summary>
		public Hashtable Sprachbezeichner = new Hashtable(); // enthaelt alle Texte in verschiedenen Sprachen
		private ToolTip toolTips = new ToolTip();
		private const byte KommandoDebug = 0x99; // Befehl zum Debugmodus

		// Debugfunktionen
		private StringBuilder mitschnitt = new StringBuilder(1000000);
        /// <summary>
        /// Directory of the executable's path as passed on the command line; language.lng is read
        /// from and appended to here.
        /// </summary>
        public string workingpath = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
		/// <summary>
		/// Default only; the constructor replaces it with a path that has the software name
		/// appended.
		/// </summary>
		public string programdatapath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EvteTor\\FennetroPlus";
		private string registrypfad = "Software\\FenneTroPlus";
        private System.Windows.Forms.Timer timerPing; 
		private Button pbVerbind;
		private System.Windows.Forms.Timer timerConnect;
		private int timerConnectCount = 0;
		private Button pbGeraetMessmodus;
		private Button pbGeraetAus;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem menDatei;
		private ToolStripMenuItem menitemBeenden;
		private ToolStripMenuItem menGeraet;
		private ToolStripMenuItem menitemGeraetVerbinden;
		private ToolStripMenuItem menitemGeraetTrennen;
		private ToolStripMenuItem menitemGeraetAusschalten;
		private ToolStripMenuItem menEinstellungen;
		private ToolStripMenuItem menitemCOMPort;
		private ToolStripMenuItem menitemSprache;
		private ToolStripMenuItem menitemDeutsch;
		private ToolStripMenuItem menitemEnglisch;
		private ToolStripMenuItem menitemTschechisch;
		private ToolStripMenuItem menitemPortugiesisch;
		private ToolStripMenuItem menitemSlowakisch;
		private ToolStripMenuItem menitemAblageInitdateien;
		private ToolStripMenuItem menitemSpanisch;
		private ToolStripMenuItem menitemFranzoesisch;
		private ToolStripMenuItem menitemSerbisch;
		private ToolStripMenuItem menitemBosnisch;
		private ToolStripMenuItem menitemPolnisch;
		private ToolStripMenuItem menitemAblageInitBlank;
		private ToolStripMenuItem menitemAblageInitAndere;
		private string PATHINIT;
		private string PATHCONFIG;
		private string PATHTESTREPORT;
		private ToolStripMenuItem menHilfe;
		private ToolStripMenuItem menitemAbout;
		private ToolStripMenuItem menitemHilfe;
		private ImageList imageListButtonicons;
		private System.Windows.Forms.Timer timerUhrzeit;
		private FolderBrowserDialog folderBrowserDialogPathInit;
		private SaveFileDialog saveFileDialogDaten;
		private System.Windows.Forms.Timer timerKalibrierung;
		private System.Windows.Forms.Timer timerFehlertest;
		private ToolStripStatusLabel lbStatus1;
		private ToolStripStatusLabel lbStatus2;
		private ToolStripStatusLabel lbStatus3;
		public StatusStrip statusStrip1;
		private TabPage tabDatenspeicher;
		private ProgressBar progressBarDaten;
		private DataGridView gridDaten;
		private Button pbDruckenAlle;
		private Button pbDrucken;
		private Button pbDatenspeicherLesen;
		private Button pbAlleDaten;
		private Button pbAnzeigeLoeschen;
		private Button pbDatenSpeichern;
		private TabPage tabWerkseinstellungen;
		private Button pbIniRelease;
		private GroupBox grpEditGeraet;
		private Button pbInitialisieren;
		private Label lbEdEinblas;
		private TextBox dfEdPBCLOT;
		private Label lbEdPBCLOT;
		private TextBox dfEdProbenahme;
		private Label lbEdProbenahme;
		private TextBox dfEdGeraeteNummer;
		private TextBox dfEdSensorNummer;
		private Label lbEdGeraeteNummer;
		private Label lbEdSensorNummer;
		private GroupBox grpEditDatenspeicher;
		private TextBox dfAnzahlNullMessungen;
		private TextBox dfAnzahlMessungen;
		private Button pbMessungenLoeschen;
		private Label lbAnzahlMessungen;
		private Label lbAnzahlNullMessungen;
		private GroupBox grpKalibrierung;
		private TextBox dfEdFlowkorrektur;
		private TextBox dfLetzteKal;
		private Label lbKalKonzentration;
		private Label lbKalIntervall;
		private Label lbEdFlowkorrektur;
		private TextBox dfEdKalIntegral;
		private Label lbEdKalIntegral;
		private TextBox dfNaechsteKal;
		private Label lbNaechsteKal;
		private Label lbKalStarten;
		private Label lbLetzteKal;
		private GroupBox grpEditAnzeige;
		private ComboBox cbEditSprache;
		private ComboBox cbEditEinheit;
		private Button pbDateEinstellungen;
		private Label lbEditTastenton;
		private TextBox dfEditUhrzeit;
		private Label lbEditUhrzeit;
		private TextBox dfEditDatum;
		private Label lbEditDatum;
		private Label lbEditEinheit;
		private Label lbEditSprache;
		string software = "";
		private TabPage tabGeraetedaten;
		private GroupBox grpKenndaten;
		private Label lbEinblasvolumen;
		private TextBox dfSensorNr;
		private Label lbSensorNr;
		private TextBox dfFlowkorrektur;
		private Label lbFlowkorrektur;
		private TextBox dfNexKal;
		private TextBox dfKalIntegral;
		private Label lbNexKal;
		private Label lbKalIntegral;
		private GroupBox grpDatenspeicher;
		private Button pbMessungenLoeschen1;
		private TextBox dfAnzMesswerte;
		private TextBox dfAnzNull;
		private Label lbAnzMesswerte;
		private Label lbAnzNull;
		private GroupBox grpAnzeige;
		private Button pbDateEinstellungen1;
		private TextBox dfTastenTon;
		private Label lbTastenton;
		private TextBox dfUhrzeit;
		private Label lbUhrzeit;
		private TextBox dfDatum;
		private Label lbDatum;
		private TextBox dfEinheit;
		private TextBox dfSprache;
		private Label lbEinheit;
		private Label lbSprache;
		private GroupBox grpGeraet;
		private TextBox dfSoftwareVersion;
		private Label lbSoftwareVersion;
		private TextBox dfGeraetetyp;
		private TextBox dfGeraetenummer;
		private Label lbTyp;
		private Label lbGeraetenummer;
		private TabPage tabEvtetor;
		/// <summary>
		/// The deviation starts at zero ticks, i.e. no clock offset.
		/// </summary>
		private DateTime KDDatumUhrzeit = new DateTime();
		private TimeSpan KDDatumUhrzeitAbweichung = new TimeSpan(0);
		private System.Collections.ArrayList StatistikWerte = new System.Collections.ArrayList();
		private System.Collections.ArrayList Report_Kopfdaten = new System.Collections.ArrayList();
		private dlgKaliStatus dlgKali = null;
		public DateTime geraeteSWDatum = default(DateTime);
		private PictureBox pictureBox1;
		private TabControl tabControl1;
		private Button IniStatus;
		private Button pbSerialPortProtokoll;
		private TabPage tabDebugmodus;
		private Button pbSpeicherabfrage;
		private GroupBox grpSpeicherSeitenabfrage;
		private TextBox dfAdresse;
		private RadioButton rbEEPROM;
		private Label label1;
		private TextBox mlFindResult;
		private GroupBox grpSpeicherManipulieren;
		private Button pbSpeicherManipulation;
		private Button pbReadMessdatensatz;
		private Button pbRefreshKopfdaten;
		private Button pbEinstellungenSpeichern;
		private Button pbTastenton;
		private TabPage tabGeraetetest;
		private GroupBox grpGeraeteAusgaben;
		private TextBox dfGeraeteAusgaben;
		private Button pbDevicePrint;
		private Button pbStartSelbsttest;
		private GroupBox grpFehler;
		private Button pbFehlerLoeschen;
		private TextBox dfFehlerzählerKalfehler;
		private Label lbKalFehler;
		private TextBox dfFehlerzählerEinblasfehler;
		private Label lbEinblasfehler;
		private TextBox dfFehlerzählerAlkoholSensor;
		private Label lbSensor;
		private TextBox dfFehlerzählerRTC;
		private Label lbRTC;
		private TextBox dfFehlerzählerTemperatur;
		private TextBox dfFehlerzählerSpeicher;
		private Label lbTemperatur;
		private Label lbSpeicher;
		private TextBox dfFehlerzählerProbe;
		private Label lbProbe;
		private TextBox dfFehlerzählerSignal;
		private Label lbSignal;
		private Button pbGerätKonfigurieren;
		private TextBox dfKalibrierintervall;
		private TextBox dfKalibrierkonzentration;
		private Button pbBSLStarten;
		public CheckBox cbTastenton;
		private TextBox dfFehlerzählerGelb;
		private Label lbLEDGelb;
		private TextBox dfFehlerzählerRot;
		private TextBox dfFehlerzählerGruen;
		private Label lbLEDRot;
		private Label lbLEDGruen;
		private GroupBox grpFactorySelbsttest;
		private Label lbFactorySelbsttest;
		public Button pbFactorySelbsttest;
		private ToolStripMenuItem menitemServiceCode;
		private Button pbCreateKonfig;
		private ToolStripMenuItem menitemKonfigdatei;
		private ToolStripMenuItem menitemKonfigBlank;
		private ToolStripMenuItem menitemKonfigAndere;
		private OpenFileDialog openFileDialogKonfig;
		private Button pbGerätKonfigurierenAlt;
		private TextBox dfFactorySelbsttest;
		private TabPage tabStarttext;
		private CheckBox cbGeraetStarttext;
		private Panel panelGeraetStarttext;
		private Button pbGeraetStarttext;
		private TextBox dfGeraetStarttext1;
		private TextBox dfGeraetStarttext4;
		private TextBox dfGeraetStarttext2;
		private TextBox dfGeraetStarttext3;
		public TextBox dfEdEinblas;
		private TextBox dfEinblasvolumen;
		private CheckBox cbUseSystemTime;
		private GroupBox grpKonfiguration;
		private TextBox dfVersion;
		private Label lbVersion;
		private TextBox dfName;
		private TextBox dfFamilie;
		private Label lbName;
		private Label lbFamilie;
		private GroupBox grpGeraetStatistik;
		private TextBox dfGeraetKonzentration;
		private Label lbGeraetKonzentration;
		private TextBox dfGeraetAnzMessungen;
		private TextBox dfGeraetAnz1mgl;
		private Label lbGeraetAnzMessungen;
		private Label lbGeraetAnz1mgl;
		private Label lbInitKonfiguration;
		private Button pbEditTastenton;
		private TextBox dfEditTastenton;
		private ToolStripMenuItem menitemReportEditor;
		private TextBox dfInitKonfiguration;
		private BackgroundWorker backgroundWorkerKali;
		private Button pbKalStarten;
		public SerialPort serialPortAlco;
		public String CURRPORT;
		ToolStripMenuItem menitemServiceReport;
		ToolStripMenuItem menitemServiceReportBlank;
		ToolStripMenuItem menitemServiceReportAndere;
		System.Windows.Forms.Timer timerPortSearch;
		Thread thrConnection;

		public bool bParameter = false;

		private int AnzMessungen = 0;
		private int AnzMessungenGeraet = 0;
		private int count20Daten = 0;
		public bool bKommunikationOK = true;
		public bool _bPing = true;
		private bool bKalibrierungEnde = true;
		private bool bFehlertestEnde = true;
		private System.ComponentModel.IContainer components = null;

		public int WNDHANDLE;

		private int LANGUAGE;
		/// <summary>
		/// bParameter selects the startup path used later in Form1_Shown; ComPort is stored in
		/// CURRPORT only in that case. Any exception in construction is shown as a message box
		/// instead of being thrown, so the form can still come up partly initialised.
		/// </summary>
		public Form1(bool _bParameter, string ComPort)
		{
            // Initialisierung des FenneTro-Pfades
            try
            {
			    bParameter = _bParameter;
			    if (bParameter)
				    CURRPORT = ComPort;

			    //
			    // Erforderlich für die Unterstützung des Windows Form-Designers
			    //
			    InitializeComponent();
			    // Must be set before the translation calls, because sprachbezeichnung appends it
			    // to the window title and the "Werkssoftware" branches compare against it.
			    software = "Data Manager";

			    // Bei der Datamanager-Software sollen einige Tabseiten nicht angezeigt werden
			    tabControl1.TabPages.Remove(tabWerkseinstellungen);
			    tabControl1.TabPages.Remove(tabGeraetetest);
			    tabControl1.TabPages.Remove(tabDebugmodus);

			    // Bei der Datamanager-Software sollen einige Menuepunkte nicht angezeigt werden
			    menitemAblageInitdateien.Visible	= false;
			    menitemKonfigdatei.Visible			= false;
			    menitemServiceReport.Visible = false;

			    // Initialisierungsverzeichnis auf das Programmverzeichnis zeigen lassen
			    programdatapath =   System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EvteTor\\FennetroPlus\\" + software;
			    // The log subfolder is created only together with a new base folder; if the base
			    // folder already exists without "log", it is not created here.
			    if (!Directory.Exists(programdatapath))
			    {
				    Directory.CreateDirectory(programdatapath);
				    Directory.CreateDirectory(Path.Combine(programdatapath, "log"));
			    }

			    // The translation table has to be loaded before InitializeNachRegistry, which
			    // translates the whole interface from it.
			    Sprachdateieinlesen();

			    readRegistry();

			    InitializeNachRegistry();
            }

            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Reads language.lng as UTF-16 (Encoding.Unicode) line by line and stops at end of file or
		/// at the first empty line, so entries after a blank line are ignored. All double quotes
		/// are stripped, the first ';' field becomes the key and everything after "key;" the value.
		/// Example: "pbVerbind";"Verbinden";"Connect" becomes key pbVerbind with value
		/// Verbinden;Connect. A repeated key keeps its first value. Errors are logged, and finally
		/// closes the reader if it is still open.
		/// </summary>
		private void Sprachdateieinlesen()
		{
			StreamReader sr = null;
			try{						
				sr = new StreamReader(Path.Combine(workingpath,"language.lng"),System.Text.Encoding.Unicode);
				if (sr != null)
				{
					// lies alle Daten der Language-Datei in eine Arraylist hinein
					string buf = sr.ReadLine();
					string[] sAufteilung;
					while((buf != null) && (buf.CompareTo("") != 0))
					{
						buf = buf.Replace("\"","");
						sAufteilung = buf.Split(';');
						if (!Sprachbezeichner.ContainsKey(sAufteilung[0]))
						{
							Sprachbezeichner.Add(sAufteilung[0],buf.Remove(0,sAufteilung[0].Length+1));
						}
						// Keys starting with "report_" are collected in file order; a duplicated
						// key is added again even though the table kept only the first value.
						if (sAufteilung[0].StartsWith("report_"))
							Report_Kopfdaten.Add(sAufteilung[0]);
						buf = sr.ReadLine();
					}
					sr.Close();
					sr = null;
				}
			}
			catch (Exception fex)
			{
				errorlog("Fehler beim Einlesen der Sprachdatei",fex,false);
			}
			finally
			{
				try{if (sr != null)sr.Close();}catch{}
			}
		}

		/// <summary>
		/// Appends one entry to language.lng with sDefault in every language column except the
		/// ninth, which is left empty (the ";;"). When read back, LANGUAGE 9 (SpracheBosnisch)
		/// therefore finds a blank column and getUebersetzung falls back to column index 1. The
		/// table in memory is not updated here; callers that need it add the key themselves.
		/// </summary>
		private void SprachdateiSchreiben(string sWort, string sDefault)
		{
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter(Path.Combine(workingpath,"language.lng"),true,System.Text.Encoding.Unicode);
				// schreibe das übergebene Wort mit den Defaultwerten der aktuellen Sprache zurück in die Datei language.lng
				sw.WriteLine("\"" + sWort + "\";\"" + sDefault + "\";\"" + sDefault + "\";\"" + sDefault + "\";\"" + sDefault + "\";\"" + sDefault + "\";\"" + sDefault + "\";\"" + sDefault + "\";\"" + sDefault + "\";;\"" + sDefault + "\"");
				sw.Close();
				sw = null;
			}
			catch (Exception fex)
			{
				errorlog("Fehler beim Schreiben der Sprachdatei",fex,false);
			}
			finally
			{
				try{if (sw != null)sw.Close();}catch{}
			}
		}

		/// <summary>
		/// Translates the form, then shows the stored folder and file paths as menu texts and the
		/// configuration file name in dfInitKonfiguration. A null or empty path leaves the designer
		/// text unchanged.
		/// </summary>
		private void InitializeNachRegistry()
		{
			sprachbezeichnung(this);
			// Gespeicherte Registry-Verzeichnisse übernehmen
			if ((PATHINIT != null) && (PATHINIT != ""))
				menitemAblageInitBlank.Text = PATHINIT;
			if ((PATHCONFIG != null) && (PATHCONFIG != ""))
				menitemKonfigBlank.Text		= PATHCONFIG;
			if ((PATHTESTREPORT != null) && (PATHTESTREPORT != ""))
				menitemServiceReportBlank.Text = PATHTESTREPORT;

			if ((PATHCONFIG != null) && (PATHCONFIG != ""))
				dfInitKonfiguration.Text			= Path.GetFileName(PATHCONFIG);
			
			// Sprache markieren
			setSpracheChecked();
			setTooltips();
		}

		/// <summary>
		/// An item is checked when its Tag string equals LANGUAGE as a decimal number, e.g. Tag "2"
		/// with LANGUAGE 2. The foreach casts every dropdown entry to ToolStripMenuItem, so any
		/// other entry type throws, stops the marking and is logged.
		/// </summary>
		private void setSpracheChecked()
		{
			try
			{
				foreach (ToolStripMenuItem ts1 in menitemSprache.DropDownItems)
				{
					ts1.Checked = (string)ts1.Tag == LANGUAGE.ToString();
				}
			}
			catch (Exception fex)
			{
				errorlog("Fehler beim Markieren der ausgewaehlten Sprache",fex,false);
			}
		}

		/// <summary>
		/// Walks all top-level controls and main-menu items recursively, then sets the title to the
		/// translation of the form name plus " / " and the software name. A form name missing from
		/// the table yields the name itself.
		/// </summary>
		private void sprachbezeichnung(Form form)
		{
			try
			{
				foreach (Control ctrl in form.Controls)
				{
					labelbezeichnung(ctrl);
				}
				if (form.MainMenuStrip != null)
				{
					foreach (ToolStripMenuItem ToolMenu in form.MainMenuStrip.Items)
					{
						menubezeichnung(ToolMenu);
					}
				}
				form.Text = getUebersetzung(form.Name,"Form");
				form.Text = form.Text + " / " + software;
			}
			catch (Exception fex)
			{
				errorlog("Fehler beim Uebersetzen der Oberfläche",fex,false);
			}
		}
	
		/// <summary>
		/// Translates one control by its Name and then recurses into its children; children are
		/// visited even when the parent itself was skipped. Buttons with empty text are left alone.
		/// Labels whose name starts with "_" keep their designer text, because the inline comment
		/// says such names can be changed by the form at run time.
		/// </summary>
		private void labelbezeichnung(Control cParent)
		{
			Type t = cParent.GetType();
			if (!((t.Name.Equals("Button")) && (cParent.Text == "")))
			{
				// !! Durch das Setzen der Sprachdatei auf Unicode-UTF8, fuer Tschechische Zeichen z.B. "r" erfolgt automatisch im WindowsForm bei der control.Name-Eigenschaft eine unsinnige Veraenderung !!
				// ist auf dem folgende Weise die Erkennung möglich
				if ((t.Name.Equals("Label"))&&(cParent.Name.StartsWith("_")))
					cParent.Text = cParent.Text;

				else if (Sprachbezeichner.Contains(cParent.Name))
					cParent.Text = getUebersetzung(cParent.Name,t.Name);
				
				else
				{
					// Missing entries are recorded only when software equals "Werkssoftware"; the
					// constructor sets "Data Manager". Container and input control types are
					// listed here so they are not written to the file.
					if (software == "Werkssoftware")
					{
						switch (t.Name)
						{
							case "StatusStrip": 
							case "TabControl":
							case "ProgressBar":
							case "DataGridView":
							case "MenuStrip":
							case "Panel":
							case "TextBox":
							case "DateTimePicker":
							case "NumericUpDown":
							case "Chart":
							case "TrackBar":
							case "HScrollBar":
							case "VScrollBar":				
							case "UpDownButtons":				
							case "UpDownEdit":
								// Diese Felder nicht in language.lng schreiben
							break;	

							// Only combo boxes whose name starts with "_" have their items
							// translated item by item. An unknown item is added to the table with
							// itself as value and appended to the file, so it is written only once
							// per run.
							case "ComboBox" :
								if (cParent.Name.StartsWith("_"))
								{
									ComboBox cb = (ComboBox)cParent;
									int inum = cb.Items.Count;
									for(int i = 0; i<inum;i++)
									{
										string str = cb.Items[i].ToString();
										if (Sprachbezeichner.Contains(str))
											cb.Items[i] = getUebersetzung(str,"ComboBox");
										else
										{
											Sprachbezeichner.Add(str,str);
											SprachdateiSchreiben(str,str);
										}
									}
								}
							break;
							default :
								SprachdateiSchreiben(cParent.Name,cParent.Text);
							break;
							
						}
					}
				}
			}
			foreach (Control child in cParent.Controls)
			{
				labelbezeichnung(child);
			}

			// The translation of each column name is computed, but only used to decide whether the
			// column is appended to language.lng in Werkssoftware mode, i.e. when the lookup
			// equals the current header text. Any column that is not a DataGridViewTextBoxColumn
			// makes the cast throw, and the exception is logged.
			if (cParent == gridDaten)
			{
				// Spaltenueberschriften 
				try
				{
					DataGridView dt = (DataGridView)cParent;
					foreach (DataGridViewTextBoxColumn dtc in dt.Columns)
					{
						string s = getUebersetzung(dtc.Name,"DataGridViewTextBoxColumn");
						if (software == "Werkssoftware")
						{
							if (s == dtc.HeaderText)
								SprachdateiSchreiben(dtc.Name,dtc.HeaderText);
						}
					}
				}
				catch (Exception fex)
				{
					errorlog("Fehler beim Uebersetzen der Datagrid-Ueberschriften",fex,false);
				}
			}
		}

		
		/// <summary>
		/// Translates with getUebersetzung_Alt for this control and its grid headers, but its
		/// children go through labelbezeichnung.
		/// </summary>
		private void labelbezeichnung_Alt(Control cParent)
		{
			if (Sprachbezeichner.Contains(cParent.Name))
			{
				cParent.Text = getUebersetzung_Alt(cParent.Name);
			}
			foreach (Control child in cParent.Controls)
			{
				labelbezeichnung(child);
			}

			if (cParent == gridDaten)
			{
				// Spaltenueberschriften 
				try
				{
					DataGridView dt = (DataGridView)cParent;
					foreach (DataGridViewTextBoxColumn dtc in dt.Columns)
					{
						if (Sprachbezeichner.Contains(dtc.Name))
						{
							dtc.HeaderText = getUebersetzung_Alt(dtc.Name);
						}
					}
				}
				catch (Exception fex)
				{
					errorlog("Fehler beim Uebersetzen der Datagrid-Ueberschriften",fex,false);
				}
			}
		}

		/// <summary>
		/// Items whose names start with "sp_" or "_" keep their text, but their dropdown children
		/// are still visited. An unknown name is appended to language.lng only in Werkssoftware
		/// mode.
		/// </summary>
		private void menubezeichnung(ToolStripMenuItem tsmenuitem)
		{
			if ((!tsmenuitem.Name.StartsWith("sp_"))
				&& (!tsmenuitem.Name.StartsWith("_")))
			{
				if (Sprachbezeichner.Contains(tsmenuitem.Name))
				{
					tsmenuitem.Text = getUebersetzung(tsmenuitem.Name,"ToolStripMenuItem");
				}
				else
				{
					if (software == "Werkssoftware")
					{
						// nur für die Sprachbezeichner
						SprachdateiSchreiben(tsmenuitem.Name,tsmenuitem.Text);
					}
				}
			}
			foreach (ToolStripMenuItem TopMenu in tsmenuitem.DropDownItems)
			{
				menubezeichnung(TopMenu);
			}
		}

		/// <summary>
		/// Uses getUebersetzung_Alt for this item only; dropdown children go through
		/// menubezeichnung.
		/// </summary>
		private void menubezeichnung_Alt(ToolStripMenuItem tsmenuitem)
		{
			if (Sprachbezeichner.Contains(tsmenuitem.Name))
			{
				tsmenuitem.Text = getUebersetzung_Alt(tsmenuitem.Name);
			}
			foreach (ToolStripMenuItem TopMenu in tsmenuitem.DropDownItems)
			{
				menubezeichnung(TopMenu);
			}
		}		

		/// <summary>
		/// Returns "" for the five container types listed and for a null or empty word. A word not
		/// in the table comes back unchanged. Otherwise it takes column LANGUAGE-1, or column index
		/// 1 if that column is missing or only whitespace. Example with value "Datei;File;" and
		/// LANGUAGE 3: column 2 is "", so "File" is returned. A LANGUAGE of 0 or less gives a
		/// negative index; the exception is logged and the word itself is returned.
		/// </summary>
		public string getUebersetzung(string wort, string Typ)
		{
			// steuert die Uebersetzung
			string s = "";
            try
            {
			    if ((Typ != "StatusStrip") &&
				    (Typ != "TabControl") &&
				    (Typ != "ProgressBar") &&
				    (Typ != "DataGridView") &&
				    (Typ != "MenuStrip") )
			    {
				    if ((wort != null) && (wort != ""))
				    {
					    if (Sprachbezeichner.Contains(wort))
					    {
						    string[] arrwort = Sprachbezeichner[wort].ToString().Split(';');
						    // When the value has fewer columns than LANGUAGE, s stays "" and the
						    // fallback below applies.
						    if (!(arrwort.Length < LANGUAGE))
							    s = arrwort[LANGUAGE-1];
						    if (s.Trim() == "")
						    {
							    if (!(arrwort.Length < 2))
								    s = arrwort[1];
						    }
						    return s;
					    }
					    else 
						    return wort;
				    }
			    }
			    return "";
            }
            catch (Exception fex)
            {
                errorlog("Fehler beim Uebersetzen von '" + wort + "'", fex, false);
                return wort;
            }
		}

		/// <summary>
		/// Bosnian always takes column index 1. Other languages take column LANGUAGE-1 and fall
		/// back to index 1 only for "" or a single space, not other whitespace. An unknown
		/// non-empty word raises a message box only in Werkssoftware mode. Any index error is
		/// logged and the word returned.
		/// </summary>
		public string getUebersetzung_Alt(string wort)
		{
			// steuert die Uebersetzung
			string s = "";
			try
			{
				if (Sprachbezeichner.Contains(wort))
				{
					if (LANGUAGE == SpracheBosnisch)
						s = Sprachbezeichner[wort].ToString().Split(';')[1];
					else
					{
						s = Sprachbezeichner[wort].ToString().Split(';')[LANGUAGE-1];
						if ((s == "") || (s == " "))
						{
							// steht in einer Sprache kein Text, wird der Text in Deutsch genommen
							s = Sprachbezeichner[wort].ToString().Split(';')[1];
						}
					}
					return s;
				}
				else 
				{
					if (software == "Werkssoftware")
					{
						if (wort != "")
							MessageBox.Show("Fehler in der language-Datei. Eintrag für '" + wort + "' fehlt!");
					}
					return wort;
				}
			}
			catch (Exception fex)
			{
				errorlog("Fehler beim Uebersetzen von '" + wort + "'",fex,false);
				return wort;
			}
		}

		/// <summary>
		/// The first two labels are translated, with Typ values that are not in the filter list;
		/// the third is shown as given. The refresh runs after the catch, so the strip is repainted
		/// even when setting a text failed.
		/// </summary>
		private void setStatus(string label1, string label2, string label3)
		{
			try
			{
				lbStatus1.Text		= getUebersetzung(label1,"Status1");
				lbStatus2.Text		= getUebersetzung(label2,"Status2");
				lbStatus3.Text		= label3;
			}
			catch (Exception fex)
			{
				errorlog("Fehler beim Setzen des Status",fex,false);
			}
			statusStrip1.Refresh();
		}

		private void iniTest()
		{
		}

		/// <summary>
		/// Without parameters, "COM0" or "COMAuto" starts thrPortSearch on a new thread and enables
		/// timerPortSearch, and any other port name connects directly through verbinden. With
		/// parameters, message 0x4004 is posted to the handle in WNDHANDLE before
		/// verbindenStartcenter runs.
		/// </summary>
		private void Form1_Shown(object sender, System.EventArgs e)
		{
			if (!bParameter)
			{
				bMesgBox = false;
				pbVerbind.Enabled = false;
				pbGeraetMessmodus.Enabled = true;

                if (CURRPORT == "COM0" || CURRPORT == "COMAuto")
				{
                    bAuto = true;
                    thrConnection = new Thread(new ThreadStart(thrPortSearch));
                    thrConnection.Start();
                    timerPortSearch.Enabled = true;
                    bMesgBox = false;
				}
				else
				{
                    bAuto = false;                    
					verbinden();
				}
			}
			// am Startcenter starten
            else if (bParameter)
            {
                PostMessage((IntPtr)WNDHANDLE, 0x4004, IntPtr.Zero, IntPtr.Zero);
			    verbindenStartcenter();
            }			
		}

		/// <summary>
		/// Both flags are set to true before anything else. If the port is open, messmodus(true)
		/// runs while it is still open, and the port is closed afterwards.
		/// </summary>
		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			bKommunikationOK = true;
			bFound = true;
			if (serialPortAlco.IsOpen)
			{
				messmodus(true);
				serialPortAlco.Close();
			}
		}

		/// <summary>
		/// Shows the window title, the assembly version as Major.Minor only, and a note on the
		/// EPPlus library.
		/// </summary>
		private void menitemAbout_Click(object sender, System.EventArgs e)
		{
			Assembly myself = System.Reflection.Assembly.GetAssembly(this.GetType());
			string title = "EvteTor Wismar GmbH\r\n" + this.Text +"\r\nVersion " + myself.GetName().Version.Major + "." + myself.GetName().Version.Minor + "\r\nThe XLS Export function uses the EPPlus Library which is published under LGPL.";
			MessageBox.Show(title, "about PC Software", MessageBoxButtons.OK);
		}

		/// <summary>
		/// Button handler that calls iniTest, whose body is empty.
		/// </summary>
		private void IniStatus_Click(object sender, System.EventArgs e)
		{
			iniTest();
		}

		/// <summary>
		/// The three toolbar buttons reuse the translations of the matching Device menu items, so
		/// they need no entries of their own.
		/// </summary>
		private void setTooltips()
		{
			toolTips.SetToolTip(this.pbVerbind, getUebersetzung("menitemGeraetVerbinden","ToolStripMenuItem"));
			toolTips.SetToolTip(this.pbGeraetMessmodus, getUebersetzung("menitemGeraetTrennen","ToolStripMenuItem"));
			toolTips.SetToolTip(this.pbGeraetAus, getUebersetzung("menitemGeraetAusschalten","ToolStripMenuItem"));
		}


		
		/// <summary>
		/// Unlike Form1_Shown, resets the search state first: iPortFound to -1 and bBreakConn and
		/// bFound to false. Then it chooses the automatic search or a direct connection with the
		/// same port rule.
		/// </summary>
		private void pbVerbind_Click(object sender, System.EventArgs e)
		{
			bMesgBox = false;
			pbVerbind.Enabled = false;
			pbGeraetMessmodus.Enabled = true;
			iPortFound = -1;
			bBreakConn = false;
			bFound = false;
			if (CURRPORT == "COM0" || CURRPORT == "COMAuto")
			{
				bAuto = true;
				thrConnection = new Thread(new ThreadStart(thrPortSearch));
				thrConnection.Start();
				timerPortSearch.Enabled = true;
			}
			else
			{
                bAuto = false;
				verbinden();
			}
		}
	}
}
