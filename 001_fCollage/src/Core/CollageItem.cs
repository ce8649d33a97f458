/*
 * A rectangular collage element that keeps its position, a number and a value item, and draws
 * itself either as a colored placeholder labelled with its number and value type or as the content
 * of its value. The property setters and the move, resize and normalize methods push the previous
 * state onto the undo/redo manager before applying a change, so undoing replays the old value
 * through the same member. Eight resize handles, numbered 1 to 8 clockwise from the top-left
 * corner, feed HitTest, which returns a handle number, 0 for the body or -1 for a miss. Static
 * helpers turn two corners or an inverted rectangle into one with non-negative size.
 */
namespace fCollage.Core
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml.Serialization;
    using CollageEditor.Annotations;
    using Helper;
    using UndoRedo;
    using ValuesHelper;
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Category("Элемент коллажа")]
    [Description("Элемент коллажа")]
    [XmlInclude(typeof(CollageTextValue))]
    [XmlInclude(typeof(CollageTextValueList))]
    [XmlInclude(typeof(CollageImageValue))]
    [XmlInclude(typeof(Bitmap))]
    public class CollageItem : DrawObject
    {
        private Rectangle _rect;
        private int _rectNo;

        public int RectNo
        {
            get => _rectNo;
            set
            {
                // Records the current number so that undoing assigns it back through this setter;
                // this happens even when the new number equals the old one.
                UndoRedoManager.Instance().Push(x => RectNo = x, _rectNo, "CI-RectNo");
                _rectNo = value;
                OnPropertyChanged(nameof(RectNo));
            }
        }

        [XmlElement("Rect", typeof(XmlRectangle))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Rectangle Rect
        {
            get => _rect;
            set
            {
                // Assigning an equal rectangle records no undo step and raises no change
                // notification.
                if (!_rect.Equals(value))
                {
                    UndoRedoManager.Instance().Push((Rectangle x) => Rect = x, _rect, "CI-Rect");
                    _rect = value;
                    OnPropertyChanged(nameof(Rect));
                }
            }
        }

        public void SetRectangle(int x, int y, int width, int height)
        {
            // Identical geometry returns early so that no empty undo step is recorded; unlike the
            // Rect setter, this method raises no property-change notification.
            if (_rect.X == x && _rect.Y == y && _rect.Width == width && _rect.Height == height) return;
            // The undo callback receives the saved old rectangle r and restores it by calling this
            // method with its four components.
            UndoRedoManager.Instance().Push(r => SetRectangle(r.X, r.Y, r.Width, r.Height), _rect, "SetRectangle");
            _rect.X = x;
            _rect.Y = y;
            _rect.Width = width;
            _rect.Height = height;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ValueItem ValueItem { get; set; } = new ValueItem();

        /// <summary>
        /// Eight handles, matching cases 1 to 8 in GetHandle.
        /// </summary>
        public override int HandleCount { get; } = 8;

        public CollageItem()
        {
        }

        public CollageItem(int x, int y, int width, int height)
        {
            _rect.X = x;
            _rect.Y = y;
            _rect.Width = width;
            _rect.Height = height;
        }

        public CollageItem(int rectno, int x, int y, int width, int height, Color color)
        {
            _rectNo = rectno;
            _rect.X = x;
            _rect.Y = y;
            _rect.Width = width;
            _rect.Height = height;
            // SetBackColor assigns the color directly, so building an item records no undo step.
            SetBackColor(color);
        }

        public override string ToString()
        {
            // For example, item number 3 gives "R:3; " followed by the text of its ValueItem.
            return $"R:{RectNo}; {ValueItem}";
        }

        public override Rectangle BoundingBox => _rect;

        [XmlIgnore]
        [Browsable(false)]
        public string PolygonWarning { get; set; }

        /// <summary>
        /// For Rect (10, 20, 100, 50): xCenter is 60, yCenter is 45 and Right is 110, so handle 4
        /// (middle of the right edge) is (110, 45) and handle 6 is (60, 70). Any number outside 1
        /// to 8 falls through to the top-left corner.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            int xCenter = _rect.X + (_rect.Width / 2);
            int yCenter = _rect.Y + (_rect.Height / 2);
            int x = _rect.X;
            int y = _rect.Y;
            switch (handleNumber)
            {
                case 1:
                    x = _rect.X;
                    y = _rect.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = _rect.Y;
                    break;
                case 3:
                    x = _rect.Right;
                    y = _rect.Y;
                    break;
                case 4:
                    x = _rect.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = _rect.Right;
                    y = _rect.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = _rect.Bottom;
                    break;
                case 7:
                    x = _rect.X;
                    y = _rect.Bottom;
                    break;
                case 8:
                    x = _rect.X;
                    y = yCenter;
                    break;
            }
            return new Point(x, y);
        }

        public override void Draw(Graphics g, bool drawData, bool drawPolygonWarning)
        {
            using (var brush = new SolidBrush(BackColor))
                g.FillRectangle(brush, GetNormalizedRectangle(Rect));
            if (!drawData)
            {
                // The XOR flips the red, green and blue bits and keeps alpha, so the label
                // contrasts with the fill; for example, opaque black FF000000 becomes FFFFFFFF,
                // which is white.
                Color textColor = Color.FromArgb(BackColor.ToArgb() ^ 0xffffff);
                // The doubled braces are escapes, so number 3 with value type Text gives the label
                // "3{Text}".
                string text = $"{RectNo}{{{ValueItem.ValueType}}}";
                using var font = Utils.Util.SizeRectFont(g, Rect, text);
                using var brush = new SolidBrush(textColor);
                g.DrawString(text, font, brush, Rect.Location);
            }
            else
            {
                // The warning is reset on every data draw so that a message from an earlier draw
                // is not kept; it is then copied from the value data if that data reports one.
                PolygonWarning = string.Empty;
                ValueItem?.Data?.Draw(g, this, drawPolygonWarning);
                if (ValueItem?.Data != null && !string.IsNullOrEmpty(ValueItem.Data.PolygonWarning))
                    PolygonWarning = ValueItem.Data.PolygonWarning;
            }
        }

        /// <summary>
        /// Handles are tested only while the item is selected, using handle rectangles at zoom 1,
        /// and they take priority over the body. The method returns a handle number from 1 to 8, 0
        /// for a point inside the rectangle, or -1 otherwise.
        /// </summary>
        public override int HitTest(Point point)
        {
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i, 1f).Contains(point))
                        return i;
                }
            }
            if (PointInObject(point))
                return 0;
            else
                return -1;
        }

        protected override bool PointInObject(Point point)
        {
            // Rectangle.Contains includes the left and top edges and excludes the right and bottom
            // ones.
            return _rect.Contains(point);
        }

        public override bool IntersectsWith(Rectangle rectangle)
        {
            return Rect.IntersectsWith(rectangle);
        }

        public override void Move(int deltaX, int deltaY)
        {
            // The undo step moves by the negated deltas, so Move(5, -3) is undone by Move(-5, 3);
            // the item itself is passed only as the required data argument.
            UndoRedoManager.Instance().Push(dummy => Move(-deltaX, -deltaY), this, "CI-Move");
            _rect.X += deltaX;
            _rect.Y += deltaY;
        }

        public override void Dump()
        {
            base.Dump();
            System.Diagnostics.Trace.WriteLine("rectangle.X = " + _rect.X.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Y = " + _rect.Y.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Width = " + _rect.Width.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Height = " + _rect.Height.ToString(CultureInfo.InvariantCulture));
        }

        public override void Normalize()
        {
            // The old, possibly inverted rectangle is recorded so that undoing restores it through
            // the Rect setter.
            UndoRedoManager.Instance().Push((Rectangle r) => Rect = r,
                _rect, "CI-Normalize");
            _rect = GetNormalizedRectangle(_rect);
        }

        /// <summary>
        /// Swaps the coordinates so that the first pair is the smaller one; for example, (50, 40,
        /// 10, 10) becomes Rectangle(10, 10, 40, 30).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Converts a rectangle with negative width or height into corner points first; for
        /// example, X = 100 with Width = -30 gives corners 100 and 70, so the result is X = 70 with
        /// Width = 30.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }
}
