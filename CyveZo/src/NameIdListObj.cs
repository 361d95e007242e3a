namespace CyveZo
{
    /// <summary>
    /// One row of a bindable name/id list (NameIdListObjList).
    /// </summary>
    public class NameIdListObj
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ListName { get; set; }
        public string Code { get; set; }
        public string SaveMode { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
