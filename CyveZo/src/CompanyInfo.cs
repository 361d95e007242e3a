/*
 * Carries a company record in the shape the cloud returns it, with no initialisers, so any member
 * the response leaves out stays null for text, zero for numbers and DateTime.MinValue for dates.
 */
using System;

namespace CyveZo
{
    /// <summary>
    /// A company (book) record as the cloud returns it for GetAppBookInfo; copied into Company at
    /// company selection.
    /// </summary>
    public class CompanyInfo
    {
        /// <summary>
        /// A string member named Company, not the Company class, which has CompanyName and FirmName
        /// as separate members.
        /// </summary>
        public string Company { get; set; }
        public string FirmName { get; set; }
        public string DoorNo { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string PinCode { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public string TIN { get; set; }
        public string CST { get; set; }
        public string FlicNo { get; set; }
        public string DlicNo { get; set; }
        public string ExciseRegNo { get; set; }
        public string GSTIN { get; set; }
        public string StateCode { get; set; }
        public string StateName { get; set; }
        public int StateId { get; set; }
        public DateTime BooksFromDate { get; set; }
        public DateTime FinYearBegining { get; set; }
        /// <summary>
        /// An int here, though Company stores FinYrCd as text.
        /// </summary>
        public int FinYrCd { get; set; }
        public string DbName { get; set; }
    }
}
