/*
 * A user control that paints a collage layout under a pan-and-zoom transform and routes mouse
 * input to a pointer tool. Layout points map to the screen by adding the pan and then scaling by
 * the zoom. BackTrackMouse applies the inverse, so tools and hit tests work in layout units. Fit
 * mode recomputes the zoom so the whole layout shows: on layout assignment, on resize, and when
 * the layout's total rectangle changes during painting. Initialize must run to set the owner form
 * and paint styles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using fCollage.Core;
using fCollage.DrawTools;

namespace fCollage.UI
{
    public partial class DrawArea : UserControl
    {
        /// <summary>
        /// Receives every left-button down, move and up, plus moves with no button held.
        /// </summary>
        private Tool tools = new ToolPointer();
        private bool drawNetRectangle = false;
        /// <summary>
        /// Previous mouse position in layout coordinates, used to measure pan deltas between moves.
        /// </summary>
        private Point lastPoint;
        private float _zoom = 1.0f;
        private Rectangle netRectangle;
        private CollageLayout _collageLayout;

        private bool _fitToClient;
        public FormMain Owner { get; set; }
        public float Zoom
        {
            get => _zoom;
            set
            {
                // The unchanged check runs before clamping, and the stored value always ends
                // between 0.05 and 20; setting 0.03 stores 0.05. Each change repaints and asks the
                // owner form to refresh its controls.
                if (Math.Abs(_zoom - value) < float.Epsilon) return;
                _zoom = value;
                if (_zoom < 0.05f) _zoom = 0.05f;
                if (_zoom > 20f) _zoom = 20f;
                Invalidate();
                Owner?.SetStateOfControls();
            }
        }

        public bool FitToClient
        {
            get => _fitToClient;
            set
            {
                if (_fitToClient == value) return;
                _fitToClient = value;
                FitToClientRectangle(_fitToClient);
            }
        }

        /// <summary>
        /// Takes the smaller of the width and height ratios so the whole layout fits; an 800 by 600
        /// client and a 1600 by 900 layout give 0.5 and 0.667, so 0.5. Going through the Zoom
        /// setter clamps and repaints. Does nothing when fit mode is off or no layout is set.
        /// </summary>
        void FitToClientRectangle(bool fit)
        {
            if (CollageItems == null || !fit) return;
                
            var totalRect = CollageLayout.CalcTotalRect();
            PanX = -totalRect.X;
            PanY = -totalRect.Y;
            var zoomW = (ClientRectangle.Width) / (float)(totalRect.Width);
            var zoomY = (ClientRectangle.Height) / (float)(totalRect.Height);
            Zoom = Math.Min(zoomW, zoomY);
        }

        public int OriginalPanY { get; set; }
        public bool Panning { get; set; } = false;
        public int PanX { get; set; } = 0;
        public int PanY { get; set; } = 0;
        public int SelectedCount => CollageItems.Count(x => x.Selected);

        /// <summary>
        /// Returns the item with the highest SelectedCounter, whether or not it is currently
        /// selected; on a tie, the later item in the list wins.
        /// </summary>
        public CollageItem FirstSelected => CollageItems.Count == 0 ? null :
            (CollageItems.Aggregate((a, b) => a.SelectedCounter > b.SelectedCounter ? a : b));

        /// <summary>
        /// Also returns the highest SelectedCounter, but on a tie the earlier item in the list is
        /// kept.
        /// </summary>
        public CollageItem LastSelected => CollageItems.Count == 0 ? null :
            CollageItems.Aggregate((a, b) => a.SelectedCounter < b.SelectedCounter ? b : a);

        public Rectangle NetRectangle { get; set; }
        public bool DrawNetRectangle { get; set; } = false;
        public DrawToolType ActiveTool { get; set; }
        public CollageLayout CollageLayout
        {
            get => _collageLayout;
            // Writes the backing fields directly, turning fit mode on and resetting zoom and pan,
            // then refits for the new layout. A null layout is stored but leaves the view state
            // unchanged.
            set
            {
                _collageLayout = value;
                if (_collageLayout == null) return;
                PanX = PanY = 0;
                _fitToClient = true;
                _zoom = 1.0f;
                BackColor = _collageLayout.BackColor;
                AdjustRendering();
            }
        }

        private Rectangle _backRect = Rectangle.Empty;

        public List<CollageItem> CollageItems => CollageLayout?.CollageItems;

        /// <summary>
        /// Selected items, most recently counted first; null when no layout is assigned.
        /// </summary>
        public CollageItem[] LastTwoSelected => CollageItems?.Where(x => x.Selected)
            .OrderByDescending(z => z.SelectedCounter).Take(2).ToArray();

        public CollageItem[] SelectedList => CollageItems?.Where(x => x.Selected)
            .OrderByDescending(z => z.SelectedCounter).ToArray();

        public DrawArea()
        {
          
            InitializeComponent();
            MouseWheel += DrawArea_MouseWheel;
        }

        public void Initialize(FormMain owner)
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            Owner = owner;
            ActiveTool = DrawToolType.Pointer;
            AdjustRendering();
        }

        private void DrawArea_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel step with Ctrl held moves the zoom by 0.05, say from 1.0 to 1.05, and the
            // Zoom setter keeps the result in range.
            if (e.Delta != 0 && (Control.ModifierKeys).HasFlag(Keys.Control))
            {
                if (e.Delta > 0)
                    Zoom += 0.05f;
                else
                    Zoom -= 0.05f;
            }
        }

        private void DrawArea_Paint(object sender, PaintEventArgs e)
        {
            var total = CollageLayout?.CalcTotalRect() ?? new Rectangle(0, 0, 1, 1);
            // Refits only when the layout's total rectangle differs from the one cached at the
            // previous paint. The zoom field is written directly, so painting triggers no further
            // invalidate or owner refresh. A ratio outside 0.0001 to 20 falls back to 1.
            if (!_backRect.Equals(total))
            {
                _backRect = total;
                if (FitToClient)
                {
                    PanX = -_backRect.X;
                    PanY = -_backRect.Y;
                    var zoomW = (ClientRectangle.Width) / (float)(_backRect.Width);
                      var zoomY = (ClientRectangle.Height) / (float)(_backRect.Height);
                    _zoom = Math.Min(zoomW, zoomY);
                    if (_zoom < 0.0001f || _zoom > 20f) _zoom = 1f;  
                }
            }

            // Translation comes first and then scale, so a layout x of 5 with PanX 10 and zoom 2
            // lands at screen x 30; pan is therefore in layout units.
            using Matrix m = new Matrix();
            m.Translate(PanX, PanY, MatrixOrder.Append);
            m.Scale(Zoom, Zoom, MatrixOrder.Append);
            e.Graphics.Transform = m;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Clearing to white before filling only the layout rectangle leaves the area outside
            // the layout white.
            e.Graphics.Clear(Color.White);
         
            using (var brush = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(brush,_backRect );
            CollageLayout?.Draw(e.Graphics, _zoom, true);

        }

        /// <summary>
        /// Inverts the paint transform: screen x 30 with PanX 10 and zoom 2 gives 30 / 2 - 10 = 5.
        /// Results are whole points.
        /// </summary>
        public Point BackTrackMouse(Point p)
        {
            Point[] pts = { p };
            using Matrix m = new Matrix();
            m.Translate(PanX, PanY, MatrixOrder.Append);
            m.Scale(Zoom, Zoom, MatrixOrder.Append);
            m.Invert();
            m.TransformPoints(pts);
            return pts[0];
        }

        private void AdjustRendering()
        {
            FitToClientRectangle(FitToClient);
        }

        private void DrawArea_MouseDown(object sender, MouseEventArgs e)
        {
            if (CollageItems == null) return;
            // Stored in layout coordinates so the next move can compute a pan delta.
            lastPoint = BackTrackMouse(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                tools.OnMouseDown(this, e);
                // The property grid and tool strip get the first selected item in list order,
                // which can differ from FirstSelected.
                var last = CollageItems.FirstOrDefault(x => x.Selected);
                Owner?.RefreshPropertyGrid(last);
                Owner?.RefreshStripTool(last);
                Owner?.RefreshGapControls();
            }
            else if (e.Button == MouseButtons.Right)
            {
                OnContextMenu(e);
            }
        }

        private void DrawArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (CollageItems == null) return;
            var curLoc = BackTrackMouse(e.Location);
            // Shift with a left drag adds the layout-space mouse delta to the pan. lastPoint is
            // re-read below with the updated pan, so the next delta measures only new mouse
            // travel.
            if ((e.Button == MouseButtons.Left) && (Control.ModifierKeys).HasFlag(Keys.Shift))
            {
                if (curLoc.X != lastPoint.X)
                    PanX += curLoc.X - lastPoint.X;
                if (curLoc.Y != lastPoint.Y)
                    PanY += curLoc.Y - lastPoint.Y;
                Invalidate();
            }

            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.None)
                tools.OnMouseMove(this, e);
            else
                Cursor = Cursors.Default;
            // This replaces whatever cursor the tool set: a cross over a selected item, the
            // default otherwise.
            var hit = CollageItems?.FirstOrDefault(x => x.HitTest(curLoc) > -1);
            if (hit != null && hit.Selected)
                Cursor = Cursors.Cross;
            else
                Cursor = Cursors.Default;
            lastPoint = BackTrackMouse(e.Location);
            Owner?.SetStateOfControls();
        }

        private void DrawArea_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                tools.OnMouseUp(this, e);
        }

        public void DrawNetSelection(Graphics g)
        {
            // Reads the public NetRectangle and DrawNetRectangle properties that callers set.
            if (!DrawNetRectangle) return;
            ControlPaint.DrawFocusRectangle(g, NetRectangle, Color.Black, Color.Transparent);
        }


        void OnContextMenu(MouseEventArgs e)
        {
           Owner.ShowCollageItemEditor();
        }

        private void DrawArea_Resize(object sender, EventArgs e)
        {
            // Refits only in fit mode; otherwise zoom and pan are kept across a resize.
            FitToClientRectangle(FitToClient);
        }

        public void SaveImage(bool isPng)
        {
            var total = CollageLayout.CalcTotalRect();
            // The bitmap takes the layout's total size (1 by 1 for a layout with no items) and is
            // drawn at zoom 1 from the total rectangle's top-left corner, independent of the
            // on-screen view. The file is saved under a relative path named after the layout.
            using Bitmap bitmap = new Bitmap(Math.Max(total.Width, 1), Math.Max(total.Height, 1));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(CollageLayout.BackColor);
                g.TranslateTransform(-total.X, -total.Y);
                CollageLayout.Draw(g, 1.0f,false);
            }
            if (isPng)
                bitmap.Save(CollageLayout.Name + ".png", ImageFormat.Png);
            else
                bitmap.Save(CollageLayout.Name + ".bmp", ImageFormat.Bmp);
        }
    }
}
