/*
 * Shows one calendar item. Init looks the item up again by Id in the cached repository and fills
 * the bindable title and subtitle strings. Start raises ShowLoaderEvent with false for any
 * listening view. MvvmCross calls Init before Start, so the fields are filled before that event
 * fires.
 */
using System;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.MvvmCross.Plugins.Messenger;
using Connected.Core.Services.CalendarItems;

namespace Connected.Core.ViewModels
{
    public class CalendarItemViewModel : BaseMvxViewModel
    {
        private ICalendarItemCachedRepositoryService _calendarItemCachedRepositoryService;

        /// <summary>
        /// Raised from Start; a view subscribes to it to control its loader.
        /// </summary>
        public event EventHandler<ShowLoaderEvent> ShowLoaderEvent;

        public CalendarItemViewModel(
            IUserDialogService dialogService,
            IMvxMessenger mvxMessenger,
            ICalendarItemCachedRepositoryService calendarItemCachedRepositoryService)
            : base(dialogService, mvxMessenger)
        {
            _calendarItemCachedRepositoryService = calendarItemCachedRepositoryService;
        }

        private Models.CalendarItems.CalendarItem _calendarItem;

        private string _title = string.Empty;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string _title2 = string.Empty;
        public string Title2
        {
            get { return _title2; }
            set
            {
                _title2 = value;
                RaisePropertyChanged(() => Title2);
            }
        }

        private string _title3 = string.Empty;
        public string Title3
        {
            get { return _title3; }
            set
            {
                _title3 = value;
                RaisePropertyChanged(() => Title3);
            }
        }

        private string _subTitle1 = string.Empty;
        public string SubTitle1
        {
            get { return _subTitle1; }
            set
            {
                _subTitle1 = value;
                RaisePropertyChanged(() => SubTitle1);
            }
        }

        private string _subTitle2 = string.Empty;
        public string SubTitle2
        {
            get { return _subTitle2; }
            set
            {
                _subTitle2 = value;
                RaisePropertyChanged(() => SubTitle2);
            }
        }

        /// <summary>
        /// Starts at 0, and Init sets it to 1 once the item's fields are filled.
        /// </summary>
        private int _selectedViewIndex = 0;

        public int SelectedViewIndex
        {
            get { return _selectedViewIndex; }
            set
            {
                _selectedViewIndex = value;
                RaisePropertyChanged(() => SelectedViewIndex);
            }
        }

        public async void Init(Models.CalendarItems.CalendarItem calendarItem)
        {



            // Only the Id of the passed item is used; the displayed data comes from the cached
            // repository's copy.
            var id = calendarItem.Id;
            _calendarItem = _calendarItemCachedRepositoryService.GetCalendarItemById(id);

              

           Title = _calendarItem.Title;
            Title2 = _calendarItem.Location;
            // The formats use the current culture. For example, a start of 09:30 and an end of
            // 11:00 give SubTitle2 "van 09:30 tot 11:00", where HH means 24-hour hours.
            SubTitle1 = _calendarItem.StartEventDate.ToString("dddd d MMM. yyyy");
            SubTitle2 = string.Format("van {0} tot {1}",
                _calendarItem.StartEventDate.ToString("HH:mm"),
                _calendarItem.EndEventDate.ToString("HH:mm"));
            Title3 = _calendarItem.Description;
            SelectedViewIndex = 1;
        }

        public override void Start()
        {
            // The null check is needed because the event has no handler until a view subscribes.
            if (ShowLoaderEvent != null)
            {
                ShowLoaderEvent(this, new ShowLoaderEvent(false));
            }
        }
    }
}
