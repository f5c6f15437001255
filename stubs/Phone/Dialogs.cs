// Stands in for Xamarin.Forms.Platform.Android's popups: alerts, action sheets and prompts on the console.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    static class Dialogs
    {
        static readonly object _subscriber = new object();

        public static void Subscribe()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, (page, args) => Show(() => Alert(args)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(_subscriber, Page.ActionSheetSignalName, (page, args) => Show(() => Sheet(args)));
            MessagingCenter.Subscribe<Page, PromptArguments>(_subscriber, Page.PromptSignalName, (page, args) => Show(() => Prompt(args)));
        }

        // The dialog shows, and its answer comes, in a later turn of the UI thread.
        static void Show(Action dialog) => PhoneHost.Ui.Post(state => dialog(), null);

        static void Alert(AlertArguments args)
        {
            Console.WriteLine("Alert: " + Text(args.Title, args.Message) + Buttons(args.Accept, args.Cancel));
            // An alert with only a cancel button returns false at once without reading input,
            // whereas the Android dialog waits to be dismissed.
            if (args.Accept == null)
            {
                args.SetResult(false);
                return;
            }
            string line = Console.In.ReadLine()?.Trim();
            args.SetResult(line == "y" || line == args.Accept);
        }

        static void Sheet(ActionSheetArguments args)
        {
            List<string> choices = args.Buttons?.ToList() ?? new List<string>();
            if (args.Destruction != null)
                choices.Add(args.Destruction);
            Console.WriteLine("Choose: " + Text(args.Title) + string.Concat(choices.Select((choice, i) => " " + (i + 1) + ") " + choice)) + Buttons(args.Cancel));
            string line = Console.In.ReadLine()?.Trim();
            string picked = int.TryParse(line, out int number) && number >= 1 && number <= choices.Count ? choices[number - 1] : choices.FirstOrDefault(choice => choice == line);
            args.SetResult(picked ?? args.Cancel);
        }

        static void Prompt(PromptArguments args)
        {
            Console.WriteLine("Prompt: " + Text(args.Title, args.Message) + Buttons(args.Accept, args.Cancel));
            // Any line read, even an empty one, counts as accepted. Only the end of input gives
            // null, which DisplayPromptAsync reports as a cancel.
            args.SetResult(Console.In.ReadLine());
        }

        static string Text(params string[] parts) => string.Join(": ", parts.Where(part => !string.IsNullOrEmpty(part)));

        static string Buttons(params string[] buttons) => string.Concat(buttons.Where(button => button != null).Select(button => " [" + button + "]"));
    }
}
