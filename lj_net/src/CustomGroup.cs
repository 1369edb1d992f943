using System;
using System.Collections;
using System.Windows.Forms;

namespace lj_net
{
	/// <summary>
	/// Lets the user choose the friend groups that may read a post with custom security.
	/// </summary>
	public class CustomGroup : Form
	{
		public System.Windows.Forms.CheckedListBox Groups;
		private System.Windows.Forms.Button okBttn;
		private System.Windows.Forms.Button cancelBttn;

		/// <summary>
		/// The allow mask to start from: the groups whose bit is set are checked.
		/// </summary>
		public int gmask;

		/// <summary>
		/// Group name to its bit in the allow mask, 1 &lt;&lt; group id.
		/// </summary>
		public Hashtable friendGroups = new Hashtable();

		public CustomGroup()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.Groups = new System.Windows.Forms.CheckedListBox();
			this.okBttn = new System.Windows.Forms.Button();
			this.cancelBttn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.Groups.CheckOnClick = true;
			this.Groups.Location = new System.Drawing.Point(8, 8);
			this.Groups.Size = new System.Drawing.Size(224, 154);
			this.Groups.TabIndex = 0;
			this.okBttn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBttn.Location = new System.Drawing.Point(76, 168);
			this.okBttn.Size = new System.Drawing.Size(75, 23);
			this.okBttn.TabIndex = 1;
			this.okBttn.Text = "OK";
			this.cancelBttn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBttn.Location = new System.Drawing.Point(157, 168);
			this.cancelBttn.Size = new System.Drawing.Size(75, 23);
			this.cancelBttn.TabIndex = 2;
			this.cancelBttn.Text = "Cancel";
			this.AcceptButton = this.okBttn;
			this.CancelButton = this.cancelBttn;
			this.ClientSize = new System.Drawing.Size(240, 200);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.Groups, this.okBttn, this.cancelBttn });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Friend groups";
			this.Load += new System.EventHandler(this.CustomGroup_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Lists the user's friend groups in their sort order.
		/// </summary>
		private void CustomGroup_Load(object sender, System.EventArgs e)
		{
			Hashtable h = LiveJournal.GetFriendGroups();
			SortedList sorted = new SortedList();
			int max = Convert.ToInt32(h["frgrp_maxnum"]);
			for (int id = 1; id <= max; id++)
			{
				string prefix = "frgrp_" + id.ToString() + "_";
				if (!h.ContainsKey(prefix + "name"))
					continue;
				sorted.Add(Convert.ToInt32(h[prefix + "sortorder"]) * 64 + id, id);
			}
			Groups.Items.Clear();
			friendGroups.Clear();
			foreach (int id in sorted.Values)
			{
				string name = h["frgrp_" + id.ToString() + "_name"].ToString();
				int bit = 1 << id;
				friendGroups[name] = bit;
				Groups.Items.Add(name, (gmask & bit) != 0);
			}
		}
	}
}
