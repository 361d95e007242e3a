/*
 * Holds one voucher reference row against which an amount is allocated: its series, number,
 * financial year, reference id, bill date and outstanding balance. Each setter raises its property
 * change. AdjAmt accepts only an amount greater than zero and not above balance, and updates
 * BalAmt and IsAdjusted to match. VoucherNo joins Series and Vno for display.
 */
using TelmeVel.ViewModels;
using System;

namespace TelmeVel.DataModels
{
    public class VchRefAllocationViewModel : ViewModelBaseClass
    {

        private string _Series = string.Empty;

        public string Series
        {
            get { return _Series; }
            set
            {
                _Series = value;
                OnPropertyChanged("Series");
            }
        }


        private int _Vno = 0;

        public int Vno
        {
            get { return _Vno; }
            set
            {
                _Vno = value;
                OnPropertyChanged("Vno");
            }
        }

        private int _Finyear = 0;

        public int Finyear
        {
            get { return _Finyear; }
            set
            {
                _Finyear = value;
                OnPropertyChanged("Finyear");
            }
        }

        private int _Trn = 0;

        public int Trn
        {
            get { return _Trn; }
            set
            {
                _Trn = value;
                OnPropertyChanged("Trn");
            }
        }

        private int _ReferenceId = 0;

        public int ReferenceId
        {
            get { return _ReferenceId; }
            set
            {
                _ReferenceId = value;
                OnPropertyChanged("ReferenceId");
            }
        }

        private string _BillDate = string.Empty;

        public string BillDate
        {
            get { return _BillDate; }
            set
            {
                _BillDate = value;
                OnPropertyChanged("BillDate");
            }
        }

        private double _balance = 0;

        public double balance
        {
            get { return _balance; }
            set
            {
                _balance = value;
                OnPropertyChanged("balance");
            }
        }

        private double _AdjAmt = 0;

        /// <summary>
        /// A value is accepted only when it is above 0 and not above balance. With balance 500,
        /// setting 200 gives AdjAmt 200, BalAmt 300 and IsAdjusted true. Setting 600, 0 or -5
        /// stores 0, giving BalAmt 500 and IsAdjusted false. BalAmt is computed only here, so a
        /// later change to balance neither updates BalAmt nor rechecks AdjAmt.
        /// </summary>
        public double AdjAmt
        {
            get { return _AdjAmt; }
            set
            {
                if (value <= balance && value > 0)
                {
                    _AdjAmt = value;
                    BalAmt = balance - AdjAmt;
                    IsAdjusted = true;
                    OnPropertyChanged("AdjAmt");
                    OnPropertyChanged("IsAdjusted");
                }

                else
                {
                    // On rejection IsAdjusted is cleared and the AdjAmt change is raised, so a
                    // bound entry field shows the stored value.
                    _AdjAmt = 0;
                    BalAmt = balance - AdjAmt;
                    IsAdjusted = false;
                    OnPropertyChanged("AdjAmt");
                    OnPropertyChanged("IsAdjusted");
                }
            }
        }

        private double _BalAmt = 0;

        public double BalAmt
        {
            get { return _BalAmt; }
            set
            {
                _BalAmt = value;
                OnPropertyChanged("BalAmt");
            }
        }

        /// <summary>
        /// Only the AdjAmt setter changes this value, and that setter raises the IsAdjusted change
        /// itself.
        /// </summary>
        public bool IsAdjusted { get; private set; }

        /// <summary>
        /// Built on each read. For example, Series "AB " and Vno 15 give AB-15. No VoucherNo change
        /// is raised when Series or Vno changes.
        /// </summary>
        public string VoucherNo
        {
            get { return Series.Trim() + '-' + Vno.ToString(); }
        }



        protected override void ValidateData(string PropertyName)
        {

        }
    }
}
