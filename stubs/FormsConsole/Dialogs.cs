// Stands in for the platform's alert dialogs: the alerts, action sheets and prompts that pages raise
// through MessagingCenter (Page.AlertSignalName, ActionSheetSignalName, PromptSignalName), kept
// pending, first come first shown, until answered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsConsole
{
    static class Dialogs
    {
        static readonly List<object> Pending = new List<object>();
        static readonly object Subscriber = new object();
        public static long LastRaised;

        public static void Subscribe()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (p, a) => Add(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (p, a) => Add(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(Subscriber, Page.PromptSignalName, (p, a) => Add(a));
        }

        static void Add(object args)
        {
            lock (Pending) { Pending.Add(args); LastRaised = Environment.TickCount64; }
        }

        static object First { get { lock (Pending) return Pending.FirstOrDefault(); } }
        public static bool Any => First != null;

        /// <summary>Title and message of the first pending dialog, or null.</summary>
        public static string Summary
        {
            get
            {
                switch (First)
                {
                    case AlertArguments a: return Join(a.Title, a.Message);
                    case ActionSheetArguments s: return s.Title ?? "";
                    case PromptArguments p: return Join(p.Title, p.Message);
                    default: return null;
                }
            }
        }

        static string Join(string title, string message) => string.IsNullOrEmpty(title) ? message ?? "" : string.IsNullOrEmpty(message) ? title : title + ": " + message;

        /// <summary>The first pending dialog as screen lines, or null.</summary>
        public static string Render()
        {
            switch (First)
            {
                case AlertArguments a:
                    return $"!! ALERT {Summary}  " + Buttons(a.Accept, a.Cancel);
                case ActionSheetArguments s:
                    var all = (s.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { s.Destruction, s.Cancel }).Where(b => b != null).ToList();
                    return $"!! CHOOSE {Summary}  " + string.Join(" ", all.Select((b, i) => $"{i + 1}.[{b}]"));
                case PromptArguments p:
                    return $"!! PROMPT {Summary}  (answer <text>, or {Buttons(p.Cancel)})" + (string.IsNullOrEmpty(p.InitialValue) ? "" : $" initial \"{p.InitialValue}\"");
                default:
                    return null;
            }
        }

        static string Buttons(params string[] names) => string.Join(" ", names.Where(n => n != null).Select(n => $"[{n}]"));

        /// <summary>Answers the first pending dialog; returns an error line or null.</summary>
        public static string Answer(string choice)
        {
            object first = First;
            if (first == null) return "no alert to answer";
            choice = (choice ?? "").Trim();
            bool Is(string button) => button != null && string.Equals(button, choice, StringComparison.OrdinalIgnoreCase);
            // These words accept or cancel even when no button carries that text, and the checks
            // below try the buttons' own texts first; a real dialog offers only its buttons.
            bool yes = Is("yes") || Is("ok") || Is("accept") || Is("true");
            bool no = Is("no") || Is("cancel") || Is("false");
            switch (first)
            {
                case AlertArguments a:
                    if (Is(a.Accept) || (!Is(a.Cancel) && yes && a.Accept != null)) Done(first, () => a.SetResult(true));
                    else if (Is(a.Cancel) || no || (a.Accept == null && yes)) Done(first, () => a.SetResult(false));
                    else return $"no such answer: {choice} (buttons: {Buttons(a.Accept, a.Cancel)})";
                    return null;
                case ActionSheetArguments s:
                    var all = (s.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { s.Destruction, s.Cancel }).Where(b => b != null).ToList();
                    string hit = all.FirstOrDefault(Is);
                    if (hit == null && int.TryParse(choice, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) && n >= 1 && n <= all.Count) hit = all[n - 1];
                    if (hit == null && no && s.Cancel != null) hit = s.Cancel;
                    if (hit == null) return $"no such answer: {choice} (buttons: {Buttons(all.ToArray())})";
                    Done(first, () => s.SetResult(hit));
                    return null;
                case PromptArguments p:
                    // Typing the Cancel button's text gives null, and typing the Accept button's
                    // text submits InitialValue unchanged; any other text is the answer as typed,
                    // with MaxLength and Keyboard not applied, unlike the Android prompt, whose
                    // input field is limited by them.
                    Done(first, () => p.SetResult(Is(p.Cancel) ? null : Is(p.Accept) ? p.InitialValue ?? "" : choice));
                    return null;
            }
            return null;
        }

        static void Done(object args, Action setResult)
        {
            lock (Pending) Pending.Remove(args);
            setResult();
        }
    }
}
