/*
 * Search result row held as auto-properties. TrnDate is a DateTime, so an unset row holds
 * DateTime.MinValue.
 */
namespace CyveZo
{
    using System;


    public class SearchPhysicalStkAdjVoucherType
    {
        public long	Id { get; set; }	
        public DateTime	TrnDate { get; set; }	
        public string	Discription { get; set; }	
        public bool	   Isconverted { get; set; }	

    }
}
