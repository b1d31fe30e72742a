using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALSAVAN;

namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Category groups of the user: new group, remove group, and the checked categories are the
	/// ones linked to the selected group (TBL_GROUPS, TBL_GRP_CAT). The main window lists the
	/// groups as "name {gp}".
	/// </summary>
	public class frmCatGroup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstGroups;
		private System.Windows.Forms.TextBox txtGroup;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.CheckedListBox clbCategories;
		private System.Windows.Forms.Button btnOk;
		private System.ComponentModel.Container components = null;
		private DALSAVANApp app;
		/// <summary>
		/// True while the checks are set from the database, so clbCategories_ItemCheck writes no
		/// links meanwhile.
		/// </summary>
		private bool loading = false;

		/// <summary>
		/// The form keeps this app reference and writes the group links through it.
		/// </summary>
		public frmCatGroup(ref DALSAVANApp VTApp)
		{
			app = VTApp;
			InitializeComponent();
			SetLanguageOnControllText();
			// The links go by TBL_CATEGORIES, so categories made since the login are added first.
			app.CheckCategoriesInTable();
			foreach (object cat in app.AllCategories())
				clbCategories.Items.Add(cat.ToString());
			FillGroups();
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstGroups = new System.Windows.Forms.ListBox();
			this.txtGroup = new System.Windows.Forms.TextBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.clbCategories = new System.Windows.Forms.CheckedListBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstGroups
			// 
			this.lstGroups.Location = new System.Drawing.Point(16, 16);
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.Size = new System.Drawing.Size(192, 186);
			this.lstGroups.TabIndex = 0;
			this.lstGroups.SelectedIndexChanged += new System.EventHandler(this.lstGroups_SelectedIndexChanged);
			// 
			// txtGroup
			// 
			this.txtGroup.Location = new System.Drawing.Point(16, 212);
			this.txtGroup.Name = "txtGroup";
			this.txtGroup.Size = new System.Drawing.Size(192, 20);
			this.txtGroup.TabIndex = 1;
			// 
			// btnNew
			// 
			this.btnNew.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnNew.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnNew.Location = new System.Drawing.Point(16, 240);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(92, 24);
			this.btnNew.TabIndex = 2;
			this.btnNew.Text = "Neu";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnRemove.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnRemove.Location = new System.Drawing.Point(116, 240);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(92, 24);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "Löschen";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// clbCategories
			// 
			this.clbCategories.CheckOnClick = true;
			this.clbCategories.Enabled = false;
			this.clbCategories.Location = new System.Drawing.Point(224, 16);
			this.clbCategories.Name = "clbCategories";
			this.clbCategories.Size = new System.Drawing.Size(224, 244);
			this.clbCategories.TabIndex = 4;
			this.clbCategories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbCategories_ItemCheck);
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Location = new System.Drawing.Point(184, 280);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 24);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			// 
			// frmCatGroup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(464, 318);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.clbCategories);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.txtGroup);
			this.Controls.Add(this.lstGroups);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCatGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gruppen";
			this.ResumeLayout(false);
		}
		#endregion

		private void FillGroups()
		{
			lstGroups.Items.Clear();
			foreach (object grp in app.GroupsOfUser())
				lstGroups.Items.Add(grp.ToString());
			// Called directly so that the checks and the enabled state follow the refilled list
			// whether or not a selection change is raised.
			lstGroups_SelectedIndexChanged(lstGroups, EventArgs.Empty);
		}

		private void lstGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Checks the categories linked to the selected group; nothing is written meanwhile.
			loading = true;
			ArrayList linked = new ArrayList();
			if (lstGroups.SelectedItem != null)
				linked = app.CategoriesChecked(app.Groupe_GetOID(lstGroups.SelectedItem.ToString()));
			for (int i = 0; i < clbCategories.Items.Count; i++)
				clbCategories.SetItemChecked(i, linked.Contains(clbCategories.Items[i].ToString()));
			clbCategories.Enabled = lstGroups.SelectedItem != null;
			loading = false;
		}

		private void clbCategories_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck runs before the state changes, so e.NewValue gives the state being set.
			if (loading || lstGroups.SelectedItem == null)
				return;
			int grpOid = app.Groupe_GetOID(lstGroups.SelectedItem.ToString());
			string categorie = clbCategories.Items[e.Index].ToString();
			if (e.NewValue == CheckState.Checked)
				app.GrpCatNewLink(grpOid, categorie);
			else
				app.GrpCatDeleteLink(grpOid, categorie);
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			string name = txtGroup.Text.Trim();
			// Blank names and names already in this user's list are ignored; the match is exact
			// and case-sensitive on the trimmed text.
			if (name == string.Empty || lstGroups.Items.Contains(name))
				return;
			app.GroupeNew(name);
			txtGroup.Text = string.Empty;
			FillGroups();
			// Selecting the new group raises SelectedIndexChanged, which loads its links and
			// enables the category list.
			lstGroups.SelectedItem = name;
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lstGroups.SelectedItem == null)
				return;
			app.GroupeRemove(lstGroups.SelectedItem.ToString());
			// No group is selected after the refill, so the category list ends up unchecked and
			// disabled.
			FillGroups();
		}

		private void SetLanguageOnControllText()
		{
			try
			{
				this.SuspendLayout();
				this.Text = app.MultiLanguage["420"].ToString();
				this.btnNew.Text = app.MultiLanguage["12"].ToString();
				this.btnRemove.Text = app.MultiLanguage["13"].ToString();
				this.btnOk.Text = app.MultiLanguage["276"].ToString();
			}
			catch (Exception ex)
			{ app.ErrorHandler(ex); }
			finally
			{ this.ResumeLayout(false); }
		}
	}
}
