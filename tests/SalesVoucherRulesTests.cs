/*
 * Checks the voucher models directly rather than through screens. A SalesItemsViewModel line works
 * out its base quantity, taxable value, tax and total from the properties set on it. SalesMaster
 * and SalesOrderMaster throw an Exception whose message names the failed check when Save is
 * called. ApplyScheme fits a line with the scheme held for its item and quantity. The save and
 * scheme tests start a harness and log in first, so that HorizonMainClass.DeviceAppDefaults and
 * the server data are in place.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CyveZo;
using TelmeVel.DataModels;
using TorroVan.ViewModels;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Rules of the voucher models that sales bills and orders rest on: a line's values, the checks
    /// a save makes, and the item schemes put on a line.
    /// </summary>
    public class SalesVoucherRulesTests
    {
        /// <summary>
        /// Row 1: 12 PCS at 8.5 is 102 taxable, plus 18% tax 18.36. Row 3: one case is 120 base
        /// units; 1020 less 20 discount is 1000, then a 5% scheme (50) and 10 more leave 940.
        /// </summary>
        [Theory]
        [InlineData("PCS", 12, 8.5, 0, 0, 0, 0, false, 12, 102, 18.36, 120.36)]
        [InlineData("OUTER", 2, 102, 10, 0, 0, 0, false, 24, 183.6, 33.04, 216.64)]
        [InlineData("CASES", 1, 1020, 0, 20, 5, 10, false, 120, 940, 169.2, 1109.2)]
        [InlineData("CASES", 1, 1020, 0, 20, 5, 10, true, 120, 1000, 180, 1120)]
        public void LineIsWorkedOutFromUnitDiscountSchemeAndTax(string Unit, double Qty, double Rate, double DiscPer, double DiscAmt, double SchPer, double SchAmt,
            bool TaxableInclusiveOfScheme, double BaseQty, double Taxable, double Tax, double LineTotal)
        {
            // NosPerOuter 12 and OuterPerCase 10 make an outer 12 base units and a case 120, and
            // setting the properties in this initializer is enough for the line to work its values
            // out.
            var Line = new SalesItemsViewModel { NosPerOuter = 12, OuterPerCase = 10, TaxConf = GstComponents(), Unit = Unit, Qty = Qty, InputRate = Rate, LineDiscountPercent = DiscPer,
                LineDiscountAmount = DiscAmt, LineSchemePercent = SchPer, LineSchemeAmount = SchAmt, TaxableInclusiveOfScheme = TaxableInclusiveOfScheme };

            // Row 2: two outers are 24 base units; 2 × 102 = 204, and 10% off leaves 183.6. With
            // TaxableInclusiveOfScheme, row 4 taxes the full 1000 and then takes the 60 of scheme
            // off the total: 1000 + 180 − 60 = 1120.
            Assert.Equal((BaseQty, Taxable, Tax, LineTotal), (Line.BaseUnitQty, Line.Taxable, Line.TaxTot, Line.LineTotal));
            // Each 9% half is rounded on its own, so 183.6 gives 16.524 → 16.52 for CGST, and the
            // tax of row 2 is 33.04 rather than 33.05.
            Assert.Equal(Math.Round(Tax / 2, 2), Line.TaxConf.Single(x => x.TaxComponentName == "CGST").ComputedAmount);
        }

        [Theory]
        [InlineData("series", false, "## Please Select Billing Series")]
        [InlineData("series", true, "## Please Select Order Series")]
        [InlineData("discount", false, "## Grand Total Less Than Zero")]
        [InlineData("quantity", false, "## No Items to Save")]
        [InlineData("date", true, "## Invalid Date")]
        public async Task SaveRefusesAVoucherThatFailsItsChecks(string Fault, bool Order, string Message)
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            var Customer = new LedgerInfoSalesVoucher { LedgerId = 22, PriceListId = 1 };
            // Both masters are SalesVoucherMaster, so the same line and faults below serve a bill
            // or an order.
            SalesVoucherMaster Voucher = Order ? new SalesOrderMaster(Customer, HorizonMainClass.DeviceAppDefaults, 0) : new SalesMaster(Customer, HorizonMainClass.DeviceAppDefaults);
            var Line = new SalesItemsViewModel { ItemId = 2, Unit = "PCS", Qty = 2, InputRate = 17, TaxConf = GstComponents() };
            Voucher.SalesItems.Add(Line);
            if (Fault == "series") Voucher.Series = "";
            // A discount of 100 on 2 × 17 = 34 pushes the grand total below zero.
            if (Fault == "discount") Line.LineDiscountAmount = 100;
            if (Fault == "quantity") Line.Qty = 0;
            if (Fault == "date") Voucher.BillDate = new DateTime(2026, 3, 31);

            // ThrowsAsync needs exactly System.Exception, and the message must match the text with
            // its leading ## signs.
            var Refused = await Assert.ThrowsAsync<Exception>(() => Order ? ((SalesOrderMaster)Voucher).Save() : ((SalesMaster)Voucher).Save());
            Assert.Equal(Message, Refused.Message);
        }

        /// <summary>
        /// Item 1 gives one free unit for every 12 units, and item 5 gives 5% at 12 units but
        /// nothing at 11. Item 7 gives an amount of 10 off at 10 units.
        /// </summary>
        [Theory]
        [InlineData(1, 12, 1, 0, 0, 1)]
        [InlineData(1, 24, 1, 0, 0, 2)]
        [InlineData(5, 12, 0, 5, 0, 0)]
        [InlineData(5, 11, 0, 0, 0, 0)]
        [InlineData(7, 10, 0, 0, 10, 0)]
        public async Task SchemeOfTheItemAndQuantityIsPutOnTheLine(int ItemId, double Qty, int FreeProduct, double SchPer, double SchAmt, double FreeQty)
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            var Bill = new SalesMaster(new LedgerInfoSalesVoucher { LedgerId = 22, PriceListId = 1 }, HorizonMainClass.DeviceAppDefaults);
            var Line = new SalesItemsViewModel { ItemId = ItemId, Unit = "PCS", Qty = Qty, InputRate = 10, TaxConf = GstComponents() };
            Bill.SalesItems.Add(Line);

            // ApplyScheme returns the free product it put on the line, or 0 when none applies.
            Assert.Equal(FreeProduct, await Bill.ApplyScheme(Line));
            Assert.Equal((SchPer, SchAmt, FreeQty), (Line.LineSchemePercent, Line.LineSchemeAmount, Line.FQty));
            // With the single line, the bill's grand total is that line's total rounded to a whole
            // number.
            Assert.Equal(Math.Round(Line.LineTotal), Bill.GrandTotal);
        }

        /// <summary>The components the server gives an 18% item for a customer in the company's state.</summary>
        private static ObservableCollection<SalesItemTaxConfiguration> GstComponents() => new ObservableCollection<SalesItemTaxConfiguration>
        {
            new SalesItemTaxConfiguration { TaxComponentSlNo = 1, TaxComponentName = "TAXABLEAMOUNTGST", TaxComponentHashString = "#TAXABLEAMOUNTGST#", AssesableValueFormula = "TAXABLE",
                AssesablePercentage = 100, ComponentPercentage = 100, IsLedger = true, IsDisplayed = true, LedgerId = 2, AccountHeadId = 26 },
            new SalesItemTaxConfiguration { TaxComponentSlNo = 2, TaxComponentName = "CGST", TaxComponentHashString = "#CGST#", AssesableValueFormula = "TAXABLE",
                AssesablePercentage = 100, ComponentPercentage = 9, IsTax = true, IsLedger = true, IsDisplayed = true, LedgerId = 3 },
            new SalesItemTaxConfiguration { TaxComponentSlNo = 3, TaxComponentName = "SGST", TaxComponentHashString = "#SGST#", AssesableValueFormula = "TAXABLE",
                AssesablePercentage = 100, ComponentPercentage = 9, IsTax = true, IsLedger = true, IsDisplayed = true, LedgerId = 4 }
        };
    }
}
