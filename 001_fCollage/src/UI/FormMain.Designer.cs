namespace fCollage.UI
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.comboCollages = new System.Windows.Forms.ToolStripComboBox();
            this.btnNewCollage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddItem = new System.Windows.Forms.ToolStripButton();
            this.btnAddRight = new System.Windows.Forms.ToolStripButton();
            this.btnAddDown = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.btnToFront = new System.Windows.Forms.ToolStripButton();
            this.btnToBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnFit = new System.Windows.Forms.ToolStripButton();
            this.btnShowData = new System.Windows.Forms.ToolStripButton();
            this.btnShowWarnings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnSavePng = new System.Windows.Forms.ToolStripButton();
            this.btnSaveBmp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.lblItem = new System.Windows.Forms.ToolStripLabel();
            this.lblGap = new System.Windows.Forms.ToolStripLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.drawArea = new fCollage.UI.DrawArea();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPolygonWarning = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comboCollages,
            this.btnNewCollage,
            this.toolStripSeparator1,
            this.btnAddItem,
            this.btnAddRight,
            this.btnAddDown,
            this.btnDelete,
            this.btnSelectAll,
            this.btnToFront,
            this.btnToBack,
            this.toolStripSeparator2,
            this.btnUndo,
            this.btnRedo,
            this.toolStripSeparator3,
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnFit,
            this.btnShowData,
            this.btnShowWarnings,
            this.toolStripSeparator4,
            this.btnSave,
            this.btnSavePng,
            this.btnSaveBmp,
            this.toolStripSeparator5,
            this.lblItem,
            this.lblGap});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1069, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // comboCollages
            // 
            this.comboCollages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCollages.Name = "comboCollages";
            this.comboCollages.Size = new System.Drawing.Size(160, 25);
            this.comboCollages.ToolTipText = "Текущий коллаж";
            this.comboCollages.SelectedIndexChanged += new System.EventHandler(this.comboCollages_SelectedIndexChanged);
            // 
            // btnNewCollage
            // 
            this.btnNewCollage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNewCollage.Name = "btnNewCollage";
            this.btnNewCollage.Text = "Новый";
            this.btnNewCollage.ToolTipText = "Новый коллаж";
            this.btnNewCollage.Click += new System.EventHandler(this.btnNewCollage_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnAddItem
            // 
            this.btnAddItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Text = "Добавить";
            this.btnAddItem.ToolTipText = "Добавить элемент в левый верхний угол";
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnAddRight
            // 
            this.btnAddRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddRight.Name = "btnAddRight";
            this.btnAddRight.Text = "Справа";
            this.btnAddRight.ToolTipText = "Добавить элемент справа от выделенного";
            this.btnAddRight.Click += new System.EventHandler(this.btnAddRight_Click);
            // 
            // btnAddDown
            // 
            this.btnAddDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddDown.Name = "btnAddDown";
            this.btnAddDown.Text = "Снизу";
            this.btnAddDown.ToolTipText = "Добавить элемент под выделенным";
            this.btnAddDown.Click += new System.EventHandler(this.btnAddDown_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "Удалить";
            this.btnDelete.ToolTipText = "Удалить выделенные элементы";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Text = "Все";
            this.btnSelectAll.ToolTipText = "Выделить все элементы";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnToFront
            // 
            this.btnToFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnToFront.Name = "btnToFront";
            this.btnToFront.Text = "Вперёд";
            this.btnToFront.ToolTipText = "На передний план";
            this.btnToFront.Click += new System.EventHandler(this.btnToFront_Click);
            // 
            // btnToBack
            // 
            this.btnToBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnToBack.Name = "btnToBack";
            this.btnToBack.Text = "Назад";
            this.btnToBack.ToolTipText = "На задний план";
            this.btnToBack.Click += new System.EventHandler(this.btnToBack_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Text = "Отменить";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Text = "Повторить";
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Text = "+";
            this.btnZoomIn.ToolTipText = "Увеличить";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Text = "−";
            this.btnZoomOut.ToolTipText = "Уменьшить";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnFit
            // 
            this.btnFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFit.Name = "btnFit";
            this.btnFit.Text = "Вписать";
            this.btnFit.ToolTipText = "Показать весь коллаж";
            this.btnFit.Click += new System.EventHandler(this.btnFit_Click);
            // 
            // btnShowData
            // 
            this.btnShowData.CheckOnClick = true;
            this.btnShowData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnShowData.Name = "btnShowData";
            this.btnShowData.Text = "Данные";
            this.btnShowData.ToolTipText = "Показать данные";
            this.btnShowData.CheckedChanged += new System.EventHandler(this.btnShowData_CheckedChanged);
            // 
            // btnShowWarnings
            // 
            this.btnShowWarnings.CheckOnClick = true;
            this.btnShowWarnings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnShowWarnings.Name = "btnShowWarnings";
            this.btnShowWarnings.Text = "Полигоны";
            this.btnShowWarnings.ToolTipText = "Показать предупреждения полигонов";
            this.btnShowWarnings.CheckedChanged += new System.EventHandler(this.btnShowWarnings_CheckedChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Сохранить";
            this.btnSave.ToolTipText = "Сохранить коллажи";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSavePng
            // 
            this.btnSavePng.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSavePng.Name = "btnSavePng";
            this.btnSavePng.Text = "PNG";
            this.btnSavePng.ToolTipText = "Сохранить изображение коллажа в PNG";
            this.btnSavePng.Click += new System.EventHandler(this.btnSavePng_Click);
            // 
            // btnSaveBmp
            // 
            this.btnSaveBmp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveBmp.Name = "btnSaveBmp";
            this.btnSaveBmp.Text = "BMP";
            this.btnSaveBmp.ToolTipText = "Сохранить изображение коллажа в BMP";
            this.btnSaveBmp.Click += new System.EventHandler(this.btnSaveBmp_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // lblItem
            // 
            this.lblItem.Name = "lblItem";
            // 
            // lblGap
            // 
            this.lblGap.Name = "lblGap";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.drawArea);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer1.Size = new System.Drawing.Size(1069, 515);
            this.splitContainer1.SplitterDistance = 760;
            this.splitContainer1.TabIndex = 1;
            // 
            // drawArea
            // 
            this.drawArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawArea.Location = new System.Drawing.Point(0, 0);
            this.drawArea.Name = "drawArea";
            this.drawArea.Size = new System.Drawing.Size(760, 515);
            this.drawArea.TabIndex = 0;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(305, 515);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblZoom,
            this.lblPolygonWarning});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1069, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // lblZoom
            // 
            this.lblZoom.Name = "lblZoom";
            // 
            // lblPolygonWarning
            // 
            this.lblPolygonWarning.ForeColor = System.Drawing.Color.Red;
            this.lblPolygonWarning.Name = "lblPolygonWarning";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1069, 562);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Редактор коллажей";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox comboCollages;
        private System.Windows.Forms.ToolStripButton btnNewCollage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnAddItem;
        private System.Windows.Forms.ToolStripButton btnAddRight;
        private System.Windows.Forms.ToolStripButton btnAddDown;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnSelectAll;
        private System.Windows.Forms.ToolStripButton btnToFront;
        private System.Windows.Forms.ToolStripButton btnToBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnUndo;
        private System.Windows.Forms.ToolStripButton btnRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnFit;
        private System.Windows.Forms.ToolStripButton btnShowData;
        private System.Windows.Forms.ToolStripButton btnShowWarnings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnSavePng;
        private System.Windows.Forms.ToolStripButton btnSaveBmp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel lblItem;
        private System.Windows.Forms.ToolStripLabel lblGap;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DrawArea drawArea;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblZoom;
        private System.Windows.Forms.ToolStripStatusLabel lblPolygonWarning;
    }
}
