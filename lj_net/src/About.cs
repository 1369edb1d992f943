/*
 * Shows a fixed-size dialog with the program name and a version line read from
 * LiveJournal.Version; the Close button, Enter and Escape all close it.
 */
using System;
using System.Windows.Forms;

namespace lj_net
{
	/// <summary>
	/// About window: the program's name and version.
	/// </summary>
	public class About : Form
	{
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Button closeBttn;

		public About()
		{
			InitializeComponent();
			versionLabel.Text = "Version " + LiveJournal.Version;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.nameLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.closeBttn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.nameLabel.Location = new System.Drawing.Point(12, 12);
			this.nameLabel.Size = new System.Drawing.Size(276, 24);
			this.nameLabel.Text = "LJ.NET";
			this.versionLabel.Location = new System.Drawing.Point(12, 40);
			this.versionLabel.Size = new System.Drawing.Size(276, 16);
			this.closeBttn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeBttn.Location = new System.Drawing.Point(213, 68);
			this.closeBttn.Size = new System.Drawing.Size(75, 23);
			this.closeBttn.Text = "&Close";
			this.closeBttn.Click += new System.EventHandler(this.closeBttn_Click);
			this.AcceptButton = this.closeBttn;
			this.CancelButton = this.closeBttn;
			this.ClientSize = new System.Drawing.Size(300, 102);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.nameLabel, this.versionLabel, this.closeBttn });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About LJ.NET";
			this.ResumeLayout(false);
		}
		#endregion

		private void closeBttn_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
