namespace lj_net.Utils.RichText
{
   /// <summary>
   /// Counts open font and span tags. Setting true opens one and false closes one, if any is
   /// open. The getter is true while any remain open.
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
				else if (_font > 0)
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
				else if (_span > 0)
					_span--;
			}
			get	{ return _span != 0; }
		}
    }
}
