using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// One tax component of an item line, as the tax configuration of the item gives it. The
    /// component's assessable value is its formula (line values and other components' hash strings
    /// joined by + and -) times AssesablePercentage %, and its amount is that value times
    /// ComponentPercentage %.
    /// </summary>
    public class ItemTaxConfiguration
    {
        public ItemTaxConfiguration() { }
        public ItemTaxConfiguration(int _ItemId, int _ItemSlno)
        {
            ItemId = _ItemId;
            ItemSlno = _ItemSlno;
        }

        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; } = string.Empty;
        public string TaxComponentHashString { get; set; } = string.Empty;
        public string AssesableValueFormula { get; set; } = string.Empty;
        public double AssesablePercentage { get; set; }
        public double ComponentPercentage { get; set; }
        public double AssesableAmount { get; set; }
        public double ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }

        /// <summary>
        /// Computes every component of a line in TaxComponentSlNo order. A formula token is a line
        /// value (ITEMTOTAL, DISCOUNT, SCHEME, TAXABLE) or the hash string of an earlier component,
        /// which stands for that component's amount; an unknown token counts 0.
        /// </summary>
        public static void Compute(IEnumerable<ItemTaxConfiguration> Components, IDictionary<string, double> LineValues)
        {
            var Values = new Dictionary<string, double>(LineValues, StringComparer.OrdinalIgnoreCase);
            foreach (var Row in Components.OrderBy(x => x.TaxComponentSlNo))
            {
                double Base = 0;
                int Sign = 1;
                foreach (var Token in (Row.AssesableValueFormula ?? "").Replace("+", " + ").Replace("-", " - ").Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    if (Token == "+") Sign = 1;
                    else if (Token == "-") Sign = -1;
                    else Base += Sign * (Values.TryGetValue(Token.Trim(), out double Val) ? Val : 0);
                }
                Row.AssesableAmount = Math.Round(Base * Row.AssesablePercentage / 100, 2);
                Row.ComputedAmount = Math.Round(Row.AssesableAmount * Row.ComponentPercentage / 100, 2);
                if (!string.IsNullOrWhiteSpace(Row.TaxComponentHashString))
                    Values[Row.TaxComponentHashString.Trim()] = Row.ComputedAmount;
            }
        }
    }

    public class SalesItemTaxConfiguration : ItemTaxConfiguration
    {
        public SalesItemTaxConfiguration() { }
        public SalesItemTaxConfiguration(int _ItemId, int _ItemSlno) : base(_ItemId, _ItemSlno) { }
    }

    public class CreditNoteItemTaxConfiguration : ItemTaxConfiguration
    {
        public CreditNoteItemTaxConfiguration() { }
        public CreditNoteItemTaxConfiguration(int _ItemId, int _ItemSlno) : base(_ItemId, _ItemSlno) { }
    }

    public class DebitNoteItemTaxConfiguration : ItemTaxConfiguration
    {
        public DebitNoteItemTaxConfiguration() { }
        public DebitNoteItemTaxConfiguration(int _ItemId, int _ItemSlno) : base(_ItemId, _ItemSlno) { }
    }
}
