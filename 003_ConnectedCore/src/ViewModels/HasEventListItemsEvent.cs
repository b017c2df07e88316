/*
 * Event arguments that report whether the selected day's event list has any items.
 */
using System;

namespace Connected.Core.ViewModels
{
    public class HasEventListItemsEvent : EventArgs
    {
        public bool HasEventListItems
        {
            get; private set;
        }
        public HasEventListItemsEvent(bool hasEventListItems)
        {
            HasEventListItems = hasEventListItems;
        }
    }
}
