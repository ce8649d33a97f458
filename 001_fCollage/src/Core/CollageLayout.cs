/*
 * An ordered list of collage items in which index 0 is the front: Add inserts at index 0 and Draw
 * paints from the last item to the first, so earlier items end up on top. The layout adds
 * selection queries, z-order moves and rectangle selection over that list, and records undo steps
 * for adding, deleting and its name and color. GetImage renders the union of all item rectangles
 * into a bitmap. Setting SampleValuesFile loads named sample values from the Values folder,
 * registers them in Values.ValueRefs and pushes them into each item's value data through
 * SetCollageValues.
 */
namespace fCollage.Core
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using CollageEditor.Annotations;
    using Helper;
    using UndoRedo;
    using Utils;
    using ValuesHelper;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CollageLayout : INotifyPropertyChanged
    {
        private string _sampleValuesFile;

        [XmlIgnore]
        [Browsable(false)]
        public bool DrawData { get; set; }

        /// <summary>
        /// Items are painted from the back (last index) to the front (index 0), and their polygon
        /// warnings are joined in that order. Selection trackers are drawn in a second pass so that
        /// they stay above every item.
        /// </summary>
        public void Draw(Graphics g, float zoom, bool drawSelected = true)
        {
            int countEl = CollageItems.Count;
            PolygonWarning = string.Empty;
            for (int i = countEl - 1; i >= 0; i--)
            {
                CollageItems[i].Draw(g, DrawData, DrawPolygonWarning);
                if (!string.IsNullOrEmpty(CollageItems[i].PolygonWarning))
                    PolygonWarning += CollageItems[i].PolygonWarning;
            }
            if (!drawSelected) return;
            for (int i = countEl - 1; i >= 0; i--)
            {
                CollageItem r = CollageItems[i];
                if (r.Selected)
                {
                    r.DrawTracker(g, zoom);
                }
            }
        }

        public bool Clear()
        {
            // Returns whether anything was removed; no undo step is recorded.
            bool result = CollageItems.Count > 0;
            CollageItems.Clear();
            return result;
        }

        public CollageItem this[int index]
        {
            get
            {
                // An index outside the list returns null instead of throwing.
                if (index < 0 || index >= CollageItems.Count) return null;
                return CollageItems[index];
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public int SelectionCount
        {
            get
            {
                int result = 0;
                foreach (CollageItem r in CollageItems)
                {
                    if (r.Selected) result++;
                }
                return result;
            }
        }

        /// <summary>
        /// The index counts only selected items, in list order; for example, if the items at list
        /// positions 1 and 4 are selected, index 1 returns the item at position 4, and any other
        /// index returns null.
        /// </summary>
        public DrawObject GetSelectedObject(int index)
        {
            int count = -1;
            foreach (CollageItem r in CollageItems)
            {
                if (r.Selected)
                {
                    count++;
                    if (count == index) return r;
                }
            }
            return null;
        }

        public Rectangle CalcTotalRect()
        {
            // With no items this returns Empty and leaves TotalRect unchanged.
            if (CollageItems.Count == 0) return Rectangle.Empty; 

            // Union of the item rectangles; for example, items (0, 0, 10, 10) and (20, 5, 10, 10)
            // give X = 0, Right = 30, Y = 0, Bottom = 15, so TotalRect is (0, 0, 30, 15).
            int totalX = CollageItems.Min(r => r.Rect.X);
            int totalRight = CollageItems.Max(r => r.Rect.X + r.Rect.Width);
            int totalY = CollageItems.Min(r => r.Rect.Y);
            int totalBottom = CollageItems.Max(r => r.Rect.Y + r.Rect.Height);

            TotalRect = new Rectangle(totalX, totalY, totalRight - totalX, totalBottom - totalY);

            return TotalRect;
        }

        public void Add(CollageItem obj)
        {
            // A new item goes to the front, and undoing it calls Delete.
            CollageItems.Insert(0, obj);

            UndoRedoManager.Instance().Push(Delete, obj, "GL-Delete");
        }

        public void Delete(CollageItem obj)
        {
            // Undoing calls Add, which reinserts the item at index 0 rather than at its former
            // position.
            UndoRedoManager.Instance().Push(Add, obj, "GL-Add");

            CollageItems.Remove(obj);
        }

        public bool DeleteSelection()
        {
            bool result = false;
            int countEl = CollageItems.Count;
            // The loop runs backwards so that RemoveAt does not shift indices not yet visited;
            // each removed item gets its own undo step.
            for (int i = countEl - 1; i >= 0; i--)
            {
                if (CollageItems[i].Selected)
                {
                    UndoRedoManager.Instance().Push(x => Add(x), CollageItems[i], "GL-Add");
                    CollageItems.RemoveAt(i);
                    result = true;
                }
            }

            return result;
        }

        public void SelectInRectangle(Rectangle rectangle)
        {
            // The rectangle replaces the current selection rather than adding to it.
            UnselectAll();
            foreach (CollageItem r in CollageItems)
            {
                if (r.IntersectsWith(rectangle)) r.Selected = true;
            }
        }

        public void UnselectAll()
        {
            foreach (CollageItem r in CollageItems.Where(x => x.Selected))
            {
                r.Selected = false;
            }
        }

        public void SelectAll()
        {
            foreach (CollageItem r in CollageItems)
            {
                r.Selected = true;
            }
        }

        /// <summary>
        /// The loop collects selected items back to front, and inserting each at index 0 restores
        /// their relative order. For example, [A, B, C, D] with B and D selected gives move = [D,
        /// B] and then [B, D, A, C]. No undo step is recorded.
        /// </summary>
        public bool MoveSelectionToFront()
        {
            int n;
            int i;
            List<CollageItem> move = new List<CollageItem>();
            n = CollageItems.Count;
            for (i = n - 1; i >= 0; i--)
            {
                if (CollageItems[i].Selected)
                {
                    move.Add(CollageItems[i]);
                    CollageItems.RemoveAt(i);
                }
            }
            n = move.Count;
            for (i = 0; i < n; i++)
            {
                CollageItems.Insert(0, move[i]);
            }

            return (n > 0);
        }

        /// <summary>
        /// The list is collected the same way, then appended from its end; for example, [A, B, C,
        /// D] with B and D selected becomes [A, C, B, D], with the order kept.
        /// </summary>
        public bool MoveSelectionToBack()
        {
            int n;
            int i;
            List<CollageItem> move = new List<CollageItem>();
            n = CollageItems.Count;
            for (i = n - 1; i >= 0; i--)
            {
                if (CollageItems[i].Selected)
                {
                    move.Add(CollageItems[i]);
                    CollageItems.RemoveAt(i);
                }
            }
            n = move.Count;
            for (i = n - 1; i >= 0; i--)
            {
                CollageItems.Add(move[i]);
            }

            return (n > 0);
        }

        private string _name = "Коллаж";

        public string Name
        {
            get => _name;
            set
            {
                // The old name is recorded even when the new value is the same.
                UndoRedoManager.Instance().Push((string x) => Name = x, _name, "CL-Name");
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// List order is z-order: index 0 is drawn last and sits in front.
        /// </summary>
        [TypeConverter(typeof(ListConverter<CollageItem>))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public List<CollageItem> CollageItems { get; set; } = new List<CollageItem>();

        [XmlIgnore]
        [Browsable(false)]
        public UndoRedoHistory ChangeHistory { get; set; } = new UndoRedoHistory();

        /// <summary>
        /// Cached result of the last CalcTotalRect call; it is not serialized.
        /// </summary>
        [ReadOnly(true)]
        [XmlIgnore]
        public Rectangle TotalRect { get; set; }

        private Color _backColor = Color.Black;
        [XmlElement("BackColor", typeof(XmlColor))]
        public Color BackColor
        {
            get => _backColor;
            set
            {
                // Color equality also compares the known-color name, so two colors with the same
                // ARGB value from different sources still count as a change.
                if (!Equals(_backColor, value))
                {
                    UndoRedoManager.Instance().Push(x => BackColor = x, _backColor, "CL-BackColor");
                    _backColor = value;
                    OnPropertyChanged(nameof(BackColor));
                }
            }
        }

        [XmlIgnore]
        public string PolygonWarning { get; set; }

        [XmlIgnore]
        public bool DrawPolygonWarning { get; set; }

        /// <summary>
        /// Preview mode forces data drawing only for this render and then restores the previous
        /// flag. The bitmap is at least 1 by 1 pixel, even for an empty layout. The translation
        /// moves the top-left corner of the total rectangle to (0, 0), and Draw runs at zoom 1
        /// without trackers.
        /// </summary>
        public Bitmap GetImage(bool preview = false)
        {
            PolygonWarning = string.Empty;
            Rectangle r = CalcTotalRect();
            bool drawData = DrawData;
            if (preview) DrawData = true;
            Bitmap result = new Bitmap(Math.Max(r.Width, 1), Math.Max(r.Height, 1));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(BackColor);
                g.TranslateTransform(-r.X, -r.Y);
                Draw(g, 1, false);

            }
            DrawData = drawData;
            return result;
        }

        // ReSharper disable once UnusedMember.Global
        [Editor(typeof(ValuesDropDownEditor), typeof(UITypeEditor))]
        public string SampleValuesFile
        {
            get => _sampleValuesFile;
            set
            {
                // The path is relative, under a Values folder. Because this property is
                // serialized, deserializing a layout also runs this setter.
                _sampleValuesFile = value;
                string pathToSampleValues = Path.Combine("Values", _sampleValuesFile);
                if (!File.Exists(pathToSampleValues))
                {
                    // For a missing file the property then holds a message instead of the file
                    // name, SampleValues keeps its earlier contents and no notification is raised.
                    _sampleValuesFile = $"Не найден файл переменных примера {_sampleValuesFile}";
                }
                else
                {
                    SampleValues = (List<CommonValue>)Util.DeserializeWithCrLf(pathToSampleValues, typeof(List<CommonValue>));
                    foreach (CommonValue o in SampleValues)
                    {
                        AddToValueRef(o);
                    }
                    SetCollageValues();
                    OnPropertyChanged(nameof(SampleValuesFile));
                }
            }
        }

        /// <summary>
        /// Copies a sample value into the shared Values.ValueRefs under its name, unless it has no
        /// name or that name is already registered. Only the DateTime, Number and Text kinds are
        /// copied; the casts expect GetValue to return DateTime, double and string respectively.
        /// </summary>
        private void AddToValueRef(CommonValue value)
        {
            if (string.IsNullOrEmpty(value.Name)) return;

            CommonValue sr = Values.ValueRefs.FirstOrDefault(x => x.Name == value.Name);
            if (sr != null) return;

            CommonValue sv = null;
            switch (value.ItemType)
            {
                case CollageValueType.DateTime:
                    sv = new DateTimeValue((DateTime)value.GetValue());
                    break;
                case CollageValueType.Number:
                    sv = new NumberValue((double)value.GetValue());
                    break;
                case CollageValueType.Text:
                    sv = new StringValue((string)value.GetValue());
                    break;
            }
            if (sv == null) return;

            sv.Name = value.Name;
            Values.ValueRefs.Add(sv);
        }

        /// <summary>
        /// Every named value in each item's data takes the first sample with the same name, and a
        /// value with no matching sample is cleared. Items without data are skipped, so the
        /// null-conditional calls on the next line always see data that is not null.
        /// </summary>
        public void SetCollageValues()
        {
            foreach (CollageItem ci in CollageItems)
            {
                if (ci.ValueItem?.Data == null) continue;
                foreach (CommonValue commonValue in ci.ValueItem?.Data?.GetValues())
                {
                    if (string.IsNullOrEmpty(commonValue.Name)) continue;
                    CommonValue value = SampleValues.FirstOrDefault(x => x.Name == commonValue.Name);
                    if (value != null)
                        commonValue.SetValue(value.GetValue());
                    else
                        commonValue.ClearValue();
                }
            }
        }

        public override string ToString()
        {
            // A null name gives an empty string.
            return Name ?? "";
        }

        /// <summary>
        /// Not serialized; it is filled only by the SampleValuesFile setter.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ListConverter<CommonValue>))]
        public List<CommonValue> SampleValues { get; set; } = new List<CommonValue>();

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
