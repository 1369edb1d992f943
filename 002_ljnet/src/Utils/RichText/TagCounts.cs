namespace lj_net.Utils.RichText
{
   /// <summary>
   /// Counts open font and span tags. Setting true opens one and false closes one. The getter is
   /// true while any remain open.
   /// </summary>
   internal class TagCounts
    {
		private TagCounts() {}

		private static uint _font;

		public static bool Font
		{
			set
			{
				if (value)
					_font++;
				else
					_font--;
			}
			get	{ return _font != 0; }
		}

		private static uint _span;

		public static bool Span
		{
			set
			{
				if (value)
					_span++;
				else
					_span--;
			}
			get	{ return _span != 0; }
		}
    }
}
