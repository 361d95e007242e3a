using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.Helper;
using TorroVan.Services.Implementions;
using CyveZo;
using TorroVan.Helper.Constants;
using TelmeVel;

namespace TorroVan.Views
{
    /// <summary>
    /// Represents the dashboard home screen, providing navigation and summary of pending documents (invoices and orders).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreenPage : ContentPage
    {
        /// <summary>
        /// Handles local navigation gestures for the dashboard cards by hiding the content panel and showing the profile panel.
        /// </summary>
        private void Home_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Leaves the panels unchanged when navigation is not currently allowed.
                if (Global.CheckNavigationValidation() == false)
                    return;

                // Toggle visibility of content panels
                contentGrid.IsVisible = false;

                FrameProfile.IsVisible = true;
            }
            catch (Exception e1)
            {
                StaticGlobal.LogException(e1, sender, e);
            }
        }

        /// <summary>
        /// Fetches and aggregates pending documents (invoices or orders) to display on the dashboard cards.
        /// </summary>
        /// <param name="documentType">The type of document to fetch (e.g., "DistInvoice" or "DistOrder").</param>
        /// <returns>The fetched <see cref="MobOnlineDashBoardSummaryInfoType"/> summary object.</returns>
        private async Task<MobOnlineDashBoardSummaryInfoType> OnGetPendingDocument(string documentType)
        {
            // Starts from the invoice choice only for exactly "DistInvoice"; any other value,
            // including null, falls back to the order choice. The 1753-01-01 timestamp is the
            // lowest SQL Server datetime.
            ChoicesType choiceObj = new ChoicesType() 
            { 
                id = documentType == "DistInvoice" ? DataLayerConstants.DistInvoice_ChoiceType_Code : DataLayerConstants.DistOrder_ChoiceType_Code,
                lastUpdationDateTime = new DateTime(1753,1,1)
            };

            if (Global.mobSyncSettings.DataAccessMode == "W")
                choiceObj = await new ChoicesService().GetStatsById(choiceObj);
            else
            {    
                // Doubling single quotes keeps an id containing an apostrophe from ending the SQL
                // string literal; a null id becomes an empty string.
                string safeId = (choiceObj.id ?? string.Empty).Replace("'", "''");
                string sqlComm = "SELECT * FROM Choices WHERE id = '" + safeId + "'";
                hcLocalDbService localDB = new hcLocalDbService(Global.LocalDataBasePath + Global.Systime);
                // Both queries are started before either result is read, and .Result blocks until
                // each finishes.
                var choices = localDB.QueryAsyncNew<ChoicesType>(sqlComm);
                var Stats = localDB.QueryAsyncNew<Statistics>("SELECT * FROM Statistics WHERE ChoicesId = '" + safeId + "'");
                // When no local row matches, the unsaved choice object is kept, so its Statistics
                // must not be null for the summary below.
                if(choices.Result.Count > 0)
                {
                    choiceObj = choices.Result[0];
                    
                    choiceObj.Statistics = Stats.Result;
                }
            }                

            // RowsCount is the number of statistic entries and TotalValue is the sum of their
            // StatisticCount; for example, entries of 3 and 5 give RowsCount 2 and TotalValue 8.
            var dashboardObj = new MobOnlineDashBoardSummaryInfoType()
            {
                Narration = choiceObj.id,
                RowsCount = (int)choiceObj.Statistics.Count(),
                TotalValue = (decimal)choiceObj.Statistics.Sum(b => b.StatisticCount)                
            };

            return dashboardObj;
        }
    }
}
