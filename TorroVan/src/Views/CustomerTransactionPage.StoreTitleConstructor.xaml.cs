/*
 * Sets up a tabbed customer and transaction page, titles it with the current store name, and
 * relabels two tabs for sales or purchasing based on the shared MyCookies.MA session object.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using HorizonER.App.Models;
using MobilityLibrary.Models;
using MobilityLibrary.Services;
using System.Net.Http;
using Newtonsoft.Json;
using MobilityLibrary.Utils;
using TorroVan.Adapters;
using Indiavidual_MobileApp.Adapters;
using CyveZo;
using TelmeVel.Services;
using TelmeVel.Helpers;
using Xamarin.Essentials;
using System.Security.Cryptography;
using TelmeVel.Extensions;
using TorroVan.ViewModels;
using TorroVan.Helpers;
using HorizonERP_Android.ERP_ES.Extensions;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerTransactionPage : TabbedPage
    {
        AgentTrackingService agentTrackingService = AgentTrackingService.GetInstance();

        public CustomerTransactionPage()
        {
            // Must run before the label assignments below, because it creates the XAML-declared
            // controls lblQTN and lblReceiptsSummery that those lines use.
            InitializeComponent();
            this.Title = "Customer & Transaction:" + MyCookies.MA.CookieStoreName;


            // Sales mode shows quotation and receipt labels, while purchase mode shows vendor-side
            // labels.
            if (MyCookies.MA.CookieMaObj.IsSales == true)
            {
                lblQTN.Text = "Quotation";
                lblReceiptsSummery.Text = "Receipt Summary";
            }
            else if (MyCookies.MA.CookieMaObj.IsSales == false)
            {
                lblQTN.Text = "Purchase Invoice";
                lblReceiptsSummery.Text = "Vendor Transaction";
            }
            else
            {
                // Reached only when IsSales is neither true nor false.
                lblQTN.Text = "Purchase Return";
                lblReceiptsSummery.Text = "Vendor Transaction";
            }
        }




    }
}
