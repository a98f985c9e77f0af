/*
 * Lets the user move and resize another control through an overlay placed on top of it. Assigning
 * ControlToZise calls setObjectHandles, which grows this control by dx on every side of the
 * target, paints a snapshot of the target with a dashed frame and eight small handles into a
 * bitmap, and shows it. Hovering over a handle sets the cursor and an action code. A mouse press
 * records a grab offset and shrinks the overlay onto the target, and the public members let a
 * caller read that code and offset and apply new bounds through resizeControl or setPosition.
 * Releasing the mouse rebuilds the handles and resets the code to 0.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendeZo.TouchScreen
{
    public class UC_ControlSizeMove : UserControl
    {

        /// <summary>
        /// Width in pixels of the margin around the target that holds the handles; each handle
        /// rectangle is dx - 1 wide and high.
        /// </summary>
        private const int dx = 6;   
        /// <summary>
        /// Action code for the current or next drag: 0 moves, and 1 to 8 name a handle as assigned
        /// in the MouseMove handler. Being static, it is shared by every instance of this control.
        /// </summary>
        private static int m_ToDoOnMove  = 0;
        /// <summary>
        /// Grab point recorded on mouse press and adjusted by dx depending on the handle; read back
        /// through getResizeOffset.
        /// </summary>
        private Point DoOffset = new Point(0, 0);

        private Control m_ControlToZise = null;

        /// <summary>
        /// True from mouse press until mouse release; a press while it is already true is ignored.
        /// </summary>
        private bool rezise = false;
        /// <summary>
        /// Set once resizeControl has painted a snapshot and cleared by setObjectHandles, so a
        /// plain move (action 0) can skip repainting.
        /// </summary>
        private  bool MoveDrawn = false;
        private Pen myPen = new Pen(Color.Black);
        private Bitmap DrawingArea; 

        /// <summary>
        /// Hit rectangles in overlay coordinates; these starting values are replaced each time
        /// setObjectHandles runs.
        /// </summary>
        private Rectangle Rcontrol = new Rectangle(dx, dx, dx, dx);
        private Rectangle UL_Tag = new Rectangle(dx, dx, dx, dx);
        private Rectangle LL_Tag = new Rectangle(dx, dx, dx, dx);
        private Rectangle UR_Tag = new Rectangle(dx, dx, dx, dx);
        private Rectangle LR_Tag = new Rectangle(dx, dx, dx, dx);

        private Rectangle Topcenter  = new Rectangle(dx, dx, dx, dx);
        private Rectangle Leftcenter = new Rectangle(dx, dx, dx, dx);
        private Rectangle Rcenter    = new Rectangle(dx, dx, dx, dx);
        private Rectangle Bottomcenter = new Rectangle(dx, dx, dx, dx);

        private Rectangle MaxSize = new Rectangle(dx, dx, dx, dx);

        private System.ComponentModel.IContainer components = null;

        public UC_ControlSizeMove()
        {
            InitializeComponent();
            this.Paint     += new System.Windows.Forms.PaintEventHandler(this.UC_ControlSizeMove_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_ControlSizeMove_MouseMove);
            this.MouseUp   += new System.Windows.Forms.MouseEventHandler(this.UC_ControlSizeMove_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_ControlSizeMove_MouseDown); 
        }
        
        /// <summary>
        /// Draws DrawingArea at the top left at its own size; after resizeControl clears
        /// BackgroundImage, this is what keeps the snapshot visible.
        /// </summary>
        private void UC_ControlSizeMove_Paint(object sender, PaintEventArgs e)
        {
            Graphics myGraphics = e.Graphics;
            myGraphics.DrawImage(DrawingArea, 0, 0, DrawingArea.Width, DrawingArea.Height);
            myGraphics.Dispose();
        }

        private void UC_ControlSizeMove_MouseDown(object sender, MouseEventArgs e)
        {
            if (! rezise)
            {
                // Shrinks the overlay from target plus margins to the target's own bounds so later
                // resizeControl calls line up with it; e.Location was measured in the padded
                // coordinates, which is why most cases subtract dx. Requires a target to be set.
                this.Height = m_ControlToZise.Height;
                this.Width  = m_ControlToZise.Width ;
                this.Top    = m_ControlToZise.Top;
                this.Left   = m_ControlToZise.Left;
                
                // Example for code 7 (lower right) with a 100x40 target: a press at (108, 48)
                // gives DoOffset (102, 42). Code 0 ignores the press point entirely.
                switch (m_ToDoOnMove)
                {
                    case 0:
                        DoOffset = new Point(0, 0);
                        break;
                    case 1:
                        DoOffset = e.Location;
                        break;
                    case 2:
                        DoOffset = new Point((e.Location.X),(e.Location.Y - dx)) ;
                        break;
                    case 3:
                        DoOffset = new Point(e.Location.X-dx, 0);
                        break;
                    case 4:
                        DoOffset = new Point(e.Location.X - dx, e.Location.Y);
                        break;
                    case 5:
                        DoOffset = new Point(0, e.Location.Y);
                        break;
                    case 6:
                        DoOffset = new Point(0, (e.Location.Y - dx));
                        break;
                    case 7:
                        DoOffset = new Point(e.Location.X-dx, e.Location.Y-dx);
                        break;
                    case 8:
                        DoOffset = new Point((e.Location.X), 0); 
                        break;
                }
                rezise = true;
            }
        }

        private void UC_ControlSizeMove_MouseUp(object sender, MouseEventArgs e)
        {   
            if (rezise)
            {
                // Restores the margins and handles around the target's new bounds before the drag
                // state is cleared.
                setObjectHandles();
                rezise = false;
                m_ToDoOnMove = 0;
            }
        }

        private void UC_ControlSizeMove_MouseMove(object sender, MouseEventArgs e)
        {   
            // Every test runs even after a hit, so the code is set by the last rectangle that
            // contains the point; a point outside all rectangles leaves cursor and code unchanged.
            if (Rcontrol.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeAll;
                m_ToDoOnMove = 0;
            }
            
            if (UL_Tag.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeNWSE;
                m_ToDoOnMove = 1;
            }

            if (LL_Tag.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeNESW;
                m_ToDoOnMove = 2;
            }
            if (Rcenter.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeWE;
                m_ToDoOnMove = 3;
            }
            if (LR_Tag.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeNWSE;
                m_ToDoOnMove = 7;
            }
            if (UR_Tag.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeNESW;
                m_ToDoOnMove = 4;
            }
            if (Topcenter.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeNS;
                m_ToDoOnMove = 5;
            }
            
            if (Bottomcenter.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeNS;
                m_ToDoOnMove = 6;
            }
             
            if (Leftcenter.Contains(e.Location))
            {
                this.Cursor = Cursors.SizeWE;
                m_ToDoOnMove = 8;
            }
        }

        /// <summary>
        /// Exposes the shared action code so a caller can read which handle is grabbed or set it
        /// directly.
        /// </summary>
        public int ToDoOnMove
        {
            get { return m_ToDoOnMove; }
            set { m_ToDoOnMove = value; }
        }

        /// <summary>
        /// Setting ignores null, resets the action to move and immediately wraps the new target in
        /// margins and handles.
        /// </summary>
        public Control ControlToZise
        {
            set 
            {
                if (value != null)
                {
                    m_ControlToZise = value;
                    m_ToDoOnMove = 0;
                    setObjectHandles();
                }
            }
            get 
            {
                return m_ControlToZise;
            }
        }

        /// <summary>
        /// Returns the target's width in X and height in Y, or (0, 0) when no target is set.
        /// </summary>
        public Point getControlRealSize() 
        {
            if (m_ControlToZise != null)
            {
                Point P = new Point(m_ControlToZise.Width, m_ControlToZise.Height);
                return P;
            }
            return new Point(0, 0);
        }

        public Point getResizeOffset()
        {  return DoOffset;  }

        public void setMaxSize(Rectangle Max)
        { MaxSize = Max;  }

        /// <summary>
        /// Rebuilds margins, snapshot and handles, for use after the target changed size or
        /// position by other means.
        /// </summary>
        public void DoRefresh()
        { setObjectHandles();  }

        /// <summary>
        /// Moves the overlay and the target to the same point, so the overlay sits without its
        /// margin; requires a target to be set.
        /// </summary>
        public void setPosition(Point p)
        {
            this.Left = m_ControlToZise.Left = p.X;
            this.Top = m_ControlToZise.Top = p.Y;
        }

        /// <summary>
        /// Gives the overlay and the target identical bounds, then repaints a snapshot framed by a
        /// dashed black outer border and a solid light gray inner border. With MoveAction 0, only
        /// the first call after setObjectHandles repaints, so a plain move reuses the existing
        /// bitmap.
        /// </summary>
        public void resizeControl(int x, int y, int w, int h, int MoveAction)
        { 
            this.Left = m_ControlToZise.Left = x;
            this.Top = m_ControlToZise.Top = y;
            this.Width = m_ControlToZise.Width = w;
            this.Height = m_ControlToZise.Height = h;

            if ( ( MoveAction != 0) || (!MoveDrawn) ) // faster on big controls
            {
                if (this.BackColor != m_ControlToZise.BackColor)
                {
                  this.BackColor = m_ControlToZise.BackColor;
                }

                // The bitmap matches the target's size with no margin. For w=100 and h=40, the
                // outer frame (0,0,99,39) covers pixels 0 to 99 and 0 to 39, and the inner frame
                // (1,1,97,37) is the ring just inside it.
                DrawingArea = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
                Graphics newgraph = Graphics.FromImage(DrawingArea); 

                Rectangle r1 = new Rectangle(0, 0, w, h);
                m_ControlToZise.DrawToBitmap(DrawingArea, r1);

                Rectangle rc = new Rectangle(0, 0, w-1, h-1);
                myPen.Color = Color.Black;
                myPen.DashStyle = DashStyle.Dash;
                newgraph.DrawRectangle(myPen, rc);
                          rc = new Rectangle(1, 1, w - 3, h - 3);
                myPen.Color = Color.LightGray;
                myPen.DashStyle = DashStyle.Solid;
                newgraph.DrawRectangle(myPen, rc);
                
                // Processes pending window messages before the background image is cleared; from
                // then on only the Paint handler draws DrawingArea.
                Application.DoEvents();
                this.BackgroundImage = null;
                
                newgraph.Dispose();
                MoveDrawn = true;
            }
        }

        /// <summary>
        /// Requires a target to be set. Clearing MoveDrawn makes the next resizeControl call
        /// repaint even for a plain move.
        /// </summary>
        private void setObjectHandles()
        {
            MoveDrawn = false;
           
            this.BackColor = Color.Transparent;
            // Example: a 100x40 target at (20, 30) gives a 112x52 overlay at (14, 24), with the
            // snapshot drawn at offset (6, 6).
            this.Height = m_ControlToZise.Height + dx + dx; 
            this.Width  = m_ControlToZise.Width + dx + dx;
            this.Left   = m_ControlToZise.Left - dx;
            this.Top    = m_ControlToZise.Top - dx;
            
            DrawingArea = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            Graphics newgraph = Graphics.FromImage(DrawingArea); 

            int w = m_ControlToZise.Width;
            int h = m_ControlToZise.Height;
            Rectangle r1 = new Rectangle(dx, dx, w, h);
            m_ControlToZise.DrawToBitmap(DrawingArea, r1);

            // For w=100 and h=40, Rcontrol (5,5,101,41) draws a frame one pixel outside the
            // snapshot and also serves as the move area in hit tests. UL_Tag sits at (0,0), LR_Tag
            // at (106,46), Topcenter at x=53 and Leftcenter at y=23.
            Rcontrol   = new Rectangle(Math.Max(dx - 1, 0), Math.Max(dx - 1, 0), w + 1, h + 1);

            UL_Tag     = new Rectangle(0,     0, dx - 1, dx - 1);
            LL_Tag     = new Rectangle(0, h + dx, dx - 1, dx - 1);
            UR_Tag     = new Rectangle(w + dx,     0, dx - 1, dx - 1);
            LR_Tag     = new Rectangle(w + dx, h + dx, dx - 1, dx - 1);

            Topcenter  = new Rectangle((w + dx) / 2, 0    , dx - 1, dx - 1);
            Leftcenter = new Rectangle(0,   (h + dx) / 2, dx - 1, dx - 1);
            Rcenter = new Rectangle(w + dx, (h + dx) / 2, dx - 1, dx - 1);
            Bottomcenter = new Rectangle((w + dx) / 2, h + dx, dx - 1, dx - 1);

            myPen.Color = Color.Black;
            myPen.DashStyle = DashStyle.Dash;
            newgraph.DrawRectangle(myPen, Rcontrol);

            myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            newgraph.DrawRectangle(myPen, UL_Tag);
            newgraph.DrawRectangle(myPen, LL_Tag);
            newgraph.DrawRectangle(myPen, UR_Tag);
            newgraph.DrawRectangle(myPen, LR_Tag);

            newgraph.DrawRectangle(myPen, Topcenter);
            newgraph.DrawRectangle(myPen, Bottomcenter);

            newgraph.DrawRectangle(myPen, Leftcenter);
            newgraph.DrawRectangle(myPen, Rcenter);

            // The bitmap is shown both as the stretched background and by Paint; BringToFront
            // keeps the overlay above the target and its siblings.
            this.BackgroundImage = DrawingArea;
            this.BringToFront();
            newgraph.Dispose();
        }
        
        /// <summary>
        /// Disposes the designer component container, if any, before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer defaults: the white background is replaced by Transparent once a target is
        /// assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UC_ControlSizeMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Name = "UC_ControlSizeMove";
            this.Size = new System.Drawing.Size(114, 95);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
