// Stands in for Acr.UserDialogs' PromptResult: whether a prompt was accepted and the text entered.
namespace Acr.UserDialogs
{
    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }

        public string Text { get; }
    }
}
