/*
 * Messenger message for a general HTTP failure, optionally carrying the exception that caused it.
 */
using System;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Connected.Core.EventMessaging
{
    public class GeneralHttpExceptionMessage : MvxMessage
    {
        /// <summary>
        /// With this constructor, Exception stays null until it is assigned.
        /// </summary>
        public GeneralHttpExceptionMessage(object sender) : base(sender)
        {
        }

        public GeneralHttpExceptionMessage(object sender, Exception exception) : base(sender)
        {
            Exception = exception;
        }

        public Exception Exception { get; set; }
    }
}
