/*
 * Holds one inventory item record for editing and saving. Each field is exposed as a property that
 * raises a change notification, and most properties carry ObjectPropertyAttributes naming a
 * SaveItemDetail parameter. A new item is prepared by the name-and-table constructor, then
 * LoadDefaults or LoadDefaultsLite. An existing item is loaded by the bulk-load constructor or
 * LoadDataForEdit, both of which run LoadData for the current ItemId. The Selected* properties
 * translate between dropdown entries and stored ids, so the lookup lists must be filled before
 * those notifications fire. SaveItem packs the fields and two DataTables and posts them through
 * WebApiHandler.
 */
using CyveZo;
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.Json.Serialization;
using TelmeVel.ViewModels;
using System.Reflection;
using TelmeVel.GeneralClasses;

namespace TelmeVel.DataModels
{
        public class ItemsViewModel : ViewModelBaseClass
        {
                /// <summary>
                /// Zero until a constructor, LoadDataForEdit or LoadData sets it. LoadData queries
                /// by it, LoadItemOpening passes it to the opening-stock fetch, and GetOpeningStock
                /// and GetItemPricing stamp it on every row they build. A new item therefore sends
                /// 0 in those rows unless the id is set first.
                /// </summary>
                private int _ItemId;
                /// <summary>
                /// Text fields start as empty strings rather than null. A new item's text
                /// properties therefore read as "" until they are loaded or edited.
                /// </summary>
                private string _Itemcode = string.Empty;
                private string _ItemName = string.Empty;
                private string _ShortName = string.Empty;
                private string _PrintName = string.Empty;
                private string _ThirdPartyName = string.Empty;
                private string _ListName = string.Empty;
                private string _Discription = string.Empty;
                /// <summary>
                /// The five lookup ids start at 1. A new item saved without a dropdown choice
                /// therefore sends 1 for its category, group, tax group, tax configuration and
                /// unit. The Selected* getters also look for id 1 in their lists until a choice is
                /// made.
                /// </summary>
                private int _ItemCatId = 1;
                private int _ItemGroupId = 1;
                private int _TaxGrpId = 1;
                private int _TaxConfId = 1;
                private int _UnitId = 1;
                /// <summary>
                /// NetWeight, OuterPerCase and NosPerOuter start at 1, so a new item begins with a
                /// weight of one and single-unit packing rather than zero.
                /// </summary>
                private double _NetWeight = 1;
                private int _OuterPerCase = 1;
                private int _NosPerOuter = 1;

                /// <summary>
                /// IsActive and MrpIncTax start true for a new item. The flags declared further
                /// down start false.
                /// </summary>
                private bool _IsActive = true;
                private bool _MrpIncTax = true;
                /// <summary>
                /// These display names are filled by LoadData from the loaded row. They carry no
                /// parameter attribute, and SaveItem does not copy them into the struct, so only
                /// the matching ids are saved.
                /// </summary>
                private string _ItemCatName = string.Empty;
                private string _ItemGroupName = string.Empty;
                private string _TaxGrpName = string.Empty;
                private string _TaxConfName = string.Empty;
                private string _UnitName = string.Empty;

                /// <summary>
                /// The EAN, HSN and provisional-assessment fields are plain strings, including the
                /// order date. LoadData trims them as they are read.
                /// </summary>
                private string _EANCode = string.Empty;
                private string _HSNCode = string.Empty;
                private string _ProvisionalAssesmentOrdDt = string.Empty;
                private string _ProvisionalAssesmentOrdNo = string.Empty;

                /// <summary>
                /// Starts true. LoadData replaces it from the row, and the same column also sets
                /// EditableFlg.
                /// </summary>
                private bool _TransationFlg = true;
                /// <summary>
                /// These five private auto-properties act as backing stores for the public Sel*
                /// text properties. The Selected* setters and LoadData write them through those
                /// properties.
                /// </summary>
                private string _SelItemCategory { get; set; } = "";
                private string _SelItemGroup { get; set; } = "";
                private string _SelUnit { get; set; } = "";
                private string _SelTaxGroup { get; set; } = "";
                private string _SelTaxConfiguration { get; set; } = "";
                /// <summary>
                /// Each list backs one dropdown. They start empty, so a Selected* getter can search
                /// them before any load. The bulk-load constructor replaces the first five with the
                /// caller's lists, and LoadDefaults replaces all six.
                /// </summary>
                private NameIdListObjList _ItemCategory = new NameIdListObjList();
                private NameIdListObjList _ItemGroup = new NameIdListObjList();
                private NameIdListObjList _Unit = new NameIdListObjList();
                private NameIdListObjList _TaxGroup = new NameIdListObjList();
                private NameIdListObjList _TaxConfiguration = new NameIdListObjList();
                /// <summary>
                /// The godown list has no Selected property and is not tied to a saved id. It is
                /// handed to each opening-stock row so the row can offer a godown choice.
                /// </summary>
                private NameIdListObjList _GodownList = new NameIdListObjList();


                /// <summary>
                /// These numeric and flag fields take the language defaults of zero and false until
                /// LoadData or the user sets them.
                /// </summary>
                private double _Mrp;
                private double _SalesMargin;
                private double _MarginOnMrp;
                private double _MinOrderQty;
                private bool _IsDrug;
                private bool _IsBlocked;
                private bool _IsRawMaterial;
                private bool _MrpTax;
                private bool _MaintainBatch;
                private bool _MaintainPartNo;
                private bool _IsSemiProcessed;
                private bool _IsFxdPriceList;
                private bool _IsService;
                private bool _UseEANForScanning;
                private double _MaximumStock;
                private bool _IsNonGST;
                private bool _IsTaxExempt;
                private bool _IsProvisionalAssesment;
                private bool _IsReverseCharge;

                /// <summary>
                /// These collections hold the item's opening-stock rows and price-list rows.
                /// LoadDefaults adds to the first, and LoadData replaces both. At save time,
                /// GetOpeningStock and GetItemPricing turn them into DataTables.
                /// </summary>
                ObservableCollection<OpeningStock> _ItemOpening = new ObservableCollection<OpeningStock>();
                ObservableCollection<PriceList> _ItemPriceList = new ObservableCollection<PriceList>();

                /// <summary>
                /// When set, LoadData skips fetching the price list and opening stock.
                /// </summary>
                private bool _DelayedLoad;

                /// <summary>
                /// Set only by the name-and-table constructor, and read only by LoadDefaultsLite
                /// for the new-code fetch. After the bulk-load constructor it stays null.
                /// </summary>
                private string TableName { get; set; }

                /// <summary>
                /// Name of the procedure this object is saved through; the attributes map each
                /// property to its parameter.
                /// </summary>
                [ObjectPropertyAttributes("SaveItemDetail")] public string DbProcName { get { return "SaveItemDetail"; } }
                /// <summary>
                /// Like the plain properties below, the setter stores the value and then raises a
                /// notification under the property's own name. Every assignment LoadData makes is
                /// therefore seen by bound controls.
                /// </summary>
                [ObjectPropertyAttributes("@ItemId", SqlDbType.Int)] public int ItemId
                {
                        get { return _ItemId; }
                        set
                        {
                                _ItemId = value;
                                OnPropertyChanged("ItemId");
                        }
                }

                /// <summary>
                /// For a new item this is the code fetched by GetMast_NewId; on edit it is the
                /// trimmed code from the loaded row.
                /// </summary>
                [ObjectPropertyAttributes("@Itemcode", SqlDbType.NVarChar)] public string Itemcode
                {
                        get { return _Itemcode; }
                        set
                        {
                                _Itemcode = value;
                                OnPropertyChanged("Itemcode");
                        }
                }

