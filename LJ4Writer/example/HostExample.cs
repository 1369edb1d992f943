// Plays the Writer host's part for the plug-in, and no more: it creates the Plugin as the host
// would, asks it for content with an owner window, opens its options, prints what it got, and
// keeps the message loop running while what the plug-in opened is there. After a log-on that is
// the program's tray icon as well, so the loop ends when the tray menu's Exit ends it.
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
				open = true;
		}
		if (open)
			Application.Run();
	}
}
