/*
 * Abstract base for shapes on the canvas. It provides a back color recorded for undo, a selection
 * flag stamped from a counter shared by all instances, handle-square geometry scaled by zoom, and
 * red tracker drawing. The remaining behavior is virtual with inert defaults: no handles, HitTest
 * returning -1, no intersection, and Move, Normalize and MoveHandleTo doing nothing. Subclasses
 * such as CollageItem override these and raise PropertyChanged through OnPropertyChanged.
 */
namespace fCollage.Core
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using CollageEditor.Annotations;
    using Helper;
    using UndoRedo;
    using static System.Convert;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public abstract class DrawObject : INotifyPropertyChanged
    {
        private bool _selected;
        /// <summary>
        /// Shared by every instance: each selection increments it and stamps the new value on that
        /// object, so a higher SelectedCounter means a later selection. Selecting an already
        /// selected object stamps it again.
        /// </summary>
        private static int _selectedCounter = 0;
        private int _selectedCounterValue;

        [Browsable(false)]
        [XmlIgnore]
        public virtual int HandleCount { get; } = 0;

        [Browsable(false)]
        [XmlIgnore]
        public abstract Rectangle BoundingBox { get; }

        private Color _backColor = Color.Black;

        [XmlElement("BackColor", typeof(XmlColor))]
        public Color BackColor
        {
            get => _backColor;
            set
            {
                // The previous color is recorded even when the new value is the same.
                UndoRedoManager.Instance().Push(x => BackColor = x, _backColor, "DO-BackColor");
                _backColor = value;
                OnPropertyChanged(nameof(BackColor));
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                if (_selected)
                {
                    _selectedCounter++;
                    _selectedCounterValue = _selectedCounter;
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public int SelectedCounter
        {
            get => _selectedCounterValue;
        }

        protected DrawObject()
        {
        }

        /// <summary>
        /// Sets the color without an undo step or a notification, as in CollageItem's constructor.
        /// </summary>
        protected void SetBackColor(Color color)
        {
            _backColor = color;
        }

        public virtual void Draw(Graphics g, bool drawData, bool drawPolygonWarning)
        {
        }

        public virtual Point GetHandle(int handleNumber) => new Point(0, 0);

        /// <summary>
        /// The half-size is 7 divided by zoom, rounded by Convert.ToInt32 and raised to an odd
        /// number. At zoom 1 it is 7, so the square is 15 pixels; at zoom 2, 3.5 rounds to 4,
        /// becomes 5, and the square is 11 pixels. A zoom of 0 gives infinity, which
        /// Convert.ToInt32 rejects with an OverflowException.
        /// </summary>
        public virtual Rectangle GetHandleRectangle(int handleNumber, float zoom)
        {
            Point handle = GetHandle(handleNumber);
            int size = ToInt32(7f / zoom);
            size += size % 2 != 0 ? 0 : 1;
            return new Rectangle(handle.X - size, handle.Y - size,
                size * 2 + 1, size * 2 + 1);
        }

        public virtual void DrawTracker(Graphics g, float zoom)
        {
            // Nothing is drawn for an unselected object, and none for a HandleCount of 0.
            if (!Selected) return;
            SolidBrush brush = new SolidBrush(Color.Red);
            for (int i = 1; i <= HandleCount; i++)
            {
                g.FillRectangle(brush, GetHandleRectangle(i, zoom));
            }
            brush.Dispose();
        }

        public virtual int HitTest(Point point)
        {
            // -1 means a miss, the same convention CollageItem uses alongside 0 for the body and 1
            // to N for handles.
            return -1;
        }

        protected virtual bool PointInObject(Point point)
        {
            return false;
        }
        public virtual Cursor GetHandleCursor(int handleNumber)
        {
            return Cursors.Default;
        }

        public virtual bool IntersectsWith(Rectangle rectangle)
        {
            return false;
        }

        public virtual void Move(int deltaX, int deltaY)
        {
        }

        public virtual void MoveHandleTo(Point point, int handleNumber)
        {
        }

        public virtual void Dump()
        {
            Trace.WriteLine("");
            Trace.WriteLine(GetType().Name);
            Trace.WriteLine("Selected = " + Selected.ToString(CultureInfo.InvariantCulture));
        }

        public virtual void Normalize()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
