/*
 * Lists the clients of the session's company in a repeater and lets the user select, edit, delete
 * or add one. Each request first needs Session["CompID"], which every handler turns into a Guid.
 * Edit, delete and create ask Permission.UserRights for a named right, then go to the edit form,
 * act in place, or redirect to the message page with a MessageId. Selecting a client stores it in
 * Session["ClientId"], records it through clsLastInformation and reopens main.htm in the parent
 * frame.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using BLayer;

public partial class Forms_frmSelectClientMaster : System.Web.UI.Page
{
    BLayer.clsFrmClientMaster CM = new BLayer.clsFrmClientMaster();
    clsGeneralInfo GenInfo = new clsGeneralInfo();
    clsfrmGroupPermissions Permission = new clsfrmGroupPermissions();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without CompID the parent window is sent back to default.aspx and nothing else runs,
        // since the later new Guid calls would fail.
        if (Session["CompID"] == null)
        {
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            return;
        }

        if (!IsPostBack)
        {
            lnkGoHome.Visible = false;
            // Only the exact values Insert and Edit show a confirmation; any other or missing
            // Action shows none.
            if (Request.QueryString["Action"] == "Insert")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Company saved successfully !";
            }
            else if (Request.QueryString["Action"] == "Edit")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Company updated successfully !";
            }
            // The grid is bound only on the first request; a delete rebinds it itself.
            BindGrid();
        }
    }

    protected void BindGrid()
    {
        // Session["CompID"] must hold a Guid string, or the Guid constructor throws
        // FormatException.
        rptOscarNominees.DataSource = CM.GetClientList(new Guid(Session["CompID"].ToString()));
        rptOscarNominees.DataBind();
    }

    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        int iPer = Permission.UserRights(Convert.ToInt32(Session["userID"].ToString()), "Modify Company", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));

        // Editing accepts a rights result of 1 or -1, while delete and create accept only 1.
        if (iPer == 1 || iPer == -1)
        {
            Response.Redirect("frmClientMaster.aspx?Id=" + ((ImageButton)sender).CommandArgument.ToString());
        }
        else
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Edit");
        }
    }

    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        int iPer = Permission.UserRights(Convert.ToInt32(Session["userID"].ToString()), "Delete Company", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
        if (iPer == 1)
        {
            // The button's CommandArgument carries the client id, which is passed to spCIN as a
            // string and converted to int only for the delete.
            string nID = ((ImageButton)sender).CommandArgument.ToString();
            Hashtable htParam = new Hashtable();
            htParam.Clear();
            htParam.Add("Action", "Get");
            htParam.Add("uCompID", new Guid(Session["CompID"].ToString()));
            htParam.Add("nClientId", nID);
            htParam.Add("sFinYear", Session["FinYear"].ToString());
            clsDBOperation ObjIE = new clsDBOperation();
            // spCIN is queried for this company, client and Session["FinYear"]; any returned row
            // means the client is in use, so it is not deleted.
            DataSet ds = ObjIE.GetDataSet("spCIN", CommandType.StoredProcedure, htParam);
            if (ds.Tables[0].Rows.Count > 0)
            {
                Response.Redirect("~/forms/Mesage.aspx?MessageId=companyuse");
            }
            else
            {
                // The currently selected client cannot be deleted; the ids are compared as
                // strings.
                if ((Session["ClientId"] != null) && (Session["ClientId"].ToString() == nID))
                {
                    tblMessage.Visible = true;
                    ltMessage.Text = Resources.ValidationMsg.SelectClientNotDelete;                    
                }
                else
                {
                    // Rebinding after the delete removes the row from the repeater in the same
                    // response.
                    CM.DeleteClientMaster(Convert.ToInt32(nID), new Guid(Session["CompID"].ToString()));
                    BindGrid();
                    tblMessage.Visible = true;
                    ltMessage.Text = Resources.ValidationMsg.Delete;
                }
            }
        }
        else
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Delete");
        }
    }

    protected void lnkSelect_Click(object sender, EventArgs e)
    {
        LinkButton k = (LinkButton)sender;
        // This string is what imgDelete_Click compares against to block deleting the selected
        // client.
        Session["ClientId"] = k.CommandArgument.ToString();
        clsLastInformation ObjLi = new clsLastInformation();
        ObjLi.SaveRecord(Convert.ToInt32(Session["UserId"]), Convert.ToInt32(Session["ClientId"]));
        Response.Write("<script>window.open('main.htm?','_parent');</script>");
    }

    protected void btnAddNew_Click1(object sender, EventArgs e)
    {
        int iPer = Permission.UserRights(Convert.ToInt32(Session["userID"].ToString()), "Create Company", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));

        tblMessage.Visible = false;
        if (iPer == 1)
        {
            Response.Redirect("~/Forms/frmClientMaster.aspx");
        }
        else
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Insert");
        }
    }

    protected void lnkGoHome_Click(object sender, EventArgs e)
    {
        // IsSAAS chooses the parent-window target: the plan page or the registration page.
        if (clsVersion.IsSAAS())
            Response.Write("<script>window.open('../chooseplan.aspx?_action=_session_false','_parent');</script>");
        else
            Response.Write("<script>window.open('../Registration.aspx?_action=_session_false','_parent');</script>");
    }

}
