// Stands in for the phone's display: prints the current page as text (title, pending alert, toolbar,
// tabs, then the visible controls in tree order, with list rows built from their item templates) and
// finds controls by x:Name or text for the commands (Screen.Commands.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;

namespace FormsConsole
{
    public sealed partial class Screen
    {
        /// <summary>One visible element of the current page; Row is 1-based inside List, 0 outside lists.</summary>
        sealed class Node
        {
            public Element Element;
            public Element List;
            public int Row;
            public string Name;
            public string Text;
        }

        sealed class RowCache
        {
            public Dictionary<object, List<View>> ByItem = new Dictionary<object, List<View>>(ReferenceEqualityComparer.Instance);
        }

        static readonly ConditionalWeakTable<ItemsView, RowCache> RowCaches = new ConditionalWeakTable<ItemsView, RowCache>();
        int _errorsShown;

        /// <summary>How long Execute waits for the app to become idle.</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(60);

        /// <summary>The page shown now (inside Shell, NavigationPage, TabbedPage or the top modal page).</summary>
        public Page CurrentPage => OnUi(() => ConsolePlatform.ShownChain().LastOrDefault());

        /// <summary>Title and message of the pending alert, action sheet or prompt, or null.</summary>
        public string PendingAlert => Dialogs.Summary;

        /// <summary>The first visible control (or toolbar item) of type T named or labelled so; else any named one; else null.</summary>
        public T Find<T>(string nameOrText) where T : class => OnUi(() =>
        {
            var found = Resolve(Scan(), nameOrText).Select(n => n.Element).OfType<T>().FirstOrDefault();
            if (found != null) return found;
            try { return ConsolePlatform.ShownChain().LastOrDefault()?.FindByName(nameOrText) as T; }
            catch (InvalidOperationException) { return null; }   // a page built in code has no name scope
        });

        /// <summary>The current page as text.</summary>
        public string Render() => OnUi(RenderNow);

        static T OnUi<T>(Func<T> func) => ConsolePlatform.IsUiThread ? func() : ConsolePlatform.Invoke(func);

        string RenderNow()
        {
            var sb = new StringBuilder();
            var chain = ConsolePlatform.ShownChain();
            var page = chain.LastOrDefault();
            if (page == null) return "(no page)";
            string title = page.Title;
            if (string.IsNullOrEmpty(title) && chain.FirstOrDefault() is Shell shell) title = shell.CurrentItem?.CurrentItem?.Title;
            sb.AppendLine($"== {title} ==  ({page.GetType().Name})");
            var tabs = Tabs(chain);
            if (tabs.Count > 0) sb.AppendLine("tabs: " + string.Join(" ", tabs.Select(t => t.Current ? $"*{t.Title}*" : $"[{t.Title}]")));
            var dialog = Dialogs.Render();
            if (dialog != null) sb.AppendLine(dialog);
            var toolbar = ToolbarItems(chain);
            if (toolbar.Count > 0) sb.AppendLine("toolbar: " + string.Join(" ", toolbar.Select(t => $"[{t.Text}]" + Tag(NameOf(t, null)))));

            var nodes = Scan();
            foreach (var node in nodes)
            {
                if (node.Row > 0 || node.Element is ToolbarItem) continue;
                if (node.Element is ItemsView || node.Element is ListView)
                {
                    RenderList(sb, node, nodes);
                    continue;
                }
                var line = Describe(node, false);
                if (line != null) sb.AppendLine(line);
            }
            var errors = ConsolePlatform.UnhandledExceptions;
            for (; _errorsShown < errors.Count; _errorsShown++)
                sb.AppendLine($"!! unhandled: {errors[_errorsShown].GetType().Name}: {errors[_errorsShown].Message}");
            return sb.ToString().TrimEnd();
        }

