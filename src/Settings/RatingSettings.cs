/*
 * Keeps two preferences: a start count raised on each CheckData call, and a flag set once the
 * rating question has been answered.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using MemoryCard.Resources.Localization;
using Xamarin.Essentials;

namespace MemoryCard.Settings
{
    public static class RatingSettings
    {
        const string StartCount = "StartCount";
        const string IsRatingAnswered = "IsRatingAnswered";

        /// <summary>
        /// Counts the starts; from the fifth, until answered once, asks whether to rate the app.
        /// </summary>
        public static async Task CheckData()
        {
            int starts = Preferences.Get(StartCount, 0) + 1;
            Preferences.Set(StartCount, starts);
            // Starts one to four return early; from the fifth start on, the question is asked
            // until it is answered.
            if (starts < 5 || Preferences.Get(IsRatingAnswered, false))
            {
                return;
            }

            bool rate = await UserDialogs.Instance.ConfirmAsync(AppStrings.RatingQuestion, AppStrings.RatingTitle, AppStrings.Yes, AppStrings.No);
            // Set whatever the answer, so a No also ends the asking.
            Preferences.Set(IsRatingAnswered, true);
            if (rate)
            {
                await Launcher.OpenAsync("market://details?id=com.dalrilor.memorycard");
            }
        }
    }
}
