/*
 * A dialog for choosing items from a full type table into a second, selected table. The left list
 * shows m_clTabelAll and the right list shows m_clTabSelected. Adding, deleting and moving change
 * m_clTabSelected, after which Fill_LV_Selection rebuilds the right list from that table, so a row
 * index in each list matches the item index in its table. With auto-sorting the table is re-sorted
 * after each add or delete and the move buttons are hidden; without it the user orders the
 * selection by hand. Ok only sets DialogResult.OK and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using aldenor.GEO.aldenorTools;

namespace aldenor.GEO.aldenorTools
{
	public class aldenorFRM_TypeTableSelection : System.Windows.Forms.Form
	{
	    private aldenor.Tools.CL_aldenorTypeTable m_clTabelAll;
        private aldenor.Tools.CL_aldenorTypeTable m_clTabSelected;

        /// <summary>
        /// When true, the selection is sorted after every add or delete, and manual reordering is
        /// disabled by hiding the move buttons.
        /// </summary>
        private bool m_bAutoSort = false;

        private System.Windows.Forms.ListView LV_All;
        private System.Windows.Forms.ListView LV_Selection;
        private System.Windows.Forms.Button BUT_MoveUp;
        private System.Windows.Forms.Button BUT_AddItem;
        private System.Windows.Forms.Button BUT_DeleteItem;
        private System.Windows.Forms.Button BUT_MoveDown;
        private System.Windows.Forms.Button BUT_Ok;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public aldenorFRM_TypeTableSelection(aldenor.Tools.CL_aldenorTypeTable  clTabelAll, 
            aldenor.Tools.CL_aldenorTypeTable clTabSelected, string csFormHeader, string csHeaderAll, string csHeaderSelection, bool bAutoSort)
        {
            // Erforderlich für die Unterstützung des Windows Form-Designers
            InitializeComponent();

            this.m_clTabelAll = clTabelAll;
            this.m_clTabSelected = clTabSelected;
            this.m_bAutoSort = bAutoSort;
            this.Text = csFormHeader;
            this.BUT_MoveUp.Visible = !this.m_bAutoSort;
            this.BUT_MoveDown.Visible = !this.m_bAutoSort;

            // A width of -2 sizes each column to fit its header text.
            this.LV_All.Columns.Add(csHeaderAll, -2, HorizontalAlignment.Left);
            this.LV_Selection.Columns.Add(csHeaderSelection, -2, HorizontalAlignment.Left);

            for(int i=0;i<this.m_clTabelAll.Count;i++)
                this.LV_All.Items.Add(this.m_clTabelAll[i].m_csBezeichnung);

            this.Fill_LV_Selection();
        }

        private void Fill_LV_Selection()
        {
            this.LV_Selection.Items.Clear();
            for(int i=0;i<this.m_clTabSelected.Count;i++)
                this.LV_Selection.Items.Add(this.m_clTabSelected[i].m_csBezeichnung);
        }

        private void BUT_Ok_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void AddSelectedItems()
        {
            bool bAdd = false;
            for (int i = 0; i < this.LV_All.SelectedIndices.Count; i++)
            {
                int nIndex = this.LV_All.SelectedIndices[i];
                // Skips any item whose m_lId GetIndex already finds in the selection, so adding
                // the same row again does not add a second copy.
                if (this.m_clTabSelected.GetIndex(this.m_clTabelAll[nIndex].m_lId) >= 0)
                    continue;

                if (this.m_clTabSelected.AddToList(this.m_clTabelAll[nIndex].m_lId,
                    this.m_clTabelAll[nIndex].m_lId2, this.m_clTabelAll[nIndex].m_csBezeichnung))
                    bAdd = true;
            }
            // The right list is rebuilt only if AddToList reported at least one addition.
            if (bAdd)
            {
                if (this.m_bAutoSort)
                    this.m_clTabSelected.Sort();
                this.Fill_LV_Selection();
            }
        }

        private void DeleteSelectedItems()
        {
            bool bDelete = false;
            // Walks the selected rows from last to first, so each RemoveAt leaves the lower
            // indices still to be removed pointing at the same items. With rows 1 and 3 selected,
            // 3 goes first; removing 1 first would shift the old row 3 to index 2.
            for(int i=this.LV_Selection.SelectedIndices.Count-1;i>=0;i--)
            {
                int nIndex = this.LV_Selection.SelectedIndices[i];
                this.m_clTabSelected.RemoveAt(nIndex);
                bDelete = true;
            }

            if (bDelete)
            {
                if (this.m_bAutoSort)
                    this.m_clTabSelected.Sort();
                this.Fill_LV_Selection();
            }
        }

        private void BUT_AddItem_Click(object sender, System.EventArgs e)
        {
            this.AddSelectedItems();
        }

        private void LV_All_DoubleClick(object sender, System.EventArgs e)
        {
            this.AddSelectedItems();
        }

        private void BUT_DeleteItem_Click(object sender, System.EventArgs e)
        {
            this.DeleteSelectedItems();
        }

        private void LV_Selection_DoubleClick(object sender, System.EventArgs e)
        {
           this.DeleteSelectedItems();
        }

        private void BUT_MoveUp_Click(object sender, System.EventArgs e)
        {
            // Needs exactly one selected row, and the first row cannot move up.
            if (this.LV_Selection.SelectedIndices.Count != 1)
                return;

            int nIndex = this.LV_Selection.SelectedIndices[0];
            if (nIndex == 0)
                return;

            aldenor.Tools.CL_aldenorTypeTableItem clTemp = this.m_clTabSelected[nIndex];

            this.m_clTabSelected[nIndex] = this.m_clTabSelected[nIndex - 1];
            this.m_clTabSelected[nIndex - 1] = clTemp;

            // Refilling clears the list-view selection, so the moved item is reselected at its new
            // index to allow repeated clicks.
            this.Fill_LV_Selection();
            this.LV_Selection.Items[nIndex-1].Selected = true;
        }

        private void BUT_MoveDown_Click(object sender, System.EventArgs e)
        {
            if (this.LV_Selection.SelectedIndices.Count != 1)
                return;

            int nIndex = this.LV_Selection.SelectedIndices[0];
            // The last row cannot move further down.
            if (nIndex == this.m_clTabSelected.Count-1)
                return;

            aldenor.Tools.CL_aldenorTypeTableItem clTemp = this.m_clTabSelected[nIndex];

            this.m_clTabSelected[nIndex] = this.m_clTabSelected[nIndex + 1];
            this.m_clTabSelected[nIndex + 1] = clTemp;

            this.Fill_LV_Selection();

            this.LV_Selection.Items[nIndex+1].Selected = true;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the two detail-view lists and five buttons and wires their handlers.
        /// HideSelection is false so selected rows stay highlighted while a button has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.LV_All = new System.Windows.Forms.ListView();
            this.LV_Selection = new System.Windows.Forms.ListView();
            this.BUT_MoveDown = new System.Windows.Forms.Button();
            this.BUT_DeleteItem = new System.Windows.Forms.Button();
            this.BUT_AddItem = new System.Windows.Forms.Button();
            this.BUT_MoveUp = new System.Windows.Forms.Button();
            this.BUT_Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // LV_All
            this.LV_All.FullRowSelect = true;
            this.LV_All.GridLines = true;
            this.LV_All.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV_All.HideSelection = false;
            this.LV_All.Location = new System.Drawing.Point(12, 12);
            this.LV_All.Name = "LV_All";
            this.LV_All.Size = new System.Drawing.Size(240, 227);
            this.LV_All.TabIndex = 0;
            this.LV_All.UseCompatibleStateImageBehavior = false;
            this.LV_All.View = System.Windows.Forms.View.Details;
            this.LV_All.DoubleClick += new System.EventHandler(this.LV_All_DoubleClick);
            // LV_Selection
            this.LV_Selection.FullRowSelect = true;
            this.LV_Selection.GridLines = true;
            this.LV_Selection.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV_Selection.HideSelection = false;
            this.LV_Selection.Location = new System.Drawing.Point(336, 12);
            this.LV_Selection.Name = "LV_Selection";
            this.LV_Selection.Size = new System.Drawing.Size(240, 227);
            this.LV_Selection.TabIndex = 1;
            this.LV_Selection.UseCompatibleStateImageBehavior = false;
            this.LV_Selection.View = System.Windows.Forms.View.Details;
            this.LV_Selection.DoubleClick += new System.EventHandler(this.LV_Selection_DoubleClick);
            // BUT_MoveDown
            this.BUT_MoveDown.Image = global::aldenor.GEO.Properties.Resources.ARW02DN;
            this.BUT_MoveDown.Location = new System.Drawing.Point(272, 205);
            this.BUT_MoveDown.Name = "BUT_MoveDown";
            this.BUT_MoveDown.Size = new System.Drawing.Size(44, 34);
            this.BUT_MoveDown.TabIndex = 5;
            this.BUT_MoveDown.UseVisualStyleBackColor = true;
            this.BUT_MoveDown.Click += new System.EventHandler(this.BUT_MoveDown_Click);
            // BUT_DeleteItem
            this.BUT_DeleteItem.Image = global::aldenor.GEO.Properties.Resources.ARW02LT;
            this.BUT_DeleteItem.Location = new System.Drawing.Point(272, 132);
            this.BUT_DeleteItem.Name = "BUT_DeleteItem";
            this.BUT_DeleteItem.Size = new System.Drawing.Size(44, 34);
            this.BUT_DeleteItem.TabIndex = 4;
            this.BUT_DeleteItem.UseVisualStyleBackColor = true;
            this.BUT_DeleteItem.Click += new System.EventHandler(this.BUT_DeleteItem_Click);
            // BUT_AddItem
            this.BUT_AddItem.Image = global::aldenor.GEO.Properties.Resources.ARW02RT;
            this.BUT_AddItem.Location = new System.Drawing.Point(272, 92);
            this.BUT_AddItem.Name = "BUT_AddItem";
            this.BUT_AddItem.Size = new System.Drawing.Size(44, 34);
            this.BUT_AddItem.TabIndex = 3;
            this.BUT_AddItem.UseVisualStyleBackColor = true;
            this.BUT_AddItem.Click += new System.EventHandler(this.BUT_AddItem_Click);
            // BUT_MoveUp
            this.BUT_MoveUp.BackColor = System.Drawing.SystemColors.Control;
            this.BUT_MoveUp.Image = global::aldenor.GEO.Properties.Resources.ARW02UP;
            this.BUT_MoveUp.Location = new System.Drawing.Point(272, 12);
            this.BUT_MoveUp.Name = "BUT_MoveUp";
            this.BUT_MoveUp.Size = new System.Drawing.Size(44, 34);
            this.BUT_MoveUp.TabIndex = 2;
            this.BUT_MoveUp.UseVisualStyleBackColor = false;
            this.BUT_MoveUp.Click += new System.EventHandler(this.BUT_MoveUp_Click);
            // BUT_Ok
            this.BUT_Ok.Location = new System.Drawing.Point(501, 261);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
            this.BUT_Ok.TabIndex = 6;
            this.BUT_Ok.Text = "Ok";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // aldenorFRM_TypeTableSelection
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 296);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.BUT_MoveDown);
            this.Controls.Add(this.BUT_DeleteItem);
            this.Controls.Add(this.BUT_AddItem);
            this.Controls.Add(this.BUT_MoveUp);
            this.Controls.Add(this.LV_Selection);
            this.Controls.Add(this.LV_All);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "aldenorFRM_TypeTableSelection";
            this.Text = "CyneTo - Auswahl";
            this.ResumeLayout(false);

        }
    }
}
