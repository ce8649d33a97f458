using System.Windows.Forms;

namespace fCollage.UI.PolygonEditor
{
    partial class PolygonRow
    {
        private Button btnAddPointRow;
        private Panel panel6;
        private TableLayoutPanel panelPolygonRow;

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
	        this.panelPolygon = new System.Windows.Forms.Panel();
	        this.panel6 = new System.Windows.Forms.Panel();
	        this.panelTopLine = new System.Windows.Forms.Panel();
	        this.panelPointRows = new System.Windows.Forms.Panel();
	        this.panelLeftLine = new System.Windows.Forms.Panel();
	        this.panelPolygonRow = new System.Windows.Forms.TableLayoutPanel();
	        this.btnAddPointRow = new System.Windows.Forms.Button();
	        this.tbLineWidth = new System.Windows.Forms.TextBox();
	        this.btnLink = new System.Windows.Forms.Button();
	        this.labelWidth = new System.Windows.Forms.Label();
	        this.btnColor = new System.Windows.Forms.Button();
	        this.panelPolygon.SuspendLayout();
	        this.panel6.SuspendLayout();
	        this.panelPointRows.SuspendLayout();
	        this.panelPolygonRow.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // panelPolygon
	        // 
	        this.panelPolygon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	        this.panelPolygon.Controls.Add(this.panel6);
	        this.panelPolygon.Controls.Add(this.btnColor);
	        this.panelPolygon.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.panelPolygon.Location = new System.Drawing.Point(0, 0);
	        this.panelPolygon.MinimumSize = new System.Drawing.Size(2, 26);
	        this.panelPolygon.Name = "panelPolygon";
	        this.panelPolygon.Size = new System.Drawing.Size(212, 26);
	        this.panelPolygon.TabIndex = 19;
	        // 
	        // panel6
	        // 
	        this.panel6.Controls.Add(this.panelTopLine);
	        this.panel6.Controls.Add(this.panelPointRows);
	        this.panel6.Controls.Add(this.panelPolygonRow);
	        this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.panel6.Location = new System.Drawing.Point(20, 0);
	        this.panel6.Name = "panel6";
	        this.panel6.Size = new System.Drawing.Size(190, 24);
	        this.panel6.TabIndex = 18;
	        // 
	        // panelTopLine
	        // 
	        this.panelTopLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	        this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
	        this.panelTopLine.Location = new System.Drawing.Point(0, 25);
	        this.panelTopLine.Margin = new System.Windows.Forms.Padding(0);
	        this.panelTopLine.Name = "panelTopLine";
	        this.panelTopLine.Size = new System.Drawing.Size(190, 1);
	        this.panelTopLine.TabIndex = 21;
	        // 
	        // panelPointRows
	        // 
	        this.panelPointRows.AutoScroll = true;
	        this.panelPointRows.Controls.Add(this.panelLeftLine);
	        this.panelPointRows.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.panelPointRows.Location = new System.Drawing.Point(0, 25);
	        this.panelPointRows.Name = "panelPointRows";
	        this.panelPointRows.Size = new System.Drawing.Size(190, 0);
	        this.panelPointRows.TabIndex = 21;
	        // 
	        // panelLeftLine
	        // 
	        this.panelLeftLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	        this.panelLeftLine.Dock = System.Windows.Forms.DockStyle.Left;
	        this.panelLeftLine.Location = new System.Drawing.Point(0, 0);
	        this.panelLeftLine.Margin = new System.Windows.Forms.Padding(0);
	        this.panelLeftLine.Name = "panelLeftLine";
	        this.panelLeftLine.Size = new System.Drawing.Size(1, 0);
	        this.panelLeftLine.TabIndex = 22;
	        // 
	        // panelPolygonRow
	        // 
	        this.panelPolygonRow.ColumnCount = 4;
	        this.panelPolygonRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.panelPolygonRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.panelPolygonRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.panelPolygonRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
	        this.panelPolygonRow.Controls.Add(this.btnAddPointRow, 3, 0);
	        this.panelPolygonRow.Controls.Add(this.tbLineWidth, 1, 0);
	        this.panelPolygonRow.Controls.Add(this.btnLink, 2, 0);
	        this.panelPolygonRow.Controls.Add(this.labelWidth, 0, 0);
	        this.panelPolygonRow.Dock = System.Windows.Forms.DockStyle.Top;
	        this.panelPolygonRow.Location = new System.Drawing.Point(0, 0);
	        this.panelPolygonRow.MinimumSize = new System.Drawing.Size(0, 25);
	        this.panelPolygonRow.Name = "panelPolygonRow";
	        this.panelPolygonRow.RowCount = 1;
	        this.panelPolygonRow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.panelPolygonRow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
	        this.panelPolygonRow.Size = new System.Drawing.Size(190, 25);
	        this.panelPolygonRow.TabIndex = 20;
	        // 
	        // btnAddPointRow
	        // 
	        this.btnAddPointRow.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.btnAddPointRow.Location = new System.Drawing.Point(172, 1);
	        this.btnAddPointRow.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
	        this.btnAddPointRow.Name = "btnAddPointRow";
	        this.btnAddPointRow.Size = new System.Drawing.Size(16, 23);
	        this.btnAddPointRow.TabIndex = 3;
	        this.btnAddPointRow.Text = "+";
	        this.btnAddPointRow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	        this.btnAddPointRow.UseVisualStyleBackColor = true;
	        this.btnAddPointRow.Click += new System.EventHandler(this.btnAddPointRow_Click);
	        // 
	        // tbLineWidth
	        // 
	        this.tbLineWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
	        this.tbLineWidth.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.tbLineWidth.Location = new System.Drawing.Point(24, 5);
	        this.tbLineWidth.Margin = new System.Windows.Forms.Padding(0, 5, 2, 2);
	        this.tbLineWidth.Name = "tbLineWidth";
	        this.tbLineWidth.Size = new System.Drawing.Size(31, 13);
	        this.tbLineWidth.TabIndex = 1;
	        this.tbLineWidth.Text = "0";
	        this.tbLineWidth.Validating += new System.ComponentModel.CancelEventHandler(this.tbLineWidth_Validating);
	        // 
	        // btnLink
	        // 
	        this.btnLink.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.btnLink.Location = new System.Drawing.Point(57, 1);
	        this.btnLink.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
	        this.btnLink.Name = "btnLink";
	        this.btnLink.Size = new System.Drawing.Size(113, 23);
	        this.btnLink.TabIndex = 16;
	        this.btnLink.Text = "Link";
	        this.btnLink.UseVisualStyleBackColor = true;

