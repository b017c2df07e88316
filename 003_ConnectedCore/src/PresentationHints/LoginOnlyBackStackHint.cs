/*
 * Carries no data; like ClearNavBackStackHint, only its type reaches the presenter.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Connected.Core.PresentationHints
{
    public class LoginOnlyBackStackHint : MvxPresentationHint
    {
    }
}
