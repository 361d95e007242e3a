/*
 * Reports one stored portal credential: its active flag, creation time, the last and next auth
 * token refresh times, and a count of minutes left.
 */
using System;

namespace CyveZo
{
    public class GetEwb_PortalCredentialsType
    {           
        public string UserName { get; set; }
        public string UserGSTIN { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime AuthTokenLastRefresh { get; set; }
        public DateTime AuthTokenNextRefresh { get; set; }
        public int CredId { get; set; }
        public int MinutesLeft { get; set; }
    }
}
