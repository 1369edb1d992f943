// Stand-in for the outside Extended.AdvRichTextBox control, which no registry serves. It is
// Mono's own RichTextBox with the three selection properties that the post window sets, and a
// selection length counted as its Text counts it, which an empty selection also clears in Mono.
using System.Windows.Forms;

namespace Extended
{
	public enum TextAlign
	{
		Left = HorizontalAlignment.Left,
		Right = HorizontalAlignment.Right,
		Center = HorizontalAlignment.Center
	}

	public enum UnderlineColor
	{
		Default
	}

	public enum UnderlineStyle
	{
		None,
		Single
	}

	/// <summary>
	/// A rich text box whose selection also carries an alignment, an underline colour and an
	/// underline style.
	/// </summary>
	public class AdvRichTextBox : RichTextBox
	{
		private UnderlineColor underlineColor = UnderlineColor.Default;
		private UnderlineStyle underlineStyle = UnderlineStyle.Single;

		/// <summary>
		/// Applied to the selected paragraphs through the base box.
		/// </summary>
		public new TextAlign SelectionAlignment
		{
			get { return (TextAlign)base.SelectionAlignment; }
			set { base.SelectionAlignment = (HorizontalAlignment)value; }
		}

		/// <summary>
		/// The selection's length as Text counts it. Mono's box reports each line break in the
		/// selection twice; setting the length stays as Mono's.
		/// </summary>
		public new int SelectionLength
		{
			get { return SelectedText.Length; }
			set { base.SelectionLength = value; }
		}

		/// <summary>
		/// Mono keeps the length last set from code after a click or key empties the selection,
		/// and its SelectionFont reads it; so it is cleared before the handlers run.
		/// </summary>
		protected override void OnSelectionChanged(System.EventArgs e)
		{
			if (SelectedText.Length == 0)
				base.SelectionLength = 0;
			base.OnSelectionChanged(e);
		}

		/// <summary>
		/// Mono's box draws underlines in the text colour only, so the colour is kept for the
		/// selection without changing how it is drawn.
		/// </summary>
		public UnderlineColor SelectionUnderlineColor
		{
			get { return underlineColor; }
			set { underlineColor = value; }
		}

		/// <summary>
		/// The kind of line that underlined text in the selection gets. Mono's box draws only a
		/// single line, which is what every style but None shows as.
		/// </summary>
		public UnderlineStyle SelectionUnderlineStyle
		{
			get { return underlineStyle; }
			set { underlineStyle = value; }
		}
	}
}