        static void RenderList(StringBuilder sb, Node list, List<Node> nodes)
        {
            var rows = nodes.Where(n => n.List == list.Element && n.Row > 0).GroupBy(n => n.Row).ToList();
            sb.AppendLine($"list{Tag(list.Name)}: {rows.Count} rows");
            // Only a string EmptyView is printed when there are no rows. An EmptyView that is a
            // View, or an EmptyViewTemplate, shows nothing here, though a CollectionView with no
            // items displays it.
            if (rows.Count == 0 && list.Element is ItemsView iv && iv.EmptyView is string empty) sb.AppendLine("    " + empty);
            object selected = (list.Element as SelectableItemsView)?.SelectedItem ?? (list.Element as ListView)?.SelectedItem;
            foreach (var row in rows)
            {
                var parts = row.Select(n => Describe(n, true)).Where(p => !string.IsNullOrEmpty(p));
                var rowRoot = row.First().Element;
                bool isSelected = selected != null && Equals(rowRoot.BindingContext, selected);
                sb.AppendLine($"  {(isSelected ? ">" : " ")}{row.Key}. " + string.Join(" | ", parts));
            }
        }

        static string Tag(string name) => string.IsNullOrEmpty(name) ? "" : " #" + name;

        /// <summary>One line (or, inside a row, one short part) for a node; null for elements not shown.</summary>
        static string Describe(Node n, bool inRow)
        {
            string tag = Tag(n.Name);
            switch (n.Element)
            {
                case Label label:
                    string text = LabelText(label);
                    if (string.IsNullOrEmpty(text)) return null;
                    return inRow ? text : text + (tag.Length > 0 ? " " + tag : "") + (HasTap(label) ? "  (tap)" : "");
                case Button b: return $"[{b.Text}]{tag}{Disabled(b)}";
                case ImageButton ib: return $"[image{tag}]{Disabled(ib)}";
                case SearchBar s: return $"search{tag}{Hint(s.Placeholder, n.Name)}: \"{s.Text}\"";
                case Entry e: return $"entry{tag}{Hint(e.Placeholder, n.Name)}: \"{(e.IsPassword && !string.IsNullOrEmpty(e.Text) ? new string('*', e.Text.Length) : e.Text)}\"{Disabled(e)}";
                case Editor ed: return $"editor{tag}{Hint(ed.Placeholder, n.Name)}: \"{ed.Text}\"{Disabled(ed)}";
                case Picker p:
                    string sel = p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "";
                    string head = $"picker{tag}{Hint(p.Title, n.Name)}: \"{sel}\"";
                    return inRow ? head : head + "  " + string.Join(" ", p.Items.Select((item, i) => $"{i + 1}){item}"));
                // The picker's Format is ignored here, so the date always prints as yyyy-MM-dd. A
                // DatePicker shows the date in its Format, which is the short date pattern "d"
                // unless set.
                case DatePicker d: return $"date{tag}: {d.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}";
                // Format is ignored here too, so the TimeSpan prints in its default hh:mm:ss form.
                // A TimePicker shows the time in its Format, which is "t" unless set.
                case TimePicker t: return $"time{tag}: {t.Time}";
                case Switch sw: return $"switch{tag}: {(sw.IsToggled ? "on" : "off")}";
                case CheckBox c: return $"[{(c.IsChecked ? "x" : " ")}]{tag}";
                case RadioButton r: return $"({(r.IsChecked ? "o" : " ")}) {r.Content}{tag}";
                case Stepper st: return $"stepper{tag}: {st.Value.ToString(CultureInfo.InvariantCulture)}";
                case ActivityIndicator a: return a.IsRunning ? "(busy...)" : null;
                case TextCell tc: return string.IsNullOrEmpty(tc.Detail) ? tc.Text : tc.Text + " | " + tc.Detail;
                case View v when !inRow && n.Name != null && TapRecognizer(v) != null: return $"(tap{tag})";
                default: return null;
            }
        }

        static string Disabled(VisualElement v) => v.IsEnabled ? "" : " (disabled)";
        static string Hint(string placeholder, string name) => name == null && !string.IsNullOrEmpty(placeholder) ? $" \"{placeholder}\"" : "";

        static string LabelText(Label label)
        {
            if (!string.IsNullOrEmpty(label.Text) || label.FormattedText == null) return label.Text;
            return string.Concat(label.FormattedText.Spans.Select(s => s.Text));
        }

        // ---------- the visible tree ----------

