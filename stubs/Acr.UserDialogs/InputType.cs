// Stands in for Acr.UserDialogs' InputType: the kind of text a prompt asks for.
namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default
    }
}
