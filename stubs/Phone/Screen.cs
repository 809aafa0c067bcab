// The phone (stubs/Phone): shows the app's current screen as text and finds what a command touches,
// as a renderer and a finger would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;

namespace Phone
{
    static class Screen
    {
        static readonly List<string> events = new List<string>();
        static readonly Dictionary<(ItemsView, object), View> realized = new Dictionary<(ItemsView, object), View>();

        public static AlertArguments PendingAlert { get; set; }

        public static void Event(string what)
        {
            lock (events)
                events.Add(what);
        }

        public static Shell Shell => (Shell)Application.Current.MainPage;

        public static Page Current
        {
            get
            {
                // As a renderer does, the page of the shown ShellContent is made when it is first shown.
                if (Shell.CurrentPage == null && Shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
                    content.GetOrCreateContent();
                return Shell.Navigation.ModalStack.LastOrDefault() ?? Shell.CurrentPage;
            }
        }

        static Page shown;

        /// <summary>As a renderer does, the page that comes into view appears and the one it covers disappears.</summary>
        public static void Settle(MainLoop loop)
        {
            for (int i = 0; i < 10 && Current != shown; i++)
            {
                if (shown != null)
                    ((IPageController)shown).SendDisappearing();
                shown = Current;
                shown.IsPlatformEnabled = true;
                ((IPageController)shown).SendAppearing();
                loop.Pump();
            }
        }

        public static string Render()
        {
            var page = Current;
            page.IsPlatformEnabled = true;
            var text = new StringBuilder();
            text.AppendLine("== " + page.Title + " ==");
            if (!Shell.Navigation.ModalStack.Any() && Shell.CurrentItem != null)
                text.AppendLine("tabs: " + string.Join(" | ", Shell.CurrentItem.Items.Select(t => t == Shell.CurrentItem.CurrentItem ? "[" + t.Title + "]" : t.Title)));
            if (page.ToolbarItems.Any())
                text.AppendLine("toolbar: " + string.Join(" | ", page.ToolbarItems.Select(t => t.Text)));
            foreach (var (element, line) in Visible(page))
                if (line != null)
                    text.AppendLine(line);
            lock (events)
            {
                foreach (var e in events)
                    text.AppendLine(e);
                events.Clear();
            }
            if (PendingAlert != null)
                text.AppendLine($"alert: {PendingAlert.Title}: {PendingAlert.Message} [{PendingAlert.Accept}] [{PendingAlert.Cancel}]");
            text.Append("----");
            return text.ToString();
        }

        /// <summary>Every visible element of the page in screen order, with the line it shows (or null).</summary>
        public static List<(Element, string)> Visible(Page page)
        {
            var found = new List<(Element, string)>();
            var titleView = Shell.GetTitleView(page);
            if (titleView != null)
                Walk(titleView, found, "");
            if (page is ContentPage content && content.Content != null)
                Walk(content.Content, found, "");
            return found;
        }

        /// <summary>
        /// Every element whose IsVisible is true is listed, whether or not it is scrolled into view
        /// or covered by another view, so a command can reach what a user on Android would first
        /// have to scroll to.
        /// </summary>
        static void Walk(Element element, List<(Element, string)> found, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (found.Any(f => f.Item1 == element))
                return;
            switch (element)
            {
                case Label label:
                    var text = Shown(label);
                    found.Add((label, string.IsNullOrWhiteSpace(text) ? null : indent + text));
                    return;
                case Button button:
                    found.Add((button, string.IsNullOrEmpty(button.Text) ? null : indent + "[" + button.Text + "]"));
                    return;
                case Entry entry:
                    found.Add((entry, indent + entry.Placeholder + ": [" + entry.Text + "]"));
                    return;
                case Editor editor:
                    found.Add((editor, indent + editor.Placeholder + ": [" + editor.Text + "]"));
                    return;
                case SearchBar search:
                    found.Add((search, indent + "search: [" + search.Text + "]"));
                    return;
                case Picker picker:
                    found.Add((picker, indent + picker.Title + ": <" + picker.SelectedItem + "> (" + string.Join(" | ", picker.Items) + ")"));
                    return;
                case CheckBox check:
                    var caption = Caption(check);
                    found.Add((check, indent + (check.IsChecked ? "[x] " : "[ ] ") + (caption == null ? "" : Shown(caption))));
                    if (caption != null)
                        found.Add((caption, null));
                    return;
                case RadioButton radio:
                    found.Add((radio, indent + (radio.IsChecked ? "(o) " : "( ) ") + radio.Content));
                    return;
                case Image image:
                    var tappable = image.GestureRecognizers.Any() || image.Parent is View parent && parent.GestureRecognizers.Any();
                    found.Add((image, tappable && image.Source is FileImageSource file ? indent + "[" + ImageName(file) + "]" : null));
                    return;
                case Xamarin.Forms.Maps.Map map:
                    var region = map.VisibleRegion;
                    found.Add((map, indent + string.Format(CultureInfo.InvariantCulture, "map: centre {0:0.0000}, {1:0.0000}, {2:0.###} km across",
                        region.Center.Latitude, region.Center.Longitude, region.LatitudeDegrees * 111.32)));
                    foreach (var pin in map.Pins)
                        found.Add((map, indent + "pin: " + pin.Label + " - " + pin.Address));
                    return;
                case ItemsView items:
                    found.Add((items, null));
                    // Every item of ItemsSource gets a view at once, where an Android
                    // CollectionView creates views only for the items on screen and recycles them
                    // as it scrolls.
                    foreach (var item in items.ItemsSource ?? Array.Empty<object>())
                    {
                        found.Add((items, indent + "*"));
                        Walk(Realize(items, item), found, indent + "  ");
                    }
                    return;
                case ListView list:
                    found.Add((list, null));
                    var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                    for (int i = 0; i < cells.Count; i++)
                    {
                        found.Add((list, indent + "*"));
                        // A TextCell shows only its Text here, while Android's TextCell also shows
                        // its Detail line.
                        if (cells[i] is ViewCell cell)
                            Walk(cell.View, found, indent + "  ");
                        else if (cells[i] is TextCell textCell)
                            found.Add((textCell, indent + "  " + textCell.Text));
                    }
                    return;
            }
            found.Add((element, null));
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, found, indent);
        }

