/*
 * Wraps one private-mode shared preferences file, named as the package name plus ".SecureStorage"
 * and separate from the default preferences. It offers a string write, read and remove, and each
 * instance opens the file in its constructor.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Newtonsoft.Json;


namespace Connected.Android.Core.Caching
{
   public class ProtectedData
    {
        private readonly ISharedPreferences _preferences;

        public ProtectedData()
        {
            _preferences = Application.Context.GetSharedPreferences(Application.Context.PackageName + ".SecureStorage", FileCreationMode.Private);
        }

        public void Protect(string key, string value)
        {
            var editor = _preferences.Edit();
            editor.PutString(key, value);
            editor.Commit();
        }

        public string Unprotect(string key)
        {

            try
            {
                // A missing key gives null, and any exception while reading is also turned into
                // null.
                return _preferences.GetString(key, null);
            }
            catch
            {
                return null;
            }
        }

        public void Remove(string key)
        {

            // Absent keys are left alone, so the second removal of a key does nothing.
            if (_preferences.Contains(key))
            {
                var editor = _preferences.Edit();
                editor.Remove(key);
                editor.Commit();
            }

        }


    }
}
