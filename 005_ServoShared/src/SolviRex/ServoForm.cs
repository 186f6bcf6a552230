/*
 * Hosts a page of tools owned by a ServoEngine. It paints the engine's tools onto itself and
 * passes user-interface events on to the handlers assigned to its public delegate fields. Each
 * Tool* method calls its matching On* delegate when that delegate is non-null, so an event is
 * dropped until a handler is attached. Painting reads ParentEngine on every repaint and draws
 * nothing until that field is set and the engine's Development value is 0. The form's own
 * Development value decides whether the engine's Page or its PopPage is shown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SolviRex
{
    public class ServoForm:UserControl
    {
        /// <summary>
        /// Picks the page that OnPaint shows: 0 shows ParentEngine.Page, 2 shows
        /// ParentEngine.PopPage, and any other value gives page -1, so only persistent tools are
        /// drawn.
        /// </summary>
        public int Development;

        /// <summary>
        /// Source of the tools, page numbers, variables and log that OnPaint draws; while it is
        /// null, OnPaint returns before drawing anything.
        /// </summary>
        public ServoEngine ParentEngine;

        /// <summary>
        /// Handler slots filled in from outside; each is read only by its matching Tool* method
        /// below, and all are marked to be skipped by serialization.
        /// </summary>
        [NonSerialized] public MouseEventHandler OnToolMouseUp;
        [NonSerialized] public MouseEventHandler OnToolMouseDown;
        [NonSerialized] public MouseEventHandler OnToolMouseMove;
        [NonSerialized] public ToolPageSwitchEvent OnToolPageSwitch;
        [NonSerialized] public ToolControllerCommandEvent OnToolControllerCommand;
        [NonSerialized] public ToolSetVarEvent OnToolSetVar;
        [NonSerialized] public ToolLogMessageEvent OnToolLogMessage;
        [NonSerialized] public MouseEventHandler OnToolRadioButtonMouseDown;
        [NonSerialized] public MouseEventHandler OnToolEditVarClicked;
        [NonSerialized] public EventHandler OnToolEditVarLeave;
        [NonSerialized] public KeyPressEventHandler OnToolTerminalKey;
        [NonSerialized] public EventHandler OnToolPasswordLogin;
        [NonSerialized] public EventHandler OnToolPasswordLogout;
        [NonSerialized] public EventHandler OnToolJJBlockData;
        /// <summary>
        /// Designer container; Dispose releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ServoForm()
        {
	

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
       
		
        /// <summary>
        /// Child controls go straight into this control's own Controls collection; the method is
        /// virtual, so an override can place them elsewhere.
        /// </summary>
        public virtual void AddToMainPanel(Control sender)
        {
            Controls.Add(sender);
        }

        public virtual void RemoveFromMainPanel(Control sender)
        {
            Controls.Remove(sender);
        }



        /// <summary>
        /// Mouse, key and click forwarders all use this pattern: a null check followed by a direct
        /// call with the same sender and arguments, so the handler sees the original child control
        /// as sender.
        /// </summary>
        public virtual void ToolMouseDown(Object sender, MouseEventArgs e)
        {
            if (OnToolMouseDown != null)
            {
                OnToolMouseDown(sender, e);
            }
        }
        public virtual void ToolMouseUp(Object sender, MouseEventArgs e)
        {
            if (OnToolMouseUp != null)
            {
                OnToolMouseUp(sender, e);
            }
        }
        public virtual void ToolMouseMove(Object sender, MouseEventArgs e)
        {
            if (OnToolMouseMove != null)
            {
                OnToolMouseMove(sender, e);
            }
        }

        public virtual void ToolControllerCommand(Object sender, ToolControllerCommandArgs e)
        {
            if (OnToolControllerCommand != null)
            {
                OnToolControllerCommand(sender, e);
            }
        }

        public virtual void ToolSetVar(Object sender, ToolSetVarArgs e)
        {
            if (OnToolSetVar != null)
            {
                OnToolSetVar(sender, e);
            }

        }

        public virtual void ToolPageSwitch(Object sender, ToolPageSwitchArgs e)
        {
            if (OnToolPageSwitch != null)
            {
                OnToolPageSwitch(sender, e);
            }
        }

        public virtual void ToolLogMessage(Object sender, ToolLogMessageArgs e)
        {
            if (OnToolLogMessage != null)
            {
                OnToolLogMessage(sender, e);
            }
        }

        public virtual void ToolRadioButtonMouseDown(Object sender, MouseEventArgs e)
        {
            if (OnToolRadioButtonMouseDown != null)
            {
                OnToolRadioButtonMouseDown(sender, e);
            }
        }

        public virtual void ToolEditVarClicked(Object sender, MouseEventArgs e)
        {
            if (OnToolEditVarClicked != null)
            {
                OnToolEditVarClicked(sender, e);
            }
        }

        public virtual void ToolEditVarLeave(Object sender, EventArgs e)
        {
            if (OnToolEditVarLeave != null)
            {
                OnToolEditVarLeave(sender, e);
            }

        }

        public virtual void ToolTerminalKey(Object sender, KeyPressEventArgs e)
        {
            if (OnToolTerminalKey != null)
            {
                OnToolTerminalKey(sender, e);
            }

        }

        public virtual void ToolPasswordLoginClicked(Object sender, EventArgs e)
        {
            if (OnToolPasswordLogin != null)
            {
                OnToolPasswordLogin(sender, e);
            }

        }
        public virtual void ToolPasswordLogoutClicked(Object sender, EventArgs e)
        {
            if (OnToolPasswordLogout != null)
            {
                OnToolPasswordLogout(sender, e);
            }

        }

        public virtual void ToolJJBlockDataClicked(Object sender, EventArgs e)
        {
            if (OnToolJJBlockData != null)
            {
                OnToolJJBlockData(sender, e);
            }
        }



        /// <summary>
        /// Draws the page background tool, then every tool whose page matches DisplayPage or which
        /// is persistent, choosing the value each tool is drawn with by its type.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int i, k;
            int ToolCount = 0;
            base.OnPaint(e);
                
            double Val;

            Graphics dc = e.Graphics;
            base.OnPaint(e);

            if (ParentEngine == null)  return; 

            // A non-zero engine Development value turns off all drawing here, although the base
            // painting above has already run.
            if (ParentEngine.Development == 0)
            {
                int x, y, w, h;
                double a;
                int DisplayPage=-1;

                if (Development == 0)   DisplayPage = ParentEngine.Page;
                if (Development == 2) DisplayPage = ParentEngine.PopPage;

                // The tool at the index returned for the page is drawn first with value 0.0,
                // before the loop draws the other tools on top of it.
                i = ParentEngine.GetPageIndex(DisplayPage);


                if (i>=0 && i < ParentEngine.ToolCount) ParentEngine.Tool[i].Draw(dc, 0.0);

                // Window tools mark page boundaries. ToolCount counts the Window tools seen so
                // far, so every tool after the n-th Window belongs to page n. With tools [Window,
                // A, Window, B], A is on page 1 and B is on page 2.
                for (i = 0; i < ParentEngine.ToolCount; i++)
                {
                    // Window tools are never drawn inside the loop; they only move the page
                    // counter.
                    if (ParentEngine.Tool[i].Type == (int)TypeEnum.Window)
                    {
                        ToolCount++;
                        continue;

                    }

                    // Tools before the first Window are on page 0. A tool with Persistent equal to
                    // 1 is drawn on every page.
                    if (ToolCount != DisplayPage && ParentEngine.Tool[i].Persistent != 1)
                    {
                        continue;

                    }

                    // Tool Draw methods translate and rotate the shared Graphics without undoing
                    // it, so the transform is cleared before each tool to keep one tool's offset
                    // from moving the next.
                    dc.ResetTransform();

                    switch (ParentEngine.Tool[i].Type)
                    {
                        case (int)TypeEnum.VariableDisplay:
                        case (int)TypeEnum.VariableEdit:
                            // These two types are given the engine's V directly instead of a value
                            // computed by CalculateToolValue.
                            ParentEngine.Tool[i].Draw(dc, ParentEngine.V);
                            break;
                        case (int)TypeEnum.Log:
                            // The log tool is only redrawn on a paint that follows an update; on
                            // other paints it is skipped entirely.
                            if (ParentEngine.Log.Updated == 1)
                            {
                                StringBuilder SB = new StringBuilder();

                                // The text is rebuilt from the first 25 messages, each preceded by
                                // a line break, so the text begins with a blank line.
                                for (k = 0; k < 25; k++)
                                {
                                    SB.Append("\r\n" + ParentEngine.Log.Msg[k]);
                                }

                                ParentEngine.Tool[i].Text = SB.ToString();

                                ParentEngine.Tool[i].Draw(dc, 0);
                                // Clearing the flag after drawing means the next paint skips the
                                // log until the log sets Updated again.
                                ParentEngine.Log.Updated = 0;

                            }
                            break;
                        default:
                            // Shapes also get their position, size and angle computed from the
                            // engine, and are drawn through DrawMotion; every other type gets only
                            // a computed value.
                            if (ParentEngine.Tool[i].Type != (int)TypeEnum.Shape)
                            {
                                Val = ZenrodorMath.CalculateToolValue(ParentEngine, i);
                                ParentEngine.Tool[i].Draw(dc, Val);
                            }
                            else
                            {
                                Val = ZenrodorMath.CalculateToolValue(ParentEngine, i);
                                ZenrodorMath.ToolMotionLocation(ParentEngine, i, out x, out y, out w, out h, out a);
                                ParentEngine.Tool[i].DrawMotion(dc, Val, x, y, w, h, a);

                            }
                            break;
                    }
                }
                // Leaves the Graphics without the last tool's transform after the loop.
                dc.ResetTransform();
            }
        }
	
        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base control
        /// clean up.
        /// </summary>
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ServoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.DoubleBuffered = true;
            this.Name = "ServoForm";
            this.Size = new System.Drawing.Size(314, 265);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
