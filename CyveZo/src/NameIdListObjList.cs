/*
 * Builds an observable collection of NameIdListObj entries from a DataTable, an async stream or a
 * list, mapping each source row to Id, Name, ListName and Code. Every entry gets SaveMode
 * "MODIFY", and IsReadOnly comes from the flag, which defaults to true. Entries are added one at a
 * time through the base Add, so each addition raises its own collection-change notification.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections.ObjectModel;

namespace CyveZo
{
    public class NameIdListObjList : ObservableCollection<NameIdListObj>
    {
        public NameIdListObjList() : base() { }

        /// <summary>
        /// Reads columns named "Id", "Name", "listName" and "Code". Field&lt;int&gt; throws if Id
        /// is DBNull, while the string fields come back null for DBNull.
        /// </summary>
        public NameIdListObjList(DataTable Dt,bool ReadlyOnlyFlg= true) : base()
        {
            if (Dt.Rows.Count > 0)
            {
                // ToList converts every row before the first Add. A bad row therefore throws
                // before anything is added, leaving the collection empty.
                Dt
                   .AsEnumerable()
                   .Select(b => new NameIdListObj()
                   {
                       Id = Convert.ToInt32(b.Field<int>("Id")),
                       Name = b.Field<string>("Name"),
                       ListName = b.Field<string>("listName"),
                       Code = b.Field<string>("Code"),
                       SaveMode = "MODIFY",
                       IsReadOnly = ReadlyOnlyFlg
                   })
                   .ToList()
                   .ForEach(IDNameObj => { base.Add(IDNameObj); });
            }
        }

        /// <summary>
        /// ToEnumerable blocks the calling thread until the async stream has been read to its end.
        /// There is no count check, so an empty stream yields an empty collection.
        /// </summary>
        public NameIdListObjList(IAsyncEnumerable<GetInv_Name_Id_ListType> Dt, bool ReadlyOnlyFlg = true) : base()
        {
            Dt
                .ToEnumerable()
                .Select(b => new NameIdListObj()
                {
                    Id = b.Id,
                    Name = b.Name,
                    ListName = b.Listname,
                    Code = b.Code,
                    SaveMode = "MODIFY",
                    IsReadOnly = ReadlyOnlyFlg
                })
                .ToList()
                .ForEach(IDNameObj => { base.Add(IDNameObj); });
        }

        /// <summary>
        /// An empty list skips the mapping and leaves the collection empty. A null list throws on
        /// Count.
        /// </summary>
        public NameIdListObjList(List<GetInv_Name_Id_ListType> Dt, bool ReadlyOnlyFlg = true) : base()
        {
            if (Dt.Count > 0)
            {
                Dt
                   .AsEnumerable()
                   .Select(b => new NameIdListObj()
                   {
                       Id = b.Id,
                       Name = b.Name,
                       ListName = b.Listname,
                       Code = b.Code,
                       SaveMode = "MODIFY",
                       IsReadOnly = ReadlyOnlyFlg
                   })
                   .ToList()
                   .ForEach(IDNameObj => { base.Add(IDNameObj); });
            }
        }
    }
}
