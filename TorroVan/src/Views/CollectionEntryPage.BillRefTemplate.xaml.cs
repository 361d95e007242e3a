/*
 * Builds, in code, the row template for the bill reference list: each row is a swipe view holding
 * a five-column grid, and its background switches to the "Yellow1" resource when the row is
 * selected. Columns 0, 1, 2 and 4 are read-only labels bound to BillDate, VoucherNo, balance and
 * BalAmt, while column 3 is an entry bound two-way to AdjAmt. Every cell gets text-colour triggers
 * driven by IsAdjusted, and a double tap on the grid goes to BillRefItem_Tapped.
 * FindStaticResource looks in page resources first, then application resources.
 */
using TorroVan.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class CollectionEntryPage : ContentPage
    {
        // Row template for the bill reference allocations of the collection.
        private DataTemplate CreateBillRefItemTemplate()
        {
            // The factory runs once for each realized row, so no view, trigger or gesture
            // recognizer is shared between rows.
            return new DataTemplate(() =>
            {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });

                var selectedState = new VisualState { Name = "Selected" };
                // If "Yellow1" is in neither dictionary, FindStaticResource returns null and the
                // setter gets a null value.
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("Yellow1") });

                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(normalState);
                commonStates.States.Add(selectedState);
                // These group and state names are the ones the visual state manager applies on
                // selection, so the swipe view itself changes colour.
                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                // Widths are absolute units: 70 + 55 + 60 + 70 + 60 = 315 in all, so the row does
                // not stretch with the screen.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(55) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

                // A single tap does not raise BillRefItem_Tapped; only two taps in a row do.
                var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                doubleTap.Tapped += BillRefItem_Tapped;
                grid.GestureRecognizers.Add(doubleTap);

                grid.Children.Add(CreateBillRefLabel("BillDate", 0, TextAlignment.Start));
                grid.Children.Add(CreateBillRefLabel("VoucherNo", 1, TextAlignment.Start));
                grid.Children.Add(CreateBillRefLabel("balance", 2, TextAlignment.End));

                var adjAmtEntry = new Entry
                {
                    Margin = new Thickness(0),
                    FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Entry)),
                    Keyboard = Keyboard.Numeric,
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = Color.MidnightBlue
                };
                Grid.SetColumn(adjAmtEntry, 3);
                // Two-way binding writes typed text back into AdjAmt on the row's item.
                adjAmtEntry.SetBinding(Entry.TextProperty, "AdjAmt", BindingMode.TwoWay);
                AddAdjustedTriggers(adjAmtEntry, typeof(Entry), Entry.TextColorProperty);
                grid.Children.Add(adjAmtEntry);

                grid.Children.Add(CreateBillRefLabel("BalAmt", 4, TextAlignment.End));

                swipeView.Content = grid;
                return swipeView;
            });
        }

        private Label CreateBillRefLabel(string path, int column, TextAlignment alignment)
        {
            var label = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = alignment,
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(label, column);
            // One-way binding, so the labels only show the item's values and never write back.
            label.SetBinding(Label.TextProperty, path, BindingMode.OneWay);
            AddAdjustedTriggers(label, typeof(Label), Label.TextColorProperty);
            return label;
        }

        /// <summary>
        /// Text colour follows the item's IsAdjusted: true gives dark green, false gives midnight
        /// blue; for any other value, such as null, neither trigger applies and the view keeps its
        /// own TextColor.
        /// </summary>
        private static void AddAdjustedTriggers(View view, Type targetType, BindableProperty textColorProperty)
        {
            // The trigger's target type has to match the view's type, which is why callers pass
            // typeof(Label) or typeof(Entry).
            var adjustedTrigger = new DataTrigger(targetType)
            {
                Binding = new Binding("IsAdjusted", BindingMode.OneWay),
                Value = true
            };
            adjustedTrigger.Setters.Add(new Setter { Property = textColorProperty, Value = Color.DarkGreen });
            view.Triggers.Add(adjustedTrigger);

            var notAdjustedTrigger = new DataTrigger(targetType)
            {
                Binding = new Binding("IsAdjusted", BindingMode.OneWay),
                Value = false
            };
            notAdjustedTrigger.Setters.Add(new Setter { Property = textColorProperty, Value = Color.MidnightBlue });
            view.Triggers.Add(notAdjustedTrigger);
        }

        private object FindStaticResource(string key)
        {
            // A key present in both dictionaries resolves to the page's value.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value))
                return value;
            // A missing key gives null rather than an exception.
            return null;
        }
    }
}
