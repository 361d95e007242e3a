/*
 * Bindable row for one customer receipt summary. Each setter assigns its private field and then
 * calls the inherited OnPropertyChanged with no argument, with no equality check first. Strings
 * start empty, RecAmt and RecieptId start at zero, and IsCash starts false.
 */
using System;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;

namespace CyveZo;

public class MobOnlineGetCustomerWiseReceiptsSummaryType : BaseViewModel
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

    /// <summary>
    /// Differs from RecptDate below by one letter and by type: this one is text, and that one is a
    /// DateTime.
    /// </summary>
    private string _RcptDate = string.Empty;
    public string RcptDate
    {
        get 
        { 
            return _RcptDate;
        }
        set 
        { 
            _RcptDate = value; 
            OnPropertyChanged();
        }
    }

    private decimal _RecAmt = 0;
    public decimal RecAmt
    {
        get 
        { 
            return _RecAmt;
        }
        set 
        { 
            _RecAmt = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Not tied to ChequeDate; a row marked cash can still carry cheque date text.
    /// </summary>
    private bool _IsCash = false;
    public bool IsCash
    {
        get 
        { 
            return _IsCash;
        }
        set 
        { 
            _IsCash = value; 
            OnPropertyChanged();
        }
    }

    private string _ChequeDate = string.Empty;
    public string ChequeDate
    {
        get 
        { 
            return _ChequeDate;
        }
        set 
        { 
            _ChequeDate = value; 
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Initialised from DateTime.Now at construction, so an unset receipt date reads as the time
    /// the object was created.
    /// </summary>
    private DateTime _RecptDate = DateTime.Now;
    public DateTime RecptDate
    {
        get 
        { 
            return _RecptDate;
        }
        set 
        { 
            _RecptDate = value; 
            OnPropertyChanged();
        }
    }

    private long _RecieptId = 0;
    public long RecieptId
    {
        get 
        { 
            return _RecieptId;
        }
        set 
        { 
            _RecieptId = value; 
            OnPropertyChanged();
        }
    }


}
