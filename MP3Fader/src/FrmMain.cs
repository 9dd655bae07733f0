	/*
	 * Declares the state of the main form and how the form is built and torn down. Most of the
	 * non-control state comes in pairs with L and R suffixes: indices, paths, playlist arrays,
	 * Audio objects, MpegAudioFile instances, shuffle flags and played-title lists. Each member of
	 * a pair is separate state, so setting one never changes its partner. Construction runs every
	 * field initializer first and then calls InitializeComponent. Dispose releases the components
	 * container before handing off to the base Form. Several fields and controls are public, so
	 * other classes holding a FrmMain reference can read and change them directly.
	 */
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Threading;
	using System.IO;

	using Microsoft.DirectX.AudioVideoPlayback;

namespace MP3Fader
{
	public partial class FrmMain:System.Windows.Forms.Form
	{
		/// <summary>
		/// Built eagerly as a field initializer, so it is never null when the constructor starts;
		/// being public, other code may replace it.
		/// </summary>
		public MpegAudioFile mp3Info = new MpegAudioFile();
		/// <summary>
		/// Without an initializer this and db start as null, so any use before assignment needs a
		/// null check.
		/// </summary>
		public string musikordner;
		public Datenbank db;
		/// <summary>
		/// These four ints start at 0 until assigned.
		/// </summary>
		private int balanceL;
		private int balanceR;
		private int tmpVolL;
		private int tmpVolR;
		public FrmLoading frmLoading;
		public DataSet dsTitel;
		/// <summary>
		/// All four directory fields start null, explicitly or by default, and the arrays hold
		/// nothing until assigned.
		/// </summary>
		public System.IO.DirectoryInfo dir = null;
		private System.IO.DirectoryInfo CDdir = null;
		System.IO.DirectoryInfo[] dirInfo = null;
		System.IO.DirectoryInfo[] CDdirInfo = null;
		/// <summary>
		/// ArrayList stores elements as object, so readers of AlGenre, AlCDGenre and sFileList must
		/// cast each element back to its real type.
		/// </summary>
		public ArrayList AlGenre = new ArrayList();
		private ArrayList AlCDGenre = new ArrayList();
		private System.Collections.ArrayList sFileList = new ArrayList();  // sortierte ArrayList
		public int formCount = 0;
		private bool allowDragDrop = false;
		public bool fadeOut = true;
		/// <summary>
		/// The eight Image fields have no initializer and stay null until assigned.
		/// </summary>
		private Image TLeisteDefault;
		private Image TLeistePlay;
		private Image TLeistePause;
		private Image TLeisteVor;
		private Image TLeisteZurueck;
		private Image TLeisteStop;
		private Image BtnShuffleAn;
		private Image BtnShuffleAus;
		public string name;
		public string brennordner;
		/// <summary>
		/// The two PressedState fields start opposite: BtnGenreOrd Pressed and BtnEigeneOrd
		/// NotPressed.
		/// </summary>
		private PressedState BtnEigeneOrd = PressedState.NotPressed;
		private PressedState BtnGenreOrd = PressedState.Pressed;
		private int listPoint;
		/// <summary>
		/// oldFadePos and maxFadePos both start at 0 and leftToRight starts true, so the first
		/// reads see these values.
		/// </summary>
		private int oldFadePos = 0;
		private bool leftToRight = true;
		private bool fadeInProgress = false; // True wenn überblendung läuft
		public bool autoFade = false;   // automatisches Ausblendern aktivieren
		private bool timerSperre = false; // Sperren des fadingTimers
		private int length;              // ** Anzahl der Titel der zu füllenden Liste
		private int maxFadePos = 0;

