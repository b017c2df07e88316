/*
 * Fetches the calendar items for one month; arguments are month first, then year.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Connected.Core.Models.CalendarItems;

namespace Connected.Core.Services.CalendarItems
{
	public interface ICalendarItemService
	{
		#region Methods

		Task<List<CalendarItem>> GetCalendarItems(int month, int year);

		#endregion Methods
	}
}