                /// <summary>
                /// ItemName is the only field ValidateData looks at, so its value decides whether
                /// SaveItem proceeds at all.
                /// </summary>
                [ObjectPropertyAttributes("@ItemName", SqlDbType.NVarChar)] public string ItemName
                {
                        get { return _ItemName; }
                        set
                        {
                                _ItemName = value;
                                OnPropertyChanged("ItemName");
                        }
                }

                [ObjectPropertyAttributes("@ShortName", SqlDbType.NVarChar)] public string ShortName
                {
                        get { return _ShortName; }
                        set
                        {
                                _ShortName = value;
                                OnPropertyChanged("ShortName");
                        }
                }

                [ObjectPropertyAttributes("@PrintName", SqlDbType.NVarChar)] public string PrintName
                {
                        get { return _PrintName; }
                        set
                        {
                                _PrintName = value;
                                OnPropertyChanged("PrintName");
                        }
                }

                [ObjectPropertyAttributes("@ThirdPartyName", SqlDbType.NVarChar)] public string ThirdPartyName
                {
                        get { return _ThirdPartyName; }
                        set
                        {
                                _ThirdPartyName = value;
                                OnPropertyChanged("ThirdPartyName");
                        }
                }

                [ObjectPropertyAttributes("@ListName", SqlDbType.NVarChar)] public string ListName
                {
                        // The getter always derives the value from ItemName, so whatever the
                        // setter stores is never read back.
                        get { return Util.Listname(ItemName); }
                        // SaveItem copies ListName through the getter, so the saved list name
                        // always follows ItemName, whatever was last assigned here.
                        set
                        {
                                _ListName = value;
                                OnPropertyChanged("ListName");
                        }
                }
                /// <summary>
                /// The spelling of Discription is kept in the property, the parameter name and the
                /// row column alike. Renaming one of them alone would break the mapping between
                /// them.
                /// </summary>
                [ObjectPropertyAttributes("@Discription", SqlDbType.NVarChar)] public string Discription
                {
                        get { return _Discription; }
                        set
                        {
                                _Discription = value;
                                OnPropertyChanged("Discription");
                        }
                }

                /// <summary>
                /// Written by the SelectedItemCategory setter and read by its getter. Assigning the
                /// id directly moves the dropdown only once a SelectedItemCategory notification is
                /// raised.
                /// </summary>
                [ObjectPropertyAttributes("@ItemCatId", SqlDbType.Int)] public int ItemCatId
                {
                        get { return _ItemCatId; }
                        set
                        {
                                _ItemCatId = value;
                                OnPropertyChanged("ItemCatId");
                        }
                }

                [ObjectPropertyAttributes("@ItemGroupId", SqlDbType.Int)] public int ItemGroupId
                {
                        get { return _ItemGroupId; }
                        set
                        {
                                _ItemGroupId = value;
                                OnPropertyChanged("ItemGroupId");
                        }
                }

                [ObjectPropertyAttributes("@TaxGrpId", SqlDbType.Int)] public int TaxGrpId
                {
                        get { return _TaxGrpId; }
                        set
                        {
                                _TaxGrpId = value;
                                OnPropertyChanged("TaxGrpId");
                        }
                }


                /// <summary>
                /// TaxConfId pairs with SelectedTaxConfiguration in the same way that ItemCatId
                /// pairs with SelectedItemCategory.
                /// </summary>
                [ObjectPropertyAttributes("@TaxConfId", SqlDbType.Int)] public int TaxConfId
                {
                        get { return _TaxConfId; }
                        set
                        {
                                _TaxConfId = value;
                                OnPropertyChanged("TaxConfId");
                        }
                }

                [ObjectPropertyAttributes("@UnitId", SqlDbType.Int)] public int UnitId
                {
                        get { return _UnitId; }
                        set
                        {
                                _UnitId = value;
                                OnPropertyChanged("UnitId");
                        }
                }

                /// <summary>
                /// Kept as a double in the model while the attribute declares SqlDbType.Decimal for
                /// the parameter.
                /// </summary>
                [ObjectPropertyAttributes("@NetWeight", SqlDbType.Decimal)] public double NetWeight
                {
                        get { return _NetWeight; }
                        set
                        {
                                _NetWeight = value;
                                OnPropertyChanged("NetWeight");
                        }
                }

                /// <summary>
                /// Mrp is the input to NewItemPriceList and LoadItemPriceList. Changing it later
                /// does not rebuild ItemPriceList, which keeps the prices built from the earlier
                /// value until one of those methods runs again.
                /// </summary>
                [ObjectPropertyAttributes("@Mrp", SqlDbType.Decimal)] public double Mrp
                {
                        get { return _Mrp; }
                        set
                        {
                                _Mrp = value;
                                OnPropertyChanged("Mrp");
                        }
                }

                /// <summary>
                /// SalesMargin and MarginOnMrp are stored as given. Nothing in this class derives
                /// one from the other or from Mrp.
                /// </summary>
                [ObjectPropertyAttributes("@SalesMargin", SqlDbType.Decimal)] public double SalesMargin
                {
                        get { return _SalesMargin; }
                        set
                        {
                                _SalesMargin = value;
                                OnPropertyChanged("SalesMargin");
                        }
                }

                [ObjectPropertyAttributes("@MarginOnMrp", SqlDbType.Decimal)] public double MarginOnMrp
                {
                        get { return _MarginOnMrp; }
                        set
                        {
                                _MarginOnMrp = value;
                                OnPropertyChanged("MarginOnMrp");
                        }
                }

                /// <summary>
                /// MinOrderQty is stored and saved as entered, with no range check here.
                /// </summary>
                [ObjectPropertyAttributes("@MinOrderQty", SqlDbType.Decimal)] public double MinOrderQty
                {
                        get { return _MinOrderQty; }
                        set
                        {
                                _MinOrderQty = value;
                                OnPropertyChanged("MinOrderQty");
                        }
                }

                [ObjectPropertyAttributes("@OuterPerCase", SqlDbType.Int)] public int OuterPerCase
                {
                        // A stored zero is reported as 1, so a pack count is never zero. For
                        // example, a value of 0 read from the database is shown and saved as 1.
                        get { return (_OuterPerCase == 0 ? 1 : _OuterPerCase); }
                        // The setter keeps a zero as given, and only the getter maps it to 1.
                        // Because SaveItem reads through the getter, the struct receives 1 in that
                        // case.
                        set
                        {
                                _OuterPerCase = value;
                                OnPropertyChanged("OuterPerCase");
                        }
                }

                [ObjectPropertyAttributes("@NosPerOuter", SqlDbType.Int)] public int NosPerOuter
                {
                        // Same rule as OuterPerCase: zero comes back as 1.
                        get { return (_NosPerOuter == 0 ? 1 : _NosPerOuter); }
                        // As with OuterPerCase, a stored zero stays in the field and only the
                        // getter turns it into 1.
                        set
                        {
                                _NosPerOuter = value;
                                OnPropertyChanged("NosPerOuter");
                        }
                }

                /// <summary>
                /// The boolean flags from here on are Bit parameters. LoadData reads each one from
                /// the row with Convert.ToBoolean.
                /// </summary>
                [ObjectPropertyAttributes("@IsDrug", SqlDbType.Bit)] public bool IsDrug
                {
                        get { return _IsDrug; }
                        set
                        {
                                _IsDrug = value;
                                OnPropertyChanged("IsDrug");
                        }
                }

                [ObjectPropertyAttributes("@IsActive", SqlDbType.Bit)] public bool IsActive
                {
                        get { return _IsActive; }
                        set
                        {
                                _IsActive = value;
                                OnPropertyChanged("IsActive");
                        }
                }

                [ObjectPropertyAttributes("@IsBlocked", SqlDbType.Bit)] public bool IsBlocked
                {
                        get { return _IsBlocked; }
                        set
                        {
                                _IsBlocked = value;
                                OnPropertyChanged("IsBlocked");
                        }
                }

