/*
 * Edits a value item in a modal dialog whose working data is a clone of the item passed in. The
 * item can be empty, a list of text entries, or an image. The constructor clones the item and
 * finds the owning collage item. Init then hides the tab headers and selects the item's type,
 * which runs comboValueType_SelectedIndexChanged to build either the text state (_textBinding,
 * _currentTextValue) or the image state (_internalImage). Edits go only into the clone, and each
 * change repaints a preview scaled to the collage item's rectangle. Save hands the clone back
 * through OriginalValueItem, while Cancel leaves that field as it was passed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using fCollage.Core;
using fCollage.Utils;
using fCollage.ValuesHelper;

namespace fCollage.UI
{
    public partial class ValueItemEditor : Form
    {
        /// <summary>
        /// Every page the designer created is captured here in Init, so ShowTab can remove them all
        /// and re-add one, leaving exactly one page visible.
        /// </summary>
        private readonly List<TabPage> _hiddenTabs = new List<TabPage>();
        /// <summary>
        /// The nine alignment buttons, whose Tag holds a ContentAlignment integer. This is null
        /// until the Text type has been selected once.
        /// </summary>
        private Button[] _btns;
        /// <summary>
        /// The text entry selected in comboTextList. All text-editing handlers write into this
        /// object.
        /// </summary>
        private CollageTextValue _currentTextValue = null;
        /// <summary>
        /// Re-entrancy guard: it is true while tbMargins_Validated rewrites the margins box, so
        /// that tbMargins_TextChanged does not reparse that normalized text.
        /// </summary>
        private bool _validated = false;
        /// <summary>
        /// Holds the item passed in until Save, when it is replaced by the edited clone.
        /// </summary>
        public ValueItem OriginalValueItem;
        private readonly ValueItem _valueItem;
        /// <summary>
        /// The collage item whose ValueItem equals the original. It is null when there is no
        /// current collage or no match, and both previews then skip scaling and the item's
        /// background color.
        /// </summary>
        private CollageItem _collageItem;

        /// <summary>
        /// Wraps the clone's TextValues list, so adding or removing an entry here changes that list
        /// and refreshes comboTextList.
        /// </summary>
        private BindingList<CollageTextValue> _textBinding;
        /// <summary>
        /// The clone's image data while the Image type is shown. It is reset to null on every type
        /// change.
        /// </summary>
        private CollageImageValue _internalImage = null;

        public ValueItemEditor(ValueItem valueItem)
        {
            InitializeComponent();

            // DoubleBuffered is protected on Panel, so it is set through reflection on both
            // preview surfaces; they are invalidated on nearly every edit.
            typeof(Panel).InvokeMember("DoubleBuffered",
                                       BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                                       null, panelTest, new object[] {true});
            typeof(Panel).InvokeMember("DoubleBuffered",
                                       BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                                       null, splitText.Panel2, new object[] {true});
            OriginalValueItem = valueItem;

            // NeedSerialize is set on the source image value around the clone, and it stays set on
            // the original afterwards.
            if (valueItem.Data is CollageImageValue img)
            {
                img.Value.NeedSerialize = true;
                _valueItem = (ValueItem) Values.CloneObject(valueItem);
                img.Value.NeedSerialize = true;
            }
            else
            {
                _valueItem = (ValueItem) Values.CloneObject(valueItem);
            }

            // This runs before Init, so _collageItem and the title are ready before the type
            // selection builds any preview state.
            GetParentCollageItem();
            Init();
        }

        private void Init()
        {
            // Flat buttons with a one-pixel fixed item size make the tab headers practically
            // invisible, so pages change only through comboValueType.
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.ItemSize = new Size(0, 1);
            tabControl1.SizeMode = TabSizeMode.Fixed;
            foreach (TabPage tp in tabControl1.TabPages) _hiddenTabs.Add(tp);
            // Values offered for insertion into text are all non-image reference values, sorted by
            // name.
            lbValues.DataSource = Values.ValueRefs.Where(x => !(x.ItemType == CollageValueType.Image))
                                        .OrderBy(x => x.Name)
                                        .ToArray();
            comboValueType.DataSource = Enum.GetValues(typeof(ValueItemType));
            // The index is cleared before the handler is attached, so the binding's initial
            // selection stays silent. Assigning SelectedItem afterwards fires the handler exactly
            // once for the item's current type.
            comboValueType.SelectedIndex = -1;
            comboValueType.SelectedIndexChanged += comboValueType_SelectedIndexChanged;
            comboValueType.SelectedItem = _valueItem.ValueType;
        }

        private void ShowTab(TabPage tp)
        {
            tabControl1.SuspendLayout();
            foreach (var t in _hiddenTabs) tabControl1.TabPages.Remove(t);
            tabControl1.TabPages.Add(_hiddenTabs.First(x => x == tp));
            tabControl1.ResumeLayout();
        }


        /// <summary>
        /// Scans the current collage for the item whose ValueItem equals the original, using
        /// ValueItem.Equals, and puts that item and its Rect into the window title.
        /// </summary>
        private void GetParentCollageItem()
        {
            if (CollageManager.CurrentCollage != null)
            {
                foreach (CollageItem item in CollageManager.CurrentCollage?.CollageItems)
                {
                    if (item.ValueItem.Equals(this.OriginalValueItem))
                    {
                        _collageItem = item;
                        this.Text = $"Редактор элемента коллажа: {_collageItem}; {_collageItem.Rect}";
                        return;
                    }
                }
            }

            _collageItem = null;
        }

        /// <summary>
        /// Each type change discards the current text and image state before rebuilding the state
        /// for the new type.
        /// </summary>
        private void comboValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboValueType.SelectedIndex == -1) return;
            ValueItemType it = (ValueItemType) comboValueType.SelectedItem;
            _currentTextValue = null;
            _internalImage = null;
            switch (it)
            {
                case ValueItemType.Empty:
                    ShowTab(tabPageEmpty);
                    break;
                case ValueItemType.Text:
                    ShowTab(tabPageText);
                    // Data that is missing, of another type, or an empty list is replaced by a
                    // list holding one default entry, so comboTextList always starts non-empty.
                    // Short-circuiting keeps the cast from running unless ValueType is Text. Only
                    // the clone is overwritten.
                    if (_valueItem.Data == null || _valueItem.ValueType != ValueItemType.Text
                        || ((CollageTextValueList) _valueItem.Data).TextValues.Count == 0)
                    {
                        _valueItem.Data = new CollageTextValueList();
                        _valueItem.ValueType = ValueItemType.Text;
                        ((CollageTextValueList) _valueItem.Data).TextValues.Add(new CollageTextValue());
                    }

                    // _btns must exist before binding, because the selection that binding triggers
                    // reaches InitContentAligment, which reads _btns.
                    InitTextPart();

                    _textBinding = new BindingList<CollageTextValue>(((CollageTextValueList) _valueItem.Data).TextValues);
                    comboTextList.DataSource = _textBinding;
                    break;
                case ValueItemType.Image:
                    ShowTab(tabPageImage);
                    // Image data of another type, or missing data, is replaced by a fresh image
                    // value on the clone.
                    if (_valueItem.Data == null || _valueItem.ValueType != ValueItemType.Image)
                    {
                        _valueItem.Data = new CollageImageValue();
                        _valueItem.ValueType = ValueItemType.Image;
                    }

                    _internalImage = (CollageImageValue) _valueItem.Data;
                    InitImage();
                    break;
            }
        }

        #region Изображение

        private void InitImage()
        {
            tbImageFile.Text = _internalImage?.Value?.FileName;
            tbLink.Text = _internalImage?.Value?.Name;
            SetImage();

            // The handler is detached while the DataSource is replaced, so the binding's default
            // index cannot overwrite the stored SizeMode. The list index is then treated as the
            // ImageSizeMode value in both directions.
            comboSizeMode.SelectedIndexChanged -= comboSizeMode_SelectedIndexChanged;
            comboSizeMode.DataSource = Enum.GetNames(typeof(ImageSizeMode));
            comboSizeMode.SelectedIndexChanged += comboSizeMode_SelectedIndexChanged;
            if (_internalImage != null) comboSizeMode.SelectedIndex = (int) _internalImage.SizeMode;

            polygonRowTest1.Polygons = _internalImage?.PolygonsValue;
            // The handler is removed before being added, so switching types back and forth never
            // subscribes it twice.
            polygonRowTest1.Changed -= PolygonRowTest1OnChanged;
            polygonRowTest1.Changed += PolygonRowTest1OnChanged;
        }

        /// <summary>
        /// Copies the editor's polygons back. It repaints only when the list is empty or some
        /// polygon has two or more points, because DrawPolygons skips shorter ones; a polygon with
        /// a single new point therefore causes no repaint.
        /// </summary>
        private void PolygonRowTest1OnChanged(object sender, EventArgs e)
        {
            _internalImage.PolygonsValue = polygonRowTest1.Polygons;
            if (!_internalImage.PolygonsValue.Any() || _internalImage.PolygonsValue.Max(x => x.Points.Count) > 1) panelTest.Invalidate();
        }

        /// <summary>
        /// The bitmap is loaded from disk only when none is cached and the path in tbImageFile
        /// exists. It does nothing when the image value itself is null.
        /// </summary>
        private void SetImage()
        {
            if (_internalImage.Value == null) return;
            if (_internalImage.Value.Image == null && !string.IsNullOrEmpty(tbImageFile.Text) && File.Exists(tbImageFile.Text))
                _internalImage.Value.Image = (Bitmap)Image.FromFile(tbImageFile.Text);
        }

        private void btnFileImage_Click(object sender, EventArgs e)
        {
            // The filter joins every encoder's FilenameExtension list, each followed by ';', into
            // one "Image Files" entry.
            string filter = "Image Files|";
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                filter += codec.FilenameExtension + ";";
            var ofd = new OpenFileDialog
            {
                FileName = tbImageFile.Text,
                Filter = filter
            };
            if (ofd.ShowDialog() != DialogResult.OK) return;
            tbImageFile.Text = ofd.FileName;
            _internalImage.Value.FileName = ofd.FileName;
            // The cached bitmap is cleared so that SetImage reloads it from the newly chosen file.
            _internalImage.Value.Image = null;
            SetImage();
            panelTest.Invalidate();
        }

        /// <summary>
        /// Offers the current collage's image-type sample values in a context menu at the mouse
        /// position, and warns instead when there are no sample values.
        /// </summary>
        private void tbLink_Click(object sender, EventArgs e)
        {
            if (CollageManager.CurrentCollage.SampleValues == null || CollageManager.CurrentCollage.SampleValues.Count == 0)
            {
                MessageBox.Show("Список переменных привязки пуст.", "Выбор переменной",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var imgVal = CollageManager.CurrentCollage.SampleValues.Where(x => x.ItemType == CollageValueType.Image);
            var cms = new ContextMenuStrip();
            cms.Items.Clear();
            foreach (var cv in imgVal)
            {
                var tsmi = new ToolStripMenuItem(cv.Name + ": " + cv.Formatted);
                tsmi.Tag = cv;
                tsmi.Click += delegate (object o, EventArgs args)
                {
                    ImageValue val = (ImageValue) ((ToolStripMenuItem) o).Tag;
                    tbLink.Text = val.Name;
                    _internalImage.Value.Name = val.Name;
                    // A sample holding an in-memory image is used directly, and the box then shows
                    // the value's string form. Otherwise the sample's file name is used and the
                    // bitmap is loaded from it.
                    if (val.Image != null)
                    {
                        tbImageFile.Text = $"{_internalImage.Value}";
                        _internalImage.Value.SetValue(val.Image);
                    }
                    else if (!String.IsNullOrEmpty(val.FileName))
                    {
                        tbImageFile.Text = val.FileName;
                        _internalImage.Value.SetValue(val.FileName);
                        _internalImage.Value.Image = (Bitmap)Image.FromFile(tbImageFile.Text);
                    }

                    panelTest.Invalidate();
                };
                cms.Items.Add(tsmi);
            }

            cms.Show(Control.MousePosition);
        }

        private void comboSizeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 occurs while the list is rebound, and is ignored.
            if (comboSizeMode.SelectedIndex == -1) return;
            _internalImage.SizeMode = (ImageSizeMode) comboSizeMode.SelectedIndex;
            panelTest.Invalidate();
        }

        private void panelTest_Paint(object sender, PaintEventArgs e)
        {
            // No preview is drawn without both a bitmap and an owning collage item, because the
            // scale comes from the item's Rect.
            if (_internalImage.Value.Image == null || _collageItem == null) return;
            ImageSizeMode mode = (ImageSizeMode) comboSizeMode.SelectedIndex;

            var src = _internalImage.Value.Image;
            // Polygons are drawn onto a full-size copy of the bitmap so they scale together with
            // the image. The copy is disposed at the end, and the cached bitmap is left as it was.
            if (_internalImage.PolygonsValue.Count > 0)
            {
                src = new Bitmap(_internalImage.Value.Image.Width, _internalImage.Value.Image.Height);
                using (Graphics g = Graphics.FromImage(src))
                {
                    g.DrawImage(_internalImage.Value.Image, new Rectangle(0, 0, src.Width, src.Height));
                    DrawPolygons(g);
                }
            }


            Graphics gEx = e.Graphics;
            Rectangle rct = panelTest.ClientRectangle;
            var kw = (float) rct.Width / _collageItem.Rect.Width;
            var kh = (float) rct.Height / _collageItem.Rect.Height;

            // The smaller ratio fits the whole item rectangle into the panel. For a 613x325 panel
            // and a 400x200 item, kw = 1.5325 and kh = 1.625, so ko = 1.5325. A zero-size item
            // makes both ratios infinite, so a scale of 1 is used.
            var ko = Math.Min(kw, kh);
            if (ko < 0.0001f || ko > 20f) ko = 1;
            using var m = new System.Drawing.Drawing2D.Matrix();

            // After the scale, drawing happens in item coordinates: the item's rectangle is moved
            // to the origin, filled with its BackColor, and the image is placed inside it by the
            // chosen size mode.
            rct = _collageItem.Rect;
            m.Scale(ko, ko, System.Drawing.Drawing2D.MatrixOrder.Append);
            gEx.Transform = m;
            rct.Location = new Point(0, 0);
            using (var brush = new SolidBrush((_collageItem.BackColor)))
                gEx.FillRectangle(brush, rct);

            var rect = Util.ImageRectangleFromSizeMode(src, mode, rct);
            e.Graphics.DrawImage(src, rect);
            if (src != _internalImage.Value.Image) src.Dispose();
        }

        private void DrawPolygons(Graphics g)
        {
            foreach (var polygonValue in _internalImage.PolygonsValue)
            {
                // Shapes with fewer than two points cannot be drawn, so they are skipped.
                if (polygonValue.Points.Count < 2) continue;
                var pts = polygonValue.Points.ToArray();
                using var pen = new Pen(polygonValue.Color, polygonValue.Width);
                // A path is drawn open, with a circle of radius Width around each vertex; a Width
                // of 3 gives a 6x6 circle centred on the point. Other shapes are drawn as closed
                // polygons.
                if (polygonValue.IsPath)
                {
                    g.DrawLines(pen,pts);
                    foreach (Point pt in pts)
                    {
                        var w = polygonValue.Width;
                        var ee = new RectangleF(pt.X - w, pt.Y - w, w + w, w + w);
                        g.DrawEllipse(pen,ee);
                    }

                    continue;
                }
                g.DrawPolygon(pen,pts);
            }
        }

        #endregion

        #region Текст

        private void InitTextPart()
        {
            _btns = new[] {btnAlign1, btnAlign2, btnAlign3, btnAlign4, btnAlign5, btnAlign6, btnAlign7, btnAlign8, btnAlign9};
        }

        /// <summary>
        /// Loads the selected entry into the controls. Setting these controls fires their change
        /// handlers, which write the same values back into _currentTextValue.
        /// </summary>
        private void InitText()
        {
            btnColor.BackColor = _currentTextValue.TextColor;
            // XOR with 0xFFFFFF inverts the RGB bits but keeps alpha, giving a contrasting label
            // color; red FF0000 becomes cyan 00FFFF.
            btnColor.ForeColor = Color.FromArgb(_currentTextValue.TextColor.ToArgb() ^ (0xFFFFFF));
            btnFont.Text = $"{_currentTextValue.TextFont.Name}, {_currentTextValue.TextFont.Size}";
            cbWordWrap.Checked = _currentTextValue.WordWrap;
            var pd = _currentTextValue.Margin;
            tbMargins.Text = $"{pd.Left}; {pd.Top}; {pd.Right}; {pd.Bottom}";
            InitContentAligment();
            tbSource.Text = _currentTextValue.Text;
        }

        /// <summary>
        /// Highlights the button whose Tag equals the entry's alignment. If none matches, all
        /// button colors stay unchanged.
        /// </summary>
        private void InitContentAligment()
        {
            int btnTag = (int) _currentTextValue.TextAlign;
            Button item = _btns.FirstOrDefault(x => Convert.ToInt32(x.Tag) == btnTag);
            if (item == null) return;
            foreach (Button btn in _btns)
            {
                if (item == btn) continue;
                btn.BackColor = SystemColors.Control;
            }

            item.BackColor = SystemColors.ActiveCaption;
        }

        private void btnAlign_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            foreach (Button b in _btns)
            {
                if (btn == b) continue;
                b.BackColor = SystemColors.Control;
            }

            if (btn == null) return;
            btn.BackColor = SystemColors.ActiveCaption;
            _currentTextValue.TextAlign = (ContentAlignment) Convert.ToInt32(btn.Tag);
            this.splitText.Panel2.Invalidate();
        }

        private void comboTextList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 while the combo is rebound or emptied.
            if (comboTextList.SelectedIndex == -1) return;
            _currentTextValue = _textBinding[comboTextList.SelectedIndex];
            InitText();
            tbSource.Focus();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            var cd = new ColorDialog()
            {
                Color = _currentTextValue.TextColor
            };
            if (cd.ShowDialog() == DialogResult.OK)
            {
                _currentTextValue.TextColor = cd.Color;
                btnColor.BackColor = _currentTextValue.TextColor;
                btnColor.ForeColor = Color.FromArgb(_currentTextValue.TextColor.ToArgb() ^ (0xFFFFFF));
                splitText.Panel2.Invalidate();
            }
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog
            {
                Font = _currentTextValue.TextFont
            };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                _currentTextValue.TextFont = fd.Font;
                btnFont.Text = $"{fd.Font.Name}, {fd.Font.Size}";
                splitText.Panel2.Invalidate();
            }
        }

        private void cbWordWrap_CheckedChanged(object sender, EventArgs e)
        {
            _currentTextValue.WordWrap = cbWordWrap.Checked;
            splitText.Panel2.Invalidate();
        }

        /// <summary>
        /// Expects four numbers separated by ';' or spaces, such as "5;10; 5 ;0". Any other count,
        /// for example while typing, leaves the stored margin unchanged.
        /// </summary>
        private void tbMargins_TextChanged(object sender, EventArgs e)
        {
            if (_validated) return;
            var mt = tbMargins.Text.Split(new[] {';', ' '}, StringSplitOptions.RemoveEmptyEntries);
            if (mt.Length != 4) return;
            Padding pd = new Padding();
            pd.Left = mt[0].ToInt(pd.Left);
            pd.Top = mt[1].ToInt(pd.Top);
            pd.Right = mt[2].ToInt(pd.Right);
            pd.Bottom = mt[3].ToInt(pd.Bottom);
            _currentTextValue.Margin = pd;
            splitText.Panel2.Invalidate();
        }

        /// <summary>
        /// Rewrites the box from the stored margin after editing, under the _validated guard.
        /// </summary>
        private void tbMargins_Validated(object sender, EventArgs e)
        {
            _validated = true;
            var pd = _currentTextValue.Margin;
            tbMargins.Text = $"{pd.Left}; {pd.Top}; {pd.Right}; {pd.Bottom}";
            _validated = false;
        }

        private void splitText_Panel2_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            var rect = splitText.Panel2.ClientRectangle;
            // With Zoom on and an owning item, the preview uses the same fit-to-panel scale as the
            // image preview. Otherwise it draws at the panel's own size.
            if (chkZoom.Checked && _collageItem != null)
            {
                var kw = (float) rect.Width / _collageItem.Rect.Width;
                var kh = (float) rect.Height / _collageItem.Rect.Height;
                var k = Math.Min(kw, kh);
                if (k < 0.0001f || k > 20f) k = 1;
                using var m = new System.Drawing.Drawing2D.Matrix();
                rect = _collageItem.Rect;
                m.Scale(k, k, System.Drawing.Drawing2D.MatrixOrder.Append);
                g.Transform = m;
            }

            rect.Location = new Point(0, 0);
            // Without an owning item, the background is the inverted text color, so the text stays
            // visible.
            Color backColor = _collageItem?.BackColor ?? Color.FromArgb(_currentTextValue.TextColor.ToArgb() ^ (0xFFFFFF));
            using (var brush = new SolidBrush(backColor))
                g.FillRectangle(brush, rect);

            // The margins shrink the text rectangle. An item of 200x100 with margins 5;10;5;0
            // gives a rectangle at (5,10) of size 190x90.
            Padding pd = _currentTextValue.Margin;
            rect.X += pd.Left;
            rect.Y += pd.Top;
            rect.Width -= pd.Right + pd.Left;
            rect.Height -= (pd.Bottom + pd.Top);

            // "All Text" overlays every entry in the same rectangle, each with its own color, font
            // and format.
            if (chkAllItems.Checked)
            {
                foreach (var cv in _textBinding)
                {
                    using (var brush = new SolidBrush(cv.TextColor))
                    using (var sf = GetStringFormat(cv))
                        g.DrawString(cv.TextOut, cv.TextFont, brush, rect, sf);
                }
            }
            else
                using (var brush = new SolidBrush(_currentTextValue.TextColor))
                using (var sf = GetStringFormat(_currentTextValue))
                    g.DrawString(_currentTextValue.TextOut, _currentTextValue.TextFont, brush,
                                 rect, sf);

            if (chkViewMargins.Checked)
                using (var pen = new Pen(_currentTextValue.TextColor))
                    g.DrawRectangle(pen, rect);
        }


        /// <summary>
        /// ContentAlignment values are powers of two: 1, 2 and 4 on the top row, 16, 32 and 64 in
        /// the middle, and 256, 512 and 1024 at the bottom. Their base-2 logarithm gives 0 to 2, 4
        /// to 6, and 8 to 10, so v % 4 is the column and v / 4 is the row (Near=0, Center=1,
        /// Far=2). For MiddleRight = 64, v = 6, which gives Far horizontally and Center vertically.
        /// </summary>
        private StringFormat GetStringFormat(CollageTextValue tv)
        {
            int v = (int) Math.Log(Convert.ToDouble(tv.TextAlign), 2);
            StringFormatFlags flags = 0;
            if (!tv.WordWrap) flags |= StringFormatFlags.NoWrap;
            return new StringFormat(flags)
            {
                Trimming = StringTrimming.EllipsisCharacter,
                Alignment = (StringAlignment) (v % 4),
                LineAlignment = (StringAlignment) (v / 4)
            };
        }

        private void lbValues_DoubleClick(object sender, EventArgs e)
        {
            // Inserts the value name in braces at the caret, replacing any selection.
            var cm = (CommonValue) lbValues.SelectedItem;
            tbSource.SelectedText = "{" + cm.Name + "}";
        }

        private void lbFormats_DoubleClick(object sender, EventArgs e)
        {
            tbSource.SelectedText = ":" + lbFormats.SelectedItem;
        }

        /// <summary>
        /// Stores the text on the selected entry, then refreshes the values of every entry's
        /// TextValues before repainting, so "All Text" shows current data as well.
        /// </summary>
        private void tbSource_TextChanged(object sender, EventArgs e)
        {
            if (comboTextList.SelectedIndex == -1) return;
            _textBinding[comboTextList.SelectedIndex].Text = tbSource.Text;
            List<CommonValue> values = new List<CommonValue>();
            foreach (var textValue in _textBinding) values.AddRange(textValue.TextValues);
            SetValues(values);
            splitText.Panel2.Invalidate();
        }

        /// <summary>
        /// For each value, a sample value of the current collage with the same name wins. A
        /// reference value from Values.ValueRefs is the fallback, and with no match the value is
        /// left untouched.
        /// </summary>
        private void SetValues(IEnumerable<CommonValue> valueList)
        {
            bool hasSampleValues = CollageManager.CurrentCollage.SampleValues != null && CollageManager.CurrentCollage.SampleValues.Count > 0;
            foreach (var cv in valueList)
            {
                if (hasSampleValues)
                {
                    var sampleValue = CollageManager.CurrentCollage.SampleValues.FirstOrDefault(x => x.Name == cv.Name);
                    if (sampleValue == null)
                    {
                        var refValue = Values.ValueRefs.FirstOrDefault(x => x.Name == cv.Name);
                        if (refValue != null) cv.SetValue(refValue.GetValue());
                    }
                    else
                    {
                        cv.SetValue(sampleValue.GetValue());
                    }
                }
                else
                {
                    var refValue = Values.ValueRefs.FirstOrDefault(x => x.Name == cv.Name);
                    if (refValue != null) cv.SetValue(refValue.GetValue());
                }
            }
        }

        private void btnAddText_Click(object sender, EventArgs e)
        {
            // A new entry copies its color, font and wrapping from the first entry, not the
            // selected one. It is appended and then selected, which loads it into the controls.
            CollageTextValue tv = new CollageTextValue();
            var prv = ((CollageTextValueList) _valueItem.Data).TextValues.FirstOrDefault();
            if (prv != null)
            {
                tv.TextColor = prv.TextColor;
                tv.TextFont = prv.TextFont;
                tv.WordWrap = prv.WordWrap;
                if (tv.TextValues?.Length > 0) SetValues(tv.TextValues);
            }

            _textBinding.Add(tv);
            comboTextList.SelectedIndex = comboTextList.Items.Count - 1;
        }

        /// <summary>
        /// Removes the selected entry and selects the last one remaining. When none remain, the
        /// source box is cleared.
        /// </summary>
        private void btnDeleteRext_Click(object sender, EventArgs e)
        {
            if (comboTextList.Items.Count > 0) _textBinding.RemoveAt(comboTextList.SelectedIndex);
            if (comboTextList.Items.Count > 0) comboTextList.SelectedIndex = comboTextList.Items.Count - 1;
            if (comboTextList.Items.Count == 0) tbSource.Text = string.Empty;
        }

        private void PreviewPanel_Invalidate(object sender, EventArgs e)
        {
            this.splitText.Panel2.Invalidate();
        }

        #endregion

        /// <summary>
        /// Keeps the right-hand panel at its minimum width, 310, so any extra width goes to the
        /// text area.
        /// </summary>
        private void tabPageText_Resize(object sender, EventArgs e)
        {
            this.splitMain.SplitterDistance = splitMain.ClientSize.Width - this.splitMain.Panel2MinSize;
        }

        /// <summary>
        /// Hands the edited clone back through OriginalValueItem. The button's DialogResult is OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            OriginalValueItem = _valueItem;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
