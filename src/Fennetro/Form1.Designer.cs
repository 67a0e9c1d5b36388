using System;
namespace Fennetro
{
    /// <summary>
    /// Das Hauptformular des Datamanager
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit
        /// dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.serialPortAlco = new System.IO.Ports.SerialPort(this.components);
            this.timerPing = new System.Windows.Forms.Timer(this.components);
            this.pbVerbind = new System.Windows.Forms.Button();
            this.imageListButtonicons = new System.Windows.Forms.ImageList(this.components);
            this.timerConnect = new System.Windows.Forms.Timer(this.components);
            this.pbGeraetMessmodus = new System.Windows.Forms.Button();
            this.pbGeraetAus = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menDatei = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemBeenden = new System.Windows.Forms.ToolStripMenuItem();
            this.menGeraet = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemGeraetVerbinden = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemGeraetTrennen = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemGeraetAusschalten = new System.Windows.Forms.ToolStripMenuItem();
            this.menEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemCOMPort = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemSprache = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemDeutsch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemEnglisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemTschechisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemPortugiesisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemSlowakisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemSpanisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemFranzoesisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemSerbisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemBosnisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemPolnisch = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemAblageInitdateien = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemAblageInitBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemAblageInitAndere = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemKonfigdatei = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemKonfigBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemKonfigAndere = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemServiceCode = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemReportEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemServiceReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemServiceReportBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemServiceReportAndere = new System.Windows.Forms.ToolStripMenuItem();
            this.menHilfe = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menitemHilfe = new System.Windows.Forms.ToolStripMenuItem();
            this.timerUhrzeit = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialogPathInit = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialogDaten = new System.Windows.Forms.SaveFileDialog();
            this.timerKalibrierung = new System.Windows.Forms.Timer(this.components);
            this.timerFehlertest = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbStatus1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbStatus2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbStatus3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabDatenspeicher = new System.Windows.Forms.TabPage();
            this.progressBarDaten = new System.Windows.Forms.ProgressBar();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.pbDruckenAlle = new System.Windows.Forms.Button();
            this.pbDrucken = new System.Windows.Forms.Button();
            this.pbDatenspeicherLesen = new System.Windows.Forms.Button();
            this.pbAlleDaten = new System.Windows.Forms.Button();
            this.pbAnzeigeLoeschen = new System.Windows.Forms.Button();
            this.pbDatenSpeichern = new System.Windows.Forms.Button();
            this.tabWerkseinstellungen = new System.Windows.Forms.TabPage();
            this.grpFactorySelbsttest = new System.Windows.Forms.GroupBox();
            this.dfInitKonfiguration = new System.Windows.Forms.TextBox();
            this.pbIniRelease = new System.Windows.Forms.Button();
            this.lbInitKonfiguration = new System.Windows.Forms.Label();
            this.pbGerätKonfigurieren = new System.Windows.Forms.Button();
            this.dfFactorySelbsttest = new System.Windows.Forms.TextBox();
            this.lbFactorySelbsttest = new System.Windows.Forms.Label();
            this.pbFactorySelbsttest = new System.Windows.Forms.Button();
            this.grpEditGeraet = new System.Windows.Forms.GroupBox();
            this.pbInitialisieren = new System.Windows.Forms.Button();
            this.dfEdEinblas = new System.Windows.Forms.TextBox();
            this.lbEdEinblas = new System.Windows.Forms.Label();
            this.dfEdPBCLOT = new System.Windows.Forms.TextBox();
            this.lbEdPBCLOT = new System.Windows.Forms.Label();
            this.dfEdProbenahme = new System.Windows.Forms.TextBox();
            this.lbEdProbenahme = new System.Windows.Forms.Label();
            this.dfEdGeraeteNummer = new System.Windows.Forms.TextBox();
            this.dfEdSensorNummer = new System.Windows.Forms.TextBox();
            this.lbEdGeraeteNummer = new System.Windows.Forms.Label();
            this.lbEdSensorNummer = new System.Windows.Forms.Label();
            this.grpEditDatenspeicher = new System.Windows.Forms.GroupBox();
            this.dfAnzahlNullMessungen = new System.Windows.Forms.TextBox();
            this.dfAnzahlMessungen = new System.Windows.Forms.TextBox();
            this.pbMessungenLoeschen = new System.Windows.Forms.Button();
            this.lbAnzahlMessungen = new System.Windows.Forms.Label();
            this.lbAnzahlNullMessungen = new System.Windows.Forms.Label();
            this.grpKalibrierung = new System.Windows.Forms.GroupBox();
            this.dfEdFlowkorrektur = new System.Windows.Forms.TextBox();
            this.dfLetzteKal = new System.Windows.Forms.TextBox();
            this.pbKalStarten = new System.Windows.Forms.Button();
            this.lbEdFlowkorrektur = new System.Windows.Forms.Label();
            this.dfEdKalIntegral = new System.Windows.Forms.TextBox();
            this.lbEdKalIntegral = new System.Windows.Forms.Label();
            this.dfNaechsteKal = new System.Windows.Forms.TextBox();
            this.lbNaechsteKal = new System.Windows.Forms.Label();
            this.lbKalStarten = new System.Windows.Forms.Label();
            this.lbLetzteKal = new System.Windows.Forms.Label();
            this.grpEditAnzeige = new System.Windows.Forms.GroupBox();
            this.pbEditTastenton = new System.Windows.Forms.Button();
            this.dfEditTastenton = new System.Windows.Forms.TextBox();
            this.dfKalibrierintervall = new System.Windows.Forms.TextBox();
            this.dfKalibrierkonzentration = new System.Windows.Forms.TextBox();
            this.cbUseSystemTime = new System.Windows.Forms.CheckBox();
            this.pbEinstellungenSpeichern = new System.Windows.Forms.Button();
            this.cbTastenton = new System.Windows.Forms.CheckBox();
            this.cbEditSprache = new System.Windows.Forms.ComboBox();
            this.lbKalKonzentration = new System.Windows.Forms.Label();
            this.cbEditEinheit = new System.Windows.Forms.ComboBox();
            this.lbKalIntervall = new System.Windows.Forms.Label();
            this.pbDateEinstellungen = new System.Windows.Forms.Button();
            this.lbEditTastenton = new System.Windows.Forms.Label();
            this.dfEditUhrzeit = new System.Windows.Forms.TextBox();
            this.lbEditUhrzeit = new System.Windows.Forms.Label();
            this.dfEditDatum = new System.Windows.Forms.TextBox();
            this.lbEditDatum = new System.Windows.Forms.Label();
            this.lbEditEinheit = new System.Windows.Forms.Label();
            this.lbEditSprache = new System.Windows.Forms.Label();
            this.tabGeraetedaten = new System.Windows.Forms.TabPage();
            this.grpGeraetStatistik = new System.Windows.Forms.GroupBox();
            this.dfGeraetKonzentration = new System.Windows.Forms.TextBox();
            this.lbGeraetKonzentration = new System.Windows.Forms.Label();
            this.dfGeraetAnzMessungen = new System.Windows.Forms.TextBox();
            this.dfGeraetAnz1mgl = new System.Windows.Forms.TextBox();
            this.lbGeraetAnzMessungen = new System.Windows.Forms.Label();
            this.lbGeraetAnz1mgl = new System.Windows.Forms.Label();
            this.grpKonfiguration = new System.Windows.Forms.GroupBox();
            this.dfVersion = new System.Windows.Forms.TextBox();
            this.lbVersion = new System.Windows.Forms.Label();
            this.dfName = new System.Windows.Forms.TextBox();
            this.dfFamilie = new System.Windows.Forms.TextBox();
            this.lbName = new System.Windows.Forms.Label();
            this.lbFamilie = new System.Windows.Forms.Label();
            this.grpKenndaten = new System.Windows.Forms.GroupBox();
            this.dfEinblasvolumen = new System.Windows.Forms.TextBox();
            this.lbEinblasvolumen = new System.Windows.Forms.Label();
            this.dfSensorNr = new System.Windows.Forms.TextBox();
            this.lbSensorNr = new System.Windows.Forms.Label();
            this.dfFlowkorrektur = new System.Windows.Forms.TextBox();
            this.lbFlowkorrektur = new System.Windows.Forms.Label();
            this.dfNexKal = new System.Windows.Forms.TextBox();
            this.dfKalIntegral = new System.Windows.Forms.TextBox();
            this.lbNexKal = new System.Windows.Forms.Label();
            this.lbKalIntegral = new System.Windows.Forms.Label();
            this.grpDatenspeicher = new System.Windows.Forms.GroupBox();
            this.pbMessungenLoeschen1 = new System.Windows.Forms.Button();
            this.dfAnzMesswerte = new System.Windows.Forms.TextBox();
            this.dfAnzNull = new System.Windows.Forms.TextBox();
            this.lbAnzMesswerte = new System.Windows.Forms.Label();
            this.lbAnzNull = new System.Windows.Forms.Label();
            this.grpAnzeige = new System.Windows.Forms.GroupBox();
            this.pbTastenton = new System.Windows.Forms.Button();
            this.pbDateEinstellungen1 = new System.Windows.Forms.Button();
            this.dfTastenTon = new System.Windows.Forms.TextBox();
            this.lbTastenton = new System.Windows.Forms.Label();
            this.dfUhrzeit = new System.Windows.Forms.TextBox();
            this.lbUhrzeit = new System.Windows.Forms.Label();
            this.dfDatum = new System.Windows.Forms.TextBox();
            this.lbDatum = new System.Windows.Forms.Label();
            this.dfEinheit = new System.Windows.Forms.TextBox();
            this.dfSprache = new System.Windows.Forms.TextBox();
            this.lbEinheit = new System.Windows.Forms.Label();
            this.lbSprache = new System.Windows.Forms.Label();
            this.grpGeraet = new System.Windows.Forms.GroupBox();
            this.dfSoftwareVersion = new System.Windows.Forms.TextBox();
            this.lbSoftwareVersion = new System.Windows.Forms.Label();
            this.dfGeraetetyp = new System.Windows.Forms.TextBox();
            this.dfGeraetenummer = new System.Windows.Forms.TextBox();
            this.lbTyp = new System.Windows.Forms.Label();
            this.lbGeraetenummer = new System.Windows.Forms.Label();
            this.tabEvtetor = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeraetetest = new System.Windows.Forms.TabPage();
            this.grpGeraeteAusgaben = new System.Windows.Forms.GroupBox();
            this.dfGeraeteAusgaben = new System.Windows.Forms.TextBox();
            this.pbDevicePrint = new System.Windows.Forms.Button();
            this.pbStartSelbsttest = new System.Windows.Forms.Button();
            this.grpFehler = new System.Windows.Forms.GroupBox();
            this.dfFehlerzählerGelb = new System.Windows.Forms.TextBox();
            this.lbLEDGelb = new System.Windows.Forms.Label();
            this.dfFehlerzählerRot = new System.Windows.Forms.TextBox();
            this.dfFehlerzählerGruen = new System.Windows.Forms.TextBox();
            this.lbLEDRot = new System.Windows.Forms.Label();
            this.lbLEDGruen = new System.Windows.Forms.Label();
            this.pbFehlerLoeschen = new System.Windows.Forms.Button();
            this.dfFehlerzählerKalfehler = new System.Windows.Forms.TextBox();
            this.lbKalFehler = new System.Windows.Forms.Label();
            this.dfFehlerzählerEinblasfehler = new System.Windows.Forms.TextBox();
            this.lbEinblasfehler = new System.Windows.Forms.Label();
            this.dfFehlerzählerAlkoholSensor = new System.Windows.Forms.TextBox();
            this.lbSensor = new System.Windows.Forms.Label();
            this.dfFehlerzählerRTC = new System.Windows.Forms.TextBox();
            this.lbRTC = new System.Windows.Forms.Label();
            this.dfFehlerzählerTemperatur = new System.Windows.Forms.TextBox();
            this.dfFehlerzählerSpeicher = new System.Windows.Forms.TextBox();
            this.lbTemperatur = new System.Windows.Forms.Label();
            this.lbSpeicher = new System.Windows.Forms.Label();
            this.dfFehlerzählerProbe = new System.Windows.Forms.TextBox();
            this.lbProbe = new System.Windows.Forms.Label();
            this.dfFehlerzählerSignal = new System.Windows.Forms.TextBox();
            this.lbSignal = new System.Windows.Forms.Label();
            this.tabDebugmodus = new System.Windows.Forms.TabPage();
            this.grpSpeicherManipulieren = new System.Windows.Forms.GroupBox();
            this.pbGerätKonfigurierenAlt = new System.Windows.Forms.Button();
            this.pbCreateKonfig = new System.Windows.Forms.Button();
            this.pbBSLStarten = new System.Windows.Forms.Button();
            this.pbRefreshKopfdaten = new System.Windows.Forms.Button();
            this.pbReadMessdatensatz = new System.Windows.Forms.Button();
            this.pbSpeicherManipulation = new System.Windows.Forms.Button();
            this.mlFindResult = new System.Windows.Forms.TextBox();
            this.grpSpeicherSeitenabfrage = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dfAdresse = new System.Windows.Forms.TextBox();
            this.rbEEPROM = new System.Windows.Forms.RadioButton();
            this.pbSpeicherabfrage = new System.Windows.Forms.Button();
            this.tabStarttext = new System.Windows.Forms.TabPage();
            this.pbGeraetStarttext = new System.Windows.Forms.Button();
            this.panelGeraetStarttext = new System.Windows.Forms.Panel();
            this.dfGeraetStarttext1 = new System.Windows.Forms.TextBox();
            this.dfGeraetStarttext4 = new System.Windows.Forms.TextBox();
            this.dfGeraetStarttext2 = new System.Windows.Forms.TextBox();
            this.dfGeraetStarttext3 = new System.Windows.Forms.TextBox();
            this.cbGeraetStarttext = new System.Windows.Forms.CheckBox();
            this.IniStatus = new System.Windows.Forms.Button();
            this.pbSerialPortProtokoll = new System.Windows.Forms.Button();
            this.openFileDialogKonfig = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorkerKali = new System.ComponentModel.BackgroundWorker();
            this.timerPortSearch = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabDatenspeicher.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.tabWerkseinstellungen.SuspendLayout();
            this.grpFactorySelbsttest.SuspendLayout();
            this.grpEditGeraet.SuspendLayout();
            this.grpEditDatenspeicher.SuspendLayout();
            this.grpKalibrierung.SuspendLayout();
            this.grpEditAnzeige.SuspendLayout();
            this.tabGeraetedaten.SuspendLayout();
            this.grpGeraetStatistik.SuspendLayout();
            this.grpKonfiguration.SuspendLayout();
            this.grpKenndaten.SuspendLayout();
            this.grpDatenspeicher.SuspendLayout();
            this.grpAnzeige.SuspendLayout();
            this.grpGeraet.SuspendLayout();
            this.tabEvtetor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabGeraetetest.SuspendLayout();
            this.grpGeraeteAusgaben.SuspendLayout();
            this.grpFehler.SuspendLayout();
            this.tabDebugmodus.SuspendLayout();
            this.grpSpeicherManipulieren.SuspendLayout();
            this.grpSpeicherSeitenabfrage.SuspendLayout();
            this.tabStarttext.SuspendLayout();
            this.panelGeraetStarttext.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPortAlco
            // 
            this.serialPortAlco.BaudRate = 115000;
            this.serialPortAlco.PortName = "COM2";
            this.serialPortAlco.ReadTimeout = 1000;
            // 
            // timerPing
            // 
            this.timerPing.Interval = 2000;
            this.timerPing.Tick += new System.EventHandler(this.timerPing_Tick);
            // 
            // pbVerbind
            // 
            this.pbVerbind.ImageIndex = 0;
            this.pbVerbind.ImageList = this.imageListButtonicons;
            this.pbVerbind.Location = new System.Drawing.Point(12, 27);
            this.pbVerbind.Name = "pbVerbind";
            this.pbVerbind.Size = new System.Drawing.Size(32, 32);
            this.pbVerbind.TabIndex = 4;
            this.pbVerbind.UseVisualStyleBackColor = true;
            this.pbVerbind.Click += new System.EventHandler(this.pbVerbind_Click);
            // 
            // imageListButtonicons
            // 
            this.imageListButtonicons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonicons.ImageStream")));
            this.imageListButtonicons.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListButtonicons.Images.SetKeyName(0, "verbinden.ico");
            this.imageListButtonicons.Images.SetKeyName(1, "geraetMessmodus.ico");
            this.imageListButtonicons.Images.SetKeyName(2, "geraetAus.bmp");
            this.imageListButtonicons.Images.SetKeyName(3, "oeffnen.bmp");
            this.imageListButtonicons.Images.SetKeyName(4, "statistik.bmp");
            // 
            // timerConnect
            // 
            this.timerConnect.Interval = 900;
            this.timerConnect.Tick += new System.EventHandler(this.timerConnect_Tick);
            // 
            // pbGeraetMessmodus
            // 
            this.pbGeraetMessmodus.Enabled = false;
            this.pbGeraetMessmodus.ImageIndex = 1;
            this.pbGeraetMessmodus.ImageList = this.imageListButtonicons;
            this.pbGeraetMessmodus.Location = new System.Drawing.Point(50, 27);
            this.pbGeraetMessmodus.Name = "pbGeraetMessmodus";
            this.pbGeraetMessmodus.Size = new System.Drawing.Size(32, 32);
            this.pbGeraetMessmodus.TabIndex = 5;
            this.pbGeraetMessmodus.UseVisualStyleBackColor = true;
            this.pbGeraetMessmodus.Click += new System.EventHandler(this.pbGeraetMessmodus_Click);
            // 
            // pbGeraetAus
            // 
            this.pbGeraetAus.Enabled = false;
            this.pbGeraetAus.ImageIndex = 2;
            this.pbGeraetAus.ImageList = this.imageListButtonicons;
            this.pbGeraetAus.Location = new System.Drawing.Point(88, 27);
            this.pbGeraetAus.Name = "pbGeraetAus";
            this.pbGeraetAus.Size = new System.Drawing.Size(32, 32);
            this.pbGeraetAus.TabIndex = 6;
            this.pbGeraetAus.UseVisualStyleBackColor = true;
            this.pbGeraetAus.Click += new System.EventHandler(this.pbGeraetAus_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDatei,
            this.menGeraet,
            this.menEinstellungen,
            this.menHilfe});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(747, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menDatei
            // 
            this.menDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemBeenden});
            this.menDatei.Name = "menDatei";
            this.menDatei.Size = new System.Drawing.Size(44, 20);
            this.menDatei.Text = "Datei";
            // 
            // menitemBeenden
            // 
            this.menitemBeenden.Name = "menitemBeenden";
            this.menitemBeenden.Size = new System.Drawing.Size(122, 22);
            this.menitemBeenden.Text = "beenden";
            this.menitemBeenden.Click += new System.EventHandler(this.menitemBeenden_Click);
            // 
            // menGeraet
            // 
            this.menGeraet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemGeraetVerbinden,
            this.menitemGeraetTrennen,
            this.menitemGeraetAusschalten});
            this.menGeraet.Name = "menGeraet";
            this.menGeraet.Size = new System.Drawing.Size(46, 20);
            this.menGeraet.Text = "Gerät";
            // 
            // menitemGeraetVerbinden
            // 
            this.menitemGeraetVerbinden.Name = "menitemGeraetVerbinden";
            this.menitemGeraetVerbinden.Size = new System.Drawing.Size(137, 22);
            this.menitemGeraetVerbinden.Text = "verbinden";
            this.menitemGeraetVerbinden.Click += new System.EventHandler(this.pbVerbind_Click);
            // 
            // menitemGeraetTrennen
            // 
            this.menitemGeraetTrennen.Enabled = false;
            this.menitemGeraetTrennen.Name = "menitemGeraetTrennen";
            this.menitemGeraetTrennen.Size = new System.Drawing.Size(137, 22);
            this.menitemGeraetTrennen.Text = "trennen";
            this.menitemGeraetTrennen.Click += new System.EventHandler(this.pbGeraetMessmodus_Click);
            // 
            // menitemGeraetAusschalten
            // 
            this.menitemGeraetAusschalten.Enabled = false;
            this.menitemGeraetAusschalten.Name = "menitemGeraetAusschalten";
            this.menitemGeraetAusschalten.Size = new System.Drawing.Size(137, 22);
            this.menitemGeraetAusschalten.Text = "ausschalten";
            this.menitemGeraetAusschalten.Click += new System.EventHandler(this.pbGeraetAus_Click);
            // 
            // menEinstellungen
            // 
            this.menEinstellungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemCOMPort,
            this.menitemSprache,
            this.menitemAblageInitdateien,
            this.menitemKonfigdatei,
            this.menitemServiceCode,
            this.menitemReportEditor,
            this.menitemServiceReport});
            this.menEinstellungen.Name = "menEinstellungen";
            this.menEinstellungen.Size = new System.Drawing.Size(82, 20);
            this.menEinstellungen.Text = "Einstellungen";
            // 
            // menitemCOMPort
            // 
            this.menitemCOMPort.Name = "menitemCOMPort";
            this.menitemCOMPort.Size = new System.Drawing.Size(209, 22);
            this.menitemCOMPort.Text = "COM Port";
            this.menitemCOMPort.Click += new System.EventHandler(this.menitemCOMPort_Click);
            // 
            // menitemSprache
            // 
            this.menitemSprache.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemDeutsch,
            this.menitemEnglisch,
            this.menitemTschechisch,
            this.menitemPortugiesisch,
            this.menitemSlowakisch,
            this.menitemSpanisch,
            this.menitemFranzoesisch,
            this.menitemSerbisch,
            this.menitemBosnisch,
            this.menitemPolnisch});
            this.menitemSprache.Name = "menitemSprache";
            this.menitemSprache.Size = new System.Drawing.Size(209, 22);
            this.menitemSprache.Text = "Sprache";
            // 
            // menitemDeutsch
            // 
            this.menitemDeutsch.Name = "menitemDeutsch";
            this.menitemDeutsch.Size = new System.Drawing.Size(135, 22);
            this.menitemDeutsch.Tag = "1";
            this.menitemDeutsch.Text = "Deutsch";
            this.menitemDeutsch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemEnglisch
            // 
            this.menitemEnglisch.Name = "menitemEnglisch";
            this.menitemEnglisch.Size = new System.Drawing.Size(135, 22);
            this.menitemEnglisch.Tag = "2";
            this.menitemEnglisch.Text = "Englisch";
            this.menitemEnglisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemTschechisch
            // 
            this.menitemTschechisch.Name = "menitemTschechisch";
            this.menitemTschechisch.Size = new System.Drawing.Size(135, 22);
            this.menitemTschechisch.Tag = "3";
            this.menitemTschechisch.Text = "Česky";
            this.menitemTschechisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemPortugiesisch
            // 
            this.menitemPortugiesisch.Name = "menitemPortugiesisch";
            this.menitemPortugiesisch.Size = new System.Drawing.Size(135, 22);
            this.menitemPortugiesisch.Tag = "4";
            this.menitemPortugiesisch.Text = "Portuguese";
            this.menitemPortugiesisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemSlowakisch
            // 
            this.menitemSlowakisch.Name = "menitemSlowakisch";
            this.menitemSlowakisch.Size = new System.Drawing.Size(135, 22);
            this.menitemSlowakisch.Tag = "5";
            this.menitemSlowakisch.Text = "Slovenčina";
            this.menitemSlowakisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemSpanisch
            // 
            this.menitemSpanisch.Name = "menitemSpanisch";
            this.menitemSpanisch.Size = new System.Drawing.Size(135, 22);
            this.menitemSpanisch.Tag = "6";
            this.menitemSpanisch.Text = "Español";
            this.menitemSpanisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemFranzoesisch
            // 
            this.menitemFranzoesisch.Name = "menitemFranzoesisch";
            this.menitemFranzoesisch.Size = new System.Drawing.Size(135, 22);
            this.menitemFranzoesisch.Tag = "7";
            this.menitemFranzoesisch.Text = "Français";
            this.menitemFranzoesisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemSerbisch
            // 
            this.menitemSerbisch.Name = "menitemSerbisch";
            this.menitemSerbisch.Size = new System.Drawing.Size(135, 22);
            this.menitemSerbisch.Tag = "8";
            this.menitemSerbisch.Text = "srpski";
            this.menitemSerbisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemBosnisch
            // 
            this.menitemBosnisch.Name = "menitemBosnisch";
            this.menitemBosnisch.Size = new System.Drawing.Size(135, 22);
            this.menitemBosnisch.Tag = "9";
            this.menitemBosnisch.Text = "bosanski";
            this.menitemBosnisch.Visible = false;
            this.menitemBosnisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemPolnisch
            // 
            this.menitemPolnisch.Name = "menitemPolnisch";
            this.menitemPolnisch.Size = new System.Drawing.Size(135, 22);
            this.menitemPolnisch.Tag = "10";
            this.menitemPolnisch.Text = "po polsku";
            this.menitemPolnisch.Click += new System.EventHandler(this.menitemSprachwahl_Click);
            // 
            // menitemAblageInitdateien
            // 
            this.menitemAblageInitdateien.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemAblageInitBlank,
            this.menitemAblageInitAndere});
            this.menitemAblageInitdateien.Name = "menitemAblageInitdateien";
            this.menitemAblageInitdateien.Size = new System.Drawing.Size(209, 22);
            this.menitemAblageInitdateien.Text = "Ablage Initdateien";
            // 
            // menitemAblageInitBlank
            // 
            this.menitemAblageInitBlank.Name = "menitemAblageInitBlank";
            this.menitemAblageInitBlank.Size = new System.Drawing.Size(114, 22);
            this.menitemAblageInitBlank.Text = "blank";
            // 
            // menitemAblageInitAndere
            // 
            this.menitemAblageInitAndere.Name = "menitemAblageInitAndere";
            this.menitemAblageInitAndere.Size = new System.Drawing.Size(114, 22);
            this.menitemAblageInitAndere.Text = "andere";
            this.menitemAblageInitAndere.Click += new System.EventHandler(this.menitemAblageInitAndere_Click);
            // 
            // menitemKonfigdatei
            // 
            this.menitemKonfigdatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemKonfigBlank,
            this.menitemKonfigAndere});
            this.menitemKonfigdatei.Name = "menitemKonfigdatei";
            this.menitemKonfigdatei.Size = new System.Drawing.Size(209, 22);
            this.menitemKonfigdatei.Text = "Konfigurationsdatei";
            // 
            // menitemKonfigBlank
            // 
            this.menitemKonfigBlank.Name = "menitemKonfigBlank";
            this.menitemKonfigBlank.Size = new System.Drawing.Size(114, 22);
            this.menitemKonfigBlank.Text = "blank";
            // 
            // menitemKonfigAndere
            // 
            this.menitemKonfigAndere.Name = "menitemKonfigAndere";
            this.menitemKonfigAndere.Size = new System.Drawing.Size(114, 22);
            this.menitemKonfigAndere.Text = "andere";
            this.menitemKonfigAndere.Click += new System.EventHandler(this.menitemKonfigAndere_Click);
            // 
            // menitemServiceCode
            // 
            this.menitemServiceCode.Name = "menitemServiceCode";
            this.menitemServiceCode.Size = new System.Drawing.Size(209, 22);
            this.menitemServiceCode.Text = "Service Code zurücksetzen";
            this.menitemServiceCode.Visible = false;
            this.menitemServiceCode.Click += new System.EventHandler(this.menitemServiceCode_Click);
            // 
            // menitemReportEditor
            // 
            this.menitemReportEditor.Name = "menitemReportEditor";
            this.menitemReportEditor.Size = new System.Drawing.Size(209, 22);
            this.menitemReportEditor.Text = "Report Editor starten";
            this.menitemReportEditor.Visible = false;
            this.menitemReportEditor.Click += new System.EventHandler(this.menitemReportEditor_Click);
            // 
            // menitemServiceReport
            // 
            this.menitemServiceReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemServiceReportBlank,
            this.menitemServiceReportAndere});
            this.menitemServiceReport.Name = "menitemServiceReport";
            this.menitemServiceReport.Size = new System.Drawing.Size(209, 22);
            this.menitemServiceReport.Text = "Test Report";
            // 
            // menitemServiceReportBlank
            // 
            this.menitemServiceReportBlank.Name = "menitemServiceReportBlank";
            this.menitemServiceReportBlank.Size = new System.Drawing.Size(114, 22);
            this.menitemServiceReportBlank.Text = "blank";
            // 
            // menitemServiceReportAndere
            // 
            this.menitemServiceReportAndere.Name = "menitemServiceReportAndere";
            this.menitemServiceReportAndere.Size = new System.Drawing.Size(114, 22);
            this.menitemServiceReportAndere.Text = "andere";
            this.menitemServiceReportAndere.Click += new System.EventHandler(this.menitemServiceReportAndere_Click);
            // 
            // menHilfe
            // 
            this.menHilfe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menitemAbout,
            this.menitemHilfe});
            this.menHilfe.Name = "menHilfe";
            this.menHilfe.Size = new System.Drawing.Size(40, 20);
            this.menHilfe.Text = "Hilfe";
            // 
            // menitemAbout
            // 
            this.menitemAbout.Name = "menitemAbout";
            this.menitemAbout.Size = new System.Drawing.Size(155, 22);
            this.menitemAbout.Text = "über FenneTro";
            this.menitemAbout.Click += new System.EventHandler(this.menitemAbout_Click);
            // 
            // menitemHilfe
            // 
            this.menitemHilfe.Name = "menitemHilfe";
            this.menitemHilfe.Size = new System.Drawing.Size(155, 22);
            this.menitemHilfe.Text = "Hilfethemen";
            this.menitemHilfe.Click += new System.EventHandler(this.menitemHilfe_Click);
            // 
            // timerUhrzeit
            // 
            this.timerUhrzeit.Interval = 1000;
            this.timerUhrzeit.Tick += new System.EventHandler(this.timerUhrzeit_Tick);
            // 
            // folderBrowserDialogPathInit
            // 
            this.folderBrowserDialogPathInit.Description = "Initdateien";
            this.folderBrowserDialogPathInit.ShowNewFolderButton = false;
            // 
            // timerKalibrierung
            // 
            this.timerKalibrierung.Interval = 1000;
            this.timerKalibrierung.Tick += new System.EventHandler(this.timerKalibrierung_Tick);
            // 
            // timerFehlertest
            // 
            this.timerFehlertest.Interval = 50;
            this.timerFehlertest.Tick += new System.EventHandler(this.timerFehlertest_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatus1,
            this.lbStatus2,
            this.lbStatus3});
            this.statusStrip1.Location = new System.Drawing.Point(5, 516);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusStrip1.Size = new System.Drawing.Size(737, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lbStatus1
            // 
            this.lbStatus1.AutoSize = false;
            this.lbStatus1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbStatus1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbStatus1.Name = "lbStatus1";
            this.lbStatus1.Size = new System.Drawing.Size(220, 17);
            this.lbStatus1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbStatus2
            // 
            this.lbStatus2.AutoSize = false;
            this.lbStatus2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbStatus2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbStatus2.Name = "lbStatus2";
            this.lbStatus2.Size = new System.Drawing.Size(440, 17);
            this.lbStatus2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbStatus3
            // 
            this.lbStatus3.AutoSize = false;
            this.lbStatus3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbStatus3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbStatus3.Name = "lbStatus3";
            this.lbStatus3.Size = new System.Drawing.Size(70, 17);
            this.lbStatus3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabDatenspeicher
            // 
            this.tabDatenspeicher.BackColor = System.Drawing.Color.Transparent;
            this.tabDatenspeicher.Controls.Add(this.progressBarDaten);
            this.tabDatenspeicher.Controls.Add(this.gridDaten);
            this.tabDatenspeicher.Controls.Add(this.pbDruckenAlle);
            this.tabDatenspeicher.Controls.Add(this.pbDrucken);
            this.tabDatenspeicher.Controls.Add(this.pbDatenspeicherLesen);
            this.tabDatenspeicher.Controls.Add(this.pbAlleDaten);
            this.tabDatenspeicher.Controls.Add(this.pbAnzeigeLoeschen);
            this.tabDatenspeicher.Controls.Add(this.pbDatenSpeichern);
            this.tabDatenspeicher.Location = new System.Drawing.Point(4, 22);
            this.tabDatenspeicher.Name = "tabDatenspeicher";
            this.tabDatenspeicher.Size = new System.Drawing.Size(729, 429);
            this.tabDatenspeicher.TabIndex = 4;
            this.tabDatenspeicher.Text = "Datenspeicher";
            this.tabDatenspeicher.UseVisualStyleBackColor = true;
            // 
            // progressBarDaten
            // 
            this.progressBarDaten.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarDaten.Location = new System.Drawing.Point(3, 398);
            this.progressBarDaten.Name = "progressBarDaten";
            this.progressBarDaten.Size = new System.Drawing.Size(723, 15);
            this.progressBarDaten.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarDaten.TabIndex = 7;
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDaten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDaten.Location = new System.Drawing.Point(4, 67);
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.Size = new System.Drawing.Size(722, 327);
            this.gridDaten.TabIndex = 6;
            // 
            // pbDruckenAlle
            // 
            this.pbDruckenAlle.Enabled = false;
            this.pbDruckenAlle.Location = new System.Drawing.Point(149, 38);
            this.pbDruckenAlle.Name = "pbDruckenAlle";
            this.pbDruckenAlle.Size = new System.Drawing.Size(140, 23);
            this.pbDruckenAlle.TabIndex = 5;
            this.pbDruckenAlle.Text = "alle Drucken";
            this.pbDruckenAlle.UseVisualStyleBackColor = true;
            this.pbDruckenAlle.Click += new System.EventHandler(this.pbDruckenAlle_Click);
            // 
            // pbDrucken
            // 
            this.pbDrucken.Enabled = false;
            this.pbDrucken.Location = new System.Drawing.Point(3, 38);
            this.pbDrucken.Name = "pbDrucken";
            this.pbDrucken.Size = new System.Drawing.Size(140, 23);
            this.pbDrucken.TabIndex = 4;
            this.pbDrucken.Text = "Drucken";
            this.pbDrucken.UseVisualStyleBackColor = true;
            this.pbDrucken.Click += new System.EventHandler(this.pbDrucken_Click);
            // 
            // pbDatenspeicherLesen
            // 
            this.pbDatenspeicherLesen.Location = new System.Drawing.Point(441, 9);
            this.pbDatenspeicherLesen.Name = "pbDatenspeicherLesen";
            this.pbDatenspeicherLesen.Size = new System.Drawing.Size(140, 23);
            this.pbDatenspeicherLesen.TabIndex = 3;
            this.pbDatenspeicherLesen.Text = "20 Daten auslesen";
            this.pbDatenspeicherLesen.UseVisualStyleBackColor = true;
            this.pbDatenspeicherLesen.Click += new System.EventHandler(this.pbDatenspeicherLesen_Click);
            // 
            // pbAlleDaten
            // 
            this.pbAlleDaten.Location = new System.Drawing.Point(295, 9);
            this.pbAlleDaten.Name = "pbAlleDaten";
            this.pbAlleDaten.Size = new System.Drawing.Size(140, 23);
            this.pbAlleDaten.TabIndex = 2;
            this.pbAlleDaten.Text = "Alle Daten auslesen";
            this.pbAlleDaten.UseVisualStyleBackColor = true;
            this.pbAlleDaten.Click += new System.EventHandler(this.pbAlleDaten_Click);
            // 
            // pbAnzeigeLoeschen
            // 
            this.pbAnzeigeLoeschen.Enabled = false;
            this.pbAnzeigeLoeschen.Location = new System.Drawing.Point(149, 9);
            this.pbAnzeigeLoeschen.Name = "pbAnzeigeLoeschen";
            this.pbAnzeigeLoeschen.Size = new System.Drawing.Size(140, 23);
            this.pbAnzeigeLoeschen.TabIndex = 1;
            this.pbAnzeigeLoeschen.Text = "Anzeige Löschen";
            this.pbAnzeigeLoeschen.UseVisualStyleBackColor = true;
            this.pbAnzeigeLoeschen.Click += new System.EventHandler(this.pbAnzeigeLoeschen_Click);
            // 
            // pbDatenSpeichern
            // 
            this.pbDatenSpeichern.Enabled = false;
            this.pbDatenSpeichern.Location = new System.Drawing.Point(3, 9);
            this.pbDatenSpeichern.Name = "pbDatenSpeichern";
            this.pbDatenSpeichern.Size = new System.Drawing.Size(140, 23);
            this.pbDatenSpeichern.TabIndex = 0;
            this.pbDatenSpeichern.Text = "Daten Speichern";
            this.pbDatenSpeichern.UseVisualStyleBackColor = true;
            this.pbDatenSpeichern.Click += new System.EventHandler(this.pbDatenSpeichern_Click);
            // 
            // tabWerkseinstellungen
            // 
            this.tabWerkseinstellungen.BackColor = System.Drawing.Color.Transparent;
            this.tabWerkseinstellungen.Controls.Add(this.grpFactorySelbsttest);
            this.tabWerkseinstellungen.Controls.Add(this.grpEditGeraet);
            this.tabWerkseinstellungen.Controls.Add(this.grpEditDatenspeicher);
            this.tabWerkseinstellungen.Controls.Add(this.grpKalibrierung);
            this.tabWerkseinstellungen.Controls.Add(this.grpEditAnzeige);
            this.tabWerkseinstellungen.Location = new System.Drawing.Point(4, 22);
            this.tabWerkseinstellungen.Name = "tabWerkseinstellungen";
            this.tabWerkseinstellungen.Size = new System.Drawing.Size(729, 429);
            this.tabWerkseinstellungen.TabIndex = 5;
            this.tabWerkseinstellungen.Text = "Werkseinstellungen";
            this.tabWerkseinstellungen.UseVisualStyleBackColor = true;
            // 
            // grpFactorySelbsttest
            // 
            this.grpFactorySelbsttest.Controls.Add(this.dfInitKonfiguration);
            this.grpFactorySelbsttest.Controls.Add(this.pbIniRelease);
            this.grpFactorySelbsttest.Controls.Add(this.lbInitKonfiguration);
            this.grpFactorySelbsttest.Controls.Add(this.pbGerätKonfigurieren);
            this.grpFactorySelbsttest.Controls.Add(this.dfFactorySelbsttest);
            this.grpFactorySelbsttest.Controls.Add(this.lbFactorySelbsttest);
            this.grpFactorySelbsttest.Controls.Add(this.pbFactorySelbsttest);
            this.grpFactorySelbsttest.Location = new System.Drawing.Point(18, 283);
            this.grpFactorySelbsttest.Name = "grpFactorySelbsttest";
            this.grpFactorySelbsttest.Size = new System.Drawing.Size(345, 100);
            this.grpFactorySelbsttest.TabIndex = 2;
            this.grpFactorySelbsttest.TabStop = false;
            this.grpFactorySelbsttest.Text = "Init Zustand";
            // 
            // dfInitKonfiguration
            // 
            this.dfInitKonfiguration.BackColor = System.Drawing.SystemColors.Window;
            this.dfInitKonfiguration.ForeColor = System.Drawing.Color.DimGray;
            this.dfInitKonfiguration.Location = new System.Drawing.Point(127, 45);
            this.dfInitKonfiguration.Name = "dfInitKonfiguration";
            this.dfInitKonfiguration.ReadOnly = true;
            this.dfInitKonfiguration.Size = new System.Drawing.Size(127, 20);
            this.dfInitKonfiguration.TabIndex = 4;
            // 
            // pbIniRelease
            // 
            this.pbIniRelease.Location = new System.Drawing.Point(180, 69);
            this.pbIniRelease.Name = "pbIniRelease";
            this.pbIniRelease.Size = new System.Drawing.Size(159, 23);
            this.pbIniRelease.TabIndex = 6;
            this.pbIniRelease.Text = "Initialisierung abschliessen";
            this.pbIniRelease.UseVisualStyleBackColor = true;
            this.pbIniRelease.Click += new System.EventHandler(this.pbIniRelease_Click);
            // 
            // lbInitKonfiguration
            // 
            this.lbInitKonfiguration.AutoSize = true;
            this.lbInitKonfiguration.Location = new System.Drawing.Point(13, 48);
            this.lbInitKonfiguration.Name = "lbInitKonfiguration";
            this.lbInitKonfiguration.Size = new System.Drawing.Size(69, 13);
            this.lbInitKonfiguration.TabIndex = 3;
            this.lbInitKonfiguration.Text = "Konfiguration";
            // 
            // pbGerätKonfigurieren
            // 
            this.pbGerätKonfigurieren.Location = new System.Drawing.Point(260, 43);
            this.pbGerätKonfigurieren.Name = "pbGerätKonfigurieren";
            this.pbGerätKonfigurieren.Size = new System.Drawing.Size(79, 23);
            this.pbGerätKonfigurieren.TabIndex = 5;
            this.pbGerätKonfigurieren.Text = "übertragen";
            this.pbGerätKonfigurieren.UseVisualStyleBackColor = true;
            this.pbGerätKonfigurieren.Click += new System.EventHandler(this.pbGerätKonfigurieren_Click);
            // 
            // dfFactorySelbsttest
            // 
            this.dfFactorySelbsttest.BackColor = System.Drawing.SystemColors.Window;
            this.dfFactorySelbsttest.ForeColor = System.Drawing.Color.DimGray;
            this.dfFactorySelbsttest.Location = new System.Drawing.Point(180, 19);
            this.dfFactorySelbsttest.Name = "dfFactorySelbsttest";
            this.dfFactorySelbsttest.ReadOnly = true;
            this.dfFactorySelbsttest.Size = new System.Drawing.Size(74, 20);
            this.dfFactorySelbsttest.TabIndex = 1;
            // 
            // lbFactorySelbsttest
            // 
            this.lbFactorySelbsttest.AutoSize = true;
            this.lbFactorySelbsttest.Location = new System.Drawing.Point(13, 22);
            this.lbFactorySelbsttest.Name = "lbFactorySelbsttest";
            this.lbFactorySelbsttest.Size = new System.Drawing.Size(91, 13);
            this.lbFactorySelbsttest.TabIndex = 0;
            this.lbFactorySelbsttest.Text = "Factory Selbsttest";
            // 
            // pbFactorySelbsttest
            // 
            this.pbFactorySelbsttest.Location = new System.Drawing.Point(260, 17);
            this.pbFactorySelbsttest.Name = "pbFactorySelbsttest";
            this.pbFactorySelbsttest.Size = new System.Drawing.Size(79, 23);
            this.pbFactorySelbsttest.TabIndex = 2;
            this.pbFactorySelbsttest.Tag = "";
            this.pbFactorySelbsttest.Text = "umschalten";
            this.pbFactorySelbsttest.UseVisualStyleBackColor = true;
            this.pbFactorySelbsttest.Click += new System.EventHandler(this.pbFactorySelbsttest_Click);
            // 
            // grpEditGeraet
            // 
            this.grpEditGeraet.Controls.Add(this.pbInitialisieren);
            this.grpEditGeraet.Controls.Add(this.dfEdEinblas);
            this.grpEditGeraet.Controls.Add(this.lbEdEinblas);
            this.grpEditGeraet.Controls.Add(this.dfEdPBCLOT);
            this.grpEditGeraet.Controls.Add(this.lbEdPBCLOT);
            this.grpEditGeraet.Controls.Add(this.dfEdProbenahme);
            this.grpEditGeraet.Controls.Add(this.lbEdProbenahme);
            this.grpEditGeraet.Controls.Add(this.dfEdGeraeteNummer);
            this.grpEditGeraet.Controls.Add(this.dfEdSensorNummer);
            this.grpEditGeraet.Controls.Add(this.lbEdGeraeteNummer);
            this.grpEditGeraet.Controls.Add(this.lbEdSensorNummer);
            this.grpEditGeraet.Location = new System.Drawing.Point(18, 18);
            this.grpEditGeraet.Name = "grpEditGeraet";
            this.grpEditGeraet.Size = new System.Drawing.Size(345, 180);
            this.grpEditGeraet.TabIndex = 0;
            this.grpEditGeraet.TabStop = false;
            this.grpEditGeraet.Text = "Gerät";
            // 
            // pbInitialisieren
            // 
            this.pbInitialisieren.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                 ((byte)(0)));
            this.pbInitialisieren.Location = new System.Drawing.Point(216, 149);
            this.pbInitialisieren.Name = "pbInitialisieren";
            this.pbInitialisieren.Size = new System.Drawing.Size(123, 23);
            this.pbInitialisieren.TabIndex = 10;
            this.pbInitialisieren.Text = "Speichern";
            this.pbInitialisieren.UseVisualStyleBackColor = true;
            this.pbInitialisieren.Click += new System.EventHandler(this.pbInitialisieren_Click);
            // 
            // dfEdEinblas
            // 
            this.dfEdEinblas.Location = new System.Drawing.Point(216, 123);
            this.dfEdEinblas.Name = "dfEdEinblas";
            this.dfEdEinblas.Size = new System.Drawing.Size(123, 20);
            this.dfEdEinblas.TabIndex = 9;
            this.dfEdEinblas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dfEdEinblas_KeyDown);
            // 
            // lbEdEinblas
            // 
            this.lbEdEinblas.AutoSize = true;
            this.lbEdEinblas.Location = new System.Drawing.Point(13, 126);
            this.lbEdEinblas.Name = "lbEdEinblas";
            this.lbEdEinblas.Size = new System.Drawing.Size(105, 13);
            this.lbEdEinblas.TabIndex = 8;
            this.lbEdEinblas.Text = "Einblasvolumen in ml";
            // 
            // dfEdPBCLOT
            // 
            this.dfEdPBCLOT.Location = new System.Drawing.Point(216, 71);
            this.dfEdPBCLOT.Name = "dfEdPBCLOT";
            this.dfEdPBCLOT.Size = new System.Drawing.Size(123, 20);
            this.dfEdPBCLOT.TabIndex = 5;
            this.dfEdPBCLOT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dfEdPBCLOT_KeyDown);
            // 
            // lbEdPBCLOT
            // 
            this.lbEdPBCLOT.AutoSize = true;
            this.lbEdPBCLOT.Location = new System.Drawing.Point(13, 74);
            this.lbEdPBCLOT.Name = "lbEdPBCLOT";
            this.lbEdPBCLOT.Size = new System.Drawing.Size(52, 13);
            this.lbEdPBCLOT.TabIndex = 4;
            this.lbEdPBCLOT.Text = "PBC LOT";
            // 
            // dfEdProbenahme
            // 
            this.dfEdProbenahme.Location = new System.Drawing.Point(216, 97);
            this.dfEdProbenahme.Name = "dfEdProbenahme";
            this.dfEdProbenahme.Size = new System.Drawing.Size(123, 20);
            this.dfEdProbenahme.TabIndex = 7;
            this.dfEdProbenahme.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dfEdProbenahme_KeyDown);
            // 
            // lbEdProbenahme
            // 
            this.lbEdProbenahme.AutoSize = true;
            this.lbEdProbenahme.Location = new System.Drawing.Point(13, 100);
            this.lbEdProbenahme.Name = "lbEdProbenahme";
            this.lbEdProbenahme.Size = new System.Drawing.Size(91, 13);
            this.lbEdProbenahme.TabIndex = 6;
            this.lbEdProbenahme.Text = "Probenahme LOT";
            // 
            // dfEdGeraeteNummer
            // 
            this.dfEdGeraeteNummer.Location = new System.Drawing.Point(216, 19);
            this.dfEdGeraeteNummer.Name = "dfEdGeraeteNummer";
            this.dfEdGeraeteNummer.Size = new System.Drawing.Size(123, 20);
            this.dfEdGeraeteNummer.TabIndex = 1;
            this.dfEdGeraeteNummer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dfEdGeraeteNummer_KeyDown);
            // 
            // dfEdSensorNummer
            // 
            this.dfEdSensorNummer.Location = new System.Drawing.Point(216, 45);
            this.dfEdSensorNummer.Name = "dfEdSensorNummer";
            this.dfEdSensorNummer.Size = new System.Drawing.Size(123, 20);
            this.dfEdSensorNummer.TabIndex = 3;
            this.dfEdSensorNummer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dfEdSensorNummer_KeyDown);
            // 
            // lbEdGeraeteNummer
            // 
            this.lbEdGeraeteNummer.AutoSize = true;
            this.lbEdGeraeteNummer.Location = new System.Drawing.Point(13, 22);
            this.lbEdGeraeteNummer.Name = "lbEdGeraeteNummer";
            this.lbEdGeraeteNummer.Size = new System.Drawing.Size(76, 13);
            this.lbEdGeraeteNummer.TabIndex = 0;
            this.lbEdGeraeteNummer.Text = "Gerätenummer";
            // 
            // lbEdSensorNummer
            // 
            this.lbEdSensorNummer.AutoSize = true;
            this.lbEdSensorNummer.Location = new System.Drawing.Point(13, 48);
            this.lbEdSensorNummer.Name = "lbEdSensorNummer";
            this.lbEdSensorNummer.Size = new System.Drawing.Size(77, 13);
            this.lbEdSensorNummer.TabIndex = 2;
            this.lbEdSensorNummer.Text = "Sensornummer";
            // 
            // grpEditDatenspeicher
            // 
            this.grpEditDatenspeicher.Controls.Add(this.dfAnzahlNullMessungen);
            this.grpEditDatenspeicher.Controls.Add(this.dfAnzahlMessungen);
            this.grpEditDatenspeicher.Controls.Add(this.pbMessungenLoeschen);
            this.grpEditDatenspeicher.Controls.Add(this.lbAnzahlMessungen);
            this.grpEditDatenspeicher.Controls.Add(this.lbAnzahlNullMessungen);
            this.grpEditDatenspeicher.Location = new System.Drawing.Point(18, 204);
            this.grpEditDatenspeicher.Name = "grpEditDatenspeicher";
            this.grpEditDatenspeicher.Size = new System.Drawing.Size(345, 73);
            this.grpEditDatenspeicher.TabIndex = 1;
            this.grpEditDatenspeicher.TabStop = false;
            this.grpEditDatenspeicher.Text = "Datenspeicher";
            // 
            // dfAnzahlNullMessungen
            // 
            this.dfAnzahlNullMessungen.BackColor = System.Drawing.SystemColors.Window;
            this.dfAnzahlNullMessungen.ForeColor = System.Drawing.Color.DimGray;
            this.dfAnzahlNullMessungen.Location = new System.Drawing.Point(180, 45);
            this.dfAnzahlNullMessungen.Name = "dfAnzahlNullMessungen";
            this.dfAnzahlNullMessungen.ReadOnly = true;
            this.dfAnzahlNullMessungen.Size = new System.Drawing.Size(74, 20);
            this.dfAnzahlNullMessungen.TabIndex = 4;
            // 
            // dfAnzahlMessungen
            // 
            this.dfAnzahlMessungen.BackColor = System.Drawing.SystemColors.Window;
            this.dfAnzahlMessungen.ForeColor = System.Drawing.Color.DimGray;
            this.dfAnzahlMessungen.Location = new System.Drawing.Point(180, 19);
            this.dfAnzahlMessungen.Name = "dfAnzahlMessungen";
            this.dfAnzahlMessungen.ReadOnly = true;
            this.dfAnzahlMessungen.Size = new System.Drawing.Size(74, 20);
            this.dfAnzahlMessungen.TabIndex = 1;
            // 
            // pbMessungenLoeschen
            // 
            this.pbMessungenLoeschen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                    ((byte)(0)));
            this.pbMessungenLoeschen.Location = new System.Drawing.Point(260, 18);
            this.pbMessungenLoeschen.Name = "pbMessungenLoeschen";
            this.pbMessungenLoeschen.Size = new System.Drawing.Size(79, 23);
            this.pbMessungenLoeschen.TabIndex = 2;
            this.pbMessungenLoeschen.Text = "löschen";
            this.pbMessungenLoeschen.UseVisualStyleBackColor = true;
            this.pbMessungenLoeschen.Click += new System.EventHandler(this.pbMessungenLoeschen_Click);
            // 
            // lbAnzahlMessungen
            // 
            this.lbAnzahlMessungen.AutoSize = true;
            this.lbAnzahlMessungen.Location = new System.Drawing.Point(13, 22);
            this.lbAnzahlMessungen.Name = "lbAnzahlMessungen";
            this.lbAnzahlMessungen.Size = new System.Drawing.Size(97, 13);
            this.lbAnzahlMessungen.TabIndex = 0;
            this.lbAnzahlMessungen.Text = "Anzahl Messungen";
            // 
            // lbAnzahlNullMessungen
            // 
            this.lbAnzahlNullMessungen.AutoSize = true;
            this.lbAnzahlNullMessungen.Location = new System.Drawing.Point(13, 48);
            this.lbAnzahlNullMessungen.Name = "lbAnzahlNullMessungen";
            this.lbAnzahlNullMessungen.Size = new System.Drawing.Size(125, 13);
            this.lbAnzahlNullMessungen.TabIndex = 3;
            this.lbAnzahlNullMessungen.Text = "Messungen 0,00 Promille";
            // 
            // grpKalibrierung
            // 
            this.grpKalibrierung.Controls.Add(this.dfEdFlowkorrektur);
            this.grpKalibrierung.Controls.Add(this.dfLetzteKal);
            this.grpKalibrierung.Controls.Add(this.pbKalStarten);
            this.grpKalibrierung.Controls.Add(this.lbEdFlowkorrektur);
            this.grpKalibrierung.Controls.Add(this.dfEdKalIntegral);
            this.grpKalibrierung.Controls.Add(this.lbEdKalIntegral);
            this.grpKalibrierung.Controls.Add(this.dfNaechsteKal);
            this.grpKalibrierung.Controls.Add(this.lbNaechsteKal);
            this.grpKalibrierung.Controls.Add(this.lbKalStarten);
            this.grpKalibrierung.Controls.Add(this.lbLetzteKal);
            this.grpKalibrierung.Location = new System.Drawing.Point(369, 256);
            this.grpKalibrierung.Name = "grpKalibrierung";
            this.grpKalibrierung.Size = new System.Drawing.Size(345, 152);
            this.grpKalibrierung.TabIndex = 5;
            this.grpKalibrierung.TabStop = false;
            this.grpKalibrierung.Text = "Kalibrierung";
            // 
            // dfEdFlowkorrektur
            // 
            this.dfEdFlowkorrektur.BackColor = System.Drawing.SystemColors.Window;
            this.dfEdFlowkorrektur.ForeColor = System.Drawing.Color.DimGray;
            this.dfEdFlowkorrektur.Location = new System.Drawing.Point(180, 123);
            this.dfEdFlowkorrektur.Name = "dfEdFlowkorrektur";
            this.dfEdFlowkorrektur.Size = new System.Drawing.Size(160, 20);
            this.dfEdFlowkorrektur.TabIndex = 9;
            // 
            // dfLetzteKal
            // 
            this.dfLetzteKal.BackColor = System.Drawing.SystemColors.Window;
            this.dfLetzteKal.ForeColor = System.Drawing.Color.DimGray;
            this.dfLetzteKal.Location = new System.Drawing.Point(180, 45);
            this.dfLetzteKal.Name = "dfLetzteKal";
            this.dfLetzteKal.Size = new System.Drawing.Size(160, 20);
            this.dfLetzteKal.TabIndex = 3;
            // 
            // pbKalStarten
            // 
            this.pbKalStarten.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                             ((byte)(0)));
            this.pbKalStarten.Location = new System.Drawing.Point(180, 18);
            this.pbKalStarten.Name = "pbKalStarten";
            this.pbKalStarten.Size = new System.Drawing.Size(160, 23);
            this.pbKalStarten.TabIndex = 1;
            this.pbKalStarten.Text = "starten";
            this.pbKalStarten.UseVisualStyleBackColor = true;
            this.pbKalStarten.Click += new System.EventHandler(this.pbKalStarten_Click);
            // 
            // lbEdFlowkorrektur
            // 
            this.lbEdFlowkorrektur.AutoSize = true;
            this.lbEdFlowkorrektur.Location = new System.Drawing.Point(14, 126);
            this.lbEdFlowkorrektur.Name = "lbEdFlowkorrektur";
            this.lbEdFlowkorrektur.Size = new System.Drawing.Size(71, 13);
            this.lbEdFlowkorrektur.TabIndex = 8;
            this.lbEdFlowkorrektur.Text = "Flowkorrektur";
            // 
            // dfEdKalIntegral
            // 
            this.dfEdKalIntegral.BackColor = System.Drawing.SystemColors.Window;
            this.dfEdKalIntegral.ForeColor = System.Drawing.Color.DimGray;
            this.dfEdKalIntegral.Location = new System.Drawing.Point(180, 97);
            this.dfEdKalIntegral.Name = "dfEdKalIntegral";
            this.dfEdKalIntegral.Size = new System.Drawing.Size(160, 20);
            this.dfEdKalIntegral.TabIndex = 7;
            // 
            // lbEdKalIntegral
            // 
            this.lbEdKalIntegral.AutoSize = true;
            this.lbEdKalIntegral.Location = new System.Drawing.Point(14, 100);
            this.lbEdKalIntegral.Name = "lbEdKalIntegral";
            this.lbEdKalIntegral.Size = new System.Drawing.Size(101, 13);
            this.lbEdKalIntegral.TabIndex = 6;
            this.lbEdKalIntegral.Text = "Kalibrierungsintegral";
            // 
            // dfNaechsteKal
            // 
            this.dfNaechsteKal.BackColor = System.Drawing.SystemColors.Window;
            this.dfNaechsteKal.ForeColor = System.Drawing.Color.DimGray;
            this.dfNaechsteKal.Location = new System.Drawing.Point(180, 71);
            this.dfNaechsteKal.Name = "dfNaechsteKal";
            this.dfNaechsteKal.Size = new System.Drawing.Size(160, 20);
            this.dfNaechsteKal.TabIndex = 5;
            // 
            // lbNaechsteKal
            // 
            this.lbNaechsteKal.AutoSize = true;
            this.lbNaechsteKal.Location = new System.Drawing.Point(14, 74);
            this.lbNaechsteKal.Name = "lbNaechsteKal";
            this.lbNaechsteKal.Size = new System.Drawing.Size(105, 13);
            this.lbNaechsteKal.TabIndex = 4;
            this.lbNaechsteKal.Text = "Nächste Kalibrierung";
            // 
            // lbKalStarten
            // 
            this.lbKalStarten.AutoSize = true;
            this.lbKalStarten.Location = new System.Drawing.Point(14, 22);
            this.lbKalStarten.Name = "lbKalStarten";
            this.lbKalStarten.Size = new System.Drawing.Size(97, 13);
            this.lbKalStarten.TabIndex = 0;
            this.lbKalStarten.Text = "Kalibrierung starten";
            // 
            // lbLetzteKal
            // 
            this.lbLetzteKal.AutoSize = true;
            this.lbLetzteKal.Location = new System.Drawing.Point(14, 48);
            this.lbLetzteKal.Name = "lbLetzteKal";
            this.lbLetzteKal.Size = new System.Drawing.Size(94, 13);
            this.lbLetzteKal.TabIndex = 2;
            this.lbLetzteKal.Text = "Letzte Kalibrierung";
            // 
            // grpEditAnzeige
            // 
            this.grpEditAnzeige.Controls.Add(this.pbEditTastenton);
            this.grpEditAnzeige.Controls.Add(this.dfEditTastenton);
            this.grpEditAnzeige.Controls.Add(this.dfKalibrierintervall);
            this.grpEditAnzeige.Controls.Add(this.dfKalibrierkonzentration);
            this.grpEditAnzeige.Controls.Add(this.cbUseSystemTime);
            this.grpEditAnzeige.Controls.Add(this.pbEinstellungenSpeichern);
            this.grpEditAnzeige.Controls.Add(this.cbTastenton);
            this.grpEditAnzeige.Controls.Add(this.cbEditSprache);
            this.grpEditAnzeige.Controls.Add(this.lbKalKonzentration);
            this.grpEditAnzeige.Controls.Add(this.cbEditEinheit);
            this.grpEditAnzeige.Controls.Add(this.lbKalIntervall);
            this.grpEditAnzeige.Controls.Add(this.pbDateEinstellungen);
            this.grpEditAnzeige.Controls.Add(this.lbEditTastenton);
            this.grpEditAnzeige.Controls.Add(this.dfEditUhrzeit);
            this.grpEditAnzeige.Controls.Add(this.lbEditUhrzeit);
            this.grpEditAnzeige.Controls.Add(this.dfEditDatum);
            this.grpEditAnzeige.Controls.Add(this.lbEditDatum);
            this.grpEditAnzeige.Controls.Add(this.lbEditEinheit);
            this.grpEditAnzeige.Controls.Add(this.lbEditSprache);
            this.grpEditAnzeige.Location = new System.Drawing.Point(369, 18);
            this.grpEditAnzeige.Name = "grpEditAnzeige";
            this.grpEditAnzeige.Size = new System.Drawing.Size(345, 232);
            this.grpEditAnzeige.TabIndex = 4;
            this.grpEditAnzeige.TabStop = false;
            this.grpEditAnzeige.Text = "Einstellungen";
            // 
            // pbEditTastenton
            // 
            this.pbEditTastenton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                ((byte)(0)));
            this.pbEditTastenton.Location = new System.Drawing.Point(260, 121);
            this.pbEditTastenton.Name = "pbEditTastenton";
            this.pbEditTastenton.Size = new System.Drawing.Size(80, 23);
            this.pbEditTastenton.TabIndex = 13;
            this.pbEditTastenton.Text = "umschalten";
            this.pbEditTastenton.UseVisualStyleBackColor = true;
            this.pbEditTastenton.Click += new System.EventHandler(this.pbEditTastenton_Click);
            // 
            // dfEditTastenton
            // 
            this.dfEditTastenton.BackColor = System.Drawing.SystemColors.Window;
            this.dfEditTastenton.ForeColor = System.Drawing.Color.DimGray;
            this.dfEditTastenton.Location = new System.Drawing.Point(180, 123);
            this.dfEditTastenton.Name = "dfEditTastenton";
            this.dfEditTastenton.ReadOnly = true;
            this.dfEditTastenton.Size = new System.Drawing.Size(74, 20);
            this.dfEditTastenton.TabIndex = 12;
            // 
            // dfKalibrierintervall
            // 
            this.dfKalibrierintervall.Location = new System.Drawing.Point(180, 175);
            this.dfKalibrierintervall.Name = "dfKalibrierintervall";
            this.dfKalibrierintervall.Size = new System.Drawing.Size(74, 20);
            this.dfKalibrierintervall.TabIndex = 17;
            // 
            // dfKalibrierkonzentration
            // 
            this.dfKalibrierkonzentration.Location = new System.Drawing.Point(180, 149);
            this.dfKalibrierkonzentration.Name = "dfKalibrierkonzentration";
            this.dfKalibrierkonzentration.Size = new System.Drawing.Size(74, 20);
            this.dfKalibrierkonzentration.TabIndex = 15;
            // 
            // cbUseSystemTime
            // 
            this.cbUseSystemTime.AutoSize = true;
            this.cbUseSystemTime.Location = new System.Drawing.Point(265, 100);
            this.cbUseSystemTime.Name = "cbUseSystemTime";
            this.cbUseSystemTime.Size = new System.Drawing.Size(61, 17);
            this.cbUseSystemTime.TabIndex = 9;
            this.cbUseSystemTime.Text = "PC-Zeit";
            this.cbUseSystemTime.UseVisualStyleBackColor = true;
            // 
            // pbEinstellungenSpeichern
            // 
            this.pbEinstellungenSpeichern.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                         ((byte)(0)));
            this.pbEinstellungenSpeichern.Location = new System.Drawing.Point(180, 199);
            this.pbEinstellungenSpeichern.Name = "pbEinstellungenSpeichern";
            this.pbEinstellungenSpeichern.Size = new System.Drawing.Size(160, 23);
            this.pbEinstellungenSpeichern.TabIndex = 18;
            this.pbEinstellungenSpeichern.Text = "Speichern";
            this.pbEinstellungenSpeichern.UseVisualStyleBackColor = true;
            this.pbEinstellungenSpeichern.Click += new System.EventHandler(this.pbSaveEinstellungen_Click);
            // 
            // cbTastenton
            // 
            this.cbTastenton.AutoSize = true;
            this.cbTastenton.Location = new System.Drawing.Point(159, 126);
            this.cbTastenton.Name = "cbTastenton";
            this.cbTastenton.Size = new System.Drawing.Size(15, 14);
            this.cbTastenton.TabIndex = 11;
            this.cbTastenton.UseVisualStyleBackColor = true;
            this.cbTastenton.Visible = false;
            // 
            // cbEditSprache
            // 
            this.cbEditSprache.BackColor = System.Drawing.SystemColors.Window;
            this.cbEditSprache.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEditSprache.ForeColor = System.Drawing.Color.DimGray;
            this.cbEditSprache.FormattingEnabled = true;
            this.cbEditSprache.Items.AddRange(new object[] {
            "Deutsch",
            "English",
            "French",
            "Spanish",
            "Dutch",
            "Portuguese",
            "Russian",
            "Polish",
            "Italian",
            "Turkish",
            "Lithuanian",
            "Finnish",
            "Swedish",
            "Latvia",
            "Bulgarian",
            "Greek",
            "Estonien",
            "Bosnian",
            "Czech",
            "Slovak",
            "Slovenian",
            "VIET NAM",
            "Chinese",
            "Arabian",
            "Persian"});
            this.cbEditSprache.Location = new System.Drawing.Point(180, 45);
            this.cbEditSprache.Name = "cbEditSprache";
            this.cbEditSprache.Size = new System.Drawing.Size(160, 21);
            this.cbEditSprache.TabIndex = 3;
            // 
            // lbKalKonzentration
            // 
            this.lbKalKonzentration.AutoSize = true;
            this.lbKalKonzentration.Location = new System.Drawing.Point(13, 152);
            this.lbKalKonzentration.Name = "lbKalKonzentration";
            this.lbKalKonzentration.Size = new System.Drawing.Size(108, 13);
            this.lbKalKonzentration.TabIndex = 14;
            this.lbKalKonzentration.Text = "Kalibrierkonzentration";
            // 
            // cbEditEinheit
            // 
            this.cbEditEinheit.BackColor = System.Drawing.SystemColors.Window;
            this.cbEditEinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEditEinheit.ForeColor = System.Drawing.Color.DimGray;
            this.cbEditEinheit.FormattingEnabled = true;
            this.cbEditEinheit.Location = new System.Drawing.Point(180, 19);
            this.cbEditEinheit.Name = "cbEditEinheit";
            this.cbEditEinheit.Size = new System.Drawing.Size(160, 21);
            this.cbEditEinheit.TabIndex = 1;
            // 
            // lbKalIntervall
            // 
            this.lbKalIntervall.AutoSize = true;
            this.lbKalIntervall.Location = new System.Drawing.Point(13, 178);
            this.lbKalIntervall.Name = "lbKalIntervall";
            this.lbKalIntervall.Size = new System.Drawing.Size(130, 13);
            this.lbKalIntervall.TabIndex = 16;
            this.lbKalIntervall.Text = "Kalibrierintervall (Wochen)";
            // 
            // pbDateEinstellungen
            // 
            this.pbDateEinstellungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                    ((byte)(0)));
            this.pbDateEinstellungen.Location = new System.Drawing.Point(260, 70);
            this.pbDateEinstellungen.Name = "pbDateEinstellungen";
            this.pbDateEinstellungen.Size = new System.Drawing.Size(80, 23);
            this.pbDateEinstellungen.TabIndex = 6;
            this.pbDateEinstellungen.Text = "Einstellen";
            this.pbDateEinstellungen.UseVisualStyleBackColor = true;
            this.pbDateEinstellungen.Click += new System.EventHandler(this.pbDateEinstellungen_Click);
            // 
            // lbEditTastenton
            // 
            this.lbEditTastenton.AutoSize = true;
            this.lbEditTastenton.Location = new System.Drawing.Point(13, 126);
            this.lbEditTastenton.Name = "lbEditTastenton";
            this.lbEditTastenton.Size = new System.Drawing.Size(55, 13);
            this.lbEditTastenton.TabIndex = 10;
            this.lbEditTastenton.Text = "Tastenton";
            // 
            // dfEditUhrzeit
            // 
            this.dfEditUhrzeit.BackColor = System.Drawing.SystemColors.Window;
            this.dfEditUhrzeit.ForeColor = System.Drawing.Color.DimGray;
            this.dfEditUhrzeit.Location = new System.Drawing.Point(180, 97);
            this.dfEditUhrzeit.Name = "dfEditUhrzeit";
            this.dfEditUhrzeit.ReadOnly = true;
            this.dfEditUhrzeit.Size = new System.Drawing.Size(74, 20);
            this.dfEditUhrzeit.TabIndex = 8;
            // 
            // lbEditUhrzeit
            // 
            this.lbEditUhrzeit.AutoSize = true;
            this.lbEditUhrzeit.Location = new System.Drawing.Point(13, 100);
            this.lbEditUhrzeit.Name = "lbEditUhrzeit";
            this.lbEditUhrzeit.Size = new System.Drawing.Size(40, 13);
            this.lbEditUhrzeit.TabIndex = 7;
            this.lbEditUhrzeit.Text = "Uhrzeit";
            // 
            // dfEditDatum
            // 
            this.dfEditDatum.BackColor = System.Drawing.SystemColors.Window;
            this.dfEditDatum.ForeColor = System.Drawing.Color.DimGray;
            this.dfEditDatum.Location = new System.Drawing.Point(180, 71);
            this.dfEditDatum.Name = "dfEditDatum";
            this.dfEditDatum.ReadOnly = true;
            this.dfEditDatum.Size = new System.Drawing.Size(74, 20);
            this.dfEditDatum.TabIndex = 5;
            // 
            // lbEditDatum
            // 
            this.lbEditDatum.AutoSize = true;
            this.lbEditDatum.Location = new System.Drawing.Point(13, 74);
            this.lbEditDatum.Name = "lbEditDatum";
            this.lbEditDatum.Size = new System.Drawing.Size(38, 13);
            this.lbEditDatum.TabIndex = 4;
            this.lbEditDatum.Text = "Datum";
            // 
            // lbEditEinheit
            // 
            this.lbEditEinheit.AutoSize = true;
            this.lbEditEinheit.Location = new System.Drawing.Point(13, 22);
            this.lbEditEinheit.Name = "lbEditEinheit";
            this.lbEditEinheit.Size = new System.Drawing.Size(39, 13);
            this.lbEditEinheit.TabIndex = 0;
            this.lbEditEinheit.Text = "Einheit";
            // 
            // lbEditSprache
            // 
            this.lbEditSprache.AutoSize = true;
            this.lbEditSprache.Location = new System.Drawing.Point(13, 48);
            this.lbEditSprache.Name = "lbEditSprache";
            this.lbEditSprache.Size = new System.Drawing.Size(47, 13);
            this.lbEditSprache.TabIndex = 2;
            this.lbEditSprache.Text = "Sprache";
            // 
            // tabGeraetedaten
            // 
            this.tabGeraetedaten.BackColor = System.Drawing.Color.Transparent;
            this.tabGeraetedaten.Controls.Add(this.grpGeraetStatistik);
            this.tabGeraetedaten.Controls.Add(this.grpKonfiguration);
            this.tabGeraetedaten.Controls.Add(this.grpKenndaten);
            this.tabGeraetedaten.Controls.Add(this.grpDatenspeicher);
            this.tabGeraetedaten.Controls.Add(this.grpAnzeige);
            this.tabGeraetedaten.Controls.Add(this.grpGeraet);
            this.tabGeraetedaten.Location = new System.Drawing.Point(4, 22);
            this.tabGeraetedaten.Name = "tabGeraetedaten";
            this.tabGeraetedaten.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeraetedaten.Size = new System.Drawing.Size(729, 429);
            this.tabGeraetedaten.TabIndex = 1;
            this.tabGeraetedaten.Text = "Gerätedaten";
            this.tabGeraetedaten.UseVisualStyleBackColor = true;
            // 
            // grpGeraetStatistik
            // 
            this.grpGeraetStatistik.Controls.Add(this.dfGeraetKonzentration);
            this.grpGeraetStatistik.Controls.Add(this.lbGeraetKonzentration);
            this.grpGeraetStatistik.Controls.Add(this.dfGeraetAnzMessungen);
            this.grpGeraetStatistik.Controls.Add(this.dfGeraetAnz1mgl);
            this.grpGeraetStatistik.Controls.Add(this.lbGeraetAnzMessungen);
            this.grpGeraetStatistik.Controls.Add(this.lbGeraetAnz1mgl);
            this.grpGeraetStatistik.Location = new System.Drawing.Point(18, 307);
            this.grpGeraetStatistik.Name = "grpGeraetStatistik";
            this.grpGeraetStatistik.Size = new System.Drawing.Size(331, 99);
            this.grpGeraetStatistik.TabIndex = 4;
            this.grpGeraetStatistik.TabStop = false;
            this.grpGeraetStatistik.Text = "Geräte Statistik";
            // 
            // dfGeraetKonzentration
            // 
            this.dfGeraetKonzentration.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetKonzentration.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetKonzentration.Location = new System.Drawing.Point(179, 71);
            this.dfGeraetKonzentration.Name = "dfGeraetKonzentration";
            this.dfGeraetKonzentration.ReadOnly = true;
            this.dfGeraetKonzentration.Size = new System.Drawing.Size(145, 20);
            this.dfGeraetKonzentration.TabIndex = 5;
            // 
            // lbGeraetKonzentration
            // 
            this.lbGeraetKonzentration.AutoSize = true;
            this.lbGeraetKonzentration.Location = new System.Drawing.Point(13, 74);
            this.lbGeraetKonzentration.Name = "lbGeraetKonzentration";
            this.lbGeraetKonzentration.Size = new System.Drawing.Size(136, 13);
            this.lbGeraetKonzentration.TabIndex = 4;
            this.lbGeraetKonzentration.Text = "Durchschnittskonzentration";
            // 
            // dfGeraetAnzMessungen
            // 
            this.dfGeraetAnzMessungen.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetAnzMessungen.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetAnzMessungen.Location = new System.Drawing.Point(179, 19);
            this.dfGeraetAnzMessungen.Name = "dfGeraetAnzMessungen";
            this.dfGeraetAnzMessungen.ReadOnly = true;
            this.dfGeraetAnzMessungen.Size = new System.Drawing.Size(145, 20);
            this.dfGeraetAnzMessungen.TabIndex = 1;
            // 
            // dfGeraetAnz1mgl
            // 
            this.dfGeraetAnz1mgl.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetAnz1mgl.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetAnz1mgl.Location = new System.Drawing.Point(179, 45);
            this.dfGeraetAnz1mgl.Name = "dfGeraetAnz1mgl";
            this.dfGeraetAnz1mgl.ReadOnly = true;
            this.dfGeraetAnz1mgl.Size = new System.Drawing.Size(145, 20);
            this.dfGeraetAnz1mgl.TabIndex = 3;
            // 
            // lbGeraetAnzMessungen
            // 
            this.lbGeraetAnzMessungen.AutoSize = true;
            this.lbGeraetAnzMessungen.Location = new System.Drawing.Point(13, 22);
            this.lbGeraetAnzMessungen.Name = "lbGeraetAnzMessungen";
            this.lbGeraetAnzMessungen.Size = new System.Drawing.Size(132, 13);
            this.lbGeraetAnzMessungen.TabIndex = 0;
            this.lbGeraetAnzMessungen.Text = "Gesamtanzahl Messungen";
            // 
            // lbGeraetAnz1mgl
            // 
            this.lbGeraetAnz1mgl.AutoSize = true;
            this.lbGeraetAnz1mgl.Location = new System.Drawing.Point(13, 48);
            this.lbGeraetAnz1mgl.Name = "lbGeraetAnz1mgl";
            this.lbGeraetAnz1mgl.Size = new System.Drawing.Size(117, 13);
            this.lbGeraetAnz1mgl.TabIndex = 2;
            this.lbGeraetAnz1mgl.Text = "Gesamtanzahl > 1mg/L";
            // 
            // grpKonfiguration
            // 
            this.grpKonfiguration.Controls.Add(this.dfVersion);
            this.grpKonfiguration.Controls.Add(this.lbVersion);
            this.grpKonfiguration.Controls.Add(this.dfName);
            this.grpKonfiguration.Controls.Add(this.dfFamilie);
            this.grpKonfiguration.Controls.Add(this.lbName);
            this.grpKonfiguration.Controls.Add(this.lbFamilie);
            this.grpKonfiguration.Location = new System.Drawing.Point(18, 123);
            this.grpKonfiguration.Name = "grpKonfiguration";
            this.grpKonfiguration.Size = new System.Drawing.Size(331, 99);
            this.grpKonfiguration.TabIndex = 1;
            this.grpKonfiguration.TabStop = false;
            this.grpKonfiguration.Text = "Konfiguration";
            // 
            // dfVersion
            // 
            this.dfVersion.BackColor = System.Drawing.SystemColors.Window;
            this.dfVersion.ForeColor = System.Drawing.Color.DimGray;
            this.dfVersion.Location = new System.Drawing.Point(179, 71);
            this.dfVersion.Name = "dfVersion";
            this.dfVersion.ReadOnly = true;
            this.dfVersion.Size = new System.Drawing.Size(145, 20);
            this.dfVersion.TabIndex = 5;
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Location = new System.Drawing.Point(13, 74);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(42, 13);
            this.lbVersion.TabIndex = 4;
            this.lbVersion.Text = "Version";
            // 
            // dfName
            // 
            this.dfName.BackColor = System.Drawing.SystemColors.Window;
            this.dfName.ForeColor = System.Drawing.Color.DimGray;
            this.dfName.Location = new System.Drawing.Point(179, 19);
            this.dfName.Name = "dfName";
            this.dfName.ReadOnly = true;
            this.dfName.Size = new System.Drawing.Size(145, 20);
            this.dfName.TabIndex = 1;
            // 
            // dfFamilie
            // 
            this.dfFamilie.BackColor = System.Drawing.SystemColors.Window;
            this.dfFamilie.ForeColor = System.Drawing.Color.DimGray;
            this.dfFamilie.Location = new System.Drawing.Point(179, 45);
            this.dfFamilie.Name = "dfFamilie";
            this.dfFamilie.ReadOnly = true;
            this.dfFamilie.Size = new System.Drawing.Size(145, 20);
            this.dfFamilie.TabIndex = 3;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(13, 22);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(35, 13);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "Name";
            // 
            // lbFamilie
            // 
            this.lbFamilie.AutoSize = true;
            this.lbFamilie.Location = new System.Drawing.Point(13, 48);
            this.lbFamilie.Name = "lbFamilie";
            this.lbFamilie.Size = new System.Drawing.Size(59, 13);
            this.lbFamilie.TabIndex = 2;
            this.lbFamilie.Text = "Familien ID";
            // 
            // grpKenndaten
            // 
            this.grpKenndaten.Controls.Add(this.dfEinblasvolumen);
            this.grpKenndaten.Controls.Add(this.lbEinblasvolumen);
            this.grpKenndaten.Controls.Add(this.dfSensorNr);
            this.grpKenndaten.Controls.Add(this.lbSensorNr);
            this.grpKenndaten.Controls.Add(this.dfFlowkorrektur);
            this.grpKenndaten.Controls.Add(this.lbFlowkorrektur);
            this.grpKenndaten.Controls.Add(this.dfNexKal);
            this.grpKenndaten.Controls.Add(this.dfKalIntegral);
            this.grpKenndaten.Controls.Add(this.lbNexKal);
            this.grpKenndaten.Controls.Add(this.lbKalIntegral);
            this.grpKenndaten.Location = new System.Drawing.Point(355, 177);
            this.grpKenndaten.Name = "grpKenndaten";
            this.grpKenndaten.Size = new System.Drawing.Size(359, 153);
            this.grpKenndaten.TabIndex = 0;
            this.grpKenndaten.TabStop = false;
            this.grpKenndaten.Text = "Kenndaten";
            // 
            // dfEinblasvolumen
            // 
            this.dfEinblasvolumen.BackColor = System.Drawing.SystemColors.Window;
            this.dfEinblasvolumen.ForeColor = System.Drawing.Color.DimGray;
            this.dfEinblasvolumen.Location = new System.Drawing.Point(194, 123);
            this.dfEinblasvolumen.Name = "dfEinblasvolumen";
            this.dfEinblasvolumen.ReadOnly = true;
            this.dfEinblasvolumen.Size = new System.Drawing.Size(159, 20);
            this.dfEinblasvolumen.TabIndex = 9;
            // 
            // lbEinblasvolumen
            // 
            this.lbEinblasvolumen.AutoSize = true;
            this.lbEinblasvolumen.Location = new System.Drawing.Point(13, 126);
            this.lbEinblasvolumen.Name = "lbEinblasvolumen";
            this.lbEinblasvolumen.Size = new System.Drawing.Size(105, 13);
            this.lbEinblasvolumen.TabIndex = 8;
            this.lbEinblasvolumen.Text = "Einblasvolumen in ml";
            // 
            // dfSensorNr
            // 
            this.dfSensorNr.BackColor = System.Drawing.SystemColors.Window;
            this.dfSensorNr.ForeColor = System.Drawing.Color.DimGray;
            this.dfSensorNr.Location = new System.Drawing.Point(194, 97);
            this.dfSensorNr.Name = "dfSensorNr";
            this.dfSensorNr.ReadOnly = true;
            this.dfSensorNr.Size = new System.Drawing.Size(159, 20);
            this.dfSensorNr.TabIndex = 7;
            // 
            // lbSensorNr
            // 
            this.lbSensorNr.AutoSize = true;
            this.lbSensorNr.Location = new System.Drawing.Point(13, 100);
            this.lbSensorNr.Name = "lbSensorNr";
            this.lbSensorNr.Size = new System.Drawing.Size(57, 13);
            this.lbSensorNr.TabIndex = 6;
            this.lbSensorNr.Text = "Sensor-Nr.";
            // 
            // dfFlowkorrektur
            // 
            this.dfFlowkorrektur.BackColor = System.Drawing.SystemColors.Window;
            this.dfFlowkorrektur.ForeColor = System.Drawing.Color.DimGray;
            this.dfFlowkorrektur.Location = new System.Drawing.Point(194, 71);
            this.dfFlowkorrektur.Name = "dfFlowkorrektur";
            this.dfFlowkorrektur.ReadOnly = true;
            this.dfFlowkorrektur.Size = new System.Drawing.Size(159, 20);
            this.dfFlowkorrektur.TabIndex = 5;
            // 
            // lbFlowkorrektur
            // 
            this.lbFlowkorrektur.AutoSize = true;
            this.lbFlowkorrektur.Location = new System.Drawing.Point(13, 74);
            this.lbFlowkorrektur.Name = "lbFlowkorrektur";
            this.lbFlowkorrektur.Size = new System.Drawing.Size(91, 13);
            this.lbFlowkorrektur.TabIndex = 4;
            this.lbFlowkorrektur.Text = "Flowkorrekturwert";
            // 
            // dfNexKal
            // 
            this.dfNexKal.BackColor = System.Drawing.SystemColors.Window;
            this.dfNexKal.ForeColor = System.Drawing.Color.DimGray;
            this.dfNexKal.Location = new System.Drawing.Point(194, 19);
            this.dfNexKal.Name = "dfNexKal";
            this.dfNexKal.ReadOnly = true;
            this.dfNexKal.Size = new System.Drawing.Size(159, 20);
            this.dfNexKal.TabIndex = 1;
            // 
            // dfKalIntegral
            // 
            this.dfKalIntegral.BackColor = System.Drawing.SystemColors.Window;
            this.dfKalIntegral.ForeColor = System.Drawing.Color.DimGray;
            this.dfKalIntegral.Location = new System.Drawing.Point(194, 45);
            this.dfKalIntegral.Name = "dfKalIntegral";
            this.dfKalIntegral.ReadOnly = true;
            this.dfKalIntegral.Size = new System.Drawing.Size(159, 20);
            this.dfKalIntegral.TabIndex = 3;
            // 
            // lbNexKal
            // 
            this.lbNexKal.AutoSize = true;
            this.lbNexKal.Location = new System.Drawing.Point(13, 22);
            this.lbNexKal.Name = "lbNexKal";
            this.lbNexKal.Size = new System.Drawing.Size(103, 13);
            this.lbNexKal.TabIndex = 0;
            this.lbNexKal.Text = "nächste Kalibrierung";
            // 
            // lbKalIntegral
            // 
            this.lbKalIntegral.AutoSize = true;
            this.lbKalIntegral.Location = new System.Drawing.Point(13, 48);
            this.lbKalIntegral.Name = "lbKalIntegral";
            this.lbKalIntegral.Size = new System.Drawing.Size(101, 13);
            this.lbKalIntegral.TabIndex = 2;
            this.lbKalIntegral.Text = "Kalibrierungsintegral";
            // 
            // grpDatenspeicher
            // 
            this.grpDatenspeicher.Controls.Add(this.pbMessungenLoeschen1);
            this.grpDatenspeicher.Controls.Add(this.dfAnzMesswerte);
            this.grpDatenspeicher.Controls.Add(this.dfAnzNull);
            this.grpDatenspeicher.Controls.Add(this.lbAnzMesswerte);
            this.grpDatenspeicher.Controls.Add(this.lbAnzNull);
            this.grpDatenspeicher.Location = new System.Drawing.Point(18, 228);
            this.grpDatenspeicher.Name = "grpDatenspeicher";
            this.grpDatenspeicher.Size = new System.Drawing.Size(331, 73);
            this.grpDatenspeicher.TabIndex = 2;
            this.grpDatenspeicher.TabStop = false;
            this.grpDatenspeicher.Text = "Datenspeicher";
            // 
            // pbMessungenLoeschen1
            // 
            this.pbMessungenLoeschen1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                     ((byte)(0)));
            this.pbMessungenLoeschen1.Location = new System.Drawing.Point(245, 16);
            this.pbMessungenLoeschen1.Name = "pbMessungenLoeschen1";
            this.pbMessungenLoeschen1.Size = new System.Drawing.Size(79, 23);
            this.pbMessungenLoeschen1.TabIndex = 2;
            this.pbMessungenLoeschen1.Text = "Löschen";
            this.pbMessungenLoeschen1.UseVisualStyleBackColor = true;
            this.pbMessungenLoeschen1.Click += new System.EventHandler(this.pbMessungenLoeschen_Click);
            // 
            // dfAnzMesswerte
            // 
            this.dfAnzMesswerte.BackColor = System.Drawing.SystemColors.Window;
            this.dfAnzMesswerte.ForeColor = System.Drawing.Color.DimGray;
            this.dfAnzMesswerte.Location = new System.Drawing.Point(180, 19);
            this.dfAnzMesswerte.Name = "dfAnzMesswerte";
            this.dfAnzMesswerte.ReadOnly = true;
            this.dfAnzMesswerte.Size = new System.Drawing.Size(59, 20);
            this.dfAnzMesswerte.TabIndex = 1;
            // 
            // dfAnzNull
            // 
            this.dfAnzNull.BackColor = System.Drawing.SystemColors.Window;
            this.dfAnzNull.ForeColor = System.Drawing.Color.DimGray;
            this.dfAnzNull.Location = new System.Drawing.Point(180, 45);
            this.dfAnzNull.Name = "dfAnzNull";
            this.dfAnzNull.ReadOnly = true;
            this.dfAnzNull.Size = new System.Drawing.Size(144, 20);
            this.dfAnzNull.TabIndex = 4;
            // 
            // lbAnzMesswerte
            // 
            this.lbAnzMesswerte.AutoSize = true;
            this.lbAnzMesswerte.Location = new System.Drawing.Point(13, 22);
            this.lbAnzMesswerte.Name = "lbAnzMesswerte";
            this.lbAnzMesswerte.Size = new System.Drawing.Size(93, 13);
            this.lbAnzMesswerte.TabIndex = 0;
            this.lbAnzMesswerte.Text = "Anzahl Messwerte";
            // 
            // lbAnzNull
            // 
            this.lbAnzNull.AutoSize = true;
            this.lbAnzNull.Location = new System.Drawing.Point(13, 48);
            this.lbAnzNull.Name = "lbAnzNull";
            this.lbAnzNull.Size = new System.Drawing.Size(102, 13);
            this.lbAnzNull.TabIndex = 3;
            this.lbAnzNull.Text = "Anzahl 0,00 Promille";
            // 
            // grpAnzeige
            // 
            this.grpAnzeige.Controls.Add(this.pbTastenton);
            this.grpAnzeige.Controls.Add(this.pbDateEinstellungen1);
            this.grpAnzeige.Controls.Add(this.dfTastenTon);
            this.grpAnzeige.Controls.Add(this.lbTastenton);
            this.grpAnzeige.Controls.Add(this.dfUhrzeit);
            this.grpAnzeige.Controls.Add(this.lbUhrzeit);
            this.grpAnzeige.Controls.Add(this.dfDatum);
            this.grpAnzeige.Controls.Add(this.lbDatum);
            this.grpAnzeige.Controls.Add(this.dfEinheit);
            this.grpAnzeige.Controls.Add(this.dfSprache);
            this.grpAnzeige.Controls.Add(this.lbEinheit);
            this.grpAnzeige.Controls.Add(this.lbSprache);
            this.grpAnzeige.Location = new System.Drawing.Point(355, 18);
            this.grpAnzeige.Name = "grpAnzeige";
            this.grpAnzeige.Size = new System.Drawing.Size(359, 153);
            this.grpAnzeige.TabIndex = 5;
            this.grpAnzeige.TabStop = false;
            this.grpAnzeige.Text = "Anzeige";
            // 
            // pbTastenton
            // 
            this.pbTastenton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                            ((byte)(0)));
            this.pbTastenton.Location = new System.Drawing.Point(273, 121);
            this.pbTastenton.Name = "pbTastenton";
            this.pbTastenton.Size = new System.Drawing.Size(80, 23);
            this.pbTastenton.TabIndex = 11;
            this.pbTastenton.Text = "Ändern";
            this.pbTastenton.UseVisualStyleBackColor = true;
            this.pbTastenton.Click += new System.EventHandler(this.pbTastenton_Click);
            // 
            // pbDateEinstellungen1
            // 
            this.pbDateEinstellungen1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                     ((byte)(0)));
            this.pbDateEinstellungen1.Location = new System.Drawing.Point(273, 69);
            this.pbDateEinstellungen1.Name = "pbDateEinstellungen1";
            this.pbDateEinstellungen1.Size = new System.Drawing.Size(80, 23);
            this.pbDateEinstellungen1.TabIndex = 6;
            this.pbDateEinstellungen1.Text = "Einstellen";
            this.pbDateEinstellungen1.UseVisualStyleBackColor = true;
            this.pbDateEinstellungen1.Click += new System.EventHandler(this.pbDateEinstellungen1_Click);
            // 
            // dfTastenTon
            // 
            this.dfTastenTon.BackColor = System.Drawing.SystemColors.Window;
            this.dfTastenTon.ForeColor = System.Drawing.Color.DimGray;
            this.dfTastenTon.Location = new System.Drawing.Point(194, 123);
            this.dfTastenTon.Name = "dfTastenTon";
            this.dfTastenTon.ReadOnly = true;
            this.dfTastenTon.Size = new System.Drawing.Size(73, 20);
            this.dfTastenTon.TabIndex = 10;
            // 
            // lbTastenton
            // 
            this.lbTastenton.AutoSize = true;
            this.lbTastenton.Location = new System.Drawing.Point(13, 126);
            this.lbTastenton.Name = "lbTastenton";
            this.lbTastenton.Size = new System.Drawing.Size(55, 13);
            this.lbTastenton.TabIndex = 9;
            this.lbTastenton.Text = "Tastenton";
            // 
            // dfUhrzeit
            // 
            this.dfUhrzeit.BackColor = System.Drawing.SystemColors.Window;
            this.dfUhrzeit.ForeColor = System.Drawing.Color.DimGray;
            this.dfUhrzeit.Location = new System.Drawing.Point(194, 97);
            this.dfUhrzeit.Name = "dfUhrzeit";
            this.dfUhrzeit.ReadOnly = true;
            this.dfUhrzeit.Size = new System.Drawing.Size(73, 20);
            this.dfUhrzeit.TabIndex = 8;
            // 
            // lbUhrzeit
            // 
            this.lbUhrzeit.AutoSize = true;
            this.lbUhrzeit.Location = new System.Drawing.Point(13, 100);
            this.lbUhrzeit.Name = "lbUhrzeit";
            this.lbUhrzeit.Size = new System.Drawing.Size(40, 13);
            this.lbUhrzeit.TabIndex = 7;
            this.lbUhrzeit.Text = "Uhrzeit";
            // 
            // dfDatum
            // 
            this.dfDatum.BackColor = System.Drawing.SystemColors.Window;
            this.dfDatum.ForeColor = System.Drawing.Color.DimGray;
            this.dfDatum.Location = new System.Drawing.Point(194, 71);
            this.dfDatum.Name = "dfDatum";
            this.dfDatum.ReadOnly = true;
            this.dfDatum.Size = new System.Drawing.Size(73, 20);
            this.dfDatum.TabIndex = 5;
            // 
            // lbDatum
            // 
            this.lbDatum.AutoSize = true;
            this.lbDatum.Location = new System.Drawing.Point(13, 74);
            this.lbDatum.Name = "lbDatum";
            this.lbDatum.Size = new System.Drawing.Size(38, 13);
            this.lbDatum.TabIndex = 4;
            this.lbDatum.Text = "Datum";
            // 
            // dfEinheit
            // 
            this.dfEinheit.BackColor = System.Drawing.SystemColors.Window;
            this.dfEinheit.ForeColor = System.Drawing.Color.DimGray;
            this.dfEinheit.Location = new System.Drawing.Point(194, 19);
            this.dfEinheit.Name = "dfEinheit";
            this.dfEinheit.ReadOnly = true;
            this.dfEinheit.Size = new System.Drawing.Size(159, 20);
            this.dfEinheit.TabIndex = 1;
            // 
            // dfSprache
            // 
            this.dfSprache.BackColor = System.Drawing.SystemColors.Window;
            this.dfSprache.ForeColor = System.Drawing.Color.DimGray;
            this.dfSprache.Location = new System.Drawing.Point(194, 45);
            this.dfSprache.Name = "dfSprache";
            this.dfSprache.ReadOnly = true;
            this.dfSprache.Size = new System.Drawing.Size(159, 20);
            this.dfSprache.TabIndex = 3;
            // 
            // lbEinheit
            // 
            this.lbEinheit.AutoSize = true;
            this.lbEinheit.Location = new System.Drawing.Point(13, 22);
            this.lbEinheit.Name = "lbEinheit";
            this.lbEinheit.Size = new System.Drawing.Size(39, 13);
            this.lbEinheit.TabIndex = 0;
            this.lbEinheit.Text = "Einheit";
            // 
            // lbSprache
            // 
            this.lbSprache.AutoSize = true;
            this.lbSprache.Location = new System.Drawing.Point(13, 48);
            this.lbSprache.Name = "lbSprache";
            this.lbSprache.Size = new System.Drawing.Size(47, 13);
            this.lbSprache.TabIndex = 2;
            this.lbSprache.Text = "Sprache";
            // 
            // grpGeraet
            // 
            this.grpGeraet.Controls.Add(this.dfSoftwareVersion);
            this.grpGeraet.Controls.Add(this.lbSoftwareVersion);
            this.grpGeraet.Controls.Add(this.dfGeraetetyp);
            this.grpGeraet.Controls.Add(this.dfGeraetenummer);
            this.grpGeraet.Controls.Add(this.lbTyp);
            this.grpGeraet.Controls.Add(this.lbGeraetenummer);
            this.grpGeraet.Location = new System.Drawing.Point(18, 18);
            this.grpGeraet.Name = "grpGeraet";
            this.grpGeraet.Size = new System.Drawing.Size(331, 99);
            this.grpGeraet.TabIndex = 0;
            this.grpGeraet.TabStop = false;
            this.grpGeraet.Text = "Gerät";
            // 
            // dfSoftwareVersion
            // 
            this.dfSoftwareVersion.BackColor = System.Drawing.SystemColors.Window;
            this.dfSoftwareVersion.ForeColor = System.Drawing.Color.DimGray;
            this.dfSoftwareVersion.Location = new System.Drawing.Point(179, 71);
            this.dfSoftwareVersion.Name = "dfSoftwareVersion";
            this.dfSoftwareVersion.ReadOnly = true;
            this.dfSoftwareVersion.Size = new System.Drawing.Size(145, 20);
            this.dfSoftwareVersion.TabIndex = 5;
            // 
            // lbSoftwareVersion
            // 
            this.lbSoftwareVersion.AutoSize = true;
            this.lbSoftwareVersion.Location = new System.Drawing.Point(13, 74);
            this.lbSoftwareVersion.Name = "lbSoftwareVersion";
            this.lbSoftwareVersion.Size = new System.Drawing.Size(83, 13);
            this.lbSoftwareVersion.TabIndex = 4;
            this.lbSoftwareVersion.Text = "Softwareversion";
            // 
            // dfGeraetetyp
            // 
            this.dfGeraetetyp.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetetyp.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetetyp.Location = new System.Drawing.Point(179, 19);
            this.dfGeraetetyp.Name = "dfGeraetetyp";
            this.dfGeraetetyp.ReadOnly = true;
            this.dfGeraetetyp.Size = new System.Drawing.Size(145, 20);
            this.dfGeraetetyp.TabIndex = 1;
            // 
            // dfGeraetenummer
            // 
            this.dfGeraetenummer.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetenummer.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetenummer.Location = new System.Drawing.Point(179, 45);
            this.dfGeraetenummer.Name = "dfGeraetenummer";
            this.dfGeraetenummer.ReadOnly = true;
            this.dfGeraetenummer.Size = new System.Drawing.Size(145, 20);
            this.dfGeraetenummer.TabIndex = 3;
            // 
            // lbTyp
            // 
            this.lbTyp.AutoSize = true;
            this.lbTyp.Location = new System.Drawing.Point(13, 22);
            this.lbTyp.Name = "lbTyp";
            this.lbTyp.Size = new System.Drawing.Size(25, 13);
            this.lbTyp.TabIndex = 0;
            this.lbTyp.Text = "Typ";
            // 
            // lbGeraetenummer
            // 
            this.lbGeraetenummer.AutoSize = true;
            this.lbGeraetenummer.Location = new System.Drawing.Point(13, 48);
            this.lbGeraetenummer.Name = "lbGeraetenummer";
            this.lbGeraetenummer.Size = new System.Drawing.Size(76, 13);
            this.lbGeraetenummer.TabIndex = 2;
            this.lbGeraetenummer.Text = "Gerätenummer";
            // 
            // tabEvtetor
            // 
            this.tabEvtetor.BackColor = System.Drawing.Color.White;
            this.tabEvtetor.Controls.Add(this.pictureBox1);
            this.tabEvtetor.Location = new System.Drawing.Point(4, 22);
            this.tabEvtetor.Name = "tabEvtetor";
            this.tabEvtetor.Padding = new System.Windows.Forms.Padding(3);
            this.tabEvtetor.Size = new System.Drawing.Size(729, 429);
            this.tabEvtetor.TabIndex = 0;
            this.tabEvtetor.Text = "EvteTor";
            this.tabEvtetor.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(723, 423);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabEvtetor);
            this.tabControl1.Controls.Add(this.tabGeraetedaten);
            this.tabControl1.Controls.Add(this.tabGeraetetest);
            this.tabControl1.Controls.Add(this.tabWerkseinstellungen);
            this.tabControl1.Controls.Add(this.tabDatenspeicher);
            this.tabControl1.Controls.Add(this.tabDebugmodus);
            this.tabControl1.Controls.Add(this.tabStarttext);
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(5, 60);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(737, 455);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabGeraetetest
            // 
            this.tabGeraetetest.BackColor = System.Drawing.Color.Transparent;
            this.tabGeraetetest.Controls.Add(this.grpGeraeteAusgaben);
            this.tabGeraetetest.Controls.Add(this.pbDevicePrint);
            this.tabGeraetetest.Controls.Add(this.pbStartSelbsttest);
            this.tabGeraetetest.Controls.Add(this.grpFehler);
            this.tabGeraetetest.Location = new System.Drawing.Point(4, 22);
            this.tabGeraetetest.Name = "tabGeraetetest";
            this.tabGeraetetest.Size = new System.Drawing.Size(729, 429);
            this.tabGeraetetest.TabIndex = 2;
            this.tabGeraetetest.Text = "Gerätetest";
            this.tabGeraetetest.UseVisualStyleBackColor = true;
            // 
            // grpGeraeteAusgaben
            // 
            this.grpGeraeteAusgaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.grpGeraeteAusgaben.Controls.Add(this.dfGeraeteAusgaben);
            this.grpGeraeteAusgaben.Location = new System.Drawing.Point(273, 49);
            this.grpGeraeteAusgaben.Name = "grpGeraeteAusgaben";
            this.grpGeraeteAusgaben.Size = new System.Drawing.Size(432, 360);
            this.grpGeraeteAusgaben.TabIndex = 4;
            this.grpGeraeteAusgaben.TabStop = false;
            this.grpGeraeteAusgaben.Text = "Geräteausgaben";
            // 
            // dfGeraeteAusgaben
            // 
            this.dfGeraeteAusgaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.dfGeraeteAusgaben.Location = new System.Drawing.Point(7, 20);
            this.dfGeraeteAusgaben.Multiline = true;
            this.dfGeraeteAusgaben.Name = "dfGeraeteAusgaben";
            this.dfGeraeteAusgaben.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dfGeraeteAusgaben.Size = new System.Drawing.Size(419, 334);
            this.dfGeraeteAusgaben.TabIndex = 0;
            // 
            // pbDevicePrint
            // 
            this.pbDevicePrint.Enabled = false;
            this.pbDevicePrint.Location = new System.Drawing.Point(419, 24);
            this.pbDevicePrint.Name = "pbDevicePrint";
            this.pbDevicePrint.Size = new System.Drawing.Size(140, 23);
            this.pbDevicePrint.TabIndex = 2;
            this.pbDevicePrint.Text = "Service Report erzeugen";
            this.pbDevicePrint.UseVisualStyleBackColor = true;
            this.pbDevicePrint.Click += new System.EventHandler(this.pbDevicePrint_Click);
            // 
            // pbStartSelbsttest
            // 
            this.pbStartSelbsttest.Location = new System.Drawing.Point(273, 24);
            this.pbStartSelbsttest.Name = "pbStartSelbsttest";
            this.pbStartSelbsttest.Size = new System.Drawing.Size(140, 23);
            this.pbStartSelbsttest.TabIndex = 1;
            this.pbStartSelbsttest.Text = "Selbsttest starten";
            this.pbStartSelbsttest.UseVisualStyleBackColor = true;
            this.pbStartSelbsttest.Click += new System.EventHandler(this.pbStartSelbsttest_Click);
            // 
            // grpFehler
            // 
            this.grpFehler.Controls.Add(this.dfFehlerzählerGelb);
            this.grpFehler.Controls.Add(this.lbLEDGelb);
            this.grpFehler.Controls.Add(this.dfFehlerzählerRot);
            this.grpFehler.Controls.Add(this.dfFehlerzählerGruen);
            this.grpFehler.Controls.Add(this.lbLEDRot);
            this.grpFehler.Controls.Add(this.lbLEDGruen);
            this.grpFehler.Controls.Add(this.pbFehlerLoeschen);
            this.grpFehler.Controls.Add(this.dfFehlerzählerKalfehler);
            this.grpFehler.Controls.Add(this.lbKalFehler);
            this.grpFehler.Controls.Add(this.dfFehlerzählerEinblasfehler);
            this.grpFehler.Controls.Add(this.lbEinblasfehler);
            this.grpFehler.Controls.Add(this.dfFehlerzählerAlkoholSensor);
            this.grpFehler.Controls.Add(this.lbSensor);
            this.grpFehler.Controls.Add(this.dfFehlerzählerRTC);
            this.grpFehler.Controls.Add(this.lbRTC);
            this.grpFehler.Controls.Add(this.dfFehlerzählerTemperatur);
            this.grpFehler.Controls.Add(this.dfFehlerzählerSpeicher);
            this.grpFehler.Controls.Add(this.lbTemperatur);
            this.grpFehler.Controls.Add(this.lbSpeicher);
            this.grpFehler.Controls.Add(this.dfFehlerzählerProbe);
            this.grpFehler.Controls.Add(this.lbProbe);
            this.grpFehler.Controls.Add(this.dfFehlerzählerSignal);
            this.grpFehler.Controls.Add(this.lbSignal);
            this.grpFehler.Location = new System.Drawing.Point(18, 18);
            this.grpFehler.Name = "grpFehler";
            this.grpFehler.Size = new System.Drawing.Size(249, 339);
            this.grpFehler.TabIndex = 0;
            this.grpFehler.TabStop = false;
            this.grpFehler.Text = "Fehlerzähler";
            // 
            // dfFehlerzählerGelb
            // 
            this.dfFehlerzählerGelb.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerGelb.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerGelb.Location = new System.Drawing.Point(172, 73);
            this.dfFehlerzählerGelb.Name = "dfFehlerzählerGelb";
            this.dfFehlerzählerGelb.ReadOnly = true;
            this.dfFehlerzählerGelb.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerGelb.TabIndex = 5;
            // 
            // lbLEDGelb
            // 
            this.lbLEDGelb.AutoSize = true;
            this.lbLEDGelb.Location = new System.Drawing.Point(6, 76);
            this.lbLEDGelb.Name = "lbLEDGelb";
            this.lbLEDGelb.Size = new System.Drawing.Size(53, 13);
            this.lbLEDGelb.TabIndex = 4;
            this.lbLEDGelb.Text = "LED Gelb";
            // 
            // dfFehlerzählerRot
            // 
            this.dfFehlerzählerRot.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerRot.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerRot.Location = new System.Drawing.Point(172, 21);
            this.dfFehlerzählerRot.Name = "dfFehlerzählerRot";
            this.dfFehlerzählerRot.ReadOnly = true;
            this.dfFehlerzählerRot.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerRot.TabIndex = 1;
            // 
            // dfFehlerzählerGruen
            // 
            this.dfFehlerzählerGruen.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerGruen.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerGruen.Location = new System.Drawing.Point(172, 47);
            this.dfFehlerzählerGruen.Name = "dfFehlerzählerGruen";
            this.dfFehlerzählerGruen.ReadOnly = true;
            this.dfFehlerzählerGruen.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerGruen.TabIndex = 3;
            // 
            // lbLEDRot
            // 
            this.lbLEDRot.AutoSize = true;
            this.lbLEDRot.Location = new System.Drawing.Point(6, 24);
            this.lbLEDRot.Name = "lbLEDRot";
            this.lbLEDRot.Size = new System.Drawing.Size(48, 13);
            this.lbLEDRot.TabIndex = 0;
            this.lbLEDRot.Text = "LED Rot";
            // 
            // lbLEDGruen
            // 
            this.lbLEDGruen.AutoSize = true;
            this.lbLEDGruen.Location = new System.Drawing.Point(6, 50);
            this.lbLEDGruen.Name = "lbLEDGruen";
            this.lbLEDGruen.Size = new System.Drawing.Size(54, 13);
            this.lbLEDGruen.TabIndex = 2;
            this.lbLEDGruen.Text = "LED Grün";
            // 
            // pbFehlerLoeschen
            // 
            this.pbFehlerLoeschen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                 ((byte)(0)));
            this.pbFehlerLoeschen.Location = new System.Drawing.Point(6, 307);
            this.pbFehlerLoeschen.Name = "pbFehlerLoeschen";
            this.pbFehlerLoeschen.Size = new System.Drawing.Size(225, 23);
            this.pbFehlerLoeschen.TabIndex = 22;
            this.pbFehlerLoeschen.Text = "Fehler löschen";
            this.pbFehlerLoeschen.UseVisualStyleBackColor = true;
            this.pbFehlerLoeschen.Click += new System.EventHandler(this.pbFehlerLoeschen_Click);
            // 
            // dfFehlerzählerKalfehler
            // 
            this.dfFehlerzählerKalfehler.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerKalfehler.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerKalfehler.Location = new System.Drawing.Point(172, 281);
            this.dfFehlerzählerKalfehler.Name = "dfFehlerzählerKalfehler";
            this.dfFehlerzählerKalfehler.ReadOnly = true;
            this.dfFehlerzählerKalfehler.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerKalfehler.TabIndex = 21;
            // 
            // lbKalFehler
            // 
            this.lbKalFehler.AutoSize = true;
            this.lbKalFehler.Location = new System.Drawing.Point(6, 284);
            this.lbKalFehler.Name = "lbKalFehler";
            this.lbKalFehler.Size = new System.Drawing.Size(70, 13);
            this.lbKalFehler.TabIndex = 20;
            this.lbKalFehler.Text = "Kalibrierfehler";
            // 
            // dfFehlerzählerEinblasfehler
            // 
            this.dfFehlerzählerEinblasfehler.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerEinblasfehler.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerEinblasfehler.Location = new System.Drawing.Point(172, 255);
            this.dfFehlerzählerEinblasfehler.Name = "dfFehlerzählerEinblasfehler";
            this.dfFehlerzählerEinblasfehler.ReadOnly = true;
            this.dfFehlerzählerEinblasfehler.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerEinblasfehler.TabIndex = 19;
            // 
            // lbEinblasfehler
            // 
            this.lbEinblasfehler.AutoSize = true;
            this.lbEinblasfehler.Location = new System.Drawing.Point(6, 258);
            this.lbEinblasfehler.Name = "lbEinblasfehler";
            this.lbEinblasfehler.Size = new System.Drawing.Size(67, 13);
            this.lbEinblasfehler.TabIndex = 18;
            this.lbEinblasfehler.Text = "Einblasfehler";
            // 
            // dfFehlerzählerAlkoholSensor
            // 
            this.dfFehlerzählerAlkoholSensor.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerAlkoholSensor.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerAlkoholSensor.Location = new System.Drawing.Point(172, 229);
            this.dfFehlerzählerAlkoholSensor.Name = "dfFehlerzählerAlkoholSensor";
            this.dfFehlerzählerAlkoholSensor.ReadOnly = true;
            this.dfFehlerzählerAlkoholSensor.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerAlkoholSensor.TabIndex = 17;
            // 
            // lbSensor
            // 
            this.lbSensor.AutoSize = true;
            this.lbSensor.Location = new System.Drawing.Point(6, 232);
            this.lbSensor.Name = "lbSensor";
            this.lbSensor.Size = new System.Drawing.Size(73, 13);
            this.lbSensor.TabIndex = 16;
            this.lbSensor.Text = "Alkoholsensor";
            // 
            // dfFehlerzählerRTC
            // 
            this.dfFehlerzählerRTC.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerRTC.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerRTC.Location = new System.Drawing.Point(172, 203);
            this.dfFehlerzählerRTC.Name = "dfFehlerzählerRTC";
            this.dfFehlerzählerRTC.ReadOnly = true;
            this.dfFehlerzählerRTC.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerRTC.TabIndex = 15;
            // 
            // lbRTC
            // 
            this.lbRTC.AutoSize = true;
            this.lbRTC.Location = new System.Drawing.Point(6, 206);
            this.lbRTC.Name = "lbRTC";
            this.lbRTC.Size = new System.Drawing.Size(29, 13);
            this.lbRTC.TabIndex = 14;
            this.lbRTC.Text = "RTC";
            // 
            // dfFehlerzählerTemperatur
            // 
            this.dfFehlerzählerTemperatur.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerTemperatur.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerTemperatur.Location = new System.Drawing.Point(172, 151);
            this.dfFehlerzählerTemperatur.Name = "dfFehlerzählerTemperatur";
            this.dfFehlerzählerTemperatur.ReadOnly = true;
            this.dfFehlerzählerTemperatur.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerTemperatur.TabIndex = 11;
            // 
            // dfFehlerzählerSpeicher
            // 
            this.dfFehlerzählerSpeicher.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerSpeicher.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerSpeicher.Location = new System.Drawing.Point(172, 177);
            this.dfFehlerzählerSpeicher.Name = "dfFehlerzählerSpeicher";
            this.dfFehlerzählerSpeicher.ReadOnly = true;
            this.dfFehlerzählerSpeicher.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerSpeicher.TabIndex = 13;
            // 
            // lbTemperatur
            // 
            this.lbTemperatur.AutoSize = true;
            this.lbTemperatur.Location = new System.Drawing.Point(6, 154);
            this.lbTemperatur.Name = "lbTemperatur";
            this.lbTemperatur.Size = new System.Drawing.Size(61, 13);
            this.lbTemperatur.TabIndex = 10;
            this.lbTemperatur.Text = "Temperatur";
            // 
            // lbSpeicher
            // 
            this.lbSpeicher.AutoSize = true;
            this.lbSpeicher.Location = new System.Drawing.Point(6, 180);
            this.lbSpeicher.Name = "lbSpeicher";
            this.lbSpeicher.Size = new System.Drawing.Size(49, 13);
            this.lbSpeicher.TabIndex = 12;
            this.lbSpeicher.Text = "Speicher";
            // 
            // dfFehlerzählerProbe
            // 
            this.dfFehlerzählerProbe.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerProbe.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerProbe.Location = new System.Drawing.Point(172, 125);
            this.dfFehlerzählerProbe.Name = "dfFehlerzählerProbe";
            this.dfFehlerzählerProbe.ReadOnly = true;
            this.dfFehlerzählerProbe.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerProbe.TabIndex = 9;
            // 
            // lbProbe
            // 
            this.lbProbe.AutoSize = true;
            this.lbProbe.Location = new System.Drawing.Point(6, 128);
            this.lbProbe.Name = "lbProbe";
            this.lbProbe.Size = new System.Drawing.Size(73, 13);
            this.lbProbe.TabIndex = 8;
            this.lbProbe.Text = "Probennahme";
            // 
            // dfFehlerzählerSignal
            // 
            this.dfFehlerzählerSignal.BackColor = System.Drawing.SystemColors.Window;
            this.dfFehlerzählerSignal.ForeColor = System.Drawing.Color.DimGray;
            this.dfFehlerzählerSignal.Location = new System.Drawing.Point(172, 99);
            this.dfFehlerzählerSignal.Name = "dfFehlerzählerSignal";
            this.dfFehlerzählerSignal.ReadOnly = true;
            this.dfFehlerzählerSignal.Size = new System.Drawing.Size(59, 20);
            this.dfFehlerzählerSignal.TabIndex = 7;
            // 
            // lbSignal
            // 
            this.lbSignal.AutoSize = true;
            this.lbSignal.Location = new System.Drawing.Point(6, 102);
            this.lbSignal.Name = "lbSignal";
            this.lbSignal.Size = new System.Drawing.Size(36, 13);
            this.lbSignal.TabIndex = 6;
            this.lbSignal.Text = "Signal";
            // 
            // tabDebugmodus
            // 
            this.tabDebugmodus.Controls.Add(this.grpSpeicherManipulieren);
            this.tabDebugmodus.Controls.Add(this.mlFindResult);
            this.tabDebugmodus.Controls.Add(this.grpSpeicherSeitenabfrage);
            this.tabDebugmodus.Location = new System.Drawing.Point(4, 22);
            this.tabDebugmodus.Name = "tabDebugmodus";
            this.tabDebugmodus.Padding = new System.Windows.Forms.Padding(3);
            this.tabDebugmodus.Size = new System.Drawing.Size(729, 429);
            this.tabDebugmodus.TabIndex = 6;
            this.tabDebugmodus.Text = "Debugmodus";
            this.tabDebugmodus.UseVisualStyleBackColor = true;
            // 
            // grpSpeicherManipulieren
            // 
            this.grpSpeicherManipulieren.Controls.Add(this.pbGerätKonfigurierenAlt);
            this.grpSpeicherManipulieren.Controls.Add(this.pbCreateKonfig);
            this.grpSpeicherManipulieren.Controls.Add(this.pbBSLStarten);
            this.grpSpeicherManipulieren.Controls.Add(this.pbRefreshKopfdaten);
            this.grpSpeicherManipulieren.Controls.Add(this.pbReadMessdatensatz);
            this.grpSpeicherManipulieren.Controls.Add(this.pbSpeicherManipulation);
            this.grpSpeicherManipulieren.Location = new System.Drawing.Point(6, 112);
            this.grpSpeicherManipulieren.Name = "grpSpeicherManipulieren";
            this.grpSpeicherManipulieren.Size = new System.Drawing.Size(691, 299);
            this.grpSpeicherManipulieren.TabIndex = 1;
            this.grpSpeicherManipulieren.TabStop = false;
            this.grpSpeicherManipulieren.Text = "Speicher manipulieren / Funktionstest";
            // 
            // pbGerätKonfigurierenAlt
            // 
            this.pbGerätKonfigurierenAlt.Location = new System.Drawing.Point(310, 48);
            this.pbGerätKonfigurierenAlt.Name = "pbGerätKonfigurierenAlt";
            this.pbGerätKonfigurierenAlt.Size = new System.Drawing.Size(174, 23);
            this.pbGerätKonfigurierenAlt.TabIndex = 65;
            this.pbGerätKonfigurierenAlt.Text = "Ablauf + Texte übertragen";
            this.pbGerätKonfigurierenAlt.UseVisualStyleBackColor = true;
            this.pbGerätKonfigurierenAlt.Click += new System.EventHandler(this.pbGerätKonfigurierenAlt_Click);
            // 
            // pbCreateKonfig
            // 
            this.pbCreateKonfig.BackColor = System.Drawing.Color.Transparent;
            this.pbCreateKonfig.Location = new System.Drawing.Point(310, 77);
            this.pbCreateKonfig.Name = "pbCreateKonfig";
            this.pbCreateKonfig.Size = new System.Drawing.Size(174, 23);
            this.pbCreateKonfig.TabIndex = 44;
            this.pbCreateKonfig.Text = "Make Config file";
            this.pbCreateKonfig.UseVisualStyleBackColor = false;
            this.pbCreateKonfig.Click += new System.EventHandler(this.pbCreateKonfig_Click);
            // 
            // pbBSLStarten
            // 
            this.pbBSLStarten.BackColor = System.Drawing.Color.Transparent;
            this.pbBSLStarten.Location = new System.Drawing.Point(310, 19);
            this.pbBSLStarten.Name = "pbBSLStarten";
            this.pbBSLStarten.Size = new System.Drawing.Size(174, 23);
            this.pbBSLStarten.TabIndex = 43;
            this.pbBSLStarten.Text = "13 BSL starten";
            this.pbBSLStarten.UseVisualStyleBackColor = false;
            this.pbBSLStarten.Click += new System.EventHandler(this.pbBSLStarten_Click);
            // 
            // pbRefreshKopfdaten
            // 
            this.pbRefreshKopfdaten.Location = new System.Drawing.Point(149, 77);
            this.pbRefreshKopfdaten.Name = "pbRefreshKopfdaten";
            this.pbRefreshKopfdaten.Size = new System.Drawing.Size(155, 23);
            this.pbRefreshKopfdaten.TabIndex = 37;
            this.pbRefreshKopfdaten.Text = "Gerätedaten neu einlesen";
            this.pbRefreshKopfdaten.UseVisualStyleBackColor = true;
            this.pbRefreshKopfdaten.Click += new System.EventHandler(this.pbRefreshKopfdaten_Click);
            // 
            // pbReadMessdatensatz
            // 
            this.pbReadMessdatensatz.BackColor = System.Drawing.Color.Transparent;
            this.pbReadMessdatensatz.Location = new System.Drawing.Point(149, 48);
            this.pbReadMessdatensatz.Name = "pbReadMessdatensatz";
            this.pbReadMessdatensatz.Size = new System.Drawing.Size(155, 23);
            this.pbReadMessdatensatz.TabIndex = 23;
            this.pbReadMessdatensatz.Text = "11 Messdatensatz lesen (2)";
            this.pbReadMessdatensatz.UseVisualStyleBackColor = false;
            this.pbReadMessdatensatz.Click += new System.EventHandler(this.pbReadMessdatensatz_Click);
            // 
            // pbSpeicherManipulation
            // 
            this.pbSpeicherManipulation.BackColor = System.Drawing.Color.Transparent;
            this.pbSpeicherManipulation.Location = new System.Drawing.Point(149, 19);
            this.pbSpeicherManipulation.Name = "pbSpeicherManipulation";
            this.pbSpeicherManipulation.Size = new System.Drawing.Size(155, 23);
            this.pbSpeicherManipulation.TabIndex = 13;
            this.pbSpeicherManipulation.Text = "1 Speicher schreiben";
            this.pbSpeicherManipulation.UseVisualStyleBackColor = false;
            this.pbSpeicherManipulation.Click += new System.EventHandler(this.pbSpeicherManipulation_Click);
            // 
            // mlFindResult
            // 
            this.mlFindResult.Location = new System.Drawing.Point(426, 6);
            this.mlFindResult.Multiline = true;
            this.mlFindResult.Name = "mlFindResult";
            this.mlFindResult.Size = new System.Drawing.Size(271, 100);
            this.mlFindResult.TabIndex = 2;
            // 
            // grpSpeicherSeitenabfrage
            // 
            this.grpSpeicherSeitenabfrage.Controls.Add(this.label1);
            this.grpSpeicherSeitenabfrage.Controls.Add(this.dfAdresse);
            this.grpSpeicherSeitenabfrage.Controls.Add(this.rbEEPROM);
            this.grpSpeicherSeitenabfrage.Controls.Add(this.pbSpeicherabfrage);
            this.grpSpeicherSeitenabfrage.Location = new System.Drawing.Point(6, 6);
            this.grpSpeicherSeitenabfrage.Name = "grpSpeicherSeitenabfrage";
            this.grpSpeicherSeitenabfrage.Size = new System.Drawing.Size(414, 100);
            this.grpSpeicherSeitenabfrage.TabIndex = 0;
            this.grpSpeicherSeitenabfrage.TabStop = false;
            this.grpSpeicherSeitenabfrage.Text = "Speicher Seitenabfrage";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(164, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Adresse";
            // 
            // dfAdresse
            // 
            this.dfAdresse.Location = new System.Drawing.Point(215, 16);
            this.dfAdresse.MaxLength = 10;
            this.dfAdresse.Name = "dfAdresse";
            this.dfAdresse.Size = new System.Drawing.Size(62, 20);
            this.dfAdresse.TabIndex = 4;
            // 
            // rbEEPROM
            // 
            this.rbEEPROM.AutoSize = true;
            this.rbEEPROM.Checked = true;
            this.rbEEPROM.Location = new System.Drawing.Point(6, 22);
            this.rbEEPROM.Name = "rbEEPROM";
            this.rbEEPROM.Size = new System.Drawing.Size(71, 17);
            this.rbEEPROM.TabIndex = 0;
            this.rbEEPROM.TabStop = true;
            this.rbEEPROM.Text = "EEPROM";
            this.rbEEPROM.UseVisualStyleBackColor = true;
            // 
            // pbSpeicherabfrage
            // 
            this.pbSpeicherabfrage.Location = new System.Drawing.Point(288, 14);
            this.pbSpeicherabfrage.Name = "pbSpeicherabfrage";
            this.pbSpeicherabfrage.Size = new System.Drawing.Size(120, 23);
            this.pbSpeicherabfrage.TabIndex = 5;
            this.pbSpeicherabfrage.Text = "Speicher Abfrage";
            this.pbSpeicherabfrage.UseVisualStyleBackColor = true;
            this.pbSpeicherabfrage.Click += new System.EventHandler(this.pbSpeicherabfrage_Click);
            // 
            // tabStarttext
            // 
            this.tabStarttext.Controls.Add(this.pbGeraetStarttext);
            this.tabStarttext.Controls.Add(this.panelGeraetStarttext);
            this.tabStarttext.Controls.Add(this.cbGeraetStarttext);
            this.tabStarttext.Location = new System.Drawing.Point(4, 22);
            this.tabStarttext.Name = "tabStarttext";
            this.tabStarttext.Size = new System.Drawing.Size(729, 429);
            this.tabStarttext.TabIndex = 7;
            this.tabStarttext.Text = "Starttext";
            this.tabStarttext.UseVisualStyleBackColor = true;
            // 
            // pbGeraetStarttext
            // 
            this.pbGeraetStarttext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                                  ((byte)(0)));
            this.pbGeraetStarttext.Location = new System.Drawing.Point(215, 153);
            this.pbGeraetStarttext.Name = "pbGeraetStarttext";
            this.pbGeraetStarttext.Size = new System.Drawing.Size(79, 23);
            this.pbGeraetStarttext.TabIndex = 2;
            this.pbGeraetStarttext.Text = "Speichern";
            this.pbGeraetStarttext.UseVisualStyleBackColor = true;
            this.pbGeraetStarttext.Click += new System.EventHandler(this.pbGeraetStarttext_Click);
            // 
            // panelGeraetStarttext
            // 
            this.panelGeraetStarttext.Controls.Add(this.dfGeraetStarttext1);
            this.panelGeraetStarttext.Controls.Add(this.dfGeraetStarttext4);
            this.panelGeraetStarttext.Controls.Add(this.dfGeraetStarttext2);
            this.panelGeraetStarttext.Controls.Add(this.dfGeraetStarttext3);
            this.panelGeraetStarttext.Location = new System.Drawing.Point(28, 38);
            this.panelGeraetStarttext.Name = "panelGeraetStarttext";
            this.panelGeraetStarttext.Size = new System.Drawing.Size(270, 109);
            this.panelGeraetStarttext.TabIndex = 1;
            // 
            // dfGeraetStarttext1
            // 
            this.dfGeraetStarttext1.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetStarttext1.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetStarttext1.Location = new System.Drawing.Point(3, 3);
            this.dfGeraetStarttext1.MaxLength = 20;
            this.dfGeraetStarttext1.Name = "dfGeraetStarttext1";
            this.dfGeraetStarttext1.Size = new System.Drawing.Size(263, 20);
            this.dfGeraetStarttext1.TabIndex = 0;
            this.dfGeraetStarttext1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dfGeraetStarttext1.TextChanged += new System.EventHandler(this.dfGeraetStarttext_TextChanged);
            // 
            // dfGeraetStarttext4
            // 
            this.dfGeraetStarttext4.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetStarttext4.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetStarttext4.Location = new System.Drawing.Point(3, 81);
            this.dfGeraetStarttext4.MaxLength = 20;
            this.dfGeraetStarttext4.Name = "dfGeraetStarttext4";
            this.dfGeraetStarttext4.Size = new System.Drawing.Size(263, 20);
            this.dfGeraetStarttext4.TabIndex = 3;
            this.dfGeraetStarttext4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dfGeraetStarttext4.TextChanged += new System.EventHandler(this.dfGeraetStarttext_TextChanged);
            // 
            // dfGeraetStarttext2
            // 
            this.dfGeraetStarttext2.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetStarttext2.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetStarttext2.Location = new System.Drawing.Point(3, 29);
            this.dfGeraetStarttext2.MaxLength = 20;
            this.dfGeraetStarttext2.Name = "dfGeraetStarttext2";
            this.dfGeraetStarttext2.Size = new System.Drawing.Size(263, 20);
            this.dfGeraetStarttext2.TabIndex = 1;
            this.dfGeraetStarttext2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dfGeraetStarttext2.TextChanged += new System.EventHandler(this.dfGeraetStarttext_TextChanged);
            // 
            // dfGeraetStarttext3
            // 
            this.dfGeraetStarttext3.BackColor = System.Drawing.SystemColors.Window;
            this.dfGeraetStarttext3.ForeColor = System.Drawing.Color.DimGray;
            this.dfGeraetStarttext3.Location = new System.Drawing.Point(3, 55);
            this.dfGeraetStarttext3.MaxLength = 20;
            this.dfGeraetStarttext3.Name = "dfGeraetStarttext3";
            this.dfGeraetStarttext3.Size = new System.Drawing.Size(263, 20);
            this.dfGeraetStarttext3.TabIndex = 2;
            this.dfGeraetStarttext3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dfGeraetStarttext3.TextChanged += new System.EventHandler(this.dfGeraetStarttext_TextChanged);
            // 
            // cbGeraetStarttext
            // 
            this.cbGeraetStarttext.AutoSize = true;
            this.cbGeraetStarttext.Location = new System.Drawing.Point(33, 15);
            this.cbGeraetStarttext.Name = "cbGeraetStarttext";
            this.cbGeraetStarttext.Size = new System.Drawing.Size(65, 17);
            this.cbGeraetStarttext.TabIndex = 0;
            this.cbGeraetStarttext.Text = "Starttext";
            this.cbGeraetStarttext.UseVisualStyleBackColor = true;
            this.cbGeraetStarttext.CheckedChanged += new System.EventHandler(this.cbGeraetStarttext_CheckedChanged);
            // 
            // IniStatus
            // 
            this.IniStatus.BackColor = System.Drawing.Color.Red;
            this.IniStatus.FlatAppearance.BorderSize = 0;
            this.IniStatus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.IniStatus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.IniStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.IniStatus.Location = new System.Drawing.Point(661, 38);
            this.IniStatus.Name = "IniStatus";
            this.IniStatus.Size = new System.Drawing.Size(10, 10);
            this.IniStatus.TabIndex = 7;
            this.IniStatus.UseVisualStyleBackColor = false;
            this.IniStatus.Visible = false;
            this.IniStatus.Click += new System.EventHandler(this.IniStatus_Click);
            // 
            // pbSerialPortProtokoll
            // 
            this.pbSerialPortProtokoll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSerialPortProtokoll.FlatAppearance.BorderSize = 0;
            this.pbSerialPortProtokoll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbSerialPortProtokoll.Location = new System.Drawing.Point(737, 520);
            this.pbSerialPortProtokoll.Name = "pbSerialPortProtokoll";
            this.pbSerialPortProtokoll.Size = new System.Drawing.Size(10, 16);
            this.pbSerialPortProtokoll.TabIndex = 2;
            this.pbSerialPortProtokoll.UseVisualStyleBackColor = true;
            this.pbSerialPortProtokoll.Click += new System.EventHandler(this.pbSerialPortProtokoll_Click);
            // 
            // openFileDialogKonfig
            // 
            this.openFileDialogKonfig.CheckPathExists = false;
            // 
            // backgroundWorkerKali
            // 
            this.backgroundWorkerKali.WorkerReportsProgress = true;
            this.backgroundWorkerKali.WorkerSupportsCancellation = true;
            this.backgroundWorkerKali.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerKali_DoWork);
            this.backgroundWorkerKali.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerKali_ProgressChanged);
            this.backgroundWorkerKali.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerKali_RunWorkerCompleted);
            // 
            // timerPortSearch
            // 
            this.timerPortSearch.Interval = 1000;
            this.timerPortSearch.Tick += new System.EventHandler(this.timerPortSearch_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 539);
            this.Controls.Add(this.pbSerialPortProtokoll);
            this.Controls.Add(this.IniStatus);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pbGeraetAus);
            this.Controls.Add(this.pbGeraetMessmodus);
            this.Controls.Add(this.pbVerbind);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(755, 560);
            this.Name = "Form1";
            this.Text = "Gerät in Messmodus";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabDatenspeicher.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.tabWerkseinstellungen.ResumeLayout(false);
            this.grpFactorySelbsttest.ResumeLayout(false);
            this.grpFactorySelbsttest.PerformLayout();
            this.grpEditGeraet.ResumeLayout(false);
            this.grpEditGeraet.PerformLayout();
            this.grpEditDatenspeicher.ResumeLayout(false);
            this.grpEditDatenspeicher.PerformLayout();
            this.grpKalibrierung.ResumeLayout(false);
            this.grpKalibrierung.PerformLayout();
            this.grpEditAnzeige.ResumeLayout(false);
            this.grpEditAnzeige.PerformLayout();
            this.tabGeraetedaten.ResumeLayout(false);
            this.grpGeraetStatistik.ResumeLayout(false);
            this.grpGeraetStatistik.PerformLayout();
            this.grpKonfiguration.ResumeLayout(false);
            this.grpKonfiguration.PerformLayout();
            this.grpKenndaten.ResumeLayout(false);
            this.grpKenndaten.PerformLayout();
            this.grpDatenspeicher.ResumeLayout(false);
            this.grpDatenspeicher.PerformLayout();
            this.grpAnzeige.ResumeLayout(false);
            this.grpAnzeige.PerformLayout();
            this.grpGeraet.ResumeLayout(false);
            this.grpGeraet.PerformLayout();
            this.tabEvtetor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabGeraetetest.ResumeLayout(false);
            this.grpGeraeteAusgaben.ResumeLayout(false);
            this.grpGeraeteAusgaben.PerformLayout();
            this.grpFehler.ResumeLayout(false);
            this.grpFehler.PerformLayout();
            this.tabDebugmodus.ResumeLayout(false);
            this.tabDebugmodus.PerformLayout();
            this.grpSpeicherManipulieren.ResumeLayout(false);
            this.grpSpeicherSeitenabfrage.ResumeLayout(false);
            this.grpSpeicherSeitenabfrage.PerformLayout();
            this.tabStarttext.ResumeLayout(false);
            this.tabStarttext.PerformLayout();
            this.panelGeraetStarttext.ResumeLayout(false);
            this.panelGeraetStarttext.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
