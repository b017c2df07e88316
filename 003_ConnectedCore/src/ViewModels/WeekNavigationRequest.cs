/*
 * Carries the single date that a week-navigation request refers to.
 */
using System;

namespace Connected.Core.ViewModels
{
    public class WeekNavigationRequest
    {
        public DateTime DateTime { get; set; }
    }
}
