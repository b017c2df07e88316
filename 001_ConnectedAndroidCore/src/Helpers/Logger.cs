/*
 * Forwards ILogger calls at four levels to Android's Log. Every message is written under one
 * shared tag, so all of this app's output can be filtered together.
 */
using Android.Util;
using Connected.Core.Helpers;

namespace Connected.Android.Core.Helpers
{
    public class Logger : ILogger
    {
        public void Debug(string message)
        {
            Log.Debug(tag, message);
        }

        public void Error(string message)
        {
            Log.Error(tag, message);
        }

        public void Warn(string message)
        {
            Log.Warn(tag, message);
        }

        public void Info(string message)
        {
            Log.Info(tag, message);
        }

        private static string tag = "connected";
    }
}
