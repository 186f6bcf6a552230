/*
 * A page editor for an HMI project. SE keeps every object in one flat Tool array, where each
 * Window tool opens a page and the tools after it, up to the next window, belong to that page. SF
 * is the canvas that shows one page at a time. Mouse and key events pass through LeftButtonDown,
 * MouseMoved and LeftButtonUp, which keep the static Selected flags and the drag state, resize
 * tools and repaint SF. Inserting, removing and reordering tools keeps each tool's Number, the
 * Selected flags and shape BaseObject indices aligned with the array slots. Projects load through
 * SE or a legacy binary import here, and save as XML or binary.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using RenlaRio;

namespace SolviRex
{
	/// <summary>
	/// The main editor window. It holds the engine, the canvas and the selection and drag state
	/// that every handler below reads and writes.
	/// </summary>
	public class ServoEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Drag mode. 0 means idle and -1 means a rubber-band selection. A positive value is a bit
		/// mask of the edges being moved: 1 is X1, 2 is X2, 4 is Y1 and 8 is Y2, so 15 moves the
		/// whole tool.
		/// </summary>
		public static int Dragging=0;
		/// <summary>
		/// Snap step in pixels. Coordinates snap through integer division, so with 5 a point at 23
		/// becomes 20, and -7 becomes -5 because the division truncates toward zero.
		/// </summary>
		public        int Grid = 5;
		/// <summary>
		/// The last snapped mouse position. MouseMoved advances it on every move, so each move
		/// applies only the change since the previous one.
		/// </summary>
		public static int DragX=0;
		public static int DragY=0;
		/// <summary>
		/// The snapped point where the left button went down. Together with DragX/DragY it spans
		/// the rubber-band rectangle.
		/// </summary>
		public static int Drag2X=0;
		public static int Drag2Y=0;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuFileOpen;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PropertyGrid propGrid;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// One flag per tool slot, parallel to SE.Tool, where 1 means selected. It must shift
		/// whenever tools shift (see ToolInsert, ToolRemove and ToolFlip). Its 1000 entries match
		/// the cap in ToolInsert.
		/// </summary>
		public static int[] Selected = new int[1000];
		public ServoForm SF;
		public  ServoEngine SE;
		/// <summary>
		/// Filled by PasswordRead and written back by PasswordWrite.
		/// </summary>
		public int Passcode;
		/// <summary>
		/// Tools made by Copy, each already offset 10 px, and the array that ClipboardRead refills
		/// from the system clipboard.
		/// </summary>
		public ToolBase[] ClipboardTools=null;
		/// <summary>
		/// Empty until a file is opened or saved. menuFileSave_Click prompts for a name while it is
		/// shorter than 2 characters.
		/// </summary>
		private string Filename = "";
		private PanelFrame panel1;
		private System.Windows.Forms.ToolBarButton buttonPrev;
		private System.Windows.Forms.ToolBarButton buttonNext;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton buttonDelete;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem menuFileSave;
		private System.Windows.Forms.ToolBarButton buttonCut;
		private System.Windows.Forms.ToolBarButton buttonCopy;
		private System.Windows.Forms.ToolBarButton buttonPaste;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuAlignTop;
		private System.Windows.Forms.MenuItem menuAlignBottom;
		private System.Windows.Forms.MenuItem menuAlignLeft;
		private System.Windows.Forms.MenuItem menuAlignRight;
		private System.Windows.Forms.MenuItem menuAlignHorz;
		private System.Windows.Forms.MenuItem menuAlignVert;
		private System.Windows.Forms.MenuItem menuAlignMiddle;
		private System.Windows.Forms.MenuItem menuAlignCenter;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuAlignFront;
		private System.Windows.Forms.MenuItem menuAlignBack;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.ToolBarButton buttonWindow;
		private System.Windows.Forms.MenuItem menuImport;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuSliderVert;
		private System.Windows.Forms.MenuItem menuSliderHorz;
		private System.Windows.Forms.MenuItem menuVarEdit;
		private System.Windows.Forms.MenuItem menuVarDisplay;
		private System.Windows.Forms.MenuItem menuButton;
		private System.Windows.Forms.MenuItem menuMeterVert;
		private System.Windows.Forms.MenuItem menuMeterHorz;
		private System.Windows.Forms.MenuItem menuMeterSpeed;
		private System.Windows.Forms.MenuItem menuMeterClock;
		private System.Windows.Forms.MenuItem menuLine;
		private System.Windows.Forms.MenuItem menuGraph;
		private System.Windows.Forms.MenuItem menuTerminal;
		private System.Windows.Forms.MenuItem menuBitArrayVert;
		private System.Windows.Forms.MenuItem menuBitArrayHorz;
		private System.Windows.Forms.MenuItem menuShapeStatic;
		private System.Windows.Forms.MenuItem menuPassword;
		private System.Windows.Forms.MenuItem menuJALTELIOBlockData;
		private System.Windows.Forms.MenuItem menuLabelList;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuMainCode;
		private System.Windows.Forms.ToolBarButton buttonAlignBack;
		private System.Windows.Forms.ToolBarButton buttonAlignLeft;
		private System.Windows.Forms.ToolBarButton buttonAlignRight;
		private System.Windows.Forms.ToolBarButton buttonAlignTop;
		private System.Windows.Forms.ToolBarButton buttonAlignBottom;
		private System.Windows.Forms.ToolBarButton buttonAlignHorz;
		private System.Windows.Forms.ToolBarButton buttonAlignVert;
		private System.Windows.Forms.ToolBarButton buttonAlignFront;
		private System.Windows.Forms.ToolBarButton buttonAlignMiddle;
		private System.Windows.Forms.ToolBarButton buttonAlignCenter;
		private System.Windows.Forms.MenuItem menuShapeBlink;
		private System.Windows.Forms.MenuItem menuShapeMove;
		private System.Windows.Forms.MenuItem menuFileSaveAs;
		private System.Windows.Forms.MenuItem menuTextBox;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuCharBox;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.MenuItem menuRadio;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menu3D;
		private System.Windows.Forms.MenuItem menuBitmap;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuTestOffline;
		private System.Windows.Forms.MenuItem menuCode;
		private System.Windows.Forms.MenuItem menuTeachPoint;
		private System.Windows.Forms.MenuItem menuRobotEditor;
		private System.Windows.Forms.MenuItem menuLog;
		private System.Windows.Forms.MenuItem menuStartCode;
		private System.Windows.Forms.MenuItem menuEndCode;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuExcel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TreeView Tree;
		private System.Windows.Forms.MenuItem menuOpenBinary;
		private System.Windows.Forms.Splitter splitter2;

		

		/// <summary>
		/// The engine is configured first, but SF exists only after InitializeComponent, so SF's
		/// settings and event hooks come after that call. Tool[0] must exist before PageSwitch(1),
		/// which reads the page's window tool for the canvas size.
		/// </summary>
		public ServoEditor()
		{
			SE = new ServoEngine();
			SE.Development=1;
			SE.VarCount = 0;
			// Clears every slot, not just the used ones, because Selected is static.
			for (int i=0; i<1000; i++) Selected[i] = 0;
			InitializeComponent();
			SF.Development=1;

			SF.MouseDown     += new MouseEventHandler(this.SF_MouseDown);
			SF.MouseUp       += new MouseEventHandler(this.SF_MouseUp);
			SF.MouseMove     += new MouseEventHandler(this.SF_MouseMove);
			// These fire from tool controls hosted on SF. Their coordinates are relative to the
			// tool, so the handlers below convert them to canvas coordinates.
			SF.OnToolMouseDown  += new MouseEventHandler(this.ToolMouseDown);
			SF.OnToolMouseUp    += new MouseEventHandler(this.ToolMouseUp);
			SF.OnToolMouseMove  += new MouseEventHandler(this.ToolMouseMove);
			// A new project starts as page 1: a single window with no tools on it.
			SE.Tool[0] = new ToolWindow(0);
			SE.ToolCount = 1;
			this.PageSwitch(1);
			this.UpdateTree();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		
		/// <summary>
		/// Besides layout, this wires shared handlers. Save As uses menuFileSave_Click and the
		/// old-binary menu uses menuFileOpen_Click, and both handlers tell the cases apart by
		/// sender. Both scroll bars share one Scroll handler. KeyPreview lets the form see keys
		/// before the focused control.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServoEditor));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Variables");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Windows");
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuFileOpen = new System.Windows.Forms.MenuItem();
            this.menuFileSave = new System.Windows.Forms.MenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuOpenBinary = new System.Windows.Forms.MenuItem();
            this.menuImport = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuShapeStatic = new System.Windows.Forms.MenuItem();
            this.menuShapeMove = new System.Windows.Forms.MenuItem();
            this.menuShapeBlink = new System.Windows.Forms.MenuItem();
            this.menuLine = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuButton = new System.Windows.Forms.MenuItem();
            this.menuRadio = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuMeterVert = new System.Windows.Forms.MenuItem();
            this.menuMeterHorz = new System.Windows.Forms.MenuItem();
            this.menuMeterClock = new System.Windows.Forms.MenuItem();
            this.menuMeterSpeed = new System.Windows.Forms.MenuItem();
            this.menuVarDisplay = new System.Windows.Forms.MenuItem();
            this.menuVarEdit = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuSliderVert = new System.Windows.Forms.MenuItem();
            this.menuSliderHorz = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuBitArrayVert = new System.Windows.Forms.MenuItem();
            this.menuBitArrayHorz = new System.Windows.Forms.MenuItem();
            this.menuGraph = new System.Windows.Forms.MenuItem();
            this.menuTerminal = new System.Windows.Forms.MenuItem();
            this.menuPassword = new System.Windows.Forms.MenuItem();
            this.menuLabelList = new System.Windows.Forms.MenuItem();
            this.menuTextBox = new System.Windows.Forms.MenuItem();
            this.menu3D = new System.Windows.Forms.MenuItem();
            this.menuBitmap = new System.Windows.Forms.MenuItem();
            this.menuCode = new System.Windows.Forms.MenuItem();
            this.menuLog = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuJALTELIOBlockData = new System.Windows.Forms.MenuItem();
            this.menuCharBox = new System.Windows.Forms.MenuItem();
            this.menuRobotEditor = new System.Windows.Forms.MenuItem();
            this.menuTeachPoint = new System.Windows.Forms.MenuItem();
            this.menuExcel = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuAlignTop = new System.Windows.Forms.MenuItem();
            this.menuAlignMiddle = new System.Windows.Forms.MenuItem();
            this.menuAlignBottom = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuAlignLeft = new System.Windows.Forms.MenuItem();
            this.menuAlignCenter = new System.Windows.Forms.MenuItem();
            this.menuAlignRight = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuAlignHorz = new System.Windows.Forms.MenuItem();
            this.menuAlignVert = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuAlignFront = new System.Windows.Forms.MenuItem();
            this.menuAlignBack = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuMainCode = new System.Windows.Forms.MenuItem();
            this.menuStartCode = new System.Windows.Forms.MenuItem();
            this.menuEndCode = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuTestOffline = new System.Windows.Forms.MenuItem();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.buttonPrev = new System.Windows.Forms.ToolBarButton();
            this.buttonWindow = new System.Windows.Forms.ToolBarButton();
            this.buttonNext = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.buttonCut = new System.Windows.Forms.ToolBarButton();
            this.buttonCopy = new System.Windows.Forms.ToolBarButton();
            this.buttonPaste = new System.Windows.Forms.ToolBarButton();
            this.buttonDelete = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignLeft = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignCenter = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignRight = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignTop = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignMiddle = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignBottom = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignHorz = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignVert = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignFront = new System.Windows.Forms.ToolBarButton();
            this.buttonAlignBack = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.propGrid = new System.Windows.Forms.PropertyGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Tree = new System.Windows.Forms.TreeView();
            this.panel1 = new PanelFrame();
            this.SF = new ServoForm();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.label1 = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem5,
            this.menuItem4,
            this.menuItem2,
            this.menuItem10,
            this.menuItem15});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.menuItem6,
            this.menuOpenBinary,
            this.menuImport});
            this.menuItem1.Text = "&File";
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Index = 0;
            this.menuFileOpen.Text = "&Open";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Index = 1;
            this.menuFileSave.Text = "&Save";
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.Index = 2;
            this.menuFileSaveAs.Text = "Save &As";
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 3;
            this.menuItem6.Text = "-";
            // 
            // menuOpenBinary
            // 
            this.menuOpenBinary.Index = 4;
            this.menuOpenBinary.Text = "Import Old &Binary SolviRex File";
            this.menuOpenBinary.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // menuImport
            // 
            this.menuImport.Index = 5;
            this.menuImport.Text = "&Import Old PMAC Programmer File";
            this.menuImport.Click += new System.EventHandler(this.menuImport_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem13,
            this.menuItem11,
            this.menuItem14,
            this.menuVarDisplay,
            this.menuVarEdit,
            this.menuItem17,
            this.menuItem18,
            this.menuGraph,
            this.menuTerminal,
            this.menuPassword,
            this.menuLabelList,
            this.menuTextBox,
            this.menu3D,
            this.menuBitmap,
            this.menuCode,
            this.menuLog,
            this.menuItem12});
            this.menuItem5.Text = "&Insert Objects";
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 0;
            this.menuItem13.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuShapeStatic,
            this.menuShapeMove,
            this.menuShapeBlink,
            this.menuLine});
            this.menuItem13.Text = "&Shapes";
            // 
            // menuShapeStatic
            // 
            this.menuShapeStatic.Index = 0;
            this.menuShapeStatic.Text = "&Static Shape";
            this.menuShapeStatic.Click += new System.EventHandler(this.menuShapeStatic_Click);
            // 
            // menuShapeMove
            // 
            this.menuShapeMove.Index = 1;
            this.menuShapeMove.Text = "&Moving Shape";
            this.menuShapeMove.Click += new System.EventHandler(this.menuShape_Click);
            // 
            // menuShapeBlink
            // 
            this.menuShapeBlink.Index = 2;
            this.menuShapeBlink.Text = "&Blinking Shape";
            this.menuShapeBlink.Click += new System.EventHandler(this.menuShape_Click);
            // 
            // menuLine
            // 
            this.menuLine.Index = 3;
            this.menuLine.Text = "&Line";
            this.menuLine.Click += new System.EventHandler(this.menuLine_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 1;
            this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuButton,
            this.menuRadio});
            this.menuItem11.Text = "&Buttons";
            // 
            // menuButton
            // 
            this.menuButton.Index = 0;
            this.menuButton.Text = "&Pushbutton";
            this.menuButton.Click += new System.EventHandler(this.menuButton_Click);
            // 
            // menuRadio
            // 
            this.menuRadio.Index = 1;
            this.menuRadio.Text = "&Radio Buttons";
            this.menuRadio.Click += new System.EventHandler(this.menuRadio_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 2;
            this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuMeterVert,
            this.menuMeterHorz,
            this.menuMeterClock,
            this.menuMeterSpeed});
            this.menuItem14.Text = "&Meters";
            // 
            // menuMeterVert
            // 
            this.menuMeterVert.Index = 0;
            this.menuMeterVert.Text = "&Vertical Bar";
            this.menuMeterVert.Click += new System.EventHandler(this.menuMeterVert_Click);
            // 
            // menuMeterHorz
            // 
            this.menuMeterHorz.Index = 1;
            this.menuMeterHorz.Text = "&Horizontal Bar";
            this.menuMeterHorz.Click += new System.EventHandler(this.menuMeterHorz_Click);
            // 
            // menuMeterClock
            // 
            this.menuMeterClock.Index = 2;
            this.menuMeterClock.Text = "&Clock";
            this.menuMeterClock.Click += new System.EventHandler(this.menuMeterClock_Click);
            // 
            // menuMeterSpeed
            // 
            this.menuMeterSpeed.Index = 3;
            this.menuMeterSpeed.Text = "&Speedometer";
            this.menuMeterSpeed.Click += new System.EventHandler(this.menuMeterSpeed_Click);
            // 
            // menuVarDisplay
            // 
            this.menuVarDisplay.Index = 3;
            this.menuVarDisplay.Text = "&Variable (Display Only)";
            this.menuVarDisplay.Click += new System.EventHandler(this.menuVarDisplay_Click);
            // 
            // menuVarEdit
            // 
            this.menuVarEdit.Index = 4;
            this.menuVarEdit.Text = "Variable (&Editable)";
            this.menuVarEdit.Click += new System.EventHandler(this.menuVarEdit_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 5;
            this.menuItem17.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSliderVert,
            this.menuSliderHorz});
            this.menuItem17.Text = "&Slider Bar";
            // 
            // menuSliderVert
            // 
            this.menuSliderVert.Index = 0;
            this.menuSliderVert.Text = "&Vertical Slider Bar";
            this.menuSliderVert.Click += new System.EventHandler(this.menuSliderVert_Click);
            // 
            // menuSliderHorz
            // 
            this.menuSliderHorz.Index = 1;
            this.menuSliderHorz.Text = "&Horizontal Slider Bar";
            this.menuSliderHorz.Click += new System.EventHandler(this.menuSliderHorz_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 6;
            this.menuItem18.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuBitArrayVert,
            this.menuBitArrayHorz});
            this.menuItem18.Text = "&Bit Array";
            // 
            // menuBitArrayVert
            // 
            this.menuBitArrayVert.Index = 0;
            this.menuBitArrayVert.Text = "&Vertical Bit Array";
            this.menuBitArrayVert.Click += new System.EventHandler(this.menuBitArrayVert_Click);
            // 
            // menuBitArrayHorz
            // 
            this.menuBitArrayHorz.Index = 1;
            this.menuBitArrayHorz.Text = "&Horizontal Bit Array";
            this.menuBitArrayHorz.Click += new System.EventHandler(this.menuBitArrayHorz_Click);
            // 
            // menuGraph
            // 
            this.menuGraph.Index = 7;
            this.menuGraph.Text = "&Graph";
            this.menuGraph.Click += new System.EventHandler(this.menuGraph_Click);
            // 
            // menuTerminal
            // 
            this.menuTerminal.Index = 8;
            this.menuTerminal.Text = "&Terminal Window";
            this.menuTerminal.Click += new System.EventHandler(this.menuTerminal_Click);
            // 
            // menuPassword
            // 
            this.menuPassword.Index = 9;
            this.menuPassword.Text = "&Password Control";
            this.menuPassword.Click += new System.EventHandler(this.menuPassword_Click);
            // 
            // menuLabelList
            // 
            this.menuLabelList.Index = 10;
            this.menuLabelList.Text = "Label List";
            this.menuLabelList.Click += new System.EventHandler(this.menuLabelList_Click);
            // 
            // menuTextBox
            // 
            this.menuTextBox.Index = 11;
            this.menuTextBox.Text = "Te&xtBox";
            this.menuTextBox.Click += new System.EventHandler(this.menuTextBox_Click);
            // 
            // menu3D
            // 
            this.menu3D.Index = 12;
            this.menu3D.Text = "&3D Window";
            this.menu3D.Click += new System.EventHandler(this.menu3D_Click);
            // 
            // menuBitmap
            // 
            this.menuBitmap.Index = 13;
            this.menuBitmap.Text = "Bitmap";
            this.menuBitmap.Click += new System.EventHandler(this.menuBitmap_Click);
            // 
            // menuCode
            // 
            this.menuCode.Index = 14;
            this.menuCode.Text = "&Code";
            this.menuCode.Click += new System.EventHandler(this.menuCode_Click);
            // 
            // menuLog
            // 
            this.menuLog.Index = 15;
            this.menuLog.Text = "&Log";
            this.menuLog.Click += new System.EventHandler(this.menuLog_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 16;
            this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuJALTELIOBlockData,
            this.menuCharBox,
            this.menuRobotEditor,
            this.menuTeachPoint,
            this.menuExcel});
            this.menuItem12.Text = "Company Specific Controls";
            this.menuItem12.Visible = false;
            // 
            // menuJALTELIOBlockData
            // 
            this.menuJALTELIOBlockData.Index = 0;
            this.menuJALTELIOBlockData.Text = "JALTELIO Blocking Data";
            this.menuJALTELIOBlockData.Click += new System.EventHandler(this.menuJALTELIOBlockData_Click);
            // 
            // menuCharBox
            // 
            this.menuCharBox.Index = 1;
            this.menuCharBox.Text = "Character Box";
            this.menuCharBox.Click += new System.EventHandler(this.menuCharBox_Click);
            // 
            // menuRobotEditor
            // 
            this.menuRobotEditor.Index = 2;
            this.menuRobotEditor.Text = "QUAVEFEN RobotScript Editor";
            this.menuRobotEditor.Click += new System.EventHandler(this.menuRobotEditor_Click);
            // 
            // menuTeachPoint
            // 
            this.menuTeachPoint.Index = 3;
            this.menuTeachPoint.Text = "QUAVEFEN TeachPoint Editor";
            this.menuTeachPoint.Click += new System.EventHandler(this.menuTeachPoint_Click);
            // 
            // menuExcel
            // 
            this.menuExcel.Index = 4;
            this.menuExcel.Text = "QUAVEFEN Excel Process";
            this.menuExcel.Click += new System.EventHandler(this.menuExcel_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuAlignTop,
            this.menuAlignMiddle,
            this.menuAlignBottom,
            this.menuItem7,
            this.menuAlignLeft,
            this.menuAlignCenter,
            this.menuAlignRight,
            this.menuItem8,
            this.menuAlignHorz,
            this.menuAlignVert,
            this.menuItem9,
            this.menuAlignFront,
            this.menuAlignBack});
            this.menuItem4.Text = "&Align Objects";
            // 
            // menuAlignTop
            // 
            this.menuAlignTop.Index = 0;
            this.menuAlignTop.Text = "Align &Top Edges";
            this.menuAlignTop.Click += new System.EventHandler(this.menuAlignTop_Click);
            // 
            // menuAlignMiddle
            // 
            this.menuAlignMiddle.Index = 1;
            this.menuAlignMiddle.Text = "Align &Middles (Vertical)";
            this.menuAlignMiddle.Click += new System.EventHandler(this.menuAlignMiddle_Click);
            // 
            // menuAlignBottom
            // 
            this.menuAlignBottom.Index = 2;
            this.menuAlignBottom.Text = "Align &Bottom Edges";
            this.menuAlignBottom.Click += new System.EventHandler(this.menuAlignBottom_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 3;
            this.menuItem7.Text = "-";
            // 
            // menuAlignLeft
            // 
            this.menuAlignLeft.Index = 4;
            this.menuAlignLeft.Text = "Align &Left Edges";
            this.menuAlignLeft.Click += new System.EventHandler(this.menuAlignLeft_Click);
            // 
            // menuAlignCenter
            // 
            this.menuAlignCenter.Index = 5;
            this.menuAlignCenter.Text = "Align &Centers (Horizontal)";
            this.menuAlignCenter.Click += new System.EventHandler(this.menuAlignCenter_Click);
            // 
            // menuAlignRight
            // 
            this.menuAlignRight.Index = 6;
            this.menuAlignRight.Text = "Align &Right Edges";
            this.menuAlignRight.Click += new System.EventHandler(this.menuAlignRight_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 7;
            this.menuItem8.Text = "-";
            // 
            // menuAlignHorz
            // 
            this.menuAlignHorz.Index = 8;
            this.menuAlignHorz.Text = "Space Evenly &Horizontaly";
            this.menuAlignHorz.Click += new System.EventHandler(this.menuAlignHorz_Click);
            // 
            // menuAlignVert
            // 
            this.menuAlignVert.Index = 9;
            this.menuAlignVert.Text = "Space Evenly &Vertically";
            this.menuAlignVert.Click += new System.EventHandler(this.menuAlignVert_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 10;
            this.menuItem9.Text = "-";
            // 
            // menuAlignFront
            // 
            this.menuAlignFront.Index = 11;
            this.menuAlignFront.Text = "Bring to &Front";
            this.menuAlignFront.Click += new System.EventHandler(this.menuAlignFront_Click);
            // 
            // menuAlignBack
            // 
            this.menuAlignBack.Index = 12;
            this.menuAlignBack.Text = "&Send to Back";
            this.menuAlignBack.Click += new System.EventHandler(this.menuAlignBack_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem3});
            this.menuItem2.Text = "&Variables";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 0;
            this.menuItem3.Text = "&Variable List";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 4;
            this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuMainCode,
            this.menuStartCode,
            this.menuEndCode});
            this.menuItem10.Text = "&Code";
            // 
            // menuMainCode
            // 
            this.menuMainCode.Index = 0;
            this.menuMainCode.Text = "&Main Program Code";
            this.menuMainCode.Click += new System.EventHandler(this.menuMainCode_Click);
            // 
            // menuStartCode
            // 
            this.menuStartCode.Index = 1;
            this.menuStartCode.Text = "&Start Program Code";
            this.menuStartCode.Click += new System.EventHandler(this.menuStartCode_Click);
            // 
            // menuEndCode
            // 
            this.menuEndCode.Index = 2;
            this.menuEndCode.Text = "&End Program Code";
            this.menuEndCode.Click += new System.EventHandler(this.menuEndCode_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 5;
            this.menuItem15.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuTestOffline});
            this.menuItem15.Text = "&Test";
            // 
            // menuTestOffline
            // 
            this.menuTestOffline.Index = 0;
            this.menuTestOffline.Text = "Test this project Offline";
            this.menuTestOffline.Click += new System.EventHandler(this.menuTestOffline_Click);
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.buttonPrev,
            this.buttonWindow,
            this.buttonNext,
            this.toolBarButton1,
            this.buttonCut,
            this.buttonCopy,
            this.buttonPaste,
            this.buttonDelete,
            this.toolBarButton2,
            this.buttonAlignLeft,
            this.buttonAlignCenter,
            this.buttonAlignRight,
            this.buttonAlignTop,
            this.buttonAlignMiddle,
            this.buttonAlignBottom,
            this.buttonAlignHorz,
            this.buttonAlignVert,
            this.buttonAlignFront,
            this.buttonAlignBack});
            this.toolBar1.ButtonSize = new System.Drawing.Size(36, 36);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(628, 44);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.Wrappable = false;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // buttonPrev
            // 
            this.buttonPrev.ImageIndex = 14;
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.ToolTipText = "Go To Previous Window";
            // 
            // buttonWindow
            // 
            this.buttonWindow.ImageIndex = 16;
            this.buttonWindow.Name = "buttonWindow";
            this.buttonWindow.ToolTipText = "Add/Remove Windows";
            // 
            // buttonNext
            // 
            this.buttonNext.ImageIndex = 15;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.ToolTipText = "Go To Next Window";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // buttonCut
            // 
            this.buttonCut.ImageIndex = 10;
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.ToolTipText = "Cut Selected Object(s)";
            // 
            // buttonCopy
            // 
            this.buttonCopy.ImageIndex = 11;
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.ToolTipText = "Copy Selected Object(s) to ClipBoard";
            // 
            // buttonPaste
            // 
            this.buttonPaste.ImageIndex = 12;
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.ToolTipText = "Paste Object(s) from ClipBoard";
            // 
            // buttonDelete
            // 
            this.buttonDelete.ImageIndex = 13;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.ToolTipText = "Delete Selected Object(s)";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // buttonAlignLeft
            // 
            this.buttonAlignLeft.ImageIndex = 0;
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            this.buttonAlignLeft.ToolTipText = "Align Left Edges";
            // 
            // buttonAlignCenter
            // 
            this.buttonAlignCenter.ImageIndex = 1;
            this.buttonAlignCenter.Name = "buttonAlignCenter";
            this.buttonAlignCenter.ToolTipText = "Align Centers";
            // 
            // buttonAlignRight
            // 
            this.buttonAlignRight.ImageIndex = 2;
            this.buttonAlignRight.Name = "buttonAlignRight";
            this.buttonAlignRight.ToolTipText = "Align Right Edges";
            // 
            // buttonAlignTop
            // 
            this.buttonAlignTop.ImageIndex = 3;
            this.buttonAlignTop.Name = "buttonAlignTop";
            this.buttonAlignTop.ToolTipText = "Align Top Edges";
            // 
            // buttonAlignMiddle
            // 
            this.buttonAlignMiddle.ImageIndex = 4;
            this.buttonAlignMiddle.Name = "buttonAlignMiddle";
            this.buttonAlignMiddle.ToolTipText = "Align Middles";
            // 
            // buttonAlignBottom
            // 
            this.buttonAlignBottom.ImageIndex = 5;
            this.buttonAlignBottom.Name = "buttonAlignBottom";
            this.buttonAlignBottom.ToolTipText = "Align Bottom Edges";
            // 
            // buttonAlignHorz
            // 
            this.buttonAlignHorz.ImageIndex = 6;
            this.buttonAlignHorz.Name = "buttonAlignHorz";
            this.buttonAlignHorz.ToolTipText = "Space Evenly Horizontally";
            // 
            // buttonAlignVert
            // 
            this.buttonAlignVert.ImageIndex = 7;
            this.buttonAlignVert.Name = "buttonAlignVert";
            this.buttonAlignVert.ToolTipText = "Space Evenly Vertically";
            // 
            // buttonAlignFront
            // 
            this.buttonAlignFront.ImageIndex = 8;
            this.buttonAlignFront.Name = "buttonAlignFront";
            this.buttonAlignFront.ToolTipText = "Bring to Front";
            // 
            // buttonAlignBack
            // 
            this.buttonAlignBack.ImageIndex = 9;
            this.buttonAlignBack.Name = "buttonAlignBack";
            this.buttonAlignBack.ToolTipText = "Send to Back";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.imageList1.Images.SetKeyName(0, "TAlignFront.bmp");
            this.imageList1.Images.SetKeyName(1, "TAlignBack.bmp");
            this.imageList1.Images.SetKeyName(2, "TAlignBack.bmp");
            this.imageList1.Images.SetKeyName(3, "TAlignBack.bmp");
            this.imageList1.Images.SetKeyName(4, "TAlignHSpacing.bmp");
            this.imageList1.Images.SetKeyName(5, "TAlignLeft.bmp");
            this.imageList1.Images.SetKeyName(6, "TAlignCenter.bmp");
            this.imageList1.Images.SetKeyName(7, "TAlignRight.bmp");
            this.imageList1.Images.SetKeyName(8, "TAlignTop.bmp");
            this.imageList1.Images.SetKeyName(9, "TAlignMiddle.bmp");
            this.imageList1.Images.SetKeyName(10, "TAlignBottom.bmp");
            this.imageList1.Images.SetKeyName(11, "TAlignHSpacing.bmp");
            this.imageList1.Images.SetKeyName(12, "TAlignVSpacing.bmp");
            this.imageList1.Images.SetKeyName(13, "TAlignFront.bmp");
            this.imageList1.Images.SetKeyName(14, "TAlignBack.bmp");
            this.imageList1.Images.SetKeyName(15, "");
            this.imageList1.Images.SetKeyName(16, "");
            // 
            // propGrid
            // 
            this.propGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.propGrid.LineColor = System.Drawing.Color.LightSteelBlue;
            this.propGrid.Location = new System.Drawing.Point(412, 44);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new System.Drawing.Size(216, 358);
            this.propGrid.TabIndex = 3;
            this.propGrid.ViewForeColor = System.Drawing.Color.Blue;
            this.propGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propGrid_PropertyValueChanged);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(405, 44);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(7, 358);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Tree);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 44);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(114, 358);
            this.panel2.TabIndex = 8;
            // 
            // Tree
            // 
            this.Tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tree.BackColor = System.Drawing.Color.White;
            this.Tree.FullRowSelect = true;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            treeNode1.Name = "Node0";
            treeNode1.Text = "Variables";
            treeNode2.Name = "NodeWindows";
            treeNode2.Text = "Windows";
            this.Tree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.Tree.Size = new System.Drawing.Size(118, 358);
            this.Tree.TabIndex = 0;
            this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.SF);
            this.panel1.Controls.Add(this.hScrollBar1);
            this.panel1.Controls.Add(this.vScrollBar1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(114, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(298, 358);
            this.panel1.TabIndex = 6;
            // 
            // SF
            // 
            this.SF.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.SF.BackColor = System.Drawing.SystemColors.Control;
            this.SF.Location = new System.Drawing.Point(7, 43);
            this.SF.Name = "SF";
            this.SF.Size = new System.Drawing.Size(314, 265);
            this.SF.TabIndex = 4;
            this.SF.Paint += new System.Windows.Forms.PaintEventHandler(this.SF_Paint);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.LargeChange = 50;
            this.hScrollBar1.Location = new System.Drawing.Point(5, 337);
            this.hScrollBar1.Maximum = 1000;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(266, 17);
            this.hScrollBar1.SmallChange = 10;
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.TabStop = true;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.LargeChange = 50;
            this.vScrollBar1.Location = new System.Drawing.Point(272, 0);
            this.vScrollBar1.Maximum = 1000;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 354);
            this.vScrollBar1.SmallChange = 10;
            this.vScrollBar1.TabIndex = 2;
            this.vScrollBar1.TabStop = true;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Blue;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(344, 32);
            this.label1.TabIndex = 1;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Paint += new System.Windows.Forms.PaintEventHandler(this.label1_Paint);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter2.Location = new System.Drawing.Point(114, 44);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(7, 358);
            this.splitter2.TabIndex = 9;
            this.splitter2.TabStop = false;
            // 
            // ServoEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(628, 402);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.propGrid);
            this.Controls.Add(this.toolBar1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "ServoEditor";
            this.Text = "SolviRex HMI Development";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.ServoEditor_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ServoEditor_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ServoEditor_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// Windows Forms and the clipboard calls used by Copy and Paste need a single-threaded
		/// apartment.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new ServoEditor());
		}

		/// <summary>
		/// Rebuilds the tree from SE. Variable nodes are keyed by their index. Tool nodes are keyed
		/// by index plus 10000, which Tree_AfterSelect and SelectedToolsChanged rely on to map a
		/// node back to a slot. For example, tools [Window "Main", Button "Go", Window "Setup"]
		/// give "WIN1: Main" with child key 10001 "Button: Go", then "WIN2: Setup" with key 10002.
		/// </summary>
		public void UpdateTree()
		{
			int    i,j;
			TreeNode node1=null;
			TreeNode node2=null;
			TreeNode node3=null;
			TypeEnum DT=TypeEnum.Window;

			// The roots are recreated in a fixed order, so Tree.Nodes[1] is always the Windows
			// branch that SelectedToolsChanged colours.
			Tree.Nodes.Clear();
			node1 = Tree.Nodes.Insert(0,"Variables");
			for (i=0; i<SE.VarCount; i++)
			{
				node1.Nodes.Add(i.ToString(),SE.V[i].Name);
			}
			node2 = Tree.Nodes.Insert(1,"Windows");
			j=1;
			for (i=0; i<SE.ToolCount; i++)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Window)
				{
					node3 = node2.Nodes.Add(String.Format("{0:D}",i+10000),"WIN"+j.ToString()+": "+SE.Tool[i].Text);
					j++;
				}
				else
				{
					// A non-window tool placed before any window has no page node to hang under,
					// so it is left out of the tree.
					if (node3 != null)
					{
						DT = (TypeEnum)(SE.Tool[i].Type);
						node3.Nodes.Add(String.Format("{0:D}",i+10000),DT.ToString().Trim()+": "+SE.Tool[i].Text);
					}
				}
			}
		}


		/// <summary>
		/// Imports the legacy binary layout. It reads a 256-byte header, a record count stored as
		/// one less than the real count, then per record a type id and fixed fields, then the
		/// variable block. Only ids 1 to 10 are parsed into tools. For any other id, only the id
		/// itself is consumed.
		/// </summary>
		private void FileOldOpen()
		{
			int i,j,k,t;
			double d;
			System.Drawing.Color clr;
			int am,vr,vc,td,ai,val1,val2,tmp;
			string s;
			ToolShape TS;
			ToolButton TB;
			string fname;
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Title = "SolviRex HMI - Select Project File to Open";
			openFileDialog1.Filter = "SolviRex Files (*.ss)|*.ss|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				fname = openFileDialog1.FileName;
				int oldToolCount = SE.ToolCount;	// the project in memory goes only once a file is chosen
				SE.ToolCount     = 0;
				SE.VarCount      = 0;
				// Tools are deactivated before their slots are cleared, so their controls leave
				// the canvas.
				for (i=0;i<oldToolCount;i++) SE.Tool[i].DeActivate();
				for (i=0;i<oldToolCount;i++) SE.Tool[i] = null;
				BinaryReader BR = new BinaryReader(File.OpenRead(fname));
				FileIO FIO = new FileIO();
				try
				{

				// The header text is read only to advance past it.
				FIO.ReadFixedLengthString(BR,256);
				// The stored value is one less than the number of records. A stored 4 means 5
				// records follow.
				am = BR.ReadInt32()+1;
				for (j=0; j<am; j++)
				{
					td = BR.ReadInt32();
					if ((td >= 1) && (td <= 10))
					{
						switch (td)
						{
							case 1: SE.Tool[SE.ToolCount] = new ToolWindow(SE.ToolCount); break;
							case 2: SE.Tool[SE.ToolCount] = new ToolShape(SE.ToolCount); break;
							case 3: SE.Tool[SE.ToolCount] = new ToolButton(SE.ToolCount); break;
							case 4: SE.Tool[SE.ToolCount] = new ToolMeter(SE.ToolCount); break;
							case 5: SE.Tool[SE.ToolCount] = new ToolVarDisplay(SE.ToolCount); break;
							case 6: SE.Tool[SE.ToolCount] = new ToolLine(SE.ToolCount); break;
							case 7: SE.Tool[SE.ToolCount] = new ToolSlider(SE.ToolCount); break;
							case 8: SE.Tool[SE.ToolCount] = new ToolBitArray(SE.ToolCount); break;
							case 9: SE.Tool[SE.ToolCount] = new ToolVarEdit(SE.ToolCount); break;
							case 10: SE.Tool[SE.ToolCount] = new ToolGraph(SE.ToolCount); break;
						}
						SE.Tool[SE.ToolCount].Persistent = 0;
						SE.Tool[SE.ToolCount].Shape = BR.ReadInt32();
						SE.Tool[SE.ToolCount].X1 = BR.ReadInt32();
						SE.Tool[SE.ToolCount].Y1 = BR.ReadInt32();
						SE.Tool[SE.ToolCount].X2 = BR.ReadInt32();
						SE.Tool[SE.ToolCount].Y2 = BR.ReadInt32();
						SE.Tool[SE.ToolCount].Angle = BR.ReadInt32();
						// An action selector kept for the per-type handling after the record is
						// read: motion type for shapes, action kind for buttons.
						ai = BR.ReadInt32();
						SE.Tool[SE.ToolCount].XAdjust = BR.ReadInt32();
						SE.Tool[SE.ToolCount].YAdjust = BR.ReadInt32();

						// Four packed ints follow: pen 1, pen 2, brush 1, brush 2. The low 4 bits
						// pick a palette colour. For the two pens, the value divided by 16, plus
						// 1, is the thickness. For example, 37 gives thickness 37/16+1 = 3 and
						// colour 37%16 = 5, which is Red.
						for (i=0;i<4;i++)
						{
							k = BR.ReadInt32();
							if (i == 0) SE.Tool[SE.ToolCount].Thickness1 = k/16+1;
							if (i == 1) SE.Tool[SE.ToolCount].Thickness2 = k/16+1;
							k %= 16;
							switch (k)
							{
								case 0: clr = System.Drawing.Color.Black; break;
								case 1: clr = System.Drawing.Color.DarkGray; break;
								case 2: clr = System.Drawing.Color.Gray; break;
								case 3: clr = System.Drawing.Color.LightGray; break;
								case 4: clr = System.Drawing.Color.White; break;
								case 5: clr = System.Drawing.Color.Red; break;
								case 6: clr = System.Drawing.Color.Orange; break;
								case 7: clr = System.Drawing.Color.Yellow; break;
								case 8: clr = System.Drawing.Color.GreenYellow; break;
								case 9: clr = System.Drawing.Color.Lime; break;
								case 10: clr = System.Drawing.Color.Aqua; break;
								case 11: clr = System.Drawing.Color.Aquamarine; break;
								case 12: clr = System.Drawing.Color.DeepSkyBlue; break;
								case 13: clr = System.Drawing.Color.Blue; break;
								case 14: clr = System.Drawing.Color.Violet; break;
								case 15: clr = System.Drawing.Color.Transparent; break;
								default: clr = System.Drawing.Color.Black; break;
							}
							if (i == 0) SE.Tool[SE.ToolCount].Pen1 = clr;
							if (i == 1) SE.Tool[SE.ToolCount].Pen2 = clr;
							if (i == 2) SE.Tool[SE.ToolCount].Brush1 = clr;
							if (i == 3) SE.Tool[SE.ToolCount].Brush2 = clr;
						}
						SE.Tool[SE.ToolCount].Font = BR.ReadInt32();
						// The order matters. Old 1 must become 8 before old 0 becomes 1; reversed,
						// a 0 would turn into 1 and then into 8.
						if (SE.Tool[SE.ToolCount].Font == 1) SE.Tool[SE.ToolCount].Font = 8;  // OLD FONT numbers.
						if (SE.Tool[SE.ToolCount].Font == 0) SE.Tool[SE.ToolCount].Font = 1;
						SE.Tool[SE.ToolCount].Justification = BR.ReadInt32();
						SE.Tool[SE.ToolCount].Precision = BR.ReadInt32();
						val1 = BR.ReadInt32();
						val2 = BR.ReadInt32();
						vr = BR.ReadInt32();
						vc = BR.ReadInt32();
						// Counts the variable references. A negative vr means none. vc counts only
						// when vr is also present, so vr=12, vc=-1 gives one VarRef and vr=-1,
						// vc=3 gives none.
						t = 0;
						if (vr >= 0) t = 1;
						if ((vr >= 0) && (vc >= 0)) t = 2;
						if (t == 0) SE.Tool[SE.ToolCount].VarRef = null;
						if (t == 1) SE.Tool[SE.ToolCount].VarRef = new VarRefStruct[1];
						if (t == 2) SE.Tool[SE.ToolCount].VarRef = new VarRefStruct[2];

						// Every field is read whether or not a VarRef exists, so the stream stays
						// aligned with the fixed record layout.
						tmp = BR.ReadInt32();  // Highlighting
						if (t >= 1) SE.Tool[SE.ToolCount].VarRef[0].VarBit1 = tmp;
						tmp = BR.ReadInt32(); 
						// Slider bars and editable variables always get a bit length of 0,
						// whatever the file says.
						if (SE.Tool[SE.ToolCount].Type == (int)TypeEnum.SliderBar) tmp=0;
						if (SE.Tool[SE.ToolCount].Type == (int)TypeEnum.VariableEdit) tmp=0;
						if (t >= 1) SE.Tool[SE.ToolCount].VarRef[0].VarBitLength = tmp;
						tmp = BR.ReadInt32();
						if (t >= 2) SE.Tool[SE.ToolCount].VarRef[1].VarBit1 = tmp;
						tmp = BR.ReadInt32();
						if (t >= 2) SE.Tool[SE.ToolCount].VarRef[1].VarBitLength = tmp;
						BR.ReadBytes(4);    // Color2
						// The old single maximum becomes a linear scale. Raw 0 to 1 maps to 0 to
						// d. For example, d=250 makes raw 0.5 show as 125.
						d  = BR.ReadDouble();
						if (t >= 1)
						{
							SE.Tool[SE.ToolCount].VarRef[0].VarEnableScale = 1;
							SE.Tool[SE.ToolCount].VarRef[0].VarRawMin = 0;
							SE.Tool[SE.ToolCount].VarRef[0].VarRawMax = 1;
							SE.Tool[SE.ToolCount].VarRef[0].VarScaledMin = 0;
							SE.Tool[SE.ToolCount].VarRef[0].VarScaledMax = d;
						}
						d  = BR.ReadDouble();
						if (t >= 2)
						{
							SE.Tool[SE.ToolCount].VarRef[1].VarEnableScale = 1;
							SE.Tool[SE.ToolCount].VarRef[1].VarRawMin = 0;
							SE.Tool[SE.ToolCount].VarRef[1].VarRawMax = 1;
							SE.Tool[SE.ToolCount].VarRef[1].VarScaledMin = 0;
							SE.Tool[SE.ToolCount].VarRef[1].VarScaledMax = d;
						}
						// The value read here becomes the second reference's VarCombine, which
						// only exists when both references were present.
						tmp = BR.ReadInt32();   // Pallette
						if (t >= 1)
						{
							SE.Tool[SE.ToolCount].VarRef[0].VarNumber  = vr;
							SE.Tool[SE.ToolCount].VarRef[0].VarCombine = 0;
							SE.Tool[SE.ToolCount].VarRef[0].Pen        = System.Drawing.Color.Black;
						}
						if (t >= 2)
						{
							SE.Tool[SE.ToolCount].VarRef[1].VarNumber  = vc;
							SE.Tool[SE.ToolCount].VarRef[1].VarCombine = tmp;
							SE.Tool[SE.ToolCount].VarRef[1].Pen        = System.Drawing.Color.Black;
						}
						BR.ReadBytes(4);   // Mark
						SE.Tool[SE.ToolCount].MaxValue = BR.ReadDouble();
						SE.Tool[SE.ToolCount].MinValue = BR.ReadDouble();
						SE.Tool[SE.ToolCount].Text     = FIO.ReadFixedLengthString(BR,256);
						SE.Tool[SE.ToolCount].Text2    = FIO.ReadFixedLengthString(BR,256);
						// s holds the action text used by button commands and file actions. The
						// following variable name is read and discarded.
						s              = FIO.ReadFixedLengthString(BR,256);
						FIO.ReadFixedLengthString(BR,256);  // Variable

						// Text colours are taken from the pens, because the old format stores no
						// separate text colour.
						SE.Tool[SE.ToolCount].EnableHighlight = 2;
						SE.Tool[SE.ToolCount].TextColor1 = SE.Tool[SE.ToolCount].Pen1;
						SE.Tool[SE.ToolCount].TextColor2 = SE.Tool[SE.ToolCount].Pen2;
						// For shapes, ai sets the motion type with val1 as maximum, val2 as
						// minimum and Precision as the base. For buttons, ai 0 runs command s, 1
						// sets the variable numbered Precision to val1, 2 goes to page val1, and 3
						// opens file s. An ai outside 0 to 3 leaves these at their defaults.
						switch (SE.Tool[SE.ToolCount].Type)
							{
								case (int)TypeEnum.Shape:
									TS = (ToolShape)SE.Tool[SE.ToolCount];
									if (ai==0) TS.MotionType = 0;
									if (ai==1) TS.MotionType = 1;
									if (ai==2) TS.MotionType = 2;
									if (ai==3) TS.MotionType = 3;
									TS.MotionMin  = val2;
									TS.MotionMax  = val1;
									TS.MotionBase = TS.Precision;
									break;

								case (int)TypeEnum.Button:
									TB = (ToolButton)SE.Tool[SE.ToolCount];
									if (ai==0) TB.ButtonAction.Command = s;
									if (ai==1)
									{
										TB.ButtonAction.VarToSet = TB.Precision;
										TB.ButtonAction.ValToSet = val1;
									}
									if (ai==2) TB.ButtonAction.NewPage = val1;
									if (ai==3) TB.ButtonAction.NewFile = s;
									break;

								// Variable displays are given invisible outlines.
								case (int)TypeEnum.VariableDisplay:
									SE.Tool[SE.ToolCount].Pen1 = System.Drawing.Color.Transparent;
									SE.Tool[SE.ToolCount].Pen2 = System.Drawing.Color.Transparent;
									break;
							}
						SE.ToolCount++;
					}
				}

				// The variable block follows the last tool record. A type above 99 gets device
				// type 0, anything else gets 1. Each name is a 33-byte fixed string followed by 3
				// skipped bytes.
				SE.VarCount = BR.ReadInt32();
				for (j=0;j<SE.VarCount; j++)
				{
					SE.V[j].Type          = BR.ReadInt32();
					if (SE.V[j].Type > 99)
						SE.V[j].DeviceType = 0;
					else
						SE.V[j].DeviceType = 1;
					SE.V[j].DeviceAddress = -1;
					SE.V[j].Number        = BR.ReadInt32();
					SE.V[j].IndexVar      = BR.ReadInt32();
					SE.V[j].IndexAmount   = BR.ReadInt32();
					SE.V[j].Value         = BR.ReadDouble();
					SE.V[j].Status        = BR.ReadInt32();
					SE.V[j].Name          = FIO.ReadFixedLengthString(BR,33);
					SE.V[j].Query         = SE.V[j].Name;
					SE.V[j].AlwaysQuery   = 0;
					BR.ReadBytes(3);
				}
				// The old format carries no program code, so any code left from the previous
				// project is cleared.
				SE.MainCodeType = 0;
				SE.MainCode = "";
				}
				catch
				{
					// The file name is shown as the message body and the title names the error.
					MessageBox.Show(fname,"Error reading file", MessageBoxButtons.OK);
					if (SE.ToolCount == 0) { SE.Tool[0] = new ToolWindow(0); SE.ToolCount = 1; }	// no page read: a new project's page
				}

				BR.Close();
			}
		}

		/// <summary>
		/// Writes the binary project format in the order header string, version, tool count, each
		/// tool's own Save, the variables field by field, then the code strings. A reader must
		/// consume them in exactly this order. With UpdateFilename 1 it confirms, retitles the
		/// window and remembers the name; any other value writes silently.
		/// </summary>
		private void FileSave(string fname, int UpdateFilename)
		{
			int i;
			string s;
			int nVersion = 1000006;
			BinaryWriter BW = new BinaryWriter(File.OpenWrite(fname));

			s = "SolviRex HMI Version 1.00";
            BW.Write(s);
			BW.Write(nVersion);
			BW.Write(SE.ToolCount);
			for(i=0;i<SE.ToolCount;i++) SE.Tool[i].Save(BW);
			BW.Write(SE.VarCount);
			for (i=0;i<SE.VarCount;i++)
			{
                BW.Write(SE.V[i].DeviceType);
                BW.Write(SE.V[i].DeviceAddress);
				BW.Write(SE.V[i].Type);
				BW.Write(SE.V[i].Number);
				BW.Write(SE.V[i].IndexVar);
				BW.Write(SE.V[i].IndexAmount);
				BW.Write(SE.V[i].Value);
                BW.Write(SE.V[i].StringValue);
                BW.Write(SE.V[i].ValueType);
				BW.Write(SE.V[i].Name);
				BW.Write(SE.V[i].Query);
				BW.Write(SE.V[i].AlwaysQuery);
			}
			BW.Write(SE.MainCodeType);
			BW.Write(SE.MainCode);
			BW.Write(SE.MainAssemblies);
			BW.Write(SE.MainUsings);
			BW.Write(SE.StartCode);
			BW.Write(SE.EndCode);
			BW.Close();
			if (UpdateFilename == 1)
			{
				MessageBox.Show(fname,"File saved successfully.",MessageBoxButtons.OK);
				this.Text = "SolviRex HMI Development - ["+fname+"]";
				Filename = fname;
			}
		}


		/// <summary>
		/// Writes the XML project: a SolviRexProject root holding GlobalSettings, Variables and
		/// Tools. Settings and variable fields still at the defaults tested below are left out, so
		/// a reader must assume those defaults when an element is absent. A variable's Name is
		/// always written. Value uses six decimals, so 2.5 is written as 2.500000.
		/// </summary>
		private void FileSaveXML(string fname, int UpdateFilename)
		{
			int i;
			System.Xml.XmlTextWriter TW;
			try
			{
				// If the writer cannot be created, the user is told and nothing changes, including
				// Filename and the window title.
				TW = new System.Xml.XmlTextWriter(fname,System.Text.Encoding.UTF8);
			}
			catch
			{
				MessageBox.Show("FILE SAVE ERROR: The file ["+fname+"] could not be saved.");
				return;
			}
			TW.Formatting = System.Xml.Formatting.Indented;
			TW.Namespaces = false;
			TW.WriteStartDocument();
			TW.WriteStartElement("","SolviRexProject","");
			TW.WriteStartElement("","GlobalSettings","");
			TW.WriteElementString("Version","XML File Version 1.00");
			if (SE.MainCodeType != 0) TW.WriteElementString("MainCodeType",SE.MainCodeType.ToString());
			if (SE.MainCode         != "") TW.WriteElementString("MainCode",         SE.MainCode);
			if (SE.MainAssemblies   != "") TW.WriteElementString("MainAssemblies",   SE.MainAssemblies);
			if (SE.MainUsings       != "") TW.WriteElementString("MainUsings",       SE.MainUsings);
			if (SE.StartCode        != "") TW.WriteElementString("StartCode",        SE.StartCode);
			if (SE.EndCode          != "") TW.WriteElementString("EndCode",          SE.EndCode);
			TW.WriteEndElement();
			TW.WriteStartElement("","Variables","");
			for (i=0;i<SE.VarCount;i++)
			{
				TW.WriteStartElement("","Variable","");
				TW.WriteElementString("Name",SE.V[i].Name);
				if (SE.V[i].DeviceType           != 0)   TW.WriteElementString("DeviceType",SE.V[i].DeviceType.ToString());
                if (SE.V[i].DeviceAddress        != -1)  TW.WriteElementString("DeviceAddress",  SE.V[i].DeviceAddress.ToString());
				if (SE.V[i].Type                 != 0)   TW.WriteElementString("Type",           SE.V[i].Type.ToString());
				if (SE.V[i].Number               != 0)   TW.WriteElementString("Number",         SE.V[i].Number.ToString());
				if (SE.V[i].IndexVar             != -1)  TW.WriteElementString("IndexVar",       SE.V[i].IndexVar.ToString());
				if (SE.V[i].IndexAmount          != 0)   TW.WriteElementString("IndexAmount",    SE.V[i].IndexAmount.ToString());
				if (SE.V[i].Value                != 0.0) TW.WriteElementString("Value",          SE.V[i].Value.ToString("F6"));
				if (SE.V[i].StringValue          != "0.00")  TW.WriteElementString("StringValue",    SE.V[i].StringValue);
				if (SE.V[i].ValueType            != 0)   TW.WriteElementString("ValueType",     SE.V[i].ValueType.ToString());
				if (SE.V[i].Query                != "")  TW.WriteElementString("Query",          SE.V[i].Query);
				if (SE.V[i].AlwaysQuery          != 0)   TW.WriteElementString("AlwaysQuery",    SE.V[i].AlwaysQuery.ToString());
				TW.WriteEndElement();
			}
			TW.WriteEndElement();
			TW.WriteStartElement("","Tools","");
			// Each tool writes its own element, in array order, so page membership survives
			// through the window tools' positions.
			for(i=0;i<SE.ToolCount;i++) SE.Tool[i].SaveXml(TW);
			TW.WriteEndElement();
			TW.WriteEndElement();
			TW.Flush();
			TW.Close();
			// This matches FileSave: only a value of 1 confirms and updates the title and
			// Filename, which is how menuTestOffline_Click writes a temporary copy without
			// renaming the project.
			if (UpdateFilename == 1)
			{
				MessageBox.Show(fname,"File saved successfully.",MessageBoxButtons.OK);
				this.Text = "SolviRex HMI Development - ["+fname+"]";
				Filename = fname;
			}
		}


		/// <summary>
		/// Derives an integer from the ProductId registry value. It tries the CurrentVersion key
		/// first and the Windows NT key if that yields fewer than 5 characters. OpenSubKey returns
		/// null for a missing key, and the resulting exception falls into the catch, which leaves
		/// an empty string.
		/// </summary>
		private int ComputerID()
		{
			int i, total=-1;
			string s;
			Microsoft.Win32.RegistryKey T;

			s="";
			T = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion",false);
			try
			{
				s = (string)T.GetValue("ProductId","");
			}
			catch
			{
				s = "";
			}			
			T = null;
			if(s.Length<5)
			{
				T = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion",false);
				try
				{
					s = (string)T.GetValue("ProductId","");
				}
				catch
				{
					s = "";
				}			
				T = null;
			}
			if(s.Length < 5) return -1;

			// A weighted sum starting at -1, where each character code is multiplied by its
			// distance from the end. For "ABCDE": 65*5+66*4+67*3+68*2+69*1 = 995, so the result is
			// 994.
			for (i=0;i<s.Length;i++)
			{
				total += (int)(s[i]) * (s.Length-i);
			}
			if (total <= 0) return -1;
			return total;
		}

		/// <summary>
		/// Returns 0 when P matches the value computed from ComputerID, and -1 otherwise, including
		/// when either P or the ID is not positive.
		/// </summary>
		private int PasswordCheck(int P)
		{
			int CID;

			CID = ComputerID();
			if (P  <= 0) return -1;
			if (CID <= 0) return -1;
			if (P != (int)((3.1415926535897932384626433832795 * CID + CID % 2222 * 5.0) * 9.0)) return -1;
			return 0;
		}

		/// <summary>
		/// Loads the first int of Password.bin in the program folder. If the file cannot be opened,
		/// Passcode keeps its current value.
		/// </summary>
		private void PasswordRead()
		{
			BinaryReader BR;
			try
			{
				BR = new BinaryReader(File.OpenRead(Application.StartupPath+"\\Password.bin"));
			}
			catch
			{
				return;
			}
			Passcode = BR.ReadInt32();
			BR.Close();
		}

		/// <summary>
		/// Stores Passcode as a single int in Password.bin. If the file cannot be opened, nothing
		/// is written.
		/// </summary>
		private void PasswordWrite()
		{
			BinaryWriter BR;
			try
			{
				BR = new BinaryWriter(File.OpenWrite(Application.StartupPath+"\\Password.bin"));
			}
			catch
			{
				return;
			}
			BR.Write(Passcode);
			BR.Close();
		}

		/// <summary>
		/// Shows page NewPage (1-based) on SF. pi is the slot of the page's window and pj the slot
		/// of the next window, or ToolCount for the last page. The window tool's X1/Y1 give the
		/// canvas size, Brush1 the background colour, and Text2 a background image path. For tools
		/// [W, A, B, W, C] and page 1, pi=0 and pj=3, so B and then A are activated.
		/// </summary>
		public void PageSwitch(int NewPage)
		{
			int i, pi, pj;
			
			SE.Page = NewPage;
			SF.SuspendLayout();

			// Every control is removed first, so only this page's tools and the persistent ones
			// end up on the canvas.
			for (i=0; i<SE.ToolCount; i++) SE.Tool[i].DeActivate();
			pi = SE.GetPageIndex(SE.Page);
			pj = SE.GetPageIndex(SE.Page + 1);
			if (pj == -1) pj = SE.ToolCount;
			SF.Width  = SE.Tool[pi].X1;
			SF.Height = SE.Tool[pi].Y1;
			label1.Width  = SE.Tool[pi].X1;
			label1.Height = 35;
			SF.BackColor = SE.Tool[pi].Brush1;
			if (SF.BackgroundImage != null) SF.BackgroundImage.Dispose();	// the last page's picture
			if (SE.Tool[pi].Text2.Length>2)
			{
				try
				{
					// A path of 2 characters or fewer counts as no image. An unreadable file also
					// leaves no image rather than failing the page switch.
					SF.BackgroundImage = Image.FromFile(SE.Tool[pi].Text2);
				}
				catch
				{
					SF.BackgroundImage = null;
				}
			}
			else SF.BackgroundImage = null;

			// Persistent tools appear on every page. The loop stops above slot 0, which is always
			// the first window.
			for(i=SE.ToolCount-1;i>0; i--)
			{
				if (SE.Tool[i].Persistent == 1) SE.Tool[i].Activate(SF);
			}
			for(i=pj-1;i>pi; i--)
			{
				// The Active check keeps a persistent tool on this page from being activated
				// twice.
				if (!SE.Tool[i].Active) SE.Tool[i].Activate(SF);
			}
			// Layout is resumed without forcing a layout pass; the invalidations then repaint both
			// the canvas and the title strip.
			SF.ResumeLayout(false);
			SF.Invalidate(false);
			label1.Invalidate();
		}


		/// <summary>
		/// The sender control's Name holds the tool's slot as decimal text. Adding the tool's X1/Y1
		/// turns tool-relative coordinates into canvas coordinates, so a click at (4,6) on a tool
		/// at (100,50) becomes (104,56).
		/// </summary>
		public void ToolMouseDown(object sender, MouseEventArgs e)
		{
			int i;
			Control C = (Control)sender;

			i = Convert.ToInt32(C.Name);
			ToolBase T = SE.Tool[i];
			this.LeftButtonDown(T.X1+e.X, T.Y1+e.Y);
		}

		/// <summary>
		/// Ends the drag the same way a release on the bare canvas does.
		/// </summary>
		public void ToolMouseUp(object sender, MouseEventArgs e)
		{
			int i;
			Control C = (Control)sender;

			i = Convert.ToInt32(C.Name);
			ToolBase T = SE.Tool[i];
			this.LeftButtonUp();
		}

		/// <summary>
		/// Uses the same slot lookup and offset as ToolMouseDown, so moves over a tool control
		/// continue a drag that began on the canvas.
		/// </summary>
		public void ToolMouseMove(object sender, MouseEventArgs e)
		{
			Control C = (Control)sender;
			int i = Convert.ToInt32(C.Name);
			ToolBase T = SE.Tool[i];
			this.MouseMoved(T.X1+e.X, T.Y1+e.Y);

		}

		private void SF_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left) this.LeftButtonDown(e.X,e.Y);
		}
		
		private void SF_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left) this.LeftButtonUp();
		}

		/// <summary>
		/// SF.Capture is set while a button is held after a press on the canvas, so plain hovering
		/// does nothing.
		/// </summary>
		private void SF_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (SF.Capture) this.MouseMoved(e.X, e.Y);
		}

		/// <summary>
		/// Decides the drag mode from the click position and updates the selection. With Shift
		/// held, an empty click keeps the existing selection and a hit adds to it.
		/// </summary>
		private void LeftButtonDown(int X, int Y)
		{
			int i, n, j;
			Boolean Shift = false;

			if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) Shift = true;

			// Windows are dropped from the selection first, so a selected page can never be moved
			// or resized by dragging.
			for (i=0;i<SE.ToolCount;i++)
				if (SE.Tool[i].Type == (int)TypeEnum.Window) Selected[i]=0;
			
			
			Dragging = 0;
			for (i=0;i<SE.ToolCount;i++)
			{
				if (Selected[i]==1)
				{
					// Within 2 px of a selected tool's box, the whole tool moves. Otherwise, a
					// band 2 to 10 px outside an edge sets that edge's bit, and a corner sets two
					// bits. For a tool spanning X 100 to 200 and Y 50 to 80, a click at (95,60)
					// gives 1 and a click at (205,85) gives 2|8 = 10.
					if ((X >= SE.Tool[i].X1-2) && (X <= SE.Tool[i].X2+2) && (Y >= SE.Tool[i].Y1-2) && (Y <= SE.Tool[i].Y2+2))
						Dragging=15;
					else
					{
						if ((Y >= SE.Tool[i].Y1-10) && (Y <= SE.Tool[i].Y2+10))
						{
							if ((X >= SE.Tool[i].X1-10) && (X <= SE.Tool[i].X1-2))
								Dragging |= 1;
							if ((X >= SE.Tool[i].X2+2)  && (X <= SE.Tool[i].X2+10))
								Dragging |= 2;
						}
						if ((X >= SE.Tool[i].X1-10) && (X <= SE.Tool[i].X2+10))
						{
							if ((Y >= SE.Tool[i].Y1-10) && (Y <= SE.Tool[i].Y1-2))
								Dragging |= 4;
							if ((Y >= SE.Tool[i].Y2+2)  && (Y <= SE.Tool[i].Y2+10))
								Dragging |= 8;
						}
					}
				}
			}
			if ((Dragging == 0) && (Shift==false))
				for (i=0;i<SE.ToolCount;i++) Selected[i]=0;

			if (Dragging == 0)
			{
				j=0;
				n=0;
				// j counts the windows passed so far, giving each tool's page number. When boxes
				// overlap, the last matching tool in array order wins.
				for (i=0;i<SE.ToolCount;i++)
				{
					if (SE.Tool[i].Type == (int)TypeEnum.Window) j++;
					else
						if ((j == SE.Page) || (SE.Tool[i].Persistent == 1))
						{
							if ((X >= SE.Tool[i].X1-2) && (X <= SE.Tool[i].X2+2) && (Y >= SE.Tool[i].Y1-2) && (Y <= SE.Tool[i].Y2+2))
								n=i;
						}
				}
				// Slot 0 is never chosen by a click, since n starts at 0 and a hit must raise it.
				if (n>0) Selected[n]=1;
				j=0;
				for (i=0;i<SE.ToolCount;i++)
					if (Selected[i]==1) j++;
				// If anything is selected, the whole selection moves. Otherwise the drag becomes a
				// rubber-band selection.
				if (j>0) Dragging=15; else Dragging=-1;
			}
			// The anchor is snapped so the rubber band and move deltas start on the grid.
			DragX = (X/Grid)*Grid;
			DragY = (Y/Grid)*Grid;
			Drag2X=DragX;
			Drag2Y=DragY;
			SF.Invalidate();
			SelectedToolsChanged();
		}
	
		/// <summary>
		/// Finishes a drag. For a rubber band, every tool on the current page, or persistent, whose
		/// box lies entirely inside the normalised rectangle is added to the selection.
		/// </summary>
		public void LeftButtonUp()
		{
			int x1 = Math.Min(DragX,Drag2X);
			int x2 = Math.Max(DragX,Drag2X);
			int y1 = Math.Min(DragY,Drag2Y);
			int y2 = Math.Max(DragY,Drag2Y);
			int i, j, n;

			if (Dragging==-1)
			{
				n=0;
				for (i=0;i<SE.ToolCount;i++)
				{
					if (SE.Tool[i].Type == (int)TypeEnum.Window) n++;
					else
						if ((n == SE.Page) || (SE.Tool[i].Persistent == 1))
						{
							if ((SE.Tool[i].X1 >= x1) && (SE.Tool[i].X2 <= x2) && (SE.Tool[i].Y1 >= y1) && (SE.Tool[i].Y2 <= y2))
								Selected[i]=1;
						}
				}
				j=0;
				for (i=0;i<SE.ToolCount;i++)
					if (Selected[i]==1) j++;
				// A click on empty canvas, with no movement and nothing selected, selects the
				// page's window, so the property grid shows the page settings.
				if ((j==0) && (DragX == Drag2X) && (DragY == Drag2Y))
				{
					i = SE.GetPageIndex(SE.Page);
					if ((i>=0) && (i < SE.ToolCount)) Selected[i]=1;
				}
			}

			Dragging = 0;
			SF.Invalidate();
			SelectedToolsChanged();
			// Focus returns to the canvas so that ProcessCmdKey and the KeyDown handler accept the
			// next keys.
			SF.Focus();
		}

		/// <summary>
		/// Applies mouse motion to the selected tools' flagged edges and snaps the result again.
		/// With Grid 5, DragX 100 and the mouse at 113, X snaps to 110 for a delta of 10, and an X1
		/// of 42 becomes (52/5)*5 = 50. An edge that crosses its opposite is clamped to it, so a
		/// box never turns inside out.
		/// </summary>
		private void MouseMoved(int X, int Y)
		{
			int i,x1,x2,y1,y2;
			X = (X/Grid)*Grid;
			Y = (Y/Grid)*Grid;

			if (Dragging > 0)
			{
				for (i=0;i<SE.ToolCount;i++)
				{
					if (Selected[i]==1)
					{
						x1 = SE.Tool[i].X1;
						x2 = SE.Tool[i].X2;
						y1 = SE.Tool[i].Y1;
						y2 = SE.Tool[i].Y2;
						if ((Dragging & 1) > 0) x1 = ((x1+(X-DragX))/Grid)*Grid;
						if ((Dragging & 2) > 0) x2 = ((x2+(X-DragX))/Grid)*Grid;
						if ((Dragging & 4) > 0) y1 = ((y1+(Y-DragY))/Grid)*Grid;
						if ((Dragging & 8) > 0) y2 = ((y2+(Y-DragY))/Grid)*Grid;
						if (x2 < x1) x2 = x1;
						if (y2 < y1) y2 = y1;
						SE.Tool[i].Resize(x1,y1,x2,y2);
					}
				}
				propGrid.Refresh();
			}
			// During a rubber band (-1), only the repaint happens; SF_Paint draws the rectangle
			// from DragX/DragY and Drag2X/Drag2Y.
			if (Dragging != 0)
			{
				SF.Invalidate();
				SF.Update();
			}
			// The stored point moves to the new one, so the next move applies only its own delta.
			DragX = X;
			DragY = Y;
		}

		/// <summary>
		/// Arrow keys are normally used for focus navigation and never reach KeyDown. While the
		/// canvas has focus, they are sent to the KeyDown handler instead and reported as handled.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (SF.ContainsFocus)
			{
				switch (keyData)
				{
					case Keys.Left:
					case Keys.Right:
					case Keys.Up:
					case Keys.Down:
						ServoEditor_KeyDown(SF, new KeyEventArgs(keyData));
						return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}


		/// <summary>
		/// Keys act only while the canvas has focus. Ctrl+X copies, then deletes. Escape clears the
		/// selection. Arrows move selected non-window tools by a fixed 5 px, regardless of Grid.
		/// PageUp and PageDown rotate by 5 degrees and wrap, so 358 becomes 3 and 2 becomes 357;
		/// exactly 360 is left as is.
		/// </summary>
		private void ServoEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int i, j;

			if (!SF.ContainsFocus) return;

			switch (e.KeyCode)
			{
				case Keys.C:
					if (e.Control) Copy();
					break;
				case Keys.V:
					if (e.Control) Paste();
					break;
				case Keys.X:
					if (e.Control) {Copy(); Delete();}
					break;
				case Keys.Delete:
					Delete();
					break;
				case Keys.W:
					break;
			}

			
			j=0;
			if (e.KeyCode == Keys.Escape)
			{
				for (i=0;i<SE.ToolCount;i++) Selected[i]=0;
				SelectedToolsChanged();
				j=1;
			}
			else
			{
				for (i=0;i<SE.ToolCount;i++)
				{
					// Only tool types numbered above Window are moved or rotated, so a selected
					// page is left alone.
					if ((Selected[i]==1) && (SE.Tool[i].Type > (int)TypeEnum.Window))
					{
						if (e.KeyCode == Keys.Left)  {SE.Tool[i].Resize(SE.Tool[i].X1-5, SE.Tool[i].Y1, SE.Tool[i].X2-5, SE.Tool[i].Y2); j=1;}
						if (e.KeyCode == Keys.Right) {SE.Tool[i].Resize(SE.Tool[i].X1+5, SE.Tool[i].Y1, SE.Tool[i].X2+5, SE.Tool[i].Y2); j=1;}
						if (e.KeyCode == Keys.Up)    {SE.Tool[i].Resize(SE.Tool[i].X1, SE.Tool[i].Y1-5, SE.Tool[i].X2, SE.Tool[i].Y2-5); j=1;}
						if (e.KeyCode == Keys.Down)  {SE.Tool[i].Resize(SE.Tool[i].X1, SE.Tool[i].Y1+5, SE.Tool[i].X2, SE.Tool[i].Y2+5); j=1;}
						if (e.KeyCode == Keys.PageUp)    {SE.Tool[i].Angle = SE.Tool[i].Angle+5.0; if (SE.Tool[i].Angle>360.0) SE.Tool[i].Angle=SE.Tool[i].Angle-360.0; j=1;}
						if (e.KeyCode == Keys.PageDown)  {SE.Tool[i].Angle = SE.Tool[i].Angle-5.0; if (SE.Tool[i].Angle<0.0) SE.Tool[i].Angle=SE.Tool[i].Angle+360.0; j=1;}
					}
				}
			}
			// j marks that something changed, so the canvas and the property grid refresh only
			// then.
			if (j==1)
			{
				SF.Invalidate();
				SF.Update();
				propGrid.Refresh();
				e.Handled = true;
			}
		}

		private void ServoEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Prev and Next clamp the page to 1 and GetMaxPages. They clear the selection, because
		/// selected slots on the old page would otherwise stay highlighted in the grid. For Cut,
		/// the copy test runs before the delete test, so the tools are on the clipboard before they
		/// go.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			int i;

			if (e.Button == buttonPrev)
			{
				SE.Page--;
				if (SE.Page<=1) SE.Page=1;
				for (i=0;i<1000;i++) Selected[i]=0;
				PageSwitch(SE.Page);
				propGrid.SelectedObjects = null;
			}

			if (e.Button == buttonWindow)
			{
				DlgWindow DW = new DlgWindow(this);
				DW.ShowDialog();
				// The window dialog can add or remove pages, so the page is shown again and the
				// tree rebuilt.
				PageSwitch(SE.Page);
				this.UpdateTree();
			}
			if (e.Button == buttonNext)
			{
				i = SE.GetMaxPages();
				SE.Page++;
				if (SE.Page >= i) SE.Page=i;
				for (i=0;i<1000;i++) Selected[i]=0;
				PageSwitch(SE.Page);
				propGrid.SelectedObjects = null;
			}

			if (e.Button == buttonCopy  || e.Button == buttonCut)  Copy();
			if (e.Button == buttonPaste)                           Paste();
			if (e.Button == buttonDelete|| e.Button == buttonCut)  Delete();
			if (e.Button == buttonAlignLeft)                       menuAlignLeft_Click(null,null);
			if (e.Button == buttonAlignMiddle)                     menuAlignMiddle_Click(null,null);
			if (e.Button == buttonAlignRight)                      menuAlignRight_Click(null,null);
			if (e.Button == buttonAlignTop)                        menuAlignTop_Click(null,null);
			if (e.Button == buttonAlignCenter)                     menuAlignCenter_Click(null,null);
			if (e.Button == buttonAlignBottom)                     menuAlignBottom_Click(null,null);
			if (e.Button == buttonAlignHorz)                       menuAlignHorz_Click(null,null);
			if (e.Button == buttonAlignVert)                       menuAlignVert_Click(null,null);
			if (e.Button == buttonAlignFront)                      menuAlignFront_Click(null,null);
			if (e.Button == buttonAlignBack)                       menuAlignBack_Click(null,null);
		}

		/// <summary>
		/// Draws the page title and an "n of m" counter on the blue strip. The local SF here is a
		/// StringFormat, not the canvas.
		/// </summary>
		private void label1_Paint(object sender, PaintEventArgs e)
		{
			int i;
			Rectangle rect = new Rectangle();
			Font TitleFont,scrnFont;
			StringFormat SF = new StringFormat();

			rect.X = 0;
			rect.Y = 0;
			rect.Width  = label1.Width;
			rect.Height = label1.Height;

			TitleFont = new Font("Arial", 14);
			SF.Alignment     = StringAlignment.Center;
			SF.LineAlignment = StringAlignment.Center;
			i=0;
			int nPage=0;
			// Stops at the SE.Page-th window. If no such window exists, i ends at ToolCount and
			// the lookup below throws, so the catch shows the prompt text instead.
			for (i=0;i<SE.ToolCount;i++)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Window) nPage++;
				if (nPage == SE.Page) break;
			}
			try
			{
				e.Graphics.DrawString(SE.Tool[i].Text, TitleFont, Brushes.White, rect, SF);
			}
			catch
			{
				e.Graphics.DrawString("Select File-->Open to Begin...", TitleFont, Brushes.White, rect, SF);
			}
			TitleFont.Dispose();

			scrnFont = new Font("Arial", 8);
			SF.Alignment     = StringAlignment.Near;
			SF.LineAlignment = StringAlignment.Near;
			e.Graphics.DrawString(String.Format("{0:D} of {1:D}", SE.Page, SE.GetMaxPages()), scrnFont, Brushes.White, rect, SF);
			scrnFont.Dispose();
			SF.Dispose();
		}

		/// <summary>
		/// Saves the project as TestProgram.ss in the working folder without renaming the project,
		/// then starts ServoHMI.exe on that file. Dispose releases only this process handle; the
		/// started program keeps running.
		/// </summary>
		private void menuTestOffline_Click(object sender, System.EventArgs e)
		{
			this.FileSaveXML("TestProgram.ss",0);
			Process ExecProcess;

			ExecProcess = new Process();
			ExecProcess.StartInfo.FileName = "ServoHMI.exe";
			ExecProcess.StartInfo.Arguments = "TestProgram.ss";
			ExecProcess.Start();
			ExecProcess.Dispose();
		}

		/// <summary>
		/// The dialog edits the engine's variables in place through ParentEngine, so only the tree
		/// needs rebuilding afterwards.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			DlgVariables DV = new DlgVariables();
				
			DV.ParentEngine = SE;
			DV.ShowDialog();
			this.UpdateTree();
		}

		/// <summary>
		/// Serves both Open, which reads XML through SE.FileOpenXML, and the old-binary menu, which
		/// uses SE.FileOpen. A return value of 0 means success. Only then is Filename set and each
		/// tool linked to SE and SF. Cancelling changes nothing except the cleared selection. After
		/// a load attempt, page 1 is shown and the tree rebuilt either way.
		/// </summary>
		private void menuFileOpen_Click(object sender, System.EventArgs e)
		{
			int i;
			string fname;

			for (i=0;i<1000;i++) Selected[i]=0;
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Title = "SolviRex HMI - Select Project File to Open";
			openFileDialog1.Filter = "SolviRex Files (*.ss)|*.ss|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.FileName = this.Filename;
			if(openFileDialog1.ShowDialog() != DialogResult.OK) { openFileDialog1.Dispose(); return; }

			fname = openFileDialog1.FileName;
			openFileDialog1.Dispose();

			if ((sender==menuOpenBinary) && (SE.FileOpen(fname) == 0))
			{
				Filename = fname;
				for(i=0;i<SE.ToolCount;i++) SE.Tool[i].LinkToParent(SE, SF);
				this.Text = "SolviRex HMI Development - ["+Filename+"]";
			}
			if ((sender==menuFileOpen) && (SE.FileOpenXML(fname) == 0))
			{
				Filename = fname;
				for(i=0;i<SE.ToolCount;i++) SE.Tool[i].LinkToParent(SE, SF);
				this.Text = "SolviRex HMI Development - ["+Filename+"]";
			}
			PageSwitch(1);
			this.UpdateTree();
		}

		/// <summary>
		/// Save As, or a project with no usable name, asks for a file. Cancelling returns without
		/// writing. Every path writes XML.
		/// </summary>
		private void menuFileSave_Click(object sender, System.EventArgs e)
		{

			if ((sender==menuFileSaveAs) || (Filename.Length < 2))
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();

				saveFileDialog1.Title = "SolviRex HMI - Select Project File to Save";
				saveFileDialog1.Filter = "SolviRex Files (*.ss)|*.ss|All files (*.*)|*.*";
				saveFileDialog1.FilterIndex = 1;
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.FileName = this.Filename;
				if(saveFileDialog1.ShowDialog() != DialogResult.OK) return;
				// Filename is set before the write, so a later plain Save targets the chosen file
				// even if this write reported an error.
				Filename = saveFileDialog1.FileName;
			}
			this.FileSaveXML(Filename,1);
		}

		private void menuImport_Click(object sender, System.EventArgs e)
		{
			int    i;

			for (i=0;i<1000;i++) Selected[i] = 0;
			SF.Hide();		// no page to paint while the file is read
			this.FileOldOpen();
			// Tools built by FileOldOpen have no engine or canvas link yet, so each is linked
			// before the first page is shown.
			for (i=0;i<SE.ToolCount;i++) SE.Tool[i].LinkToParent(SE, SF);
			SF.Show();
			PageSwitch(1);
			this.UpdateTree();
		}

		/// <summary>
		/// Changes to code, assemblies, usings and code type are kept only when the dialog ends
		/// with OK.
		/// </summary>
		private void menuMainCode_Click(object sender, System.EventArgs e)
		{
			DlgEditCode D = new DlgEditCode(SE.MainCode, SE.MainAssemblies, SE.MainUsings, SE.MainCodeType);
			D.Text = "Main Program Code";
			if (D.ShowDialog() == DialogResult.OK)
			{
				SE.MainCode         = D.textBox1.Text;
				SE.MainAssemblies   = D.textBox2.Text;
				SE.MainUsings       = D.textBox3.Text;
				SE.MainCodeType     = D.comboBox1.SelectedIndex;
			}

		}

		/// <summary>
		/// Only the code text can change here. The shared assemblies, usings and code type are
		/// shown but disabled.
		/// </summary>
		private void menuStartCode_Click(object sender, System.EventArgs e)
		{
			DlgEditCode D = new DlgEditCode(SE.StartCode, SE.MainAssemblies, SE.MainUsings, SE.MainCodeType);
			D.Text = "Start Program Code";
			D.textBox2.Enabled = false;
			D.textBox3.Enabled = false;
			D.comboBox1.Enabled = false;
			if (D.ShowDialog() == DialogResult.OK) SE.StartCode = D.textBox1.Text;
		}

		/// <summary>
		/// Uses the same dialog as the start code, for the end code.
		/// </summary>
		private void menuEndCode_Click(object sender, System.EventArgs e)
		{
			DlgEditCode D = new DlgEditCode(SE.EndCode, SE.MainAssemblies, SE.MainUsings, SE.MainCodeType);
			D.Text = "End Program Code";
			D.textBox2.Enabled = false;
			D.textBox3.Enabled = false;
			D.comboBox1.Enabled = false;
			if (D.ShowDialog() == DialogResult.OK) SE.EndCode = D.textBox1.Text;
		}




		/// <summary>
		/// Refuses if any window is selected. Otherwise it builds deep copies of the selected
		/// tools, each moved 10 px right and down so a paste does not cover the original. The array
		/// is then published to the system clipboard through ClipboardWrite.
		/// </summary>
		private void Copy()
		{
			int i,j,k;

			for (i=0;i<SE.ToolCount;i++)
			{
				if ((Selected[i]==1) && (SE.Tool[i].Type == (int)TypeEnum.Window))
				{
					MessageBox.Show("Use the 'Window Manager' to add/modify/delete windows","Unable to Cut or Copy Window",MessageBoxButtons.OK);
					return;
				}
			}

			j=0;
			k=0;
			for (i=0;i<SE.ToolCount;i++) if (Selected[i]==1) k++;
			if (k>0)
			{
				ClipboardTools = new ToolBase[k];
				for (i=0;i<SE.ToolCount;i++)
				{
					if (Selected[i]==1)
					{
						ClipboardTools[j] = this.ToolCopy(SE.Tool[i]);
						(ClipboardTools[j]).X1+=10;
						(ClipboardTools[j]).Y1+=10;
						(ClipboardTools[j]).X2+=10;
						(ClipboardTools[j]).Y2+=10;
						j++;
					}
					this.ClipboardWrite();
				}
			}
		}

		/// <summary>
		/// Reads the system clipboard first, so the last copied set is what gets pasted. Each tool
		/// is inserted as a new copy at the end of the current page, where ToolInsert also selects
		/// it, so after the paste the pasted tools are exactly the selection.
		/// </summary>
		private void Paste()
		{
			int    i;

			this.ClipboardRead();
			if ((ClipboardTools != null) && (ClipboardTools.Length > 0))
			{
				for(i=0;i<SE.ToolCount;i++) Selected[i]=0;
				for(i=0;i<ClipboardTools.Length;i++)
					this.ToolInsert(ClipboardTools[i], SE.Page);
				PageSwitch(SE.Page);
				this.UpdateTree();
				SF.Invalidate();
				SelectedToolsChanged();
			}
		}

		/// <summary>
		/// Refuses if any window is selected. After a removal the following tool shifts into slot
		/// j, so j is stepped back to test that slot again. With flags [0,1,1,0], slot 1 is removed
		/// twice and slots 0 and 3 remain.
		/// </summary>
		private void Delete()
		{
			int    j;

			for(j=0;j<SE.ToolCount;j++)
			{
				if ((Selected[j]==1) && (SE.Tool[j].Type == (int)TypeEnum.Window))
				{
					MessageBox.Show("Use the 'Window Manager' to add/modify/delete windows","Unable to Delete Window",MessageBoxButtons.OK);
					return;
				}
			}

			j=0;
			while (j<SE.ToolCount)
			{
				if (Selected[j]==1)
				{
					this.ToolRemove(j);
					j--;
				}
				j++;
			}
			PageSwitch(SE.Page);
			this.UpdateTree();
			SelectedToolsChanged();

		}

		/// <summary>
		/// Creates a fresh, linked tool of the same type through ToolCreate and copies T's settings
		/// into it.
		/// </summary>
		private ToolBase ToolCopy(ToolBase T)
		{
			ToolBase NT = this.ToolCreate(T.Type);

			NT.CopyFrom(T);
			return NT;
		}

		/// <summary>
		/// Maps a type number to a new tool instance, falling back to a shape for unknown types.
		/// Every result is linked to SE and SF before it is returned.
		/// </summary>
		private ToolBase ToolCreate(int Type)
		{
			ToolBase NT;
			
			switch ((TypeEnum)Type)
			{
				case TypeEnum.Window:        NT = new ToolWindow(0);        break;
				case TypeEnum.Shape:         NT = new ToolShape(0);         break;
				case TypeEnum.Button:        NT = new ToolButton(0);        break;
				case TypeEnum.Meter:         NT = new ToolMeter(0);         break;
				case TypeEnum.VariableDisplay:    NT = new ToolVarDisplay(0);    break;
				case TypeEnum.Line:          NT = new ToolLine(0);          break;
				case TypeEnum.SliderBar:        NT = new ToolSlider(0);        break;
				case TypeEnum.BitArray:      NT = new ToolBitArray(0);      break;
				case TypeEnum.VariableEdit:       NT = new ToolVarEdit(0);       break;
				case TypeEnum.Graph:         NT = new ToolGraph(0);         break;
				case TypeEnum.Terminal:      NT = new ToolTerminal(0);      break;
				case TypeEnum.ShapeStatic:   NT = new ToolShapeStatic(0);   break;
				case TypeEnum.Password:      NT = new ToolPassword(0);      break;
				case TypeEnum.LabelList:     NT = new ToolLabelList(0);     break;
				case TypeEnum.TextBox:       NT = new ToolTextBox(0);       break;
				case TypeEnum.Radio:         NT = new ToolRadio(0);         break;
				case TypeEnum.Tool3D:        NT = new Tool3D(0);            break;
				case TypeEnum.Bitmap:        NT = new ToolBitmap(0);        break;
				case TypeEnum.Code:          NT = new ToolCode(0);          break;
				case TypeEnum.Log:           NT = new ToolLog(0);           break;
				case TypeEnum.JJBlockData:  NT = new ToolJJBlockData(0);    break;
				case TypeEnum.CharBox:       NT = new ToolCharBox(0);        break;
				case TypeEnum.ToolTeachPoint:    NT = new ToolTeachPoint(0);     break;
				case TypeEnum.ToolRobotEditor:        NT = new ToolRobotEditor(0);     break;
				case TypeEnum.ToolExcel:         NT = new ToolExcel(0);     break;
				default:                     NT = new ToolShape(0);         break;
			}
			NT.LinkToParent(SE, SF);
			return NT;
		}

		/// <summary>
		/// Inserts a copy of T after the last tool of DesiredPage and selects it. For tools [W, A,
		/// B, W, C] and page 1, the search starts at 1 and stops at the second window (slot 3), so
		/// the copy takes slot 3 and the window moves to 4. An unknown page gives an index of -1,
		/// which leads to j=0 and an early return.
		/// </summary>
		public void ToolInsert(ToolBase T, int DesiredPage)
		{
			int     j;

			// The cap matches the 1000-entry Selected array.
			if (SE.ToolCount >= 1000) return;

			j = SE.GetPageIndex(DesiredPage);
			j=j+1;
			while ((j < SE.ToolCount) && (SE.Tool[j].Type > (int)TypeEnum.Window)) j++;
			if (j>SE.ToolCount) return;
			if (j < 1) return;
			
			// Controls are removed here; the caller's PageSwitch activates the page again
			// afterwards.
			for (int i=0; i<SE.ToolCount; i++) SE.Tool[i].DeActivate();
			// Moving from the top down shifts each tool one slot up without overwriting,
			// renumbering it and carrying its selection flag along.
			for(int i=(SE.ToolCount); i > j; i--)
			{
				SE.Tool[i]     = SE.Tool[i-1];
				SE.Tool[i].Number = i;
				Selected[i]    = Selected[i-1];
			}
			SE.ToolCount++;
			// A copy is stored rather than T itself, so a clipboard array can be pasted again.
			SE.Tool[j] = ToolCopy(T);
			SE.Tool[j].Number = j;
			Selected[j] = 1;
			// Shape links that pointed at or past the insert slot are raised by one so they still
			// name the same tool.
			for(int i=0; i < SE.ToolCount; i++)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Shape)
				{
					ToolShape TS = (ToolShape)SE.Tool[i];
					if (TS.BaseObject >= j) TS.BaseObject+=1;
				}
			}
		}


		/// <summary>
		/// Removes slot T, shifts later tools down and renumbers them, and clears the freed last
		/// slot. A shape linked to the removed tool falls back to 0, meaning no link; links above T
		/// drop by one. Removing slot 4 turns links 4, 6 and 2 into 0, 5 and 2.
		/// </summary>
		public void ToolRemove(int T)
		{
			int i;

			if (T < 0) return;
			if (T >= SE.ToolCount) return;
			if (SE.ToolCount == 0) return;

			// Controls are removed here; the callers repaint through PageSwitch.
			for (i=0;i<SE.ToolCount;i++) SE.Tool[i].DeActivate();
			SE.ToolCount--;
			for(i=T;i<SE.ToolCount;i++)
			{
				SE.Tool[i] = SE.Tool[i+1];
				SE.Tool[i].Number = i;
				Selected[i] = Selected[i+1];
			}
			SE.Tool[SE.ToolCount] = null;
			for(i=0;i<SE.ToolCount;i++)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Shape)
				{
					ToolShape TS = (ToolShape)SE.Tool[i];
					if (TS.BaseObject == T ) TS.BaseObject=0;
					if (TS.BaseObject > T ) TS.BaseObject-=1;
				}
			}
		}

		/// <summary>
		/// Swaps two tool slots along with their selection flags and numbers. Shape links to either
		/// slot are swapped to follow the tools. Slot 0, out-of-range slots and equal indexes are
		/// refused with an error box.
		/// </summary>
		public void ToolFlip(int i, int j)
		{
			int n;
			ToolBase T;

			if ((i <= 0) || (j <= 0) || (i>=SE.ToolCount) || (j>=SE.ToolCount) || (i==j))
			{
				MessageBox.Show(String.Format("ToolFlip Function Failed: {0:D},{1:D}",i,j),"Internal Error",MessageBoxButtons.OK);
				return;
			}
			

			T = SE.Tool[j];
			SE.Tool[j] = SE.Tool[i];
			SE.Tool[i] = T;
			n          = Selected[j];
			Selected[j] = Selected[i];
			Selected[i] = n;
			SE.Tool[j].Number = j;
			SE.Tool[i].Number = i;
			for (n=0;n<SE.ToolCount;n++)
			if (SE.Tool[n].Type == (int)TypeEnum.Shape)
			{
				ToolShape TS = (ToolShape)SE.Tool[n];
				if (TS.BaseObject == i) TS.BaseObject=j;
				else
					if (TS.BaseObject == j) TS.BaseObject=i;
			}

		}

		/// <summary>
		/// These handlers map to AlignSelectedControls codes: 0 top, 1 vertical middle, 2 bottom, 3
		/// left, 4 horizontal centre, 5 right, 6 spread horizontally, 7 spread vertically.
		/// </summary>
		private void menuAlignTop_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(0);
		}

		private void menuAlignMiddle_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(1);
		}

		private void menuAlignBottom_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(2);
		}

		private void menuAlignLeft_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(3);
		}

		private void menuAlignCenter_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(4);
		}

		private void menuAlignRight_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(5);
		}

		private void menuAlignHorz_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(6);
		}

		private void menuAlignVert_Click(object sender, System.EventArgs e)
		{
			AlignSelectedControls(7);
		}

		/// <summary>
		/// Needs at least two selected tools. Codes 0 to 5 average the chosen edge or centre over
		/// the selection, snap the average down to Grid, and move each tool so that edge sits
		/// there, keeping its size. For left edges at 12 and 31, the average is 21.5, and
		/// (int)(21.5/5)*5 = 20, so both tools get X1=20.
		/// </summary>
		private void AlignSelectedControls(int Edge)
		{
			int    i,j;
			int[]  order = new int[1000];
			int    pos, h, w, n;
			double total;
			double max, min;

			max   = -10000000;
			min   = 10000000;
			n     = 0;
			for (i=0;i<SE.ToolCount;i++) if (Selected[i]==1) n++;
			total=0.0;
			if (n>=2)
			{
				for (i=0;i<SE.ToolCount;i++)
				{
					if (Selected[i]==1)
					{
						if (Edge == 0) total+=SE.Tool[i].Y1;
						if (Edge == 1) total+=(SE.Tool[i].Y1 + SE.Tool[i].Y2)/2.0;
						if (Edge == 2) total+=SE.Tool[i].Y2;
						if (Edge == 3) total+=SE.Tool[i].X1;
						if (Edge == 4) total+=(SE.Tool[i].X1 + SE.Tool[i].X2)/2.0;
						if (Edge == 5) total+=SE.Tool[i].X2;
						if (Edge == 6)
						{
							// Spreading uses doubled centres (X1+X2), so the outer tools keep
							// their positions and the inner ones spread between them.
							max = Math.Max(max, SE.Tool[i].X1+SE.Tool[i].X2);
							min = Math.Min(min, SE.Tool[i].X1+SE.Tool[i].X2);
						}
						if (Edge == 7)
						{
							max = Math.Max(max, SE.Tool[i].Y1+SE.Tool[i].Y2);
							min = Math.Min(min, SE.Tool[i].Y1+SE.Tool[i].Y2);
						}
					}
				}

				// Each selected tool's rank is the number of selected tools with a smaller centre,
				// with ties broken by slot index so that every rank is distinct.
				if ((Edge == 6) || (Edge == 7))
				{
					for(i=0;i<SE.ToolCount;i++)
					{
						if (Selected[i]==1)
						{
							order[i] = 0;
							for (j=0;j<SE.ToolCount;j++)
							{
								if (Selected[j]==1)
								{
									if ((Edge==6) && (SE.Tool[i].X1+SE.Tool[i].X2 > SE.Tool[j].X1+SE.Tool[j].X2)) order[i]+=1;
									if ((Edge==6) && (SE.Tool[i].X1+SE.Tool[i].X2 == SE.Tool[j].X1+SE.Tool[j].X2) && (i>j)) order[i]+=1;
									if ((Edge==7) && (SE.Tool[i].Y1+SE.Tool[i].Y2 > SE.Tool[j].Y1+SE.Tool[j].Y2)) order[i]+=1;
									if ((Edge==7) && (SE.Tool[i].Y1+SE.Tool[i].Y2 == SE.Tool[j].Y1+SE.Tool[j].Y2) && (i>j)) order[i]+=1;
								}
							}
						}
					}
				}

				pos = (((int)(total/n/Grid)))*Grid;
				for (i=0;i<SE.ToolCount;i++)
				{
					if (Selected[i]==1)
					{
						h = SE.Tool[i].Y2 - SE.Tool[i].Y1;
						w = SE.Tool[i].X2 - SE.Tool[i].X1;
						if (Edge == 0) SE.Tool[i].Resize(SE.Tool[i].X1, pos, SE.Tool[i].X2, pos+h);
						if (Edge == 1) SE.Tool[i].Resize(SE.Tool[i].X1, (int)(pos-h*0.5), SE.Tool[i].X2, (int)(pos+h*0.5));
						if (Edge == 2) SE.Tool[i].Resize(SE.Tool[i].X1, pos-h, SE.Tool[i].X2, pos);
						if (Edge == 3) SE.Tool[i].Resize(pos, SE.Tool[i].Y1, pos+w, SE.Tool[i].Y2);
						if (Edge == 4) SE.Tool[i].Resize((int)(pos-w*0.5), SE.Tool[i].Y1, (int)(pos+w*0.5), SE.Tool[i].Y2);
						if (Edge == 5) SE.Tool[i].Resize(pos-w, SE.Tool[i].Y1, pos, SE.Tool[i].Y2);
						// Centre = 0.5*(min+(max-min)*rank/(n-1)). For doubled centres 100, 180
						// and 400, the new centres are 50, 125 and 200.
						if (Edge == 6) SE.Tool[i].Resize((int)(0.5*(min+(max-min)*order[i]/(n-1))-w*0.5), SE.Tool[i].Y1, (int)(0.5*(min+(max-min)*order[i]/(n-1))+w*0.5), SE.Tool[i].Y2);
						if (Edge == 7) SE.Tool[i].Resize(SE.Tool[i].X1, (int)(0.5*(min+(max-min)*order[i]/(n-1))-h*0.5), SE.Tool[i].X2, (int)(0.5*(min+(max-min)*order[i]/(n-1))+h*0.5));
					}
				}
				SF.Invalidate();
			}
		}

		/// <summary>
		/// Moves each selected tool to the last slot of the current page, which puts it on top in
		/// paint order, by swapping it upward one slot at a time. Working from the highest slot
		/// down keeps the chosen tools in their relative order.
		/// </summary>
		private void menuAlignFront_Click(object sender, System.EventArgs e)
		{
			int i,j,temp;
			int pj = SE.GetPageIndex(SE.Page+1);
			if (pj < 0) pj = SE.ToolCount;

			temp = 0;
			for (i=0;i<SE.ToolCount;i++) if (Selected[i]==1) temp++;
			if (temp >= 1)
			{
				SF.SuspendLayout();
				for (i=0;i<SE.ToolCount;i++) SE.Tool[i].DeActivate();
				for(i=SE.ToolCount-1; i>=0; i--)
				{
					if ((Selected[i]==1) && (i < pj))
						for(j=i; j<pj-1; j++) ToolFlip(j,j+1);
				}
				PageSwitch(SE.Page);
				SF.ResumeLayout(false);
			}
		}

		/// <summary>
		/// Moves each selected tool to the first slot after the page's window, swapping downward.
		/// Working from the lowest slot up keeps the chosen tools in order. Nothing happens when
		/// the page is not found.
		/// </summary>
		private void menuAlignBack_Click(object sender, System.EventArgs e)
		{
			int i,j,temp;
			int pi = SE.GetPageIndex(SE.Page);
			if (pi < 0) return;

			temp = 0;
			for (i=0;i<SE.ToolCount;i++) if (Selected[i]==1) temp++;
			if (temp >= 1)
			{
				SF.SuspendLayout();
				for (i=0;i<SE.ToolCount;i++) SE.Tool[i].DeActivate();
				for(i=0; i<SE.ToolCount; i++)
				{
					if ((Selected[i]==1) && (i > pi))
						for (j=i; j>pi+1; j--) ToolFlip(j,j-1);
				}
				PageSwitch(SE.Page);
				SF.ResumeLayout(false);
			}
		}


		/// <summary>
		/// Pushes the selection into the property grid, which shows an array of several tools as
		/// one multi-object edit or clears when nothing is selected. It also marks the selected
		/// tools red in the tree's Windows branch.
		/// </summary>
		private void SelectedToolsChanged()
		{
			int i,temp;
			int isSelected=0;

			for(i=0;i<SE.ToolCount;i++) if (Selected[i]==1) isSelected++;
			if (isSelected == 0) propGrid.SelectedObjects = null;
			
			if (isSelected > 0)
			{
				temp=0;
				ToolBase[] T = new ToolBase[isSelected];
				for(i=0;i<SE.ToolCount;i++)
				{
					if (Selected[i]==1)
					{
						T[temp] = SE.Tool[i];
						temp++;
					}
				}
				propGrid.SelectedObjects = T;
			}

			// Change colours in the TreeView
			TreeNode T2 = Tree.Nodes[1];
			for (i=0;i<T2.Nodes.Count;i++)
			{
				T2.Nodes[i].BackColor = Color.White;
				for (temp=0;temp<T2.Nodes[i].Nodes.Count;temp++) T2.Nodes[i].Nodes[temp].BackColor = Color.White;
			}
			for(i=0;i<SE.ToolCount;i++)
			if (Selected[i]==1)
			{
				// Find searches every level by the key that UpdateTree gave the node. A colour is
				// applied only when exactly one node matches.
				TreeNode[] ST = T2.Nodes.Find(String.Format("{0:D}",i+10000), true);
				if (ST != null)
					if (ST.Length == 1)
						ST[0].BackColor = Color.Red;
			}
		}


		/// <summary>
		/// Applies a grid edit to the canvas. A window's new size, colour and background image are
		/// applied the same way PageSwitch does. Any other tool is deactivated and activated again,
		/// so its control is rebuilt with the new values.
		/// </summary>
		private void propGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			ToolBase C;
			int i;

			if (propGrid.SelectedObjects != null)
				if (propGrid.SelectedObjects.Length > 0)
				{
					for (i=0;i<propGrid.SelectedObjects.Length;i++)
					{
						C=(ToolBase)propGrid.SelectedObjects[i];
						if (C.Type == (int)TypeEnum.Window)
						{
							SF.Width  = C.X1;
							SF.Height = C.Y1;
							label1.Width  = C.X1;
							label1.Height = 35;
							SF.BackColor = C.Brush1;
							if (SF.BackgroundImage != null) SF.BackgroundImage.Dispose();
							if (C.Text2.Length>2)
							{
								try
								{
									SF.BackgroundImage = Image.FromFile(C.Text2);
								}
								catch
								{
									SF.BackgroundImage = null;
								}
							}
							else SF.BackgroundImage = null;
							label1.Invalidate();
						}
						else
						{
							C.DeActivate();
							C.Activate(SF);
						}
					}
				}
			SF.Invalidate();
		}


		/// <summary>
		/// Handles both the moving and blinking shape items. Only a moving shape gets presets: a
		/// circle, no highlighting, a 12-bit field from bit 0 of variable 901, motion 0 to 100, and
		/// a value range 0 to 4096. A blinking shape uses the ToolShape defaults.
		/// </summary>
		private void menuShape_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolShape(0);

			if (sender == menuShapeMove) 
			{
				ToolShape TS = (ToolShape)T;
				TS.Shape = (int)ShapeEnum.Circle;
				TS.Highlighting = HighlightEnum.None;
				TS.VarRef[0].VarNumber      = 901;
				TS.VarRef[0].VarBitExtract  = 1;
				TS.VarRef[0].VarBit1        = 0;
				TS.VarRef[0].VarBitLength   = 12;
				TS.MotionType = 1;
				TS.MotionMin  = 0;
				TS.MotionMax  = 100.0;
				TS.MinValue   = 0;
				TS.MaxValue   = 4096.0;
			}
			ToolAddAndRedraw(T);
		}

		private void menuShapeStatic_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolShapeStatic(0);
			ToolAddAndRedraw(T);
		}

		private void menuVarDisplay_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolVarDisplay(0);
			ToolAddAndRedraw(T);
		}

		private void menuVarEdit_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolVarEdit(0);
			ToolAddAndRedraw(T);
		}

		/// <summary>
		/// A vertical bar is made 50 px wide with angle 0. The horizontal item below is made 50 px
		/// tall with angle 90.
		/// </summary>
		private void menuMeterVert_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolMeter(0);

			T.X2    = T.X1 + 50;
			T.Angle = 0;
			T.Shape = (int)MeterEnum.Bar;
			ToolAddAndRedraw(T);
		}

		private void menuMeterHorz_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolMeter(0);
			T.Y2    = T.Y1 + 50;
			T.Angle = 90;
			T.Shape = (int)MeterEnum.Bar;
			ToolAddAndRedraw(T);
		}

		/// <summary>
		/// A speedometer is limited to 50 px tall. The clock below keeps its default size.
		/// </summary>
		private void menuMeterSpeed_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolMeter(0);

			T.Y2    = T.Y1 + 50;
			T.Shape = (int)MeterEnum.Speedometer;
			ToolAddAndRedraw(T);
		}

		private void menuMeterClock_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolMeter(0);
			T.Shape = (int)MeterEnum.Clock;
			ToolAddAndRedraw(T);
		}

		private void menuButton_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolButton(0);
			ToolAddAndRedraw(T);
		}

		private void menuLine_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolLine(0);
			ToolAddAndRedraw(T);
		}

		/// <summary>
		/// Vertical sliders are 50 px wide, horizontal ones 50 px tall; the Shape value selects the
		/// orientation.
		/// </summary>
		private void menuSliderVert_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolSlider(0);
			T.X2 = T.X1 + 50;
			T.Shape = (int)SliderEnum.Vertical;
			ToolAddAndRedraw(T);
		}

		private void menuSliderHorz_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolSlider(0);
			T.Y2 = T.Y1 + 50;
			T.Shape = (int)SliderEnum.Horizontal;
			ToolAddAndRedraw(T);
		}

		/// <summary>
		/// The vertical item sets Y2 = Y1+50. The horizontal one sets X2 = X1+50 and turns the
		/// array by 90 degrees.
		/// </summary>
		private void menuBitArrayVert_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolBitArray(0);
			T.Y2 = T.Y1 + 50;
			ToolAddAndRedraw(T);
		}

		private void menuBitArrayHorz_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolBitArray(0);
			T.X2 = T.X1 + 50;
			T.Angle = 90;
			ToolAddAndRedraw(T);
		}

		private void menuGraph_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolGraph(0);
			ToolAddAndRedraw(T);
		}

		private void menuTerminal_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolTerminal(0);
			ToolAddAndRedraw(T);
		}

		private void menuPassword_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolPassword(0);
			ToolAddAndRedraw(T);
		}

		private void menuLabelList_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolLabelList(0);
			ToolAddAndRedraw(T);
		}

		private void menuTextBox_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolTextBox(0);
			ToolAddAndRedraw(T);
		}

		private void menuRadio_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolRadio(0);
			ToolAddAndRedraw(T);
		}

		private void menu3D_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new Tool3D(0);
			ToolAddAndRedraw(T);
		}

		private void menuBitmap_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolBitmap(0);
			ToolAddAndRedraw(T);
		}

		private void menuJALTELIOBlockData_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolJJBlockData(0);
			ToolAddAndRedraw(T);
		}

		private void menuCharBox_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolCharBox(0);
			ToolAddAndRedraw(T);
		}

		private void menuTeachPoint_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolTeachPoint(0);
			ToolAddAndRedraw(T);
		}

		private void menuExcel_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolExcel(0);
			ToolAddAndRedraw(T);
		}

		private void menuRobotEditor_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolRobotEditor(0);
			ToolAddAndRedraw(T);
		}

		private void menuCode_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolCode(0);
			ToolAddAndRedraw(T);
		}

		private void menuLog_Click(object sender, System.EventArgs e)
		{
			ToolBase T = new ToolLog(0);
			ToolAddAndRedraw(T);
		}

		/// <summary>
		/// Clears the selection so that only the inserted tool, which ToolInsert marks, ends up
		/// selected. It then inserts a copy of T on the current page and refreshes the canvas, the
		/// tree and the property grid.
		/// </summary>
		private void ToolAddAndRedraw(ToolBase T)
		{
			for(int i=0; i<SE.ToolCount; i++) Selected[i]=0;
			ToolInsert(T, SE.Page);			
			this.PageSwitch(SE.Page);
			this.UpdateTree();
			this.SF.Invalidate();
			this.SelectedToolsChanged();
		}


		/// <summary>
		/// Places the tool array on the system clipboard under the custom format name
		/// "SolviRexTools".
		/// </summary>
		private void ClipboardWrite()
		{
			if (ClipboardTools!=null)
			{
				DataFormats.Format     F = DataFormats.GetFormat("SolviRexTools");
				DataObject Clip = new DataObject(F.Name, ClipboardTools);
				Clipboard.SetDataObject(Clip);
			}
		}

		/// <summary>
		/// Sets ClipboardTools to null when the clipboard is empty or holds no data in this format,
		/// which Paste treats as nothing to paste.
		/// </summary>
		private void ClipboardRead()
		{
			ClipboardTools = null;
			IDataObject Clip = Clipboard.GetDataObject();
			if (Clip != null)
			{
				DataFormats.Format     F = DataFormats.GetFormat("SolviRexTools");
				ClipboardTools = (ToolBase[])Clip.GetData(F.Name);
			}
		}


		/// <summary>
		/// Shared by both scroll bars. The title strip sits at 8 px and the canvas at 40 px, just
		/// below the 35 px strip, both shifted by the scroll values. A horizontal value of 100 puts
		/// the canvas at x = -92.
		/// </summary>
		private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			label1.Location = new Point(8-hScrollBar1.Value, 8-vScrollBar1.Value);
			SF.Location     = new Point(8-hScrollBar1.Value, 40-vScrollBar1.Value);
		}


		/// <summary>
		/// Paints the current page's window, then every tool on that page or marked persistent.
		/// After that come the selection frames, the shape link markers and, during a rubber band,
		/// the selection rectangle.
		/// </summary>
		private void SF_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Pen PL;
			int i, pi;
			int j = 0;
			base.OnPaint(e);
			double val;

			Graphics g = e.Graphics;

			pi = SE.GetPageIndex(SE.Page);
			SE.Tool[pi].Draw(g, 0.0);
			j=0;
			// j counts windows to give each tool's page number. The transform is reset before
			// every tool, so one tool's rotation cannot carry over to the next.
			for (i=0;i<SE.ToolCount;i++)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Window) j++;
				else
					if ((j == SE.Page) || (SE.Tool[i].Persistent == 1))
					{
						g.ResetTransform();
						// Variable displays and editors draw from the variable array. Shapes draw
						// their motion from the computed value and their own box and angle. Every
						// other tool draws with the computed value only.
						if ((SE.Tool[i].Type == (int)TypeEnum.VariableDisplay) || (SE.Tool[i].Type == (int)TypeEnum.VariableEdit))
							SE.Tool[i].Draw(g,SE.V);
						else
							if (SE.Tool[i].Type != (int)TypeEnum.Shape)
							{
								val = ZenrodorMath.CalculateToolValue(SE, i);
								SE.Tool[i].Draw(g, val);
							}
							else
							{
								val = ZenrodorMath.CalculateToolValue(SE,i);
								int x1 = SE.Tool[i].X1;
								int y1 = SE.Tool[i].Y1;
								int x2 = SE.Tool[i].X2;
								int y2 = SE.Tool[i].Y2;
								double ang = SE.Tool[i].Angle;
								SE.Tool[i].DrawMotion(g, val, x1, y1, x2, y2, ang);
							}

					}
			}
			g.ResetTransform();
			j=0;
			PL = new Pen(System.Drawing.Color.Red,3);
			// Selected tools get a red frame 5 px outside their box and four 10 px corner handles.
			// The handles lie in the band 2 to 10 px outside the edges that LeftButtonDown tests
			// for resizing. A selected window gets a frame just inside the page.
			for(i=0;i<SE.ToolCount;i++)
			{
			if (SE.Tool[i].Type == (int)TypeEnum.Window) j++;
				if ((j == SE.Page) || (SE.Tool[i].Persistent == 1))
					if (Selected[i]==1)
					{
						if (SE.Tool[i].Type == (int)TypeEnum.Window)
							g.DrawRectangle(PL,2,2,SE.Tool[i].X1-9,SE.Tool[i].Y1-9);
						else
						{
							g.DrawRectangle(PL,SE.Tool[i].X1-5,    SE.Tool[i].Y1-5,    SE.Tool[i].X2-SE.Tool[i].X1+10,SE.Tool[i].Y2-SE.Tool[i].Y1+10);
							g.FillRectangle(Brushes.White,SE.Tool[i].X1-10, SE.Tool[i].Y1-10, 10,10);
							g.FillRectangle(Brushes.White,SE.Tool[i].X2,    SE.Tool[i].Y1-10, 10,10);
							g.FillRectangle(Brushes.White,SE.Tool[i].X1-10, SE.Tool[i].Y2,    10,10);
							g.FillRectangle(Brushes.White,SE.Tool[i].X2,    SE.Tool[i].Y2,    10,10);
							g.DrawRectangle(Pens.Red,SE.Tool[i].X1-10, SE.Tool[i].Y1-10, 10,10);
							g.DrawRectangle(Pens.Red,SE.Tool[i].X2,    SE.Tool[i].Y1-10, 10,10);
							g.DrawRectangle(Pens.Red,SE.Tool[i].X1-10, SE.Tool[i].Y2,    10,10);
							g.DrawRectangle(Pens.Red,SE.Tool[i].X2,    SE.Tool[i].Y2,    10,10);
						}
					}
			}

			j=0;
			for(i=0;i<SE.ToolCount;i++)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Window) j++;
				if ((j == SE.Page) || (SE.Tool[i].Persistent == 1))
				if (SE.Tool[i].Type == (int)TypeEnum.Shape)
				{
					ToolShape TS = (ToolShape)SE.Tool[i];

					// A link value of 0 means no link. For a valid link, a line joins the shape's
					// centre (marked by a circle) to the linked tool's centre (marked by a
					// square).
					if ((TS.BaseObject > 0) && (TS.BaseObject < SE.ToolCount))
					{
						g.DrawLine(Pens.Black,(TS.X1 + TS.X2)*0.5F, (TS.Y1 + TS.Y2)*0.5F, (SE.Tool[TS.BaseObject].X1 + SE.Tool[TS.BaseObject].X2)*0.5F, (SE.Tool[TS.BaseObject].Y1 + SE.Tool[TS.BaseObject].Y2)*0.5F);
						g.DrawEllipse(Pens.Black, ((TS.X1 + TS.X2)*0.5F-3.0F), ((TS.Y1 + TS.Y2)*0.5F-3.0F), 6.0F,6.0F);
						g.DrawRectangle(Pens.Black, ((SE.Tool[TS.BaseObject].X1 + SE.Tool[TS.BaseObject].X2)*0.5F-5.0F), ((SE.Tool[TS.BaseObject].Y1 + SE.Tool[TS.BaseObject].Y2)*0.5F-5.0F), 10.0F,10.0F);
					}
				}
			}


			if (Dragging == -1)
				g.DrawRectangle(PL, Math.Min(DragX,Drag2X), 
									Math.Min(DragY,Drag2Y),
									Math.Abs(DragX-Drag2X),
									Math.Abs(DragY-Drag2Y));
			PL.Dispose();
		}

		/// <summary>
		/// Only keys from 10000 to 10999 are tool nodes. Choosing a window node switches to its
		/// page, numbered by counting the windows up to and including its slot; if slot 3 is the
		/// second window, page 2 is shown. The chosen tool, window or not, becomes the only
		/// selection. Nodes whose names do not parse, and any other failure, are swallowed by the
		/// catch; the canvas and grid still refresh.
		/// </summary>
		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			int i,j;
			try
			{
				i = Convert.ToInt32(e.Node.Name);

				if ((i >= 10000) && (i < 11000))
				{
					if (SE.Tool[i-10000].Type == (int)TypeEnum.Window)
					{
						j = 0;
						for (int k=0; k<=i-10000; k++) if (SE.Tool[k].Type == (int)TypeEnum.Window) j++;
						this.PageSwitch(j);
					}
					for (j=0; j<SE.ToolCount; j++) Selected[j]=0;
					Selected[i-10000] = 1;
				}
			}
			catch
			{
			}
			SF.Invalidate();
			SF.Update();
			SelectedToolsChanged();
		}

		/// <summary>
		/// Runs after the form is first shown, when the maximised width is known. The property grid
		/// is set to 200 px and the canvas panel to the form width less 400.
		/// </summary>
		private void ServoEditor_Shown(object sender, System.EventArgs e)
		{
			propGrid.Width = 200;
			panel1.Width = Width - 400;
		}
	}
}
