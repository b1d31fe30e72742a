/*
 * A dialog for moving vocabulary entries between categories by drag and drop. On load it sets its
 * localized texts, then LoadNodes puts every listed category into both tree views; while the
 * categories are read, each reported vocabulary becomes a child node of treeView1 and is copied
 * into the vokabels collection. Drops among treeView1, treeView2 and the list view move child
 * nodes, keep both trees mirrored and change Categorie on the in-memory copies. Nothing is written
 * back until the OK button, shown after the first drop, walks treeView1 and calls
 * app.UpdateVokabel for every child node.
 */
using System;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using NORRELIXTools;
using DALSAVAN;
using System.Resources;


namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Summary description for frmVokabelnOrdnen.
	/// </summary>
	public class frmVokabelnOrdnen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.CheckBox ckMarksShow;
		private System.Windows.Forms.ListView livVokabels;
		private System.Windows.Forms.ColumnHeader clHID;
		private System.Windows.Forms.ColumnHeader clHTrays;
		private System.Windows.Forms.ColumnHeader clHQuestion;
		private System.Windows.Forms.ColumnHeader clHAnswer;
		private System.Windows.Forms.ColumnHeader clHMark;

		private System.Windows.Forms.ColumnHeader clHCategorie;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Application object passed in by the caller; it supplies localized strings, the category
		/// list, the vocabulary events and the final updates.
		/// </summary>
		private DALSAVANApp app = null;
		/// <summary>
		/// In-memory copies of the vocabulary read by LoadNodes; drops change their Categorie, and
		/// FillListView reads only from here.
		/// </summary>
		private DALSAVAN.Vokabel.NORRELIXVokabels vokabels = new DALSAVAN.Vokabel.NORRELIXVokabels();
		/// <summary>
		/// -1 matches no column, so the first header click always takes the new-column branch.
		/// </summary>
		private int sortColumn = -1;
		/// <summary>
		/// Header texts by column index, restored before an arrow is added; there must be one entry
		/// for each of the six list columns.
		/// </summary>
		private string[] columnValue=new string[]{"Id", "im Fach", "Frage", "Antwort", "Note", "Kategorie"};
		private string arrowUp = " \u25b2";
		private string arrowDown = " \u25bc";

		public frmVokabelnOrdnen(ref DALSAVANApp _app)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			app = _app;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmVokabelnOrdnen));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.ckMarksShow = new System.Windows.Forms.CheckBox();
			this.livVokabels = new System.Windows.Forms.ListView();
			this.clHID = new System.Windows.Forms.ColumnHeader();
			this.clHTrays = new System.Windows.Forms.ColumnHeader();
			this.clHQuestion = new System.Windows.Forms.ColumnHeader();
			this.clHAnswer = new System.Windows.Forms.ColumnHeader();
			this.clHMark = new System.Windows.Forms.ColumnHeader();
			this.clHCategorie = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(8, 48);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(296, 280);
			this.treeView1.Sorted = true;
			this.treeView1.TabIndex = 0;
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			// 
			// treeView2
			// 
			this.treeView2.AllowDrop = true;
			this.treeView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView2.ImageIndex = -1;
			this.treeView2.Location = new System.Drawing.Point(304, 48);
			this.treeView2.Name = "treeView2";
			this.treeView2.SelectedImageIndex = -1;
			this.treeView2.Size = new System.Drawing.Size(296, 280);
			this.treeView2.Sorted = true;
			this.treeView2.TabIndex = 1;
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInfo.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(592, 32);
			this.lblInfo.TabIndex = 2;
			this.lblInfo.Text = "Hier kannst Du deine Vokabeln neu sortiert! Ziehe hierzu die Vokabel einfach in d" +
				"ie neue Kategorie!";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(496, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 40);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOk.Location = new System.Drawing.Point(384, 336);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(104, 40);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Übernehmen";
			this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOk.Visible = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnNew.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNew.Location = new System.Drawing.Point(184, 336);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(120, 40);
			this.btnNew.TabIndex = 5;
			this.btnNew.Text = "Neue Kategorie";
			this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// ckMarksShow
			// 
			this.ckMarksShow.Location = new System.Drawing.Point(8, 328);
			this.ckMarksShow.Name = "ckMarksShow";
			this.ckMarksShow.Size = new System.Drawing.Size(296, 24);
			this.ckMarksShow.TabIndex = 6;
			this.ckMarksShow.Text = "Noten u. Fächer anzeigen";
			this.ckMarksShow.Visible = false;
			this.ckMarksShow.CheckedChanged += new System.EventHandler(this.ckMarksShow_CheckedChanged);
			// 
			// livVokabels
			// 
			this.livVokabels.AllowDrop = true;
			this.livVokabels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.livVokabels.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.livVokabels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.clHID,
																						  this.clHTrays,
																						  this.clHQuestion,
																						  this.clHAnswer,
																						  this.clHMark,
																						  this.clHCategorie});
			this.livVokabels.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.livVokabels.ForeColor = System.Drawing.Color.MediumBlue;
			this.livVokabels.FullRowSelect = true;
			this.livVokabels.GridLines = true;
			this.livVokabels.Location = new System.Drawing.Point(304, 48);
			this.livVokabels.Name = "livVokabels";
			this.livVokabels.Size = new System.Drawing.Size(296, 280);
			this.livVokabels.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.livVokabels.TabIndex = 8;
			this.livVokabels.View = System.Windows.Forms.View.Details;
			this.livVokabels.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.livVokabels_ColumnClick);
			// 
			// clHID
			// 
			this.clHID.Text = "ID";
			this.clHID.Width = 1;
			// 
			// clHTrays
			// 
			this.clHTrays.Text = "im Fach";
			// 
			// clHQuestion
			// 
			this.clHQuestion.Text = "Frage";
			this.clHQuestion.Width = 203;
			// 
			// clHAnswer
			// 
			this.clHAnswer.Text = "Antwort";
			this.clHAnswer.Width = 216;
			// 
			// clHMark
			// 
			this.clHMark.Text = "Note";
			this.clHMark.Width = 52;
			// 
			// clHCategorie
			// 
			this.clHCategorie.Text = "Kategorie";
			// 
			// frmVokabelnOrdnen
			// 
			this.AcceptButton = this.btnOk;
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(608, 382);
			this.Controls.Add(this.livVokabels);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.treeView2);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.ckMarksShow);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(616, 416);
			this.Name = "frmVokabelnOrdnen";
			this.Text = "Neu sortieren";
			this.Load += new System.EventHandler(this.frmVokabelnOrdnen_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmVokabelnOrdnen_Load(object sender, System.EventArgs e)
		{
			this.Text = app.MultiLanguage["448"].ToString();
			lblInfo.Text = app.MultiLanguage["449"].ToString();
			btnNew.Text = app.MultiLanguage["450"].ToString();
			btnOk.Text = app.MultiLanguage["451"].ToString();
			btnCancel.Text = app.MultiLanguage["11"].ToString();
			ckMarksShow.Text = app.MultiLanguage["453"].ToString();
		
			// The trees are filled before the drag handlers are attached.
			LoadNodes();

			// All three controls share one set of drag handlers, which tell the list view from the
			// trees by the sender's type.
			treeView1.ItemDrag+=new ItemDragEventHandler(treeView_ItemDrag);
			livVokabels.ItemDrag+=new ItemDragEventHandler(treeView_ItemDrag);
			treeView2.ItemDrag+=new ItemDragEventHandler(treeView_ItemDrag);

			treeView1.DragEnter+=new DragEventHandler(treeView_DragEnter);
			treeView2.DragEnter+=new DragEventHandler(treeView_DragEnter);
			livVokabels.DragEnter+=new DragEventHandler(treeView_DragEnter);

			treeView1.DragDrop+=new DragEventHandler(treeView_DragDrop);
			treeView2.DragDrop+=new DragEventHandler(treeView_DragDrop);
			livVokabels.DragDrop+=new DragEventHandler(treeView_DragDrop);
		}


		private void LoadNodes()
		{
			treeView1.Nodes.Clear();
			treeView2.Nodes.Clear();
			string[] strCategories = app.ReadUsersCategories(app.UserID);
			// The handler is attached only while the categories are read, so vocabulary reported
			// during the loop lands in this dialog; it is detached after the loop.
			app.OnEditVokabel += new DALSAVANApp.EditVokabelEventHandler(app_OnEditVokabel);
			foreach (string strCat in strCategories)
			{
				// Categories whose text contains "{gp}" or the trimmed localized string for key
				// 141 are left out of both trees.
				if (strCat.IndexOf("{gp}")==-1 && strCat.IndexOf(app.MultiLanguage["141"].ToString().Trim())==-1)
				{
					TreeNode tnode = new TreeNode(strCat);
					treeView1.Nodes.Add(tnode);
					
					TreeNode tnode2 = new TreeNode(strCat);
					treeView2.Nodes.Add(tnode2);
					// Each vocabulary read here is reported through OnEditVokabel and placed under
					// the matching node by app_OnEditVokabel.
					app.ReadAllVokabelsFromCategorie(strCat);
				}
			}
			app.OnEditVokabel -= new DALSAVANApp.EditVokabelEventHandler(app_OnEditVokabel);
		}

		private void app_OnEditVokabel(DALSAVAN.EventsArgs.EAEditVokabels args)
		{
			// Only treeView1 receives vocabulary nodes; treeView2 starts with empty categories.
			NodeToNode(args, treeView1);
			vokabels.Add(args.Vokabel);
		}

		private void NodeToNode(DALSAVAN.EventsArgs.EAEditVokabels args, TreeView treeView)
		{
			foreach (TreeNode tn in treeView.Nodes)
			{
				if (tn.Text==args.Vokabel.Categorie)
				{
					string str = args.Vokabel.Question + " / " + args.Vokabel.Answer;
					
					if (ckMarksShow.Checked)
					{
						str = str + " { F" + args.Vokabel.Tray.ToString() + " } ";
						// Example: question "Haus", answer "house", tray 2, mark "1" gives "Haus /
						// house { F2 }  { N1 }"; a mark starting with "o" gets a space after N.
						str += args.Vokabel.Mark.StartsWith("o") ? " { N " + args.Vokabel.Mark.Trim() + " }" : " { N" + args.Vokabel.Mark.Trim() + " }";
					}
					TreeNode tnode = new TreeNode(str);
					// The ID goes in Tag; category nodes keep a null Tag, which is how dragging,
					// double-clicking and saving tell categories from vocabulary.
					tnode.Tag = args.Vokabel.ID;
					tn.Nodes.Add(tnode);
				}
			}
		}

		private void FillListView(string Categorie)
		{
			livVokabels.Items.Clear();
			
			foreach (DALSAVAN.Vokabel.NORRELIXVokabel vok in vokabels)
			{
				// Aktive Vokabel hinzufügen
				if (vok.Categorie == Categorie)
				{
					// Column order is ID, tray, question, answer, mark, category; the drop code
					// reads SubItems 0, 2, 3 and 5 by these positions.
					ListViewItem Lvi = livVokabels.Items.Add(vok.ID.ToString());
					Lvi.SubItems.Add(vok.Tray.ToString());
					Lvi.SubItems.Add(vok.Question);
					Lvi.SubItems.Add(vok.Answer);
					Lvi.SubItems.Add(vok.Mark);

					Lvi.SubItems.Add(vok.Categorie);
				}

			}
		}
		private void treeView_DragDrop(object sender, DragEventArgs e) 
		{
			// The OK button appears after the first drop, even one that changes nothing.
			btnOk.Visible = true;

			// Any sender that is not exactly a TreeView is taken to be the list view.
			if (sender.GetType() != typeof(TreeView))
			{
				// The target category comes from the first row's category column, so an empty list
				// has no target and the drop is ignored.
				if (livVokabels.Items.Count == 0)
					return;

				String parentNode;

				parentNode = livVokabels.Items[0].SubItems[5].Text;

				TreeNode parentTreeNode = null;
				// search with which node should be drag and drop
				foreach (TreeNode pNode in treeView1.Nodes)
				{
					if (pNode.Text == parentNode)
					{
						parentTreeNode = pNode;
						break;
					}
				}

				// Only a dragged tree node is handled here; a list row dropped on the list yields
				// null and the drop is ignored.
				TreeNode newNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				if (newNode == null || parentTreeNode == null)
					return;
				// A clone goes under the target category and then the original is removed from its
				// old place.
				parentTreeNode.Nodes.Add((TreeNode) newNode.Clone());
			
				parentTreeNode.Expand();
				newNode.Remove();


				// Kategorie der Vokabel ändern:
				foreach (DALSAVAN.Vokabel.NORRELIXVokabel vok in vokabels)
				{
					if (vok.ID.ToString() == newNode.Tag.ToString())
					{
						vok.Categorie=parentNode;
						break;
					}
				}
				// The list is refilled so the moved entry appears with its new category.
				FillListView(parentNode);

			}
			else // Alle andern die TreeViews
			{
				// Translate destinations to proper coordinate system
				Point destination = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

				// Determines what Node in the treeview we are working with
				TreeNode destinationNode = ((TreeView)sender).GetNodeAt(destination);
				// A drop on empty space below the nodes hits no node and is ignored.
				if (destinationNode == null)
					return;
		
				// Now we are able to determine wheter we are working with a Node, or a SubNode
				// because we have the selective node, thus we can get its parent and compare it
				// to that of the destinationNode
				TreeNode parentNode = (destinationNode.Parent != null) ? destinationNode.Parent : destinationNode;
         
				// This is our drop action. First we update the data model
				if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
				{     
					TreeNode newNode = (TreeNode) e.Data.GetData("System.Windows.Forms.TreeNode");

					// The tree that did not receive the drop is updated first so both trees show
					// the vocabulary under the same category.
					foreach (Control c in this.Controls)
					{
						if (c.GetType() == typeof(TreeView))
						{
							TreeView tv = (TreeView)c;
							if (tv.Name != parentNode.TreeView.Name)
							{
								foreach (TreeNode pnTv in tv.Nodes)
								{
									//	Node removed from the array of objects
									foreach (TreeNode tn in pnTv.Nodes)
									{
										// Any node with the same ID is removed from every category
										// of the other tree before the clone is added under the
										// matching category.
										if (tn.Tag.ToString().Trim() == newNode.Tag.ToString().Trim())
										{
											tn.Remove();
											break;
										}
											
									}
									if (pnTv.Text == parentNode.Text)
									{
										// Destination node added to the array of objects
										pnTv.Nodes.Add((TreeNode)newNode.Clone());
										pnTv.Expand();
										// Kategorie der Vokabel ändern:
										foreach (DALSAVAN.Vokabel.NORRELIXVokabel vok in vokabels)
										{
											if (vok.ID.ToString() == newNode.Tag.ToString())
											{
												vok.Categorie=pnTv.Text;
												FillListView(pnTv.Text);
												break;
											}
										}
									}
								}
							}
						}
					}

					// Destination node added to the array of objects
					parentNode.Nodes.Add((TreeNode)newNode.Clone());
					// Then the receiving tree gets its own clone and the dragged original is
					// removed, which also covers a move inside one tree.
					parentNode.Expand();
					// Node removed from the array of objects
					newNode.Remove();
				}
				else // ANDERN DIE ListView !!!
				{
					// A list drag moves every selected row, not only the one that was dragged.
					ListViewItem livItem = (ListViewItem) e.Data.GetData("System.Windows.Forms.ListViewItem");
					foreach (ListViewItem li in livItem.ListView.SelectedItems)
					{
						// Only treeView1 is searched for the old node; the new node gets plain
						// question / answer text without tray or mark.
						foreach (TreeNode pnTv in treeView1.Nodes)
						{
							//	Node removed from the array of objects
							if (pnTv.Nodes.Count>0)
							{
								foreach (TreeNode tn in pnTv.Nodes)
								{
									if (li.Text == tn.Tag.ToString())
									{
										tn.Remove();
										break;
									}
								}
							}
						}
						// Kategorie der Vokabel ändern:
						foreach (DALSAVAN.Vokabel.NORRELIXVokabel vok in vokabels)
						{
							if (vok.ID.ToString() == li.SubItems[0].Text)
							{
								vok.Categorie=parentNode.Text;
								break;
							}
						}

						TreeNode tnode = new TreeNode(li.SubItems[2].Text + " / " + li.SubItems[3].Text);
						tnode.Tag = li.SubItems[0].Text;
						parentNode.Nodes.Add(tnode);
						parentNode.Expand();
						li.Remove();
					}
				}
			} // End of Alle andern TreeViews
		} // End of Private void treeView_DragDrop(object sender, DragEventArgs e) 

		private void treeView_DragEnter(object sender, DragEventArgs e) 
		{
			// The Move effect is shown over any of the three controls, whatever is being dragged.
			e.Effect = DragDropEffects.Move;
		}

		private void treeView_ItemDrag(object sender, ItemDragEventArgs e) 
		{
			if (sender.GetType() == typeof(TreeView))
			{
				//Set the drag node and initiate the DragDrop		
				TreeNode node = (TreeNode)e.Item;
				// Only vocabulary nodes, which carry a Tag, can be dragged; category nodes cannot.
				if ((node != null) && (node.Tag != null)) 
				{
					DoDragDrop(e.Item,DragDropEffects.Move);
				}
			}
			else
			{
				//Set the drag node and initiate the DragDrop		
				ListViewItem node = (ListViewItem)e.Item;
				if (node != null) 
				{
					DoDragDrop(e.Item, DragDropEffects.Move);
				}
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			Inputbox ibox = new Inputbox(app.MultiLanguage["410"].ToString(), app.MultiLanguage["447"].ToString());
			DialogResult Result = ibox.ShowDialog();

			try
				{
				if (Result == DialogResult.OK)
				{
							// the stored categories and those made in this dialog so far
							foreach (string cat3 in app.ReadUsersCategories(app.UserID).Concat(treeView1.Nodes.Cast<TreeNode>().Select(node => node.Text)))
							{
								// The comparison is exact and case-sensitive against the trimmed
								// input.
								if (cat3 == ibox.Input.ToString().Trim())
								{
									SelfMsgBox sMbox = new SelfMsgBox(app.MultiLanguage["446"].ToString(), app.MultiLanguage["445"].ToString(), Buttons.OK, Icons.Warning, app.MultiLanguage["275"].ToString(), app.MultiLanguage["274"].ToString(), app.MultiLanguage["273"].ToString(), app.MultiLanguage["276"].ToString());
									sMbox.ShowDialog();
									// Throwing leaves the loop and skips adding the category; the
									// empty catch below absorbs it.
									throw new Exception();
								}
							}

							// A new category is added empty to both trees; since saving walks only
							// child nodes, it is stored only through vocabulary moved into it.
							TreeNode tnode = new TreeNode(ibox.Input.ToString().Trim());
							TreeNode tnode2 = new TreeNode(ibox.Input.ToString().Trim());

							treeView1.Nodes.Add(tnode);
							treeView2.Nodes.Add(tnode2);

					} 
				} 
			catch(Exception)
			{
			}

		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Every child of treeView1 is updated, moved or not, with its Tag parsed as an int ID
			// and its parent's text as the category.
			foreach (TreeNode cat in treeView1.Nodes)
			{
					foreach (TreeNode node in cat.Nodes)
					{
						app.UpdateVokabel(Convert.ToInt32(node.Tag.ToString()), cat.Text);
					}
				
			}
			System.Threading.Thread.Sleep(250);
			this.Cursor = Cursors.Default;
			Close();
		}

		private void ckMarksShow_CheckedChanged(object sender, System.EventArgs e)
		{
			// The trees are rebuilt so node texts gain or lose the tray and mark parts.
			LoadNodes();		
		}


		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (sender.GetType() == typeof(TreeView))
			{
				TreeView tv = (TreeView)sender;
				// Only an expanded category node, which has no Tag, fills the list.
				if (tv.SelectedNode != null && tv.SelectedNode.Tag == null && tv.SelectedNode.IsExpanded)
				{
					this.FillListView(tv.SelectedNode.Text);
				}
			}
		}

		/// <summary>
		/// Clicking a new column sorts ascending; clicking the same column again gives descending,
		/// then no sorting with sortColumn reset to 0. Example: three clicks on column 2 give
		/// ascending, descending, none; a fourth click sorts ascending again.
		/// </summary>
		private void livVokabels_ColumnClick(object sender, ColumnClickEventArgs e)
		{	
			// the user is aksing to change the sorting order
			if(sortColumn == e.Column)
			{
				if(livVokabels.Sorting == SortOrder.Ascending)
				{
					livVokabels.Sorting = SortOrder.Descending;
				}
				else
				{
					sortColumn = 0;
					livVokabels.Sorting = SortOrder.None;
				}
			}    
			else
			{
				// new column so reset
				sortColumn = e.Column;
				livVokabels.Sorting = SortOrder.Ascending;
			}

			// Column 0 drops the custom comparer; other columns hand the order and column index to
			// Sorter.
			if(e.Column == 0)
				livVokabels.ListViewItemSorter = null;
			else
				livVokabels.ListViewItemSorter =
					new Sorter(livVokabels.Sorting, sortColumn);

			// change the column headings
			for(int i = 0 ; i < livVokabels.Columns.Count ; ++i)
				livVokabels.Columns[i].Text = columnValue[i];

			livVokabels.Columns[e.Column].Text = GetColumnString(e.Column, livVokabels.Sorting);

			livVokabels.Sort();
		}

		string GetColumnString(int columnIndex, SortOrder so)
		{
			// None returns the plain text; ascending adds the up arrow, descending the down arrow.
			if(so == SortOrder.None)
				return columnValue[columnIndex];

			if(so == SortOrder.Ascending)
				return columnValue[columnIndex] + arrowUp;

			if(so == SortOrder.Descending)
				return columnValue[columnIndex] + arrowDown;

			// default
			return columnValue[columnIndex];
		}
	}
}
