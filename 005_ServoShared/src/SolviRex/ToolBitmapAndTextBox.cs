/*
 * Defines two form tools. ToolBitmap loads an image file whose path is held in Text and draws it
 * scaled into its rectangle, rotated about the rectangle's center. ToolTextBox places a multi-line
 * TextBox on the parent form while it is active. For both, Activate builds the runtime resource
 * and DeActivate releases it. The text box copies its edited text back into Text on DeActivate,
 * while the NonSerialized image and control are left out of serialization and rebuilt by each
 * Activate.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;


namespace SolviRex
{
    #region Bitmap
    /// <summary>
    /// This is a bitmap graphic tool.
    /// </summary>
    [Serializable()]
    public class ToolBitmap
        :ToolBase
    {
        /// <summary>
        /// Loaded from the file named by Text. It is null when loading fails, and Draw then shows
        /// an outline rectangle instead.
        /// </summary>
        [NonSerialized()]
        private Image ImageData;


        /// <summary>
        /// The Bitmap Filename
        /// </summary>
        [Category("Appearance")]
        [Description("Text"),Editor(typeof(LongStringEditor), typeof(UITypeEditor))]
        public string BitmapFilename
        {
            // The file name shares the Text field, so setting either one changes both.
            get {return Text;}
            set {Text=value;}
        }

        /// <value>
        /// RotationAngle is the angle the bitmap is rotated
        /// </value>
         [Description("Rotation Angle in degees.")]
        [Category("Appearance")]
        public virtual double RotationAngle
        {
            get { return Angle; }
            // Clamped to 0 to 360, so setting -10 stores 0 and setting 400 stores 360.
            set {Angle=Math.Min(360, Math.Max(0, value));}
        }

        /// <summary>
        /// Initializes the object with tool type parameters.
        /// </summary>
        public ToolBitmap(int Num)
        {
            Type=(int)TypeEnum.Bitmap;
            Number=Num;
        }

        public override void Activate(ServoForm Parent)
        {
            try 
            {
                // The Bitmap constructor throws on a missing or unreadable file, which leaves
                // ImageData null.
                ImageData=new Bitmap(Text);
            }
            catch
            {
                ImageData=null;
            }
        }

        public override void DeActivate()
        { 
            if(ImageData!=null)
            {
                ImageData.Dispose();
                ImageData=null;    
            }
        }

         public override void PerformAction()
        {
           if(ImageData!=null) ImageData.Dispose();	// the picture it replaces
           try 
            {
                // Reloads the file, so a changed BitmapFilename takes effect without a DeActivate
                // and Activate cycle.
                ImageData=new Bitmap(Text);
            }
            catch
            {
                ImageData=null;
            }
        }


         public override void Draw(Graphics dc, double Value)
         {
             Pen P=new Pen(Pen1, (float) Thickness1);

            int X, Y;
             // The rectangle's center is the rotation origin: X1=10 and X2=110 give CenterX 60 and
             // width X 100.
             int CenterX=(int) ((X1+X2)*0.5f);
             int CenterY=(int) ((Y1+Y2)*0.5f);
             
             X=Math.Abs(X2-X1);
             Y=Math.Abs(Y2-Y1);

             // Translating and then rotating makes the image, drawn at (-X/2, -Y/2) with size X by
             // Y, turn about its own center.
             dc.TranslateTransform(CenterX, CenterY);
             dc.RotateTransform((float) Angle);
             SolidBrush B=new SolidBrush(Pen1);
             // Without an image, a black outline of the same size marks the tool's place.
             if(ImageData==null) dc.DrawRectangle(Pens.Black, -X*.5f, -Y*.5f, X, Y);
             else dc.DrawImage(ImageData, -X*.5f, -Y*.5f, X, Y);
             P.Dispose();
             B.Dispose();
         }
    }
    #endregion

    #region TextBox
    /// <summary>
    /// This object is used as an input function.  In this case it is an Edit Box.  This edit box 
    /// can be changed at run-time.
    /// </summary>
    [Serializable()]
    public class ToolTextBox
        :ToolBase
    {
        /// <summary>
        /// Exists only while Active: it is created in Activate and disposed in DeActivate, so it is
        /// null before the first Activate.
        /// </summary>
        [NonSerialized()]
        public TextBox MyEdit;

        /// <summary>
        /// Use this to change the font of this text box.
        /// </summary>
        [Category("Appearance")]
        [Description("Font")]
        public FontEnum TextFont
        {
            get 
            {
                // Font packs size*1000 plus face, so 12003 is size 12, face 3. Values below 1000
                // are first run through ConvertOldFontToNew and stored back.
                if(Font<1000) Font=ConvertOldFontToNew(Font);
                return (FontEnum) (Font%1000);
            }
            // Keeps the size part and replaces the face, so setting face 5 on 12003 gives 12005.
            set { Font=(Font/1000)*1000+ (int) value; }
        }

        [Category("Appearance")]
        [Description("Font Size")]
        public int TextFontSize
        {
            get { return Font/1000; }
            // Sizes below 2 are raised to 2, so setting 1 on 12003 gives 2003.
            set { Font=(Font%1000)+ Math.Max(2, value)*1000; }
        }

        [Category("Appearance")]
        [Description("Text Alignment")]
        public ContentAlignment TextAlignment
        {
            get{
                // Justification counts row by row: row (top, middle, bottom) times 3 plus column
                // (left, center, right). Any value outside 0 to 8 reads as TopRight.
                switch(Justification)
                {
                case 0: return ContentAlignment.TopLeft;
                case 1: return ContentAlignment.TopCenter;
                case 2: return ContentAlignment.TopRight;
                case 3: return ContentAlignment.MiddleLeft;
                case 4: return ContentAlignment.MiddleCenter;
                case 5: return ContentAlignment.MiddleRight;
                case 6: return ContentAlignment.BottomLeft;
                case 7: return ContentAlignment.BottomCenter;
                case 8: return ContentAlignment.BottomRight;
                default:return ContentAlignment.TopRight;
                }
            }
            set
            {
                // An alignment outside the nine listed cases leaves Justification at 0, which is
                // TopLeft.
                Justification=0;
                ContentAlignment Value=value;
                switch(Value)
                {
                case ContentAlignment.TopLeft: Justification=0; break;
                case ContentAlignment.TopCenter: Justification=1; break;
                case ContentAlignment.TopRight: Justification=2; break;
                case ContentAlignment.MiddleLeft: Justification=3; break;
                case ContentAlignment.MiddleCenter: Justification=4; break;
                case ContentAlignment.MiddleRight: Justification=5; break;
                case ContentAlignment.BottomLeft: Justification=6; break;
                case ContentAlignment.BottomCenter: Justification=7; break;
                case ContentAlignment.BottomRight: Justification=8; break;
                }
            }
        }

        /// <value>
        /// This is the color of the text in the text box.
        /// </value>
        [Category("Appearance")]
        [Description("This color is used for text.")]
        public virtual Color TextColor
        {
            get{return TextColor1;}
            set{TextColor1=value;}
        }

        /// <value>
        /// This is the color of the fill of the background of the box.
        /// </value>
        [Description("This color is used to fill the background of the edit box.")]
        [Category("Appearance")]
        public virtual Color FillColor
        {
            get{return Brush1;}
            set{Brush1=value;}
        }

        /// <summary>
        /// Sets up the defaults of the fundamental parameters
        /// </summary>
        public ToolTextBox(int Num)
        {
            Type=(int)TypeEnum.TextBox;
            Number=Num;
            // The defaults are middle-right alignment (5), Precision 2, a height of 25 pixels and
            // a white fill.
            Justification=5;
            Precision=2;
            Y2=Y1+ 25;
            Brush1=Color.White;
        }

        public override void Activate(ServoForm Parent)
        {
            // The Active guard keeps a second Activate from adding a second control.
            if(!Active)
            {
                Active=true;
                ParentForm=Parent;
                MyEdit=new TextBox();     
                MyEdit.Name=Convert.ToString(Number);
                MyEdit.Location=new Point(X1, Y1);
                MyEdit.Size=new Size(X2-X1, Y2-Y1);
                MyEdit.Text=Text;
                // In development mode, mouse down, up and move on the box are routed to the
                // parent's tool handlers.
                if(Parent.Development==1)
                {
                    MyEdit.MouseDown+=new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseDown);
                    MyEdit.MouseUp+=new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseUp);
                    MyEdit.MouseMove+=new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseMove);
                }
                // TextBox has only horizontal alignment, so the column (Justification mod 3) picks
                // Left, Center or Right and the row is ignored; 5 gives Right.
                if(Justification==0 || Justification==3 || Justification==6) MyEdit.TextAlign=HorizontalAlignment.Left;
                if(Justification==1 || Justification==4 || Justification==7) MyEdit.TextAlign=HorizontalAlignment.Center;
                if(Justification==2 || Justification==5 || Justification==8) MyEdit.TextAlign=HorizontalAlignment.Right;
                MyEdit.Font=FontFromNumber(Font);
                MyEdit.AutoSize=false;
                MyEdit.ForeColor=TextColor1;
                MyEdit.ScrollBars=ScrollBars.Both;
                MyEdit.Multiline=true;
                MyEdit.WordWrap=false;
                // A TextBox does not accept a transparent BackColor, so a transparent fill is
                // shown as white.
                if(Brush1==Color.Transparent) MyEdit.BackColor=Color.White;
                else                          MyEdit.BackColor=Brush1; 
                Parent.AddToMainPanel(MyEdit);
            }       
        }
        public override void Resize(int x1, int y1, int x2, int y2)
        {
            // Updates the stored rectangle and moves the live control, so Activate must have
            // created MyEdit first.
            X1=x1; Y1=y1; X2=x2; Y2=y2;
            MyEdit.Location=new Point(X1, Y1);
            MyEdit.Size=new Size(X2-X1, Y2-Y1);
        }

        public override void DeActivate()
        {
            if(Active)
            {
                // The edited text is saved into Text before the control is removed and disposed,
                // so the user's input survives deactivation.
                Text=MyEdit.Text;
                ParentForm.RemoveFromMainPanel(MyEdit);
                MyEdit.Dispose();
                Active=false;
                // Clearing ParentForm means the tool holds no reference to the form while
                // inactive.
                ParentForm=null;
            }       
        }
    }
    #endregion
}
