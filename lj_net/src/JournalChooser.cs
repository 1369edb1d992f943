/*
 * Shows a checklist of journals sorted by name, each ticked as the caller's table says. It hands
 * back a new table holding the user's ticks. Enter and Escape both press OK, which closes the form
 * with DialogResult.OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace lj_net
{
	/// <summary>
	/// Lets the user choose the journals a post goes to. "&lt;default&gt;" is the user's own.
	/// </summary>
	public class JournalChooser : Form
	{
		private System.Windows.Forms.CheckedListBox journalBox;
		private System.Windows.Forms.Button okBttn;

		/// <param name="journals">Journal name to chosen (bool).</param>
		public JournalChooser(Hashtable journals)
		{
			InitializeComponent();
			ArrayList names = new ArrayList(journals.Keys);
			names.Sort();
			// Convert.ToBoolean accepts a bool or a string such as "True", and a null value reads
			// as false.
			foreach (string name in names)
				journalBox.Items.Add(name, Convert.ToBoolean(journals[name]));
		}

		/// <summary>
		/// The same journals, each with the user's choice.
		/// </summary>
		public Hashtable GetJournals()
		{
			Hashtable journals = new Hashtable();
			for (int i = 0; i < journalBox.Items.Count; i++)
				journals[journalBox.Items[i]] = journalBox.GetItemChecked(i);
			return journals;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.journalBox = new System.Windows.Forms.CheckedListBox();
			this.okBttn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.journalBox.CheckOnClick = true;
			this.journalBox.Location = new System.Drawing.Point(8, 8);
			this.journalBox.Size = new System.Drawing.Size(184, 124);
			this.journalBox.TabIndex = 0;
			this.okBttn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBttn.Location = new System.Drawing.Point(117, 138);
			this.okBttn.Size = new System.Drawing.Size(75, 23);
			this.okBttn.TabIndex = 1;
			this.okBttn.Text = "OK";
			this.AcceptButton = this.okBttn;
			this.CancelButton = this.okBttn;
			this.ClientSize = new System.Drawing.Size(200, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.journalBox, this.okBttn });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "JournalChooser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Journals";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
