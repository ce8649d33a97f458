/*
 * One editable X/Y pair: the Point getter parses the two text boxes on every read rather than
 * returning a stored value, and the minus button raises Delete with the row itself as sender so
 * the owning list can unhook and remove it. Both text boxes share one Validating handler that
 * holds focus until the text is an integer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace fCollage.UI.PolygonEditor
{
    public class PointRow : UserControl
    {
        public delegate void RowDeleteClickHandler(object sender);

        Point _point;
        private IContainer components = null;
        public event RowDeleteClickHandler Delete;
        public PointRow()
        {
            InitializeComponent();
            // Sizes the client area to the designer panel, 123 by 25, which is the row height the
            // owner adds and subtracts.
            ClientSize = RowPointPanel.Size;
            btnDelete.Click += BtnDelete_Click;
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // With no subscriber a click does nothing; the sender passed on is the row, not the
            // button.
            if (Delete != null) Delete(this);
        }

        public PointRow(int rownum, Point point) : this()
        {
            _point = point;
            RowNum = rownum;
            Point = point;
        }

        #region Свойства
        public int RowNum { get; set; }

        public Point Point
        {
            get
            {
                int x, y;
                // If either box fails to parse, for example X "12" and Y empty, the result is
                // Point.Empty (0, 0), not a partial (12, 0).
                if (Int32.TryParse(tbX.Text, out x) && Int32.TryParse(tbY.Text, out y))
                    return new Point(x, y);
                return Point.Empty;
            }
            set
            {
                _point = value;
                tbX.Text = _point.X.ToString();
                tbY.Text = _point.Y.ToString();
            }
        }

        #endregion

        #region События

        /// <summary>
        /// Wired to both tbX and tbY; it checks only the sending box and discards the parsed value,
        /// since Point parses again on read.
        /// </summary>
        private void tbX_Validating(object sender, CancelEventArgs e)
        {
            int x;
            var tb = (TextBox)sender;
            if (!Int32.TryParse(tb.Text, out x))
            {
                e.Cancel = true;
                MessageBox.Show(@"Ошибка при вводе числа.");
            }
        }
        #endregion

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.RowPointPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.tbY = new System.Windows.Forms.TextBox();
            this.tbX = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RowPointPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RowPointPanel
            // 
            this.RowPointPanel.ColumnCount = 5;
            this.RowPointPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.RowPointPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.RowPointPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.RowPointPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.RowPointPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.RowPointPanel.Controls.Add(this.label2, 2, 0);
            this.RowPointPanel.Controls.Add(this.btnDelete, 4, 0);
            this.RowPointPanel.Controls.Add(this.tbY, 3, 0);
            this.RowPointPanel.Controls.Add(this.tbX, 1, 0);
            this.RowPointPanel.Controls.Add(this.label1, 0, 0);
            this.RowPointPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RowPointPanel.Location = new System.Drawing.Point(0, 0);
            this.RowPointPanel.Name = "RowPointPanel";
            this.RowPointPanel.RowCount = 1;
            this.RowPointPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.RowPointPanel.Size = new System.Drawing.Size(123, 25);
            this.RowPointPanel.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(3);
            this.label2.Size = new System.Drawing.Size(20, 19);
            this.label2.TabIndex = 16;
            this.label2.Text = "Y";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDelete.Location = new System.Drawing.Point(104, 1);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(17, 22);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "-";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // tbY
            // 
            this.tbY.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbY.Location = new System.Drawing.Point(71, 5);
            this.tbY.Margin = new System.Windows.Forms.Padding(0, 5, 2, 2);
            this.tbY.Name = "tbY";
            this.tbY.Size = new System.Drawing.Size(29, 13);
            this.tbY.TabIndex = 2;
            this.tbY.Text = "0";
            this.tbY.Validating += new System.ComponentModel.CancelEventHandler(this.tbX_Validating);
            // 
            // tbX
            // 
            this.tbX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbX.Location = new System.Drawing.Point(20, 5);
            this.tbX.Margin = new System.Windows.Forms.Padding(0, 5, 2, 2);
            this.tbX.Name = "tbX";
            this.tbX.Size = new System.Drawing.Size(29, 13);
            this.tbX.TabIndex = 1;
            this.tbX.Text = "0";
            this.tbX.Validating += new System.ComponentModel.CancelEventHandler(this.tbX_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(3);
            this.label1.Size = new System.Drawing.Size(20, 19);
            this.label1.TabIndex = 15;
            this.label1.Text = "X";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PointRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RowPointPanel);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.MinimumSize = new System.Drawing.Size(100, 25);
            this.Name = "PointRow";
            this.Size = new System.Drawing.Size(123, 25);
            this.RowPointPanel.ResumeLayout(false);
            this.RowPointPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TableLayoutPanel RowPointPanel;
        private Button btnDelete;
        private TextBox tbY;
        private TextBox tbX;
        private Label label1;
        private Label label2;

        

    }
    }
