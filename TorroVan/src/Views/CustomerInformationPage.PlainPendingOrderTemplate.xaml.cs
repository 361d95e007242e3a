/*
 * Builds the customer information page and a code-built template that stacks a pending sales
 * order's date above its grand total.
 */
namespace TorroVan.Views
{
    using TelmeVel;
    using CyveZo;
    using Newtonsoft.Json;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class CustomerInformationPage : ContentPage
    {
        public CustomerInformationPage()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so elements declared in the XAML exist by then.
            this.InitializeForm();
        }

        private static DataTemplate CreatePendingSalesOrderTemplate()
        {
            // The factory runs each time the template is instantiated, so every item gets its own
            // fresh labels.
            return new DataTemplate( () =>
            {
                var orderDateLabel = new Label();
                // The nameof paths resolve against each item's BindingContext and stay in step if
                // the properties are renamed.
                orderDateLabel.SetBinding( Label.TextProperty, nameof( MobOnlineGetCustomerPendingSalesOrderType.OrderDate ) );

                var grandTotalLabel = new Label();
                grandTotalLabel.SetBinding( Label.TextProperty, nameof( MobOnlineGetCustomerPendingSalesOrderType.GrandTotal ) );

                return new StackLayout
                {
                    Children = { orderDateLabel, grandTotalLabel }
                };
            } );
        }
    }
}