		/// <summary>
		/// The ints start at 0, and the strings and both playlist arrays start null until assigned,
		/// which matters to any indexing into playListL or playListR.
		/// </summary>
		public int currTitleIndexL;
		public int currTitleIndexR;
		public string currPathL;
		public string currPathR;
		public string[] playListL;
		public string[] playListR;
		private bool demo = true;       // Demo-Modus
		private int tmpSec = 0;
		/// <summary>
		/// Both arrays are null until created, so their Length cannot be read before that.
		/// </summary>
		private System.Windows.Forms.ListViewItem[] LviTitel;
		private System.Windows.Forms.ListViewItem.ListViewSubItem[] LvsiTime;
		private bool showFrmLoadMusikordner = false;
		private DataSet dsTitelInf = null;
		private bool countDownL = false;
		private bool countDownR = false;
		/// <summary>
		/// Both Audio fields, from the DirectX AudioVideoPlayback library, start null, so each must
		/// be checked before a call is made on it.
		/// </summary>
		public Audio audioFileL = null;
		public Audio audioFileR = null;
		/// <summary>
		/// Each side gets its own MpegAudioFile instance at construction, separate from mp3Info.
		/// </summary>
		public MpegAudioFile fileInfoL = new MpegAudioFile();
		public MpegAudioFile fileInfoR = new MpegAudioFile();
		/// <summary>
		/// Shuffle is off on both sides at start, and each played-title list starts empty rather
		/// than null, so Add and Count work at once.
		/// </summary>
		private bool shuffleL = false;
		private bool shuffleR = false;
		private ArrayList playedTitlesL = new ArrayList();
		private ArrayList playedTitlesR = new ArrayList();
		/// <summary>
		/// Starting as the literal "none" instead of null lets string calls and comparisons on
		/// these two fields run before a title is ever assigned.
		/// </summary>
		public string currTitleL = "none";
		public string currTitleR = "none";
		/// <summary>
		/// Computed once as a field initializer by joining Application.StartupPath with the
		/// subfolder name "Sources", for example &lt;startup folder&gt;\Sources; it is not
		/// recomputed later.
		/// </summary>
		private string sourcePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Sources");
		/// <summary>
		/// An enum field without an initializer holds the value 0 cast to its type, so
		/// fillListPlayer and playerState start at whatever member has value 0, if any.
		/// </summary>
		private CurrentPlayer fillListPlayer;
		private PositionStates playerState;
		/// <summary>
		/// iL and iR start at 0, and firstChangeL and firstChangeR start true, one of each per
		/// side.
		/// </summary>
		private int iL = 0;
		private int iR = 0;
		private bool firstChangeL = true;
		private bool firstChangeR = true;
		private string currCDPath;
		public TreeNode currNode;
		/// <summary>
		/// playing starts false while playDisposed starts true, so at start both flags show nothing
		/// playing.
		/// </summary>
		private bool playing = false;
		private bool playDisposed = true;
		/// <summary>
		/// Defaults of 250 and 20 hold until code assigns other values.
		/// </summary>
		private int zahlDazu = 250;
		private int secToEnd = 20;
		/// <summary>
		/// Holds an id3lib.MP3 reference that stays null until assigned.
		/// </summary>
		private id3lib.MP3 mp3;


