// Stand-in for the outside DatePicker control that the journal manager uses, which no registry
// serves. It is built on Mono's own MonthCalendar.
using System;

namespace System.Windows.Forms
{
	/// <summary>
	/// A calendar to pick one day from, with days that can be shown in bold.
	/// </summary>
	public class DatePicker : UserControl
	{
		private MonthCalendar calendar;
		private bool visibleNoneButton;

		/// <summary>
		/// Raised when the user picks another day.
		/// </summary>
		public event EventHandler DateChanged;

		public DatePicker()
		{
			calendar = new MonthCalendar();
			calendar.MaxSelectionCount = 1;
			// Mono's calendar lays its days out only once it is given a font of its own.
			calendar.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8F);
			calendar.DateSelected += new DateRangeEventHandler(calendar_DateSelected);
			calendar.MouseDown += new MouseEventHandler(calendar_MouseDown);
			Controls.Add(calendar);
		}

		public DateTime Value
		{
			get { return calendar.SelectionStart; }
			set { calendar.SetDate(value); }
		}

		/// <summary>
		/// Kept for the callers; the calendar has no "none" day to show a button for.
		/// </summary>
		public bool VisibleNoneButton
		{
			get { return visibleNoneButton; }
			set { visibleNoneButton = value; }
		}

		/// <summary>
		/// The days shown in bold; null clears them.
		/// </summary>
		public DateTime[] BoldDates
		{
			get { return calendar.BoldedDates; }
			set { calendar.BoldedDates = value != null ? value : new DateTime[0]; }
		}

		/// <summary>
		/// Redraws the calendar with the current bold days.
		/// </summary>
		public void RefreshCalendar()
		{
			calendar.UpdateBoldedDates();
			calendar.Refresh();
		}

		private void calendar_DateSelected(object sender, DateRangeEventArgs e)
		{
			if (DateChanged != null)
				DateChanged(this, EventArgs.Empty);
		}

		private void calendar_MouseDown(object sender, MouseEventArgs e)
		{
			OnClick(e);
		}
	}
}
