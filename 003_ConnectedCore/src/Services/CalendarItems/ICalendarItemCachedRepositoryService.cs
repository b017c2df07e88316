/*
 * Calendar items are cached by month and year, then looked up by day, month or id, while
 * RequestPending carries a ShowLoaderEvent so views can toggle a loader.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Connected.Core.Models.CalendarItems;
using Connected.Core.ViewModels;

namespace Connected.Core.Services.CalendarItems
{
	public interface ICalendarItemCachedRepositoryService
	{
		#region Methods

		event EventHandler<ShowLoaderEvent> RequestPending;

		/// <summary>
		/// Arguments are month then year here, the reverse of the year-first getters below.
		/// </summary>
		void AddCalendarItems(int month, int year, List<CalendarItem> calendarItems);


        Task<List<CalendarItem>> GetCalendarItemsForDate(int year,int month,int day);

		Task<List<CalendarItem>> GetCalendarItemsForMonth(int year, int month);

		CalendarItem GetCalendarItemById(int id);

		#endregion Methods
	}
}