		/// <summary>
		/// Field initializers run before the constructor body, so this settings object exists
		/// before InitializeComponent is called.
		/// </summary>
		XmlManager.XmlSettings xmlSettings = new XmlManager.XmlSettings("Einstellungen.xml");


		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Public, unlike most controls here, so other classes with a FrmMain reference can reach
		/// this ListView; TvFolders, TvOwnFolders, both playlist ListViews and both display timers
		/// are public in the same way.
		/// </summary>
		public System.Windows.Forms.ListView LvFiles;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem MiMusikordner;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TbMusikordner;
		private System.Windows.Forms.MenuItem menuItem4;
		public System.Windows.Forms.TreeView TvFolders;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.ColumnHeader ChName;
		private System.Windows.Forms.ColumnHeader ChSize;
		private System.Windows.Forms.MenuItem MiEinstellungen;

		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TbSuche;
		private System.Windows.Forms.Button BtnSuche;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolBarButton TbbPlaylistNeu;
		private System.Windows.Forms.ImageList imageList3;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem MiBeenden;
		private System.Windows.Forms.ToolBar toolBar2;
		private System.Windows.Forms.ToolBarButton TbbRefresh;
		private System.Windows.Forms.ToolBarButton TbbMusikordner;
		private System.Windows.Forms.ColumnHeader ChTitel;
		private System.Windows.Forms.ColumnHeader ChInterpret;
		private System.Windows.Forms.ColumnHeader CHAlbumtitel;
		private System.Windows.Forms.ColumnHeader ChJahr;
		private System.Windows.Forms.ColumnHeader ChSampleR;
		private System.Windows.Forms.ColumnHeader ChBitR;
		private System.Windows.Forms.ColumnHeader ChKanalModus;
		private System.Windows.Forms.ColumnHeader ChDauer;
		private System.Windows.Forms.ToolBar toolBar3;
		private System.Windows.Forms.ToolBarButton TbbChooseBrennordner;
		private System.Windows.Forms.ToolBar toolBar4;
		private System.Windows.Forms.ToolBarButton TbbUpdate;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ImageList imageList4;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu CmLvFiles;
		private System.Windows.Forms.ToolBarButton TbbCDArchiv;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem MiInBrennordner;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.ToolBarButton TbbStatistik;
		private System.Windows.Forms.ColumnHeader ChCDName;
		private System.Windows.Forms.ToolBarButton TbbCDArchivLoeschen;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem MiUpdate;
		private System.Windows.Forms.ToolBarButton TbbInMusikordnerKopieren;
		private System.Windows.Forms.MenuItem MiID3Info;
		private System.Windows.Forms.MenuItem MiInterTitAusName;
		private System.Windows.Forms.MenuItem MiDateinameAusInterTitel;
		private System.Windows.Forms.ToolBarButton TbbGleicheFinden;
		private System.Windows.Forms.MenuItem MiInterTitEinstellungen;
		private System.Windows.Forms.TextBox LblCurrTitelL;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ColumnHeader ChPlTitel;
		private System.Windows.Forms.ColumnHeader ChPlTime;
		private System.Windows.Forms.ToolBar toolBar5;
		private System.Windows.Forms.ToolBarButton TbbCDinWAV;
		private System.Windows.Forms.ToolBarButton TbbWAVinMP3;
		private System.Windows.Forms.ToolBarButton TbbCDinMP3;
		private System.Windows.Forms.MenuItem MiErkennungsoptionen;
		private System.Windows.Forms.MenuItem MiPlaylistCreate;
		private System.Windows.Forms.MenuItem MiPlaylistLoad;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem MiDelete;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.PictureBox PbBtnGenre;
		private System.Windows.Forms.PictureBox PbBtnEigene;
		public System.Windows.Forms.TreeView TvOwnFolders;
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox PbPlayL;
		private System.Windows.Forms.PictureBox PbPauseL;
		private System.Windows.Forms.PictureBox PbStopL;
		private System.Windows.Forms.PictureBox PbZurueckL;
		private System.Windows.Forms.PictureBox PbVorL;
		private System.Windows.Forms.Label LblTitleTimeL;
		private System.Windows.Forms.Panel PPlayerL;
		private System.Windows.Forms.HScrollBar SbPosL;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.HScrollBar SbBalanceL;
		private System.Windows.Forms.HScrollBar SbVolumeL;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		public System.Windows.Forms.ListView LvPlaylistL;
		private System.Windows.Forms.Timer TmrTitleL;
		private System.Windows.Forms.Timer TmrTitleR;
		private System.Windows.Forms.HScrollBar SbPosR;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox PbPlayR;
		private System.Windows.Forms.PictureBox PbPauseR;
		private System.Windows.Forms.PictureBox PbStopR;
		private System.Windows.Forms.PictureBox PbZurueckR;
		private System.Windows.Forms.PictureBox PbVorR;
		private System.Windows.Forms.HScrollBar SbVolumeR;
		private System.Windows.Forms.PictureBox pictureBox12;
		private System.Windows.Forms.HScrollBar SbBalanceR;
		private System.Windows.Forms.Label LblTitleTimeR;
		private System.Windows.Forms.TextBox LblCurrTitelR;
		public System.Windows.Forms.ListView LvPlaylistR;
		private System.Windows.Forms.PictureBox PbListeSpeichernL;
		private System.Windows.Forms.PictureBox PbListeLeerenL;
		private System.Windows.Forms.PictureBox PbShuffleL;
		private System.Windows.Forms.ContextMenu CmPlaylistL;
		private System.Windows.Forms.MenuItem MiTitelInfoL;
		private System.Windows.Forms.MenuItem MiEntfernenL;
		private System.Windows.Forms.ContextMenu CmPlaylistR;
		private System.Windows.Forms.MenuItem MiTitelInfoR;
		private System.Windows.Forms.MenuItem MiEntfernenR;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.PictureBox PbActivationL;
		private System.Windows.Forms.PictureBox PbActivationR;
		private System.Windows.Forms.Timer TmrFadeStopL;
		private System.Windows.Forms.Timer TmrFadeStopR;
		private System.Windows.Forms.Timer TmrFadePauseL;
		private System.Windows.Forms.Timer TmrFadePauseR;
		private System.Windows.Forms.Timer TmrFadeBackL;
		private System.Windows.Forms.Timer TmrFadeBackR;
		private System.Windows.Forms.Timer TmrVolL;
		private System.Windows.Forms.Timer TmrVolR;
		private System.Windows.Forms.Timer TmrFadeVorL;
		private System.Windows.Forms.Timer TmrFadeVorR;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox PbFadeLeft;
		private System.Windows.Forms.PictureBox PbFadeRight;
		private System.Windows.Forms.Timer TmrFadingL;
		private System.Windows.Forms.Timer TmrFadingR;
		private System.Windows.Forms.Timer TmrFadeTo;
		private System.Windows.Forms.PictureBox PbListeOeffnenL;
		private System.Windows.Forms.PictureBox PbShuffleR;
		private System.Windows.Forms.PictureBox PbListeSpeichernR;
		private System.Windows.Forms.PictureBox PbListeLeerenR;
		private System.Windows.Forms.PictureBox PbListeOeffnenR;
		private System.Windows.Forms.MenuItem MiLoadListL;
		private System.Windows.Forms.MenuItem MiLoadListR;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox PbPlayBoth;
		private System.Windows.Forms.PictureBox PbStopBoth;
		private System.Windows.Forms.PictureBox PbPauseBoth;
		private System.Windows.Forms.Label LblDemo;
		public System.Windows.Forms.Timer TmrAnimateDisplayL;
		public System.Windows.Forms.Timer TmrAnimateDisplayR;
		private System.Windows.Forms.MenuItem MiActivate;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem MiloadDB;
		private System.Windows.Forms.MenuItem MiSaveDB;
		private System.Windows.Forms.SaveFileDialog saveFileDialog2;
		private System.Windows.Forms.OpenFileDialog openFileDialog3;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox8;