        /// <summary>Toolbar items and visible elements of the current page, in tree order.</summary>
        List<Node> Scan()
        {
            var nodes = new List<Node>();
            var chain = ConsolePlatform.ShownChain();
            var page = chain.LastOrDefault();
            if (page == null) return nodes;
            var names = new Dictionary<Element, string>();
            foreach (var item in ToolbarItems(chain))
                nodes.Add(new Node { Element = item, Name = NameOf(item, names), Text = item.Text });
            Walk(page, null, 0, nodes, names);
            return nodes;
        }

        static void Walk(Element e, Element list, int row, List<Node> nodes, Dictionary<Element, string> names)
        {
            // Only IsVisible hides an element here. Scroll position, clipping, zero Opacity and
            // overlapping views are not looked at, so controls a phone would have scrolled away or
            // covered are still listed and can still be found.
            if (e is VisualElement ve && !ve.IsVisible) return;
            AddFieldNames(e, names);
            nodes.Add(new Node { Element = e, List = list, Row = row, Name = NameOf(e, names), Text = TextOf(e) });
            switch (e)
            {
                case ItemsView iv:
                    // Only a Header or Footer that is a View is walked. A header or footer given
                    // as a string, or through HeaderTemplate or FooterTemplate, is skipped here,
                    // whereas a CollectionView on a phone shows those as well.
                    if (iv is StructuredItemsView sh && sh.Header is View header) Walk(header, list, row, nodes, names);
                    // A view is built for every item in ItemsSource and kept while the item stays
                    // in it. A phone's CollectionView builds and recycles views only for the rows
                    // in view, so here every row is printed and can be targeted whether or not a
                    // phone would have scrolled to it.
                    var views = Rows(iv);
                    for (int i = 0; i < views.Count; i++) Walk(views[i], iv, i + 1, nodes, names);
                    if (iv is StructuredItemsView sf && sf.Footer is View footer) Walk(footer, list, row, nodes, names);
                    return;
                case ListView lv:
                    var cells = Cells(lv);
                    for (int i = 0; i < cells.Count; i++)
                    {
                        if (cells[i] is ViewCell vc && vc.View != null) Walk(vc.View, lv, i + 1, nodes, names);
                        else nodes.Add(new Node { Element = cells[i], List = lv, Row = i + 1, Text = (cells[i] as TextCell)?.Text });
                    }
                    return;
                case Picker _: case Label _: case InputView _: case Button _: case Stepper _: case DatePicker _:
                    return;
            }
            foreach (var child in e.LogicalChildren.ToList())
                if (child is VisualElement) Walk(child, list, row, nodes, names);
        }

        /// <summary>The row views of a CollectionView, built from its ItemTemplate (or selector) once per item and kept.</summary>
        static List<View> Rows(ItemsView iv)
        {
            var views = new List<View>();
            if (iv.ItemsSource == null) return views;
            var cache = RowCaches.GetOrCreateValue(iv);
            var next = new Dictionary<object, List<View>>(ReferenceEqualityComparer.Instance);
            int nullIndex = 0;
            foreach (object item in iv.ItemsSource)
            {
                object key = item ?? (object)("null#" + nullIndex++);
                View view = null;
                if (cache.ByItem.TryGetValue(key, out var kept) && kept.Count > 0) { view = kept[0]; kept.RemoveAt(0); }
                view ??= CreateRow(iv, item);
                if (!next.TryGetValue(key, out var list)) next[key] = list = new List<View>();
                list.Add(view);
                views.Add(view);
            }
            cache.ByItem = next;
            return views;
        }

        static View CreateRow(ItemsView iv, object item)
        {
            var template = iv.ItemTemplate;
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, iv);
            object content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;   // before Parent, so the row never binds to the page's context
            view.Parent = iv;
            return view;
        }

        static readonly ConditionalWeakTable<ListView, Dictionary<object, Cell>> CellCaches = new ConditionalWeakTable<ListView, Dictionary<object, Cell>>();

