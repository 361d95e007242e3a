/*
 * Builds a list-cell template that shows one order summary as five stacked text labels, bound by
 * property name to the voucher number, order date, grand total, bill date and bill amount.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using Newtonsoft.Json;
using CyveZo;

namespace TorroVan.Views
{
	public partial class POSBillingStartPage : TabbedPage
	{
		private static DataTemplate CreateOrderSummaryTemplate()
		{
			// The factory runs once per created cell, so each cell gets its own labels and
			// bindings.
			return new DataTemplate(() =>
			{
				var vchNoLabel = new Label();
				// nameof only supplies the path string, which resolves at runtime against the
				// cell's binding context.
				vchNoLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseOrderSummaryType.VchNo));

				var orderDateLabel = new Label();
				orderDateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseOrderSummaryType.OrderDate));

				var grandTotalLabel = new Label();
				grandTotalLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseOrderSummaryType.GrandTotal));

				var billGenDateLabel = new Label();
				billGenDateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseOrderSummaryType.BillGenDate));

				var billAmountLabel = new Label();
				billAmountLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseOrderSummaryType.BillAmount));

				return new ViewCell
				{
					View = new StackLayout
					{
						Children =
						{
							vchNoLabel,
							orderDateLabel,
							grandTotalLabel,
							billGenDateLabel,
							billAmountLabel
						}
					}
				};
			});
		}
	}
}
