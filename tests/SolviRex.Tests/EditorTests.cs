/*
 * Drives the ServoEditor form through its own private handlers, menus, toolbar and dialogs, and
 * checks the ServoEngine project it edits. Each test gets a new editor, shown by the constructor
 * and closed by Dispose, whose project starts with one page holding a window tool at index 0; the
 * static ServoEditor.Selected array flags selected tools by index. The helpers reach private
 * members through Ui.Call and Ui.Get, and modal dialogs are answered ahead of time with
 * Ui.WhenShown, Ui.ChooseFile and Ui.Answer, so each answer has to be set up before the click that
 * opens its dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolviRex.Tests
{
	/// <summary>ServoEditor driven through its own handlers, menus and dialogs.</summary>
	public class EditorTests : IDisposable
	{
		ServoEditor Ed;

		public EditorTests()
		{
			// Showing the form in Normal state and pumping messages lets its controls get handles
			// and a layout before handlers run.
			Ed = new ServoEditor();
			Ed.WindowState = FormWindowState.Normal;
			Ed.Show();
			Application.DoEvents();
		}

		public void Dispose() { Ed.Close(); Ed.Dispose(); }

		ServoEngine SE { get { return Ed.SE; } }
		/// <summary>
		/// Calls the named private handler with the named field, such as a menu item, as sender.
		/// </summary>
		void Click(string Handler, string Item = null) { Ui.Call(Ed, Handler, Item == null ? null : Ui.Get<object>(Ed, Item), EventArgs.Empty); }
		/// <summary>
		/// Mimics a toolbar click by passing the named button to the toolbar's click handler.
		/// </summary>
		void Tool(string ButtonField) { Ui.Call(Ed, "toolBar1_ButtonClick", Ed, new ToolBarButtonClickEventArgs(Ui.Get<ToolBarButton>(Ed, ButtonField))); }
		/// <summary>
		/// Indices of all tools whose Selected flag is 1, in ascending order.
		/// </summary>
		int[] SelectedTools { get { return Enumerable.Range(0, SE.ToolCount).Where(i => ServoEditor.Selected[i] == 1).ToArray(); } }
		/// <summary>A key on the page as the message loop hands it on: the form's ProcessCmdKey, then (KeyPreview) its KeyDown.</summary>
		void Key(Keys K)
		{
			// The page must own the focus for the editor's key handling to apply; the assertion
			// catches a focus stolen by another control.
			Ed.Activate(); Ed.SF.Focus(); Application.DoEvents();
			Assert.True(Ed.SF.ContainsFocus);
			// 0x100 is WM_KEYDOWN; the wParam carries only the key code, while the modifiers
			// travel in the keyData passed to ProcessCmdKey.
			Message M = Message.Create(Ed.SF.Handle, 0x100, (IntPtr)(K & Keys.KeyCode), IntPtr.Zero);
			if (!(bool)Ui.Call(Ed, "ProcessCmdKey", M, K)) Ui.Call(Ed, "OnKeyDown", new KeyEventArgs(K));
		}

		/// <summary>
		/// A fresh GUID in each name keeps files of parallel or repeated runs apart.
		/// </summary>
		static string Temp(string Name) { return Path.Combine(Path.GetTempPath(), "solvirex-" + Guid.NewGuid().ToString("N") + Name); }

		/// <summary>
		/// Each insert handler must add exactly one tool and leave it as the only selection, which
		/// is what is returned.
		/// </summary>
		ToolBase Insert(string Handler, string Item = null)
		{
			int Before = SE.ToolCount;
			Click(Handler, Item);
			Assert.Equal(Before + 1, SE.ToolCount);
			return SE.Tool[SelectedTools.Single()];
		}

		[Fact]
		public void StartsWithOnePageAndInsertsEveryObject()
		{
			Assert.Equal("SolviRex HMI Development", Ed.Text);
			Assert.Equal(1, SE.GetMaxPages());
			// Several menus make the same class with different settings, such as the four meter
			// styles.
			var Items = new Dictionary<string, Type>
			{
				{ "menuShapeStatic", typeof(ToolShapeStatic) }, { "menuShapeMove", typeof(ToolShape) }, { "menuShapeBlink", typeof(ToolShape) },
				{ "menuLine", typeof(ToolLine) }, { "menuButton", typeof(ToolButton) }, { "menuRadio", typeof(ToolRadio) },
				{ "menuMeterVert", typeof(ToolMeter) }, { "menuMeterHorz", typeof(ToolMeter) }, { "menuMeterClock", typeof(ToolMeter) }, { "menuMeterSpeed", typeof(ToolMeter) },
				{ "menuVarDisplay", typeof(ToolVarDisplay) }, { "menuVarEdit", typeof(ToolVarEdit) }, { "menuSliderVert", typeof(ToolSlider) }, { "menuSliderHorz", typeof(ToolSlider) },
				{ "menuBitArrayVert", typeof(ToolBitArray) }, { "menuBitArrayHorz", typeof(ToolBitArray) }, { "menuGraph", typeof(ToolGraph) }, { "menuTerminal", typeof(ToolTerminal) },
				{ "menuPassword", typeof(ToolPassword) }, { "menuLabelList", typeof(ToolLabelList) }, { "menuTextBox", typeof(ToolTextBox) }, { "menu3D", typeof(Tool3D) },
				{ "menuBitmap", typeof(ToolBitmap) }, { "menuCode", typeof(ToolCode) }, { "menuLog", typeof(ToolLog) }, { "menuJALTELIOBlockData", typeof(ToolJJBlockData) },
				{ "menuCharBox", typeof(ToolCharBox) }, { "menuTeachPoint", typeof(ToolTeachPoint) }, { "menuRobotEditor", typeof(ToolRobotEditor) }, { "menuExcel", typeof(ToolExcel) },
			};
			var Made = new Dictionary<string, ToolBase>();
			foreach (var I in Items)
			{
				MenuItem M = Ui.Get<MenuItem>(Ed, I.Key);
				M.PerformClick();
				// Each insert leaves only the new tool selected, so Single both finds it and
				// checks that.
				ToolBase T = Made[I.Key] = SE.Tool[SelectedTools.Single()];
				Assert.IsType(I.Value, T);
				Assert.Same(SE, T.ParentEngine);
			}
			// Width and height of the tool a menu made, used to check each orientation's shape.
			Func<string, int> Wide = K => Made[K].X2 - Made[K].X1, High = K => Made[K].Y2 - Made[K].Y1;
			Assert.True(High("menuButton") >= 30, High("menuButton").ToString());   // clearly taller than its text
			Assert.True(High("menuMeterVert") > Wide("menuMeterVert") && High("menuSliderVert") > Wide("menuSliderVert"));
			Assert.True(Wide("menuMeterHorz") > High("menuMeterHorz") && Wide("menuSliderHorz") > High("menuSliderHorz"));
			// One more than the menus for the window tool at index 0.
			Assert.Equal(Items.Count + 1, SE.ToolCount);
			TreeView Tree = Ui.Get<TreeView>(Ed, "Tree");
			// Tree nodes are named 10000 plus a tool's index; the Excel tool was inserted last,
			// index 30 after the window at 0.
			Assert.Contains(Tree.Nodes.Find("10030", true), N => N.Text.Contains("ToolExcel"));
			Ed.SF.Refresh();   // every tool draws on the page
		}

		[Fact]
		public void SavedProjectReopensWithItsPagesToolsAndVariables()
		{
			foreach (TypeEnum T in Enum.GetValues(typeof(TypeEnum)))
				if (T != TypeEnum.None) { SE.Tool[SE.ToolCount] = ServoSharedTests.Create(T, SE.ToolCount); SE.Tool[SE.ToolCount].X1 = 7 * SE.ToolCount; SE.ToolCount++; }
			SE.Tool.OfType<ToolButton>().First().ButtonAction.Command = "&1#1J+";   // markup characters come back as typed
			SE.Tool.OfType<ToolButton>().First().ButtonAction.NewFile = "Pump&Valve.ss";
			// Ampersands and angle brackets must survive the XML save and open unchanged.
			SE.Tool.OfType<ToolLabelList>().First().LabelList = new[] { "Pump & Valve" };
			SE.Tool.OfType<ToolRadio>().First().Labels = new[] { "<Auto>" };
			SE.Tool.OfType<ToolPassword>().First().Passwords = new[] { new PasswordStruct { Username = "R&D", Password = "a<b" } };
			SE.VarCount = 2;
			SE.V[0].Name = "Speed & Feed"; SE.V[0].DeviceType = 1; SE.V[0].Type = 1; SE.V[0].Number = 7; SE.V[0].Value = 2.5; SE.V[0].AlwaysQuery = 1;
			SE.V[1].Name = "Msg"; SE.V[1].ValueType = 1; SE.V[1].StringValue = "hello";
			SE.MainCode = "V[0].Value = 1;";
			string F = Temp(".ss");
			// Saves through the editor's private XML writer.
			Ui.Call(Ed, "FileSaveXML", F, 0);

			ServoEngine R = new ServoEngine();
			Assert.Equal(0, R.FileOpenXML(F));
			Assert.Equal(SE.ToolCount, R.ToolCount);
			for (int i = 0; i < SE.ToolCount; i++)
			{
				Assert.Equal(SE.Tool[i].GetType(), R.Tool[i].GetType());
				Assert.Equal(SE.Tool[i].X1, R.Tool[i].X1);
			}
			Assert.Equal("&1#1J+", R.Tool.OfType<ToolButton>().First().ButtonAction.Command);
			Assert.Equal("Pump&Valve.ss", R.Tool.OfType<ToolButton>().First().ButtonAction.NewFile);
			Assert.Equal(new[] { "Pump & Valve" }, R.Tool.OfType<ToolLabelList>().First().LabelList);
			Assert.Equal(new[] { "<Auto>" }, R.Tool.OfType<ToolRadio>().First().Labels);
			Assert.Equal("R&D", R.Tool.OfType<ToolPassword>().First().Passwords[0].Username);
			Assert.Equal("Speed & Feed", R.V[0].Name);
			Assert.Equal(7, R.V[0].Number);
			Assert.Equal(2.5, R.V[0].Value);
			Assert.Equal(1, R.V[0].AlwaysQuery);
			Assert.Equal("hello", R.V[1].StringValue);
			Assert.Equal("V[0].Value = 1;", R.MainCode);

			File.WriteAllText(F, "<Other><Tool><Type>Shape</Type></Tool></Other>");
			// A file whose root is not SolviRexProject is refused.
			Assert.Equal(-1, R.FileOpenXML(F));
			Assert.Equal(SE.ToolCount, R.ToolCount);   // refused: the project in memory stays
			File.WriteAllText(F, "<SolviRexProject><Tool><!-- main --><Type>Window</Type></Tool><Tool><Name>Lamp</Name><Type>Shape</Type></Tool></SolviRexProject>");
			Assert.Equal(0, R.FileOpenXML(F));
			Assert.IsType<ToolWindow>(R.Tool[0]);   // the type is found after a comment or another element
			Assert.Equal("Lamp", R.Tool[1].Name);
			// A missing file gives -1.
			Assert.Equal(-1, R.FileOpenXML(F + ".missing"));
		}

		/// <summary>
		/// Dialogs are recognised by these titles.
		/// </summary>
		const string OpenTitle = "SolviRex HMI - Select Project File to Open", SaveTitle = "SolviRex HMI - Select Project File to Save";

		[Fact]
		public void FileMenuSavesAsAndOpensTheProject()
		{
			Insert("menuButton_Click");
			string F = Temp(".ss");
			// The save dialog and the confirming message box are both answered before the menu
			// click opens them.
			Ui.ChooseFile(SaveTitle, F);
			string[] Saved = Ui.Answer(DialogResult.OK);
			Ui.Get<MenuItem>(Ed, "menuFileSaveAs").PerformClick();
			Assert.Equal("File saved successfully.", Saved[0]);
			Assert.Equal("SolviRex HMI Development - [" + F + "]", Ed.Text);

			// A graph added after saving must vanish on reopening, leaving the window and the
			// button.
			Insert("menuGraph_Click");
			Ui.ChooseFile(OpenTitle, F);
			Ui.Get<MenuItem>(Ed, "menuFileOpen").PerformClick();
			Assert.Equal(2, SE.ToolCount);
			Assert.IsType<ToolButton>(SE.Tool[1]);
			Assert.Same(SE, SE.Tool[1].ParentEngine);

			// The same project saved in the binary format, then opened through the binary menu.
			Ui.Call(Ed, "FileSave", F + ".bin", 0);
			Insert("menuGraph_Click");
			Ui.ChooseFile(OpenTitle, F + ".bin");
			Ui.Get<MenuItem>(Ed, "menuOpenBinary").PerformClick();
			// Again window and button only: the graph inserted after the save was dropped.
			Assert.Equal(2, SE.ToolCount);
			Assert.Equal("SolviRex HMI Development - [" + F + ".bin]", Ed.Text);
		}

		[Fact]
		public void ImportsAnOldPmacProgrammerFile()
		{
			string F = Temp("-old.ss");
			// Writes a file in the older binary layout: a 256-byte header, the value 2 - 1, two
			// tool records each ending in four zero-padded 256-byte text fields, then the value 1
			// and one variable record whose 33-byte name field holds P100.
			BinaryWriter W = new BinaryWriter(File.Create(F));
			W.Write(new byte[256]);
			W.Write(2 - 1);
			foreach (int td in new[] { 1, 2 })
			{
				W.Write(td);
				foreach (int v in new[] { 1, 10, 20, td == 1 ? 400 : 60, td == 1 ? 300 : 50, 0, td == 1 ? 0 : 1, 0, 0, 5, 13, 9, 4, 1, 0, 0 }) W.Write(v);
				foreach (int v in new[] { 200, 0, 0, -1, 0, 0 }) W.Write(v);            // val1, val2, vr, vc, highlight bits
				W.Write(0); W.Write(0); W.Write(new byte[4]); W.Write(1.0); W.Write(1.0); W.Write(0); W.Write(new byte[4]);
				W.Write(1.5); W.Write(0.5);
				foreach (string S in new[] { "Off", "On", "", "" }) { byte[] B = new byte[256]; System.Text.Encoding.ASCII.GetBytes(S).CopyTo(B, 0); W.Write(B); }
			}
			W.Write(1);
			W.Write(1); W.Write(100); W.Write(-1); W.Write(0); W.Write(2.0); W.Write(0);
			byte[] N = new byte[33]; System.Text.Encoding.ASCII.GetBytes("P100").CopyTo(N, 0); W.Write(N); W.Write(new byte[3]);
			W.Close();

			// The first import is cancelled in its file dialog.
			Ui.WhenShown(D => D.Text == OpenTitle, D => D.Controls.OfType<Button>().First(B => B.Text == "Cancel").PerformClick());
			Click("menuImport_Click");
			Assert.Equal(1, SE.ToolCount);   // cancelled: the project in memory stays
			Ui.ChooseFile(OpenTitle, F);
			Click("menuImport_Click");
			Assert.Equal(2, SE.ToolCount);
			// The first record became a shape that moves across, up to 200.
			ToolShape S2 = Assert.IsType<ToolShape>(SE.Tool[1]);
			Assert.Equal(1, S2.MotionType);
			Assert.Equal(200, S2.MotionMax);
			Assert.Equal("P100", SE.V[0].Name);
			Assert.Equal(1, SE.V[0].DeviceType);
			Assert.Same(SE, S2.ParentEngine);
			Assert.NotEmpty(Ui.Get<TreeView>(Ed, "Tree").Nodes.Find("10001", true));   // the tree shows the imported page
			Ed.SF.Refresh();

			File.WriteAllBytes(F, File.ReadAllBytes(F).Take(1500).ToArray());   // cut inside the second tool
			// Captures the text of the error box the truncated file brings up.
			string[] Error = Ui.Answer(DialogResult.OK);
			Ui.ChooseFile(OpenTitle, F);
			Click("menuImport_Click");
			Assert.Equal("Error reading file", Error[0]);
			Assert.Equal(1, SE.ToolCount);   // the page read before the cut
		}

		[Fact]
		public void SelectsMovesResizesAndRotatesByMouseAndKeys()
		{
			Insert("menuButton_Click").Resize(300, 10, 400, 50);           // a control on the page takes the focus
			ToolBase A = Insert("menuShapeStatic_Click");
			ToolBase B = Insert("menuShapeStatic_Click");
			B.Resize(200, 200, 260, 240);
			// Indices run window 0, button 1, A 2, B 3.
			Ui.Call(Ed, "LeftButtonDown", A.X1 + 5, A.Y1 + 5);          // click selects A only
			Ui.Call(Ed, "LeftButtonUp");
			Assert.Equal(new[] { 2 }, SelectedTools);
			int X = A.X1, W = A.X2 - A.X1;
			Ui.Call(Ed, "LeftButtonDown", A.X1 + 5, A.Y1 + 5);          // drag moves it
			Ui.Call(Ed, "MouseMoved", A.X1 + 45, A.Y1 + 5);
			Ui.Call(Ed, "LeftButtonUp");
			Assert.Equal(W, A.X2 - A.X1);
			Assert.True(A.X1 > X);
			// A point just past the right edge grabs the right-hand handle.
			Ui.Call(Ed, "LeftButtonDown", A.X2 + 5, A.Y1 + 10);         // right handle resizes
			Ui.Call(Ed, "MouseMoved", A.X2 + 45, A.Y1 + 10);
			Ui.Call(Ed, "LeftButtonUp");
			Assert.True(A.X2 - A.X1 > W);

			X = A.X1;
			// An arrow key moves the selection 5 pixels.
			Key(Keys.Right);
			Assert.Equal(X + 5, A.X1);
			Key(Keys.PageUp);
			Assert.Equal(5, A.Angle);
			// Each PageDown turns 5 degrees back: 5 − 5 − 5 = −5, kept as 355.
			Key(Keys.PageDown); Key(Keys.PageDown);
			Assert.Equal(355, A.Angle);

			// The band from 190,190 to 300,300 encloses B (200..260, 200..240) but not A.
			Ui.Call(Ed, "LeftButtonDown", 190, 190);                     // rubber band around B
			Ui.Call(Ed, "MouseMoved", 300, 300);
			Ui.Call(Ed, "LeftButtonUp");
			Assert.Equal(new[] { 3 }, SelectedTools);
		}

		/// <summary>
		/// Walks the control tree depth first for controls implementing the Forms editor service.
		/// </summary>
		static IEnumerable<System.Windows.Forms.Design.IWindowsFormsEditorService> Views(Control C)
		{
			if (C is System.Windows.Forms.Design.IWindowsFormsEditorService) yield return (System.Windows.Forms.Design.IWindowsFormsEditorService)C;
			foreach (Control Child in C.Controls) foreach (var V in Views(Child)) yield return V;
		}

		/// <summary>
		/// Depth-first search of the grid items for the first with this label, or null.
		/// </summary>
		static GridItem Find(GridItem Root, string Label)
		{
			if (Root.Label == Label) return Root;
			foreach (GridItem I in Root.GridItems) { GridItem F = Find(I, Label); if (F != null) return F; }
			return null;
		}

		[Fact]
		public void PropertyGridEditorsReachTheProject()
		{
			ToolButton B = (ToolButton)Insert("menuButton_Click");
			SE.VarCount = 1;
			SE.V[0].Name = "Speed";
			B.VarRef = new VarRefStruct[1];
			PropertyGrid G = Ui.Get<PropertyGrid>(Ed, "propGrid");
			// The grid shows the selected button, the newly inserted tool.
			GridItem Root = Refreshed(G);

			var View = Views(G).First();   // the grid's own editor service, as it runs an editor
			GridItem Action = Find(Root, "ButtonActions");
			ButtonActionStruct A = B.ButtonAction;
			A.NewPage = 3;
			ServoEngine Reached = null;
			// The action dialog is answered with the edited action, and the engine it was given is
			// recorded.
			Ui.WhenShown<UIButtonAction>(D => { Reached = D.ParentEngine; D.Action = A; Ui.Ok(D); });
			Ui.Call(Action, "EditValue", View);
			Assert.Same(SE, Reached);
			Assert.Equal(3, B.ButtonAction.NewPage);

			// The Variable grid item doubles as the converter's context.
			GridItem Var = Find(Root, "Variable");

			Ui.WhenShown<UILongString>(D => { D.LongString = "Start\r\nCycle"; Ui.Ok(D); });
			Ui.Call(Find(Root, "TextString"), "EditValue", View);
			Assert.Equal("Start\r\nCycle", B.Text);

			// The converter is looked up by name in the assembly that defines ToolBase.
			var Converter = (System.ComponentModel.TypeConverter)Activator.CreateInstance(typeof(ToolBase).Assembly.GetType("SolviRex.VarRefConverter"));
			// A reference to variable 0 is shown by that variable's name.
			Assert.Equal("Speed", Converter.ConvertTo((System.ComponentModel.ITypeDescriptorContext)Var, null, B.VarRef[0], typeof(string)));

			ToolBase S = Insert("menuShapeStatic_Click");
			Root = Refreshed(G);
			// The shape form is recognised by its title and answered with Circle picked.
			Ui.WhenShown(F => F.Text == "Shape", F => { F.Controls.OfType<ComboBox>().First().SelectedItem = ShapeEnum.Circle; Ui.Ok(F); });
			// The grid label is spelled Shapee.
			Ui.Call(Find(Root, "Shapee"), "EditValue", View);
			Assert.Equal((int)ShapeEnum.Circle, S.Shape);

			ToolBase Meter = Insert("menuMeterVert_Click");
			Meter.VarRef = new VarRefStruct[1];
			Root = Refreshed(G);
			string Picked = null;
			SE.VarCount = 2;
			SE.V[1].Name = "Level";
			// Queued so it runs once the drop-down's own message loop starts; it records the
			// list's current text, picks index 1 and closes the drop-down, which lets EditValue
			// return.
			Ed.BeginInvoke((Action)(() =>   // runs inside the grid's drop-down loop
			{
				ListBox L = Application.OpenForms.Cast<Form>().SelectMany(F => F.Controls.OfType<DlgVarSingle>()).Single().Controls.OfType<ListBox>().FirstOrDefault();
				if (L != null) { Picked = L.Text; L.SelectedIndex = 1; }   // a pick in the list inside the drop-down (a combo's list is a window of its own)
				View.CloseDropDown();
			}));
			Ui.Call(Find(Root, "Variable"), "EditValue", View);
			Assert.Equal("Speed", Picked);   // the picker shows the meter's variable
			// Index 1 is the variable named Level.
			Assert.Equal(1, Meter.VarRef[0].VarNumber);

			ToolBase Graph = Insert("menuGraph_Click");
			Graph.VarRef = new VarRefStruct[1];
			Ui.Call(Ed, "PageSwitch", SE.Page);   // the graph keeps its data for the new expression
			Root = Refreshed(G);
			string[] Listed = null;
			Reached = null;
			// The dialog lists the graph's one expression term, variable 0, by its name.
			Ui.WhenShown<DlgVarExpression>(D => { Reached = D.SE; Listed = D.Controls.OfType<ListBox>().Single().Items.Cast<object>().Select(o => o.ToString()).ToArray(); Ui.Ok(D); });
			Ui.Call(Find(Root, "Expression"), "EditValue", View);
			Assert.Same(SE, Reached);
			Assert.Equal(new[] { "Speed" }, Listed);
		}

		static GridItem Refreshed(PropertyGrid G)
		{
			// Refreshes the grid, then climbs from the selected item to the root.
			G.Refresh();
			GridItem Root = G.SelectedGridItem;
			while (Root.Parent != null) Root = Root.Parent;
			return Root;
		}

		[Fact]
		public void CutCopyPasteAndDeleteButNotAWindow()
		{
			Insert("menuButton_Click");                                   // a control on the page takes the focus
			ToolBase A = Insert("menuShapeStatic_Click");
			A.Text = "Go";
			// Copy then paste adds a copy that becomes the only selection.
			Key(Keys.C | Keys.Control);
			Key(Keys.V | Keys.Control);
			Assert.Equal(4, SE.ToolCount);
			ToolBase Copy = SE.Tool[SelectedTools.Single()];
			Assert.Equal("Go", Copy.Text);
			// The pasted copy is offset 10 pixels to the right.
			Assert.Equal(A.X1 + 10, Copy.X1);
			Key(Keys.Delete);
			Assert.Equal(3, SE.ToolCount);
			// After the delete, A at index 2 is selected again for the cut.
			ServoEditor.Selected[2] = 1;
			Key(Keys.X | Keys.Control);
			Assert.Equal(2, SE.ToolCount);
			Tool("buttonPaste");
			Assert.Equal(3, SE.ToolCount);

			// Selects only the window tool at index 0.
			for (int i = 0; i < SE.ToolCount; i++) ServoEditor.Selected[i] = i == 0 ? 1 : 0;
			string[] Seen = Ui.Answer(DialogResult.OK);
			Tool("buttonDelete");
			// The window cannot be deleted; the tool count stays 3.
			Assert.Equal("Unable to Delete Window", Seen[0]);
			Assert.Equal(3, SE.ToolCount);
		}

		[Fact]
		public void AlignsSpacesAndOrdersTheSelection()
		{
			ToolBase A = Insert("menuButton_Click"), B = Insert("menuButton_Click"), C = Insert("menuButton_Click");
			A.Resize(10, 10, 60, 40); B.Resize(100, 50, 150, 90); C.Resize(300, 120, 350, 140);
			// Selects the three buttons at indices 1 to 3.
			for (int i = 1; i <= 3; i++) ServoEditor.Selected[i] = 1;
			Click("menuAlignTop_Click");
			Assert.True(A.Y1 == B.Y1 && B.Y1 == C.Y1);
			Tool("buttonAlignLeft");
			Assert.True(A.X1 == B.X1 && B.X1 == C.X1);
			Click("menuAlignHorz_Click");
			Click("menuAlignVert_Click");
			// Vertical spacing leaves equal gaps between the three tops.
			Assert.Equal(B.Y1 - A.Y1, C.Y1 - B.Y1);
			for (int i = 1; i <= 3; i++) ServoEditor.Selected[i] = i == 1 ? 1 : 0;
			// Bring to front moves A to the end of the tool list, index 3.
			Click("menuAlignFront_Click");
			Assert.Same(A, SE.Tool[3]);
			Click("menuAlignBack_Click");
			// Send to back puts A at index 1, behind the window, which keeps index 0.
			Assert.Same(A, SE.Tool[1]);
		}

		[Fact]
		public void WindowManagerAddsAndDeletesPagesAndTheTreeSwitchesPage()
		{
			// The window dialog adds a page, which becomes the current one.
			Ui.WhenShown<DlgWindow>(D => { Ui.Call(D, "buttonAdd_Click", null, EventArgs.Empty); D.Close(); });
			Tool("buttonWindow");
			Assert.Equal(2, SE.GetMaxPages());
			Assert.Equal(2, SE.Page);
			// The tree's second root lists the pages.
			TreeNodeCollection Pages = Ui.Get<TreeView>(Ed, "Tree").Nodes[1].Nodes;
			Assert.Equal(2, Pages.Count);   // the tree lists the new page
			ToolBase T = Insert("menuButton_Click");
			Tool("buttonPrev");
			Assert.Equal(1, SE.Page);
			Tool("buttonNext");
			Assert.Equal(2, SE.Page);

			// Node 10000 is the window tool of page 1, so choosing it switches to that page; node
			// 10002 is the button T, which gets selected.
			Ui.Call(Ed, "Tree_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Name = "10000" }));
			Assert.Equal(1, SE.Page);
			Ui.Call(Ed, "Tree_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Name = "10002" }));
			Assert.Equal(new[] { 2 }, SelectedTools);

			string[] Last = null;
			Ui.WhenShown<DlgWindow>(D =>
			{
				// The confirmation is answered Yes, and page 1 is deleted with its contents.
				Ui.Answer(DialogResult.Yes);
				Ui.Call(D, "buttonDelete_Click", null, EventArgs.Empty);   // page 1 goes with its contents
				// A second delete on the last window is refused with a message box.
				Last = Ui.Answer(DialogResult.OK);
				Ui.Call(D, "buttonDelete_Click", null, EventArgs.Empty);   // the last window stays
				D.Close();
			});
			Tool("buttonWindow");
			Assert.Equal("Unable to Delete Window", Last[0]);
			Assert.Equal(1, SE.GetMaxPages());
			Assert.Single(Ui.Get<TreeView>(Ed, "Tree").Nodes[1].Nodes);
		}

		[Fact]
		public void VariablesAreAddedEditedAndDeletedAndReferencesFollow()
		{
			ToolBase T = Insert("menuVarDisplay_Click");
			T.VarRef = new VarRefStruct[1];
			Ui.WhenShown<DlgVariables>(D =>
			{
				// Called twice, this leaves two variables in the list.
				Ui.Call(D, "button3_Click", null, EventArgs.Empty);
				Ui.Call(D, "button3_Click", null, EventArgs.Empty);
				Ui.Get<ListBox>(D, "listBox1").SelectedIndex = 1;
				Ui.WhenShown<DlgVariableEdit>(E =>
				{
					var Boxes = E.Controls.OfType<TextBox>().ToArray();
					Boxes[0].Text = "Position";                                   // name
					E.Controls.OfType<ComboBox>().First().SelectedIndex = 1;       // PMAC
					E.Controls.OfType<ComboBox>().ElementAt(1).SelectedIndex = 3;  // M
					Boxes[2].Text = "162";                                         // number
					Ui.Ok(E);
				});
				Ui.Call(D, "button2_Click", null, EventArgs.Empty);
				// The display now refers to the variable at index 1, the one just edited.
				T.VarRef[0].VarNumber = 1;
				Ui.Get<ListBox>(D, "listBox1").SelectedIndex = 0;
				// Deleting variable 0 moves the edited one down to index 0, and the display's
				// reference follows it from 1 to 0.
				Ui.Call(D, "button4_Click", null, EventArgs.Empty);
				D.Close();
			});
			Click("menuItem3_Click");
			Assert.Equal(1, SE.VarCount);
			Assert.Equal("Position", SE.V[0].Name);
			Assert.Equal(1, SE.V[0].DeviceType);
			Assert.Equal(3, SE.V[0].Type);
			Assert.Equal(162, SE.V[0].Number);
			Assert.Equal(0, T.VarRef[0].VarNumber);
		}

		[Fact]
		public void ProgramCodeIsEditedAndKeptWithTheProject()
		{
			// Language index 1 is stored as MainCodeType 1.
			Ui.WhenShown<DlgEditCode>(D => { D.textBox1.Text = "V[1].Value += 1;"; D.comboBox1.SelectedIndex = 1; Ui.Ok(D); });
			Click("menuMainCode_Click");
			bool Language = true;
			// Records whether the language box can be changed for the start code.
			Ui.WhenShown<DlgEditCode>(D => { Language = D.comboBox1.Enabled; D.textBox1.Text = "return 5;"; Ui.Ok(D); });
			Click("menuStartCode_Click");
			Assert.False(Language);
			Ui.WhenShown<DlgEditCode>(D => { D.textBox1.Text = "return 6;"; D.Close(); });   // cancelled
			Click("menuEndCode_Click");
			Assert.Equal("V[1].Value += 1;", SE.MainCode);
			Assert.Equal(1, SE.MainCodeType);
			Assert.Equal("return 5;", SE.StartCode);
			// The cancelled edit leaves the end code as it was.
			Assert.Equal("return 0;", SE.EndCode);
		}

		[Fact]
		public void TestOfflineStartsTheRuntimeOnTheSavedProject()
		{
			Insert("menuButton_Click");
			string Dir = Environment.CurrentDirectory;
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;   // bin/, beside ServoHMI.exe
			try
			{
				// Saves TestProgram.ss in the current directory and starts ServoHMI on it.
				Click("menuTestOffline_Click");
				ServoEngine R = new ServoEngine();
				Assert.Equal(0, R.FileOpenXML("TestProgram.ss"));
				// The window plus the inserted button.
				Assert.Equal(2, R.ToolCount);
				int Me = Process.GetCurrentProcess().Id;
				// In /proc/<id>/stat the second field after the closing parenthesis of the command
				// name is the parent process id.
				Func<int, int> Parent = Id => { string S = File.ReadAllText("/proc/" + Id + "/stat"); return int.Parse(S.Substring(S.LastIndexOf(')') + 2).Split(' ')[1]); };
				Process P = null;
				for (int i = 0; i < 100 && P == null; i++)   // the ServoHMI this editor started, a child of this process
				{
					// Matches a child of this process whose command line names ServoHMI.exe;
					// processes that end or cannot be read count as no match.
					P = Process.GetProcesses().FirstOrDefault(Q => { try { return Parent(Q.Id) == Me && File.ReadAllText("/proc/" + Q.Id + "/cmdline").Contains("ServoHMI.exe"); } catch { return false; } });
					System.Threading.Thread.Sleep(100);
				}
				Assert.NotNull(P);
				// Stops the started runtime so it does not outlive the test.
				P.Kill();
			}
			finally { Environment.CurrentDirectory = Dir; }
		}
	}
}
