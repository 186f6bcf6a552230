/*
 * Keeps the state of an HMI project and loads it from a file: a fixed table of 1000 variable
 * slots, a fixed table of 1000 tools, the main, start and end code strings with their assemblies
 * and usings, and a controller. FileOpenXML and FileOpen each deactivate and drop the current
 * tools, zero the counts, build each tool from its stored type, let that tool read its own
 * settings, and then read the variables in order. The constructor sets up six system variables
 * from slot 900 and points the controller's devices back at this engine. GetMaxPages and
 * GetPageIndex treat tools whose Type is 1 as pages. ToolRunCode passes run-code requests on to
 * the OnToolRunCode delegate, and the argument classes below carry the data for tool events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Runtime.Remoting;
using System.Security.Policy;


namespace SolviRex
{
	///////////////////////////////////////////////////////////
	//
	//   Our main processing class
	//
	//   Looks at all the variables and notifies any concerned tools
	//
	///////////////////////////////////////////////////////////
	public class ServoEngine
	{
		public int Development;  //show development stuff
		public int Page=1, PopPage=-1;
		/// <summary>
		/// VarCount counts the project variables at V[0..VarCount-1], SystemVarCount the reserved
		/// slots from V[900], and ToolCount the live tools at Tool[0..ToolCount-1].
		/// </summary>
		public int VarCount;
		public int SystemVarCount;
		public int ToolCount;

		//varables for dynamic code
		public string MainCode;
		public int MainCodeType;
		public string MainAssemblies;
		public string MainUsings;
		public string StartCode;
		public string EndCode;
		public LogClass Log;

		/// <summary>
		/// Slots are filled field by field in place, with no construction, by the constructor and
		/// both loaders.
		/// </summary>
		public VarStructure[] V=new VarStructure[1000];
		/// <summary>
		/// Each tool gets its own slot index as its number when the loaders create it.
		/// </summary>
		public ToolBase [] Tool=new ToolBase[1000];
		public System.Reflection.Assembly[] ToolAssembly=new System.Reflection.Assembly[1000];
		public ControllerClass Controller=new ControllerClass();
		public System.Reflection.Assembly MainAssembly;
		public System.Reflection.Assembly StartAssembly;
		public System.Reflection.Assembly EndAssembly;
		public int RedrawDone=1;
		/// <summary>
		/// ToolRunCode invokes this delegate; while it is null, requests are dropped.
		/// </summary>
		public ToolRunCodeEvent OnToolRunCode;

		public IContainer components;

		/// <summary>
		/// ////////////////////////////////////////////////////////////////
		///                SOLUTION FILE (.SS FILE) SETUP
		/// ////////////////////////////////////////////////////////////////
		/// </summary>
		/// <returns></returns>
		public ServoEngine() : base()
		{
			// StartCode and EndCode default to a body that just returns 0, so they are usable when
			// a project does not supply them.
			MainCode="";
			StartCode="return 0;";
			EndCode="return 0;";
			// Assemblies and usings are kept as CRLF-separated lists, one entry per line.
			MainAssemblies="System.dll\r\nSystem.Windows.Forms.dll\r\nSystem.Drawing.dll\r\n";
			MainUsings="using System;\r\nusing System.Windows.Forms;\r\nusing System.Drawing;\r\n";
			MainCodeType=0;

			// Slots 900 to 905 are reset by the loop and then named one by one, so a seventh
			// system variable needs both this count and a name.
			SystemVarCount=6;
			//variables 900 on up are reserved for system
			for(int i=900;i<(900+SystemVarCount);++i)
			{
				V[i].DeviceType=0;
				V[i].DeviceAddress=-1; 
				V[i].Type=0;
				V[i].Number=0;
				V[i].Query="";
				V[i].IndexVar=-1;
				V[i].IndexAmount=0;
				V[i].Status=0;
				V[i].AlwaysQuery=0;
				V[i].ValueType=0;
				V[i].Value=0;
				V[i].StringValue="";
			}
			V[900].Name="System_Blink";
			V[901].Name="System_TimeOfDay";
			V[902].Name="System_DayOfYear";
			V[903].Name="System_PasswordLevel";
			V[904].Name="System_Window";
			V[905].Name="System_Message";
			// System_Message is the only system slot given ValueType 1; the rest keep 0.
			V[905].ValueType=1;

			Log=new LogClass();
			Controller.PMAC.ParentEngine=Controller.SimPMAC.ParentEngine=Controller.SSi.ParentEngine=this;	// indexed variables read the engine's
		}

		/// <summary>
		/// Returns 0 on success and -1 if the file is missing, cannot be parsed, lacks a
		/// SolviRexProject element, or has more Tool or Variable elements than there are slots. A
		/// tool overflow returns after ToolCount was zeroed, and a variable overflow leaves the
		/// tools loaded with VarCount 0.
		/// </summary>
		public int FileOpenXML(string fname)
		{
			//if this file isn't there, return an error
			if(File.Exists(fname)==false)
				return -1;

			XmlDocument doc=new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities.
			doc.XmlResolver=null;
			int i, T;
			try
			{
				doc.Load(fname);
			}
			catch
			{
				return -1;
			}

			//see if this is a valid file format

			XmlNodeList nodeList;
			XmlNode xnode;
			// GetElementsByTagName searches the whole document at any depth, so these tags are
			// found wherever they stand.
			nodeList=doc.GetElementsByTagName("SolviRexProject");
			if(nodeList.Count==0)
				return -1;	//missing tag
	
			//stop all the current tools and erase memory
			T=ToolCount;
			ToolCount=0;
			VarCount=0;
			for(i=0;i<T;++i)
			{
				Tool[i].DeActivate();
			}
			for(i=0;i<T;++i)
				Tool[i]=null;

			nodeList=doc.GetElementsByTagName("MainCodeType");
			if(nodeList.Count!=0)
			{
				int.TryParse(nodeList[0].InnerXml, out MainCodeType);	// 0 when it is no number
			}
			// An element left out keeps the value the engine already held, which may come from an
			// earlier project rather than the defaults.
			nodeList=doc.GetElementsByTagName("MainCode");
			if(nodeList.Count!=0)
			{
				MainCode=nodeList[0].InnerText;
			}
			nodeList=doc.GetElementsByTagName("MainAssemblies");
			if(nodeList.Count!=0)
			{
				MainAssemblies=nodeList[0].InnerText;
			}
			nodeList=doc.GetElementsByTagName("MainUsings");
			if(nodeList.Count!=0)
			{
				MainUsings=nodeList[0].InnerText;
			}
			nodeList=doc.GetElementsByTagName("StartCode");
			if(nodeList.Count!=0)
			{
				StartCode=nodeList[0].InnerText;
			}
			nodeList=doc.GetElementsByTagName("EndCode");
			if(nodeList.Count!=0)
			{
				EndCode=nodeList[0].InnerText;
			}

			nodeList=doc.GetElementsByTagName("Tool");
			if(nodeList.Count>Tool.Length)
				return -1;
			ToolCount=nodeList.Count;
			for(i=0;i<ToolCount;++i)
			{
				xnode=nodeList[i]["Type"];	// wherever it stands; none: a shape, as for an unknown type
				if(xnode==null) xnode=doc.CreateElement("Type");
				if(xnode.Name=="Type")
				{
					string Temp;
					Temp=xnode.InnerXml;
					// The match is exact and case-sensitive on InnerXml, so text such as " Graph "
					// with spaces falls to the default and becomes a ToolShape.
					switch(Temp)
					{
						case "Window":
							Tool[i]=new ToolWindow(i);
							break;
						case "Shape":
							Tool[i]=new ToolShape(i);
							break;
						case "Button":
							Tool[i]=new ToolButton(i);
							break;
						case "Meter":
							Tool[i]=new ToolMeter(i);
							break;
						case "VariableDisplay":
							Tool[i]=new ToolVarDisplay(i);
							break;
						case "Line":
							Tool[i]=new ToolLine(i);
							break;
						case "SliderBar":
							Tool[i]=new ToolSlider(i);
							break;
						case "BitArray":
							Tool[i]=new ToolBitArray(i);
							break;
						case "VariableEdit":
							Tool[i]=new ToolVarEdit(i);
							break;
						case "Graph":
							Tool[i]=new ToolGraph(i);
							break;
						case "Terminal":
							Tool[i]=new ToolTerminal(i);
							break;
						case "ShapeStatic":
							Tool[i]=new ToolShapeStatic(i);
							break;
						case "Password":
							Tool[i]=new ToolPassword(i);
							break;
						case "LabelList":
							Tool[i]=new ToolLabelList(i);
							break;
						case "TextBox":
							Tool[i]=new ToolTextBox(i);
							break;
						case "Radio":
							Tool[i]=new ToolRadio(i);
							break;
						case "Tool3D":
							Tool[i]=new Tool3D(i);
							break;
						case "Bitmap":
							Tool[i]=new ToolBitmap(i);
							break;
						case "Code":
							Tool[i]=new ToolCode(i);
							break;
						case "Log":
							Tool[i]=new ToolLog(i);
							break;
						case "JJBlockData":
							Tool[i]=new ToolJJBlockData(i);
							break;
						case "CharBox":
							Tool[i]=new ToolCharBox(i);
							break;
						case "ToolTeachPoint":
							Tool[i]=new ToolTeachPoint(i);
							break;
						case "ToolRobotEditor":
							Tool[i]=new ToolRobotEditor(i);
							break;
						case "ToolExcel":
							Tool[i]=new ToolExcel(i);
							break;
						default:
							Tool[i]=new ToolShape(i);
							break;
					}
					// The tool reads the rest of its own Tool element; the engine takes only its
					// type from it.
					Tool[i].LoadXml(nodeList[i]);
				}
			}

			nodeList=doc.GetElementsByTagName("Variable");
			if(nodeList.Count>V.Length)
				return -1;
			VarCount=nodeList.Count;
			for(i=0;i<VarCount;++i)
			{
				xnode=nodeList[i].FirstChild;

				// Defaults for children the element leaves out; Status is not reset here, unlike
				// in FileOpen.
				V[i].DeviceType=0;
				V[i].DeviceAddress=-1;
				V[i].Type=0;
				V[i].Number=0;
				V[i].IndexVar=-1;
				V[i].IndexAmount=0;
				V[i].Value=0;
				V[i].StringValue="0.00";
				V[i].ValueType=0;
				V[i].Query="";
				V[i].AlwaysQuery=0;

				while(xnode!=null)
				{
					// The try sits inside the child loop, so a bad number in one child, such as
					// <Number>abc</Number>, keeps only that field at its default and the next
					// child is still read. Unknown child names are ignored.
					try
					{
					switch(xnode.Name)
					{
						case "Name":
							V[i].Name=xnode.InnerText;
							break;
						case "DeviceType":
							V[i].DeviceType=Convert.ToInt32(xnode.InnerXml);
							break;
						case "DeviceAddress":
							V[i].DeviceAddress=Convert.ToInt32(xnode.InnerXml);
							break;
						case "Type":
							V[i].Type=Convert.ToInt32(xnode.InnerXml);
							break;
						case "Number":
							V[i].Number=Convert.ToInt32(xnode.InnerXml);
							break;
						case "IndexVar":
							V[i].IndexVar=Convert.ToInt32(xnode.InnerXml);
							break;
						case "IndexAmount":
							V[i].IndexAmount=Convert.ToInt32(xnode.InnerXml);
							break;
						case "Value":
							V[i].Value=Convert.ToDouble(xnode.InnerXml);
							break;
						case "StringValue":
							V[i].StringValue=xnode.InnerText;
							break;
						case "ValueType":
							V[i].ValueType=Convert.ToInt32(xnode.InnerXml);
							break;
						case "Query":
							V[i].Query=xnode.InnerText;
							break;
						case "AlwaysQuery":
							V[i].AlwaysQuery=Convert.ToInt32(xnode.InnerXml);
							break;
						}
					}
					catch{}
					xnode=xnode.NextSibling;
				}
			}

			return 0;
		}

		/// <summary>
		/// /////////////////////////////////////////////////////////////////////////
		/// 
		/// F I L E   O P E N
		/// 
		/// //////////////////////////////////////////////////////////////////////////
		/// </summary>
		/// <param name="fname"></param>
		/// <returns></returns>
		public int FileOpen(string fname)
		{
			// Reads the binary project format and returns 0 or -1, telling the user of failures in
			// message boxes. The file holds a header string, then either the version and tool
			// count or, in old files, just the tool count, then each tool's type id followed by
			// its own data, the variable count and variables, and finally code strings gated by
			// version.
			BinaryReader l;

			string Temp;
			int i, T;
			int VTemp;
			int VersionNumber;

			// An empty or one-character name opens a file dialog, and cancelling it returns -1
			// before any state changes.
			if(fname.Length<2) //must have a file name
			{
				OpenFileDialog OpenServoDialog=new OpenFileDialog();
		
				OpenServoDialog.Title = "SolviRex HMI - Select Project File to Open";
				OpenServoDialog.Filter = "SolviRex Files (*.ss)|*.ss|All files (*.*)|*.*";
				OpenServoDialog.FilterIndex = 1;
				OpenServoDialog.RestoreDirectory = true;
				if(OpenServoDialog.ShowDialog()!=DialogResult.OK)
				{
					OpenServoDialog.Dispose();
					return -1;
				}
				fname=OpenServoDialog.FileName;
				OpenServoDialog.Dispose();
			}
			try
			{
				l=new BinaryReader(File.OpenRead(fname));
			}
			catch
			{
				MessageBox.Show(fname,"Error opening file", MessageBoxButtons.OK);
				return -1;
			}

			
			try
			{
				Temp=l.ReadString();
				// A wrong header returns before the current tools are touched.
				if(Temp != "SolviRex HMI Version 1.00")
				{
					l.Close();
					MessageBox.Show(fname,"Incompatible file format ", MessageBoxButtons.OK);
					return -1;
				}

				//stop all the current tools and erase memory
				T=ToolCount;
				ToolCount=0;
				VarCount=0;
				for(i=0;i<T;++i)
				{
					Tool[i].DeActivate();
				}
				for(i=0;i<T;++i)
					Tool[i]=null;

				//next is the file version number
				//it is 999999 if it was saved on another PC
				//and is always > 1,000,000 for all files after that
				VersionNumber=l.ReadInt32();
				if(VersionNumber<1000000)  //it was 999999 or something odd like 123
				{
					// Old files store the tool count where newer ones store the version, so the
					// value read becomes the count. For example, a first value of 12 gives 12
					// tools and version 999999, while 1000006 is kept as the version and the count
					// is read next.
					T=VersionNumber;
					VersionNumber=999999;
				}
				else
					T=l.ReadInt32();
				// Throwing sends a bad count to the catch below, which closes the file and reports
				// the error.
				if(T<0 || T>Tool.Length)
					throw new InvalidDataException();
				ToolCount=T;
				for(i=0;i<ToolCount;++i)
				{
					VTemp=l.ReadInt32();
					// Numeric ids run 1 to 20 and 1000 to 1004, and 12 matches the Type that
					// ToolShapeStatic sets. An id not listed leaves the slot null.
					switch(VTemp)
					{
						case 1:
							Tool[i]=new ToolWindow(i);
							break;
						case 2:
							Tool[i]=new ToolShape(i);
							break;
						case 3:
							Tool[i]=new ToolButton(i);
							break;
						case 4:
							Tool[i]=new ToolMeter(i);
							break;
						case 5:
							Tool[i]=new ToolVarDisplay(i);
							break;
						case 6:
							Tool[i]=new ToolLine(i);
							break;
						case 7:
							Tool[i]=new ToolSlider(i);
							break;
						case 8:
							Tool[i]=new ToolBitArray(i);
							break;
						case 9:
							Tool[i]=new ToolVarEdit(i);
							break;
						case 10:
							Tool[i]=new ToolGraph(i);
							break;
						case 11:
							Tool[i]=new ToolTerminal(i);
							break;
						case 12:
							Tool[i]=new ToolShapeStatic(i);
							break;
						case 13:
							Tool[i]=new ToolPassword(i);
							break;
						case 14:
							Tool[i]=new ToolLabelList(i);
							break;
						case 15:
							Tool[i]=new ToolTextBox(i);
							break;
						case 16:
							Tool[i]=new ToolRadio(i);
							break;
						case 17:
							Tool[i]=new Tool3D(i);
							break;
						case 18:
							Tool[i]=new ToolBitmap(i);
							break;
						case 19:
							Tool[i]=new ToolCode(i);
							break;
						case 20:
							Tool[i]=new ToolLog(i);
							break;
						case 1000:
							Tool[i]=new ToolJJBlockData(i);
							break;
						case 1001:
							Tool[i]=new ToolCharBox(i);
							break;
						case 1002:
							Tool[i]=new ToolTeachPoint(i);
							break;
						case 1003:
							Tool[i]=new ToolRobotEditor(i);
							break;
						case 1004:
							Tool[i]=new ToolExcel(i);
							break;
					}
					// The version is passed on so each tool can read the fields its file version
					// holds.
					Tool[i].Load(l, VersionNumber);
				}


				VTemp=l.ReadInt32();
				if(VTemp<0 || VTemp>V.Length)
					throw new InvalidDataException();
				VarCount=VTemp;
				for(i=0;i<VarCount;++i)
				{
					// The read order below must match the order the file was written in, field for
					// field.
					V[i].DeviceType=l.ReadInt32();
					//if this was saved on a PC, we need to rejigger these
					if(VersionNumber==999999)
					{
						// For 999999 files, device types are grouped by hundreds: 150 becomes 1,
						// 250 becomes 2, 399 becomes 3, and values outside 100 to 399 stay as
						// read.
						if(V[i].DeviceType>=100 && V[i].DeviceType<=199)
							V[i].DeviceType=1;
						if(V[i].DeviceType>=200 && V[i].DeviceType<=299)
							V[i].DeviceType=2;
						if(V[i].DeviceType>=300 && V[i].DeviceType<=399)
							V[i].DeviceType=3;
					}
					if(VersionNumber>=1000000) //only newer files have device address
						V[i].DeviceAddress=l.ReadInt32();
					else
						V[i].DeviceAddress=-1;
					V[i].Type=l.ReadInt32();
					V[i].Number=l.ReadInt32();
					V[i].IndexVar=l.ReadInt32();
					V[i].IndexAmount=l.ReadInt32();
					V[i].Value=l.ReadDouble();
					if(VersionNumber>=1000004)  //only newer versions, otherwise zero it
					{
						V[i].StringValue=l.ReadString();
						V[i].ValueType=l.ReadInt32();
					}
					else
					{
						// Older files get this default string, unlike the "0.00" the XML loader
						// uses.
						V[i].StringValue="Default String";
						V[i].ValueType=0;
					}
					V[i].Name=l.ReadString();
					V[i].Query=l.ReadString();
					if(VersionNumber>=1000000)  //only newer versions, otherwise zero it
						V[i].AlwaysQuery=l.ReadInt32();
					else
						V[i].AlwaysQuery=0;
					// Status is not stored in the file and always starts at 0 after loading.
					V[i].Status=0;
				}

				// Code fields missing from older versions keep the values the engine already held.
				if(VersionNumber>=1000001)
				{
					MainCodeType=l.ReadInt32();
					MainCode=l.ReadString();
				}
				if(VersionNumber>=1000005)
				{
					MainAssemblies=l.ReadString();
					MainUsings=l.ReadString();
				}
				if(VersionNumber>=1000006)
				{
					StartCode=l.ReadString();
					EndCode=l.ReadString();
				}
				l.Close();
				// Resets System_PasswordLevel to 0 after each successful binary load.
				V[903].Value=0;
			}
			catch
			{
				l.Close();
				// Cuts ToolCount at the first null slot so later loops skip slots never created.
				// For example, if 10 tools are declared and tool 3's data fails to read, slots 0
				// to 3 exist and ToolCount becomes 4.
				for(i=0;i<ToolCount;++i) if(Tool[i]==null) ToolCount=i;	// count only the tools read
				MessageBox.Show(fname,"Error reading file", MessageBoxButtons.OK);
				return -1;
			}

			return 0;
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// The page count is the number of tools whose Type is 1.
		/// </summary>
		public int GetMaxPages()
		{
			int i, max=0;
			for(i=0; i<ToolCount; ++i)
			{
				if(Tool[i].Type==1)
					max+=1;
			}
			return max;
		}

		/// <summary>
		/// Returns the slot index of the DesiredPage-th tool with Type 1, counting from 1, or -1
		/// for 0, a negative page or one past the end. With Type 1 tools at indices 0, 5 and 9,
		/// page 2 gives 5.
		/// </summary>
		public int GetPageIndex(int DesiredPage)
		{
			int i, count, Answer=-1;
			count=0;
			for(i=0; i<ToolCount; ++i)
			{
				if(Tool[i].Type==1)
				{
					count+=1;
					if(count==DesiredPage)
					{
						Answer=i;
						// Setting i to ToolCount ends the loop at the first match.
						i=ToolCount;
					}
				}
			}
			return Answer;
		}


		/// <summary>
		/// Virtual so a subclass can handle the request itself instead of only forwarding it.
		/// </summary>
		public virtual void ToolRunCode(object sender, ToolRunCodeArgs e)
		{
			if(OnToolRunCode!=null){OnToolRunCode(sender, e);}
		}

	}



	/// <summary>
	/// Carries a command string with a device type, device address and two integers named Log and
	/// VarSub for a controller command event.
	/// </summary>
	public class ToolControllerCommandArgs:EventArgs
	{

		public int DevType;
		public int DevAdd;
		public int Log;
		public int VarSub;
		public string Command;

		public ToolControllerCommandArgs(int NewDevType, int NewDevAdd, int NewLog, int NewSub, string NewCmd)
		{
			DevType=NewDevType;
			DevAdd=NewDevAdd;
			Log=NewLog;
			VarSub=NewSub;
			Command=NewCmd;
		}
	}
	/// <summary>
	/// Carries a variable index, a new value and a precision for a set-variable event.
	/// </summary>
	public class ToolSetVarArgs:EventArgs
	{
		public int V;
		public double Value;
		public int Precision;

		public ToolSetVarArgs(int Var, double Val, int Pre)
		{
			V=Var;
			Value=Val;
			Precision=Pre;
		}
	}
	public class ToolPageSwitchArgs:EventArgs
	{
		public int Page;

		public ToolPageSwitchArgs(int NewPage)
		{
			Page=NewPage;
		}
	}
	public class ToolRunCodeArgs:EventArgs
	{
		public int ToolNumber;

		public ToolRunCodeArgs(int NewTool)
		{
			ToolNumber=NewTool;
		}
	}
	public class ToolLogMessageArgs:EventArgs
	{
		public string Message;

		public ToolLogMessageArgs(string Msg)
		{
			Message=Msg;
		}
	}
}
