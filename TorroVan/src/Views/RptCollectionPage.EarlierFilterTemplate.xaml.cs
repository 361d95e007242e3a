/*
 * Backs a report page. The constructor installs an RptCollectionViewModel as binding context and
 * marks it busy, and each time the page appears it runs the view model's load-report command and
 * then clears the busy flag. It also builds, in code, a row template for filter items that shows
 * each item's Name beside a checkbox bound to its IsSelected.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptCollectionPage : ContentPage
    {
        public RptCollectionPage ()
        {
            this.InitializeComponent();
            // The casts in OnAppearing depend on the binding context staying an
            // RptCollectionViewModel, because assigning any other type here would make them throw
            // InvalidCastException.
            this.BindingContext = new RptCollectionViewModel();
            ((RptCollectionViewModel)this.BindingContext).IsBusy = true;
        }
        /// <summary>
        /// This runs on every appearance, so the report reloads each time the page comes back into
        /// view, not just once after construction.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((RptCollectionViewModel)BindingContext).LoadReportCommand.Execute(null);
            ((RptCollectionViewModel)BindingContext).IsBusy = false;
        }
        private void Filter_CheckedChanged(object sender, Xamarin.Forms.CheckedChangedEventArgs e)
        {
        }

        private DataTemplate CreateFilterItemTemplate()
        {
            // The factory runs once for each item the template is applied to, so every row gets
            // its own grid, label and checkbox.
            return new DataTemplate(() =>
            {
                var filterGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnSpacing = 1
                };
                // A headless layout lets the grid be flattened out of the native view tree, since
                // it only positions its two children.
                CompressedLayout.SetIsHeadless(filterGrid, true);
                filterGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
                filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // The star column takes whatever width is left after this fixed 25-unit checkbox
                // column.
                filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 25 });

                var nameLabel = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.MidnightBlue,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(nameLabel, 0);
                nameLabel.SetBinding(Label.TextProperty, "Name", BindingMode.OneWay);
                filterGrid.Children.Add(nameLabel);

                var selectedCheckBox = new CheckBox
                {
                    Margin = new Thickness(0),
                    Color = Color.Green,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(selectedCheckBox, 1);
                // The two-way binding writes the user's tick back to the item's IsSelected, so
                // selection state lives on each item rather than in the page.
                selectedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsSelected", BindingMode.TwoWay);
                selectedCheckBox.CheckedChanged += Filter_CheckedChanged;
                filterGrid.Children.Add(selectedCheckBox);

                return filterGrid;
            });
        }
    }
}