	        // 
	        // labelWidth
	        // 
	        this.labelWidth.AutoSize = true;
	        this.labelWidth.Location = new System.Drawing.Point(0, 3);
	        this.labelWidth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
	        this.labelWidth.Name = "labelWidth";
	        this.labelWidth.Padding = new System.Windows.Forms.Padding(3);
	        this.labelWidth.Size = new System.Drawing.Size(24, 19);
	        this.labelWidth.TabIndex = 15;
	        this.labelWidth.Text = "W";
	        this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

	        // 
	        // btnColor
	        // 
	        this.btnColor.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
	        this.btnColor.Dock = System.Windows.Forms.DockStyle.Left;
	        this.btnColor.FlatAppearance.BorderSize = 0;
	        this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	        this.btnColor.Location = new System.Drawing.Point(0, 0);
	        this.btnColor.Margin = new System.Windows.Forms.Padding(0);
	        this.btnColor.Name = "btnColor";
	        this.btnColor.Size = new System.Drawing.Size(20, 24);
	        this.btnColor.TabIndex = 3;
	        this.btnColor.UseVisualStyleBackColor = false;
	        this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
	        // 
	        // PolygonRow
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.Controls.Add(this.panelPolygon);
	        this.MinimumSize = new System.Drawing.Size(0, 26);
	        this.Name = "PolygonRow";
	        this.Size = new System.Drawing.Size(212, 26);
	        this.panelPolygon.ResumeLayout(false);
	        this.panel6.ResumeLayout(false);
	        this.panelPointRows.ResumeLayout(false);
	        this.panelPolygonRow.ResumeLayout(false);
	        this.panelPolygonRow.PerformLayout();
	        this.ResumeLayout(false);

        }

        #endregion
        private Panel panelPolygon;
        private Panel panelPointRows;
        private Panel panelLeftLine;
        private Panel panelTopLine;
        private Button btnColor;
        private TextBox tbLineWidth;
        private Label labelWidth;
        private Button btnLink;
	}    
}