        static string Shown(Label label)
        {
            var text = label.FormattedText?.ToString() ?? label.Text;
            if (text != null && label.TextType == TextType.Html)
                text = System.Net.WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", " ")).Trim();
            return text;
        }

        static string ImageName(FileImageSource file) => System.IO.Path.GetFileNameWithoutExtension(file.File);

        /// <summary>The label laid out beside a check box, which has no text of its own.</summary>
        static Label Caption(CheckBox check) =>
            check.Parent is Layout<View> layout ? layout.Children.SkipWhile(c => c != check).Skip(1).FirstOrDefault() as Label : null;

        /// <summary>
        /// A view made for an (ItemsView, item) pair stays in the static cache for the rest of the
        /// process and is handed back even after ItemTemplate changes, where Android rebinds
        /// recycled views.
        /// </summary>
        static View Realize(ItemsView items, object item)
        {
            if (realized.TryGetValue((items, item), out var view))
                return view;
            var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
            view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            items.AddLogicalChild(view);
            realized[(items, item)] = view;
            return view;
        }

        // Commands: each finds what it touches on the current screen.

        public static string Tap(string text)
        {
            var page = Current;
            var toolbar = page.ToolbarItems.FirstOrDefault(t => t.Text == text);
            if (toolbar != null)
            {
                ((IMenuItemController)toolbar).Activate();
                return null;
            }
            var visible = Visible(page);
            foreach (var exact in new[] { true, false })
            {
                bool Match(string shown) => shown != null && (exact ? shown == text : shown.Contains(text, StringComparison.OrdinalIgnoreCase));
                var button = visible.Select(v => v.Item1).OfType<Button>().FirstOrDefault(b => Match(b.Text));
                if (button != null)
                {
                    ((IButtonController)button).SendClicked();
                    return null;
                }
                var pin = visible.Select(v => v.Item1).OfType<Xamarin.Forms.Maps.Map>().SelectMany(m => m.Pins).FirstOrDefault(p => Match("pin: " + p.Label) || Match(p.Label));
                if (pin != null)
                {
                    pin.SendMarkerClick();
                    return null;
                }
                foreach (var (element, _) in visible)
                {
                    var shown = element switch
                    {
                        Label label => Shown(label),
                        Image { Source: FileImageSource file } => ImageName(file),
                        _ => null
                    };
                    if (Match(shown) && Hit((View)element))
                        return null;
                }
            }
            var tab = Shell.CurrentItem?.Items.FirstOrDefault(t => t.Title == text);
            if (tab != null)
                return Tab(text);
            return "nothing to tap: " + text;
        }

