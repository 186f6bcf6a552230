/*
 * Exposes a password panel as a configurable screen tool and handles its storage and on-screen
 * lifetime. Appearance settings and the user list are edited in the property grid; the user list
 * uses PasswordEditNormal as its editor and a DlgPassword dialog. The list is written and read as
 * XML (SaveXml/LoadXml) and as binary (Save/Load). Each pair must write and read fields in the
 * same order. Activate builds a Password control from the stored geometry, fonts and colours and
 * adds it to the parent form. DeActivate removes and disposes that control again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Windows.Forms.Design;
using System.Drawing.Design;


namespace SolviRex
{
	[Serializable]
	public class ToolPassword : ToolBase
	{
   
		/// <summary>
		/// Exists only while the tool is active: Activate creates it and DeActivate disposes it,
		/// and it is excluded from serialization.
		/// </summary>
		[NonSerialized]
		public Password MyPassword;

		//text and data
		public PasswordStruct[] Passwords;
  
/// <summary>
/// Font packs size and face into one int as size*1000 + face, so size 12 with face 3 is stored as
/// 12003. Values below 1000 are first passed through ConvertOldFontToNew before decoding.
/// </summary>
[Description("Font"), Category("Appearance")]
		public FontEnum TextFont 
		{
			get  { if(Font<1000) Font=ConvertOldFontToNew(Font); return (FontEnum)(Font%1000);  }
			// Keeps the thousands (size) part and replaces only the face: 12003 set to face 5
			// becomes 12005.
			set  { Font = (Font/1000)*1000+(int)value; }
		}
 
		[Description("Font Size"), Category("Appearance")]
		public int TextFontSize
		{
			get { return (Font/1000) ;  }
			// Sizes below 2 are raised to 2, so setting 1 on 12003 stores 2003.
			set { Font = Font%1000 + Math.Max(2, value)*1000; }
		}

		[Category("Appearance"), Description("This color is used for the label text")]
		public virtual Color LabelTextColor       { get { return TextColor1; } set { TextColor1 = value; } }
		[Category("Appearance"), Description("This color is used for the edit box text")]
		public virtual Color EditBoxTextColor     { get { return TextColor2; } set { TextColor2 = value; } }
		[Category("Appearance"), Description("This color is used for the background.")]
		public virtual Color BackgroundColor      { get { return Brush1; } set { Brush1 = value; } }
		[Category("Appearance"), Description("This color is used for the edit box background.")]
		public virtual Color EditBoxFillColor     { get { return Brush2; } set { Brush2 = value; } }

		[Category("Users and Passwords"), Description("This is a list of users and passwords.")]
		[Editor(typeof (PasswordEditNormal), typeof (UITypeEditor))]
		public virtual PasswordStruct[] UsersNameList     { get { return Passwords; } set { Passwords = value; } }

	    public ToolPassword(int Num)
		{
			// Type 13 identifies this tool kind; a new tool starts 200 units wide.
			Type = 13; Number = Num;
			Brush2=Color.White;
			Brush1=Color.LightSkyBlue;
			X2 = X1 + 200;
		}

		public override void SaveXml(XmlTextWriter w)
		{
			w.WriteStartElement("", "Tool", "");  SaveBaseData(w);
			// A null list writes no PassCodeUser elements, so on reload LoadXml gives an empty
			// array rather than null.
			if(Passwords!=null)
				for(int n=0; n<Passwords.Length; n++)
				{
					w.WriteStartElement("", "PassCodeUser", "");
					w.WriteElementString("UserName", Passwords[n].Username);
					w.WriteElementString("PassCode", Passwords[n].Password);
					w.WriteElementString("Level", Passwords[n].Level.ToString());
					w.WriteEndElement();
				}
			w.WriteEndElement();
		}

		/// <summary>
		/// Returns the base result, -1 if the node is not a Tool element, or -2 if any PassCodeUser
		/// entry threw while being read, for example a Level that Convert.ToInt32 rejects.
		/// </summary>
		public override int LoadXml(System.Xml.XmlNode N)
		{
			int Result= base.LoadXml(N);
			if(N.Name!="Tool") return -1;

			// count passwords
			int PassCount=0;
			// The first pass only counts entries so the array can be sized exactly before the
			// second pass fills it.
			XmlNode T1 = N.FirstChild;
			for (; T1 != null; T1 = T1.NextSibling) if(T1.Name == "PassCodeUser") PassCount++;
			Passwords = new PasswordStruct[PassCount];
			PassCount=0;

			T1 = N.FirstChild;
			for (; T1 != null; T1 = T1.NextSibling)
			{
				try
				{
					switch(T1.Name)
					{
						case "PassCodeUser":
							for(XmlNode T2 = T1.FirstChild; T2!=null; T2 = T2.NextSibling)
							{
								switch(T2.Name)
								{
									case "UserName": Passwords[PassCount].Username = T2.InnerText; break;
									case "PassCode": Passwords[PassCount].Password = T2.InnerText; break;
									case "Level": Passwords[PassCount].Level = Convert.ToInt32(T2.InnerXml); break;
								}
							}
							// The slot index advances only after an entry's children are read;
							// child elements with other names are ignored.
							PassCount++;
							break;
					}
				}
				catch{Result=-2;}
			}
			return Result;
		}
   
		public override void Save(System.IO.BinaryWriter bw)
		{
			int i;
			base.Save(bw);		

			// A null list is stored as count 0, and Load turns 0 back into null, so an empty array
			// also reloads as null.
			if(Passwords == null)
				{ bw.Write(0);        return;}
			bw.Write(Passwords.Length);
			for(i=0;i<Passwords.Length;i++)
			{
				bw.Write(Passwords[i].Username);
				bw.Write(Passwords[i].Password);
				bw.Write(Passwords[i].Level);
			}

		}

		/// <summary>
		/// Reads back exactly what Save wrote after the base data: a count, then username, password
		/// and level per entry.
		/// </summary>
		public override void Load(System.IO.BinaryReader br, int Ver)
		{
			base.Load(br, Ver);
			int i;
			int l=br.ReadInt32();
			if(l==0)
                  { Passwords=null;       return; }

			Passwords = new PasswordStruct[l];

			for(i=0;i<l;i++)
			{
				Passwords[i].Username = br.ReadString();
				Passwords[i].Password = br.ReadString();
				Passwords[i].Level = br.ReadInt32();
			}
		}
		
		public override void CopyFrom(ToolBase TB)
		{
			int j, t;
			// The cast throws if TB is not a ToolPassword.
			ToolPassword tb = (ToolPassword)TB;
			base.CopyFrom(TB);

			if(tb.Passwords == null) {Passwords = null; return; }

			t=tb.Passwords.Length;
			// Builds a new array so the two tools do not share one list object.
			Passwords=new PasswordStruct[t];
			for(j=0; j<t; j++)
			{
				Passwords[j].Username=tb.Passwords[j].Username;
				Passwords[j].Password=tb.Passwords[j].Password;
				Passwords[j].Level=tb.Passwords[j].Level;
			}
		}

		public override void Activate(ServoForm Parent)
		{
			// Repeated calls while already active do nothing, so only one control is created.
			if(Active) return;
			Active = true;
			ParentForm = Parent;

			MyPassword					= new Password();
			// The tool Number is stored as the Name of the panel and both buttons, so event
			// handlers on the parent form can tell which tool raised an event.
			MyPassword.Name				= Convert.ToString(Number);
			MyPassword.buttonLogin.Name	= Convert.ToString(Number);
			MyPassword.buttonLogout.Name= Convert.ToString(Number);

			MyPassword.Location			= new Point(X1, Y1);
			MyPassword.Size				= new Size(X2-X1, Y2-Y1);

			// In development mode, mouse events go to the form's tool mouse handlers and the login
			// and logout buttons are left unwired; otherwise only the button clicks are wired.
			if(Parent.Development==1)
			{
				MyPassword.MouseDown += new MouseEventHandler(Parent.ToolMouseDown);
				MyPassword.MouseUp += new MouseEventHandler(Parent.ToolMouseUp);
				MyPassword.MouseMove += new MouseEventHandler(Parent.ToolMouseMove);
			}
			else
			{
				MyPassword.buttonLogin.Click +=new EventHandler(Parent.ToolPasswordLoginClicked);
				MyPassword.buttonLogout.Click+=new EventHandler(Parent.ToolPasswordLogoutClicked);
			}

			MyPassword.label1.Font = FontFromNumber(Font);
			MyPassword.label2.Font = FontFromNumber(Font);
			MyPassword.label3.Font = FontFromNumber(Font);
			MyPassword.textBox1.Font = FontFromNumber(Font);
			MyPassword.textBox2.Font = FontFromNumber(Font);
			MyPassword.textBox3.Font = FontFromNumber(Font);
			MyPassword.buttonLogin.Font = FontFromNumber(Font);
			MyPassword.buttonLogout.Font = FontFromNumber(Font);
			MyPassword.label1.ForeColor = TextColor1;
			MyPassword.label2.ForeColor = TextColor1;
			MyPassword.label3.ForeColor = TextColor1;
			MyPassword.textBox1.ForeColor = TextColor2;
			MyPassword.textBox2.ForeColor = TextColor2;
			MyPassword.textBox3.ForeColor = TextColor2;

			// Transparent is replaced by white for the panel and its first two labels.
			if (Brush1 == Color.Transparent)
			{
				MyPassword.BackColor = Color.White;
				MyPassword.label1.BackColor = Color.White;
				MyPassword.label2.BackColor = Color.White;
			}
			else
			{
				MyPassword.BackColor = Brush1; //background color
				MyPassword.label1.BackColor = Brush1; //background color
				MyPassword.label2.BackColor = Brush1; //background color
			}


			// The same substitution applies to the three text boxes.
			if (Brush2 == Color.Transparent)
			{
				MyPassword.textBox1.BackColor = Color.White;
				MyPassword.textBox2.BackColor = Color.White;
				MyPassword.textBox3.BackColor = Color.White;
			}
			else
			{
				MyPassword.textBox1.BackColor = Brush2;
				MyPassword.textBox2.BackColor = Brush2;
				MyPassword.textBox3.BackColor = Brush2;
			}

			Parent.AddToMainPanel(MyPassword);
		}

		/// <summary>
		/// Expects MyPassword to exist, which Activate provides.
		/// </summary>
		public override void Resize(int x1, int y1, int x2, int y2)
		{
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
			MyPassword.Location = new Point(X1, Y1);
			MyPassword.Size = new Size(X2-X1, Y2-Y1);
		}

		public override void DeActivate()
		{
			if(Active)
			{
				// The control is removed from the panel before it is disposed. ParentForm is
				// cleared so a later Activate starts fresh.
				ParentForm.RemoveFromMainPanel(MyPassword);
				MyPassword.Dispose();
				Active = false;
				ParentForm = null;
			}
		}
	}
	/// Normal ----------------------------------------------------------

	class PasswordConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
		{
			if (t == typeof(string))
				return true;

			return base.CanConvertFrom(context, t);
		}
		/// <summary>
		/// Shows a PasswordStruct as its Username in the property grid; other cases go to the base
		/// converter.
		/// </summary>
		public override object ConvertTo
			(ITypeDescriptorContext context, 
			System.Globalization.CultureInfo culture, 
			object value,
			Type destType)
		{
			if(destType == typeof(string) && value is PasswordStruct)
			{
				return ((PasswordStruct)value).Username;
			}    

			return base.ConvertTo(context, culture, value, destType);
		}
	}

	public  class  PasswordEditNormal : UITypeEditor
	{
        IWindowsFormsEditorService _Service;
	
		public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context)
		{				
			// The modal dialog is offered only when the grid supplies a context with an instance.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
     		else return base.GetEditStyle(context);
		} 


		public override Object EditValue(ITypeDescriptorContext context,IServiceProvider provider,Object value)
		{
			// Access the Property Browser's UI display service
			_Service = (IWindowsFormsEditorService)
				provider.GetService(typeof(IWindowsFormsEditorService));
      
			if (_Service != null)
			{
				DlgPassword Dlg = new DlgPassword((PasswordStruct[])value);
				// The value is replaced only when the dialog returns OK. On cancel, or when no
				// editor service is available, the original array is passed through. The base
				// EditValue returns the value it is given.
				if (_Service.ShowDialog(Dlg) == DialogResult.OK)
					value = Dlg.Passwords;
				Dlg.Dispose();
			}
			return base.EditValue(context, provider, value);   
		}
	}
}
