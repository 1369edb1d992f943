/*
 * A Writer content-source plugin that, when content is requested, shows a logon dialog if
 * LiveJournal is not logged in, then opens a Manager window once logged in.
 */
using System.Windows.Forms;
using WindowsLive.Writer.Api;
using lj_net;

namespace LJ4Writer
{
	public class Plugin : ContentSource
	{
		private Manager mInstance;
		private Manager ManagerInstance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new Manager();
				}

				return mInstance;
			}
		}

		private Logon lInstance;
		private Logon LogonInstance
		{
			get
			{
				if (lInstance == null)
				{
					lInstance = new Logon();
		}

				return lInstance;
			}
		}

		public override DialogResult CreateContent(IWin32Window dialogOwner, ref string newContent) 
		{
			if (!LiveJournal.LoggedIn)
			{
				LogonInstance.ShowDialog();
			}

			// This is checked again after the dialog, so the Manager opens only if logon
			// succeeded.
			if (LiveJournal.LoggedIn)
			{
				Manager m = new Manager();
				m.Show();
			}

			// Cancel is returned on every path, and newContent is never set.
			return DialogResult.Cancel;
		}

		public override void EditOptions(IWin32Window dialogOwner) { }
	}
}
