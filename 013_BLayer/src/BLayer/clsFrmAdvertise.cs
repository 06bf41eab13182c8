/*
 * Stores one advertisement image row for a company, taking the company id, image name and
 * description from the property object and writing the row with an immediate submit.
 */
using System.Web;
using DbLayer;
namespace BLayer
{
    public class clsFrmAdvertise
    {
        DataClasses1DataContext DCDC = new DataClasses1DataContext();
        clsPropertiesFunction clsPropFunc = new clsPropertiesFunction();
        #region Public Function

        /// <summary>
        /// Records an advertisement image of a company.
        /// </summary>
        public void Save(clsCPfrmAdvertise Prop)
        {
            tblAdvertise objAdvertise = new tblAdvertise();
            objAdvertise.sCompanyId = Prop.sCompanyId;
            objAdvertise.sImageName = Prop.sImageName;
            objAdvertise.sImageDes = Prop.sImageDes;
            DCDC.tblAdvertises.InsertOnSubmit(objAdvertise);
            // The submit runs at once, so each call is a separate database write rather than being
            // batched with other pending changes.
            DCDC.SubmitChanges();
        }

        #endregion;
    }
}
