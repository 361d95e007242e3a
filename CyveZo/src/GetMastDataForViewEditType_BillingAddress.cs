/*
 * Carries one billing address record in plain settable properties; Id is an int, the same type as
 * BillingAddressId on SalesMaster and DebitNoteMaster.
 */
namespace CyveZo
{

	public class GetMastDataForViewEditType_BillingAddress
	{
		public int Id { get; set; }
		public string BillName { get; set; }
		public string BillAdd1 { get; set; }
		public string BillAdd2 { get; set; }
		public string BillAdd3 { get; set; }
		public string BillAdd4 { get; set; }
		public string BillPh { get; set; }
		public string StateName { get; set; }
		public string GSTIN { get; set; }
		public int StateId { get; set; }
		public string Pincode { get; set; }
		public string EmailId { get; set; }
	}
}