                [ObjectPropertyAttributes("@IsRawMaterial", SqlDbType.Bit)] public bool IsRawMaterial
                {
                        get { return _IsRawMaterial; }
                        set
                        {
                                _IsRawMaterial = value;
                                OnPropertyChanged("IsRawMaterial");
                        }
                }

                /// <summary>
                /// MrpTax and MrpIncTax are separate flags, each mapped to its own parameter.
                /// MrpTax starts false, and MrpIncTax starts true.
                /// </summary>
                [ObjectPropertyAttributes("@MrpTax", SqlDbType.Bit)] public bool MrpTax
                {
                        get { return _MrpTax; }
                        set
                        {
                                _MrpTax = value;
                                OnPropertyChanged("MrpTax");
                        }
                }

                [ObjectPropertyAttributes("@MrpIncTax", SqlDbType.Bit)] public bool MrpIncTax
                {
                        get { return _MrpIncTax; }
                        set
                        {
                                _MrpIncTax = value;
                                OnPropertyChanged("MrpIncTax");
                        }
                }


                [ObjectPropertyAttributes("@MaintainBatch", SqlDbType.Bit)] public bool MaintainBatch
                {
                        get { return _MaintainBatch; }
                        set
                        {
                                _MaintainBatch = value;
                                OnPropertyChanged("MaintainBatch");
                        }
                }

                [ObjectPropertyAttributes("@MaintainPartNo", SqlDbType.Bit)] public bool MaintainPartNo
                {
                        get { return _MaintainPartNo; }
                        set
                        {
                                _MaintainPartNo = value;
                                OnPropertyChanged("MaintainPartNo");
                        }
                }


                [ObjectPropertyAttributes("@IsSemiProcessed", SqlDbType.Bit)] public bool IsSemiProcessed
                {
                        get { return _IsSemiProcessed; }
                        set
                        {
                                _IsSemiProcessed = value;
                                OnPropertyChanged("IsSemiProcessed");
                        }
                }

                [ObjectPropertyAttributes("@IsFxdPriceList", SqlDbType.Bit)] public bool IsFxdPriceList
                {
                        get { return _IsFxdPriceList; }
                        set
                        {
                                _IsFxdPriceList = value;
                                OnPropertyChanged("IsFxdPriceList");
                        }
                }

                [ObjectPropertyAttributes("@IsService", SqlDbType.Bit)] public bool IsService
                {
                        get { return _IsService; }
                        set
                        {
                                _IsService = value;
                                OnPropertyChanged("IsService");
                        }
                }

                /// <summary>
                /// EANCode is free text. Nothing in this class checks its length or digits before
                /// saving.
                /// </summary>
                [ObjectPropertyAttributes("@EANCode", SqlDbType.NVarChar)] public string EANCode
                {
                        get { return _EANCode; }
                        set
                        {
                                _EANCode = value;
                                OnPropertyChanged("EANCode");
                        }
                }

                /// <summary>
                /// A boolean flag. LoadData converts its column with Convert.ToBoolean.
                /// </summary>
                [ObjectPropertyAttributes("@UseEANForScanning", SqlDbType.NVarChar)] public bool UseEANForScanning
                {
                        get { return _UseEANForScanning; }
                        set
                        {
                                _UseEANForScanning = value;
                                OnPropertyChanged("UseEANForScanning");
                        }
                }

                [ObjectPropertyAttributes("@MaximumStock", SqlDbType.NVarChar)] public double MaximumStock
                {
                        get { return _MaximumStock; }
                        set
                        {
                                _MaximumStock = value;
                                OnPropertyChanged("MaximumStock");
                        }
                }

                [ObjectPropertyAttributes("@IsNonGST", SqlDbType.Bit)] public bool IsNonGST
                {
                        get { return _IsNonGST; }
                        set
                        {
                                _IsNonGST = value;
                                OnPropertyChanged("IsNonGST");
                        }
                }
                [ObjectPropertyAttributes("@IsTaxExempt", SqlDbType.Bit)] public bool IsTaxExempt
                {
                        get { return _IsTaxExempt; }
                        set
                        {
                                _IsTaxExempt = value;
                                OnPropertyChanged("IsTaxExempt");
                        }
                }

                [ObjectPropertyAttributes("@IsProvisionalAssesment", SqlDbType.Bit)] public bool IsProvisionalAssesment
                {
                        get { return _IsProvisionalAssesment; }
                        set
                        {
                                _IsProvisionalAssesment = value;
                                OnPropertyChanged("IsProvisionalAssesment");
                        }
                }

                /// <summary>
                /// HSNCode is trimmed on load and sent as text.
                /// </summary>
                [ObjectPropertyAttributes("@HSNCode", SqlDbType.NVarChar)] public string HSNCode
                {
                        get { return _HSNCode; }
                        set
                        {
                                _HSNCode = value;
                                OnPropertyChanged("HSNCode");
                        }
                }


                /// <summary>
                /// The order date is held as text, not as a DateTime, so no date parsing happens in
                /// this class.
                /// </summary>
                [ObjectPropertyAttributes("@ProvisionalAssesmentOrdDt", SqlDbType.NVarChar)] public string ProvisionalAssesmentOrdDt
                {
                        get { return _ProvisionalAssesmentOrdDt; }
                        set
                        {
                                _ProvisionalAssesmentOrdDt = value;
                                OnPropertyChanged("ProvisionalAssesmentOrdDt");
                        }
                }

                [ObjectPropertyAttributes("@ProvisionalAssesmentOrdNo", SqlDbType.NVarChar)] public string ProvisionalAssesmentOrdNo
                {
                        get { return _ProvisionalAssesmentOrdNo; }
                        set
                        {
                                _ProvisionalAssesmentOrdNo = value;
                                OnPropertyChanged("ProvisionalAssesmentOrdNo");
                        }
                }

                /// <summary>
                /// SaveItem copies this flag into the struct along with the others.
                /// </summary>
                [ObjectPropertyAttributes("@IsReverseCharge", SqlDbType.Bit)] public bool IsReverseCharge
                {
                        get { return _IsReverseCharge; }
                        set
                        {
                                _IsReverseCharge = value;
                                OnPropertyChanged("IsReverseCharge");
                        }
                }

                /// <summary>
                /// Backed by _UpdatePriceList, which is declared just below the property; field
                /// order makes no difference in C#. SaveItem forwards the flag to the struct.
                /// </summary>
                [ObjectPropertyAttributes("@UpdatePriceList", SqlDbType.Bit)] public bool UpdatePriceList
                {
                        get { return _UpdatePriceList; }
                        set
                        {
                                _UpdatePriceList = value;
                                OnPropertyChanged("UpdatePriceList");
                        }
                }

                bool _UpdatePriceList;

                /// <summary>
                /// JsonIgnore keeps the computed table out of JSON, while the attribute still marks
                /// it as a structured parameter for the save procedure.
                /// </summary>
                [JsonIgnore]
                [ObjectPropertyAttributes("@ItemOpening", SqlDbType.Structured)] public DataTable ItemOpeningDet { get { return GetOpeningStock(); } }

                /// <summary>
                /// Like ItemOpeningDet, this table is rebuilt by GetItemPricing on every read
                /// rather than cached.
                /// </summary>
                [JsonIgnore]
                [ObjectPropertyAttributes("@ItemPriceList", SqlDbType.Structured)] public DataTable ItemPriceListDet { get { return GetItemPricing(); } }

                /// <summary>
                /// The *Name properties only carry display text. Changing one does not change the
                /// matching id.
                /// </summary>
                public string ItemCatName
                {
                        get { return _ItemCatName; }
                        set
                        {
                                _ItemCatName = value;
                                OnPropertyChanged("ItemCatName");
                        }
                }

                public string ItemGroupName
                {
                        get { return _ItemGroupName; }
                        set
                        {
                                _ItemGroupName = value;
                                OnPropertyChanged("ItemGroupName");
                        }
                }

