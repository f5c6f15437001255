// Stands in for Acr.UserDialogs' platform dialogs: hands each one on to the main page's Xamarin.Forms dialogs.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    internal class FormsUserDialogs : IUserDialogs
    {
        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            // Writes the toast to the console and shows nothing on screen, unlike Acr.UserDialogs,
            // which shows a platform toast. The returned handle dismisses nothing.
            Console.Out.WriteLine("Toast: " + title);
            return new NothingToDismiss();
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, okText ?? "Ok", cancelText ?? "Cancel");
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, okText ?? "Ok");
        }

        public async Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
        {
            var text = await Application.Current.MainPage.DisplayPromptAsync(title, message, okText ?? "Ok", cancelText ?? "Cancel", placeholder);
            return new PromptResult(text != null, text);
        }

        private class NothingToDismiss : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
