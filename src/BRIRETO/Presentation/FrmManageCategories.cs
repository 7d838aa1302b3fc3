/*
 * Lets the user view, add, rename and delete categories in a working list, then saves the whole
 * list in one step. The constructor copies each category from CategoryBLL into lCategories.
 * DisplayCategories shows one row per copy with its transaction count, and stores the copy in the
 * row's Tag, so the row and the list entry are the same object. Add, rename and delete change both
 * the row and lCategories, and set modified. OK saves the list, looks up the selected row's
 * category by name for SelectedCategory, and closes with OK.
 */
namespace BRIRETO.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BRIRETO.BLL;
    using GF.Common.Objects;
    using BRIRETO.Localization;
    using BRIRETO.Presentation.Properties;

    public class FrmManageCategories : FrmBase
    {
        private IContainer components;
        private Button bAdd;
        private GroupBox gbCategories;
        private Button bDelete;
        private Button bRename;
        private Button bCancel;
        private Button bOK;
        private ListView lvCategories;
        private ColumnHeader chName;
        private ColumnHeader chUsed;
        private ContextMenuStrip cmsCategories;
        private ToolStripMenuItem tsmiRename;
        private ToolStripMenuItem tsmiDelete;
        /// <summary>
        /// Working copies shown in lvCategories; each row's Tag points at one of these objects.
        /// </summary>
        private List<Category> lCategories;
        private CategoryBLL cbll;
        private Category selectedCat;
        /// <summary>
        /// Set by add, rename and delete; OK_OnClick uses it to decide whether to ask before
        /// saving.
        /// </summary>
        private bool modified;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bAdd = new Button();
            this.gbCategories = new GroupBox();
            this.lvCategories = new ListView();
            this.chName = new ColumnHeader();
            this.chUsed = new ColumnHeader();
            this.cmsCategories = new ContextMenuStrip(this.components);
            this.tsmiRename = new ToolStripMenuItem();
            this.tsmiDelete = new ToolStripMenuItem();
            this.bDelete = new Button();
            this.bRename = new Button();
            this.bCancel = new Button();
            this.bOK = new Button();
            this.gbCategories.SuspendLayout();
            this.cmsCategories.SuspendLayout();
            base.SuspendLayout();
            this.bAdd.Image = Resources.add;
            this.bAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.bAdd.Location = new Point(9, 0x180);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new Size(80, 0x17);
            this.bAdd.TabIndex = 1;
            this.bAdd.Text = "Add";
            this.bAdd.TextAlign = ContentAlignment.MiddleRight;
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new EventHandler(this.bAdd_Click);
            this.gbCategories.Controls.Add(this.lvCategories);
            this.gbCategories.Controls.Add(this.bDelete);
            this.gbCategories.Controls.Add(this.bRename);
            this.gbCategories.Controls.Add(this.bAdd);
            this.gbCategories.Location = new Point(12, 12);
            this.gbCategories.Name = "gbCategories";
            this.gbCategories.Size = new Size(460, 0x1a0);
            this.gbCategories.TabIndex = 0;
            this.gbCategories.TabStop = false;
            this.gbCategories.Text = "Categories";
            this.lvCategories.Columns.AddRange(new ColumnHeader[] { this.chName, this.chUsed });
            this.lvCategories.ContextMenuStrip = this.cmsCategories;
            this.lvCategories.FullRowSelect = true;
            this.lvCategories.GridLines = true;
            this.lvCategories.HideSelection = false;
            this.lvCategories.Location = new Point(9, 0x13);
            this.lvCategories.MultiSelect = false;
            this.lvCategories.Name = "lvCategories";
            this.lvCategories.Size = new Size(0x1bb, 0x167);
            this.lvCategories.TabIndex = 0;
            this.lvCategories.UseCompatibleStateImageBehavior = false;
            this.lvCategories.View = View.Details;
            this.lvCategories.MouseDoubleClick += new MouseEventHandler(this.lvCategories_MouseDoubleClick);
            this.lvCategories.KeyDown += new KeyEventHandler(this.lvCategories_KeyDown);
            this.chName.Text = "Name";
            this.chName.Width = 270;
            this.chUsed.Text = "Used";
            this.chUsed.Width = 40;
            this.cmsCategories.Items.AddRange(new ToolStripItem[] { this.tsmiRename, this.tsmiDelete });
            this.cmsCategories.Name = "cmsCategories";
            this.cmsCategories.Size = new Size(0x73, 0x30);
            this.tsmiRename.Image = Resources.edit;
            this.tsmiRename.Name = "tsmiRename";
            this.tsmiRename.Size = new Size(0x72, 0x16);
            this.tsmiRename.Text = "Rename";
            this.tsmiRename.Click += new EventHandler(this.bRename_Click);
            this.tsmiDelete.Image = Resources.delete;
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Size = new Size(0x72, 0x16);
            this.tsmiDelete.Text = "Delete";
            this.tsmiDelete.Click += new EventHandler(this.bDelete_Click);
            this.bDelete.Image = Resources.delete;
            this.bDelete.ImageAlign = ContentAlignment.MiddleLeft;
            this.bDelete.Location = new Point(0xa6, 0x180);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new Size(0x42, 0x17);
            this.bDelete.TabIndex = 3;
            this.bDelete.Text = "Delete";
            this.bDelete.TextAlign = ContentAlignment.MiddleRight;
            this.bDelete.UseVisualStyleBackColor = true;
            this.bDelete.Click += new EventHandler(this.bDelete_Click);
            this.bRename.Image = Resources.edit;
            this.bRename.ImageAlign = ContentAlignment.MiddleLeft;
            this.bRename.Location = new Point(0x5f, 0x180);
            this.bRename.Name = "bRename";
            this.bRename.Size = new Size(0x41, 0x17);
            this.bRename.TabIndex = 2;
            this.bRename.Text = "Rename";
            this.bRename.TextAlign = ContentAlignment.MiddleRight;
            this.bRename.UseVisualStyleBackColor = true;
            this.bRename.Click += new EventHandler(this.bRename_Click);
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Image = Resources.cancel;
            this.bCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.bCancel.Location = new Point(0x18c, 0x1ad);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(0x4c, 0x17);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.TextAlign = ContentAlignment.MiddleRight;
            this.bCancel.UseVisualStyleBackColor = true;
            this.bOK.Image = Resources.ok;
            this.bOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.bOK.Location = new Point(0x13b, 0x1ad);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(0x4b, 0x17);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.OK_OnClick);
            base.AcceptButton = this.bOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.bCancel;
            base.ClientSize = new Size(0x1e2, 0x1d4);
            base.Controls.Add(this.bCancel);
            base.Controls.Add(this.bOK);
            base.Controls.Add(this.gbCategories);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FrmManageCategories";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manage Categories";
            this.gbCategories.ResumeLayout(false);
            this.cmsCategories.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds only the controls; cbll and lCategories are set up by the constructor that takes
        /// AppGlobals.
        /// </summary>
        public FrmManageCategories()
        {
            this.InitializeComponent();
        }

        public FrmManageCategories(AppGlobals appGlobals)
        {
            this.InitializeComponent();
            base.ShowInTaskbar = false;
            base._appGlobals = appGlobals;
            this.cbll = new CategoryBLL(appGlobals);
            //work on copies, so that Cancel changes nothing and SaveCategories sees what changed
            this.lCategories = new List<Category>();
            foreach (Category category in this.cbll.GetCategories())
            {
                Category copy = new Category();
                copy.Id = category.Id;
                copy.Name = category.Name;
                copy.LastUpdate = category.LastUpdate;
                // Copies the transaction references into the copy's own list, so the Used column
                // shows the same count as the stored category.
                copy.Transactions.AddRange(category.Transactions);
                this.lCategories.Add(copy);
            }
            this.DisplayCategories();
        }

        public Category SelectedCategory =>
            this.selectedCat;

        private void DisplayCategories()
        {
            foreach (Category category in this.lCategories)
            {
                // Column 0 holds the name and subitem 1 holds the usage count; bRename_Click reads
                // both back from these positions.
                ListViewItem item = new ListViewItem(category.Name);
                item.SubItems.Add(category.Transactions.Count.ToString());
                item.Tag = category;
                this.lvCategories.Items.Add(item);
            }
        }

        /// <summary>
        /// Double-click acts like Rename on the row the click selected.
        /// </summary>
        private void lvCategories_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.bRename_Click(sender, new EventArgs());
        }

        private void bRename_Click(object sender, EventArgs e)
        {
            // Passes the row's current name, its usage count and the full working list to
            // FrmAddEditCategory. On OK, the new name is written to both the row text and the
            // tagged Category, so the display and lCategories stay in step.
            if (this.lvCategories.SelectedIndices.Count > 0)
            {
                string oldName;
                int instances;
                ListViewItem item = this.lvCategories.SelectedItems[0];
                oldName = item.Text;
                instances = int.Parse(item.SubItems[1].Text);
                FrmAddEditCategory frmAddEditCategory = new FrmAddEditCategory(this._appGlobals, this.lCategories, oldName, instances);
                if (frmAddEditCategory.ShowDialog() == DialogResult.OK)
                {
                    item.Text = frmAddEditCategory.CategoryName;
                    (item.Tag as Category).Name = frmAddEditCategory.CategoryName;
                    this.modified = true;
                }
                frmAddEditCategory.Dispose();
            }
            else
            {
                base.DisplayError(Res.selectCategoryFirst);
            }
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            // Passes no old name and a count of 0 because the category is new.
            FrmAddEditCategory frmAddEditCategory = new FrmAddEditCategory(base._appGlobals, this.lCategories, null, 0);
            if (frmAddEditCategory.ShowDialog() == DialogResult.OK)
            {
                // Id is not assigned here. The same new object goes into the row's Tag and into
                // lCategories, and it is selected and scrolled into view.
                Category category = new Category();
                category.Name = frmAddEditCategory.CategoryName;
                category.LastUpdate = DateTime.Now;
                ListViewItem item = new ListViewItem(category.Name);
                item.SubItems.Add(category.Transactions.Count.ToString());
                item.Tag = category;
                this.lvCategories.Items.Add(item);
                this.lCategories.Add(category);
                item.Selected = true;
                item.EnsureVisible();
                this.modified = true;
            }
            frmAddEditCategory.Dispose();
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            if (this.lvCategories.SelectedIndices.Count > 0)
            {
                ListViewItem item = this.lvCategories.SelectedItems[0];
                this.lvCategories.Items.Remove(item);
                // Removes by the Tag reference, so exactly the object the row held leaves the
                // working list.
                this.lCategories.Remove(item.Tag as Category);
                this.modified = true;
            }
            else
            {
                base.DisplayError(Res.selectCategoryFirst);
            }
        }

        /// <summary>
        /// Remembers the selected index, deletes that row, then selects the row that moved into the
        /// same slot, or the new last row. For example, with three rows and index 2 deleted, the
        /// count drops to 2, so the index becomes 1. An emptied list leaves nothing selected.
        /// </summary>
        private void lvCategories_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                int index = -1;
                if (this.lvCategories.SelectedIndices.Count > 0)
                {
                    index = this.lvCategories.SelectedIndices[0];
                }
                if (index != -1)
                {
                    this.bDelete_Click(sender, new EventArgs());
                    if (index >= this.lvCategories.Items.Count)
                    {
                        index = this.lvCategories.Items.Count - 1;
                    }
                    if (this.lvCategories.Items.Count > 0)
                    {
                        this.lvCategories.Items[index].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// With changes, answering anything but Yes returns without saving and the dialog stays
        /// open. Without changes, it saves and closes directly.
        /// </summary>
        private void OK_OnClick(object sender, EventArgs e)
        {
            if (this.modified)
            {
                if (MessageBox.Show(Res.saveChangesPrompt, Res.appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                this.DoSave();
            }
            else
            {
                this.DoSave();
            }
        }

        private void DoSave()
        {
            // Hands the whole working list to CategoryBLL in a single call.
            this.cbll.SaveCategories(this.lCategories);
            if (this.lvCategories.SelectedIndices.Count > 0)
            {
                ListViewItem item = this.lvCategories.SelectedItems[0];
                // Looks the category up again by name after saving, instead of using the row's
                // Tag. SelectedCategory stays null when no row is selected.
                this.selectedCat = this.cbll.GetCategoryByName(item.Text);
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }
    }
}