		/// <summary>
		/// These two public fields start as false and 0 by default.
		/// </summary>
		public bool loadMOrdner;
		public int lastSelNode;
		private System.Windows.Forms.MenuItem MiGetKey;
		private LEDButton.LEDButton LedBAutoFade;
		private System.Windows.Forms.Label label5;
		private LEDButton.LEDButton ledButton2;
		private LEDButton.LEDButton LedBFadeOut;
		private System.Windows.Forms.Label LblToolTip;
		private System.Windows.Forms.ComboBox CbSecToEnd;
		private System.Windows.Forms.ComboBox CbZahlDazu;
		/// <summary>
		/// Starts false until set.
		/// </summary>
		private bool setSelectionNumb = false;
		private System.Windows.Forms.Button BtnCorrectMusikord;
		private System.Windows.Forms.PictureBox PbTitelHochL;
		private System.Windows.Forms.PictureBox PbTitelRunterL;
		private System.Windows.Forms.PictureBox PbTitelRunterR;
		private System.Windows.Forms.PictureBox PbTitelHochR;
		private System.Windows.Forms.ContextMenu CmTvOwnFolder;
		private System.Windows.Forms.MenuItem MiOrdnerUmbenennen;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem MiAktualisieren;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem MiCreateFolder;
		private System.Windows.Forms.MenuItem MiAddTitles;
		private System.Windows.Forms.MenuItem MiDeleteFolder;
		private System.Windows.Forms.ContextMenu CmTvFolders;
		private System.Windows.Forms.MenuItem MiAktual;


		/// <summary>
		/// The constructor does nothing but call InitializeComponent, so all field initializers
		/// above have already run when that call begins.
		/// </summary>
		public FrmMain()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true for an explicit Dispose call and false when the finalizer runs,
			// and the components container is released only in the first case.
			if( disposing )
			{
				// components may still be null, so it is checked before Dispose is called on it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases and comes last, so the base Form finishes its own cleanup after
			// the components container is released.
			base.Dispose( disposing );
		}
	}
}
