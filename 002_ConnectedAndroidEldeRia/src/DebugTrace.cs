/*
 * Sends each MvvmCross trace line to the Android log at a matching priority. Error and Warning
 * keep their own priority, and any other level, such as Diagnostic, is written as Debug.
 */
using Android.Util;
using Cirrious.CrossCore.Platform;

namespace Connected.Android.EldeRia
{
    /// <summary>
    /// Writes MvvmCross's trace to the device log.
    /// </summary>
    public class DebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            switch (level)
            {
                case MvxTraceLevel.Error:
                    Log.Error(tag, message);
                    break;
                case MvxTraceLevel.Warning:
                    Log.Warn(tag, message);
                    break;
                default:
                    Log.Debug(tag, message);
                    break;
            }
        }
    }
}
