// Stands in for Acr.UserDialogs' UserDialogs: the static entry point holding the dialogs in use.
namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new FormsUserDialogs();
    }
}
