/*
 * Lets the user build an ordered list of nested layout names inside a property drop-down. The
 * constructor fills the destination list with the current names and the source list with
 * CollageManager.CollageLayoutList. Add, remove, up and down change only the destination list box.
 * The caller must put the drop-down's IWindowsFormsEditorService in Tag before OK or Cancel is
 * pressed, because both close the drop-down through it. After it closes, the caller reads Changed
 * and, when it is true, Collages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using fCollage.Core;

namespace fCollage.UI
{
    public class SubCollageEditor : UserControl
    {
        private ListBox lbDest;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnDown;
        private Button btnUp;
        private Button btnCancel;
        private Button btnOk;
        private ListBox lbSource;
        private IContainer components = null;

        /// <summary>
        /// Set to true only by OK; Cancel resets it to false.
        /// </summary>
        public bool Changed { get; set; }
        /// <summary>
        /// Set only by OK, as a snapshot of the destination names in their shown order; it stays
        /// null until then.
        /// </summary>
        public List<string> Collages { get; private set; }

        public SubCollageEditor(IEnumerable<string> subCollages)
        {
            InitializeComponent();
            foreach (var c in subCollages)
                lbDest.Items.Add(c);

            lbSource.Items.AddRange(CollageManager.CollageLayoutList.ToArray());
            if (lbSource.Items.Count > 0) lbSource.SelectedIndex = 0;
            if (lbDest.Items.Count > 0) lbDest.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Changed = false;
            ((IWindowsFormsEditorService)this.Tag).CloseDropDown();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Changed = true;
            Collages = lbDest.Items.Cast<string>().ToList();
            ((IWindowsFormsEditorService)this.Tag).CloseDropDown();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddCollage();
        }

        /// <summary>
        /// Adds the selected source layout's Name to the destination and selects it, using the
        /// index that Items.Add returns. A name already listed is not added again, and a source
        /// item that is not a CollageLayout is ignored.
        /// </summary>
        private void AddCollage()
        {
            if (lbSource.SelectedIndex == -1) return;

            CollageLayout source;
            source = lbSource.SelectedItem as CollageLayout;
            if (source == null) return;

            if (lbDest.Items.Contains(source.Name)) return;

            lbDest.SelectedIndex = lbDest.Items.Add(source.Name);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RemoveCollage();
        }

        /// <summary>
        /// After removal the previous row is selected, or the first row when the removed one was
        /// first. For example, removing index 2 of four names selects index 1, and removing index 0
        /// selects the new index 0.
        /// </summary>
        private void RemoveCollage()
        {
            if (lbDest.SelectedIndex == -1) return;

            string source;
            source = lbDest.SelectedItem as string;
            if (source == null) return;

            if (!lbDest.Items.Contains(source)) return;

            var index = lbDest.SelectedIndex;

            lbDest.Items.Remove(source);

            if (lbDest.Items.Count > 0)
                lbDest.SelectedIndex = index > 0 ? (index - 1) : 0;
        }

        /// <summary>
        /// Moves the selected name one place up by removing it and inserting it again. For example,
        /// with A, B, C and C selected, the new index is 1, giving A, C, B with C still selected.
        /// Index 0 or no selection returns early.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lbDest.Items.Count < 1 || lbDest.SelectedIndex < 1) return;

            var item = (lbDest.SelectedItem as string);
            var index = (lbDest.SelectedIndex - 1);
            lbDest.Items.Remove(lbDest.SelectedItem);
            lbDest.Items.Insert(index, item);
            lbDest.SelectedIndex = index;
        }

        /// <summary>
        /// Works like btnUp_Click in the other direction; the last row returns early because it
        /// cannot move further down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (lbDest.Items.Count < 1 || lbDest.SelectedIndex == lbDest.Items.Count - 1) return;

            var item = (lbDest.SelectedItem as string);
            var index = (lbDest.SelectedIndex + 1);
            lbDest.Items.Remove(lbDest.SelectedItem);
            lbDest.Items.Insert(index, item);
            lbDest.SelectedIndex = index;
        }

        private void lbSource_DoubleClick(object sender, EventArgs e)
        {
            AddCollage();
        }

        private void lbDest_DoubleClick(object sender, EventArgs e)
        {
            RemoveCollage();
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
            this.lbDest = new ListBox();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            this.btnDown = new Button();
            this.btnUp = new Button();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.lbSource = new ListBox();
            this.SuspendLayout();
            // 
            // lbDest
            // 
            this.lbDest.FormattingEnabled = true;
            this.lbDest.ItemHeight = 16;
            this.lbDest.Location = new Point(12, 165);
            this.lbDest.Name = "lbDest";
            this.lbDest.Size = new Size(186, 164);
            this.lbDest.TabIndex = 0;
            this.lbDest.DoubleClick += new EventHandler(this.lbDest_DoubleClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(214, 14);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(102, 28);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Доабавить";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(214, 48);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(102, 28);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Удалить";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new Point(214, 199);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(102, 28);
            this.btnDown.TabIndex = 5;
            this.btnDown.Text = "Вниз";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new Point(214, 165);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(102, 28);
            this.btnUp.TabIndex = 4;
            this.btnUp.Text = "Вверх";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(214, 301);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(102, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Отменить";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(214, 267);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(102, 28);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ок";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // lbSource
            // 
            this.lbSource.FormattingEnabled = true;
            this.lbSource.ItemHeight = 16;
            this.lbSource.Location = new Point(12, 14);
            this.lbSource.Name = "lbSource";
            this.lbSource.Size = new Size(186, 148);
            this.lbSource.TabIndex = 8;
            this.lbSource.DoubleClick += new EventHandler(this.lbSource_DoubleClick);
            // 
            // SubCollageEditor
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbSource);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lbDest);
            this.Name = "SubCollageEditor";
            this.Size = new Size(332, 341);
            this.ResumeLayout(false);
        }
    }
}
