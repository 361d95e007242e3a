/*
 * Holds the working company's details as plain settable properties with no behaviour of their own.
 * Every text member starts as an empty string rather than null, so code that reads a fresh
 * instance never meets a null string. The number and date members have no initialisers and start
 * at zero and DateTime.MinValue.
 */
using System;

namespace CyveZo
{
    /// <summary>
    /// The company (book) the app works in, filled from the cloud company record at company
    /// selection; sent as BusinessInfo with print requests.
    /// </summary>
    public class Company
    {
        public string DBname { get; set; } = string.Empty;
        public string FirmName { get; set; } = string.Empty;
        public string CompanyName { get; set; } = string.Empty;
        public string DoorNo { get; set; } = string.Empty;
        public string Street { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string District { get; set; } = string.Empty;
        public string State { get; set; } = string.Empty;
        public string Country { get; set; } = string.Empty;
        public string PinCode { get; set; } = string.Empty;
        public string Phone1 { get; set; } = string.Empty;
        public string Phone2 { get; set; } = string.Empty;
        public string Phone3 { get; set; } = string.Empty;
        public string Fax { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string WebSite { get; set; } = string.Empty;
        public string Tin { get; set; } = string.Empty;
        public string Cst { get; set; } = string.Empty;
        public string FoodLic { get; set; } = string.Empty;
        public string DrugLic { get; set; } = string.Empty;
        public string ExciseRegNo { get; set; } = string.Empty;
        public string GSTIN { get; set; } = string.Empty;
        public string StateCode { get; set; } = string.Empty;
        public string StateName { get; set; } = string.Empty;
        /// <summary>
        /// Zero until it is set; unlike the text members it has no empty default of its own.
        /// </summary>
        public int StateId { get; set; }
        /// <summary>
        /// DateTime.MinValue until it is set, and likewise FinYearBegining, so a Company sent
        /// before these are filled carries that value instead of a real date.
        /// </summary>
        public DateTime BooksFromDate { get; set; }
        public DateTime FinYearBegining { get; set; }
        /// <summary>
        /// Held as text here, while CompanyInfo carries the same-named value as an int, so copying
        /// one into the other needs a conversion.
        /// </summary>
        public string FinYrCd { get; set; } = string.Empty;
        public string TallySyncName { get; set; } = string.Empty;
        public string CurrentDatabaseVersion { get; set; } = string.Empty;
        public string CurrentExecutableVersion { get; set; } = string.Empty;
        public string LastUpdateDate { get; set; } = string.Empty;
        public string FldMaxlicencekey { get; set; } = string.Empty;
        public string FldMaxcustomerIdentification { get; set; } = string.Empty;
        public string FldMaxwebserviceAddress { get; set; } = string.Empty;
        public string FldMaxDistributorName { get; set; } = string.Empty;
        /// <summary>
        /// ListName and SaveMode repeat the pair that closes each full save record in
        /// SaveRequestTypes, and default to empty like the other text members.
        /// </summary>
        public string ListName { get; set; } = string.Empty;
        public string SaveMode { get; set; } = string.Empty;
    }
}
