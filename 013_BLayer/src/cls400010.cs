using DbLayer;

/// <summary>Saves the related-party transactions of form 401000 and their amounts.</summary>
public class cls400010
{
    DataClasses1DataContext DCDC = new DataClasses1DataContext();

    /// <summary>Inserts the row ("Insert"); its new nId is set on it.</summary>
    public void SaveRelatedPartyTransaction(tblMCA401000_DetailsOfRelatedPartyTransaction obj, string sMode)
    {
        if (sMode == "Insert")
        {
            DCDC.tblMCA401000_DetailsOfRelatedPartyTransactions.InsertOnSubmit(obj);
            DCDC.SubmitChanges();
        }
    }

    public void SaveRelatedPartyTransactionAmount(tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction obj, string sMode)
    {
        if (sMode == "Insert")
        {
            DCDC.tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions.InsertOnSubmit(obj);
            DCDC.SubmitChanges();
        }
    }
}