                public string TaxGrpName
                {
                        get { return _TaxGrpName; }
                        set
                        {
                                _TaxGrpName = value;
                                OnPropertyChanged("TaxGrpName");
                        }
                }


                public string TaxConfName
                {
                        get { return _TaxConfName; }
                        set
                        {
                                _TaxConfName = value;
                                OnPropertyChanged("TaxConfName");
                        }
                }

                public string UnitName
                {
                        get { return _UnitName; }
                        set
                        {
                                _UnitName = value;
                                OnPropertyChanged("UnitName");
                        }
                }

                /// <summary>
                /// Raises its notification through nameof, unlike the string literals used
                /// elsewhere, so a rename keeps the two in step.
                /// </summary>
                public bool DelayedLoad
                {
                        get
                        {
                                return _DelayedLoad;
                        }
                        set
                        {
                                _DelayedLoad = value;
                                OnPropertyChanged(nameof(DelayedLoad));
                        }
                }

                /// <summary>
                /// LoadData sets this straight from the row's TransationFlg value, while
                /// EditableFlg gets the same value through Convert.ToBoolean.
                /// </summary>
                public bool TransationFlg
                {
                        get { return _TransationFlg; }
                        set
                        {
                                _TransationFlg = value;
                                OnPropertyChanged("TransationFlg");
                        }
                }

                /// <summary>
                /// The Sel* strings hold the text of the current choice. A Selected* setter writes
                /// them from the chosen entry, and LoadData writes them from the row's names.
                /// </summary>
                public string SelItemCategory
                {
                        get { return _SelItemCategory; }
                        set
                        {
                                _SelItemCategory = value;
                                OnPropertyChanged("SelItemCategory");
                        }
                }

                public string SelItemGroup
                {
                        get { return _SelItemGroup; }
                        set
                        {
                                _SelItemGroup = value;
                                OnPropertyChanged("SelItemGroup");
                        }
                }

                public string SelUnit
                {
                        get { return _SelUnit; }
                        set
                        {
                                _SelUnit = value;
                                OnPropertyChanged("SelUnit");
                        }
                }

                public string SelTaxGroup
                {
                        get { return _SelTaxGroup; }
                        set
                        {
                                _SelTaxGroup = value;
                                OnPropertyChanged("SelTaxGroup");
                        }
                }

                public string SelTaxConfiguration
                {
                        get { return _SelTaxConfiguration; }
                        set
                        {
                                _SelTaxConfiguration = value;
                                OnPropertyChanged("SelTaxConfiguration");
                        }
                }

                /// <summary>
                /// JsonIgnore keeps the lookup lists out of JSON output, so only the ids and names
                /// of the choices travel with the object.
                /// </summary>
                [JsonIgnore]
                public NameIdListObjList ItemCategory
                {
                        get { return _ItemCategory; }
                        set
                        {
                                _ItemCategory = value;
                                OnPropertyChanged("ItemCategory");
                        }
                }

                [JsonIgnore]
                public NameIdListObjList ItemGroup
                {
                        get { return _ItemGroup; }
                        set
                        {
                                _ItemGroup = value;
                                OnPropertyChanged("ItemGroup");
                        }
                }

                [JsonIgnore]
                public NameIdListObjList Unit
                {
                        get { return _Unit; }
                        set
                        {
                                _Unit = value;
                                OnPropertyChanged("Unit");
                        }
                }

                [JsonIgnore]
                public NameIdListObjList TaxGroup
                {
                        get { return _TaxGroup; }
                        set
                        {
                                _TaxGroup = value;
                                OnPropertyChanged("TaxGroup");
                        }
                }

                [JsonIgnore]
                public NameIdListObjList TaxConfiguration
                {
                        get { return _TaxConfiguration; }
                        set
                        {
                                _TaxConfiguration = value;
                                OnPropertyChanged("TaxConfiguration");
                        }
                }

                /// <summary>
                /// GodownList is filled only by LoadDefaults. The bulk-load constructor does not
                /// set it, so on that path it stays the empty list the field starts with.
                /// </summary>
                [JsonIgnore]
                public NameIdListObjList GodownList
                {
                        get { return _GodownList; }
                        set
                        {
                                _GodownList = value;
                                OnPropertyChanged("GodownList");
                        }
                }

                [JsonIgnore]
                public NameIdListObj SelectedItemCategory
                {
                        // The getter looks the id up in the current list each time, so a replaced
                        // list or a changed id is reflected after a change notification for this
                        // property.
                        get { return GetSelectedObject(ItemCategory, ItemCatId); }
                        // Assigning the id goes through ItemCatId, so that property raises its own
                        // notification before SelectedItemCategory does.
                        set
                        {
                                // Choosing an entry sets both the id that gets saved and the
                                // display text.
                                ItemCatId = SetSelectedObject(value);
                                SelItemCategory = SetSelectedObjectStr(value);
                                OnPropertyChanged("SelectedItemCategory");
                        }
                }

                /// <summary>
                /// SelectedItemGroup works in the same way: the getter searches ItemGroup by
                /// ItemGroupId, and the setter writes the id and the text.
                /// </summary>
                [JsonIgnore]
                public NameIdListObj SelectedItemGroup
                {
                        get { return GetSelectedObject(ItemGroup, ItemGroupId); }
                        set
                        {
                                ItemGroupId = SetSelectedObject(value);
                                SelItemGroup = SetSelectedObjectStr(value);
                                OnPropertyChanged("SelectedItemGroup");
                        }
                }

                /// <summary>
                /// SelectedUnit searches Unit by UnitId.
                /// </summary>
                [JsonIgnore]
                public NameIdListObj SelectedUnit
                {
                        get { return GetSelectedObject(Unit, UnitId); }
                        set
                        {
                                UnitId = SetSelectedObject(value);
                                SelUnit = SetSelectedObjectStr(value);
                                OnPropertyChanged("SelectedUnit");
                        }
                }

                /// <summary>
                /// SelectedTaxGroup searches TaxGroup by TaxGrpId and writes SelTaxGroup.
                /// </summary>
                [JsonIgnore]
                public NameIdListObj SelectedTaxGroup
                {
                        get { return GetSelectedObject(TaxGroup, TaxGrpId); }
                        set
                        {
                                TaxGrpId = SetSelectedObject(value);
                                SelTaxGroup = SetSelectedObjectStr(value);
                                OnPropertyChanged("SelectedTaxGroup");
                        }
                }

                /// <summary>
                /// SelectedTaxConfiguration searches TaxConfiguration by TaxConfId.
                /// </summary>
                [JsonIgnore]
                public NameIdListObj SelectedTaxConfiguration
                {
                        get { return GetSelectedObject(TaxConfiguration, TaxConfId); }
                        set
                        {
                                TaxConfId = SetSelectedObject(value);
                                SelTaxConfiguration = SetSelectedObjectStr(value);
                                OnPropertyChanged("SelectedTaxConfiguration");
                        }
                }

                /// <summary>
                /// Replacing the collection raises ItemOpening. Rows added to or removed from it
                /// are reported by the ObservableCollection itself instead.
                /// </summary>
                public ObservableCollection<OpeningStock> ItemOpening
                {
                        get { return _ItemOpening; }
                        set
                        {
                                _ItemOpening = value;
                                OnPropertyChanged("ItemOpening");
                        }
                }

                /// <summary>
                /// LoadDefaults and LoadData replace this collection wholesale. GetItemPricing
                /// reads whatever collection is current at save time.
                /// </summary>
                public ObservableCollection<PriceList> ItemPriceList
                {
                        get { return _ItemPriceList; }
                        set
                        {
                                _ItemPriceList = value;
                                OnPropertyChanged("ItemPriceList");
                        }
                }

