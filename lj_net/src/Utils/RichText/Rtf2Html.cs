using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;

namespace lj_net.Utils.RichText
{
	/// <summary>
	/// Turns the RTF of the post box into the HTML that is posted in formatted mode.
	/// </summary>
	public class Rtf2Html
	{
		private Rtf2Html() {}

		/// <summary>
		/// Character formatting of one RTF group. A group starts with a copy of its parent's.
		/// </summary>
		private class State
		{
			public bool Bold, Italic, Underline, Strike, Skip;
			public int Font = -1, Size = -1, Color;
			public string Destination = string.Empty;

			public State Copy()
			{
				return (State)MemberwiseClone();
			}
		}

		/// <summary>
		/// Converts RTF to HTML: bold, italic, underline and strike-through become b, i, u and s;
		/// a face, size or colour that differs from the text's first one becomes a font tag;
		/// paragraph and line ends become line breaks. Groups that hold no text (font and colour
		/// tables, pictures, information) are read or skipped.
		/// </summary>
		public static string Convert(string rtf)
		{
			Hashtable fonts = new Hashtable();
			ArrayList colors = new ArrayList();
			Stack groups = new Stack();
			State state = new State();
			State open = new State();
			StringBuilder html = new StringBuilder();
			StringBuilder fontName = new StringBuilder();
			int baseFont = -1, baseSize = -1, fontNumber = 0, skipChars = 0, unicodeSkip = 1;
			int red = 0, green = 0, blue = 0;
			bool started = false, unicode;

			int i = 0;
			while (i < rtf.Length)
			{
				char c = rtf[i];
				string text = null;
				unicode = false;
				if (c == '{')
				{
					groups.Push(state);
					state = state.Copy();
					i++;
				}
				else if (c == '}')
				{
					if (groups.Count == 0)
						break;
					state = (State)groups.Pop();
					i++;
				}
				else if (c == '\\')
				{
					i++;
					if (i >= rtf.Length)
						break;
					c = rtf[i];
					if (c == '\\' || c == '{' || c == '}')
					{
						text = c.ToString();
						i++;
					}
					else if (c == '\'')
					{
						text = Encoding.GetEncoding(1252).GetString(new byte[] { System.Convert.ToByte(rtf.Substring(i + 1, 2), 16) });
						i += 3;
					}
					else if (c == '*')
					{
						state.Skip = true;
						i++;
					}
					else if (!Char.IsLetter(c))
					{
						// Other control symbols, such as \~ or \-, carry no text here.
						i++;
					}
					else
					{
						int start = i;
						while (i < rtf.Length && Char.IsLetter(rtf[i]))
							i++;
						string word = rtf.Substring(start, i - start);
						start = i;
						if (i < rtf.Length && rtf[i] == '-')
							i++;
						while (i < rtf.Length && Char.IsDigit(rtf[i]))
							i++;
						bool hasParam = i > start;
						int param = hasParam ? Int32.Parse(rtf.Substring(start, i - start), CultureInfo.InvariantCulture) : 1;
						if (i < rtf.Length && rtf[i] == ' ')
							i++;

						switch (word)
						{
							case "fonttbl": case "colortbl":
								state.Destination = word;
								break;
							case "stylesheet": case "info": case "pict": case "header": case "footer":
							case "footnote": case "object": case "field": case "fldinst":
								state.Skip = true;
								break;
							case "f":
								if (state.Destination == "fonttbl")
									fontNumber = param;
								else
									state.Font = param;
								break;
							case "fs": state.Size = param; break;
							case "cf": state.Color = param; break;
							case "b": state.Bold = param != 0; break;
							case "i": state.Italic = param != 0; break;
							case "ul": state.Underline = param != 0; break;
							case "ulnone": state.Underline = false; break;
							case "strike": state.Strike = param != 0; break;
							case "plain":
								state.Bold = state.Italic = state.Underline = state.Strike = false;
								state.Color = 0;
								break;
							case "red": red = param; break;
							case "green": green = param; break;
							case "blue": blue = param; break;
							case "par": case "line":
								text = "\n";
								break;
							case "tab": text = "\t"; break;
							case "uc": unicodeSkip = param; break;
							case "u":
								text = ((char)(param < 0 ? param + 65536 : param)).ToString();
								unicode = true;
								break;
						}
					}
				}
				else if (c == '\r' || c == '\n')
				{
					i++;
				}
				else
				{
					if (state.Destination == "colortbl" && c == ';')
					{
						colors.Add(Color.FromArgb(red, green, blue));
						red = green = blue = 0;
					}
					else if (state.Destination == "fonttbl" && c == ';')
					{
						fonts[fontNumber] = fontName.ToString().Trim();
						fontName.Length = 0;
					}
					else if (state.Destination == "fonttbl")
						fontName.Append(c);
					else
						text = c.ToString();
					i++;
				}

				if (text == null)
					continue;
				// After \uN the next characters are its stand-in for readers without Unicode.
				if (skipChars > 0 && !unicode && text != "\n")
				{
					skipChars--;
					continue;
				}
				if (unicode)
					skipChars = unicodeSkip;
				if (state.Skip || state.Destination.Length > 0)
					continue;
				if (!started)
				{
					// The first text sets the face and size that need no font tag.
					baseFont = state.Font;
					baseSize = state.Size;
					started = true;
				}
				if (text == "\n")
				{
					CloseTags(html, open);
					open = new State();
					html.Append("<br />");
					continue;
				}
				if (!SameFormat(state, open))
				{
					CloseTags(html, open);
					open = state.Copy();
					OpenTags(html, open, fonts, colors, baseFont, baseSize);
				}
				html.Append(HttpUtility.HtmlEncode(text));
			}
			CloseTags(html, open);

			string result = html.ToString();
			// The box ends its text with paragraph marks, which need no break.
			while (result.EndsWith("<br />"))
				result = result.Substring(0, result.Length - 6);
			return result;
		}

