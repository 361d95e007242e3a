/*
 * Sends a change-password tap to the password page through this page's navigation when a login id
 * is set, and otherwise shows a login error through the view model.
 */
using System;
using TorroVan.ViewModels;
using CyveZo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POSBillingStartPage : TabbedPage
    {
        enum POSTillAction
        {
            OpenTill,
            CloseTill,
            TillWithdrawal,
            DeQueue
        }


        private void Btn_change_pwd_clicked(object sender, EventArgs e)
        {
            // default(string) is null, so an empty-string id still passes this check.
            if (InitMain.StrAppUser_ID != default(string))
            {
                InitFunc.CallManagePasswordPage(this.Navigation);
            }
            else
            {
                ViewModel.ShowErrorMessage(new MobErpGlobalError() { ErrorHead = "Empty Login Id!", ErrorText = "Please login first.." });
            }
        }
    }
}
