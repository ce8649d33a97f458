/*
 * Main window of the editor: the canvas (DrawArea) and the property grid share a split container,
 * the tool strip carries the commands and the selected item's data, the status strip the zoom and
 * the polygon warnings. Layouts come from CollageManager; the one chosen becomes CurrentCollage,
 * whose ChangeHistory the undo and redo commands use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fCollage.Core;
using fCollage.Helper;
using fCollage.UndoRedo;

namespace fCollage.UI
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The BindingList wraps the manager's list rather than copying it. A layout added through
        /// _layouts therefore also lands in CollageManager.CollageLayoutList, and the combo box
        /// bound to _layouts shows it.
        /// </summary>
        private readonly BindingList<CollageLayout> _layouts = new BindingList<CollageLayout>(CollageManager.CollageLayoutList);

        /// <summary>
        /// InitializeComponent must run first so drawArea and the combo exist. SetStateOfControls
        /// runs last so the buttons match whatever layout is current after the combo is bound.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            drawArea.Initialize(this);
            comboCollages.ComboBox.DataSource = _layouts;
            SetStateOfControls();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            App.SetFormPos(this);
            // A stored distance of 0 or less keeps the designer's splitter position of 760.
            if (App.Settings.SplitDistanceMain > 0)
                splitContainer1.SplitterDistance = App.Settings.SplitDistanceMain;
        }

        /// <summary>
        /// Only the window placement and splitter distance are stored here, through
        /// App.SaveSettings.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            App.GetFormPos(this);
            App.Settings.SplitDistanceMain = splitContainer1.SplitterDistance;
            App.SaveSettings();
        }

        /// <summary>
        /// A null item makes the grid show the current layout itself. When the object is already
        /// selected, Refresh redraws its values instead of reassigning it.
        /// </summary>
        public void RefreshPropertyGrid(CollageItem item)
        {
            object selected = (object)item ?? CollageManager.CurrentCollage;
            if (propertyGrid1.SelectedObject == selected) propertyGrid1.Refresh();
            else propertyGrid1.SelectedObject = selected;
            if (propertyGrid1.SelectedObject != null) propertyGrid1.ExpandSelectedGridItem();
        }

        public void RefreshStripTool(CollageItem item)
        {
            lblItem.Text = item == null ? "Элемент не выбран" : $"Элемент {item.RectNo}: {item.Rect}";
        }

        /// <summary>
        /// Shows the distance between the two most recently selected items, or clears the label
        /// when fewer than two are selected.
        /// </summary>
        public void RefreshGapControls()
        {
            var items = drawArea.LastTwoSelected;
            if (items == null || items.Length < 2)
            {
                lblGap.Text = string.Empty;
                return;
            }

            // For a=(0,0,100,50) and b=(120,10,80,40): gapX = 120 - 100 = 20 and gapY = 10 - 50 =
            // -40. A negative value means the rectangles overlap along that axis.
            Rectangle a = items[0].Rect, b = items[1].Rect;
            int gapX = Math.Max(a.Left, b.Left) - Math.Min(a.Right, b.Right);
            int gapY = Math.Max(a.Top, b.Top) - Math.Min(a.Bottom, b.Bottom);
            lblGap.Text = $"Промежуток: по горизонтали {gapX}, по вертикали {gapY}";
        }

        /// <summary>
        /// Enables each command only when it has something to act on: adding needs a layout, Right,
        /// Down, zoom and image export need items, and delete and reordering need a selection.
        /// </summary>
        public void SetStateOfControls()
        {
            var layout = CollageManager.CurrentCollage;
            bool hasLayout = layout != null;
            bool hasItems = hasLayout && layout.CollageItems.Count > 0;
            bool hasSelection = hasLayout && layout.SelectionCount > 0;

            btnAddItem.Enabled = hasLayout;
            btnAddRight.Enabled = btnAddDown.Enabled = hasItems;
            btnDelete.Enabled = btnToFront.Enabled = btnToBack.Enabled = hasSelection;
            btnSelectAll.Enabled = hasItems;
            var history = UndoRedoManager.Instance();
            btnUndo.Enabled = history.CanUndo;
            btnRedo.Enabled = history.CanRedo;
            btnZoomIn.Enabled = btnZoomOut.Enabled = btnFit.Enabled = hasItems;
            btnShowData.Enabled = btnShowWarnings.Enabled = hasLayout;
            btnSavePng.Enabled = btnSaveBmp.Enabled = hasItems;

            // Zoom is a factor, so 1.25 shows as "125%"; F0 rounds to whole percents.
            lblZoom.Text = $"Масштаб: {drawArea.Zoom * 100:F0}%";
            lblPolygonWarning.Text = layout?.PolygonWarning;
        }

        /// <summary>
        /// Opens the value editor for the first selected item only. Afterwards,
        /// editor.OriginalValueItem is assigned back to the item.
        /// </summary>
        public void ShowCollageItemEditor()
        {
            var item = drawArea.SelectedList?.FirstOrDefault();
            if (item == null) return;
            using (var editor = new ValueItemEditor(item.ValueItem))
            {
                editor.ShowDialog(this);
                item.ValueItem = editor.OriginalValueItem;
            }
            RefreshAll(item);
        }

        /// <summary>
        /// Redraws the canvas, then the grid, item label, gap label and button states, so each view
        /// reflects the same item.
        /// </summary>
        private void RefreshAll(CollageItem item)
        {
            RefreshDrawArea();
            RefreshPropertyGrid(item);
            RefreshStripTool(item);
            RefreshGapControls();
            SetStateOfControls();
        }

        private void comboCollages_SelectedIndexChanged(object sender, EventArgs e)
        {
            var layout = comboCollages.SelectedItem as CollageLayout;
            // Returns early when the selection already matches the current layout, so the toggles
            // and canvas are not reset for the same layout.
            if (layout == CollageManager.CurrentCollage) return;
            CollageManager.CurrentCollage = layout;
            if (layout != null)
            {
                // Copies the two toggle buttons onto the newly chosen layout, so its drawing
                // matches the buttons' checked state.
                layout.DrawData = btnShowData.Checked;
                layout.DrawPolygonWarning = btnShowWarnings.Checked;
            }
            drawArea.CollageLayout = layout;
            RefreshAll(null);
        }

        private void btnNewCollage_Click(object sender, EventArgs e)
        {
            var layout = new CollageLayout();
            _layouts.Add(layout);
            // Selecting the new layout raises SelectedIndexChanged, and that handler makes it the
            // current layout.
            comboCollages.SelectedItem = layout;
        }

        /// <summary>
        /// With Normal, or with nothing selected, the new item is 200x100 at the location of
        /// layout.CalcTotalRect(). Otherwise it copies the last selected item's size. For
        /// last=(10,20,100,50), Right gives (110,20,100,50) and Down gives (10,70,100,50).
        /// </summary>
        private void AddCollageItem(AddCollageItemType type)
        {
            var layout = CollageManager.CurrentCollage;
            var last = drawArea.LastSelected;
            Rectangle rect;
            if (type == AddCollageItemType.Normal || last == null)
                rect = new Rectangle(layout.CalcTotalRect().Location, new Size(200, 100));
            else if (type == AddCollageItemType.Right)
                rect = new Rectangle(last.Rect.Right, last.Rect.Top, last.Rect.Width, last.Rect.Height);
            else
                rect = new Rectangle(last.Rect.Left, last.Rect.Bottom, last.Rect.Width, last.Rect.Height);

            // The number is one more than the highest existing number; an empty layout gives 1.
            // Numbers 1, 2 and 5 give 6, so gaps left by deletions are not reused.
            int rectNo = layout.CollageItems.Select(x => x.RectNo).DefaultIfEmpty(0).Max() + 1;
            var item = new CollageItem(rectNo, rect.X, rect.Y, rect.Width, rect.Height, Color.Gray);
            layout.Add(item);
            // The new item becomes the only selected one, so later Right and Down clicks build
            // from it.
            layout.UnselectAll();
            item.Selected = true;
            RefreshAll(item);
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            AddCollageItem(AddCollageItemType.Normal);
        }

        private void btnAddRight_Click(object sender, EventArgs e)
        {
            AddCollageItem(AddCollageItemType.Right);
        }

        private void btnAddDown_Click(object sender, EventArgs e)
        {
            AddCollageItem(AddCollageItemType.Down);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The delete button is enabled only when the current layout has a selection, so a
            // layout is present here.
            CollageManager.CurrentCollage.DeleteSelection();
            RefreshAll(null);
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            CollageManager.CurrentCollage.SelectAll();
            // After select-all, the grid and labels follow the canvas's last selected item.
            RefreshAll(drawArea.LastSelected);
        }

        private void btnToFront_Click(object sender, EventArgs e)
        {
            // Only the canvas is invalidated here, because reordering changes neither the grid nor
            // which commands are enabled.
            CollageManager.CurrentCollage.MoveSelectionToFront();
            drawArea.Invalidate();
        }

        private void btnToBack_Click(object sender, EventArgs e)
        {
            CollageManager.CurrentCollage.MoveSelectionToBack();
            drawArea.Invalidate();
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            UndoRedoManager.Instance().Undo();
            // Refreshes around whatever item the grid showed before the undo, or around the layout
            // when the grid was not showing an item.
            RefreshAll(propertyGrid1.SelectedObject as CollageItem);
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            UndoRedoManager.Instance().Redo();
            RefreshAll(propertyGrid1.SelectedObject as CollageItem);
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Each click multiplies by 1.25: 1.0 becomes 1.25, then 1.5625. One zoom-out click
            // reverses one zoom-in click.
            drawArea.Zoom *= 1.25f;
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            drawArea.Zoom /= 1.25f;
        }

        private void btnFit_Click(object sender, EventArgs e)
        {
            // Setting false first makes the true assignment a real change, even when fitting was
            // already on.
            drawArea.FitToClient = false;
            drawArea.FitToClient = true;
        }

        private void btnShowData_CheckedChanged(object sender, EventArgs e)
        {
            // Without a layout the toggle only changes its own state.
            // comboCollages_SelectedIndexChanged copies it onto the next layout chosen.
            if (CollageManager.CurrentCollage == null) return;
            CollageManager.CurrentCollage.DrawData = btnShowData.Checked;
            drawArea.Refresh();
            SetStateOfControls();
        }

        private void btnShowWarnings_CheckedChanged(object sender, EventArgs e)
        {
            if (CollageManager.CurrentCollage == null) return;
            CollageManager.CurrentCollage.DrawPolygonWarning = btnShowWarnings.Checked;
            drawArea.Refresh();
            SetStateOfControls();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            CollageManager.SaveSettings();
        }

        private void btnSavePng_Click(object sender, EventArgs e)
        {
            // PNG passes true; BMP passes false.
            drawArea.SaveImage(true);
        }

        private void btnSaveBmp_Click(object sender, EventArgs e)
        {
            drawArea.SaveImage(false);
        }

        private void RefreshDrawArea()
        {
            // The layout's back color is applied before the redraw, so a color edited in the grid
            // shows at once.
            if (CollageManager.CurrentCollage != null) drawArea.BackColor = CollageManager.CurrentCollage.BackColor;
            drawArea.Refresh();
        }

        /// <summary>
        /// Grid edits can change an item's rectangle or the layout's colors, so the canvas, item
        /// label and button states are redrawn.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RefreshDrawArea();
            RefreshStripTool(propertyGrid1.SelectedObject as CollageItem);
            SetStateOfControls();
        }
    }
}