                /// <summary>
                /// New-item entry; ScreenName, user and machine are set here, while the bulk-load
                /// constructor does not set them.
                /// </summary>
                public ItemsViewModel(string _ScreenName, string _TableName)
                {
                        // User and machine come from UserInfo when the object is built, and
                        // SaveItem later copies them into the struct.
                        ScreenName = _ScreenName;
                        UserId = UserInfo.UserId;
                        MachineName = UserInfo.MachineName;
                        TableName = _TableName;
                        // ObjectName is set the same way in both constructors.
                        ObjectName = "SaveItem";
                        // SAVE marks an insert. SaveItem may later change SaveMode to DELETE, and
                        // LoadData sets UPDATE once a row is found.
                        SaveMode = "SAVE";
                }

                /// <summary>
                /// Edit entry: the lookup lists come already loaded from the caller, so no fetch is
                /// made for them. LoadData is started but not awaited, so the fields fill in after
                /// the constructor returns and any error is only logged.
                /// </summary>
                public ItemsViewModel(ItemBulkLoadParameters Dat)
                {
                        // Unlike the other constructor, this one does not set ScreenName, UserId,
                        // MachineName or TableName. Any of them the base class does not set keep
                        // their defaults.
                        ObjectName = "SaveItem";
                        // ItemId has to be set before LoadData starts, because the record and its
                        // price list and opening stock are fetched by this id.
                        ItemId = Dat.itemId;
                        UserAccessLevel = Dat._UserAccessLevel;
                        // The lookup lists are written to the backing fields, so no change
                        // notifications are raised for them here.
                        _ItemCategory = Dat.ItemCategory;
                        _ItemGroup = Dat.itemGroup;
                        _Unit = Dat.Unit;
                        _TaxGroup = Dat.TaxGroup;
                        _TaxConfiguration = Dat.TaxConfiguration;
                        // UPDATE is set before LoadData runs. LoadData sets it again only if a row
                        // is returned.
                        SaveMode = "UPDATE";
                        // Because LoadData is not awaited, a caller that reads properties straight
                        // after construction may see defaults, such as ItemCatId 1.
                        LoadData();
                }
                // creates a new dropdown object
                public async Task RefreshDropdown(string _DropdownName)
                {
                        // Only "ItemCategory" and "ItemGroup" are handled; any other name does
                        // nothing.
                        if (_DropdownName == "ItemCategory")
                        {
                                // With ConfigureAwait(false), the code after this await may resume
                                // on a thread-pool thread, so the list assignment and
                                // notifications can be raised off the calling thread.
                                var _ICat = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("ICat").ConfigureAwait(false);
                                // The fetched rows are wrapped in a new NameIdListObjList, so the
                                // old list object is replaced, not refilled.
                                ItemCategory = new NameIdListObjList(_ICat);
                                // Raised again so the selection looks its id up in the fresh list.
                                OnPropertyChanged("SelectedItemCategory");
                        }
                        else
                        if (_DropdownName == "ItemGroup")
                        {
                                // Same steps as the category branch, using the "IGrp" lookup for
                                // groups.
                                var _IGrp = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("IGrp").ConfigureAwait(false);
                                ItemGroup = new NameIdListObjList(_IGrp);
                                OnPropertyChanged("SelectedItemGroup");
                        }
                }

