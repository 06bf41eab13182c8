using System.Web;
using DbLayer;
namespace BLayer
{
    /// <summary>
    /// Advertisement business class.
    /// </summary>
    public class clsFrmAdvertise
    {
        DataClasses1DataContext DCDC = new DataClasses1DataContext();
        clsPropertiesFunction clsPropFunc = new clsPropertiesFunction();
        #region Public Function

        /// <summary>
        /// Empty body: calling it saves nothing.
        /// </summary>
        public void Save(clsCPfrmNewCompany Prop)
        {
        }

        #endregion;
    }
}
