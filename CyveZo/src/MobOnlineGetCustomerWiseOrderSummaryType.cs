/*
 * Bindable row for one customer order summary. Each setter writes its private field and then calls
 * the inherited OnPropertyChanged with no argument, even when the value is unchanged. Text fields
 * start as empty strings, amounts and the id start at zero, and BilledFlag starts false. No
 * property derives its value from another.
 */
using System;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;

namespace CyveZo;

public class MobOnlineGetCustomerWiseOrderSummaryType : BaseViewModel
{
    private string _VchNo = string.Empty;
    public string VchNo
    {
        get 
        { 
            return _VchNo;
        }
        set 
        { 
            _VchNo = value; 
            OnPropertyChanged();
        }
    }

    private string _OrderDate = string.Empty;
    public string OrderDate
    {
        get 
        { 
            return _OrderDate;
        }
        set 
        { 
            _OrderDate = value; 
            OnPropertyChanged();
        }
    }

    private decimal _GrandTotal = 0;
    public decimal GrandTotal
    {
        get 
        { 
            return _GrandTotal;
        }
        set 
        { 
            _GrandTotal = value; 
            OnPropertyChanged();
        }
    }

    private long _SalesOrderId = 0;
    public long SalesOrderId
    {
        get 
        { 
            return _SalesOrderId;
        }
        set 
        { 
            _SalesOrderId = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Text, separate from the DateTime BillDate below; a row can hold a BillGenDate string that
    /// does not match BillDate.
    /// </summary>
    private string _BillGenDate = string.Empty;
    public string BillGenDate
    {
        get 
        { 
            return _BillGenDate;
        }
        set 
        { 
            _BillGenDate = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Taken from DateTime.Now when the instance is built, so an order that is never billed still
    /// shows a current timestamp here unless the filler overwrites it.
    /// </summary>
    private DateTime _BillDate = DateTime.Now;
    public DateTime BillDate
    {
        get 
        { 
            return _BillDate;
        }
        set 
        { 
            _BillDate = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Independent of GrandTotal; nothing here compares the order total with the billed amount.
    /// </summary>
    private decimal _BillAmount = 0;
    public decimal BillAmount
    {
        get 
        { 
            return _BillAmount;
        }
        set 
        { 
            _BillAmount = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Stored, not computed from BillAmount or BillGenDate, so it stays false until the filler sets
    /// it.
    /// </summary>
    private bool _BilledFlag = false;
    public bool BilledFlag
    {
        get 
        { 
            return _BilledFlag;
        }
        set 
        { 
            _BilledFlag = value; 
            OnPropertyChanged();
        }
    }


}