                /// <summary>
                /// Prepares a new item: one round of parallel fetches fills the code, the access
                /// level and six lookup lists, then a blank opening-stock row and a price list
                /// based on Mrp are added. It does not reset fields already set, so it is meant for
                /// a freshly built object.
                /// </summary>
                public async Task LoadDefaults()
                {
                        // The list holds plain Task, so each result is recovered by its index with
                        // a cast after WhenAll.
                        var tasks = new List<Task>();
                        // GetMast_NewId is asked for the next code of the "Items" master. Its
                        // Task<string> result becomes Itemcode.
                        tasks.Add(GetData.GetMast_NewId("Items"));
                        tasks.Add(UserRgtd());
                        tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("ICat"));
                        tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("IGrp"));
                        tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("IUnit"));
                        // The "ComCode" list, at index 5, is the one assigned to TaxGroup further
                        // down.
                        tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("ComCode"));
                        tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("TaxConf"));
                        tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Godown"));
                        // All eight fetches run at once, and .Result below only reads tasks that
                        // are already done, so it does not block.
                        await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                        // The casts below depend on where each task sits in the list: index 0 is
                        // the new code, 1 the access level, 2 to 7 the lookup lists. Inserting or
                        // reordering a task in the list above would put the wrong result into the
                        // wrong property.
                        Itemcode = ((Task<string>)tasks[0]).Result;
                        // The dynamic cast is needed because the list holds plain Task, and the
                        // result type of UserRgtd is only known at run time.
                        UserAccessLevel = ((dynamic)tasks[1]).Result;
                        // A dynamic Result is passed to the NameIdListObjList constructor, so a
                        // type mismatch there shows up only at run time.
                        ItemCategory = new NameIdListObjList(((dynamic)tasks[2]).Result);
                        ItemGroup = new NameIdListObjList(((dynamic)tasks[3]).Result);
                        Unit = new NameIdListObjList(((dynamic)tasks[4]).Result);
                        TaxGroup = new NameIdListObjList(((dynamic)tasks[5]).Result);
                        TaxConfiguration = new NameIdListObjList(((dynamic)tasks[6]).Result);
                        // GodownList must be filled before the blank opening-stock row is created,
                        // because that row is given the list. A second call to this method adds a
                        // second blank row, since nothing clears ItemOpening first.
                        GodownList = new NameIdListObjList(((dynamic)tasks[7]).Result);
                        // A new item begins with one blank opening-stock row bound to the godown
                        // list, so the list has to be loaded first.
                        ItemOpening.Add(new OpeningStock(GodownList));
                        // NewItemPriceList prices from Mrp, which is still its default of zero for
                        // a new item at this point.
                        ItemPriceList = await NewItemPriceList();

                        // The Selected* getters look the id up in the lists, so they are raised
                        // again once the lists have been replaced, letting bound controls pick
                        // their entries.
                        OnPropertyChanged("SelectedItemCategory");
                        // These notifications come after the price-list await, so a bound dropdown
                        // reads its selection only once all lists are in place.
                        OnPropertyChanged("SelectedItemGroup");
                        OnPropertyChanged("SelectedUnit");
                        OnPropertyChanged("SelectedTaxGroup");
                        OnPropertyChanged("SelectedTaxConfiguration");
                }

                /// <summary>
                /// Fetches only a new code and the access level. The lookup lists, opening stock
                /// and price list are left as they are.
                /// </summary>
                public async Task LoadDefaultsLite()
                {
                        var tasks = new List<Task>();
                        // Here the code comes from TableName, while LoadDefaults always asks for
                        // "Items".
                        tasks.Add(GetData.GetMast_NewId(TableName));
                        // UserRgtd is the same access-level fetch that LoadDefaults uses.
                        tasks.Add(UserRgtd());
                        await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                        // As in LoadDefaults, index 0 is the code and index 1 the access level, so
                        // the order of the Add calls above matters.
                        Itemcode = ((Task<string>)tasks[0]).Result;
                        UserAccessLevel = ((dynamic)tasks[1]).Result;
                }

                /// <summary>
                /// Used for edit when the object was built without an id. Setting ItemId first is
                /// what points LoadData at the right record.
                /// </summary>
                public async Task LoadDataForEdit(int _Id)
                {
                        ItemId = _Id;
                        // The caller can await this call, but LoadData logs failures instead of
                        // throwing them, so completion does not mean the record was found or
                        // loaded.
                        await LoadData().ConfigureAwait(false);
                }

                // gets data from the repository, makes it into an object
                private async Task LoadData()
                {
                        // Everything inside, including the price-list and opening-stock fetches,
                        // shares this single try. A failure at any point stops the rest of the
                        // load.
                        try
                        {
                                // The result is an async stream, so rows are read one at a time by
                                // the await foreach below.
                                IAsyncEnumerable<GetMastDataForViewEditType_Items> itms = null;
                                
                                // The trailing numbers are passed through as they stand to the
                                // master-data query.
                                itms = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_Items>("Items", ItemId, 1, 24, 1);

                                // One row is expected for an id. If there are several, each one
                                // overwrites the last; if there are none, all fields keep their
                                // defaults, SaveMode stays as it was, and only the Selected*
                                // notifications below still fire.
                                await foreach (var sal in itms)
                                {
                                        //whenever filling data , include between this comment
                                        #region Load Data
                                        ItemId = Convert.ToInt32(sal.ItemId);
                                        // Trim throws on a null string column, and the catch then
                                        // logs the error and leaves the model partly filled.
                                        Itemcode = sal.Itemcode.Trim();
                                        // Every string column is trimmed before it is stored, so
                                        // leading and trailing spaces from fixed-width columns do
                                        // not reach the bound controls.
                                        ItemName = sal.ItemName.Trim();
                                        ShortName = sal.ShortName.Trim();
                                        PrintName = sal.PrintName.Trim();
                                        ThirdPartyName = sal.ThirdPartyName.Trim();
                                        Discription = sal.Discription.Trim();
                                        ItemCatName = sal.ItemCatName.Trim();
                                        // Each id is set through its property, so the Selected*
                                        // getters can find it once the notifications after the
                                        // loop fire.
                                        ItemCatId = Convert.ToInt32(sal.ItemCatId);
                                        ItemGroupName = sal.ItemGroupName.Trim();
                                        ItemGroupId = Convert.ToInt32(sal.ItemGroupId);
                                        TaxGrpName = sal.TaxGrpName.Trim();
                                        TaxGrpId = Convert.ToInt32(sal.TaxGrpId);
                                        TaxConfName = sal.TaxConfName.Trim();
                                        TaxConfId = Convert.ToInt32(sal.TaxConfId);
                                        UnitName = sal.UnitName.Trim();
                                        UnitId = Convert.ToInt32(sal.UnitId);
                                        NetWeight = Convert.ToDouble(sal.NetWeight);
                                        Mrp = Convert.ToDouble(sal.Mrp);
                                        SalesMargin = Convert.ToDouble(sal.SalesMargin);
                                        MarginOnMrp = Convert.ToDouble(sal.MarginOnMrp);
                                        MinOrderQty = Convert.ToDouble(sal.MinOrderQty);
                                        // These go through the setters, so a stored zero is still
                                        // read back as 1 by the getters.
                                        NosPerOuter = Convert.ToInt32(sal.NosPerOuter);
                                        // OuterPerCase is read from the row just after NosPerOuter
                                        // and follows the same zero-to-one rule.
                                        OuterPerCase = Convert.ToInt32(sal.OuterPerCase);
                                        MaximumStock = Convert.ToDouble(sal.MaximumStock);
                                        EANCode = sal.EANCode.Trim();
                                        // Boolean columns go through Convert.ToBoolean, so a
                                        // numeric 0 or 1 from the row also converts.
                                        UseEANForScanning = Convert.ToBoolean(sal.UseEANForScanning);
                                        IsDrug = Convert.ToBoolean(sal.IsDrug);
                                        IsActive = Convert.ToBoolean(sal.IsActive);
                                        IsBlocked = Convert.ToBoolean(sal.IsBlocked);
                                        IsRawMaterial = Convert.ToBoolean(sal.IsRawMaterial);
                                        MrpTax = Convert.ToBoolean(sal.MrpTax);
                                        MrpIncTax = Convert.ToBoolean(sal.MrpIncTax);
                                        MaintainBatch = Convert.ToBoolean(sal.MaintainBatch);
                                        MaintainPartNo = Convert.ToBoolean(sal.MaintainPartNo);
                                        IsSemiProcessed = Convert.ToBoolean(sal.IsSemiProcessed);
                                        IsFxdPriceList = Convert.ToBoolean(sal.IsFxdPriceList);
                                        IsService = Convert.ToBoolean(sal.IsService);
                                        IsNonGST = Convert.ToBoolean(sal.IsNonGST);
                                        IsTaxExempt = Convert.ToBoolean(sal.IsTaxExempt);
                                        IsProvisionalAssesment = Convert.ToBoolean(sal.IsProvisionalAssesment);
                                        HSNCode = sal.HSNCode.Trim();
                                        ProvisionalAssesmentOrdNo = sal.ProvisionalAssesmentOrdNo.Trim();
                                        // The order date is stored as trimmed text, like the order
                                        // number above it.
                                        ProvisionalAssesmentOrdDt = sal.ProvisionalAssesmentOrdDt.Trim();
                                        // Whether the record may be edited follows the
                                        // TransationFlg column of the loaded row.
                                        EditableFlg = Convert.ToBoolean(sal.TransationFlg);

                                        // ConsoleId and ServerId come from the row and are copied
                                        // into the struct by SaveItem alongside the item fields.
                                        ConsoleId = Convert.ToInt32(sal.ConsoleId);
                                        ServerId = Convert.ToInt32(sal.ServerId);
                                        TransationFlg = sal.TransationFlg;
                                        // The Sel* strings take the row's names untrimmed, while
                                        // the *Name properties above hold trimmed copies, so the
                                        // two can differ by trailing spaces.
                                        SelTaxConfiguration = sal.TaxConfName;
                                        SelItemCategory = sal.ItemCatName;
                                        SelItemGroup = sal.ItemGroupName;
                                        SelUnit = sal.UnitName;

                                        // Set inside the loop, so a load that returns no row
                                        // leaves SaveMode as it was before the call.
                                        SaveMode = "UPDATE";

                                        // With DelayedLoad set, the price list and opening stock
                                        // are not fetched here and keep whatever they held before.
                                        if (!DelayedLoad)
                                        {
                                                // The price list is loaded after Mrp has been set
                                                // from the row, because the lookup uses Mrp.
                                                ItemPriceList = await LoadItemPriceList();
                                                // The opening-stock rows are built with the current
                                                // GodownList, so that list should be loaded before
                                                // this runs if rows need godown choices.
                                                ItemOpening = await LoadItemOpening();
                                        }

                                        #endregion
                                }
                                // These notifications come after the loop, so bound dropdowns look
                                // up the ids from the loaded row.
                                OnPropertyChanged("SelectedItemCategory");
                                OnPropertyChanged("SelectedItemGroup");
                                OnPropertyChanged("SelectedUnit");
                                OnPropertyChanged("SelectedTaxGroup");
                                OnPropertyChanged("SelectedTaxConfiguration");
                        }
                        catch (Exception ex)
                        {
                                // Errors are logged but not thrown again, so a caller cannot tell
                                // a failed load from one that succeeded.
                                Util.ErrLogger(ex.Message, this.GetType().FullName + ":" + MethodBase.GetCurrentMethod().Name, true);
                        }
                }

                /// <summary>
                /// Merges one opening-stock row into ItemOpening by the MRP and batch pair. The Mrp
                /// comparison is exact double equality, so 50.0 and 50.001 count as different rows.
                /// </summary>
                public void AddItemOpeningStock(OpeningStock AddDat)
                {
                        // A row is identified by the pair of MRP and batch. A new pair adds a row;
                        // a pair that already exists has its quantity, landing cost and selling
                        // price replaced, not added to.
                        if (!ItemOpening.Any(x => ((x.Mrp == AddDat.Mrp) && (x.BatchId == AddDat.BatchId))))
                        {
                                // A new pair is added as the object passed in, not as a copy.
                                // Later changes to that object show up in the collection.
                                ItemOpening.Add(AddDat);
                        }
                        else
                        {
                                // Every row with a matching pair is updated, not just the first.
                                // Example: an existing row with Mrp 50, batch 3 and Qty 5, merged
                                // with a row of Mrp 50, batch 3 and Qty 10, ends with Qty 10, not
                                // 15.
                                foreach (var R in ItemOpening)
                                {
                                        if ((R.Mrp == AddDat.Mrp) && (R.BatchId == AddDat.BatchId))
                                        {
                                                // Only quantity, landing cost and selling price are
                                                // copied; the godown, dates and free flag of the
                                                // existing row stay as they were.
                                                R.Qty = AddDat.Qty;
                                                R.LandingCost = AddDat.LandingCost;
                                                R.SellingPrice = AddDat.SellingPrice;
                                        }
                                }
                        }
                }

                // creates a price list object
                public async Task<ObservableCollection<PriceList>> NewItemPriceList()
                {
                        // The result is built straight from the query below.
                        var Ret = new ObservableCollection<PriceList>();
                        // The price lists come based on the current Mrp, so it should be set
                        // before this runs.
                        var _PriceList = await GetData.GetAllPriceList<GetPriceListItemWiseType>(Convert.ToDouble(Mrp));
                        var itms = new List<PriceList>();
                        // Each row becomes one PriceList. Here IsIncr is copied as is, while
                        // LoadItemPriceList converts it with Convert.ToBoolean.
                        return new ObservableCollection<PriceList>
                          (_PriceList.ToEnumerable().Select(b => new PriceList
                          {
                                  PriceListId = b.PriceListId,
                                  PriceListName = b.PriceListName,
                                  IncDcrPercent = Convert.ToDouble(b.IncDcrPercent),
                                  IsIncr = b.IsIncr,
                                  Mrp = Convert.ToDouble(b.Mrp),
                                  SelRate = Convert.ToDouble(b.SelRate),
                                  DiscountPercent = Convert.ToDouble(b.DiscountPercent),
                                  DiscountAmount = Convert.ToDouble(b.DiscountAmount)
                          }).ToList());

                }

                // loads item price list from repository, creates an object
                async private Task<ObservableCollection<PriceList>> LoadItemPriceList()
                {
                        // Ret and itms are never used; the result is built straight from the
                        // query.
                        var Ret = new ObservableCollection<PriceList>();
                        // Looks up the stored price lists by both ItemId and Mrp, so both must
                        // already be set from the loaded row.
                        var _PriceList = await GetData.GetPriceListItemWise<GetPriceListItemWiseType>(ItemId, Mrp);
                        var itms = new List<PriceList>();
                        // The mapping matches NewItemPriceList field for field, apart from the
                        // conversion of IsIncr.
                        return new ObservableCollection<PriceList>
                          (_PriceList.ToEnumerable().Select(b => new PriceList
                          {
                                  PriceListId = b.PriceListId,
                                  PriceListName = b.PriceListName,
                                  IncDcrPercent = Convert.ToDouble(b.IncDcrPercent),
                                  IsIncr = Convert.ToBoolean(b.IsIncr),
                                  Mrp = Convert.ToDouble(b.Mrp),
                                  SelRate = Convert.ToDouble(b.SelRate),
                                  DiscountPercent = Convert.ToDouble(b.DiscountPercent),
                                  DiscountAmount = Convert.ToDouble(b.DiscountAmount)
                          }).ToList());
                }

                //loads item opening from repository
                async private Task<ObservableCollection<OpeningStock>> LoadItemOpening()
                {
                        var Ret = new ObservableCollection<OpeningStock>();
                        // Queries by the backing field _ItemId, which holds the same value as
                        // ItemId.
                        var _ItemOpeningStock = await GetData.GetItemOpeningStock<GetItemOpeningStockType>(_ItemId);
                        // Starts empty, so a non-null but empty result gives an empty collection
                        // with no blank row.
                        List<OpeningStock> itms = new List<OpeningStock>();
                        // When the repository returns null, the list starts with one blank row,
                        // the same as for a new item.
                        if (_ItemOpeningStock != null)
                        {
                                // FinYear and OpnDate come from CompanyInfo for every row, not
                                // from the row itself. BatchDate and MfgDate both take
                                // ManufacturingDate, and SellingPrice takes SelRate.
                                itms = _ItemOpeningStock.ToEnumerable().Select(b => new OpeningStock(GodownList)
                                {
                                        FinYear = Convert.ToInt32(CompanyInfo.FinYrCd),
                                        OpnDate = CompanyInfo.BooksFromDate,
                                        Mrp = Convert.ToDouble(b.Mrp),
                                        Qty = Convert.ToDouble(b.Qty),
                                        IsFree = b.IsFree,
                                        BatchCode = b.BatchName,
                                        BatchDate = b.ManufacturingDate,
                                        MfgDate = b.ManufacturingDate,
                                        ExpDate = b.ExpiryDate,
                                        BatchUtilisedFlg = b.UtilisedFlag,
                                        Godown = b.Godown,
                                        GodownName = b.GodownName,
                                        LandingCost = Convert.ToDouble(b.LandingCost),
                                        SellingPrice = Convert.ToDouble(b.SelRate),
                                        GodownList = GodownList,
                                        BatchId = b.BatchId,
                                        SlNo = _ItemOpening.Count,
                                }).ToList();

                                // The new collection is returned and assigned by LoadData, which
                                // replaces the old ItemOpening.
                                Ret = new ObservableCollection<OpeningStock>(itms);
                                return Ret;
                        }
                        else
                        {
                                // The blank row gets the current GodownList so its godown choice
                                // works like a new item's.
                                Ret.Add(new OpeningStock(GodownList));
                                return Ret;
                        }

                }

                // puts opening data into the object for processing
                private DataTable GetOpeningStock()
                {
                        // Builds the structured parameter for opening stock from ItemOpening as it
                        // stands at the moment of the read.
                        var Ret = new DataTable();

                        // Only rows with a quantity above zero are sent. Example: rows with Qty 0,
                        // 12 and 3 produce a table of two rows, for 12 and 3, so a blank row adds
                        // nothing to the save.
                        var TypeData = (from b in ItemOpening.AsEnumerable()
                                                       where (b.Qty > 0)
                                                       select new
                                                       {
                                                               // FinYear and OpnDate are taken from CompanyInfo at
                                                               // save time for every row, whatever the row held.
                                                               FinYear = CompanyInfo.FinYrCd,
                                                               ItemId = _ItemId,
                                                               OpnDate = CompanyInfo.BooksFromDate,
                                                               Mrp = b.Mrp,
                                                               Qty = b.Qty,
                                                               BatchId = b.BatchId,
                                                               BatchName = b.BatchCode,
                                                               BatchDate = b.BatchDate,
                                                               MfgDate = b.MfgDate,
                                                               ExpDate = b.ExpDate,
                                                               UtilisedFlag = b.BatchUtilisedFlg,
                                                               IsFree = b.IsFree,
                                                               Godown = b.Godown,
                                                               GodownName = b.GodownName,
                                                               LandingCost = b.LandingCost,
                                                               SelRate = b.SellingPrice
                                                       }).ToArray();
                        // The member names and order of the anonymous type above are the input to
                        // Util.ToDataTable. Renaming or reordering them changes the table handed
                        // to the save.
                        Ret = Util.ToDataTable(TypeData.ToList());
                        return Ret;
                }

                // puts pricelist data into the object for processing
                private DataTable GetItemPricing()
                {
                        // Builds the structured parameter for prices from ItemPriceList as it
                        // stands at the moment of the read.
                        var Ret = new DataTable();
                        // Only rows with a selling rate above zero are sent. Example: price lists
                        // with SelRate 0, 45.5 and 48 give a table of two rows.
                        var TypeData = (from b in ItemPriceList.AsEnumerable()
                                                         where b.SelRate > 0
                                                         select new
                                                         {
                                                                 // Each row carries the list id, the item id from
                                                                 // _ItemId and the row's own Mrp, which may differ
                                                                 // from the item's Mrp if that was changed after the
                                                                 // list was built.
                                                                 PriceListId = b.PriceListId,
                                                                 ItemId = _ItemId,
                                                                 Mrp = b.Mrp,
                                                                 SelRate = b.SelRate,
                                                                 DiscountPercent = b.DiscountPercent,
                                                                 DiscountAmount = b.DiscountAmount

                                                         }).ToArray();
                        // As with opening stock, the anonymous type's members decide what
                        // Util.ToDataTable receives.
                        Ret = Util.ToDataTable(TypeData.ToList());
                        return Ret;
                }

                // processes the object properties into a struct, sends it to the save web service
                public async Task<bool> SaveItem()
                {
                        // A call stays false if the save never reaches a non-"0" reply.
                        bool Ret = false;
                        // Every field is copied into the struct before validation, so the struct
                        // always matches the view model as it was when the save began.
                        var id = new itemStruct();
                        // The struct takes ItemId as it is now, which is 0 for a new item unless
                        // it was set elsewhere.
                        id.ItemId = ItemId;
                        id.Itemcode = Itemcode;
                        id.ItemName = ItemName;
                        id.ShortName = ShortName;
                        id.PrintName = PrintName;
                        id.ThirdPartyName = ThirdPartyName;
                        // ListName is read through its getter, so the struct gets the value
                        // derived from ItemName.
                        id.ListName = ListName;
                        id.Discription = Discription;
                        id.ItemCatId = ItemCatId;
                        id.ItemGroupId = ItemGroupId;
                        id.TaxGrpId = TaxGrpId;
                        id.TaxConfId = TaxConfId;
                        id.UnitId = UnitId;
                        id.NetWeight = NetWeight;
                        id.Mrp = Mrp;
                        id.SalesMargin = SalesMargin;
                        id.MarginOnMrp = MarginOnMrp;
                        id.MinOrderQty = MinOrderQty;
                        // These two are read through their getters, so a stored zero reaches the
                        // struct as 1.
                        id.OuterPerCase = OuterPerCase;
                        id.NosPerOuter = NosPerOuter;
                        id.IsDrug = IsDrug;
                        id.IsActive = IsActive;
                        id.IsBlocked = IsBlocked;
                        id.IsRawMaterial = IsRawMaterial;
                        id.MrpTax = MrpTax;
                        id.MrpIncTax = MrpIncTax;
                        id.MaintainBatch = MaintainBatch;
                        id.MaintainPartNo = MaintainPartNo;
                        id.IsSemiProcessed = IsSemiProcessed;
                        id.IsFxdPriceList = IsFxdPriceList;
                        id.IsService = IsService;
                        id.EANCode = EANCode;
                        id.UseEANForScanning = UseEANForScanning;
                        id.MaximumStock = MaximumStock;
                        id.HSNCode = HSNCode;
                        id.IsNonGST = IsNonGST;
                        id.IsTaxExempt = IsTaxExempt;
                        id.IsReverseCharge = IsReverseCharge;
                        id.ProvisionalAssesmentOrdDt = ProvisionalAssesmentOrdDt;
                        id.ProvisionalAssesmentOrdNo = ProvisionalAssesmentOrdNo;
                        id.IsProvisionalAssesment = IsProvisionalAssesment;
                        id.UpdatePriceList = UpdatePriceList;
                        // SaveMode is copied here and copied again below if the save turns into a
                        // delete.
                        id.SaveMode = SaveMode;
                        id.ConsoleId = ConsoleId;
                        id.ServerId = ServerId;
                        // UserId and MachineName are set by the name-and-table constructor only.
                        id.UserId = UserId;
                        id.MachineName = MachineName;
                        // The validation and rights failures, and a "0" reply, are all raised as
                        // exceptions inside this try. The catch decides which of them reach the
                        // caller.
                        try
                        {
                                // DataValidated is set only by ValidateData, which looks only at
                                // ItemName; no other field is checked on this client before
                                // sending.
                                if (DataValidated)
                                {
                                        // The switch to DELETE has to come before the rights check
                                        // so the delete right is what gets tested. The struct took
                                        // SaveMode earlier, so it is given the new mode here too.
                                        if (IsDelete)
                                        {
                                                // SaveMode stays DELETE on the view model after this
                                                // call, whatever the outcome.
                                                SaveMode = "DELETE";
                                                id.SaveMode = SaveMode;
                                        }

                                        // Util.ValidateRights gets the access level and the mode
                                        // (SAVE, UPDATE or DELETE), so one user may be able to add
                                        // items but not change or remove them.
                                        if (Util.ValidateRights(UserAccessLevel, SaveMode))
                                        {
                                                // ItemOpeningDet and ItemPriceListDet are built here
                                                // on each read, so the tables reflect the
                                                // collections as they stand at save time.
                                                var s = new Save_ItemDetailObject(id, ItemOpeningDet, ItemPriceListDet);
                                                // The handler headers are reset with the company
                                                // database name, SftInfo and UserInfo before each
                                                // save.
                                                WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false);
                                                // The service reply may come back wrapped in double
                                                // quotes, so each quote becomes a space and the
                                                // result is trimmed before the compare; a quoted "0"
                                                // therefore still reads as "0".
                                                string DbReturn = (await WebApiHandler.SaveDataService(s, "SaveItemDetail")).Replace('"', ' ').Trim();
                                                // A reply of "0" means the server did not save, and
                                                // it goes through the generic throw so that it ends
                                                // up logged and returns false rather than reaching
                                                // the caller.
                                                if (DbReturn == "0")
                                                {
                                                        // Handled by the catch below: the message has no
                                                        // "##" prefix, so it is logged and the call returns
                                                        // false.
                                                        throw new Exception("Transaction Failed");
                                                }
                                                else
                                                {
                                                        // Any reply other than "0" counts as success,
                                                        // including an empty one. Example: a reply of "15"
                                                        // in double quotes becomes " 15 ", then "15" after
                                                        // the trim, so Ret is true.
                                                        Ret = true;
                                                }
                                        }
                                        else
                                        {
                                                // The "##" prefix routes this message past the
                                                // logger and back to the caller.
                                                throw new Exception("##Insufficient Rights");
                                        }
                                }
                                else
                                {
                                        // Also "##"-prefixed, so the caller receives it instead of
                                        // a silent false.
                                        throw new Exception("##Invalid Input");
                                }
                        }
                        catch (Exception Ex)
                        {
                                // Messages that start with "##" mark validation and rights
                                // failures that the caller must see, so they are rethrown; any
                                // other exception is logged and turns into a false return. A
                                // message shorter than two characters makes Substring throw from
                                // inside this handler.
                                if (Ex.Message.ToString().Substring(0, 2) == "##")
                                {
                                        // A bare throw rethrows the caught exception, so the
                                        // caller gets the "##" message and its stack trace.
                                        throw;
                                }
                                else
                                {
                                        // The log entry names this type and the method taken from
                                        // MethodBase.GetCurrentMethod.
                                        Util.ErrLogger(Ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
                                        // A logged failure returns false here rather than falling
                                        // through to the return below.
                                        return false;
                                }
                        }
                        // Reached only when the save got a reply other than "0", so Ret is true
                        // here.
                        return Ret;

                }

                /// <summary>
                /// Overrides the base hook with a single rule, tied to ItemName. Example: ItemName
                /// "" gives false, while "A" or a single space gives true, since only an exact
                /// empty string fails.
                /// </summary>
                protected override void ValidateData(string PropertyName)
                {
                        // Every other property name is ignored, so DataValidated keeps its last
                        // value until ItemName is set again.
                        if (PropertyName == "ItemName")
                        {
                                // An empty name sets the flag to false and any other name sets it
                                // to true. Edits to other properties leave the flag as it is.
                                DataValidated = (ItemName == String.Empty) ? false : true;
                        }
                }
        }
}
