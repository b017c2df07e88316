/*
 * Base activity with a helper that gives the TextView found by id a typeface loaded from the
 * LSANSD.TTF asset.
 */
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Connected.Android.Core.Views;

namespace Connected.Android.EldeRia.Views
{
    public class BratezaBaseMvxActivity
        : BaseMvxActivity
    {
        public void SetPageTitleFont(int id)
        {
            TextView title = base.FindViewById<TextView>(id); 
            string pfad = "LSANSD.TTF";
            // A new Typeface is created from the asset on every call.
            Typeface tf = Typeface.CreateFromAsset(BaseContext.Assets, pfad);  
            title.SetTypeface(tf, TypefaceStyle.Normal);
        }
    }

}
