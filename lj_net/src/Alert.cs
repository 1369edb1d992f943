/*
 * Pops up a topmost notice with no taskbar button near the bottom-right of the primary screen,
 * showing a message and, when the URL is non-empty, a link to it. The constructor shows the window
 * and starts an 8-second timer. The timer tick and clicks on the form or the message share one
 * handler, which stops the timer and closes the window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace lj_net
{
	/// <summary>
	/// A small window near the tray that shows a message, with a link when a URL is given. It
	/// shows itself when created, closes when clicked and by itself after a few seconds.
	/// </summary>
	public class Alert : Form
	{
		private System.Windows.Forms.Label message;
		private System.Windows.Forms.LinkLabel link;
		private System.Windows.Forms.Timer closeTimer;
		private System.ComponentModel.IContainer components;

		private string url;

		public Alert(string text, string url)
		{
			this.url = url;
			InitializeComponent();
			message.Text = text;
			link.Text = url;
			link.Visible = url.Length > 0;

			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			// Sits 8 pixels in from the right and bottom of the working area, which leaves out the
			// taskbar.
			Location = new Point(screen.Right - Width - 8, screen.Bottom - Height - 8);
			Show();
			closeTimer.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.message = new System.Windows.Forms.Label();
			this.link = new System.Windows.Forms.LinkLabel();
			this.closeTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			this.message.Location = new System.Drawing.Point(8, 8);
			this.message.Size = new System.Drawing.Size(264, 44);
			this.message.Click += new System.EventHandler(this.Alert_Click);
			this.link.Location = new System.Drawing.Point(8, 56);
			this.link.Size = new System.Drawing.Size(264, 16);
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			this.closeTimer.Interval = 8000;
			this.closeTimer.Tick += new System.EventHandler(this.Alert_Click);
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(280, 80);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.message, this.link });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Alert";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "LJ.NET";
			this.TopMost = true;
			this.Click += new System.EventHandler(this.Alert_Click);
			this.ResumeLayout(false);
		}
		#endregion

		private void Alert_Click(object sender, System.EventArgs e)
		{
			closeTimer.Stop();
			Close();
		}

		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The window closes whether the start works or not; the error text comes from Logon's
			// resources.
			try
			{
				Process.Start(url);
			}
			catch (System.ComponentModel.Win32Exception E)
			{
				MessageBox.Show(new ResourceManager(typeof(Logon)).GetString("error_start_wb") + ": " + E.Message);
			}
			Close();
		}
	}
}
