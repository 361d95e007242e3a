using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeVel.ViewModels;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// One item line of a voucher. Changing the quantity, unit, rate, discount, scheme or tax
    /// configuration recomputes the line: the unit conversions (OUTER = NosPerOuter base units,
    /// CASES = OuterPerCase outers), the item total, discount (percent of the item total plus a
    /// flat amount), scheme (percent of the discounted value plus a flat amount), the taxable value
    /// (less the scheme unless TaxableInclusiveOfScheme), each tax component and the line total.
    /// </summary>
    public class VoucherItemViewModel<TTaxConf> : ViewModelBaseClass where TTaxConf : ItemTaxConfiguration
    {
        private int _Slno;
        private string _Unit = string.Empty;
        private double _Qty;
        private double _FQty;
        private double _InputRate;
        private double _MRP;
        private double _LineDiscountPercent;
        private double _LineDiscountAmount;
        private double _LineSchemePercent;
        private double _LineSchemeAmount;
        private bool _TaxableInclusiveOfScheme;
        private int _NosPerOuter;
        private int _OuterPerCase;
        private ObservableCollection<TTaxConf> _TaxConf = new ObservableCollection<TTaxConf>();

        public int Slno { get => _Slno; set => SetProperty(ref _Slno, value); }
        public int ItemId { get; set; }
        public string ItemName { get; set; } = string.Empty;
        public int ItemBaseUnitId { get; set; }
        public string ItemBaseUnitName { get; set; } = string.Empty;
        public int ItemTaxConfId { get; set; }
        public int BatchId { get; set; }
        public ObservableCollection<string> InputUnitList { get; set; } = new ObservableCollection<string>();
        public double LandingCost { get; set; }
        public double SalesMargin { get; set; }
        public double MarginOnMrp { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpInclOfTax { get; set; }
        public bool AllowDecimalQty { get; set; }
        public bool IsDamaged { get; set; }

        public int NosPerOuter { get => _NosPerOuter; set { _NosPerOuter = value; CalculateValues(); } }
        public int OuterPerCase { get => _OuterPerCase; set { _OuterPerCase = value; CalculateValues(); } }
        // A unit picker writes null back when its list is replaced; the line keeps its unit then.
        // A new unit keeps the rate per base unit, so the rate of the new unit follows from it.
        public string Unit { get => _Unit; set { double Rate = BaseUnitRate; if (value != null && SetProperty(ref _Unit, value)) { _InputRate = Rate * UnitFactor(); CalculateValues(); } } }
        public double Qty { get => _Qty; set { if (SetProperty(ref _Qty, value)) CalculateValues(); } }
        public double FQty { get => _FQty; set { if (SetProperty(ref _FQty, value)) CalculateValues(); } }
        public double InputRate { get => _InputRate; set { if (SetProperty(ref _InputRate, value)) CalculateValues(); } }
        public double MRP { get => _MRP; set => SetProperty(ref _MRP, value); }
        public double LineDiscountPercent { get => _LineDiscountPercent; set { if (SetProperty(ref _LineDiscountPercent, value)) CalculateValues(); } }
        public double LineDiscountAmount { get => _LineDiscountAmount; set { if (SetProperty(ref _LineDiscountAmount, value)) CalculateValues(); } }
        public double LineSchemePercent { get => _LineSchemePercent; set { if (SetProperty(ref _LineSchemePercent, value)) CalculateValues(); } }
        public double LineSchemeAmount { get => _LineSchemeAmount; set { if (SetProperty(ref _LineSchemeAmount, value)) CalculateValues(); } }
        public bool TaxableInclusiveOfScheme { get => _TaxableInclusiveOfScheme; set { _TaxableInclusiveOfScheme = value; CalculateValues(); } }
        public ObservableCollection<TTaxConf> TaxConf { get => _TaxConf; set { _TaxConf = value; CalculateValues(); } }

        public double ItemTotal { get; set; }
        public double LineDiscountAmountTot { get; set; }
        public double LineSchemeAmountTot { get; set; }
        public double Taxable { get; set; }
        public double TaxTot { get; set; }
        public double LineTotal { get; set; }
        public double BaseUnitQty { get; set; }
        public double BaseUnitRate { get; set; }
        public double OuterQty { get; set; }
        public double OuterRate { get; set; }
        public double CaseQty { get; set; }
        public double CaseRate { get; set; }

        public void CalculateValues()
        {
            double Factor = UnitFactor();

            BaseUnitQty = Qty * Factor;
            BaseUnitRate = InputRate / Factor;
            OuterQty = BaseUnitQty / PerOuter;
            OuterRate = BaseUnitRate * PerOuter;
            CaseQty = BaseUnitQty / PerCase;
            CaseRate = BaseUnitRate * PerCase;

            ItemTotal = Math.Round(Qty * InputRate, 2);
            LineDiscountAmountTot = Math.Round(ItemTotal * LineDiscountPercent / 100 + LineDiscountAmount, 2);
            LineSchemeAmountTot = Math.Round((ItemTotal - LineDiscountAmountTot) * LineSchemePercent / 100 + LineSchemeAmount, 2);
            Taxable = Math.Round(ItemTotal - LineDiscountAmountTot - (TaxableInclusiveOfScheme ? 0 : LineSchemeAmountTot), 2);

            if (TaxConf != null)
            {
                ItemTaxConfiguration.Compute(TaxConf, new Dictionary<string, double>
                {
                    { "ITEMTOTAL", ItemTotal },
                    { "DISCOUNT", LineDiscountAmountTot },
                    { "SCHEME", LineSchemeAmountTot },
                    { "TAXABLE", Taxable }
                });
            }
            TaxTot = Math.Round(TaxConf == null ? 0 : TaxConf.Where(x => x.IsTax).Sum(x => x.ComputedAmount), 2);
            LineTotal = Math.Round(Taxable + TaxTot - (TaxableInclusiveOfScheme ? LineSchemeAmountTot : 0), 2);

            // An empty name tells bindings that every computed value may have changed.
            OnPropertyChanged(string.Empty);
        }

        private double PerOuter => Math.Max(NosPerOuter, 1);
        private double PerCase => PerOuter * Math.Max(OuterPerCase, 1);

        /// <summary>
        /// Base units in one of the line's unit: PerOuter for OUTER, PerCase for CASES.
        /// </summary>
        private double UnitFactor()
        {
            string InputUnit = (Unit ?? "").Trim().ToUpper();
            return InputUnit == "OUTER" ? PerOuter : InputUnit == "CASES" ? PerCase : 1;
        }

        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
