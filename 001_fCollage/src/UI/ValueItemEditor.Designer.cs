namespace fCollage.UI
{
    partial class ValueItemEditor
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
            this.comboValueType = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageEmpty = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageText = new System.Windows.Forms.TabPage();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitText = new System.Windows.Forms.SplitContainer();
            this.tbSource = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkAllItems = new System.Windows.Forms.CheckBox();
            this.chkZoom = new System.Windows.Forms.CheckBox();
            this.btnAddText = new System.Windows.Forms.Button();
            this.btnDeleteRext = new System.Windows.Forms.Button();
            this.comboTextList = new System.Windows.Forms.ComboBox();
            this.splitValues = new System.Windows.Forms.SplitContainer();
            this.lbValues = new System.Windows.Forms.ListBox();
            this.lbFormats = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkViewMargins = new System.Windows.Forms.CheckBox();
            this.tbMargins = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnColor = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAlign7 = new System.Windows.Forms.Button();
            this.btnAlign1 = new System.Windows.Forms.Button();
            this.btnAlign2 = new System.Windows.Forms.Button();
            this.btnAlign8 = new System.Windows.Forms.Button();
            this.btnAlign3 = new System.Windows.Forms.Button();
            this.btnAlign9 = new System.Windows.Forms.Button();
            this.btnAlign6 = new System.Windows.Forms.Button();
            this.btnAlign4 = new System.Windows.Forms.Button();
            this.btnAlign5 = new System.Windows.Forms.Button();
            this.cbWordWrap = new System.Windows.Forms.CheckBox();
            this.tabPageImage = new System.Windows.Forms.TabPage();
            this.tbLink = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelTest = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboSizeMode = new System.Windows.Forms.ComboBox();
            this.btnFileImage = new System.Windows.Forms.Button();
            this.tbImageFile = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.polygonRowTest1 = new PolygonRowTest();
            this.tabControl1.SuspendLayout();
            this.tabPageEmpty.SuspendLayout();
            this.tabPageText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitText)).BeginInit();
            this.splitText.Panel1.SuspendLayout();
            this.splitText.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitValues)).BeginInit();
            this.splitValues.Panel1.SuspendLayout();
            this.splitValues.Panel2.SuspendLayout();
            this.splitValues.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPageImage.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboValueType
            // 
            this.comboValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValueType.FormattingEnabled = true;
            this.comboValueType.Location = new System.Drawing.Point(84, 11);
            this.comboValueType.Name = "comboValueType";
            this.comboValueType.Size = new System.Drawing.Size(107, 21);
            this.comboValueType.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageEmpty);
            this.tabControl1.Controls.Add(this.tabPageText);
            this.tabControl1.Controls.Add(this.tabPageImage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 43);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 411);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageEmpty
            // 
            this.tabPageEmpty.Controls.Add(this.label4);
            this.tabPageEmpty.Location = new System.Drawing.Point(4, 22);
            this.tabPageEmpty.Name = "tabPageEmpty";
            this.tabPageEmpty.Size = new System.Drawing.Size(792, 385);
            this.tabPageEmpty.TabIndex = 2;
            this.tabPageEmpty.Text = "Не задано";
            this.tabPageEmpty.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(38, 33);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(236, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "Выбирите нужный тип данных";
            // 
            // tabPageText
            // 
            this.tabPageText.Controls.Add(this.splitMain);
            this.tabPageText.Location = new System.Drawing.Point(4, 22);
            this.tabPageText.Name = "tabPageText";
            this.tabPageText.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageText.Size = new System.Drawing.Size(792, 385);
            this.tabPageText.TabIndex = 0;
            this.tabPageText.Text = "Текст";
            this.tabPageText.UseVisualStyleBackColor = true;
            this.tabPageText.Resize += new System.EventHandler(this.tabPageText_Resize);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(3, 3);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.splitText);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitValues);
            this.splitMain.Panel2.Controls.Add(this.panel2);
            this.splitMain.Panel2MinSize = 310;
            this.splitMain.Size = new System.Drawing.Size(786, 379);
            this.splitMain.SplitterDistance = 464;
            this.splitMain.TabIndex = 9;
            // 
            // splitText
            // 
            this.splitText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitText.Location = new System.Drawing.Point(0, 0);
            this.splitText.Name = "splitText";
            this.splitText.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitText.Panel1
            // 
            this.splitText.Panel1.Controls.Add(this.tbSource);
            this.splitText.Panel1.Controls.Add(this.panel1);
            // 
            // splitText.Panel2
            // 
            this.splitText.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitText_Panel2_Paint);
            this.splitText.Size = new System.Drawing.Size(464, 379);
            this.splitText.SplitterDistance = 135;
            this.splitText.TabIndex = 0;
            // 
            // tbSource
            // 
            this.tbSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSource.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSource.Location = new System.Drawing.Point(0, 46);
            this.tbSource.Multiline = true;
            this.tbSource.Name = "tbSource";
            this.tbSource.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbSource.Size = new System.Drawing.Size(462, 87);
            this.tbSource.TabIndex = 0;
            this.tbSource.WordWrap = false;
            this.tbSource.TextChanged += new System.EventHandler(this.tbSource_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkAllItems);
            this.panel1.Controls.Add(this.chkZoom);
            this.panel1.Controls.Add(this.btnAddText);
            this.panel1.Controls.Add(this.btnDeleteRext);
            this.panel1.Controls.Add(this.comboTextList);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(462, 46);
            this.panel1.TabIndex = 1;
            // 
            // chkAllItems
            // 
            this.chkAllItems.AutoSize = true;
            this.chkAllItems.Location = new System.Drawing.Point(9, 26);
            this.chkAllItems.Name = "chkAllItems";
            this.chkAllItems.Size = new System.Drawing.Size(61, 17);
            this.chkAllItems.TabIndex = 10;
            this.chkAllItems.Text = "All Text";
            this.chkAllItems.UseVisualStyleBackColor = true;
            this.chkAllItems.CheckedChanged += new System.EventHandler(this.PreviewPanel_Invalidate);
            // 
            // chkZoom
            // 
            this.chkZoom.AutoSize = true;
            this.chkZoom.Checked = true;
            this.chkZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkZoom.Location = new System.Drawing.Point(9, 5);
            this.chkZoom.Name = "chkZoom";
            this.chkZoom.Size = new System.Drawing.Size(53, 17);
            this.chkZoom.TabIndex = 9;
            this.chkZoom.Text = "Zoom";
            this.chkZoom.UseVisualStyleBackColor = true;
            this.chkZoom.CheckedChanged += new System.EventHandler(this.PreviewPanel_Invalidate);
            // 
            // btnAddText
            // 
            this.btnAddText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddText.Location = new System.Drawing.Point(277, 10);
            this.btnAddText.Name = "btnAddText";
            this.btnAddText.Size = new System.Drawing.Size(75, 23);
            this.btnAddText.TabIndex = 8;
            this.btnAddText.Text = "Добавить";
            this.btnAddText.UseVisualStyleBackColor = true;
            this.btnAddText.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnDeleteRext
            // 
            this.btnDeleteRext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteRext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDeleteRext.Location = new System.Drawing.Point(372, 10);
            this.btnDeleteRext.Name = "btnDeleteRext";
            this.btnDeleteRext.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteRext.TabIndex = 5;
            this.btnDeleteRext.Text = "Удалить";
            this.btnDeleteRext.UseVisualStyleBackColor = true;
            this.btnDeleteRext.Click += new System.EventHandler(this.btnDeleteRext_Click);
            // 
            // comboTextList
            // 
            this.comboTextList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTextList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTextList.FormattingEnabled = true;
            this.comboTextList.Location = new System.Drawing.Point(78, 12);
            this.comboTextList.Name = "comboTextList";
            this.comboTextList.Size = new System.Drawing.Size(175, 21);
            this.comboTextList.TabIndex = 0;
            this.comboTextList.SelectedIndexChanged += new System.EventHandler(this.comboTextList_SelectedIndexChanged);
            // 
            // splitValues
            // 
            this.splitValues.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitValues.Location = new System.Drawing.Point(0, 134);
            this.splitValues.MinimumSize = new System.Drawing.Size(310, 200);
            this.splitValues.Name = "splitValues";
            this.splitValues.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitValues.Panel1
            // 
            this.splitValues.Panel1.Controls.Add(this.lbValues);
            // 
            // splitValues.Panel2
            // 
            this.splitValues.Panel2.Controls.Add(this.lbFormats);
            this.splitValues.Size = new System.Drawing.Size(318, 245);
            this.splitValues.SplitterDistance = 162;
            this.splitValues.TabIndex = 0;
            // 
            // lbValues
            // 
            this.lbValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbValues.FormattingEnabled = true;
            this.lbValues.Location = new System.Drawing.Point(0, 0);
            this.lbValues.Name = "lbValues";
            this.lbValues.Size = new System.Drawing.Size(316, 160);
            this.lbValues.TabIndex = 0;
            this.lbValues.DoubleClick += new System.EventHandler(this.lbValues_DoubleClick);
            // 
            // lbFormats
            // 
            this.lbFormats.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbFormats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFormats.FormattingEnabled = true;
            this.lbFormats.Items.AddRange(new object[] {
            "dd.MM.yy HH:mm:ss",
            "dd.MM.yy HH:mm:ss.fff",
            "#,###",
            "#.###",
            "F1",
            "F2",
            "F3"});
            this.lbFormats.Location = new System.Drawing.Point(0, 0);
            this.lbFormats.Name = "lbFormats";
            this.lbFormats.Size = new System.Drawing.Size(316, 77);
            this.lbFormats.TabIndex = 0;
            this.lbFormats.DoubleClick += new System.EventHandler(this.lbFormats_DoubleClick);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.btnFont);
            this.panel2.Controls.Add(this.btnColor);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.cbWordWrap);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(318, 134);
            this.panel2.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.chkViewMargins);
            this.panel4.Controls.Add(this.tbMargins);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 96);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(316, 36);
            this.panel4.TabIndex = 11;
            // 
            // chkViewMargins
            // 
            this.chkViewMargins.AutoSize = true;
            this.chkViewMargins.Location = new System.Drawing.Point(189, 10);
            this.chkViewMargins.Name = "chkViewMargins";
            this.chkViewMargins.Size = new System.Drawing.Size(75, 17);
            this.chkViewMargins.TabIndex = 10;
            this.chkViewMargins.Text = "Показать";
            this.chkViewMargins.UseVisualStyleBackColor = true;
            this.chkViewMargins.CheckedChanged += new System.EventHandler(this.PreviewPanel_Invalidate);
            // 
            // tbMargins
            // 
            this.tbMargins.Location = new System.Drawing.Point(69, 7);
            this.tbMargins.Name = "tbMargins";
            this.tbMargins.Size = new System.Drawing.Size(102, 20);
            this.tbMargins.TabIndex = 9;
            this.tbMargins.Text = "0; 0; 0; 0";
            this.tbMargins.TextChanged += new System.EventHandler(this.tbMargins_TextChanged);
            this.tbMargins.Validated += new System.EventHandler(this.tbMargins_Validated);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Отступы:";
            // 
            // btnFont
            // 
            this.btnFont.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFont.Location = new System.Drawing.Point(190, 66);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(102, 23);
            this.btnFont.TabIndex = 7;
            this.btnFont.Text = "Шрифт";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnColor
            // 
            this.btnColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnColor.Location = new System.Drawing.Point(190, 35);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(102, 23);
            this.btnColor.TabIndex = 4;
            this.btnColor.Text = "Цвет";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnAlign7);
            this.groupBox2.Controls.Add(this.btnAlign1);
            this.groupBox2.Controls.Add(this.btnAlign2);
            this.groupBox2.Controls.Add(this.btnAlign8);
            this.groupBox2.Controls.Add(this.btnAlign3);
            this.groupBox2.Controls.Add(this.btnAlign9);
            this.groupBox2.Controls.Add(this.btnAlign6);
            this.groupBox2.Controls.Add(this.btnAlign4);
            this.groupBox2.Controls.Add(this.btnAlign5);
            this.groupBox2.Location = new System.Drawing.Point(12, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(160, 90);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Выравнивание текста";
            // 
            // btnAlign7
            // 
            this.btnAlign7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign7.Location = new System.Drawing.Point(108, 63);
            this.btnAlign7.Name = "btnAlign7";
            this.btnAlign7.Size = new System.Drawing.Size(34, 14);
            this.btnAlign7.TabIndex = 10;
            this.btnAlign7.Tag = "1024";
            this.btnAlign7.UseVisualStyleBackColor = true;
            this.btnAlign7.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign1
            // 
            this.btnAlign1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign1.Location = new System.Drawing.Point(18, 19);
            this.btnAlign1.Name = "btnAlign1";
            this.btnAlign1.Size = new System.Drawing.Size(34, 14);
            this.btnAlign1.TabIndex = 2;
            this.btnAlign1.Tag = "1";
            this.btnAlign1.UseVisualStyleBackColor = true;
            this.btnAlign1.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign2
            // 
            this.btnAlign2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign2.Location = new System.Drawing.Point(18, 41);
            this.btnAlign2.Name = "btnAlign2";
            this.btnAlign2.Size = new System.Drawing.Size(34, 14);
            this.btnAlign2.TabIndex = 3;
            this.btnAlign2.Tag = "16";
            this.btnAlign2.UseVisualStyleBackColor = true;
            this.btnAlign2.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign8
            // 
            this.btnAlign8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign8.Location = new System.Drawing.Point(108, 41);
            this.btnAlign8.Name = "btnAlign8";
            this.btnAlign8.Size = new System.Drawing.Size(34, 14);
            this.btnAlign8.TabIndex = 9;
            this.btnAlign8.Tag = "64";
            this.btnAlign8.UseVisualStyleBackColor = true;
            this.btnAlign8.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign3
            // 
            this.btnAlign3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign3.Location = new System.Drawing.Point(18, 63);
            this.btnAlign3.Name = "btnAlign3";
            this.btnAlign3.Size = new System.Drawing.Size(34, 14);
            this.btnAlign3.TabIndex = 4;
            this.btnAlign3.Tag = "256";
            this.btnAlign3.UseVisualStyleBackColor = true;
            this.btnAlign3.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign9
            // 
            this.btnAlign9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign9.Location = new System.Drawing.Point(108, 19);
            this.btnAlign9.Name = "btnAlign9";
            this.btnAlign9.Size = new System.Drawing.Size(34, 14);
            this.btnAlign9.TabIndex = 8;
            this.btnAlign9.Tag = "4";
            this.btnAlign9.UseVisualStyleBackColor = true;
            this.btnAlign9.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign6
            // 
            this.btnAlign6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign6.Location = new System.Drawing.Point(63, 19);
            this.btnAlign6.Name = "btnAlign6";
            this.btnAlign6.Size = new System.Drawing.Size(34, 14);
            this.btnAlign6.TabIndex = 5;
            this.btnAlign6.Tag = "2";
            this.btnAlign6.UseVisualStyleBackColor = true;
            this.btnAlign6.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign4
            // 
            this.btnAlign4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign4.Location = new System.Drawing.Point(63, 63);
            this.btnAlign4.Name = "btnAlign4";
            this.btnAlign4.Size = new System.Drawing.Size(34, 14);
            this.btnAlign4.TabIndex = 7;
            this.btnAlign4.Tag = "512";
            this.btnAlign4.UseVisualStyleBackColor = true;
            this.btnAlign4.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlign5
            // 
            this.btnAlign5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign5.Location = new System.Drawing.Point(63, 41);
            this.btnAlign5.Name = "btnAlign5";
            this.btnAlign5.Size = new System.Drawing.Size(34, 14);
            this.btnAlign5.TabIndex = 6;
            this.btnAlign5.Tag = "32";
            this.btnAlign5.UseVisualStyleBackColor = true;
            this.btnAlign5.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // cbWordWrap
            // 
            this.cbWordWrap.AutoSize = true;
            this.cbWordWrap.Location = new System.Drawing.Point(190, 12);
            this.cbWordWrap.Name = "cbWordWrap";
            this.cbWordWrap.Size = new System.Drawing.Size(102, 17);
            this.cbWordWrap.TabIndex = 4;
            this.cbWordWrap.Text = "Перенос строк";
            this.cbWordWrap.UseVisualStyleBackColor = true;
            this.cbWordWrap.CheckedChanged += new System.EventHandler(this.cbWordWrap_CheckedChanged);
            // 
            // tabPageImage
            // 
            this.tabPageImage.Controls.Add(this.tbLink);
            this.tabPageImage.Controls.Add(this.label2);
            this.tabPageImage.Controls.Add(this.panelTest);
            this.tabPageImage.Controls.Add(this.label1);
            this.tabPageImage.Controls.Add(this.comboSizeMode);
            this.tabPageImage.Controls.Add(this.btnFileImage);
            this.tabPageImage.Controls.Add(this.tbImageFile);
            this.tabPageImage.Controls.Add(this.polygonRowTest1);
            this.tabPageImage.Location = new System.Drawing.Point(4, 22);
            this.tabPageImage.Name = "tabPageImage";
            this.tabPageImage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImage.Size = new System.Drawing.Size(792, 385);
            this.tabPageImage.TabIndex = 1;
            this.tabPageImage.Text = "Изображение";
            this.tabPageImage.UseVisualStyleBackColor = true;
            // 
            // tbLink
            // 
            this.tbLink.Location = new System.Drawing.Point(12, 172);
            this.tbLink.Name = "tbLink";
            this.tbLink.ReadOnly = true;
            this.tbLink.Size = new System.Drawing.Size(137, 20);
            this.tbLink.TabIndex = 9;
            this.tbLink.Click += new System.EventHandler(this.tbLink_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Привязка переменных";
            // 
            // panelTest
            // 
            this.panelTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTest.Location = new System.Drawing.Point(171, 51);
            this.panelTest.Name = "panelTest";
            this.panelTest.Size = new System.Drawing.Size(613, 325);
            this.panelTest.TabIndex = 7;
            this.panelTest.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTest_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Масштабирование";
            // 
            // comboSizeMode
            // 
            this.comboSizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSizeMode.FormattingEnabled = true;
            this.comboSizeMode.Location = new System.Drawing.Point(12, 67);
            this.comboSizeMode.Name = "comboSizeMode";
            this.comboSizeMode.Size = new System.Drawing.Size(137, 21);
            this.comboSizeMode.TabIndex = 3;
            // 
            // btnFileImage
            // 
            this.btnFileImage.Location = new System.Drawing.Point(12, 18);
            this.btnFileImage.Name = "btnFileImage";
            this.btnFileImage.Size = new System.Drawing.Size(137, 23);
            this.btnFileImage.TabIndex = 2;
            this.btnFileImage.Text = "Файл";
            this.btnFileImage.UseVisualStyleBackColor = true;
            this.btnFileImage.Click += new System.EventHandler(this.btnFileImage_Click);
            // 
            // tbImageFile
            // 
            this.tbImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbImageFile.Location = new System.Drawing.Point(171, 18);
            this.tbImageFile.Name = "tbImageFile";
            this.tbImageFile.Size = new System.Drawing.Size(613, 20);
            this.tbImageFile.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(712, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Отменить";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(615, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Тип данных";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.comboValueType);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 43);
            this.panel3.TabIndex = 11;
            // 
            // polygonRowTest1
            // 
            this.polygonRowTest1.Location = new System.Drawing.Point(12, 207);
            this.polygonRowTest1.Name = "polygonRowTest1";
            this.polygonRowTest1.Polygons = null;
            this.polygonRowTest1.Size = new System.Drawing.Size(137, 169);
            this.polygonRowTest1.TabIndex = 10;
            // 
            // ValueItemEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 454);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel3);
            this.DoubleBuffered = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(816, 489);
            this.Name = "ValueItemEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ValueItemEditor";
            this.tabControl1.ResumeLayout(false);
            this.tabPageEmpty.ResumeLayout(false);
            this.tabPageEmpty.PerformLayout();
            this.tabPageText.ResumeLayout(false);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.splitText.Panel1.ResumeLayout(false);
            this.splitText.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitText)).EndInit();
            this.splitText.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitValues.Panel1.ResumeLayout(false);
            this.splitValues.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitValues)).EndInit();
            this.splitValues.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tabPageImage.ResumeLayout(false);
            this.tabPageImage.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboValueType;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageText;
        private System.Windows.Forms.TabPage tabPageImage;
        private System.Windows.Forms.ComboBox comboSizeMode;
        private System.Windows.Forms.Button btnFileImage;
        private System.Windows.Forms.TextBox tbImageFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPageEmpty;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnAlign7;
        private System.Windows.Forms.Button btnAlign1;
        private System.Windows.Forms.Button btnAlign2;
        private System.Windows.Forms.Button btnAlign8;
        private System.Windows.Forms.Button btnAlign3;
        private System.Windows.Forms.Button btnAlign9;
        private System.Windows.Forms.Button btnAlign6;
        private System.Windows.Forms.Button btnAlign4;
        private System.Windows.Forms.Button btnAlign5;
        private System.Windows.Forms.CheckBox cbWordWrap;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitText;
        private System.Windows.Forms.TextBox tbSource;
        private System.Windows.Forms.SplitContainer splitValues;
        private System.Windows.Forms.ListBox lbValues;
        private System.Windows.Forms.ListBox lbFormats;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDeleteRext;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.ComboBox comboTextList;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnAddText;
        private System.Windows.Forms.CheckBox chkZoom;
        private System.Windows.Forms.CheckBox chkAllItems;
        private System.Windows.Forms.Panel panelTest;
        private System.Windows.Forms.TextBox tbLink;
        private System.Windows.Forms.Label label2;
        private PolygonRowTest polygonRowTest1;
        private System.Windows.Forms.TextBox tbMargins;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox chkViewMargins;
    }
}
