// Stand-in for the Writer host's plug-in API (WindowsLive.Writer.Api), which can't be had here.
// It holds only what the plug-in overrides; the host program itself is not rebuilt.
using System.Windows.Forms;

namespace WindowsLive.Writer.Api
{
	/// <summary>
	/// A source of content that the host asks for new content to insert into a post.
	/// </summary>
	public abstract class ContentSource
	{
		public virtual DialogResult CreateContent(IWin32Window dialogOwner, ref string newContent)
		{
			return DialogResult.Cancel;
		}

		public virtual void EditOptions(IWin32Window dialogOwner) { }
	}
}