		/// <summary>
		/// The HTML font size, 1 to 7, for a size in points.
		/// </summary>
		public static int ToHtmlFontSize(int points)
		{
			int[] limits = { 8, 10, 12, 14, 18, 24 };
			for (int size = 0; size < limits.Length; size++)
			{
				if (points <= limits[size])
					return size + 1;
			}
			return 7;
		}

		private static bool SameFormat(State a, State b)
		{
			return a.Bold == b.Bold && a.Italic == b.Italic && a.Underline == b.Underline && a.Strike == b.Strike
				&& a.Font == b.Font && a.Size == b.Size && a.Color == b.Color;
		}

		private static void OpenTags(StringBuilder html, State s, Hashtable fonts, ArrayList colors, int baseFont, int baseSize)
		{
			string font = string.Empty;
			if (s.Font != baseFont && fonts.ContainsKey(s.Font))
				font += " face=\"" + HttpUtility.HtmlAttributeEncode((string)fonts[s.Font]) + "\"";
			if (s.Size != baseSize && s.Size > 0)
				font += " size=\"" + ToHtmlFontSize(s.Size / 2) + "\"";
			if (s.Color > 0 && s.Color < colors.Count)
			{
				Color color = (Color)colors[s.Color];
				font += String.Format(" color=\"#{0:x2}{1:x2}{2:x2}\"", color.R, color.G, color.B);
			}
			if (font.Length > 0)
			{
				html.Append("<font" + font + ">");
				TagCounts.Font = true;
			}
			if (s.Bold) html.Append("<b>");
			if (s.Italic) html.Append("<i>");
			if (s.Underline) html.Append("<u>");
			if (s.Strike) html.Append("<s>");
		}

		private static void CloseTags(StringBuilder html, State s)
		{
			if (s.Strike) html.Append("</s>");
			if (s.Underline) html.Append("</u>");
			if (s.Italic) html.Append("</i>");
			if (s.Bold) html.Append("</b>");
			while (TagCounts.Font)
			{
				html.Append("</font>");
				TagCounts.Font = false;
			}
			s.Bold = s.Italic = s.Underline = s.Strike = false;
		}
	}
}
