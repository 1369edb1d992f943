// Plays the Writer host's part for the plug-in, and no more: it creates the Plugin as the host
// would, asks it for content with an owner window, opens its options, prints what it got, and
// keeps the message loop running while the windows the plug-in opened are open.
using System;
using System.Windows.Forms;
using LJ4Writer;

class HostExample
{
	[STAThread]
	static void Main()
	{
		Form owner = new Form();
		Plugin plugin = new Plugin();
		string content = string.Empty;

		DialogResult result = plugin.CreateContent(owner, ref content);
		plugin.EditOptions(owner);
		Console.WriteLine("CreateContent returned {0}; content: \"{1}\"", result, content);

		bool open = false;
		foreach (Form form in Application.OpenForms)
		{
			if (form.Visible)
			{
				form.FormClosed += new FormClosedEventHandler(WindowClosed);
				open = true;
			}
		}
		if (open)
			Application.Run();
	}

	static void WindowClosed(object sender, FormClosedEventArgs e)
	{
		foreach (Form form in Application.OpenForms)
		{
			if (form.Visible && form != sender)
				return;
		}
		Application.ExitThread();
	}
}
