/*
 * Shows Text as read-only, scrollable, unwrapped multiline text in a TextBox placed on a
 * ServoForm's main panel. Activate builds the box from the stored bounds, font and colours. Draw
 * copies Text into it and scrolls to the end. Resize moves it, and DeActivate removes and disposes
 * it. Draw and Resize use MyEdit, so they need Activate to have run first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace SolviRex
{
   [Serializable]
   public class ToolLog : ToolBase
   {
      /// <summary>
      /// Not serialized; a fresh control is built on each Activate.
      /// </summary>
      [NonSerialized]
      public TextBox MyEdit;
      [Description("Font")]
      [Category("Appearance")]
      public FontEnum TextFont
      {
        // Font packs size times 1000 plus a font code, so 12003 gives font 3 and size 12. A value
        // below 1000 is first passed through ConvertOldFontToNew and stored.
        get { if (this.Font < 1000) { this.Font = this.ConvertOldFontToNew(this.Font); } return (FontEnum)(this.Font % 1000); }
        // Keeps the size part: with Font 12003, setting code 5 gives 12005.
        set { this.Font = (this.Font / 1000) * 1000 + (int)value; }
      }
      [Category("Appearance")]
      [Description("Font Size")]
      public int TextFontSize
      {
        get { return (this.Font / 1000); }
        // Size is clamped to at least 2, so setting 1 on 12003 gives 2003.
        set { this.Font = this.Font % 1000 + Math.Max(2, value) * 1000; }
      }

      [Category("Appearance")]
      [Description("This color is used for text.")]
      public virtual Color TextColor
      {
         get { return TextColor1; }
         set { TextColor1 = value; }
      }

      [Description("This color is used to fill the background of the edit box.")]
      [Category("Appearance")]
      public virtual Color FillColor
      {
         get { return Brush1; }
         set { Brush1 = value; }
      }

      public ToolLog(int Num)
      {
         Type = 20;
         Number = Num;
         Precision = 2;
         // Default height is 25 pixels below Y1.
         Y2 = Y1 + 25;
         Brush1 = Color.White;
      }

      public override void Draw(System.Drawing.Graphics dc, double Val)
      {
         MyEdit.Text = Text;
         // Puts the caret after the last character so the newest lines stay in view.
         MyEdit.Select(MyEdit.Text.Length, 0);
         MyEdit.ScrollToCaret();
      }

      public override void Activate(ServoForm Parent)
      {
         // Guards against building a second TextBox when already active.
         if (!Active)
         {
            Active = true;
            ParentForm = Parent;
            MyEdit = new TextBox();
            MyEdit.Name = Convert.ToString(Number);
            MyEdit.Location = new Point(X1, Y1);
            MyEdit.Size = new Size(X2 - X1, Y2 - Y1);
            MyEdit.Text = Text;
            // Mouse events go to the form only in development mode.
            if (Parent.Development == 1)
            {
               MyEdit.MouseDown += new MouseEventHandler(Parent.ToolMouseDown);
               MyEdit.MouseUp += new MouseEventHandler(Parent.ToolMouseUp);
               MyEdit.MouseMove += new MouseEventHandler(Parent.ToolMouseMove);
            }
            MyEdit.ReadOnly = true;
            MyEdit.TextAlign = HorizontalAlignment.Left;
            MyEdit.Font = FontFromNumber(Font);
            MyEdit.AutoSize = false;
            MyEdit.ForeColor = TextColor1;
            MyEdit.ScrollBars = ScrollBars.Both;
            MyEdit.Multiline = true;
            MyEdit.WordWrap = false;
            // A Transparent fill is shown as white.
            if (Brush1 == Color.Transparent)
            {
               MyEdit.BackColor = Color.White;
            }
            else
            {
               MyEdit.BackColor = Brush1;
            }
            Parent.AddToMainPanel(MyEdit);
         }
      }

      public override void Resize(int x1, int y1, int x2, int y2)
      {
         X1 = x1;
         Y1 = y1;
         X2 = x2;
         Y2 = y2;
         MyEdit.Location = new Point(X1, Y1);
         MyEdit.Size = new Size(X2 - X1, Y2 - Y1);
      } //resize

      public override void DeActivate()
      {
         // Does nothing when not active.
         if (Active)
         {
            ParentForm.RemoveFromMainPanel(MyEdit);
            MyEdit.Dispose();
            Active = false;
            ParentForm = null;
         }
      } // deactivate
   } // class ToolLog
} // namespace SolviRex
