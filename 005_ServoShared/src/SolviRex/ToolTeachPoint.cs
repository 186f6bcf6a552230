/*
 * Keeps three editable lists for a robot: teach points in TP and frames in UF and TF. They are
 * saved after the base tool data in XML and binary form and shown through a UC_TeachPoint created
 * by Activate. Shown returns whichever list the checked radio button selects. The item methods
 * change that list, then redraw it with FillList, passing the index to select. Edit buttons are
 * connected only outside development mode, and Resize and DeActivate touch the control only while
 * Active is set.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace SolviRex
{
	/// <summary>
	/// The robot's teach points (TP), user frames (UF) and tool frames (TF), listed and edited in a
	/// UC_TeachPoint and saved with the tool.  The robot editor finds it by its name "TeachCtrl".
	/// Teach point types: 0 absolute, 1 relative, 2 external axes.
	/// </summary>
	[Serializable]
	public class ToolTeachPoint : ToolBase
	{
		/// <summary>
		/// Untyped lists: TP holds TeachPoint items, UF and TF hold Frame items, and the casting
		/// loops below rely on this.
		/// </summary>
		public ArrayList TP = new ArrayList();
		public ArrayList UF = new ArrayList();
		public ArrayList TF = new ArrayList();
		/// <summary>
		/// Created by Activate, disposed by DeActivate, not serialized.
		/// </summary>
		[NonSerialized] public UC_TeachPoint MyTeach;

		public ToolTeachPoint(int Num)
		{
			Type = (int)TypeEnum.ToolTeachPoint;
			Number = Num;
			Name = "TeachCtrl";
			X2 = X1 + 800;
			Y2 = Y1 + 290;
		}

		/// <summary>The list the radio buttons show.</summary>
		private ArrayList Shown
		{
			// Before a control exists every call sees TP. Afterwards the checked radio button
			// decides, with tool frames as the remaining case.
			get { return MyTeach == null || MyTeach.rbTeachPoints.Checked ? TP : MyTeach.rbUserFrames.Checked ? UF : TF; }
		}

		public override void CopyFrom(ToolBase TB)
		{
			// The cast throws if TB is not a ToolTeachPoint. Every point and frame is rebuilt so
			// the copy shares no items with TB.
			ToolTeachPoint T = (ToolTeachPoint)TB;
			base.CopyFrom(TB);
			TP = new ArrayList(); UF = new ArrayList(); TF = new ArrayList();
			foreach (TeachPoint P in T.TP) TP.Add(new TeachPoint(P.Name, P.Type, P.X, P.Y, P.Z, P.Roll, P.Pitch, P.Yaw));
			foreach (Frame F in T.UF) UF.Add(new Frame(F.Name, F.X, F.Y, F.Z, F.Roll, F.Pitch, F.Yaw));
			foreach (Frame F in T.TF) TF.Add(new Frame(F.Name, F.X, F.Y, F.Z, F.Roll, F.Pitch, F.Yaw));
		}

		public override void SaveXml(XmlTextWriter w)
		{
			w.WriteStartElement("", "Tool", "");
			SaveBaseData(w);
			// Points and frames follow the base elements as TeachPoint, UserFrame and ToolFrame
			// children; frames store a Type of 0.
			foreach (TeachPoint P in TP) WriteXml(w, "TeachPoint", P.Name, P.Type, new double[] { P.X, P.Y, P.Z, P.Roll, P.Pitch, P.Yaw });
			foreach (Frame F in UF) WriteXml(w, "UserFrame", F.Name, 0, new double[] { F.X, F.Y, F.Z, F.Roll, F.Pitch, F.Yaw });
			foreach (Frame F in TF) WriteXml(w, "ToolFrame", F.Name, 0, new double[] { F.X, F.Y, F.Z, F.Roll, F.Pitch, F.Yaw });
			w.WriteEndElement();
		}

		private static readonly string[] Axes = { "X", "Y", "Z", "Roll", "Pitch", "Yaw" };

		private static void WriteXml(XmlTextWriter w, string Element, string Name, int PointType, double[] A)
		{
			w.WriteStartElement("", Element, "");
			w.WriteElementString("Name", Name);
			w.WriteElementString("Type", PointType.ToString());
			// Axes gives both the element names and their order, X to Yaw, matching the arrays the
			// callers build.
			for (int i = 0; i < 6; i++) w.WriteElementString(Axes[i], A[i].ToString("R"));
			w.WriteEndElement();
		}

		public override int LoadXml(XmlNode N)
		{
			// The base pass reads the shared fields and skips these child elements, whose names
			// its switch does not know. The lists are then rebuilt from scratch.
			int Result = base.LoadXml(N);
			if (N.Name != "Tool") return -1;
			TP.Clear(); UF.Clear(); TF.Clear();
			for (XmlNode q = N.FirstChild; q != null; q = q.NextSibling)
			{
				if (q.Name != "TeachPoint" && q.Name != "UserFrame" && q.Name != "ToolFrame") continue;
				string Name = "";
				int PointType = 0;
				double[] A = new double[6];
				// A child with a bad value is still added with what was read so far, and Result
				// becomes -2. Missing axes stay 0 and a missing name stays empty.
				try
				{
					for (XmlNode c = q.FirstChild; c != null; c = c.NextSibling)
					{
						if (c.Name == "Name") Name = c.InnerText;
						else if (c.Name == "Type") PointType = Convert.ToInt32(c.InnerText);
						else if (Array.IndexOf(Axes, c.Name) >= 0) A[Array.IndexOf(Axes, c.Name)] = Convert.ToDouble(c.InnerText);
					}
				}
				catch { Result = -2; }
				if (q.Name == "TeachPoint") TP.Add(new TeachPoint(Name, PointType, A[0], A[1], A[2], A[3], A[4], A[5]));
				else (q.Name == "UserFrame" ? UF : TF).Add(new Frame(Name, A[0], A[1], A[2], A[3], A[4], A[5]));
			}
			return Result;
		}

		public override void Save(BinaryWriter bw)
		{
			// After the base data come the TP count and each point's name, type and six doubles,
			// then the UF count and frames, then the TF count and frames.
			base.Save(bw);
			bw.Write(TP.Count);
			foreach (TeachPoint P in TP) { bw.Write(P.Name); bw.Write(P.Type); bw.Write(P.X); bw.Write(P.Y); bw.Write(P.Z); bw.Write(P.Roll); bw.Write(P.Pitch); bw.Write(P.Yaw); }
			foreach (ArrayList L in new ArrayList[] { UF, TF })
			{
				bw.Write(L.Count);
				foreach (Frame F in L) { bw.Write(F.Name); bw.Write(F.X); bw.Write(F.Y); bw.Write(F.Z); bw.Write(F.Roll); bw.Write(F.Pitch); bw.Write(F.Yaw); }
			}
		}

		public override void Load(BinaryReader br, int Ver)
		{
			base.Load(br, Ver);
			TP.Clear(); UF.Clear(); TF.Clear();
			// C# evaluates constructor arguments left to right, so the reads happen in the order
			// Save wrote them.
			for (int n = br.ReadInt32(); n > 0; n--)
				TP.Add(new TeachPoint(br.ReadString(), br.ReadInt32(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble()));
			foreach (ArrayList L in new ArrayList[] { UF, TF })
				for (int n = br.ReadInt32(); n > 0; n--)
					L.Add(new Frame(br.ReadString(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble(), br.ReadDouble()));
		}

		public override void Activate(ServoForm Parent)
		{
			// A second call while active does nothing, so only one control is created.
			if (Active) return;
			Active = true;
			ParentForm = Parent;
			MyTeach = new UC_TeachPoint();
			// The control is named by the tool number and placed over the tool's box.
			MyTeach.Name = Convert.ToString(Number);
			MyTeach.Location = new Point(X1, Y1);
			MyTeach.Size = new Size(X2 - X1, Y2 - Y1);
			// In development mode, mouse events go to the form's tool handlers and the edit
			// buttons stay unconnected. At run time the buttons act on the selected row of the
			// shown list.
			if (Parent.Development == 1)
			{
				MyTeach.MouseDown += new MouseEventHandler(Parent.ToolMouseDown);
				MyTeach.MouseUp += new MouseEventHandler(Parent.ToolMouseUp);
				MyTeach.MouseMove += new MouseEventHandler(Parent.ToolMouseMove);
			}
			else
			{
				MyTeach.bnNew.Click += (s, e) => NewItem(0);
				MyTeach.bnNewRel.Click += (s, e) => NewItem(1);
				MyTeach.bnNewExt.Click += (s, e) => NewItem(2);
				MyTeach.bnEdit.Click += (s, e) => EditItem(MyTeach.lbPoints.SelectedIndex);
				MyTeach.bnCopy.Click += (s, e) => CopyItem(MyTeach.lbPoints.SelectedIndex);
				MyTeach.bnDelete.Click += (s, e) => DeleteItem(MyTeach.lbPoints.SelectedIndex);
				MyTeach.bnMovePrev.Click += (s, e) => MoveItem(MyTeach.lbPoints.SelectedIndex, -1);
				MyTeach.bnMoveNext.Click += (s, e) => MoveItem(MyTeach.lbPoints.SelectedIndex, 1);
			}
			// Switching lists redraws with the first item selected. CheckedChanged fires for both
			// the button being cleared and the one being checked.
			EventHandler Switch = (s, e) => FillList(0);
			MyTeach.rbTeachPoints.CheckedChanged += Switch;
			MyTeach.rbUserFrames.CheckedChanged += Switch;
			MyTeach.rbToolFrames.CheckedChanged += Switch;
			// A transparent fill becomes a white background for the control.
			MyTeach.BackColor = Brush1 == Color.Transparent ? Color.White : Brush1;
			FillList(0);
			Parent.AddToMainPanel(MyTeach);
		}

		public override void Resize(int x1, int y1, int x2, int y2)
		{
			base.Resize(x1, y1, x2, y2);
			if (!Active) return;
			MyTeach.Location = new Point(X1, Y1);
			MyTeach.Size = new Size(X2 - X1, Y2 - Y1);
		}

		public override void DeActivate()
		{
			// ParentForm is cleared, so the next Activate must supply it again.
			if (!Active) return;
			ParentForm.RemoveFromMainPanel(MyTeach);
			MyTeach.Dispose();
			Active = false;
			ParentForm = null;
		}

		private void FillList(int Select)
		{
			MyTeach.lbPoints.Items.Clear();
			foreach (object o in Shown)
			{
				TeachPoint P = o as TeachPoint;
				Frame F = o as Frame;
				// Teach point rows show A, R or E for type 0, 1 or 2, clamped so other values show
				// A or E. Frame rows leave that column blank, and coordinates get two decimals in
				// fixed-width columns.
				MyTeach.lbPoints.Items.Add(P != null
					? String.Format("{0,-16} {1} {2,9:F2} {3,9:F2} {4,9:F2} {5,8:F2} {6,8:F2} {7,8:F2}", P.Name, "ARE"[Math.Max(0, Math.Min(2, P.Type))], P.X, P.Y, P.Z, P.Roll, P.Pitch, P.Yaw)
					: String.Format("{0,-16}   {1,9:F2} {2,9:F2} {3,9:F2} {4,8:F2} {5,8:F2} {6,8:F2}", F.Name, F.X, F.Y, F.Z, F.Roll, F.Pitch, F.Yaw));
			}
			// An out-of-range index, such as -1 after the list empties, leaves nothing selected.
			if (Select >= 0 && Select < MyTeach.lbPoints.Items.Count) MyTeach.lbPoints.SelectedIndex = Select;
		}

		/// <summary>Edits a new point of the given type (teach points) or a frame, named after its position, and adds it on OK.</summary>
		public void NewItem(int PointType)
		{
			ArrayList L = Shown;
			// Names count from the list size, so three existing items give Point4; PointType
			// applies only to teach points.
			object Item = L == TP ? (object)new TeachPoint("Point" + (L.Count + 1), PointType, 0, 0, 0, 0, 0, 0) : new Frame("Frame" + (L.Count + 1), 0, 0, 0, 0, 0, 0);
			DlgTeachPoint D = new DlgTeachPoint(Item);
			// The item is added only when the dialog returns OK and every coordinate parses. The
			// last row is selected afterwards, which is the new item when one was added.
			if (D.ShowDialog() == DialogResult.OK && D.Apply()) L.Add(Item);
			D.Dispose();
			FillList(L.Count - 1);
		}

		public void EditItem(int i)
		{
			ArrayList L = Shown;
			if (i < 0 || i >= L.Count) return;
			DlgTeachPoint D = new DlgTeachPoint(L[i]);
			// Apply changes the item in place, so a cancelled or unparsable edit leaves it
			// untouched.
			if (D.ShowDialog() == DialogResult.OK) D.Apply();
			D.Dispose();
			FillList(i);
		}

		public void CopyItem(int i)
		{
			ArrayList L = Shown;
			if (i < 0 || i >= L.Count) return;
			TeachPoint P = L[i] as TeachPoint;
			Frame F = L[i] as Frame;
			// The copy, named with a " copy" suffix, goes right after the original and becomes the
			// selection.
			L.Insert(i + 1, P != null ? (object)new TeachPoint(P.Name + " copy", P.Type, P.X, P.Y, P.Z, P.Roll, P.Pitch, P.Yaw)
				: new Frame(F.Name + " copy", F.X, F.Y, F.Z, F.Roll, F.Pitch, F.Yaw));
			FillList(i + 1);
		}

		public void DeleteItem(int i)
		{
			ArrayList L = Shown;
			if (i < 0 || i >= L.Count) return;
			L.RemoveAt(i);
			// Selects the row that moved into place, or the new last row if the last was deleted:
			// deleting row 2 of 3 selects row 1.
			FillList(Math.Min(i, L.Count - 1));
		}

		/// <summary>Moves item i one place up (-1) or down (+1) in its list.</summary>
		public void MoveItem(int i, int By)
		{
			ArrayList L = Shown;
			// Moves past either end are ignored, such as i 0 with By -1.
			if (i < 0 || i >= L.Count || i + By < 0 || i + By >= L.Count) return;
			object o = L[i];
			L.RemoveAt(i);
			L.Insert(i + By, o);
			FillList(i + By);
		}

		/// <summary>Edits the name and the six coordinates of a teach point or frame.</summary>
		private class DlgTeachPoint : DlgBase
		{
			private object Item;
			/// <summary>
			/// Box 0 holds the name; boxes 1 to 6 hold the axes in Axes order.
			/// </summary>
			private TextBox[] Box = new TextBox[7];

			public DlgTeachPoint(object o)
			{
				Item = o;
				TeachPoint P = o as TeachPoint;
				Frame F = o as Frame;
				Text = P != null ? "Teach Point" : "Frame";
				double[] A = P != null ? new double[] { P.X, P.Y, P.Z, P.Roll, P.Pitch, P.Yaw } : new double[] { F.X, F.Y, F.Z, F.Roll, F.Pitch, F.Yaw };
				for (int i = 0; i < 7; i++)
				{
					Box[i] = new TextBox();
					Box[i].Text = i == 0 ? (P != null ? P.Name : F.Name) : A[i - 1].ToString();
					AddRow(i == 0 ? "Name" : Axes[i - 1], Box[i], 22);
				}
				AddButtons();
			}

			/// <summary>Sets the item from the boxes; false, leaving it as it was, when a coordinate is no number.</summary>
			public bool Apply()
			{
				double[] A = new double[6];
				// All six values are parsed before anything is set, so a failure changes nothing;
				// a teach point keeps its type.
				for (int i = 0; i < 6; i++) if (!double.TryParse(Box[i + 1].Text, out A[i])) return false;
				TeachPoint P = Item as TeachPoint;
				if (P != null) P.Set(Box[0].Text, P.Type, A[0], A[1], A[2], A[3], A[4], A[5]);
				else ((Frame)Item).Set(Box[0].Text, A[0], A[1], A[2], A[3], A[4], A[5]);
				return true;
			}
		}
	}
}