        /// <summary>What a finger on the view reaches: a button drawn over it in the same grid cell, or the nearest tap gesture.</summary>
        static bool Hit(View view)
        {
            // Android hit-tests by position, so views that overlap through spans, margins or other
            // layouts also count; here only a later visible Button in the same Grid row and column
            // counts as drawn over the view.
            for (Element current = view; current is View v; current = current.Parent)
            {
                if (v.Parent is Grid grid)
                {
                    var over = grid.Children.SkipWhile(c => c != v).Skip(1).OfType<Button>().FirstOrDefault(b => b.IsVisible
                        && Grid.GetRow(b) == Grid.GetRow(v) && Grid.GetColumn(b) == Grid.GetColumn(v));
                    if (over != null)
                    {
                        ((IButtonController)over).SendClicked();
                        return true;
                    }
                }
                var tap = v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    // One SendTapped call fires the recognizer whatever its NumberOfTapsRequired,
                    // where Android waits for that many taps.
                    tap.SendTapped(v);
                    return true;
                }
            }
            return false;
        }

        public static string Type(string args)
        {
            foreach (var (element, _) in Visible(Current).OrderByDescending(v => (v.Item1 as InputView)?.Placeholder?.Length ?? 0))
            {
                if (element is SearchBar search && args.StartsWith("search "))
                {
                    search.Text = args.Substring(7);
                    search.OnSearchButtonPressed();
                    return null;
                }
                if (element is InputView input && !string.IsNullOrEmpty(input.Placeholder) && args.StartsWith(input.Placeholder + " "))
                {
                    // The whole text is set in one step, so TextChanged is raised once rather than
                    // once per keystroke as on an Android keyboard.
                    input.Text = args.Substring(input.Placeholder.Length + 1);
                    return null;
                }
            }
            return "no field for: " + args;
        }

        public static string Pick(string args)
        {
            foreach (var picker in Visible(Current).Select(v => v.Item1).OfType<Picker>().OrderByDescending(p => p.Title.Length))
            {
                if (!args.StartsWith(picker.Title + " "))
                    continue;
                var item = args.Substring(picker.Title.Length + 1);
                var index = picker.Items.IndexOf(item);
                if (index < 0)
                    return $"{picker.Title} has no {item}";
                picker.SelectedIndex = index;
                return null;
            }
            return "no picker for: " + args;
        }

        public static string Check(string caption)
        {
            foreach (var (element, _) in Visible(Current))
            {
                if (element is CheckBox check && Caption(check) is Label label && label.Text == caption)
                {
                    check.IsChecked = !check.IsChecked;
                    return null;
                }
                if (element is RadioButton radio && radio.Content as string == caption)
                {
                    radio.IsChecked = true;
                    return null;
                }
            }
            return "no check box: " + caption;
        }

        public static string Tab(string title)
        {
            var tab = Shell.CurrentItem?.Items.FirstOrDefault(t => t.Title == title);
            if (tab == null)
                return "no tab: " + title;
            Shell.CurrentItem.CurrentItem = tab;
            return null;
        }

        public static string Back()
        {
            if (PendingAlert != null)
            {
                PendingAlert.SetResult(false);
                PendingAlert = null;
            }
            else if (Shell.Navigation.ModalStack.Any())
                Shell.Navigation.PopModalAsync();
            else
                Shell.SendBackButtonPressed();
            return null;
        }

        public static string Answer(string button)
        {
            if (PendingAlert == null || (button != PendingAlert.Accept && button != PendingAlert.Cancel))
                return "no alert with: " + button;
            var alert = PendingAlert;
            PendingAlert = null;
            alert.SetResult(button == alert.Accept);
            return null;
        }
    }
}
