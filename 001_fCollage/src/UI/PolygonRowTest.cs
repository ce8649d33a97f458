/*
 * Edits a list of shape values for a layout. Setting Polygons runs Init, which fills the list box
 * from the list made by Values.CloneObject, and fills the combo with polygon samples. Selecting a
 * row runs SetCurrentPoligon, which loads that shape's width, colour and matching sample into the
 * detail controls. The width box, colour button and combo then write back into the selected item
 * and raise Changed with it. The getter returns the edited list, so a caller reads it once editing
 * is done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using fCollage.Core;
using fCollage.ValuesHelper;

namespace fCollage.UI
{
    public class PolygonRowTest : UserControl
    {
        /// <summary>
        /// Working list that the list box mirrors item for item; add and remove always change both
        /// together, so their indexes stay aligned.
        /// </summary>
        private List<PolygonValue> _clonePolygons;
        private List<PolygonValue> _polygons;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnAddPolygon;
        private Button btnRemovePolygon;
        private Panel panelContainer;
        private Panel panelRows;
        private Label labelPolygonCount;
        private TableLayoutPanel panelPlygonDetail;
        private ListBox lbPolygons;
        private TextBox tbWidth;
        private Label label1;
        private Button btnColor;
        /// <summary>
        /// Shapes offered in comboLink, collected in Init; SetCurrentPoligon looks a sample up here
        /// by Name.
        /// </summary>
        private List<PolygonValue> _sampleValues = new List<PolygonValue>();
        private ToolTip toolTip = new ToolTip();
        private ComboBox comboLink;
        /// <summary>
        /// Set while SetCurrentPoligon moves the combo selection itself, so
        /// comboLink_SelectedIndexChanged does not copy a sample outline over the selected shape.
        /// </summary>
        private bool notFireLink = false;
        private IContainer components = null;

        public PolygonRowTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Last row under the mouse, or -1 for none; the hint text is rebuilt only when this
        /// changes.
        /// </summary>
        private int hoveredIndex = -1;
        /// <summary>
        /// The getter returns the list built in Init, which all edits act on. The setter keeps the
        /// given list in _polygons. A null value skips Init and leaves the current state as it is.
        /// </summary>
        public List<PolygonValue> Polygons
        {
            get {
                return _clonePolygons;
            }
            set {
                _polygons = value;
                if (_polygons == null) return;
                Init(_polygons);
            }
        }

        private void Init(List<PolygonValue> list)
        {
            _clonePolygons = (List<PolygonValue>)Values.CloneObject(list);
            labelPolygonCount.Text = String.Format("Фигуры = {0}", _clonePolygons.Count);

            lbPolygons.Items.Clear();
            foreach (var p in _clonePolygons)
            {
                lbPolygons.Items.Add(p);
            }

            DetailEnabled(false);
            
            lbPolygons.SelectedIndexChanged -= LbPolygonsOnSelectedIndexChanged;
            lbPolygons.SelectedIndexChanged += LbPolygonsOnSelectedIndexChanged;

            // Samples from the current collage are added before those from Values.ValueRefs, so
            // FirstOrDefault in SetCurrentPoligon prefers a collage sample when both share a Name.
            _sampleValues.Clear();
            _sampleValues.AddRange(CollageManager.CurrentCollage.SampleValues.Where(x => x.ItemType == CollageValueType.Polygon).Cast<PolygonValue>());
            _sampleValues.AddRange(Values.ValueRefs.Where(x => x.ItemType == CollageValueType.Polygon).Cast<PolygonValue>());

            comboLink.Items.Clear();
            foreach (var polygonValue in _sampleValues)
            {
                comboLink.Items.Add(polygonValue);
            }

            if (comboLink.Items.Count > 0) comboLink.SelectedIndex = 0;
        }

        private void LbPolygonsOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            SetCurrentPoligon();
        }

        /// <summary>
        /// With no row selected, the detail controls are blanked and disabled. Otherwise they show
        /// the selected shape, and the combo moves to the first sample whose Name equals the
        /// shape's Name. If no sample matches, the combo keeps its previous selection.
        /// </summary>
        private void SetCurrentPoligon()
        {
            if (lbPolygons.SelectedIndex == -1) {
                tbWidth.Text = "";
                btnColor.BackColor = SystemColors.Control;
                btnColor.ForeColor = SystemColors.ControlText;
                notFireLink = true;
                comboLink.SelectedIndex = -1;
                notFireLink = false;
                DetailEnabled(false);
                return;
            }

            DetailEnabled(true);
            var item = (PolygonValue)lbPolygons.SelectedItem;
            // The current culture writes the width as tbWidth_TextChanged reads it, so 1.5 shows as
            // "1,5" under a comma culture. When the text differs, writing it also runs
            // tbWidth_TextChanged, which parses the value back and raises Changed.
            tbWidth.Text = item.Width.ToString(CultureInfo.CurrentCulture);
            btnColor.BackColor = item.Color;
            // XOR with 0xffffff flips the red, green and blue bytes but keeps alpha. For example,
            // opaque red 0xFFFF0000 becomes 0xFF00FFFF, which is cyan, so the label contrasts with
            // the fill.
            btnColor.ForeColor = Color.FromArgb(item.Color.ToArgb() ^ 0xffffff);

            var link = _sampleValues.FirstOrDefault(x => x.Name == item.Name);
            if (link != null) {
                notFireLink = true;
                comboLink.SelectedItem = link;
                notFireLink = false;
            }
        }

        private void DetailEnabled(bool state)
        {
            tbWidth.Enabled = state;
            btnColor.Enabled = state;
            comboLink.Enabled = state;
        }

        /// <summary>
        /// Selecting the new shape runs SetCurrentPoligon and enables the details. Clearing the
        /// combo afterwards drops any sample it matched, and the -1 index makes
        /// comboLink_SelectedIndexChanged return without copying.
        /// </summary>
        private void btnAddPolygon_Click(object sender, EventArgs e)
        {
            _clonePolygons.Add(new PolygonValue());
            lbPolygons.Items.Add(_clonePolygons[_clonePolygons.Count-1]);
            lbPolygons.SelectedIndex = _clonePolygons.Count - 1;
            labelPolygonCount.Text = String.Format("Фигуры = {0}", _clonePolygons.Count);
            comboLink.SelectedIndex = -1;
        }

        /// <summary>
        /// Removes the selected shape from both lists and, if any remain, selects the last one.
        /// Changed is raised with a null Value, unlike the per-shape edits, which pass the edited
        /// item.
        /// </summary>
        private void btnRemovePolygon_Click(object sender, EventArgs e)
        {
            _clonePolygons.Remove((PolygonValue)lbPolygons.SelectedItem);
            lbPolygons.Items.Remove(lbPolygons.SelectedItem);
            if (lbPolygons.Items.Count > 0)
            lbPolygons.SelectedIndex = _clonePolygons.Count - 1;
            labelPolygonCount.Text = String.Format("Фигуры = {0}", _clonePolygons.Count);
            OnPolygonChanged(new PolygonEditEventArgs(null));
        }

        public event EventHandler Changed;

        public void OnPolygonChanged(PolygonEditEventArgs e)
        {
            Changed?.Invoke(this, e);
        }

        /// <summary>
        /// The dialog starts at the shape's current colour; cancelling it leaves both the shape and
        /// the button unchanged.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog();
            var item = (PolygonValue)lbPolygons.SelectedItem;
            colorDialog.Color = item.Color;

            if (colorDialog.ShowDialog() == DialogResult.OK) {
                item.Color = colorDialog.Color;
                btnColor.ForeColor = Color.FromArgb(item.Color.ToArgb() ^ 0xffffff);
                btnColor.BackColor = item.Color;
                OnPolygonChanged(new PolygonEditEventArgs(item));
            }
        }

        /// <summary>
        /// Text that does not parse as a float leaves Width as it was and raises nothing, so
        /// incomplete input while typing has no effect.
        /// </summary>
        private void tbWidth_TextChanged(object sender, EventArgs e)
        {
            var item = (PolygonValue)lbPolygons.SelectedItem;
            float width;
            if (Single.TryParse(tbWidth.Text, out width)) {
                item.Width = width;
                OnPolygonChanged(new PolygonEditEventArgs(item));
            }
        }

        /// <summary>
        /// Copies the outline of the chosen sample (Name, Points, IsPath) into the selected shape,
        /// which keeps its own width and colour. Reassigning the list entry makes the list box show
        /// it again with the new fields.
        /// </summary>
        private void comboLink_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (notFireLink) return;
            if (lbPolygons.SelectedIndex == -1 || comboLink.SelectedIndex == -1) return;
            var item = (PolygonValue)lbPolygons.SelectedItem;
            var link = (PolygonValue)comboLink.SelectedItem;
            item.Name = link.Name;
            item.Points = link.Points;
            item.IsPath = link.IsPath;
            lbPolygons.Items[lbPolygons.SelectedIndex] = item;
            OnPolygonChanged(new PolygonEditEventArgs(item));
        }

        /// <summary>
        /// IndexFromPoint gives -1 over empty space, and then the hint is left as it was. For a
        /// row, the hint lists the shape's points, one per line.
        /// </summary>
        private void lbPolygons_MouseMove(object sender, MouseEventArgs e)
        {
            var index = lbPolygons.IndexFromPoint(e.Location);
            if (hoveredIndex != index) {
                hoveredIndex = index;
                if (hoveredIndex > -1) {
                    var item = (PolygonValue)lbPolygons.Items[hoveredIndex];
                    var points = String.Join(Environment.NewLine, item.Points.ToArray());
                    toolTip.Active = false;
                    toolTip.SetToolTip(lbPolygons, points);
                    toolTip.Active = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.labelPolygonCount = new Label();
            this.btnAddPolygon = new Button();
            this.btnRemovePolygon = new Button();
            this.panelContainer = new Panel();
            this.panelRows = new Panel();
            this.lbPolygons = new ListBox();
            this.panelPlygonDetail = new TableLayoutPanel();
            this.btnColor = new Button();
            this.tbWidth = new TextBox();
            this.label1 = new Label();
            this.comboLink = new ComboBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.panelRows.SuspendLayout();
            this.panelPlygonDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.labelPolygonCount, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAddPolygon, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnRemovePolygon, 1, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Top;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(209, 58);
            this.tableLayoutPanel2.TabIndex = 14;
            // 
            // labelPolygonCount
            // 
            this.labelPolygonCount.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.labelPolygonCount, 2);
            this.labelPolygonCount.Dock = DockStyle.Fill;
            this.labelPolygonCount.Location = new Point(0, 0);
            this.labelPolygonCount.Margin = new Padding(0);
            this.labelPolygonCount.Name = "labelPolygonCount";
            this.labelPolygonCount.Size = new Size(209, 29);
            this.labelPolygonCount.TabIndex = 21;
            this.labelPolygonCount.Text = "Фигуры = 0";
            this.labelPolygonCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnAddPolygon
            // 
            this.btnAddPolygon.Dock = DockStyle.Fill;
            this.btnAddPolygon.Location = new Point(0, 29);
            this.btnAddPolygon.Margin = new Padding(0);
            this.btnAddPolygon.Name = "btnAddPolygon";
            this.btnAddPolygon.Size = new Size(104, 29);
            this.btnAddPolygon.TabIndex = 1;
            this.btnAddPolygon.Text = "Добавить";
            this.btnAddPolygon.UseVisualStyleBackColor = true;
            this.btnAddPolygon.Click += new EventHandler(this.btnAddPolygon_Click);
            // 
            // btnRemovePolygon
            // 
            this.btnRemovePolygon.Dock = DockStyle.Fill;
            this.btnRemovePolygon.Location = new Point(104, 29);
            this.btnRemovePolygon.Margin = new Padding(0);
            this.btnRemovePolygon.Name = "btnRemovePolygon";
            this.btnRemovePolygon.Size = new Size(105, 29);
            this.btnRemovePolygon.TabIndex = 2;
            this.btnRemovePolygon.Text = "Удалить";
            this.btnRemovePolygon.UseVisualStyleBackColor = true;
            this.btnRemovePolygon.Click += new EventHandler(this.btnRemovePolygon_Click);
            // 
            // panelContainer
            // 
            this.panelContainer.BorderStyle = BorderStyle.FixedSingle;
            this.panelContainer.Controls.Add(this.panelRows);
            this.panelContainer.Controls.Add(this.tableLayoutPanel2);
            this.panelContainer.Dock = DockStyle.Fill;
            this.panelContainer.Location = new Point(0, 0);
            this.panelContainer.Margin = new Padding(4);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new Size(211, 255);
            this.panelContainer.TabIndex = 20;
            // 
            // panelRows
            // 
            this.panelRows.AutoScroll = true;
            this.panelRows.Controls.Add(this.lbPolygons);
            this.panelRows.Controls.Add(this.panelPlygonDetail);
            this.panelRows.Dock = DockStyle.Fill;
            this.panelRows.Location = new Point(0, 58);
            this.panelRows.Margin = new Padding(4);
            this.panelRows.Name = "panelRows";
            this.panelRows.Size = new Size(209, 195);
            this.panelRows.TabIndex = 15;
            // 
            // lbPolygons
            // 
            this.lbPolygons.BorderStyle = BorderStyle.None;
            this.lbPolygons.Dock = DockStyle.Fill;
            this.lbPolygons.FormattingEnabled = true;
            this.lbPolygons.ItemHeight = 16;
            this.lbPolygons.Location = new Point(0, 0);
            this.lbPolygons.Margin = new Padding(4);
            this.lbPolygons.Name = "lbPolygons";
            this.lbPolygons.Size = new Size(209, 105);
            this.lbPolygons.TabIndex = 0;
            this.lbPolygons.MouseMove += new MouseEventHandler(this.lbPolygons_MouseMove);
            // 
            // panelPlygonDetail
            // 
            this.panelPlygonDetail.ColumnCount = 2;
            this.panelPlygonDetail.ColumnStyles.Add(new ColumnStyle());
            this.panelPlygonDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelPlygonDetail.Controls.Add(this.btnColor, 0, 1);
            this.panelPlygonDetail.Controls.Add(this.tbWidth, 1, 0);
            this.panelPlygonDetail.Controls.Add(this.label1, 0, 0);
            this.panelPlygonDetail.Controls.Add(this.comboLink, 0, 2);
            this.panelPlygonDetail.Dock = DockStyle.Bottom;
            this.panelPlygonDetail.Location = new Point(0, 105);
            this.panelPlygonDetail.Margin = new Padding(4);
            this.panelPlygonDetail.Name = "panelPlygonDetail";
            this.panelPlygonDetail.RowCount = 3;
            this.panelPlygonDetail.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.panelPlygonDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.panelPlygonDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.panelPlygonDetail.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.panelPlygonDetail.Size = new Size(209, 90);
            this.panelPlygonDetail.TabIndex = 21;
            // 
            // btnColor
            // 
            this.panelPlygonDetail.SetColumnSpan(this.btnColor, 2);
            this.btnColor.Dock = DockStyle.Fill;
            this.btnColor.ForeColor = SystemColors.ControlText;
            this.btnColor.Location = new Point(0, 30);
            this.btnColor.Margin = new Padding(0);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(209, 30);
            this.btnColor.TabIndex = 21;
            this.btnColor.Text = "Цвет";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            // 
            // tbWidth
            // 
            this.tbWidth.Dock = DockStyle.Fill;
            this.tbWidth.Location = new Point(70, 2);
            this.tbWidth.Margin = new Padding(3, 2, 3, 2);
            this.tbWidth.Name = "tbWidth";
            this.tbWidth.Size = new Size(136, 22);
            this.tbWidth.TabIndex = 4;
            this.tbWidth.TextChanged += new EventHandler(this.tbWidth_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(4, 0);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 30);
            this.label1.TabIndex = 3;
            this.label1.Text = "Ширина";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // comboLink
            // 
            this.panelPlygonDetail.SetColumnSpan(this.comboLink, 2);
            this.comboLink.Dock = DockStyle.Fill;
            this.comboLink.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLink.DropDownWidth = 201;
            this.comboLink.FlatStyle = FlatStyle.Flat;
            this.comboLink.FormattingEnabled = true;
            this.comboLink.Location = new Point(4, 64);
            this.comboLink.Margin = new Padding(4);
            this.comboLink.Name = "comboLink";
            this.comboLink.Size = new Size(201, 24);
            this.comboLink.TabIndex = 22;
            this.comboLink.SelectedIndexChanged += new EventHandler(this.comboLink_SelectedIndexChanged);
            // 
            // PolygonRowTest
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.Margin = new Padding(4);
            this.Name = "PolygonRowTest";
            this.Size = new Size(211, 255);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelContainer.ResumeLayout(false);
            this.panelRows.ResumeLayout(false);
            this.panelPlygonDetail.ResumeLayout(false);
            this.panelPlygonDetail.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Carries the shape an edit touched, or null when a shape was removed.
    /// </summary>
    public class PolygonEditEventArgs : EventArgs
    {
        public PolygonValue Value { get; set; }

        public PolygonEditEventArgs(PolygonValue value)
        {
            Value = value;
        }
    }
}
