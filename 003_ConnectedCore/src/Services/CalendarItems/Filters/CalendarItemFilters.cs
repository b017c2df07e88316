/*
 * Filters an in-memory list of calendar items, keeping those whose day span overlaps a given date
 * range, and returns the matches as a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Connected.Core.Models.CalendarItems;


namespace Connected.Core.Services.CalendarItems.Filters
{
    public static class CalendarItemFilters
    {
        public static List<CalendarItem> WithDateBetween(this List<CalendarItem> qry, DateTime filterFrom, DateTime filterUntil)
        {
            // Both range ends are cut to midnight so that every comparison below is by calendar
            // day only.
            filterFrom = filterFrom.Date;
            filterUntil = filterUntil.Date;

            // The four clauses keep items lying inside the range, ending in it, starting in it, or
            // spanning it. For example, with a range of the 3rd to the 5th, an item from the 1st
            // to the 4th is kept by the second clause.
            return qry.Where(c => (c.StartEventDate.Date >= filterFrom && c.EndEventDate.Date <= filterUntil) ||
             (c.StartEventDate.Date <= filterFrom && c.EndEventDate.Date <= filterUntil && c.EndEventDate >= filterFrom) ||
             (c.StartEventDate.Date >= filterFrom && c.StartEventDate.Date <= filterUntil && c.EndEventDate.Date >= filterUntil) ||
             (c.StartEventDate.Date <= filterFrom && c.EndEventDate.Date >= filterUntil)
            ).ToList();
        }
    }
}
