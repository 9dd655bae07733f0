using System;

namespace MP3Fader
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MiMusikordner = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.MiSaveDB = new System.Windows.Forms.MenuItem();
			this.MiloadDB = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.MiBeenden = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MiEinstellungen = new System.Windows.Forms.MenuItem();
			this.MiErkennungsoptionen = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.MiPlaylistCreate = new System.Windows.Forms.MenuItem();
			this.MiPlaylistLoad = new System.Windows.Forms.MenuItem();
			this.MiLoadListL = new System.Windows.Forms.MenuItem();
			this.MiLoadListR = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.MiUpdate = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.MiGetKey = new System.Windows.Forms.MenuItem();
			this.MiActivate = new System.Windows.Forms.MenuItem();
			this.CmLvFiles = new System.Windows.Forms.ContextMenu();
			this.MiInBrennordner = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.MiID3Info = new System.Windows.Forms.MenuItem();
			this.MiInterTitAusName = new System.Windows.Forms.MenuItem();
			this.MiDateinameAusInterTitel = new System.Windows.Forms.MenuItem();
			this.MiInterTitEinstellungen = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.MiDelete = new System.Windows.Forms.MenuItem();
			this.CmPlaylistL = new System.Windows.Forms.ContextMenu();
			this.MiTitelInfoL = new System.Windows.Forms.MenuItem();
			this.MiEntfernenL = new System.Windows.Forms.MenuItem();
			this.CmPlaylistR = new System.Windows.Forms.ContextMenu();
			this.MiTitelInfoR = new System.Windows.Forms.MenuItem();
			this.MiEntfernenR = new System.Windows.Forms.MenuItem();
			this.CmTvOwnFolder = new System.Windows.Forms.ContextMenu();
			this.MiCreateFolder = new System.Windows.Forms.MenuItem();
			this.MiOrdnerUmbenennen = new System.Windows.Forms.MenuItem();
			this.MiAddTitles = new System.Windows.Forms.MenuItem();
			this.MiDeleteFolder = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.MiAktualisieren = new System.Windows.Forms.MenuItem();
			this.MiAktual = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.CmTvFolders = new System.Windows.Forms.ContextMenu();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.TbbMusikordner = new System.Windows.Forms.ToolBarButton();
			this.TbbRefresh = new System.Windows.Forms.ToolBarButton();
			this.TbbInMusikordnerKopieren = new System.Windows.Forms.ToolBarButton();
			this.TbbStatistik = new System.Windows.Forms.ToolBarButton();
			this.TbbGleicheFinden = new System.Windows.Forms.ToolBarButton();
			this.toolBar3 = new System.Windows.Forms.ToolBar();
			this.TbbChooseBrennordner = new System.Windows.Forms.ToolBarButton();
			this.TbbCDArchiv = new System.Windows.Forms.ToolBarButton();
			this.TbbCDArchivLoeschen = new System.Windows.Forms.ToolBarButton();
			this.toolBar5 = new System.Windows.Forms.ToolBar();
			this.TbbCDinWAV = new System.Windows.Forms.ToolBarButton();
			this.TbbWAVinMP3 = new System.Windows.Forms.ToolBarButton();
			this.TbbCDinMP3 = new System.Windows.Forms.ToolBarButton();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.TbbPlaylistNeu = new System.Windows.Forms.ToolBarButton();
			this.toolBar4 = new System.Windows.Forms.ToolBar();
			this.TbbUpdate = new System.Windows.Forms.ToolBarButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.TbMusikordner = new System.Windows.Forms.TextBox();
			this.BtnCorrectMusikord = new System.Windows.Forms.Button();
			this.PbBtnGenre = new System.Windows.Forms.PictureBox();
			this.PbBtnEigene = new System.Windows.Forms.PictureBox();
			this.TvFolders = new System.Windows.Forms.TreeView();
			this.TvOwnFolders = new System.Windows.Forms.TreeView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.TbSuche = new System.Windows.Forms.TextBox();
			this.BtnSuche = new System.Windows.Forms.Button();
			this.LvFiles = new System.Windows.Forms.ListView();
			this.ChName = new System.Windows.Forms.ColumnHeader();
			this.ChSize = new System.Windows.Forms.ColumnHeader();
			this.ChDauer = new System.Windows.Forms.ColumnHeader();
			this.ChTitel = new System.Windows.Forms.ColumnHeader();
			this.ChInterpret = new System.Windows.Forms.ColumnHeader();
			this.CHAlbumtitel = new System.Windows.Forms.ColumnHeader();
			this.ChJahr = new System.Windows.Forms.ColumnHeader();
			this.ChSampleR = new System.Windows.Forms.ColumnHeader();
			this.ChBitR = new System.Windows.Forms.ColumnHeader();
			this.ChKanalModus = new System.Windows.Forms.ColumnHeader();
			this.ChCDName = new System.Windows.Forms.ColumnHeader();
			this.PPlayerL = new System.Windows.Forms.Panel();
			this.LblCurrTitelL = new System.Windows.Forms.TextBox();
			this.PbActivationL = new System.Windows.Forms.PictureBox();
			this.LblTitleTimeL = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SbPosL = new System.Windows.Forms.HScrollBar();
			this.PbZurueckL = new System.Windows.Forms.PictureBox();
			this.PbPlayL = new System.Windows.Forms.PictureBox();
			this.PbPauseL = new System.Windows.Forms.PictureBox();
			this.PbStopL = new System.Windows.Forms.PictureBox();
			this.PbVorL = new System.Windows.Forms.PictureBox();
			this.PbShuffleL = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.SbVolumeL = new System.Windows.Forms.HScrollBar();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.SbBalanceL = new System.Windows.Forms.HScrollBar();
			this.LvPlaylistL = new System.Windows.Forms.ListView();
			this.ChPlTitel = new System.Windows.Forms.ColumnHeader();
			this.ChPlTime = new System.Windows.Forms.ColumnHeader();
			this.PbListeOeffnenL = new System.Windows.Forms.PictureBox();
			this.PbListeSpeichernL = new System.Windows.Forms.PictureBox();
			this.PbListeLeerenL = new System.Windows.Forms.PictureBox();
			this.PbTitelHochL = new System.Windows.Forms.PictureBox();
			this.PbTitelRunterL = new System.Windows.Forms.PictureBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.LblCurrTitelR = new System.Windows.Forms.TextBox();
			this.PbActivationR = new System.Windows.Forms.PictureBox();
			this.LblTitleTimeR = new System.Windows.Forms.Label();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.SbPosR = new System.Windows.Forms.HScrollBar();
			this.PbZurueckR = new System.Windows.Forms.PictureBox();
			this.PbPlayR = new System.Windows.Forms.PictureBox();
			this.PbPauseR = new System.Windows.Forms.PictureBox();
			this.PbStopR = new System.Windows.Forms.PictureBox();
			this.PbVorR = new System.Windows.Forms.PictureBox();
			this.PbShuffleR = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.SbVolumeR = new System.Windows.Forms.HScrollBar();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.SbBalanceR = new System.Windows.Forms.HScrollBar();
			this.LvPlaylistR = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.PbListeOeffnenR = new System.Windows.Forms.PictureBox();
			this.PbListeSpeichernR = new System.Windows.Forms.PictureBox();
			this.PbListeLeerenR = new System.Windows.Forms.PictureBox();
			this.PbTitelHochR = new System.Windows.Forms.PictureBox();
			this.PbTitelRunterR = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.PbFadeLeft = new System.Windows.Forms.PictureBox();
			this.PbFadeRight = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.PbPlayBoth = new System.Windows.Forms.PictureBox();
			this.PbPauseBoth = new System.Windows.Forms.PictureBox();
			this.PbStopBoth = new System.Windows.Forms.PictureBox();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.LedBAutoFade = new LEDButton.LEDButton();
			this.ledButton2 = new LEDButton.LEDButton();
			this.LedBFadeOut = new LEDButton.LEDButton();
			this.label5 = new System.Windows.Forms.Label();
			this.CbSecToEnd = new System.Windows.Forms.ComboBox();
			this.CbZahlDazu = new System.Windows.Forms.ComboBox();
			this.LblToolTip = new System.Windows.Forms.Label();
			this.LblDemo = new System.Windows.Forms.Label();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.imageList4 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.TmrTitleL = new System.Windows.Forms.Timer(this.components);
			this.TmrTitleR = new System.Windows.Forms.Timer(this.components);
			this.TmrFadeStopL = new System.Windows.Forms.Timer(this.components);
			this.TmrFadeStopR = new System.Windows.Forms.Timer(this.components);
			this.TmrFadePauseL = new System.Windows.Forms.Timer(this.components);
			this.TmrFadePauseR = new System.Windows.Forms.Timer(this.components);
			this.TmrFadeBackL = new System.Windows.Forms.Timer(this.components);
			this.TmrFadeBackR = new System.Windows.Forms.Timer(this.components);
			this.TmrFadeVorL = new System.Windows.Forms.Timer(this.components);
			this.TmrFadeVorR = new System.Windows.Forms.Timer(this.components);
			this.TmrVolL = new System.Windows.Forms.Timer(this.components);
			this.TmrVolR = new System.Windows.Forms.Timer(this.components);
			this.TmrFadingL = new System.Windows.Forms.Timer(this.components);
			this.TmrFadingR = new System.Windows.Forms.Timer(this.components);
			this.TmrFadeTo = new System.Windows.Forms.Timer(this.components);
			this.TmrAnimateDisplayL = new System.Windows.Forms.Timer(this.components);
			this.TmrAnimateDisplayR = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.PPlayerL.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem1,
				this.menuItem2,
				this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiMusikordner,
				this.menuItem6,
				this.MiSaveDB,
				this.MiloadDB,
				this.menuItem13,
				this.MiBeenden});
			this.menuItem1.Text = "&Datei";
			// 
			// MiMusikordner
			// 
			this.MiMusikordner.Index = 0;
			this.MiMusikordner.Text = "&Musikordner wählen...";
			this.MiMusikordner.Click += new System.EventHandler(this.MiMusikordner_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// MiSaveDB
			// 
			this.MiSaveDB.Index = 2;
			this.MiSaveDB.Text = "Datenbank &speichern...";
			this.MiSaveDB.Click += new System.EventHandler(this.MiSaveDB_Click);
			// 
			// MiloadDB
			// 
			this.MiloadDB.Index = 3;
			this.MiloadDB.Text = "Datenbank &laden...";
			this.MiloadDB.Click += new System.EventHandler(this.MiloadDB_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 4;
			this.menuItem13.Text = "-";
			// 
			// MiBeenden
			// 
			this.MiBeenden.Index = 5;
			this.MiBeenden.Text = "&Beenden";
			this.MiBeenden.Click += new System.EventHandler(this.MiBeenden_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiEinstellungen,
				this.MiErkennungsoptionen,
				this.menuItem7,
				this.MiPlaylistCreate,
				this.MiPlaylistLoad});
			this.menuItem2.Text = "&Extras";
			// 
			// MiEinstellungen
			// 
			this.MiEinstellungen.Index = 0;
			this.MiEinstellungen.Text = "&Einstellungen...";
			this.MiEinstellungen.Click += new System.EventHandler(this.MiEinstellungen_Click);
			// 
			// MiErkennungsoptionen
			// 
			this.MiErkennungsoptionen.Index = 1;
			this.MiErkennungsoptionen.Text = "E&rkennungsoptionen...";
			this.MiErkennungsoptionen.Click += new System.EventHandler(this.MiErkennungsoptionen_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "-";
			// 
			// MiPlaylistCreate
			// 
			this.MiPlaylistCreate.Index = 3;
			this.MiPlaylistCreate.Text = "Playlist &erstellen...";
			this.MiPlaylistCreate.Click += new System.EventHandler(this.MiPlaylistCreate_Click);
			// 
			// MiPlaylistLoad
			// 
			this.MiPlaylistLoad.Index = 4;
			this.MiPlaylistLoad.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiLoadListL,
				this.MiLoadListR});
			this.MiPlaylistLoad.Text = "Playlist &laden";
			// 
			// MiLoadListL
			// 
			this.MiLoadListL.Index = 0;
			this.MiLoadListL.Text = "in Player &links...";
			this.MiLoadListL.Click += new System.EventHandler(this.MiLoadListL_Click);
			// 
			// MiLoadListR
			// 
			this.MiLoadListR.Index = 1;
			this.MiLoadListR.Text = "in Player &rechts...";
			this.MiLoadListR.Click += new System.EventHandler(this.MiLoadListR_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem4,
				this.menuItem10,
				this.MiUpdate,
				this.menuItem8,
				this.MiGetKey,
				this.MiActivate});
			this.menuItem3.Text = "&Hilfe";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "&Info...";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "-";
			// 
			// MiUpdate
			// 
			this.MiUpdate.Index = 2;
			this.MiUpdate.Text = "&Update...";
			this.MiUpdate.Click += new System.EventHandler(this.MiUpdate_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 3;
			this.menuItem8.Text = "-";
			// 
			// MiGetKey
			// 
			this.MiGetKey.Index = 4;
			this.MiGetKey.Text = "Key &anfordern...";
			this.MiGetKey.Click += new System.EventHandler(this.MiGetKey_Click);
			// 
			// MiActivate
			// 
			this.MiActivate.Index = 5;
			this.MiActivate.Text = "&Aktivieren...";
			this.MiActivate.Click += new System.EventHandler(this.MiActivate_Click);
			// 
			// CmLvFiles
			// 
			this.CmLvFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiInBrennordner,
				this.menuItem5,
				this.MiID3Info,
				this.MiInterTitAusName,
				this.MiDateinameAusInterTitel,
				this.MiInterTitEinstellungen,
				this.menuItem9,
				this.MiDelete});
			// 
			// MiInBrennordner
			// 
			this.MiInBrennordner.Index = 0;
			this.MiInBrennordner.Text = "In &Brennordner kopieren";
			this.MiInBrennordner.Click += new System.EventHandler(this.MiInBrennordner_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// MiID3Info
			// 
			this.MiID3Info.Index = 2;
			this.MiID3Info.Text = "&Dateiinformationen (ID3)...";
			this.MiID3Info.Click += new System.EventHandler(this.MiID3Info_Click);
			// 
			// MiInterTitAusName
			// 
			this.MiInterTitAusName.Index = 3;
			this.MiInterTitAusName.Text = "&Interpret/Titel aus Dateiname";
			this.MiInterTitAusName.Click += new System.EventHandler(this.MiInterTitAusName_Click);
			// 
			// MiDateinameAusInterTitel
			// 
			this.MiDateinameAusInterTitel.Index = 4;
			this.MiDateinameAusInterTitel.Text = "Datei&name aus Interpret/Titel";
			this.MiDateinameAusInterTitel.Click += new System.EventHandler(this.MiDateinameAusInterTitel_Click);
			// 
			// MiInterTitEinstellungen
			// 
			this.MiInterTitEinstellungen.Index = 5;
			this.MiInterTitEinstellungen.Text = "&Erkennungsoptionen...";
			this.MiInterTitEinstellungen.Click += new System.EventHandler(this.MiInterTitEinstellungen_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 6;
			this.menuItem9.Text = "-";
			// 
			// MiDelete
			// 
			this.MiDelete.Index = 7;
			this.MiDelete.Text = "&Löschen";
			this.MiDelete.Click += new System.EventHandler(this.MiDelete_Click);
			// 
			// CmPlaylistL
			// 
			this.CmPlaylistL.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiTitelInfoL,
				this.MiEntfernenL});
			// 
			// MiTitelInfoL
			// 
			this.MiTitelInfoL.Index = 0;
			this.MiTitelInfoL.Text = "Titel&info...";
			this.MiTitelInfoL.Click += new System.EventHandler(this.MiTitelInfoL_Click);
			// 
			// MiEntfernenL
			// 
			this.MiEntfernenL.Index = 1;
			this.MiEntfernenL.Text = "&Entfernen";
			this.MiEntfernenL.Click += new System.EventHandler(this.MiEntfernenL_Click);
			// 
			// CmPlaylistR
			// 
			this.CmPlaylistR.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiTitelInfoR,
				this.MiEntfernenR});
			// 
			// MiTitelInfoR
			// 
			this.MiTitelInfoR.Index = 0;
			this.MiTitelInfoR.Text = "Titel&info...";
			this.MiTitelInfoR.Click += new System.EventHandler(this.MiTitelInfoR_Click);
			// 
			// MiEntfernenR
			// 
			this.MiEntfernenR.Index = 1;
			this.MiEntfernenR.Text = "&Entfernen";
			this.MiEntfernenR.Click += new System.EventHandler(this.MiEntfernenR_Click);
			// 
			// CmTvOwnFolder
			// 
			this.CmTvOwnFolder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiCreateFolder,
				this.MiOrdnerUmbenennen,
				this.MiAddTitles,
				this.MiDeleteFolder,
				this.menuItem16,
				this.MiAktualisieren});
			// 
			// MiCreateFolder
			// 
			this.MiCreateFolder.Index = 0;
			this.MiCreateFolder.Text = "Ordner &erstellen...";
			this.MiCreateFolder.Click += new System.EventHandler(this.MiCreateFolder_Click_1);
			// 
			// MiOrdnerUmbenennen
			// 
			this.MiOrdnerUmbenennen.Index = 1;
			this.MiOrdnerUmbenennen.Text = "Ordner &umbenennen...";
			this.MiOrdnerUmbenennen.Click += new System.EventHandler(this.MiOrdnerUmbenennen_Click);
			// 
			// MiAddTitles
			// 
			this.MiAddTitles.Index = 2;
			this.MiAddTitles.Text = "&Titel hinzufügen...";
			this.MiAddTitles.Click += new System.EventHandler(this.MiAddTitles_Click_1);
			// 
			// MiDeleteFolder
			// 
			this.MiDeleteFolder.Index = 3;
			this.MiDeleteFolder.Text = "Ordner &löschen";
			this.MiDeleteFolder.Click += new System.EventHandler(this.MiDeleteFolder_Click_1);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 4;
			this.menuItem16.Text = "-";
			// 
			// MiAktualisieren
			// 
			this.MiAktualisieren.Index = 5;
			this.MiAktualisieren.Text = "&Aktualisieren";
			this.MiAktualisieren.Click += new System.EventHandler(this.MiAktualisieren_Click);
			// 
			// MiAktual
			// 
			this.MiAktual.Index = 0;
			this.MiAktual.Text = "&Aktualisieren";
			this.MiAktual.Click += new System.EventHandler(this.MiAktual_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Text = "-";
			// 
			// menuItem11
			// 
			this.menuItem11.Text = "-";
			// 
			// menuItem18
			// 
			this.menuItem18.Text = "-";
			// 
			// CmTvFolders
			// 
			this.CmTvFolders.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MiAktual});
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.TbbMusikordner,
				this.TbbRefresh,
				this.TbbInMusikordnerKopieren,
				this.TbbStatistik,
				this.TbbGleicheFinden});
			this.toolBar2.Divider = false;
			this.toolBar2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.Location = new System.Drawing.Point(0, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(560, 28);
			this.toolBar2.TabIndex = 1;
			this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
			// 
			// TbbMusikordner
			// 
			this.TbbMusikordner.Text = "Musikordner";
			this.TbbMusikordner.ToolTipText = "Musikordner wählen und einlesen";
			// 
			// TbbRefresh
			// 
			this.TbbRefresh.Text = "Aktualisieren";
			this.TbbRefresh.ToolTipText = "Musikordner neu einlesen";
			// 
			// TbbInMusikordnerKopieren
			// 
			this.TbbInMusikordnerKopieren.Text = "In Musikordner kopieren";
			this.TbbInMusikordnerKopieren.ToolTipText = "Titel in den Musikordner kopieren";
			// 
			// TbbStatistik
			// 
			this.TbbStatistik.Text = "Statistik";
			this.TbbStatistik.ToolTipText = "Statistik anzeigen";
			// 
			// TbbGleicheFinden
			// 
			this.TbbGleicheFinden.Text = "Gleiche finden";
			this.TbbGleicheFinden.ToolTipText = "Doppelte Titel suchen";
			// 
			// toolBar3
			// 
			this.toolBar3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolBar3.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar3.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.TbbChooseBrennordner,
				this.TbbCDArchiv,
				this.TbbCDArchivLoeschen});
			this.toolBar3.Divider = false;
			this.toolBar3.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar3.DropDownArrows = true;
			this.toolBar3.Location = new System.Drawing.Point(560, 0);
			this.toolBar3.Name = "toolBar3";
			this.toolBar3.ShowToolTips = true;
			this.toolBar3.Size = new System.Drawing.Size(456, 28);
			this.toolBar3.TabIndex = 2;
			this.toolBar3.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar3.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar3_ButtonClick);
			// 
			// TbbChooseBrennordner
			// 
			this.TbbChooseBrennordner.Text = "Brennordner";
			this.TbbChooseBrennordner.ToolTipText = "Brennordner festlegen";
			// 
			// TbbCDArchiv
			// 
			this.TbbCDArchiv.Text = "CD archivieren";
			this.TbbCDArchiv.ToolTipText = "CD ins CD-Archiv einlesen";
			// 
			// TbbCDArchivLoeschen
			// 
			this.TbbCDArchivLoeschen.Text = "CD-Archiv löschen";
			this.TbbCDArchivLoeschen.ToolTipText = "Gesamtes CD-Archiv löschen";
			// 
			// toolBar5
			// 
			this.toolBar5.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar5.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.TbbCDinWAV,
				this.TbbWAVinMP3,
				this.TbbCDinMP3});
			this.toolBar5.Divider = false;
			this.toolBar5.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar5.DropDownArrows = true;
			this.toolBar5.Location = new System.Drawing.Point(0, 28);
			this.toolBar5.Name = "toolBar5";
			this.toolBar5.ShowToolTips = true;
			this.toolBar5.Size = new System.Drawing.Size(400, 28);
			this.toolBar5.TabIndex = 3;
			this.toolBar5.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar5.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar5_ButtonClick);
			// 
			// TbbCDinWAV
			// 
			this.TbbCDinWAV.Text = "CD in WAV";
			this.TbbCDinWAV.ToolTipText = "Audio-CD in WAV-Dateien umwandeln";
			// 
			// TbbWAVinMP3
			// 
			this.TbbWAVinMP3.Text = "WAV in MP3";
			this.TbbWAVinMP3.ToolTipText = "WAV-Datei in MP3 umwandeln";
			// 
			// TbbCDinMP3
			// 
			this.TbbCDinMP3.Text = "CD in MP3";
			this.TbbCDinMP3.ToolTipText = "Audio-CD in MP3-Dateien umwandeln";
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.TbbPlaylistNeu});
			this.toolBar1.Divider = false;
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Location = new System.Drawing.Point(400, 28);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(160, 28);
			this.toolBar1.TabIndex = 4;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// TbbPlaylistNeu
			// 
			this.TbbPlaylistNeu.Text = "Neue Playlist";
			this.TbbPlaylistNeu.ToolTipText = "Playlist erstellen";
			// 
			// toolBar4
			// 
			this.toolBar4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolBar4.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar4.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.TbbUpdate});
			this.toolBar4.Divider = false;
			this.toolBar4.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar4.DropDownArrows = true;
			this.toolBar4.Location = new System.Drawing.Point(560, 28);
			this.toolBar4.Name = "toolBar4";
			this.toolBar4.ShowToolTips = true;
			this.toolBar4.Size = new System.Drawing.Size(120, 28);
			this.toolBar4.TabIndex = 5;
			this.toolBar4.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar4.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar4_ButtonClick);
			// 
			// TbbUpdate
			// 
			this.TbbUpdate.Text = "Update";
			this.TbbUpdate.ToolTipText = "Nach Updates suchen";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList3
			// 
			this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList4
			// 
			this.imageList4.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList4.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.BtnCorrectMusikord);
			this.panel1.Controls.Add(this.TbMusikordner);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(0, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(250, 52);
			this.panel1.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Musikordner:";
			// 
			// TbMusikordner
			// 
			this.TbMusikordner.ReadOnly = true;
			this.TbMusikordner.Location = new System.Drawing.Point(4, 22);
			this.TbMusikordner.Name = "TbMusikordner";
			this.TbMusikordner.Size = new System.Drawing.Size(190, 20);
			this.TbMusikordner.TabIndex = 8;
			this.TbMusikordner.Text = "";
			// 
			// BtnCorrectMusikord
			// 
			this.BtnCorrectMusikord.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCorrectMusikord.Location = new System.Drawing.Point(198, 21);
			this.BtnCorrectMusikord.Name = "BtnCorrectMusikord";
			this.BtnCorrectMusikord.Size = new System.Drawing.Size(48, 22);
			this.BtnCorrectMusikord.TabIndex = 9;
			this.BtnCorrectMusikord.Text = "...";
			this.BtnCorrectMusikord.Click += new System.EventHandler(this.BtnCorrectMusikord_Click);
			this.toolTip1.SetToolTip(this.BtnCorrectMusikord, "Musikordner wurde verschoben: neuen Ort wählen");
			// 
			// PbBtnGenre
			// 
			this.PbBtnGenre.BackColor = System.Drawing.Color.SteelBlue;
			this.PbBtnGenre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbBtnGenre.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbBtnGenre.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbBtnGenre.Location = new System.Drawing.Point(0, 110);
			this.PbBtnGenre.Name = "PbBtnGenre";
			this.PbBtnGenre.Size = new System.Drawing.Size(124, 22);
			this.PbBtnGenre.TabIndex = 10;
			this.PbBtnGenre.Click += new System.EventHandler(this.PbBtnGenre_Click);
			this.toolTip2.SetToolTip(this.PbBtnGenre, "Genres anzeigen");
			// 
			// PbBtnEigene
			// 
			this.PbBtnEigene.BackColor = System.Drawing.Color.SteelBlue;
			this.PbBtnEigene.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbBtnEigene.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbBtnEigene.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbBtnEigene.Location = new System.Drawing.Point(126, 110);
			this.PbBtnEigene.Name = "PbBtnEigene";
			this.PbBtnEigene.Size = new System.Drawing.Size(124, 22);
			this.PbBtnEigene.TabIndex = 11;
			this.PbBtnEigene.Click += new System.EventHandler(this.PbBtnEigene_Click);
			this.toolTip2.SetToolTip(this.PbBtnEigene, "Eigene Ordner anzeigen");
			// 
			// TvFolders
			// 
			this.TvFolders.AllowDrop = true;
			this.TvFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.TvFolders.HideSelection = false;
			this.TvFolders.ImageIndex = -1;
			this.TvFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				new System.Windows.Forms.TreeNode("Musikordner"),
				new System.Windows.Forms.TreeNode("CD-Archiv")});
			this.TvFolders.Location = new System.Drawing.Point(0, 134);
			this.TvFolders.Name = "TvFolders";
			this.TvFolders.Size = new System.Drawing.Size(250, 262);
			this.TvFolders.TabIndex = 12;
			this.TvFolders.SelectedImageIndex = -1;
			this.TvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TvFolders_AfterSelect);
			this.TvFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TvFolders_BeforeSelect);
			this.TvFolders.Click += new System.EventHandler(this.TvFolders_Click);
			this.TvFolders.DragDrop += new System.Windows.Forms.DragEventHandler(this.TvFolders_DragDrop);
			this.TvFolders.DragEnter += new System.Windows.Forms.DragEventHandler(this.TvFolders_DragEnter);
			this.TvFolders.DragOver += new System.Windows.Forms.DragEventHandler(this.TvFolders_DragOver);
			this.TvFolders.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TvFolders_MouseDown);
			// 
			// TvOwnFolders
			// 
			this.TvOwnFolders.AllowDrop = true;
			this.TvOwnFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.TvOwnFolders.HideSelection = false;
			this.TvOwnFolders.ImageIndex = -1;
			this.TvOwnFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				new System.Windows.Forms.TreeNode("Eigene Ordner")});
			this.TvOwnFolders.Location = new System.Drawing.Point(0, 134);
			this.TvOwnFolders.Name = "TvOwnFolders";
			this.TvOwnFolders.Size = new System.Drawing.Size(250, 262);
			this.TvOwnFolders.TabIndex = 13;
			this.TvOwnFolders.SelectedImageIndex = -1;
			this.TvOwnFolders.Visible = false;
			this.TvOwnFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TvOwnFolders_BeforeSelect);
			this.TvOwnFolders.DragDrop += new System.Windows.Forms.DragEventHandler(this.TvOwnFolders_DragDrop);
			this.TvOwnFolders.DragEnter += new System.Windows.Forms.DragEventHandler(this.TvOwnFolders_DragEnter);
			this.TvOwnFolders.DragOver += new System.Windows.Forms.DragEventHandler(this.TvOwnFolders_DragOver);
			this.TvOwnFolders.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TvOwnFolders_MouseDown);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.BtnSuche);
			this.panel2.Controls.Add(this.TbSuche);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panel2.Location = new System.Drawing.Point(0, 398);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(250, 44);
			this.panel2.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Suche:";
			// 
			// TbSuche
			// 
			this.TbSuche.Location = new System.Drawing.Point(4, 20);
			this.TbSuche.Name = "TbSuche";
			this.TbSuche.Size = new System.Drawing.Size(170, 20);
			this.TbSuche.TabIndex = 16;
			this.TbSuche.Text = "";
			this.TbSuche.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbSuche_KeyDown);
			// 
			// BtnSuche
			// 
			this.BtnSuche.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnSuche.Location = new System.Drawing.Point(178, 19);
			this.BtnSuche.Name = "BtnSuche";
			this.BtnSuche.Size = new System.Drawing.Size(68, 22);
			this.BtnSuche.TabIndex = 17;
			this.BtnSuche.Text = "Suchen";
			this.BtnSuche.Click += new System.EventHandler(this.BtnSuche_Click);
			// 
			// LvFiles
			// 
			this.LvFiles.AllowColumnReorder = true;
			this.LvFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.ChName,
				this.ChSize,
				this.ChDauer,
				this.ChTitel,
				this.ChInterpret,
				this.CHAlbumtitel,
				this.ChJahr,
				this.ChSampleR,
				this.ChBitR,
				this.ChKanalModus,
				this.ChCDName});
			this.LvFiles.Location = new System.Drawing.Point(254, 56);
			this.LvFiles.Name = "LvFiles";
			this.LvFiles.Size = new System.Drawing.Size(762, 386);
			this.LvFiles.TabIndex = 18;
			this.LvFiles.FullRowSelect = true;
			this.LvFiles.HideSelection = false;
			this.LvFiles.View = System.Windows.Forms.View.Details;
			this.LvFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.LvFiles_ColumnClick);
			this.LvFiles.DoubleClick += new System.EventHandler(this.LvFiles_DoubleClick);
			this.LvFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvFiles_ItemDrag);
			this.LvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LvFiles_MouseDown);
			// 
			// ChName
			// 
			this.ChName.Text = "Name";
			this.ChName.Width = 200;
			// 
			// ChSize
			// 
			this.ChSize.Text = "Größe";
			this.ChSize.Width = 60;
			// 
			// ChDauer
			// 
			this.ChDauer.Text = "Dauer";
			this.ChDauer.Width = 60;
			// 
			// ChTitel
			// 
			this.ChTitel.Text = "Titel";
			this.ChTitel.Width = 120;
			// 
			// ChInterpret
			// 
			this.ChInterpret.Text = "Interpret";
			this.ChInterpret.Width = 120;
			// 
			// CHAlbumtitel
			// 
			this.CHAlbumtitel.Text = "Albumtitel";
			this.CHAlbumtitel.Width = 100;
			// 
			// ChJahr
			// 
			this.ChJahr.Text = "Jahr";
			this.ChJahr.Width = 45;
			// 
			// ChSampleR
			// 
			this.ChSampleR.Text = "Samplerate";
			this.ChSampleR.Width = 70;
			// 
			// ChBitR
			// 
			this.ChBitR.Text = "Bitrate";
			this.ChBitR.Width = 70;
			// 
			// ChKanalModus
			// 
			this.ChKanalModus.Text = "Kanalmodus";
			this.ChKanalModus.Width = 80;
			// 
			// ChCDName
			// 
			this.ChCDName.Text = "CD-Name";
			this.ChCDName.Width = 0;
			// 
			// PPlayerL
			// 
			this.PPlayerL.Controls.Add(this.LblCurrTitelL);
			this.PPlayerL.Controls.Add(this.PbActivationL);
			this.PPlayerL.Controls.Add(this.LblTitleTimeL);
			this.PPlayerL.Controls.Add(this.pictureBox1);
			this.PPlayerL.Controls.Add(this.SbPosL);
			this.PPlayerL.Controls.Add(this.PbZurueckL);
			this.PPlayerL.Controls.Add(this.PbPlayL);
			this.PPlayerL.Controls.Add(this.PbPauseL);
			this.PPlayerL.Controls.Add(this.PbStopL);
			this.PPlayerL.Controls.Add(this.PbVorL);
			this.PPlayerL.Controls.Add(this.PbShuffleL);
			this.PPlayerL.Controls.Add(this.pictureBox2);
			this.PPlayerL.Controls.Add(this.SbVolumeL);
			this.PPlayerL.Controls.Add(this.pictureBox3);
			this.PPlayerL.Controls.Add(this.SbBalanceL);
			this.PPlayerL.Controls.Add(this.LvPlaylistL);
			this.PPlayerL.Controls.Add(this.PbListeOeffnenL);
			this.PPlayerL.Controls.Add(this.PbListeSpeichernL);
			this.PPlayerL.Controls.Add(this.PbListeLeerenL);
			this.PPlayerL.Controls.Add(this.PbTitelHochL);
			this.PPlayerL.Controls.Add(this.PbTitelRunterL);
			this.PPlayerL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.PPlayerL.BackColor = System.Drawing.Color.LightSteelBlue;
			this.PPlayerL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PPlayerL.Location = new System.Drawing.Point(0, 446);
			this.PPlayerL.Name = "PPlayerL";
			this.PPlayerL.Size = new System.Drawing.Size(420, 250);
			this.PPlayerL.TabIndex = 19;
			// 
			// LblCurrTitelL
			// 
			this.LblCurrTitelL.BackColor = System.Drawing.Color.Black;
			this.LblCurrTitelL.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LblCurrTitelL.ForeColor = System.Drawing.Color.LightSkyBlue;
			this.LblCurrTitelL.ReadOnly = true;
			this.LblCurrTitelL.Location = new System.Drawing.Point(8, 8);
			this.LblCurrTitelL.Name = "LblCurrTitelL";
			this.LblCurrTitelL.Size = new System.Drawing.Size(276, 16);
			this.LblCurrTitelL.TabIndex = 20;
			this.LblCurrTitelL.Text = "MP3-Fader - Player Left";
			// 
			// PbActivationL
			// 
			this.PbActivationL.BackColor = System.Drawing.Color.Black;
			this.PbActivationL.Location = new System.Drawing.Point(290, 8);
			this.PbActivationL.Name = "PbActivationL";
			this.PbActivationL.Size = new System.Drawing.Size(16, 16);
			this.PbActivationL.TabIndex = 21;
			this.PbActivationL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// LblTitleTimeL
			// 
			this.LblTitleTimeL.BackColor = System.Drawing.Color.Black;
			this.LblTitleTimeL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LblTitleTimeL.ForeColor = System.Drawing.Color.LightSkyBlue;
			this.LblTitleTimeL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.LblTitleTimeL.Location = new System.Drawing.Point(320, 8);
			this.LblTitleTimeL.Name = "LblTitleTimeL";
			this.LblTitleTimeL.Size = new System.Drawing.Size(90, 16);
			this.LblTitleTimeL.TabIndex = 22;
			this.LblTitleTimeL.Text = "00:00";
			this.LblTitleTimeL.Click += new System.EventHandler(this.LblTitleTimeL_Click);
			this.toolTip2.SetToolTip(this.LblTitleTimeL, "Restzeit / Spielzeit umschalten");
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Black;
			this.pictureBox1.Location = new System.Drawing.Point(4, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(410, 24);
			this.pictureBox1.TabIndex = 23;
			// 
			// SbPosL
			// 
			this.SbPosL.LargeChange = 1;
			this.SbPosL.Location = new System.Drawing.Point(4, 32);
			this.SbPosL.Name = "SbPosL";
			this.SbPosL.Size = new System.Drawing.Size(410, 16);
			this.SbPosL.TabIndex = 24;
			this.SbPosL.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SbPosL_Scroll);
			// 
			// PbZurueckL
			// 
			this.PbZurueckL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbZurueckL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbZurueckL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbZurueckL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbZurueckL.Location = new System.Drawing.Point(4, 52);
			this.PbZurueckL.Name = "PbZurueckL";
			this.PbZurueckL.Size = new System.Drawing.Size(32, 24);
			this.PbZurueckL.TabIndex = 25;
			this.PbZurueckL.Click += new System.EventHandler(this.PbZurueckL_Click);
			this.toolTip2.SetToolTip(this.PbZurueckL, "Zurück");
			// 
			// PbPlayL
			// 
			this.PbPlayL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbPlayL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbPlayL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbPlayL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbPlayL.Location = new System.Drawing.Point(40, 52);
			this.PbPlayL.Name = "PbPlayL";
			this.PbPlayL.Size = new System.Drawing.Size(32, 24);
			this.PbPlayL.TabIndex = 26;
			this.PbPlayL.Click += new System.EventHandler(this.PbPlayL_Click);
			this.toolTip2.SetToolTip(this.PbPlayL, "Abspielen");
			// 
			// PbPauseL
			// 
			this.PbPauseL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbPauseL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbPauseL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbPauseL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbPauseL.Location = new System.Drawing.Point(76, 52);
			this.PbPauseL.Name = "PbPauseL";
			this.PbPauseL.Size = new System.Drawing.Size(32, 24);
			this.PbPauseL.TabIndex = 27;
			this.PbPauseL.Click += new System.EventHandler(this.PbPauseL_Click);
			this.toolTip2.SetToolTip(this.PbPauseL, "Pause");
			// 
			// PbStopL
			// 
			this.PbStopL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbStopL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbStopL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbStopL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbStopL.Location = new System.Drawing.Point(112, 52);
			this.PbStopL.Name = "PbStopL";
			this.PbStopL.Size = new System.Drawing.Size(32, 24);
			this.PbStopL.TabIndex = 28;
			this.PbStopL.Click += new System.EventHandler(this.PbStopL_Click);
			this.toolTip2.SetToolTip(this.PbStopL, "Stopp");
			// 
			// PbVorL
			// 
			this.PbVorL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbVorL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbVorL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbVorL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbVorL.Location = new System.Drawing.Point(148, 52);
			this.PbVorL.Name = "PbVorL";
			this.PbVorL.Size = new System.Drawing.Size(32, 24);
			this.PbVorL.TabIndex = 29;
			this.PbVorL.Click += new System.EventHandler(this.PbVorL_Click);
			this.toolTip2.SetToolTip(this.PbVorL, "Vor");
			// 
			// PbShuffleL
			// 
			this.PbShuffleL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbShuffleL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbShuffleL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbShuffleL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbShuffleL.Location = new System.Drawing.Point(190, 52);
			this.PbShuffleL.Name = "PbShuffleL";
			this.PbShuffleL.Size = new System.Drawing.Size(32, 24);
			this.PbShuffleL.TabIndex = 30;
			this.PbShuffleL.Click += new System.EventHandler(this.PbShuffleL_Click);
			this.toolTip2.SetToolTip(this.PbShuffleL, "Zufallswiedergabe an/aus");
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.SteelBlue;
			this.pictureBox2.Location = new System.Drawing.Point(232, 52);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.TabIndex = 31;
			this.toolTip2.SetToolTip(this.pictureBox2, "Lautstärke");
			// 
			// SbVolumeL
			// 
			this.SbVolumeL.LargeChange = 100;
			this.SbVolumeL.Maximum = 0;
			this.SbVolumeL.Minimum = -10000;
			this.SbVolumeL.SmallChange = 50;
			this.SbVolumeL.Location = new System.Drawing.Point(252, 52);
			this.SbVolumeL.Name = "SbVolumeL";
			this.SbVolumeL.Size = new System.Drawing.Size(162, 16);
			this.SbVolumeL.TabIndex = 32;
			this.SbVolumeL.ValueChanged += new System.EventHandler(this.SbVolumeL_ValueChanged);
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.SteelBlue;
			this.pictureBox3.Location = new System.Drawing.Point(232, 72);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 16);
			this.pictureBox3.TabIndex = 33;
			this.toolTip2.SetToolTip(this.pictureBox3, "Balance");
			// 
			// SbBalanceL
			// 
			this.SbBalanceL.LargeChange = 100;
			this.SbBalanceL.Maximum = 10000;
			this.SbBalanceL.Minimum = -10000;
			this.SbBalanceL.SmallChange = 50;
			this.SbBalanceL.Location = new System.Drawing.Point(252, 72);
			this.SbBalanceL.Name = "SbBalanceL";
			this.SbBalanceL.Size = new System.Drawing.Size(162, 16);
			this.SbBalanceL.TabIndex = 34;
			this.SbBalanceL.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SbBalanceL_Scroll);
			// 
			// LvPlaylistL
			// 
			this.LvPlaylistL.AllowDrop = true;
			this.LvPlaylistL.BackColor = System.Drawing.Color.MidnightBlue;
			this.LvPlaylistL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.ChPlTitel,
				this.ChPlTime});
			this.LvPlaylistL.Location = new System.Drawing.Point(4, 96);
			this.LvPlaylistL.Name = "LvPlaylistL";
			this.LvPlaylistL.Size = new System.Drawing.Size(370, 148);
			this.LvPlaylistL.TabIndex = 35;
			this.LvPlaylistL.ForeColor = System.Drawing.Color.LightSkyBlue;
			this.LvPlaylistL.FullRowSelect = true;
			this.LvPlaylistL.HideSelection = false;
			this.LvPlaylistL.MultiSelect = false;
			this.LvPlaylistL.View = System.Windows.Forms.View.Details;
			this.LvPlaylistL.DoubleClick += new System.EventHandler(this.LvPlaylistL_DoubleClick);
			this.LvPlaylistL.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvPlaylistL_DragDrop);
			this.LvPlaylistL.DragOver += new System.Windows.Forms.DragEventHandler(this.LvPlaylistL_DragOver);
			this.LvPlaylistL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LvPlaylistL_KeyDown);
			this.LvPlaylistL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LvPlaylistL_MouseDown);
			// 
			// ChPlTitel
			// 
			this.ChPlTitel.Text = "Titel";
			this.ChPlTitel.Width = 280;
			// 
			// ChPlTime
			// 
			this.ChPlTime.Text = "Zeit";
			this.ChPlTime.Width = 70;
			// 
			// PbListeOeffnenL
			// 
			this.PbListeOeffnenL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbListeOeffnenL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbListeOeffnenL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbListeOeffnenL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbListeOeffnenL.Location = new System.Drawing.Point(380, 96);
			this.PbListeOeffnenL.Name = "PbListeOeffnenL";
			this.PbListeOeffnenL.Size = new System.Drawing.Size(32, 24);
			this.PbListeOeffnenL.TabIndex = 36;
			this.PbListeOeffnenL.Click += new System.EventHandler(this.PbListeOeffnenL_Click);
			this.toolTip2.SetToolTip(this.PbListeOeffnenL, "Playlist öffnen");
			// 
			// PbListeSpeichernL
			// 
			this.PbListeSpeichernL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbListeSpeichernL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbListeSpeichernL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbListeSpeichernL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbListeSpeichernL.Location = new System.Drawing.Point(380, 124);
			this.PbListeSpeichernL.Name = "PbListeSpeichernL";
			this.PbListeSpeichernL.Size = new System.Drawing.Size(32, 24);
			this.PbListeSpeichernL.TabIndex = 37;
			this.PbListeSpeichernL.Click += new System.EventHandler(this.PbListeSpeichernL_Click);
			this.toolTip2.SetToolTip(this.PbListeSpeichernL, "Playlist speichern");
			// 
			// PbListeLeerenL
			// 
			this.PbListeLeerenL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbListeLeerenL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbListeLeerenL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbListeLeerenL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbListeLeerenL.Location = new System.Drawing.Point(380, 152);
			this.PbListeLeerenL.Name = "PbListeLeerenL";
			this.PbListeLeerenL.Size = new System.Drawing.Size(32, 24);
			this.PbListeLeerenL.TabIndex = 38;
			this.PbListeLeerenL.Click += new System.EventHandler(this.PbListeLeerenL_Click);
			this.toolTip2.SetToolTip(this.PbListeLeerenL, "Playlist leeren");
			// 
			// PbTitelHochL
			// 
			this.PbTitelHochL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbTitelHochL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbTitelHochL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbTitelHochL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbTitelHochL.Location = new System.Drawing.Point(380, 188);
			this.PbTitelHochL.Name = "PbTitelHochL";
			this.PbTitelHochL.Size = new System.Drawing.Size(32, 24);
			this.PbTitelHochL.TabIndex = 39;
			this.PbTitelHochL.Click += new System.EventHandler(this.PbTitelHochL_Click);
			this.toolTip2.SetToolTip(this.PbTitelHochL, "Titel nach oben");
			// 
			// PbTitelRunterL
			// 
			this.PbTitelRunterL.BackColor = System.Drawing.Color.SteelBlue;
			this.PbTitelRunterL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbTitelRunterL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbTitelRunterL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbTitelRunterL.Location = new System.Drawing.Point(380, 216);
			this.PbTitelRunterL.Name = "PbTitelRunterL";
			this.PbTitelRunterL.Size = new System.Drawing.Size(32, 24);
			this.PbTitelRunterL.TabIndex = 40;
			this.PbTitelRunterL.Click += new System.EventHandler(this.PbTitelRunterL_Click);
			this.toolTip2.SetToolTip(this.PbTitelRunterL, "Titel nach unten");
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.LblCurrTitelR);
			this.panel3.Controls.Add(this.PbActivationR);
			this.panel3.Controls.Add(this.LblTitleTimeR);
			this.panel3.Controls.Add(this.pictureBox4);
			this.panel3.Controls.Add(this.SbPosR);
			this.panel3.Controls.Add(this.PbZurueckR);
			this.panel3.Controls.Add(this.PbPlayR);
			this.panel3.Controls.Add(this.PbPauseR);
			this.panel3.Controls.Add(this.PbStopR);
			this.panel3.Controls.Add(this.PbVorR);
			this.panel3.Controls.Add(this.PbShuffleR);
			this.panel3.Controls.Add(this.pictureBox5);
			this.panel3.Controls.Add(this.SbVolumeR);
			this.panel3.Controls.Add(this.pictureBox6);
			this.panel3.Controls.Add(this.SbBalanceR);
			this.panel3.Controls.Add(this.LvPlaylistR);
			this.panel3.Controls.Add(this.PbListeOeffnenR);
			this.panel3.Controls.Add(this.PbListeSpeichernR);
			this.panel3.Controls.Add(this.PbListeLeerenR);
			this.panel3.Controls.Add(this.PbTitelHochR);
			this.panel3.Controls.Add(this.PbTitelRunterR);
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Location = new System.Drawing.Point(596, 446);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(420, 250);
			this.panel3.TabIndex = 41;
			// 
			// LblCurrTitelR
			// 
			this.LblCurrTitelR.BackColor = System.Drawing.Color.Black;
			this.LblCurrTitelR.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LblCurrTitelR.ForeColor = System.Drawing.Color.LightSkyBlue;
			this.LblCurrTitelR.ReadOnly = true;
			this.LblCurrTitelR.Location = new System.Drawing.Point(8, 8);
			this.LblCurrTitelR.Name = "LblCurrTitelR";
			this.LblCurrTitelR.Size = new System.Drawing.Size(276, 16);
			this.LblCurrTitelR.TabIndex = 42;
			this.LblCurrTitelR.Text = "MP3-Fader - Player Right";
			// 
			// PbActivationR
			// 
			this.PbActivationR.BackColor = System.Drawing.Color.Black;
			this.PbActivationR.Location = new System.Drawing.Point(290, 8);
			this.PbActivationR.Name = "PbActivationR";
			this.PbActivationR.Size = new System.Drawing.Size(16, 16);
			this.PbActivationR.TabIndex = 43;
			this.PbActivationR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// LblTitleTimeR
			// 
			this.LblTitleTimeR.BackColor = System.Drawing.Color.Black;
			this.LblTitleTimeR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LblTitleTimeR.ForeColor = System.Drawing.Color.LightSkyBlue;
			this.LblTitleTimeR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.LblTitleTimeR.Location = new System.Drawing.Point(320, 8);
			this.LblTitleTimeR.Name = "LblTitleTimeR";
			this.LblTitleTimeR.Size = new System.Drawing.Size(90, 16);
			this.LblTitleTimeR.TabIndex = 44;
			this.LblTitleTimeR.Text = "00:00";
			this.LblTitleTimeR.Click += new System.EventHandler(this.LblTitleTimeR_Click);
			this.toolTip2.SetToolTip(this.LblTitleTimeR, "Restzeit / Spielzeit umschalten");
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackColor = System.Drawing.Color.Black;
			this.pictureBox4.Location = new System.Drawing.Point(4, 4);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(410, 24);
			this.pictureBox4.TabIndex = 45;
			// 
			// SbPosR
			// 
			this.SbPosR.LargeChange = 1;
			this.SbPosR.Location = new System.Drawing.Point(4, 32);
			this.SbPosR.Name = "SbPosR";
			this.SbPosR.Size = new System.Drawing.Size(410, 16);
			this.SbPosR.TabIndex = 46;
			this.SbPosR.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SbPosR_Scroll);
			// 
			// PbZurueckR
			// 
			this.PbZurueckR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbZurueckR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbZurueckR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbZurueckR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbZurueckR.Location = new System.Drawing.Point(4, 52);
			this.PbZurueckR.Name = "PbZurueckR";
			this.PbZurueckR.Size = new System.Drawing.Size(32, 24);
			this.PbZurueckR.TabIndex = 47;
			this.PbZurueckR.Click += new System.EventHandler(this.PbZurueckR_Click);
			this.toolTip2.SetToolTip(this.PbZurueckR, "Zurück");
			// 
			// PbPlayR
			// 
			this.PbPlayR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbPlayR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbPlayR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbPlayR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbPlayR.Location = new System.Drawing.Point(40, 52);
			this.PbPlayR.Name = "PbPlayR";
			this.PbPlayR.Size = new System.Drawing.Size(32, 24);
			this.PbPlayR.TabIndex = 48;
			this.PbPlayR.Click += new System.EventHandler(this.PbPlayR_Click);
			this.toolTip2.SetToolTip(this.PbPlayR, "Abspielen");
			// 
			// PbPauseR
			// 
			this.PbPauseR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbPauseR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbPauseR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbPauseR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbPauseR.Location = new System.Drawing.Point(76, 52);
			this.PbPauseR.Name = "PbPauseR";
			this.PbPauseR.Size = new System.Drawing.Size(32, 24);
			this.PbPauseR.TabIndex = 49;
			this.PbPauseR.Click += new System.EventHandler(this.PbPauseR_Click);
			this.toolTip2.SetToolTip(this.PbPauseR, "Pause");
			// 
			// PbStopR
			// 
			this.PbStopR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbStopR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbStopR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbStopR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbStopR.Location = new System.Drawing.Point(112, 52);
			this.PbStopR.Name = "PbStopR";
			this.PbStopR.Size = new System.Drawing.Size(32, 24);
			this.PbStopR.TabIndex = 50;
			this.PbStopR.Click += new System.EventHandler(this.PbStopR_Click);
			this.toolTip2.SetToolTip(this.PbStopR, "Stopp");
			// 
			// PbVorR
			// 
			this.PbVorR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbVorR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbVorR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbVorR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbVorR.Location = new System.Drawing.Point(148, 52);
			this.PbVorR.Name = "PbVorR";
			this.PbVorR.Size = new System.Drawing.Size(32, 24);
			this.PbVorR.TabIndex = 51;
			this.PbVorR.Click += new System.EventHandler(this.PbVorR_Click);
			this.toolTip2.SetToolTip(this.PbVorR, "Vor");
			// 
			// PbShuffleR
			// 
			this.PbShuffleR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbShuffleR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbShuffleR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbShuffleR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbShuffleR.Location = new System.Drawing.Point(190, 52);
			this.PbShuffleR.Name = "PbShuffleR";
			this.PbShuffleR.Size = new System.Drawing.Size(32, 24);
			this.PbShuffleR.TabIndex = 52;
			this.PbShuffleR.Click += new System.EventHandler(this.PbShuffleR_Click);
			this.toolTip2.SetToolTip(this.PbShuffleR, "Zufallswiedergabe an/aus");
			// 
			// pictureBox5
			// 
			this.pictureBox5.BackColor = System.Drawing.Color.SteelBlue;
			this.pictureBox5.Location = new System.Drawing.Point(232, 52);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(16, 16);
			this.pictureBox5.TabIndex = 53;
			this.toolTip2.SetToolTip(this.pictureBox5, "Lautstärke");
			// 
			// SbVolumeR
			// 
			this.SbVolumeR.LargeChange = 100;
			this.SbVolumeR.Maximum = 0;
			this.SbVolumeR.Minimum = -10000;
			this.SbVolumeR.SmallChange = 50;
			this.SbVolumeR.Location = new System.Drawing.Point(252, 52);
			this.SbVolumeR.Name = "SbVolumeR";
			this.SbVolumeR.Size = new System.Drawing.Size(162, 16);
			this.SbVolumeR.TabIndex = 54;
			this.SbVolumeR.ValueChanged += new System.EventHandler(this.SbVolumeR_ValueChanged);
			// 
			// pictureBox6
			// 
			this.pictureBox6.BackColor = System.Drawing.Color.SteelBlue;
			this.pictureBox6.Location = new System.Drawing.Point(232, 72);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(16, 16);
			this.pictureBox6.TabIndex = 55;
			this.toolTip2.SetToolTip(this.pictureBox6, "Balance");
			// 
			// SbBalanceR
			// 
			this.SbBalanceR.LargeChange = 100;
			this.SbBalanceR.Maximum = 10000;
			this.SbBalanceR.Minimum = -10000;
			this.SbBalanceR.SmallChange = 50;
			this.SbBalanceR.Location = new System.Drawing.Point(252, 72);
			this.SbBalanceR.Name = "SbBalanceR";
			this.SbBalanceR.Size = new System.Drawing.Size(162, 16);
			this.SbBalanceR.TabIndex = 56;
			this.SbBalanceR.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SbBalanceR_Scroll);
			// 
			// LvPlaylistR
			// 
			this.LvPlaylistR.AllowDrop = true;
			this.LvPlaylistR.BackColor = System.Drawing.Color.MidnightBlue;
			this.LvPlaylistR.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.LvPlaylistR.Location = new System.Drawing.Point(4, 96);
			this.LvPlaylistR.Name = "LvPlaylistR";
			this.LvPlaylistR.Size = new System.Drawing.Size(370, 148);
			this.LvPlaylistR.TabIndex = 57;
			this.LvPlaylistR.ForeColor = System.Drawing.Color.LightSkyBlue;
			this.LvPlaylistR.FullRowSelect = true;
			this.LvPlaylistR.HideSelection = false;
			this.LvPlaylistR.MultiSelect = false;
			this.LvPlaylistR.View = System.Windows.Forms.View.Details;
			this.LvPlaylistR.DoubleClick += new System.EventHandler(this.LvPlaylistR_DoubleClick);
			this.LvPlaylistR.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvPlaylistR_DragDrop);
			this.LvPlaylistR.DragOver += new System.Windows.Forms.DragEventHandler(this.LvPlaylistR_DragOver);
			this.LvPlaylistR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LvPlaylistR_KeyDown);
			this.LvPlaylistR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LvPlaylistR_MouseDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Titel";
			this.columnHeader1.Width = 280;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Zeit";
			this.columnHeader2.Width = 70;
			// 
			// PbListeOeffnenR
			// 
			this.PbListeOeffnenR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbListeOeffnenR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbListeOeffnenR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbListeOeffnenR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbListeOeffnenR.Location = new System.Drawing.Point(380, 96);
			this.PbListeOeffnenR.Name = "PbListeOeffnenR";
			this.PbListeOeffnenR.Size = new System.Drawing.Size(32, 24);
			this.PbListeOeffnenR.TabIndex = 58;
			this.PbListeOeffnenR.Click += new System.EventHandler(this.PbListeOeffnenR_Click);
			this.toolTip2.SetToolTip(this.PbListeOeffnenR, "Playlist öffnen");
			// 
			// PbListeSpeichernR
			// 
			this.PbListeSpeichernR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbListeSpeichernR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbListeSpeichernR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbListeSpeichernR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbListeSpeichernR.Location = new System.Drawing.Point(380, 124);
			this.PbListeSpeichernR.Name = "PbListeSpeichernR";
			this.PbListeSpeichernR.Size = new System.Drawing.Size(32, 24);
			this.PbListeSpeichernR.TabIndex = 59;
			this.PbListeSpeichernR.Click += new System.EventHandler(this.PbListeSpeichernR_Click);
			this.toolTip2.SetToolTip(this.PbListeSpeichernR, "Playlist speichern");
			// 
			// PbListeLeerenR
			// 
			this.PbListeLeerenR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbListeLeerenR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbListeLeerenR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbListeLeerenR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbListeLeerenR.Location = new System.Drawing.Point(380, 152);
			this.PbListeLeerenR.Name = "PbListeLeerenR";
			this.PbListeLeerenR.Size = new System.Drawing.Size(32, 24);
			this.PbListeLeerenR.TabIndex = 60;
			this.PbListeLeerenR.Click += new System.EventHandler(this.PbListeLeerenR_Click);
			this.toolTip2.SetToolTip(this.PbListeLeerenR, "Playlist leeren");
			// 
			// PbTitelHochR
			// 
			this.PbTitelHochR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbTitelHochR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbTitelHochR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbTitelHochR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbTitelHochR.Location = new System.Drawing.Point(380, 188);
			this.PbTitelHochR.Name = "PbTitelHochR";
			this.PbTitelHochR.Size = new System.Drawing.Size(32, 24);
			this.PbTitelHochR.TabIndex = 61;
			this.PbTitelHochR.Click += new System.EventHandler(this.PbTitelHochR_Click);
			this.toolTip2.SetToolTip(this.PbTitelHochR, "Titel nach oben");
			// 
			// PbTitelRunterR
			// 
			this.PbTitelRunterR.BackColor = System.Drawing.Color.SteelBlue;
			this.PbTitelRunterR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbTitelRunterR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbTitelRunterR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbTitelRunterR.Location = new System.Drawing.Point(380, 216);
			this.PbTitelRunterR.Name = "PbTitelRunterR";
			this.PbTitelRunterR.Size = new System.Drawing.Size(32, 24);
			this.PbTitelRunterR.TabIndex = 62;
			this.PbTitelRunterR.Click += new System.EventHandler(this.PbTitelRunterR_Click);
			this.toolTip2.SetToolTip(this.PbTitelRunterR, "Titel nach unten");
			// 
			// pictureBox7
			// 
			this.pictureBox7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureBox7.BackColor = System.Drawing.Color.SteelBlue;
			this.pictureBox7.Location = new System.Drawing.Point(424, 446);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(168, 2);
			this.pictureBox7.TabIndex = 63;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label3.Location = new System.Drawing.Point(424, 452);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(168, 16);
			this.label3.TabIndex = 64;
			this.label3.Text = "Überblenden";
			// 
			// PbFadeLeft
			// 
			this.PbFadeLeft.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PbFadeLeft.BackColor = System.Drawing.Color.SteelBlue;
			this.PbFadeLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbFadeLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbFadeLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbFadeLeft.Location = new System.Drawing.Point(440, 470);
			this.PbFadeLeft.Name = "PbFadeLeft";
			this.PbFadeLeft.Size = new System.Drawing.Size(64, 28);
			this.PbFadeLeft.TabIndex = 65;
			this.PbFadeLeft.Click += new System.EventHandler(this.PbFadeLeft_Click);
			this.toolTip2.SetToolTip(this.PbFadeLeft, "Nach links überblenden");
			// 
			// PbFadeRight
			// 
			this.PbFadeRight.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PbFadeRight.BackColor = System.Drawing.Color.SteelBlue;
			this.PbFadeRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbFadeRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbFadeRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbFadeRight.Location = new System.Drawing.Point(512, 470);
			this.PbFadeRight.Name = "PbFadeRight";
			this.PbFadeRight.Size = new System.Drawing.Size(64, 28);
			this.PbFadeRight.TabIndex = 66;
			this.PbFadeRight.Click += new System.EventHandler(this.PbFadeRight_Click);
			this.toolTip2.SetToolTip(this.PbFadeRight, "Nach rechts überblenden");
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label4.Location = new System.Drawing.Point(424, 504);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(168, 16);
			this.label4.TabIndex = 67;
			this.label4.Text = "Beide Player";
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// PbPlayBoth
			// 
			this.PbPlayBoth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PbPlayBoth.BackColor = System.Drawing.Color.SteelBlue;
			this.PbPlayBoth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbPlayBoth.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbPlayBoth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbPlayBoth.Location = new System.Drawing.Point(452, 522);
			this.PbPlayBoth.Name = "PbPlayBoth";
			this.PbPlayBoth.Size = new System.Drawing.Size(32, 24);
			this.PbPlayBoth.TabIndex = 68;
			this.PbPlayBoth.Click += new System.EventHandler(this.PbPlayBoth_Click);
			this.toolTip2.SetToolTip(this.PbPlayBoth, "Beide abspielen");
			// 
			// PbPauseBoth
			// 
			this.PbPauseBoth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PbPauseBoth.BackColor = System.Drawing.Color.SteelBlue;
			this.PbPauseBoth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbPauseBoth.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbPauseBoth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbPauseBoth.Location = new System.Drawing.Point(488, 522);
			this.PbPauseBoth.Name = "PbPauseBoth";
			this.PbPauseBoth.Size = new System.Drawing.Size(32, 24);
			this.PbPauseBoth.TabIndex = 69;
			this.PbPauseBoth.Click += new System.EventHandler(this.PbPauseBoth_Click);
			this.toolTip2.SetToolTip(this.PbPauseBoth, "Beide pausieren");
			// 
			// PbStopBoth
			// 
			this.PbStopBoth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PbStopBoth.BackColor = System.Drawing.Color.SteelBlue;
			this.PbStopBoth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PbStopBoth.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbStopBoth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbStopBoth.Location = new System.Drawing.Point(524, 522);
			this.PbStopBoth.Name = "PbStopBoth";
			this.PbStopBoth.Size = new System.Drawing.Size(32, 24);
			this.PbStopBoth.TabIndex = 70;
			this.PbStopBoth.Click += new System.EventHandler(this.PbStopBoth_Click);
			this.toolTip2.SetToolTip(this.PbStopBoth, "Beide stoppen");
			// 
			// pictureBox12
			// 
			this.pictureBox12.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureBox12.BackColor = System.Drawing.Color.SteelBlue;
			this.pictureBox12.Location = new System.Drawing.Point(424, 550);
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.Size = new System.Drawing.Size(168, 2);
			this.pictureBox12.TabIndex = 71;
			// 
			// LedBAutoFade
			// 
			this.LedBAutoFade.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.LedBAutoFade.Location = new System.Drawing.Point(440, 556);
			this.LedBAutoFade.Name = "LedBAutoFade";
			this.LedBAutoFade.Size = new System.Drawing.Size(31, 36);
			this.LedBAutoFade.TabIndex = 72;
			this.LedBAutoFade.Click += new System.EventHandler(this.LedBAutoFade_Click);
			this.LedBAutoFade.MouseHover += new System.EventHandler(this.LedBAutoFade_MouseHover);
			this.LedBAutoFade.MouseLeave += new System.EventHandler(this.LedBAutoFade_MouseLeave);
			// 
			// ledButton2
			// 
			this.ledButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.ledButton2.Location = new System.Drawing.Point(492, 556);
			this.ledButton2.Name = "ledButton2";
			this.ledButton2.Size = new System.Drawing.Size(31, 36);
			this.ledButton2.TabIndex = 73;
			// 
			// LedBFadeOut
			// 
			this.LedBFadeOut.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.LedBFadeOut.Location = new System.Drawing.Point(544, 556);
			this.LedBFadeOut.Name = "LedBFadeOut";
			this.LedBFadeOut.Size = new System.Drawing.Size(31, 36);
			this.LedBFadeOut.TabIndex = 74;
			this.LedBFadeOut.Click += new System.EventHandler(this.LedBFadeOut_Click);
			this.LedBFadeOut.MouseHover += new System.EventHandler(this.LedBFadeOut_MouseHover);
			this.LedBFadeOut.MouseLeave += new System.EventHandler(this.LedBFadeOut_MouseLeave);
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label5.Location = new System.Drawing.Point(424, 594);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 16);
			this.label5.TabIndex = 75;
			this.label5.Text = "AutoFade              FadeOut";
			// 
			// CbSecToEnd
			// 
			this.CbSecToEnd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CbSecToEnd.Items.AddRange(new object[] {
				"5",
				"10",
				"15",
				"20",
				"25",
				"30"});
			this.CbSecToEnd.Location = new System.Drawing.Point(440, 614);
			this.CbSecToEnd.Name = "CbSecToEnd";
			this.CbSecToEnd.Size = new System.Drawing.Size(64, 21);
			this.CbSecToEnd.TabIndex = 76;
			this.CbSecToEnd.MouseHover += new System.EventHandler(this.CbSecToEnd_MouseHover);
			this.CbSecToEnd.MouseLeave += new System.EventHandler(this.CbSecToEnd_MouseLeave);
			this.CbSecToEnd.SelectedIndexChanged += new System.EventHandler(this.CbSecToEnd_SelectedIndexChanged);
			// 
			// CbZahlDazu
			// 
			this.CbZahlDazu.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CbZahlDazu.Items.AddRange(new object[] {
				"50",
				"100",
				"250",
				"500",
				"1000"});
			this.CbZahlDazu.Location = new System.Drawing.Point(512, 614);
			this.CbZahlDazu.Name = "CbZahlDazu";
			this.CbZahlDazu.Size = new System.Drawing.Size(64, 21);
			this.CbZahlDazu.TabIndex = 77;
			this.CbZahlDazu.MouseHover += new System.EventHandler(this.CbZahlDazu_MouseHover);
			this.CbZahlDazu.MouseLeave += new System.EventHandler(this.CbZahlDazu_MouseLeave);
			this.CbZahlDazu.SelectedIndexChanged += new System.EventHandler(this.CbZahlDazu_SelectedIndexChanged);
			// 
			// LblToolTip
			// 
			this.LblToolTip.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.LblToolTip.BackColor = System.Drawing.SystemColors.Info;
			this.LblToolTip.Location = new System.Drawing.Point(424, 640);
			this.LblToolTip.Name = "LblToolTip";
			this.LblToolTip.Size = new System.Drawing.Size(168, 30);
			this.LblToolTip.TabIndex = 78;
			this.LblToolTip.Text = "";
			this.LblToolTip.Visible = false;
			// 
			// LblDemo
			// 
			this.LblDemo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.LblDemo.ForeColor = System.Drawing.Color.Red;
			this.LblDemo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LblDemo.Location = new System.Drawing.Point(424, 672);
			this.LblDemo.Name = "LblDemo";
			this.LblDemo.Size = new System.Drawing.Size(168, 20);
			this.LblDemo.TabIndex = 79;
			this.LblDemo.Text = "Demoversion";
			this.LblDemo.Visible = false;
			// 
			// pictureBox8
			// 
			this.pictureBox8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureBox8.BackColor = System.Drawing.Color.SteelBlue;
			this.pictureBox8.Location = new System.Drawing.Point(424, 694);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(168, 2);
			this.pictureBox8.TabIndex = 80;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 698);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(1016, 22);
			this.statusBar1.TabIndex = 81;
			this.statusBar1.Text = "Bereit";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "MP3-Dateien(*.mp3)|*.mp3";
			// 
			// openFileDialog2
			// 
			this.openFileDialog2.Filter = "MPlayer-Playlist (*.mpp)|*.mpp";
			this.openFileDialog2.Title = "Playlist laden";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "MPlayer-Playlist (*.mpp)|*.mpp";
			this.saveFileDialog1.Title = "Playlist speichern";
			// 
			// saveFileDialog2
			// 
			this.saveFileDialog2.FileName = "DBMP3.mdb";
			this.saveFileDialog2.Filter = "Datenbank (*.mdb)|*.mdb";
			this.saveFileDialog2.Title = "Datenbank speichern";
			// 
			// openFileDialog3
			// 
			this.openFileDialog3.Filter = "Datenbank (*.mdb)|*.mdb";
			this.openFileDialog3.Title = "Datenbank laden";
			// 
			// TmrTitleL
			// 
			this.TmrTitleL.Interval = 1000;
			this.TmrTitleL.Tick += new System.EventHandler(this.TmrTitleL_Tick);
			// 
			// TmrTitleR
			// 
			this.TmrTitleR.Interval = 1000;
			this.TmrTitleR.Tick += new System.EventHandler(this.TmrTitleR_Tick);
			// 
			// TmrFadeStopL
			// 
			this.TmrFadeStopL.Interval = 50;
			this.TmrFadeStopL.Tick += new System.EventHandler(this.TmrFadeStopL_Tick);
			// 
			// TmrFadeStopR
			// 
			this.TmrFadeStopR.Interval = 50;
			this.TmrFadeStopR.Tick += new System.EventHandler(this.TmrFadeStopR_Tick);
			// 
			// TmrFadePauseL
			// 
			this.TmrFadePauseL.Interval = 50;
			this.TmrFadePauseL.Tick += new System.EventHandler(this.TmrFadePauseL_Tick);
			// 
			// TmrFadePauseR
			// 
			this.TmrFadePauseR.Interval = 50;
			this.TmrFadePauseR.Tick += new System.EventHandler(this.TmrFadePauseR_Tick);
			// 
			// TmrFadeBackL
			// 
			this.TmrFadeBackL.Interval = 50;
			this.TmrFadeBackL.Tick += new System.EventHandler(this.TmrFadeBackL_Tick);
			// 
			// TmrFadeBackR
			// 
			this.TmrFadeBackR.Interval = 50;
			this.TmrFadeBackR.Tick += new System.EventHandler(this.TmrFadeBackR_Tick);
			// 
			// TmrFadeVorL
			// 
			this.TmrFadeVorL.Interval = 50;
			this.TmrFadeVorL.Tick += new System.EventHandler(this.TmrFadeVorL_Tick);
			// 
			// TmrFadeVorR
			// 
			this.TmrFadeVorR.Interval = 50;
			this.TmrFadeVorR.Tick += new System.EventHandler(this.TmrFadeVorR_Tick);
			// 
			// TmrVolL
			// 
			this.TmrVolL.Interval = 300;
			this.TmrVolL.Tick += new System.EventHandler(this.TmrVolL_Tick);
			// 
			// TmrVolR
			// 
			this.TmrVolR.Interval = 300;
			this.TmrVolR.Tick += new System.EventHandler(this.TmrVolR_Tick);
			// 
			// TmrFadingL
			// 
			this.TmrFadingL.Interval = 100;
			this.TmrFadingL.Tick += new System.EventHandler(this.TmrFadingL_Tick);
			// 
			// TmrFadingR
			// 
			this.TmrFadingR.Interval = 100;
			this.TmrFadingR.Tick += new System.EventHandler(this.TmrFadingR_Tick);
			// 
			// TmrFadeTo
			// 
			this.TmrFadeTo.Interval = 50;
			this.TmrFadeTo.Tick += new System.EventHandler(this.TmrFadeTo_Tick);
			// 
			// TmrAnimateDisplayL
			// 
			this.TmrAnimateDisplayL.Interval = 300;
			this.TmrAnimateDisplayL.Tick += new System.EventHandler(this.TmrAnimateDisplayL_Tick);
			// 
			// TmrAnimateDisplayR
			// 
			this.TmrAnimateDisplayR.Interval = 300;
			this.TmrAnimateDisplayR.Tick += new System.EventHandler(this.TmrAnimateDisplayR_Tick);
			// 
			// FrmMain
			// 
			this.AllowDrop = true;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(1016, 720);
			this.Controls.Add(this.LblDemo);
			this.Controls.Add(this.LblToolTip);
			this.Controls.Add(this.CbZahlDazu);
			this.Controls.Add(this.CbSecToEnd);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.LedBFadeOut);
			this.Controls.Add(this.ledButton2);
			this.Controls.Add(this.LedBAutoFade);
			this.Controls.Add(this.pictureBox12);
			this.Controls.Add(this.PbStopBoth);
			this.Controls.Add(this.PbPauseBoth);
			this.Controls.Add(this.PbPlayBoth);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.PbFadeRight);
			this.Controls.Add(this.PbFadeLeft);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.PPlayerL);
			this.Controls.Add(this.LvFiles);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.TvOwnFolders);
			this.Controls.Add(this.TvFolders);
			this.Controls.Add(this.PbBtnEigene);
			this.Controls.Add(this.PbBtnGenre);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar4);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.toolBar5);
			this.Controls.Add(this.toolBar3);
			this.Controls.Add(this.toolBar2);
			this.Controls.Add(this.statusBar1);
			this.Menu = this.mainMenu;
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MP3-Fader";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmMain_Closing);
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.PPlayerL.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
