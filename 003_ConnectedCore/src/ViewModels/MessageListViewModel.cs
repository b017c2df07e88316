/*
 * Keeps a paged list of messages fetched from the message data service, twenty per page, and opens
 * a chosen message's URL in OnlineViewModel. Init loads the first page, LoadMoreMessages appends
 * the next page using the current count as the skip, and ReloadMessages empties the list and
 * starts again from zero. All three paths go through LoadMessages, which merges the fetched page
 * into the list, sorts it newest first and then clears both loading flags and the overlay.
 * LoadMoreMessages and the reload command do nothing while either loading flag is set, and paging
 * stops once a page comes back empty.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Acr.MvvmCross.Plugins.UserDialogs;

using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

using Connected.Core.Enums;
using Connected.Core.Models.Messages;
using Connected.Core.Services.Messages;
using Connected.Core.Messages;

namespace Connected.Core.ViewModels
{
    public class MessageListViewModel : BaseMvxViewModel
    {
        #region Constructors

        public MessageListViewModel(IUserDialogService userDialogService, IMvxMessenger mvxMessenger, IMessageDataService messageDataService)
            : base(userDialogService, mvxMessenger, true)
        {
            _messageDataService = messageDataService;
        }

        #endregion

        #region Fields

        private readonly IMessageDataService _messageDataService;

        /// <summary>
        /// Starts as an empty list rather than null, so the Count checks in Init and
        /// LoadMoreMessages work before the first fetch.
        /// </summary>
        private List<Core.Models.Messages.Message> _items = new List<Core.Models.Messages.Message>();

        /// <summary>
        /// Page size for every fetch, and also the minimum list size at which LoadMoreMessages will
        /// ask for another page.
        /// </summary>
        private const int MessageCountToLoad = 20;
        /// <summary>
        /// Set by LoadMessages when a page is empty while the list already holds items; only the
        /// reload command clears it.
        /// </summary>
        private bool allMessagesLoaded;

        private Message _selectedMessage;
        private MvxCommand _reloadMessages;
        private MvxCommand<Message> _viewMessageCommand;
        private MvxCommand _dataRequestedCommand;

        private bool _isLoadingMessages;
        private bool _isReLoadingMessages;
        private string _reloadMessagesMessage = "Ophalen nieuwe berichten";

        #endregion

        #region Properties

        /// <summary>
        /// Only assigning a new list raises a change notification; editing the list in place raises
        /// none.
        /// </summary>
        public List<Core.Models.Messages.Message> Messages
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Messages);
            }
        }

        /// <summary>
        /// A null value is ignored, so clearing the selection keeps the previous message and does
        /// not navigate.
        /// </summary>
        public Message SelectedMessage
        {
            set 
            {
                if (value != null)
                {
                    _selectedMessage = value;
                    ShowViewModel<OnlineViewModel>(new WebViewParameters()
                    {
                        Title = "Bericht",
                        UrlToShow = value.URL,
                        HideTitleWhenPossible = true,
                        OptionalLoadingMessage = "Bericht laden",
                        OptionalTitleIconType = TitleIconType.Message
                    });
                }
            }
            get
            {
                return _selectedMessage;
            }
        }

        public MvxCommand ReloadMessages
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                return _reloadMessages ??
                      (_reloadMessages = new MvxCommand(RefreshMessagesCommand));
            }
        }

        public MvxCommand<Message> ViewMessageCommand
        {
            get
            {
                return _viewMessageCommand ??
                      (_viewMessageCommand = new MvxCommand<Message>(ViewMessageCommandExecute));
            }
        }

        private void ViewMessageCommandExecute(Message message)
        {
            ShowViewModel<OnlineViewModel>(new WebViewParameters() { Title = "Bericht", UrlToShow = message.URL, HideTitleWhenPossible = true, OptionalLoadingMessage = "Bericht laden", OptionalTitleIconType = TitleIconType.Message });
        }

        private void RefreshMessagesCommand()
        {
            // The flag is set before the fetch starts, so a second reload or a load-more while
            // this one runs is skipped.
            if (!IsReLoadingMessages && !IsLoadingMessages)
            {
                IsReLoadingMessages = true;

                // The list is emptied before the fetch, so LoadMessages merges page zero into
                // nothing, and the end flag is reset so paging can resume.
                Messages = new List<Message>();
                allMessagesLoaded = false;

                LoadMessages(0, MessageCountToLoad);
            }
        }

        public MvxCommand DataRequestedCommand
        {
            get
            {
                return _dataRequestedCommand ??
                      (_dataRequestedCommand = new MvxCommand(LoadMoreMessages));
            }
        }
        #endregion

        #region booleans

        public bool IsLoadingMessages
        {
            set
            {
                _isLoadingMessages = value;
                RaisePropertyChanged(() => IsLoadingMessages);
            }
            get
            {
                return _isLoadingMessages;
            }
        }

        public bool IsReLoadingMessages
        {
            set
            {
                _isReLoadingMessages = value;
                RaisePropertyChanged(() => IsReLoadingMessages);
            }
            get
            {
                return _isReLoadingMessages;
            }
        }

        public string ReloadMessagesMessage
        {
            set
            {
                _reloadMessagesMessage = value;
                RaisePropertyChanged(() => ReloadMessagesMessage);
            }
            get
            {
                return _reloadMessagesMessage;
            }
        }
        #endregion

        public async void Init() 
        {
            // A list with one or zero items counts as not yet loaded and triggers the first page.
            if (Messages == null || Messages.Count <= 1)
            {
                ShowOverLayWithMessage("Berichten laden...");
                IsLoadingMessages = true;
                LoadMessages(0, MessageCountToLoad);
            }     
        }

        public async void LoadMoreMessages()
        {
            var currentCount = Messages.Count;
            // With 40 items this is true and the next fetch skips 40; with 15 items it is false
            // because the last page was already short; with 0 items it is false.
            var loadMore = (currentCount != 0) && !(currentCount < MessageCountToLoad);
            
            if (!IsReLoadingMessages && !IsLoadingMessages)
            {
                if (loadMore && !allMessagesLoaded)
                {
                    IsLoadingMessages = true;
                    ShowOverLayWithMessage("Berichten laden...");
                    LoadMessages(currentCount, MessageCountToLoad);
                }
            }
        }

        private async void LoadMessages(int skip, int take)
        {
            // A null result leaves the list as it was, but the flags and overlay are still reset
            // below.
            var messages = await _messageDataService.GetMessages(skip, take);

            if (messages != null)
            {
                // An empty first page does not set the end flag, because the list is still empty.
                if (messages.Count == 0 && Messages.Count > 0)
                {
                    allMessagesLoaded = true;
                }

                // For example, 20 existing items plus a page of 20 give 40 items sorted descending
                // by SendDateTimeType before the new list is assigned.
                var combinedMessages = Messages.Concat(messages).OrderByDescending(x => x.SendDateTimeType).ToList();
                Messages = combinedMessages;
            }

            // Both flags are cleared whichever path started the load.
            IsReLoadingMessages = false;
            IsLoadingMessages = false;
            HideOverLay();
        }

        #region MessageHandler

        /// <summary>
        /// Null ids and ids of zero or less are ignored; SingleOrDefault throws if more than one
        /// message has the id.
        /// </summary>
        private void DeleteMessageFromList(int? deletedMessageId)
        {
            if (!deletedMessageId.HasValue)
                return;

            if (Messages.Any() && deletedMessageId > 0)
            {
                var messageToRemove = Messages.SingleOrDefault(x => x.MessageId == deletedMessageId);
                if (messageToRemove != null)
                {
                    Messages.Remove(messageToRemove);
                }
            }
        }
        #endregion
    }
}
