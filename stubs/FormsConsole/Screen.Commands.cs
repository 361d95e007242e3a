// Stands in for the person's fingers on the phone: typed commands (tap, type, pick, select, step,
// toggle, answer, back, show, flyout, quit) done on the UI thread through Forms' public calls
// (SendClicked, SendTapped, IMenuItemController.Activate, SendCompleted, NotifyRowTapped,
// SendBackButtonPressed, OnFlyoutItemSelected), then waiting for the app to become idle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FormsConsole
{
    public sealed partial class Screen
    {
        const string Help = "commands: tap <name|text>, type <name> <text>, pick <name> <row|text>, select <list> <row>, "
                          + "step <list> <row> <value>, toggle <name>, answer <choice>, back, show, flyout, quit "
                          + "(a control in a list row: <list>[<row>].<name|text>)";

        /// <summary>Runs one command on the UI thread, waits for idle and returns the new screen, or an error line.</summary>
        public async Task<string> Execute(string line)
        {
            line = (line ?? "").Trim();
            if (line == "quit") return "bye";
            string reply;
            bool render;
            try
            {
                var result = await Device.InvokeOnMainThreadAsync(() => { string r = Command(line, out bool show); return (r, show); });
                reply = result.r;
                render = result.show;
            }
            catch (Exception e)
            {
                return "error: " + e.GetBaseException().Message;
            }
            if (!render) return reply;
            string note = "";
            try { await ConsolePlatform.WaitIdleAsync(Timeout).ConfigureAwait(false); }
            catch (TimeoutException e) { note = "\n(" + e.Message + ")"; }
            return Render() + note;
        }

        /// <summary>Prints the screen and runs typed commands until 'quit' or the end of input.</summary>
        public void Run(TextReader input, TextWriter output)
        {
            try { ConsolePlatform.WaitIdleAsync(Timeout).GetAwaiter().GetResult(); } catch (TimeoutException) { }
            output.WriteLine(Render());
            while (!ConsolePlatform.QuitRequested)
            {
                output.Write("> ");
                output.Flush();
                string line = input.ReadLine();
                if (line == null || line.Trim() == "quit") break;
                if (line.Trim().Length == 0) continue;
                output.WriteLine(Execute(line).GetAwaiter().GetResult());
            }
        }

        /// <summary>Does one command; returns an error line or other reply, and whether to show the screen after it.</summary>
        string Command(string line, out bool render)
        {
            render = false;
            int space = line.IndexOf(' ');
            string verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            string error;
            switch (verb)
            {
                case "show": error = null; break;
                case "flyout": return RenderFlyout();
                case "tap": error = Tap(rest); break;
                case "type": error = TypeText(rest); break;
                case "pick": error = Pick(rest); break;
                case "select": error = SelectCommand(rest, step: false); break;
                case "step": error = SelectCommand(rest, step: true); break;
                case "toggle": error = Toggle(rest); break;
                case "answer": error = Dialogs.Answer(rest); break;
                case "back": error = Back(); break;
                default: return $"unknown command: {verb}; " + Help;
            }
            render = error == null;
            return error;
        }

        // ---------- finding controls ----------

        static readonly Regex RowSpec = new Regex(@"^(?<list>[^\[\]\s]+)\[(?<row>\d+)\]\.(?<key>.+)$");

        /// <summary>Visible nodes matching a name or text, best first: exact name, name ignoring case, exact text, text ignoring case.</summary>
        static List<Node> Resolve(List<Node> nodes, string spec)
        {
            spec = (spec ?? "").Trim();
            if (spec.Length > 1 && spec[0] == '"' && spec[spec.Length - 1] == '"') spec = spec.Substring(1, spec.Length - 2);
            var m = RowSpec.Match(spec);
            IEnumerable<Node> scope = nodes;
            if (m.Success)
            {
                var list = Resolve(nodes, m.Groups["list"].Value).FirstOrDefault(n => n.Element is ItemsView || n.Element is ListView);
                if (list != null)
                {
                    int row = int.Parse(m.Groups["row"].Value, CultureInfo.InvariantCulture);
                    scope = nodes.Where(n => n.List == list.Element && n.Row == row);
                    spec = m.Groups["key"].Value.Trim();
                }
            }
            var ordered = scope.OrderBy(n => n.Row > 0 ? 1 : 0).ToList();   // outside rows first
            var result = new List<Node>();
            void Add(Func<Node, bool> test) => result.AddRange(ordered.Where(n => test(n) && !result.Contains(n)));
            Add(n => n.Name == spec);
            Add(n => string.Equals(n.Name, spec, StringComparison.OrdinalIgnoreCase));
            Add(n => n.Text != null && n.Text.Trim() == spec);
            Add(n => n.Text != null && string.Equals(n.Text.Trim(), spec, StringComparison.OrdinalIgnoreCase));
            Add(n => string.Equals(n.Element.GetType().Name, spec, StringComparison.OrdinalIgnoreCase));   // e.g. "CheckBox": the first one
            return result;
        }

        /// <summary>The first match that satisfies <paramref name="fits"/>, or an error line.</summary>
        T Pick<T>(string spec, string what, out string error, Func<T, bool> fits = null) where T : class
        {
            var matches = Resolve(Scan(), spec);
            var hit = matches.Select(n => n.Element).OfType<T>().FirstOrDefault(t => fits == null || fits(t));
            error = hit != null ? null : matches.Count > 0 ? $"not {what}: {spec}" : $"no such control: {spec}";
            return hit;
        }

        /// <summary>Splits "name rest", where the name may be in double quotes.</summary>
        static (string first, string rest) Split(string args)
        {
            args = args.Trim();
            if (args.StartsWith("\""))
            {
                int close = args.IndexOf('"', 1);
                if (close > 0) return (args.Substring(1, close - 1), args.Substring(close + 1).Trim());
            }
            int space = args.IndexOf(' ');
            return space < 0 ? (args, "") : (args.Substring(0, space), args.Substring(space + 1).Trim());
        }

        // ---------- commands ----------

        string Tap(string spec)
        {
            if (spec.Length == 0) return "tap what?";
            var matches = Resolve(Scan(), spec);
            foreach (var node in matches)
            {
                switch (node.Element)
                {
                    case MenuItem menu:
                        if (!menu.IsEnabled) return "disabled: " + spec;
                        ((IMenuItemController)menu).Activate();
                        return null;
                    case Button button:
                        if (!button.IsEnabled) return "disabled: " + spec;
                        // Only Clicked and the button's Command run; a real finger also raises
                        // Pressed and Released around them.
                        button.SendClicked();
                        return null;
                    case ImageButton image:
                        if (!image.IsEnabled) return "disabled: " + spec;
                        image.SendClicked();
                        return null;
                }
                var (owner, tap) = TapOwner(node.Element);
                if (tap != null)
                {
                    if (!owner.IsEnabled) return "disabled: " + spec;
                    // NumberOfTapsRequired is not checked, so a recognizer that needs a double tap
                    // fires on this single call, and only the first TapGestureRecognizer of the
                    // owner runs.
                    tap.SendTapped(owner);
                    return null;
                }
            }
            if (matches.Count > 0) return "not tappable: " + spec;
            var tab = Tabs(ConsolePlatform.ShownChain()).FirstOrDefault(t => string.Equals(t.Title, spec, StringComparison.OrdinalIgnoreCase));
            if (tab != null) { tab.Select(); return null; }
            var flyout = FlyoutItems().FirstOrDefault(e => string.Equals(FlyoutTitle(e), spec, StringComparison.OrdinalIgnoreCase));
            if (flyout != null)
            {
                ((IShellController)Application.Current.MainPage).OnFlyoutItemSelected(flyout);
                return null;
            }
            return "no such control: " + spec;
        }

        /// <summary>The view whose TapGestureRecognizer a tap on <paramref name="e"/> reaches: itself or the nearest ancestor with one.</summary>
        static (View owner, TapGestureRecognizer tap) TapOwner(Element e)
        {
            for (var cur = e; cur != null && !(cur is Page) && !(cur is ItemsView) && !(cur is ListView); cur = cur.Parent)
                if (TapRecognizer(cur) is TapGestureRecognizer tap) return ((View)cur, tap);
            return (null, null);
        }

        static TapGestureRecognizer TapRecognizer(Element e) => (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        static bool HasTap(View v) => TapOwner(v).tap != null;

        string TypeText(string args)
        {
            var (spec, text) = Split(args);
            var target = Pick<VisualElement>(spec, "a text field, date picker or stepper", out string error,
                v => v is InputView || v is DatePicker || v is Stepper);
            if (target == null) return error;
            if (!target.IsEnabled) return "disabled: " + spec;
            switch (target)
            {
                case Entry entry:
                    // The whole text is set in one assignment, so TextChanged fires once instead
                    // of once per keystroke; SendCompleted then stands for the return key.
                    entry.Text = text;
                    entry.SendCompleted();
                    break;
                case SearchBar search:
                    search.Text = text;
                    ((ISearchBarController)search).OnSearchButtonPressed();
                    break;
                case InputView input:
                    // An Editor gets no Focused, Unfocused or Completed here, which on a phone
                    // come from entering and leaving the field.
                    input.Text = text;
                    break;
                case DatePicker date:
                    if (!TryParseDate(text, out var d)) return "not a date: " + text;
                    date.Date = d;
                    break;
                case Stepper stepper:
                    if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) return "not a number: " + text;
                    // The value is set in one step and need not be a multiple of Increment, though
                    // the stepper's own buttons only move by Increment; Forms still clamps it to
                    // Minimum and Maximum.
                    stepper.Value = value;
                    break;
            }
            return null;
        }

        static bool TryParseDate(string text, out DateTime date)
        {
            string[] formats = { "yyyy-MM-dd", "dd-MM-yyyy", "dd/MM/yyyy", "d/M/yyyy", "yyyy/MM/dd", "dd.MM.yyyy" };
            return DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        string Pick(string args)
        {
            var (spec, choice) = Split(args);
            var picker = Pick<Picker>(spec, "a picker", out string error);
            if (picker == null) return error;
            if (!picker.IsEnabled) return "disabled: " + spec;
            int index = -1;
            for (int i = 0; i < picker.Items.Count && index < 0; i++)
                if (string.Equals(picker.Items[i]?.Trim(), choice, StringComparison.OrdinalIgnoreCase)) index = i;
            if (index < 0 && int.TryParse(choice, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) && n >= 1 && n <= picker.Items.Count) index = n - 1;
            if (index < 0) return $"no such item in {spec}: {choice}";
            picker.SelectedIndex = index;
            return null;
        }

        /// <summary>select: selects a row and fires its tap; step: selects a row (no tap) and sets the stepper in it.</summary>
        string SelectCommand(string args, bool step)
        {
            var parts = args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < (step ? 3 : 2)) return step ? "usage: step <list> <row> <value>" : "usage: select <list> <row>";
            var nodes = Scan();
            var list = Resolve(nodes, parts[0]).Select(n => n.Element).FirstOrDefault(e => e is ItemsView || e is ListView);
            if (list == null) return "no such list: " + parts[0];
            if (!int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int row)) return "not a row number: " + parts[1];
            var rowNodes = nodes.Where(n => n.List == list && n.Row == row).ToList();
            if (rowNodes.Count == 0) return $"no row {row} in {parts[0]} ({nodes.Where(n => n.List == list).Select(n => n.Row).Distinct().Count()} rows)";
            var root = rowNodes[0].Element;
            object item = root is Cell cell ? cell.BindingContext : root.BindingContext;

            if (list is ListView lv)
            {
                if (step) lv.SelectedItem = item;
                else lv.NotifyRowTapped(row - 1, root as Cell ?? (Cell)root.Parent);
            }
            else if (list is SelectableItemsView cv)
            {
                // In Multiple mode the item is only ever added; a real tap on an item that is
                // already selected deselects it.
                if (cv.SelectionMode == SelectionMode.Multiple) { if (!cv.SelectedItems.Contains(item)) cv.SelectedItems.Add(item); }
                else cv.SelectedItem = item;
                if (!step)
                {
                    // Only the first row node that has a TapGestureRecognizer gets SendTapped, on
                    // top of the selection above.
                    var tap = rowNodes.Select(n => (n.Element as View, TapRecognizer(n.Element))).FirstOrDefault(t => t.Item2 != null);
                    tap.Item2?.SendTapped(tap.Item1);
                }
            }
            if (!step) return null;

            var stepper = rowNodes.Select(n => n.Element).OfType<Stepper>().FirstOrDefault();
            if (stepper == null) return $"no stepper in {parts[0]}[{row}]";
            if (!double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) return "not a number: " + parts[2];
            stepper.Value = value;
            return null;
        }

        string Toggle(string spec)
        {
            var target = Pick<VisualElement>(spec, "a switch, check box or radio button", out string error,
                v => v is Switch || v is CheckBox || v is RadioButton);
            if (target == null) return error;
            if (!target.IsEnabled) return "disabled: " + spec;
            switch (target)
            {
                case Switch sw: sw.IsToggled = !sw.IsToggled; break;
                case CheckBox box: box.IsChecked = !box.IsChecked; break;
                case RadioButton radio: radio.IsChecked = true; break;
            }
            return null;
        }

        /// <summary>The hardware back button: the top page handles it (NavigationPage and Shell pop); else pop what can be popped.</summary>
        static string Back()
        {
            var app = Application.Current;
            if (app?.MainPage == null) return "no page";
            var modals = app.NavigationProxy.ModalStack;
            var top = modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage;
            if (top.SendBackButtonPressed()) return null;
            if (modals.Count > 0) { _ = app.MainPage.Navigation.PopModalAsync(); return null; }
            var leaf = ConsolePlatform.ShownChain().LastOrDefault();
            if (leaf != null && leaf.Navigation.NavigationStack.Count > 1) { _ = leaf.Navigation.PopAsync(); return null; }
            // Where Android would leave the app, this only reports it and leaves QuitRequested
            // unset.
            return "back not handled (the app would close)";
        }
    }
}