        /// <summary>
        /// The cells of a ListView, kept per item as a phone keeps the cells of the rows in view:
        /// with RecycleElement, TemplatedItems builds a new cell (and fires its controls' change
        /// events) on every read.
        /// </summary>
        static List<Cell> Cells(ListView lv)
        {
            var templated = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            var cache = CellCaches.GetValue(lv, _ => new Dictionary<object, Cell>(ReferenceEqualityComparer.Instance));
            var next = new Dictionary<object, Cell>(ReferenceEqualityComparer.Instance);
            var cells = new List<Cell>();
            for (int i = 0; i < templated.Count; i++)
            {
                object key = templated.ListProxy[i] ?? "null#" + i;
                if (!cache.TryGetValue(key, out var cell) || next.ContainsKey(key)) cell = templated[i];
                next[key] = cell;
                cells.Add(cell);
            }
            CellCaches.AddOrUpdate(lv, next);
            return cells;
        }

        static string TextOf(Element e)
        {
            switch (e)
            {
                case Button b: return b.Text;
                case Label l: return LabelText(l);
                case Entry en: return en.Placeholder;
                case Editor ed: return ed.Placeholder;
                case SearchBar sb: return sb.Placeholder;
                case Picker p: return p.Title;
                case RadioButton r: return r.Content?.ToString();
                case TextCell t: return t.Text;
                default: return null;
            }
        }

        /// <summary>x:Name: the StyleId XAML gives named elements, else the field that holds the element.</summary>
        static string NameOf(Element e, Dictionary<Element, string> names)
        {
            if (!string.IsNullOrEmpty(e.StyleId)) return e.StyleId;
            if (names != null && names.TryGetValue(e, out var name)) return name;
            return string.IsNullOrEmpty(e.AutomationId) ? null : e.AutomationId;
        }

        /// <summary>Maps the element fields of app-defined pages and views (x:Name fields, code-built controls) to their names.</summary>
        static void AddFieldNames(Element owner, Dictionary<Element, string> names)
        {
            for (var type = owner.GetType(); type != null && type.Assembly != typeof(Element).Assembly; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Element).IsAssignableFrom(field.FieldType) && !field.Name.Contains('<')
                        && field.GetValue(owner) is Element value && value != owner && !names.ContainsKey(value))
                        names[value] = field.Name;
        }

        static List<ToolbarItem> ToolbarItems(List<Page> chain)
            => chain.SelectMany(p => p.ToolbarItems).Distinct().ToList();

        // ---------- tabs and flyout ----------

        sealed class Tab
        {
            public string Title;
            public bool Current;
            public Action Select;
        }

        static List<Tab> Tabs(List<Page> chain)
        {
            var tabs = new List<Tab>();
            foreach (var page in chain)
            {
                if (page is Shell shell && shell.CurrentItem is ShellItem item)
                {
                    var sections = item.Items.Where(s => s.IsVisible).ToList();
                    if (sections.Count > 1)
                        tabs.AddRange(sections.Select(s => new Tab { Title = s.Title, Current = s == item.CurrentItem, Select = () => item.CurrentItem = s }));
                    var section = item.CurrentItem;
                    var contents = section?.Items.Where(c => c.IsVisible).ToList();
                    if (contents != null && contents.Count > 1)
                        tabs.AddRange(contents.Select(c => new Tab { Title = c.Title, Current = c == section.CurrentItem, Select = () => section.CurrentItem = c }));
                }
                else if (page is TabbedPage tabbed)
                    tabs.AddRange(tabbed.Children.Select(c => new Tab { Title = c.Title, Current = c == tabbed.CurrentPage, Select = () => tabbed.CurrentPage = c }));
            }
            return tabs;
        }

        /// <summary>The Shell flyout's entries as the flyout shows them (items, sections, contents, menu items).</summary>
        static List<Element> FlyoutItems()
        {
            if (!(Application.Current?.MainPage is Shell shell)) return new List<Element>();
            return ((IShellController)shell).GenerateFlyoutGrouping().SelectMany(g => g).ToList();
        }

        static string FlyoutTitle(Element e) => (e as BaseShellItem)?.Title ?? (e as MenuItem)?.Text ?? e.ToString();

        static string RenderFlyout()
        {
            var items = FlyoutItems();
            if (items.Count == 0) return "no flyout";
            var sb = new StringBuilder("flyout:");
            for (int i = 0; i < items.Count; i++)
                sb.Append($"\n  {i + 1}. {FlyoutTitle(items[i])}{((items[i] as BaseShellItem)?.IsChecked == true ? " *" : "")}");
            return sb.ToString();
        }
    }
}
