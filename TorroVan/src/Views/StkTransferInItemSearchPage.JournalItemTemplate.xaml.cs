/*
 * Builds, in code, the row view for each stock journal item in the page's list. Each row is a
 * swipe view with a red Delete action, a white background that turns to the Yellow1 resource when
 * selected, and a five-column grid of labels. The labels show the item's name, quantity, rate,
 * unit and line total, and they bind to the row's own binding context. Each label's text is red
 * when the item's StkFlg is True and midnight blue when it is False. Double-tapping the grid
 * raises StockJournalItem_Tapped.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using TelmeVel.DataModels;
using TelmeVel;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Serialization;
using CyveZo;

namespace TorroVan.Views
{
    public partial class StkTransferInItemSearchPage : ContentPage
    {

        private View LoadStockJournalItemTemplate()
        {
            var rowView = new SwipeView { BackgroundColor = Color.White };

            var deleteItem = new SwipeItem { Text = "Delete", BackgroundColor = Color.Red };
            // With source: this, the binding resolves against the page, so the path reaches
            // DeleteCommand through the page's BindingContext instead of looking for it on the
            // item.
            deleteItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.DeleteCommand", source: this));
            // The whole row item is passed as the command parameter, so the delete command
            // receives the item to remove.
            deleteItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
            rowView.RightItems = new SwipeItems { deleteItem };

            // The group and state names must match the names the visual state manager applies.
            // When the row is selected, the "Selected" state swaps the white background for the
            // Yellow1 resource.
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            commonStates.States.Add(normalState);
            var selectedState = new VisualState { Name = "Selected" };
            selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("Yellow1") });
            commonStates.States.Add(selectedState);
            VisualStateManager.GetVisualStateGroups(rowView).Add(commonStates);

            var itemGrid = new Grid
            {
                Margin = new Thickness(3, 0, 3, 0),
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            CompressedLayout.SetIsHeadless(itemGrid, false);
            // The fixed widths add up to 100+40+60+60+60 = 320 units, so the columns do not
            // stretch with the screen width.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

            // Fires only on a second tap within the gesture's timing.
            var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
            doubleTap.Tapped += StockJournalItem_Tapped;
            itemGrid.GestureRecognizers.Add(doubleTap);

            // The name column keeps the default font size and start alignment, while the four
            // numeric columns are end-aligned and use the Body size.
            itemGrid.Children.Add(CreateItemLabel(0, TextAlignment.Start, "ItemName", false));
            itemGrid.Children.Add(CreateItemLabel(1, TextAlignment.End, "Qty", true));
            itemGrid.Children.Add(CreateItemLabel(2, TextAlignment.End, "InputRate", true));
            itemGrid.Children.Add(CreateItemLabel(3, TextAlignment.End, "Unit", true));
            itemGrid.Children.Add(CreateItemLabel(4, TextAlignment.End, "LineTotal", true));

            rowView.Content = itemGrid;
            return rowView;
        }

        private object FindStaticResource(string key)
        {
            // Looks in the page's own resources first, then falls back to the application
            // resources. The indexer throws if the key is found in neither.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            return Application.Current.Resources[key];
        }

        private static Label CreateItemLabel(int column, TextAlignment alignment, string path, bool bodyFont)
        {
            var label = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = alignment,
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
            if (bodyFont)
                label.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
            // Two triggers are added so the color follows StkFlg in both directions. If StkFlg
            // matches neither value, the base MidnightBlue stays.
            label.Triggers.Add(CreateStockFlagTrigger("True", Color.Red));
            label.Triggers.Add(CreateStockFlagTrigger("False", Color.MidnightBlue));
            return label;
        }

        private static DataTrigger CreateStockFlagTrigger(string flagValue, Color textColor)
        {
            // Fires when the row item's StkFlg matches flagValue and sets the label's text color.
            // The setter is undone when the value stops matching.
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("StkFlg", BindingMode.OneWay),
                Value = flagValue
            };
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = textColor });
            return trigger;
        }
    }
}
