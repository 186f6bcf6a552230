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
			Ed = new ServoEditor();
			Ed.WindowState = FormWindowState.Normal;
			Ed.Show();
			Application.DoEvents();
		}

		public void Dispose() { Ed.Close(); Ed.Dispose(); }

		ServoEngine SE { get { return Ed.SE; } }
		void Click(string Handler, string Item = null) { Ui.Call(Ed, Handler, Item == null ? null : Ui.Get<object>(Ed, Item), EventArgs.Empty); }
		void Tool(string ButtonField) { Ui.Call(Ed, "toolBar1_ButtonClick", Ed, new ToolBarButtonClickEventArgs(Ui.Get<ToolBarButton>(Ed, ButtonField))); }
		int[] SelectedTools { get { return Enumerable.Range(0, SE.ToolCount).Where(i => ServoEditor.Selected[i] == 1).ToArray(); } }
		void Key(Keys K) { Ed.Activate(); Ed.SF.Focus(); Application.DoEvents(); Assert.True(Ed.SF.Focused); Ui.Call(Ed, "ServoEditor_KeyDown", Ed.SF, new KeyEventArgs(K)); }

		static string Temp(string Name) { return Path.Combine(Path.GetTempPath(), "solvirex-" + Guid.NewGuid().ToString("N") + Name); }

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
			foreach (var I in Items)
			{
				MenuItem M = Ui.Get<MenuItem>(Ed, I.Key);
				M.PerformClick();
				ToolBase T = SE.Tool[SelectedTools.Single()];
				Assert.IsType(I.Value, T);
				Assert.Same(SE, T.ParentEngine);
			}
			Assert.Equal(Items.Count + 1, SE.ToolCount);
			TreeView Tree = Ui.Get<TreeView>(Ed, "Tree");
			Assert.Contains(Tree.Nodes.Find("10030", true), N => N.Text.Contains("ToolExcel"));
			Ed.SF.Refresh();   // every tool draws on the page
		}

		[Fact]
		public void SavedProjectReopensWithItsPagesToolsAndVariables()
		{
			Insert("menuButton_Click");
			Insert("menuVarDisplay_Click");
			SE.VarCount = 1;
			SE.V[0].Name = "Speed"; SE.V[0].DeviceType = 1; SE.V[0].Type = 1; SE.V[0].Number = 7; SE.V[0].DeviceAddress = -1; SE.V[0].IndexVar = -1; SE.V[0].Query = ""; SE.V[0].StringValue = "";
			SE.MainCode = "V[0].Value = 1;";
			string F = Temp(".ss");
			Ui.Call(Ed, "FileSaveXML", F, 0);

			ServoEngine R = new ServoEngine();
			Assert.Equal(0, R.FileOpenXML(F));
			Assert.Equal(3, R.ToolCount);
			Assert.IsType<ToolButton>(R.Tool[1]);
			Assert.IsType<ToolVarDisplay>(R.Tool[2]);
			Assert.Equal("Speed", R.V[0].Name);
			Assert.Equal(7, R.V[0].Number);
			Assert.Equal("V[0].Value = 1;", R.MainCode);

			Ui.Call(Ed, "FileSave", F + ".bin", 0);   // the old binary format still imports
			Assert.Equal(0, R.FileOpen(F + ".bin"));
			Assert.Equal(3, R.ToolCount);
			Assert.Equal(7, R.V[0].Number);
		}

		const string OpenTitle = "SolviRex HMI - Select Project File to Open", SaveTitle = "SolviRex HMI - Select Project File to Save";

		[Fact]
		public void FileMenuSavesAsAndOpensTheProject()
		{
			Insert("menuButton_Click");
			string F = Temp(".ss");
			Ui.ChooseFile(SaveTitle, F);
			string[] Saved = Ui.Answer(DialogResult.OK);
			Ui.Get<MenuItem>(Ed, "menuFileSaveAs").PerformClick();
			Assert.Equal("File saved successfully.", Saved[0]);
			Assert.Equal("SolviRex HMI Development - [" + F + "]", Ed.Text);

			Insert("menuGraph_Click");
			Ui.ChooseFile(OpenTitle, F);
			Ui.Get<MenuItem>(Ed, "menuFileOpen").PerformClick();
			Assert.Equal(2, SE.ToolCount);
			Assert.IsType<ToolButton>(SE.Tool[1]);
			Assert.Same(SE, SE.Tool[1].ParentEngine);

			Ui.Call(Ed, "FileSave", F + ".bin", 0);
			Insert("menuGraph_Click");
			Ui.ChooseFile(OpenTitle, F + ".bin");
			Ui.Get<MenuItem>(Ed, "menuOpenBinary").PerformClick();
			Assert.Equal(2, SE.ToolCount);
			Assert.Equal("SolviRex HMI Development - [" + F + ".bin]", Ed.Text);
		}

		[Fact]
		public void ImportsAnOldPmacProgrammerFile()
		{
			string F = Temp("-old.ss");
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

			Ui.ChooseFile(OpenTitle, F);
			Click("menuImport_Click");
			Assert.Equal(2, SE.ToolCount);
			ToolShape S2 = Assert.IsType<ToolShape>(SE.Tool[1]);
			Assert.Equal(1, S2.MotionType);
			Assert.Equal(200, S2.MotionMax);
			Assert.Equal("P100", SE.V[0].Name);
			Assert.Equal(1, SE.V[0].DeviceType);
			Assert.Same(SE, S2.ParentEngine);
			Ed.SF.Refresh();
		}

		[Fact]
		public void SelectsMovesResizesAndRotatesByMouseAndKeys()
		{
			ToolBase A = Insert("menuShapeStatic_Click");   // drawn tools: the page itself keeps the focus
			ToolBase B = Insert("menuShapeStatic_Click");
			B.Resize(200, 200, 260, 240);
			Ui.Call(Ed, "LeftButtonDown", A.X1 + 5, A.Y1 + 5);          // click selects A only
			Ui.Call(Ed, "LeftButtonUp");
			Assert.Equal(new[] { 1 }, SelectedTools);
			int X = A.X1, W = A.X2 - A.X1;
			Ui.Call(Ed, "LeftButtonDown", A.X1 + 5, A.Y1 + 5);          // drag moves it
			Ui.Call(Ed, "MouseMoved", A.X1 + 45, A.Y1 + 5);
			Ui.Call(Ed, "LeftButtonUp");
			Assert.Equal(W, A.X2 - A.X1);
			Assert.True(A.X1 > X);
			Ui.Call(Ed, "LeftButtonDown", A.X2 + 5, A.Y1 + 10);         // right handle resizes
			Ui.Call(Ed, "MouseMoved", A.X2 + 45, A.Y1 + 10);
			Ui.Call(Ed, "LeftButtonUp");
			Assert.True(A.X2 - A.X1 > W);

			X = A.X1;
			Key(Keys.Right);
			Assert.Equal(X + 5, A.X1);
			Key(Keys.PageUp);
			Assert.Equal(5, A.Angle);
			Key(Keys.PageDown); Key(Keys.PageDown);
			Assert.Equal(355, A.Angle);

			Ui.Call(Ed, "LeftButtonDown", 190, 190);                     // rubber band around B
			Ui.Call(Ed, "MouseMoved", 300, 300);
			Ui.Call(Ed, "LeftButtonUp");
			Assert.Equal(new[] { 2 }, SelectedTools);
		}

		static IEnumerable<System.Windows.Forms.Design.IWindowsFormsEditorService> Views(Control C)
		{
			if (C is System.Windows.Forms.Design.IWindowsFormsEditorService) yield return (System.Windows.Forms.Design.IWindowsFormsEditorService)C;
			foreach (Control Child in C.Controls) foreach (var V in Views(Child)) yield return V;
		}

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
			G.Refresh();
			GridItem Root = G.SelectedGridItem;
			while (Root.Parent != null) Root = Root.Parent;

			var View = Views(G).First();   // the grid's own editor service, as it runs an editor
			GridItem Action = Find(Root, "ButtonActions");
			ButtonActionStruct A = B.ButtonAction;
			A.NewPage = 3;
			Ui.WhenShown<UIButtonAction>(D => { Assert.Same(SE, D.ParentEngine); D.Action = A; Ui.Ok(D); });
			Ui.Call(Action, "EditValue", View);
			Assert.Equal(3, B.ButtonAction.NewPage);

			GridItem Var = Find(Root, "Variable");
			Ui.WhenShown<DlgVarExpression>(D => { Assert.Same(SE, D.SE); Ui.Ok(D); });
			Ui.Call(Var, "EditValue", View);
			Assert.Equal(0, B.VarRef[0].VarNumber);

			Ui.WhenShown<UILongString>(D => { D.LongString = "Start\r\nCycle"; Ui.Ok(D); });
			Ui.Call(Find(Root, "TextString"), "EditValue", View);
			Assert.Equal("Start\r\nCycle", B.Text);

			var Converter = (System.ComponentModel.TypeConverter)Activator.CreateInstance(typeof(ToolBase).Assembly.GetType("SolviRex.VarRefConverter"));
			Assert.Equal("Speed", Converter.ConvertTo((System.ComponentModel.ITypeDescriptorContext)Var, null, B.VarRef[0], typeof(string)));

			ToolBase S = Insert("menuShapeStatic_Click");
			G.Refresh();
			Root = G.SelectedGridItem;
			while (Root.Parent != null) Root = Root.Parent;
			Ui.WhenShown(F => F.Text == "Shape", F => { F.Controls.OfType<ComboBox>().First().SelectedItem = ShapeEnum.Circle; Ui.Ok(F); });
			Ui.Call(Find(Root, "Shapee"), "EditValue", View);
			Assert.Equal((int)ShapeEnum.Circle, S.Shape);
		}

		[Fact]
		public void CutCopyPasteAndDeleteButNotAWindow()
		{
			ToolBase A = Insert("menuShapeStatic_Click");
			A.Text = "Go";
			Key(Keys.C | Keys.Control);
			Tool("buttonPaste");
			Assert.Equal(3, SE.ToolCount);
			ToolBase Copy = SE.Tool[SelectedTools.Single()];
			Assert.Equal("Go", Copy.Text);
			Assert.Equal(A.X1 + 10, Copy.X1);
			Key(Keys.Delete);
			Assert.Equal(2, SE.ToolCount);
			ServoEditor.Selected[1] = 1;
			Key(Keys.X | Keys.Control);
			Assert.Equal(1, SE.ToolCount);
			Key(Keys.V | Keys.Control);
			Assert.Equal(2, SE.ToolCount);

			for (int i = 0; i < SE.ToolCount; i++) ServoEditor.Selected[i] = i == 0 ? 1 : 0;
			string[] Seen = Ui.Answer(DialogResult.OK);
			Tool("buttonDelete");
			Assert.Equal("Unable to Delete Window", Seen[0]);
			Assert.Equal(2, SE.ToolCount);
		}

		[Fact]
		public void AlignsSpacesAndOrdersTheSelection()
		{
			ToolBase A = Insert("menuButton_Click"), B = Insert("menuButton_Click"), C = Insert("menuButton_Click");
			A.Resize(10, 10, 60, 40); B.Resize(100, 50, 150, 90); C.Resize(300, 120, 350, 140);
			for (int i = 1; i <= 3; i++) ServoEditor.Selected[i] = 1;
			Click("menuAlignTop_Click");
			Assert.True(A.Y1 == B.Y1 && B.Y1 == C.Y1);
			Tool("buttonAlignLeft");
			Assert.True(A.X1 == B.X1 && B.X1 == C.X1);
			Click("menuAlignHorz_Click");
			Click("menuAlignVert_Click");
			Assert.Equal(B.Y1 - A.Y1, C.Y1 - B.Y1);
			for (int i = 1; i <= 3; i++) ServoEditor.Selected[i] = i == 1 ? 1 : 0;
			Click("menuAlignFront_Click");
			Assert.Same(A, SE.Tool[3]);
			Click("menuAlignBack_Click");
			Assert.Same(A, SE.Tool[1]);
		}

		[Fact]
		public void WindowManagerAddsAndDeletesPagesAndTheTreeSwitchesPage()
		{
			Ui.WhenShown<DlgWindow>(D => { Ui.Call(D, "buttonAdd_Click", null, EventArgs.Empty); D.Close(); });
			Tool("buttonWindow");
			Assert.Equal(2, SE.GetMaxPages());
			Assert.Equal(2, SE.Page);
			ToolBase T = Insert("menuButton_Click");
			Tool("buttonPrev");
			Assert.Equal(1, SE.Page);
			Tool("buttonNext");
			Assert.Equal(2, SE.Page);

			Ui.Call(Ed, "treeView1_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Name = "10000" }));
			Assert.Equal(1, SE.Page);
			Ui.Call(Ed, "treeView1_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Name = "10002" }));
			Assert.Equal(new[] { 2 }, SelectedTools);

			Ui.WhenShown<DlgWindow>(D =>
			{
				Ui.Answer(DialogResult.Yes);
				Ui.Call(D, "buttonDelete_Click", null, EventArgs.Empty);   // page 1 goes with its contents
				string[] Last = Ui.Answer(DialogResult.OK);
				Ui.Call(D, "buttonDelete_Click", null, EventArgs.Empty);   // the last window stays
				Assert.Equal("Unable to Delete Window", Last[0]);
				D.Close();
			});
			Tool("buttonWindow");
			Assert.Equal(1, SE.GetMaxPages());
		}

		[Fact]
		public void VariablesAreAddedEditedAndDeletedAndReferencesFollow()
		{
			ToolBase T = Insert("menuVarDisplay_Click");
			T.VarRef = new VarRefStruct[1];
			Ui.WhenShown<DlgVariables>(D =>
			{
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
				T.VarRef[0].VarNumber = 1;
				Ui.Get<ListBox>(D, "listBox1").SelectedIndex = 0;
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
			Ui.WhenShown<DlgEditCode>(D => { D.textBox1.Text = "V[1].Value += 1;"; D.comboBox1.SelectedIndex = 1; Ui.Ok(D); });
			Click("menuMainCode_Click");
			Ui.WhenShown<DlgEditCode>(D => { Assert.False(D.comboBox1.Enabled); D.textBox1.Text = "return 5;"; Ui.Ok(D); });
			Click("menuStartCode_Click");
			Ui.WhenShown<DlgEditCode>(D => { D.textBox1.Text = "return 6;"; D.Close(); });   // cancelled
			Click("menuEndCode_Click");
			Assert.Equal("V[1].Value += 1;", SE.MainCode);
			Assert.Equal(1, SE.MainCodeType);
			Assert.Equal("return 5;", SE.StartCode);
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
				Click("menuTestOffline_Click");
				ServoEngine R = new ServoEngine();
				Assert.Equal(0, R.FileOpenXML("TestProgram.ss"));
				Assert.Equal(2, R.ToolCount);
				Process P = null;
				for (int i = 0; i < 100 && P == null; i++)
				{
					P = Process.GetProcesses().FirstOrDefault(Q => { try { return File.ReadAllText("/proc/" + Q.Id + "/cmdline").Contains("ServoHMI.exe"); } catch { return false; } });
					System.Threading.Thread.Sleep(100);
				}
				Assert.NotNull(P);
				P.Kill();
			}
			finally { Environment.CurrentDirectory = Dir; }
		}
	}
}
