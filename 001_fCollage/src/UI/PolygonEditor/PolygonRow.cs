/*
 * Edits one polygon: SetValue keeps a private clone of the given value, fills the colour button,
 * name button and width box from it, and puts one PointRow per point, in place of any earlier ones,
 * into a scrolling panel.
 * Colour and width edits are written straight into the clone, while its point list is rebuilt from
 * the rows each time PolygonValue is read. The control grows by one row height per added point up
 * to ScrollMaxHeightSize, after which the panel scrolls, and shrinks back toward its designer
 * height as rows are deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using fCollage.ValuesHelper;

namespace fCollage.UI.PolygonEditor
{
    public partial class PolygonRow : UserControl
    {
	    private readonly List<PointRow> _pointRows = new List<PointRow>();
        private IContainer components = null;
        public PolygonRow()
        {
            InitializeComponent();
            // Designer height, the floor DeleteHandler will not shrink below.
            _originalHeight = Size.Height;
            // Cap on growth; with the designer height of 26 it is 52, so only the first 25-pixel
            // point row enlarges the control (26+25=51) and later rows scroll inside the panel.
            ScrollMaxHeightSize = Size.Height*2;
        }
        public PolygonRow(PolygonValue pv) : this()
        {
            SetValue(pv);
        }

        #region property

        private PolygonValue _cloneValue;
        public int ScrollMaxHeightSize { get; set; }

        public PolygonValue PolygonValue
        {
            get
            {
                // Without a prior SetValue there is nothing to rebuild, so null comes back.
                if (_cloneValue == null) return _cloneValue;
                // Points are replaced in row order, so a row whose X or Y text does not parse
                // contributes Point.Empty; the same clone instance is returned on every read.
                _cloneValue.Points.Clear();
                foreach (PointRow pointRow in _pointRows)
                {
                    _cloneValue.Points.Add(pointRow.Point);
                }
                return _cloneValue;
            }
            set { if (value != null) SetValue(value); }
        }

        #endregion

        private int _originalHeight;
        private void SetValue(PolygonValue pv)
        {   
            // Later edits go to the clone; the UI fields below are filled from pv itself.
            _cloneValue = (PolygonValue)Values.CloneObject(pv);
            btnColor.BackColor = pv.Color;
            btnLink.Text = pv.Name;
            // Invariant culture matches the parse in tbLineWidth_Validating, so the text
            // round-trips with a '.' decimal separator.
            tbLineWidth.Text = pv.Width.ToString(CultureInfo.InvariantCulture);

            while (_pointRows.Count > 0) DeleteHandler(_pointRows[0]);
            foreach (Point point in pv.Points)
            {
                AddPointRow(new PointRow(0, point));
            }
        }

        
        private void AddPointRow(PointRow pr)
        {
            _pointRows.Add(pr);
            pr.Dock = DockStyle.Top;
            pr.Delete += DeleteHandler;
            panelPointRows.Controls.Add(pr);
            // Index 0 puts the row at the front of the z-order, which docks last, so rows stack
            // top to bottom in the order they were added.
            panelPointRows.Controls.SetChildIndex(pr, 0);
            if (Size.Height + pr.Size.Height < ScrollMaxHeightSize)
                Size = new Size(Size.Width, Size.Height + pr.Size.Height);
        }

        private void DeleteHandler(object sender)
        {
            var pr = (PointRow)sender;
            _pointRows.Remove(pr);
            pr.Parent = null;
            // Trace with a 26 floor and 25-pixel rows at height 51: removing one of two rows gives
            // 51-25*1=26, not above 26, so no shrink; removing the last gives 51-0=51, so the
            // control drops to 26.
            if (Size.Height - pr.Size.Height*_pointRows.Count > _originalHeight)
                Size = new Size(Size.Width, Size.Height - pr.Size.Height);
            panelPointRows.Controls.Remove(pr);
        }

        #region Events
        private void btnAddPointRow_Click(object sender, EventArgs e)
        {
            AddPointRow(new PointRow());
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (_cloneValue == null) return;
            var colorDialog = new ColorDialog { Color = _cloneValue.Color };
            
            // Cancelling the dialog leaves both the clone and the button colour unchanged.
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                _cloneValue.Color = colorDialog.Color;                
                btnColor.BackColor = colorDialog.Color;
            }
        }

        private void tbLineWidth_Validating(object sender, CancelEventArgs e)
        {
            float number;
            if (!Single.TryParse(tbLineWidth.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                // Cancel keeps focus in the box until it holds a float in invariant format, so
                // "1.5" is accepted and "1,5" is not.
                e.Cancel = true;
                MessageBox.Show(@"Ошибка при вводе числа.");
            }
            else if (_cloneValue != null)
            {
                _cloneValue.Width = number;
            }
        }
        #endregion
    }    
}
