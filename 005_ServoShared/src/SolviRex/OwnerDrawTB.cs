/*
 * Implements a scrolling, syntax-colored text editor control that keeps its text in T with bare
 * '\n' line breaks and paints it itself on pnMain, with two scroll bars beside it. Key and mouse
 * handlers on pnMain edit T through InsertText and DeleteText, move CursorStart and
 * SelectionLength, then call RedrawEditor. RedrawEditor sizes the scroll bars, scrolls the cursor
 * into view and repaints. The paint handler walks the visible lines, draws the selection and hands
 * each line to DrawSingleLine for coloring, then draws the caret and the line-number gutter.
 * GetScreenPosition, GetCursorPosition and GetLineLength convert between text indexes and (column,
 * line) pairs, each scanning T from its start.
 */
namespace SolviRex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;

	public class OwnerDrawTB : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Setting this moves only the cursor and keeps SelectionLength. It repaints without
		/// calling RedrawEditor, so the scroll bars are not moved to show the new position.
		/// </summary>
		public int SelectionStart
		{
			get { return this.CursorStart; }
			set { this.CursorStart=value; this.pnMain.Invalidate(); }
		}

		/// <summary>
		/// Text being edited, with each line break stored as a single '\n'; the Text property adds
		/// and strips the '\r' at the boundary.
		/// </summary>
		public string T;
		/// <summary>
		/// Cursor index into T, from 0 to T.Length inclusive; T.Length means after the last
		/// character.
		/// </summary>
		public int CursorStart;
		/// <summary>
		/// Signed selection extent measured from the cursor: the fixed end (anchor) is
		/// CursorStart+SelectionLength, so a negative value selects text before the cursor.
		/// Shift-moves read the anchor first and then set SelectionLength=anchor-CursorStart, e.g.
		/// anchor 10 with the cursor moved to 4 gives 6.
		/// </summary>
		public int SelectionLength;
		public bool EditorHasChanged;			// Did we change it? (so we know it needs to be saved)

		/// <summary>
		/// Pixel height of one row, used both for painting and for turning a mouse Y into a line
		/// number.
		/// </summary>
		public int LineHeight=16;
		/// <summary>
		/// Pixel advance of one character; each paint remeasures it, so 8 only holds until the
		/// first paint.
		/// </summary>
		public float CharWidth=8;
		/// <summary>
		/// Pixel width reserved on the left for line numbers; text column 0 is drawn here.
		/// </summary>
		public int LeftMargin=60;
		public string[] KeyWords;
		/// <summary>
		/// -1 means no remembered column. Up and Down set it on first use and reuse it, so the
		/// cursor returns to the same column after crossing a short line; most other moves and
		/// edits reset it.
		/// </summary>
		public int LeftEdge=-1;					// For keeping track of up down position

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.HScrollBar sbHorz;
		public System.Windows.Forms.VScrollBar sbVert;
		private SolviRex.OwnerDrawTBPB pnMain;

		public OwnerDrawTB()
		{
			T="Default";
			CursorStart=0;
			SelectionLength=0;
			EditorHasChanged=false;
			// DrawSingleLine draws a token in blue when it matches one of these words exactly.
			KeyWords=new string[24];
			KeyWords[0]="SetDigitalInputName";
			KeyWords[1]="SetDigitalOutputName";
			KeyWords[2]="CreatePoint";
			KeyWords[3]="CreateUserFrame";
			KeyWords[4]="CreateToolFrame";
			KeyWords[5]="SetDigitalOutput";
			KeyWords[6]="GetDigitalOutput";
			KeyWords[7]="GetDigitalInput";
			KeyWords[8]="WaitForDigitalInput";
			KeyWords[9]="SendOutputMsg";
			KeyWords[10]="SetLinearSpeed";
			KeyWords[11]="MoveLinearTo";
			KeyWords[12]="SetDigitalSynchOutput";
			KeyWords[13]="SetToolFrame";
			KeyWords[14]="SetUserFrame";
			KeyWords[15]="Delay";
			KeyWords[16]="WaitForMoves";
			KeyWords[17]="MoveJointTo";
			KeyWords[18]="MoveCircularTo";
			KeyWords[19]="SetJointSpeed";
			KeyWords[20]="WeldFile";
			KeyWords[21]="WeldStart";
			KeyWords[22]="WeldUpdate";
			KeyWords[23]="WeldStop";
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/*** Text ******************************************************************/

		public override string Text
		{
			get
			{
				// Converts My End-Of-Line's from just '\n' to Windows style '\r\n'
				int x;
				StringBuilder sb=new StringBuilder();
				// Example: "a\nb" is returned as "a\r\nb".
				for(x=0;x<T.Length;x++)
				{
					if(T[x]=='\n') sb.Append("\r\n");
					else sb.Append(T[x]);
				}
				return(sb.ToString());
			}
			set
			{
				// In: Windows-style text with '\r\n'
				int x;
				T=value;
				StringBuilder sb=new StringBuilder();
				// Drops every '\r', including any not followed by '\n'; "a\r\nb" becomes "a\nb".
				for(x=0;x<T.Length;x++)
				{
					if(T[x]!='\r') sb.Append(T[x]);
				}
				T=sb.ToString();
				CursorStart=0;			// the cursor and selection start again on the new text
				SelectionLength=0;
				// pnMain is created in InitializeComponent; the check skips the repaint while it
				// does not exist yet.
				if(pnMain!=null) pnMain.Invalidate();
			}
		}

		/*** Scrolling *************************************************************/

		private void sbVert_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Scroll bar event
			pnMain.Invalidate();
		}

		/// <summary>
		/// Both scroll handlers only repaint; RedrawEditor would pull the view back to wherever the
		/// cursor is.
		/// </summary>
		private void sbHorz_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Scroll bar event
			pnMain.Invalidate();
		}

		/// <summary>
		/// Call after any change to T, the cursor or the selection. Lines is the index of the last
		/// line (the count of '\n'), so the vertical range 0..Lines covers every line.
		/// </summary>
		public void RedrawEditor()
		{
			// Make sure the scroll bars are sized correctly and redraw the editor surface
			int VertPages, VertStart, CursorX, CursorY, MaxX, HorzPage, HorzStart;

			int Lines=GetProgramLines();
			sbVert.Minimum=0;
			sbVert.Maximum=Lines;
			sbVert.LargeChange=pnMain.Height/LineHeight;
			sbVert.Maximum=Lines;
				
			sbHorz.Minimum=0;
			sbHorz.Maximum=250;			// Arbitrary
			sbHorz.LargeChange=(int)(pnMain.Width/CharWidth);
			GetScreenPosition(CursorStart,out CursorX, out CursorY);
			
			VertPages=pnMain.Height/LineHeight;
			VertStart=sbVert.Value;
			if(VertStart>(Lines-VertPages+1)) VertStart=(Lines-VertPages+1);			// Don't allow off the bottom of the page
			if(VertStart<0) VertStart=0;									// Don't allow off the top of the page
			if((CursorY-VertPages+1)>VertStart) VertStart=(CursorY-VertPages+1);	// Keep cursor on the bottom of the screen
			if(VertStart>CursorY) VertStart=CursorY;						// Keep cursor visible at the top
			sbVert.Value=VertStart;

			// MaxX is the number of columns right of the gutter; the offset is moved so CursorX
			// stays on screen. Example: width 332, margin 60 and char width 8 give 34 columns, so
			// cursor column 50 sets the offset to 17.
			MaxX=(int)((pnMain.Width-LeftMargin)/CharWidth);
			HorzPage=sbHorz.Value;
			if((CursorX-MaxX+1)>HorzPage) HorzPage=(CursorX-MaxX+1);
			if(HorzPage>CursorX) HorzPage=CursorX;
			// ScrollBar.Value rejects values above Maximum, so the offset is capped there.
			sbHorz.Value=Math.Min(HorzPage,sbHorz.Maximum);

			pnMain.Invalidate();
			// Update paints at once instead of waiting for the message loop.
			pnMain.Update();
		}

		/// <summary>
		/// Draws in layers: background, each visible line with its selection band and colored
		/// tokens, the caret, the gutter, then the border. The gutter comes after the text so it
		/// covers tokens and highlight that horizontal scrolling places left of LeftMargin.
		/// </summary>
		private void pnMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws the editor surface
			int x, MyX, MyY, SelectionStart, SelectionEnd, ParaStart, ParaEnd;
			bool GotLastLine;		// TRUE when we go past the end of the line
			StringBuilder MyLine;
			System.Drawing.Font MyFont=new System.Drawing.Font("Courier New",12);
			SizeF si;

			/*** Measure font width ***/
			si=e.Graphics.MeasureString("XX",MyFont);
			// The width of "XX" minus that of "X" gives one character's advance and cancels the
			// fixed padding MeasureString adds to every measurement.
			CharWidth=si.Width;
			si=e.Graphics.MeasureString("X",MyFont);
			CharWidth=CharWidth-si.Width;

			/*** Erase background ***/
			e.Graphics.FillRectangle(Brushes.White,0,0,pnMain.Width,pnMain.Height);
			
			/*** Draw each line ***/
			GotLastLine=false;
			MyY=sbVert.Value;
			// Text index where the top visible line starts; a scroll value past the last line
			// yields T.Length.
			ParaStart=GetCursorPosition(0,sbVert.Value);	// Get starting point of current page
			// Stops once the next row would start below the panel or the line reaching the end of
			// T has been drawn.
			while(((MyY-sbVert.Value)*LineHeight<pnMain.Height)&&(!GotLastLine))
			{
				// Select current line
				ParaEnd=ParaStart;
				MyLine=new StringBuilder();
				while(ParaEnd<T.Length&&T[ParaEnd]!='\n') MyLine.Append(T[ParaEnd++]);
				if(ParaEnd>=T.Length) GotLastLine=true;

				// Draw selection highlight
				if(SelectionLength!=0)
				{
					// Normalized because SelectionLength can be negative, then cut to this line's
					// [ParaStart, ParaEnd), so a multi-line selection gets one band per line and
					// the '\n' itself is never highlighted.
					SelectionStart=Math.Min(CursorStart,CursorStart+SelectionLength);
					SelectionEnd=Math.Max(CursorStart,CursorStart+SelectionLength);
					// Clip against current paragraph
					if(SelectionStart<ParaStart) SelectionStart=ParaStart;
					if(SelectionEnd>ParaEnd) SelectionEnd=ParaEnd;
					if(SelectionStart<SelectionEnd) e.Graphics.FillRectangle(Brushes.Aqua
						,(LeftMargin+(SelectionStart-ParaStart-sbHorz.Value)*CharWidth)
						,(MyY-sbVert.Value)*LineHeight
						,(CharWidth*(SelectionEnd-SelectionStart))
						,(LineHeight+1));
				}

				DrawSingleLine(e.Graphics,MyFont,MyLine.ToString(),MyY-sbVert.Value);

				// Skips the '\n' to reach the next line's first index.
				ParaStart=ParaEnd+1;
				MyY++;
			}
			/*** Draw cursor ***/
			GetScreenPosition(CursorStart,out MyX,out MyY);
			x=(int)((MyX-sbHorz.Value)*CharWidth+LeftMargin);
			// The caret is skipped when horizontal scrolling puts it left of the text area.
			if(x>=LeftMargin) 
				e.Graphics.FillRectangle(Brushes.Red
					,(MyX-sbHorz.Value)*CharWidth+LeftMargin
					,(MyY-sbVert.Value)*LineHeight
					,3
					,LineHeight);
			
			/*** Draw left margin numbering area ***/
			string t="";
			{
				int Lines=GetProgramLines();				// How many lines are there
				// Erase background
				e.Graphics.FillRectangle(Brushes.Blue,0,0,LeftMargin-5,pnMain.Height);
				// One number per visible row plus one partly shown row; numbers are 1-based and
				// stop after line index Lines.
				for(x=0;x<=pnMain.Height/LineHeight+1;x++)
				{
					if(x+sbVert.Value<=Lines)
					{
						t=string.Format("{0:D}",x+sbVert.Value+1);					// Draw line numbers
						// Make a pretty little cursor for the number area
						if(MyY==(x+sbVert.Value))
						{
							// The cursor's row is marked red while pnMain has focus and gray
							// otherwise.
							if(pnMain.Focused) e.Graphics.FillRectangle(Brushes.Red,0,x*LineHeight,LeftMargin-5,LineHeight);
							else e.Graphics.FillRectangle(Brushes.Gray,0,x*LineHeight,LeftMargin-5,LineHeight);
						}
						e.Graphics.DrawString(t,MyFont,Brushes.White,5,(x*LineHeight));
					}
				}
			}

			/*** Draw border ***/
			e.Graphics.DrawRectangle(Pens.Black,0,0,pnMain.Width,pnMain.Height);
			// The font is created on each paint, so it is released here.
			MyFont.Dispose();
		}

		/// <summary>
		/// Splits one line into tokens and draws each at its column, shifted by the horizontal
		/// scroll: identifiers black, or blue if a keyword; from a single quote to line end green;
		/// double-quoted strings red; other runs black. Lines over 255 characters are not drawn.
		/// Always returns 0.
		/// </summary>
		private int DrawSingleLine(System.Drawing.Graphics G, System.Drawing.Font MyFont
			,string Line, int VertLine)
		{
			int i, l, Pos, State, Start;
			string Word;
			char Quote=Convert.ToChar("'");

			l=Line.Length;
			if(l>255) return(0);
			Pos=0;
			Brush c=Brushes.Black;
			while(Pos<l)
			{
				Start=Pos;
				State=0;
				// A letter starts a word; digits and other characters start a run for the default
				// branch.
				if(TextIsValidChar(Line[Start],0)) State=1;		// Look for a word
				else if(Line[Start]==Quote) State=2;			// Look for comment
				else if(Line[Start]=='"') State=4;
				switch(State)
				{
					case 1:		// found normal word
						Pos++;
						// Find end of word
						while(Pos<l&&TextIsValidChar(Line[Pos],1)) Pos++;
						c=Brushes.Black;
						break;
					case 2:		// found single-line comment
						Pos=l;
						c=Brushes.Green;
						break;
					case 4:		// double-quoted string
						// A string runs through its closing quote, or to the end of the line if
						// unclosed.
						Pos++;
						while(Pos<l&&Line[Pos]!='"') Pos++;				// Find end of quote
						if(Pos<l&&Line[Pos]=='"')
						{
							Pos++;
							State=5;
						}
						c=Brushes.Red;
						break;
					default:	// Not a recognized word, so skip it
						// The run stops at a quote or an ASCII letter; characters between 'Z' and
						// 'a', such as '_' or '[', and everything above 'z' belong to it. The
						// first character is never a letter or quote here, so the run covers at
						// least one character.
						while(Pos<l&&(Line[Pos]!='"')&&(Line[Pos]!=Quote)
							&&((Line[Pos]<'A')||(Line[Pos]>'z')||((Line[Pos]>'Z')&&(Line[Pos]<'a'))))
							Pos++;
						c=Brushes.Black;
						break;					// End of word trapper
				}
				if(Pos>Start)
				{
					Word=Line.Substring(Start,Pos-Start);
					if(State==1)
					{
						// Is word a keyword?
						if(Word.Length<40)
						{
							for(i=0;i<KeyWords.Length;i++)
							{
								if(Word.CompareTo(KeyWords[i])==0) c=Brushes.Blue;
							}
						}
					}
					G.DrawString(Word,MyFont,c,LeftMargin+(Start-sbHorz.Value)*CharWidth,(VertLine*LineHeight));
				}
			}
			return(0);
		}

		/// <summary>
		/// Mode i picks the character class: 0 accepts ASCII letters, 1 also digits and '_', 2
		/// letters plus any printable non-space ASCII from '!' to '~'; other modes accept letters
		/// only.
		/// </summary>
		public bool TextIsValidChar(char IsValid, int i)
		{
			if((IsValid>='A')&&(IsValid<='Z')) return(true);
			if((IsValid>='a')&&(IsValid<='z')) return(true);
			if(i==1)						// 0=first letter, 1=the rest of the word
			{
				if((IsValid>='0')&&(IsValid<='9')) return(true);
				if(IsValid=='_') return(true);
			}
			if((i==2)&&(IsValid>='!')&&(IsValid<='~')) return(true);	// For comments
			return(false);
		}

		/// <summary>
		/// Line is the count of '\n' before Pos, column the characters since the last '\n'. Pos
		/// must be within 0..T.Length. Example: T="ab\ncd", Pos=4 gives X=1, Y=1.
		/// </summary>
		private void GetScreenPosition(int Pos, out int X, out int Y)
		{
			// Given a text position, return the screen cursor position
			int CurPosX, CurPosY, Whereami, Stop;
			CurPosX=0;
			CurPosY=0;
			Whereami=0;
			Stop=Pos;
			while(Whereami<Stop)
			{
				if(T[Whereami]=='\n')
				{
					CurPosX=0;		// New line
					CurPosY=CurPosY+1;
				}
				else CurPosX=CurPosX+1;
				Whereami++;
			}
			X=CurPosX;
			Y=CurPosY;
		}

		/// <summary>
		/// Inverse of GetScreenPosition with clamping: a column past the end of the target line
		/// returns that line's '\n' index, a line past the last returns T.Length, and a negative
		/// line returns 0. Example: T="ab\ncd", (1,1) gives 4 and (5,0) gives 2.
		/// </summary>
		private int GetCursorPosition(int CursorX, int CursorY)
		{
			// Given a screen cursor position, return a text position
			bool Stop;
			int Whereami, CurPosX, CurPosY;
			int Len=T.Length;
			Whereami=0;
			CurPosX=0;
			CurPosY=0;
			Stop=false;
			while(!Stop)
			{
				if(CursorY<0) Stop=true;			// Illegal position (off top of screen)
				if((CurPosX==CursorX)&&(CurPosY==CursorY)) Stop=true;	// Found the onel
				if(Whereami>=Len) Stop=true;		// Off end of text
				if(!Stop)							// If not found yet, continue seaching
				{
					if(T[Whereami]=='\n')
					{
						if(CurPosY==CursorY)
						{
							Stop=true;
							// Backs up one so the increment below leaves Whereami on the '\n'
							// itself.
							Whereami--;
						}
						else
						{
							CurPosX=0;
							CurPosY=CurPosY+1;
						}
					}
					else CurPosX=CurPosX+1;
					Whereami=Whereami+1;
				}
			}
			return(Whereami);
		}

		/// <summary>
		/// Returns the index just after the inserted text, which callers store in CursorStart; the
		/// cursor and selection are not touched here. Empty NewText returns Pos unchanged; a Pos
		/// outside 0..T.Length returns 0. Example: "abc" with "XY" at 1 gives "aXYbc" and returns
		/// 3.
		/// </summary>
		public int InsertText(string NewText, int Pos)
		{
			// Inserts text, then returns the position of the end of the text
			int Len=T.Length;
			int NewLen=NewText.Length;
			if(Pos<0||Pos>Len) return(0);
			if(NewLen<=0) return(Pos);
			EditorHasChanged=true;
			T=T.Substring(0,Pos)+NewText+T.Substring(Pos,Len-Pos);
			Pos=Pos+NewLen;
			return(Pos);
		}

		/// <summary>
		/// A negative Length removes that many characters before Pos, so a signed SelectionLength
		/// can be passed straight in. Afterwards the cursor sits where the removed span began and
		/// the selection is cleared. Example: Pos 5, Length -2 removes indexes 3 and 4 and sets
		/// CursorStart to 3.
		/// </summary>
		public void DeleteText(int Pos, int Length)
		{
			// Deletes text
			int Len=T.Length;
			if(Length==0) return;
			if(Pos<0||Pos>T.Length) return;
			EditorHasChanged=true;
			if(Length<0)
			{
				Length=-Length;
				Pos=Pos-Length;
			}
			// Clamps a span that runs past the end of T.
			if((Pos+Length)>T.Length) Length=T.Length-Pos;
			T=T.Substring(0,Pos)+T.Substring(Pos+Length,Len-Pos-Length);
			CursorStart=Pos;
			SelectionLength=0;
		}

		/// <summary>
		/// Returns the count of '\n', the index of the last line: "abc" gives 0, "a\nb" gives 1, an
		/// empty T gives 0.
		/// </summary>
		public int GetProgramLines()
		{
			// Counts the number of lines in a string
			int i,Total,Ln;
			Total=T.Length;
			Ln=0;
			i=0;
			while(i<Total)
			{
				if(T[i]=='\n') Ln++;
				i++;
			}
			return(Ln);
		}
		
		/// <summary>
		/// Copies the selection, then deletes it with the signed SelectionLength, leaving the
		/// cursor where the removed text began.
		/// </summary>
		public void Cut()
		{
			// Cut to clipboard
			EditorHasChanged=true;
			if(SelectionLength!=0)
			{
				Copy();
				DeleteText(CursorStart,SelectionLength);
				RedrawEditor();
				LeftEdge=-1;
			}
		}

		public void Copy()
		{
			// Copy to clipboard
			int Start, Stop;

			EditorHasChanged=true;
			if(SelectionLength!=0)
			{
				// The selection may run either way from the cursor, so both ends are ordered
				// first.
				Start=Math.Min(CursorStart,CursorStart+SelectionLength);
				Stop=Math.Max(CursorStart,CursorStart+SelectionLength);
				Clipboard.SetText(T.Substring(Start,Stop-Start));
			}
		}

		/// <summary>
		/// Replaces any selection with the clipboard text and leaves the cursor after it.
		/// </summary>
		public void Paste()
		{
			// Paste from clipboard
			if(SelectionLength!=0) DeleteText(CursorStart,SelectionLength);
			string Temp=Clipboard.GetText().Replace("\r","");	// the buffer keeps '\n' alone, as Text does
			if(Temp.Length>0)
			{
				CursorStart=InsertText(Temp,CursorStart);
				SelectionLength=0;
				RedrawEditor();
				LeftEdge=-1;
			}
		}

		/// <summary>
		/// Selects from the start of the cursor's line up to, not including, its '\n' or the end of
		/// T; the length is positive, so the cursor stays at the line start.
		/// </summary>
		public void SelectCurrentLine()
		{
			// Select current line
			int x=CursorStart;
			/*** First move cursor to beginning of this line ***/
			MoveCursorToLineStart(false);
			/*** Now search for a CR ***/
			for(x=CursorStart;(x<T.Length)&&(T[x]!='\n');x=x+1);
			if(x<0) x=0;
			SelectionLength=x-CursorStart;
			RedrawEditor();
		}

		/// <summary>
		/// Walks back until the previous character is '\n' or the text start. At the end of T, a
		/// trailing '\n' means the cursor already sits on an empty last line.
		/// </summary>
		public void MoveCursorToLineStart(bool ShiftKey)
		{
			// Move cursor to start of current line
			bool AtLineStart=false;
			int OldCursor=CursorStart+SelectionLength;
			if(T.Length>0&&CursorStart==T.Length)
			{
				if(T[T.Length-1]=='\n') AtLineStart=true;
				else CursorStart--;
			}
			while(!AtLineStart)
			{
				if(CursorStart<=0) AtLineStart=true;
				else if(T[CursorStart-1]=='\n') AtLineStart=true;
				else CursorStart--;
			}
			if(ShiftKey) SelectionLength=OldCursor-CursorStart;
			else SelectionLength=0;
			LeftEdge=-1;
			RedrawEditor();
		}

		/// <summary>
		/// Stops on the line's '\n', before it, or at T.Length.
		/// </summary>
		public void MoveCursorToLineEnd(bool ShiftKey)
		{
			// Move cursor to end of current paragraph
			bool AtLineEnd=false;
			int OldCursor=CursorStart+SelectionLength;
			while(!AtLineEnd)
			{
				if(CursorStart>=T.Length) AtLineEnd=true;
				else if(T[CursorStart]=='\n') AtLineEnd=true;
				else CursorStart++;
			}
			if(ShiftKey) SelectionLength=OldCursor-CursorStart;
			else SelectionLength=0;
			LeftEdge=-1;
			RedrawEditor();
		}

		/// <summary>
		/// Finds the column by backing up to the '\n' opening this line, then goes to the start of
		/// the previous line and walks forward that many characters, stopping early at its '\n'. On
		/// the first line the cursor goes to index 0. Example: "ab\ncd" with the cursor at 4 gives
		/// column 1 and lands on 1.
		/// </summary>
		public void MoveCursorUp(bool ShiftKey)
		{
			// Move cursor up one line
			int Pos=CursorStart;					// Save old cursor location
			int l=T.Length;
			int Left;
			int OldCursor=CursorStart+SelectionLength;
			/*** First, move cursor to start of this paragraph ***/
			if(CursorStart>0&&(CursorStart==T.Length||T[CursorStart]=='\n')) 
				CursorStart--;		// Move cursor back a paragraph
			while(CursorStart>0&&T[CursorStart]!='\n')
				CursorStart--;
			/*** Now scan back to find the position in the previous paragraph ***/
			Left=Pos-CursorStart-1;
			if(Left<0) Left=0;
			// At index 0 no '\n' precedes the line, so the column is one more than the subtraction
			// gives.
			if(CursorStart==0&&CursorStart<l&&T[CursorStart]!='\n') Left++;
			// A column remembered from earlier Up/Down presses wins over the current one.
			if(LeftEdge>=0) Left=LeftEdge;
			else LeftEdge=Left;
			if(CursorStart>0)
			{
				if(CursorStart>0&&T[CursorStart]=='\n') 
					CursorStart--;
				while(CursorStart>0&&T[CursorStart]!='\n')
					CursorStart--;
				if(CursorStart<l&&T[CursorStart]=='\n') 
					CursorStart++;
				while(CursorStart<l&&T[CursorStart]!='\n'&&Left>0)
				{
					CursorStart++;
					Left--;
				}
			}
			if(ShiftKey) SelectionLength=OldCursor-CursorStart;
			else SelectionLength=0;			
			if(CursorStart==0) LeftEdge=-1;
			RedrawEditor();
		}
	
		/// <summary>
		/// Gets the column like MoveCursorUp, then goes from the old position to its line end,
		/// steps over the '\n' and walks forward up to that column, stopping at the next '\n' or
		/// T.Length. On the last line it ends at T.Length. Example: "ab\ncd" with the cursor at 1
		/// lands on 4.
		/// </summary>
		public void MoveCursorDown(bool ShiftKey)
		{
			// Move cursor down one paragraph
			int Pos;
			int Left;
			int l;
			int OldCursor=CursorStart+SelectionLength;
			if(CursorStart<T.Length)
			{
				Pos=CursorStart;					// Save old cursor location
				l=T.Length;
				/*** First, move cursor to start of this paragraph ***/
				if(CursorStart>0&&T[CursorStart]=='\n') 
					CursorStart--;		// Move cursor back a paragraph
				while(CursorStart>0&&T[CursorStart]!='\n')
					CursorStart--;
				/*** Now scan back to find the position in the previous paragraph ***/
				Left=Pos-CursorStart-1;
				if(CursorStart==0) Left=Left+1;
				if(Left<0) Left=0;
				if(LeftEdge>=0) Left=LeftEdge;
				else LeftEdge=Left;
				CursorStart=Pos;					// Restore cursor to scan down
				while(CursorStart<l&&T[CursorStart]!='\n') CursorStart++;
				if(CursorStart<l) CursorStart++;
				while(Left>0&&(CursorStart<l)&&(T[CursorStart]!='\n'))
				{
					CursorStart++;
					Left--;
				}
				if(ShiftKey) SelectionLength=OldCursor-CursorStart;
				else SelectionLength=0;
				if(CursorStart==0) LeftEdge=-1;
				if(CursorStart==l) LeftEdge=-1;
			}
			RedrawEditor();
		}

		public void MovePageUp(bool ShiftKey)
		{
			int MyX, MyY, Total, OldPos;
			OldPos=CursorStart+SelectionLength;
			GetScreenPosition(CursorStart,out MyX,out MyY);
			MyY=MyY-pnMain.Height/LineHeight;
			Total=GetProgramLines();
			if(MyY<0) MyY=0;
			if(MyY>Total) MyY=Total;
			Total=GetLineLength(MyY);
			if(MyX>Total) MyX=Total;
			CursorStart=GetCursorPosition(MyX,MyY);
			if(ShiftKey) SelectionLength=OldPos-CursorStart; else SelectionLength=0;
			RedrawEditor();
		}

		/// <summary>
		/// Same steps as MovePageUp in the other direction; moving past the end clamps to the last
		/// line.
		/// </summary>
		public void MovePageDown(bool ShiftKey)
		{
			int MyX, MyY, Total, OldPos;
			OldPos=CursorStart+SelectionLength;
			GetScreenPosition(CursorStart,out MyX,out MyY);
			MyY=MyY+pnMain.Height/LineHeight;
			Total=GetProgramLines();
			if(MyY<0) MyY=0;
			if(MyY>Total) MyY=Total;
			Total=GetLineLength(MyY);
			if(MyX>Total) MyX=Total;
			CursorStart=GetCursorPosition(MyX,MyY);
			if(ShiftKey) SelectionLength=OldPos-CursorStart; else SelectionLength=0;
			RedrawEditor();
		}

		public int GetLineLength(int Line)
		{
			// Returns the length of a line number
			int Stop,Count,Pos, Total;
			int Len=0;
			Stop=0;
			Pos=0;
			Count=0;
			Total=T.Length;
			while(Stop==0)
			{
				if(Pos>=Total) Stop=1;				// Just incase this is last line
				else if(Count==Line&&T[Pos]=='\n') Stop=1;
				if(Stop==0)
				{
					if(T[Pos]=='\n')
					{
						Len=0;
						Count++;
					}
					else Len++;
					Pos++;
				}
			}
			return(Len);
		}

		/// <summary>
		/// Handles keys that produce no character: clipboard shortcuts, navigation, Tab, Return,
		/// Backspace and Delete. The anchor is read before any branch so Ctrl+Home/End and
		/// Shift+Left/Right extend from it.
		/// </summary>
		private void pnMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Main key scanner
			int x, CurPosX, CurPosY, OldCursor;

			OldCursor=CursorStart+SelectionLength;

			if(e.Control)
			{
				if(e.KeyCode==Keys.C) {Copy();e.Handled=true;}
				if(e.KeyCode==Keys.V) {Paste();e.Handled=true;}
				if(e.KeyCode==Keys.X) {Cut();e.Handled=true;}
			}

			if(e.KeyCode==Keys.Prior)
			{
				MovePageUp(e.Shift);
			}

			if(e.KeyCode==Keys.Next)
			{
				MovePageDown(e.Shift);
			}

			if(e.KeyCode==Keys.Tab)
			{
				// Insert a certain number of spaces (for alignment)
				GetScreenPosition(CursorStart,out CurPosX,out CurPosY);
				// Pads to the next multiple of 5 columns: column 7 gets 3 spaces, column 5 gets 5.
				x=5-CurPosX%5;
				if(x>0&&x<6)
				{
					string Space=new string(' ',x);
					CursorStart=InsertText(Space,CursorStart);		// Insert text, advance CursorStart
					SelectionLength=0;
					RedrawEditor();
					LeftEdge=-1;
				}
			}

			if(e.KeyCode==Keys.End) 
			{
				if(e.Control)
				{
					CursorStart=T.Length;
					if(e.Shift) SelectionLength=OldCursor-CursorStart; else SelectionLength=0;
					LeftEdge=-1;
					RedrawEditor();
				}
				else
				{
					MoveCursorToLineEnd(e.Shift);
				}
			}

			if(e.KeyCode==Keys.Home)
			{
				if(e.Control)
				{
					CursorStart=0;
					if(e.Shift) SelectionLength=OldCursor-CursorStart; else SelectionLength=0;
					LeftEdge=-1;
					RedrawEditor();
				}
				else
				{
					MoveCursorToLineStart(e.Shift);
				}
			}

			if(e.KeyCode==Keys.Return)
			{
				if(SelectionLength!=0) DeleteText(CursorStart,SelectionLength);
				CursorStart=InsertText("\n",CursorStart);		// Insert text, advance CursorStart
				SelectionLength=0;
				LeftEdge=-1;
				RedrawEditor();
				e.Handled=true;
			}

			if(e.KeyCode==Keys.Left) 
			{
				CursorStart--;
				if(CursorStart<0) CursorStart=0;
				if(e.Shift) SelectionLength=OldCursor-CursorStart; else SelectionLength=0;
				LeftEdge=-1;
				RedrawEditor();
				e.Handled=true;
			}
			if(e.KeyCode==Keys.Right) 
			{
				CursorStart++;
				if(CursorStart>T.Length) CursorStart=T.Length;
				if(e.Shift) SelectionLength=OldCursor-CursorStart; else SelectionLength=0;
				LeftEdge=-1;
				RedrawEditor();
				e.Handled=true;
			}
			if(e.KeyCode==Keys.Up) 
			{
				MoveCursorUp(e.Shift);
				e.Handled=true;
			}
			if(e.KeyCode==Keys.Down) 
			{
				MoveCursorDown(e.Shift);
				e.Handled=true;
			}

			if(e.KeyCode==Keys.Back)
			{
				EditorHasChanged=true;
				if(SelectionLength!=0) DeleteText(CursorStart,SelectionLength);
				else if(CursorStart>0)
				{
					// A length of -1 makes DeleteText remove the character before the cursor.
					SelectionLength=-1;
					DeleteText(CursorStart,SelectionLength);
				}
				LeftEdge=-1;
				RedrawEditor();
				e.Handled=true;
			}
			if(e.KeyCode==Keys.Delete)
			{
				EditorHasChanged=true;
				if(SelectionLength!=0) DeleteText(CursorStart,SelectionLength);
				else if(CursorStart<T.Length)
				{
					// A length of 1 removes the character under the cursor.
					SelectionLength=1;
					DeleteText(CursorStart,SelectionLength);
				}
				LeftEdge=-1;
				RedrawEditor();
				e.Handled=true;
			}
		}

		/// <summary>
		/// Inserts only printable ASCII, space to '~', replacing any selection; Return and Tab are
		/// handled in KeyDown.
		/// </summary>
		private void pnMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string Text;
			if(e.KeyChar>=' '&&e.KeyChar<='~')
			{
				Text=new string(e.KeyChar,1);
				if(SelectionLength!=0) DeleteText(CursorStart,SelectionLength);
				CursorStart=InsertText(Text,CursorStart);		// Insert text, advance CursorStart
				SelectionLength=0;
				LeftEdge=-1;
				RedrawEditor();
				e.Handled=true;
			}
		}

		/// <summary>
		/// Focus is taken first so later keys reach pnMain. The click becomes a column and line:
		/// e.X=100 with margin 60 and char width 8 gives column 5 plus the horizontal offset, and
		/// e.Y/16 plus the top line gives the line; GetCursorPosition clamps both into the text.
		/// </summary>
		private void pnMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Main mouse down
			int MouseX, MouseY, OldCursor;
			pnMain.Focus();
			if(e.Button==MouseButtons.Left)
			{
				pnMain.Capture=true;
				OldCursor=CursorStart+SelectionLength;
				MouseX=(int)(sbHorz.Value+(e.X-LeftMargin)/CharWidth);
				if(MouseX<0) MouseX=0;
				MouseY=sbVert.Value+(e.Y/LineHeight);
				CursorStart=GetCursorPosition(MouseX,MouseY);
				// Only Shift alone extends from the anchor; Shift with another modifier just
				// places the cursor.
				if(System.Windows.Forms.Control.ModifierKeys==System.Windows.Forms.Keys.Shift)
					SelectionLength=OldCursor-CursorStart;
				else SelectionLength=0;
				RedrawEditor();
				LeftEdge=-1;
			}
		}

		/// <summary>
		/// While captured, each move keeps the anchor and puts the cursor under the mouse, so
		/// dragging grows or shrinks the selection.
		/// </summary>
		private void pnMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// If mouse drag, resize selection to new point
			int MouseX, MouseY, OldCursor;
			if(pnMain.Capture)
			{
				OldCursor=CursorStart+SelectionLength;
				MouseX=(int)(sbHorz.Value+(e.X-LeftMargin)/CharWidth);
				if(MouseX<0) MouseX=0;
				MouseY=sbVert.Value+(e.Y/LineHeight);
				CursorStart=GetCursorPosition(MouseX,MouseY);
				SelectionLength=OldCursor-CursorStart;
				RedrawEditor();
				LeftEdge=-1;
			}
		}

		private void pnMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(pnMain.Capture)
			{
				// Releasing capture ends the drag that MouseMove follows.
				pnMain.Capture=false;
				LeftEdge=-1;
			}
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Places pnMain as the drawing surface with the vertical bar on its right and the
		/// horizontal bar below, anchored to resize with the control, and hooks the paint, key and
		/// mouse handlers to pnMain, so keys are handled only while pnMain has focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.sbHorz = new System.Windows.Forms.HScrollBar();
			this.sbVert = new System.Windows.Forms.VScrollBar();
			this.pnMain = new SolviRex.OwnerDrawTBPB();
			this.SuspendLayout();
			// 
			// sbHorz
			// 
			this.sbHorz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sbHorz.Location = new System.Drawing.Point(-1, 272);
			this.sbHorz.Name = "sbHorz";
			this.sbHorz.Size = new System.Drawing.Size(332, 18);
			this.sbHorz.TabIndex = 0;
			this.sbHorz.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbHorz_Scroll);
			// 
			// sbVert
			// 
			this.sbVert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sbVert.Location = new System.Drawing.Point(332, 0);
			this.sbVert.Name = "sbVert";
			this.sbVert.Size = new System.Drawing.Size(18, 272);
			this.sbVert.TabIndex = 1;
			this.sbVert.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbVert_Scroll);
			// 
			// pnMain
			// 
			this.pnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnMain.BackColor = System.Drawing.Color.White;
			this.pnMain.FlatAppearance.BorderColor = System.Drawing.Color.Red;
			this.pnMain.FlatAppearance.BorderSize = 2;
			this.pnMain.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.pnMain.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.pnMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pnMain.Location = new System.Drawing.Point(0, 0);
			this.pnMain.Name = "pnMain";
			this.pnMain.Size = new System.Drawing.Size(332, 272);
			this.pnMain.TabIndex = 3;
			this.pnMain.Text = "ownerDrawTBPB1";
			this.pnMain.UseVisualStyleBackColor = false;
			this.pnMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnMain_MouseDown);
			this.pnMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnMain_MouseMove);
			this.pnMain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pnMain_KeyPress);
			this.pnMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnMain_Paint);
			this.pnMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnMain_MouseUp);
			this.pnMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnMain_KeyDown);
			// 
			// OwnerDrawTB
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnMain);
			this.Controls.Add(this.sbVert);
			this.Controls.Add(this.sbHorz);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "OwnerDrawTB";
			this.Size = new System.Drawing.Size(350, 290);
			this.ResumeLayout(false);

		}
	}
}
