/*
 * Wraps a text box with a character filter, a required-field validator and its callout, a
 * date-chooser image and a footnote image. Most properties pass straight through to these child
 * controls, but the flag-backed ones (Type, Decimal, OnBlur, FootNote, Locked, RedBorder,
 * IsCalcultionField, Width) are only read in Page_Load, so they must be set before it runs.
 * Page_Load first picks the allowed characters, CSS class and client onblur script from Type. It
 * then applies footnote, focus, lock and calculation rules, and these later steps can strip the
 * onblur script that the first step added.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class CONTROLS_GALNELIOText : System.Web.UI.UserControl
{
    protected TextBox GALNELIOText;
    protected AjaxControlToolkit.FilteredTextBoxExtender flt;
    protected RequiredFieldValidator ReqValue;
    protected AjaxControlToolkit.ValidatorCalloutExtender Validatorcalloutextender1;
    protected Image Image1;
    protected Image imgFootnote;

    #region Property
    /// <summary>
    /// -1 means unset, and Page_Load then substitutes 2 decimals for the Float-style types and 4
    /// for Int.
    /// </summary>
    private int _decimal = -1;
    private string _onblur = string.Empty;
    private string _FootNoteOnclick = string.Empty;
    private GALNELIOValidationDataType inType;
    private bool _FootNote;
    private bool _IsCalcultionField;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    public string FootNoteOnclick
    {
        get { return _FootNoteOnclick; }
        set { _FootNoteOnclick = value; }
    }
   
    public bool IsCalcultionField
    {
        get { return _IsCalcultionField; }
        set { _IsCalcultionField = value; }
    }
    public bool FootNote
    {
        get { return _FootNote; }
        set { _FootNote = value; }
    }
    public string OnBlur
    {
        get { return _onblur; }
        set
        {
            // The stored value is prefixed with " ," so it is appended as another comma-separated
            // expression after the built-in onblur script. For example, "foo()" turns the Date
            // script into "...CheckValidDate('id') ,foo()". A null or empty value clears it.
            if (!string.IsNullOrEmpty(value)) _onblur = " ," + value; else _onblur = "";
        }
    }
    public AjaxControlToolkit.ValidatorCalloutPosition PopupPosition 
    {
        get { return Validatorcalloutextender1.PopupPosition; }
        set { Validatorcalloutextender1.PopupPosition = value; }
    }
    public GALNELIOValidationDataType Type
    {
        get { return inType; }
        set { inType = value; }
    }
    public bool Required
    {
        get { return Validatorcalloutextender1.Enabled; }
        // The validator and its callout are switched together, so the getter reflects both.
        set
        {
            Validatorcalloutextender1.Enabled = value;
            ReqValue.Enabled = value;
        }
    }
    public string Skin
    {
        get { return GALNELIOText.SkinID; }
        set { GALNELIOText.SkinID = value; }
    }
    public string Text
    {
        get { return GALNELIOText.Text; }
        set { GALNELIOText.Text = value; }
    }
    public bool Enabled
    {
        get { return GALNELIOText.Enabled; }
        set { GALNELIOText.Enabled = value; }
    }
    private Unit _Width;
    public Unit Width
    {
        get { return _Width; }
        set { _Width = value; }
    }
    public int MaxLength
    {
        get { return GALNELIOText.MaxLength; }
        set { GALNELIOText.MaxLength = value; }
    }
    public int Decimal
    {
        get { return _decimal; }
        set { _decimal = (value); }
    }
    public bool ReadOnly
    {
        get { return GALNELIOText.ReadOnly; }
        // Removing the image's onclick keeps a read-only date field from opening the chooser;
        // Page_Load also skips adding it when the box is read-only.
        set { GALNELIOText.ReadOnly = value; Image1.Attributes.Remove("onclick"); }
    }
    public string ToolTip
    {
        get { return GALNELIOText.ToolTip; }
        set { GALNELIOText.ToolTip = value; }
    }
    public string ValidationGroup
    {
        get { return ReqValue.ValidationGroup; }
        set { ReqValue.ValidationGroup = value; }
    }
    private string ConvertNumber(string value)
    {
        try
        {
            return string.Format("{0:0.#####}", Convert.ToDouble(value));
        }
        catch { return ""; }
    }
    private bool _Locked;
    public bool Locked
    {
        get { return _Locked; }
        set { _Locked = value; }
    }
    private bool _RedBorder;
    public bool RedBorder
    {
        get { return _RedBorder; }
        set { _RedBorder = value; }
    }
   
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
       
        if (Type == GALNELIOValidationDataType.Data)
        {
            flt.Enabled = true;
            GALNELIOText.CssClass = "txtStyle";
            // Digits only. The onblur script resets the background to white, then calls
            // CheckValidNumberFormat with the box's client id and 0 decimals.
            GALNELIOText.Attributes.Add("onblur", "javascript:this.style.backgroundColor = '#FFFFFF',CheckValidNumberFormat('" + GALNELIOText.ClientID + "','14','0')" + _onblur);
            flt.ValidChars = "0123456789";
            GALNELIOText.Text = ConvertNumber(GALNELIOText.Text);
        }
        else if ( Type == GALNELIOValidationDataType.NegativeData)
        {
            flt.Enabled = true;
            GALNELIOText.CssClass = "txtStyle";
            GALNELIOText.Attributes.Add("onblur", "javascript:this.style.backgroundColor = '#FFFFFF',CheckValidNumberFormat('" + GALNELIOText.ClientID + "','14','0')" + _onblur);
            // Same as Data but also allows the minus sign.
            flt.ValidChars = "0123456789-";
            GALNELIOText.Text = ConvertNumber(GALNELIOText.Text);
        }
        else if (Type == GALNELIOValidationDataType.Float || Type == GALNELIOValidationDataType.YJNN)
        {
            flt.Enabled = true;
            GALNELIOText.CssClass = "txtStyle";
            int dec = Decimal;
            // For example, if Decimal was never set, dec is 2 and the script receives '2'.
            if (dec == -1) dec = 2;
          
            GALNELIOText.Attributes.Add("onblur", "javascript:this.style.backgroundColor = '#FFFFFF', CheckValidNumberFormat('" + GALNELIOText.ClientID + "','14','" + dec + "')" + _onblur);
            flt.ValidChars = "0123456789.";
            GALNELIOText.Text = ConvertNumber(GALNELIOText.Text);
        }
        else if (Type == GALNELIOValidationDataType.NegativeFloat || Type == GALNELIOValidationDataType.NegativeFloatYjnn)
        {
            flt.Enabled = true;
            GALNELIOText.CssClass = "txtStyle";
            int dec = Decimal;
            if (dec == -1) dec = 2;

            GALNELIOText.Attributes.Add("onblur", "javascript:this.style.backgroundColor = '#FFFFFF'," +
                                              "CheckValidNumberFormat('" + GALNELIOText.ClientID + "','14','" + dec + "')" + _onblur);
            flt.ValidChars = "0123456789.-";
            GALNELIOText.Text = ConvertNumber(GALNELIOText.Text);
        }
        else if (Type == GALNELIOValidationDataType.Date)
        {
            // Date turns filtering off and shows the chooser image; the text is not reformatted by
            // ConvertNumber.
            flt.Enabled = false;
            Image1.Visible = true;
            GALNELIOText.CssClass = "txtStyle";
            GALNELIOText.Attributes.Add("onblur", "javascript:this.style.backgroundColor = '#FFFFFF',CheckValidDate('" + GALNELIOText.ClientID + "')" + _onblur);
            // Only an editable box gets the chooser click handler.
            if (!GALNELIOText.ReadOnly)
                Image1.Attributes.Add("onclick", "showChooser(this, '" + GALNELIOText.ClientID + "', 'chooserSpan', 1950, 2015, 'd/M/Y', false);");
        }
        else if (Type == GALNELIOValidationDataType.Int)
        {
            flt.Enabled = true;
            GALNELIOText.CssClass = "txtStyle";
            int dec = Decimal;
            // This type is checked by CheckValidPercentageFormat rather than the number check,
            // defaulting to 4 decimals.
            if (dec == -1) dec = 4;
           
            GALNELIOText.Attributes.Add("onblur", "javascript:this.style.backgroundColor = '#FFFFFF', CheckValidPercentageFormat('" + GALNELIOText.ClientID + "','3','" + dec + "')" + _onblur);
            flt.ValidChars = "0123456789.";
            GALNELIOText.Text = ConvertNumber(GALNELIOText.Text);
        }
        else
        {
            // Any other type gets only the background reset plus the caller's OnBlur script, with
            // no filtering.
            GALNELIOText.Attributes.Add("onblur", "javascript:this.style.backgroundColor = '#FFFFFF'" + _onblur);

        }
        
        //footnote
        if (_FootNote)
        {
            // The footnote image runs whatever script the host supplied in FootNoteOnclick.
            imgFootnote.Visible = true;
            imgFootnote.Attributes.Add("onClick", _FootNoteOnclick);
        }
        else
        {
            imgFootnote.Visible = false;
        }

        // Editable, non-calculation boxes get a yellow highlight on focus. The else-if chain below
        // only runs when the box is disabled, read-only or a calculation field, so Locked and
        // RedBorder have no effect on an editable box.
        if (GALNELIOText.Enabled && !GALNELIOText.ReadOnly && !_IsCalcultionField)
        {
            GALNELIOText.Attributes.Add("onfocus", "javascript:this.style.backgroundColor = '#FFFF99'");
        }
        else if (_Locked)
        {
            // Locked boxes get read-only styling and lose their validation onblur.
            if (Type == GALNELIOValidationDataType.TextFixDigit)
                GALNELIOText.CssClass = "formtextfieldsReadonly";
            else
                GALNELIOText.CssClass = "formfieldsReadonly";

            GALNELIOText.Attributes.Remove("onblur");
        }
        else if (_RedBorder)// display red border
        {
            // RedBorder applies its own class and also drops onblur.
            GALNELIOText.CssClass = "formfieldsReadonlyPreChild";
            GALNELIOText.Attributes.Remove("onblur");
        }
        else if (!_IsCalcultionField)
        {
            // Reached for a disabled or read-only box that is neither locked, red-bordered nor a
            // calculation field. All blur and click handlers are stripped here.
            GALNELIOText.Attributes.Remove("onblur");
            imgFootnote.Attributes.Remove("onClick");
            Image1.Attributes.Remove("onClick");
        }
        if (_IsCalcultionField)
        {
            // Calculation fields get read-only styling, have key presses blocked by disableAllkey,
            // and carry no onblur.
            GALNELIOText.Attributes.Remove("onblur");
            if (Type == GALNELIOValidationDataType.TextFixDigit)
                GALNELIOText.CssClass = "formtextfieldsReadonly";
            else
                GALNELIOText.CssClass = "formfieldsReadonly";

            GALNELIOText.Attributes.Add("OnKeyDown", "return disableAllkey(event);");
            GALNELIOText.Attributes.Remove("onblur");
        }
        else if (Type != GALNELIOValidationDataType.TextFixDigit && Type != GALNELIOValidationDataType.Date)
        {
            // MaxLength is forced to 17 here, overriding any value set through the MaxLength
            // property for these types.
            GALNELIOText.MaxLength = 17;
        }
        // Width comes from the stored _Width, not from the text box; if it was never set, the
        // default empty Unit is applied.
        GALNELIOText.Width = Width;
    }
}
