/*
 * Bindable row for one customer bill summary. Each property wraps a private field, and its setter
 * stores the value, then calls the inherited OnPropertyChanged with no argument. No setter
 * compares the old and new values, so assigning the same value again still makes the call. Strings
 * start empty rather than null, and numbers start at zero.
 */
using System;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;

namespace CyveZo;

public class MobOnlineGetCustomerWiseBillSummaryType : BaseViewModel
{
    private string _BillNo = string.Empty;
    public string BillNo
    {
        get 
        { 
            return _BillNo;
        }
        set 
        { 
            _BillNo = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Text kept apart from the DateTime BillDate; nothing here keeps the two in step.
    /// </summary>
    private string _InvoiceDate = string.Empty;
    public string InvoiceDate
    {
        get 
        { 
            return _InvoiceDate;
        }
        set 
        { 
            _InvoiceDate = value; 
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

    private decimal _Balance = 0;
    public decimal Balance
    {
        get 
        { 
            return _Balance;
        }
        set 
        { 
            _Balance = value; 
            OnPropertyChanged();
        }
    }

    private string _DueDate = string.Empty;
    public string DueDate
    {
        get 
        { 
            return _DueDate;
        }
        set 
        { 
            _DueDate = value; 
            OnPropertyChanged();
        }
    }

    private long _SalesId = 0;
    public long SalesId
    {
        get 
        { 
            return _SalesId;
        }
        set 
        { 
            _SalesId = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Set to DateTime.Now as each instance is built, so an unassigned BillDate reads as the
    /// creation time rather than DateTime.MinValue.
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
    /// A plain stored count; no code here works it out from DueDate or BillDate.
    /// </summary>
    private int _DaysPastDue = 0;
    public int DaysPastDue
    {
        get 
        { 
            return _DaysPastDue;
        }
        set 
        { 
            _DaysPastDue = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Stored on its own; the class never derives it from DaysPastDue or DueDate.
    /// </summary>
    private bool _OverDueFlag = false;
    public bool OverDueFlag
    {
        get 
        { 
            return _OverDueFlag;
        }
        set 
        { 
            _OverDueFlag = value; 
            OnPropertyChanged();
        }
    }


}
