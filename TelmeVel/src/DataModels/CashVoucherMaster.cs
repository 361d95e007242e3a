using CyveZo;
using System;
using System.Threading.Tasks;
using TelmeVel.DatabaseClasses;
using TelmeVel.ViewModels;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// What a receipt and a payment share: the ledger, the amount, cash or bank (with the cheque),
    /// the narration, the voucher number and the device's godown and salesman.
    /// </summary>
    public abstract class CashVoucherMaster : ViewModelBaseClass
    {
        private string _Series = string.Empty;
        private int _Vno;
        private string _VoucherNumber = string.Empty;
        private double _RecAmt;
        private bool _IsCash = true;
        private string _ChqNo = string.Empty;
        private DateTime _ChqDate = DateTime.Now;
        private string _Narration = string.Empty;
        private bool _IsOnAcc;
        private bool _SaveFlg;
        private readonly int TrnCode;

        public string Series { get => _Series; set { _Series = value; OnPropertyChanged(nameof(Series)); } }
        public int Vno { get => _Vno; set { _Vno = value; OnPropertyChanged(nameof(Vno)); } }
        public int FinYear { get; set; }
        public string VoucherNumber { get => _VoucherNumber; set { _VoucherNumber = value; OnPropertyChanged(nameof(VoucherNumber)); } }
        public DateTime RecptDate { get; set; } = DateTime.Now;
        public int LedgerId { get; set; }
        public int GodownId { get; set; }
        public int SalesmanId { get; set; }
        public int Bank { get; set; }
        public double RecAmt { get => _RecAmt; set { _RecAmt = value; OnPropertyChanged(nameof(RecAmt)); } }
        public bool IsCash { get => _IsCash; set { _IsCash = value; OnPropertyChanged(nameof(IsCash)); OnPropertyChanged(nameof(IsCredit)); } }
        /// <summary>
        /// Paid through the bank, by cheque: the other choice of IsCash.
        /// </summary>
        public bool IsCredit { get => !IsCash; set => IsCash = !value; }
        public string ChqNo { get => _ChqNo; set { _ChqNo = value; OnPropertyChanged(nameof(ChqNo)); } }
        public DateTime ChqDate { get => _ChqDate; set { _ChqDate = value; OnPropertyChanged(nameof(ChqDate)); } }
        public string Narration { get => _Narration; set { _Narration = value; OnPropertyChanged(nameof(Narration)); } }
        public bool IsOnAcc { get => _IsOnAcc; set { _IsOnAcc = value; OnPropertyChanged(nameof(IsOnAcc)); } }
        /// <summary>
        /// Set once the voucher is saved, so that it is not saved twice.
        /// </summary>
        public bool SaveFlg { get => _SaveFlg; set { _SaveFlg = value; OnPropertyChanged(nameof(SaveFlg)); } }

        protected CashVoucherMaster(string _ScreenName, int _TrnCode, MobileDeviceDefaults DeviceDefaultSettings)
        {
            ScreenName = _ScreenName;
            TrnCode = _TrnCode;
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            GodownId = DeviceDefaultSettings.GodownId;
            SalesmanId = DeviceDefaultSettings.SalesManId;
        }

        /// <summary>
        /// The next number of the series and the user's right, for a new voucher dated today.
        /// </summary>
        protected async Task LoadNewVoucherDefaults()
        {
            UserAccessLevel = await UserRgtd().ConfigureAwait(false);
            await foreach (var Row in await GetData.GetVoucherNo(Series, TrnCode, FinYear).ConfigureAwait(false))
                Vno = Row.Vno;
            VoucherNumber = Series.Trim() + "-" + Vno.ToString();
            RecptDate = DateTime.Now;
        }

        /// <summary>
        /// The checks a save makes; a failure carries the "##" mark, so the page shows its text.
        /// </summary>
        protected void ValidateForSave()
        {
            if (Series.Trim() == "") throw new Exception("## Please Select Series");
            if (!Util.ValidateInputDate(SftInfo, RecptDate, CompanyInfo.FinYearBegining)) throw new Exception("## Invalid Date");
        }

        protected SaveData Sd => new SaveData(CompanyInfo, SftInfo, UserInfo);

        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
