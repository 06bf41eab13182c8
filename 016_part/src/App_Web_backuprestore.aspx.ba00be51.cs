/*
 * Shows one of two panels, database backup or database restore, picked by the "Type" query string,
 * and is not available in SaaS builds. On each load it reads the data context's connection to fill
 * in the database and server names on both panels. The buttons pass the work to a shared
 * BackupRestore instance and show whatever message string it returns in the message row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Net;

public class Forms_BackupRestore : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.Literal ltMessage;
    
    protected System.Web.UI.HtmlControls.HtmlTable trMessage;
    
    protected System.Web.UI.WebControls.Literal ltTitle;
    
    protected System.Web.UI.WebControls.Image Image1;
    
    protected System.Web.UI.WebControls.Literal dbNameB;
    
    protected System.Web.UI.WebControls.Literal ServerB;
    
    protected System.Web.UI.WebControls.Button btnBackupRestore;
    
    protected System.Web.UI.HtmlControls.HtmlTableRow trBackup;
    
    protected System.Web.UI.WebControls.Image Image2;
    
    protected System.Web.UI.WebControls.Literal dbNameR;
    
    protected System.Web.UI.WebControls.Literal ServerR;
    
    protected System.Web.UI.WebControls.FileUpload fuBackupFile;
    
    protected System.Web.UI.WebControls.Button btnRestore;
    
    protected System.Web.UI.HtmlControls.HtmlTableRow trRestore;
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    /// <summary>
    /// Runs on every request, postbacks included, so the panel shown is set again from the query
    /// string each time.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        if(clsVersion.IsSAAS())
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=notinsaas");
            return;
        }
        string Myhost ="";
        string Myserver = "";
        Myhost =  System.Environment.MachineName;
        // Falls back to the DNS host name if the machine name comes back empty.
        if (Myhost==""){Myhost = System.Net.Dns.GetHostName(); }
        System.Net.Dns.GetHostAddresses(Myhost);
       

        DbLayer.DataClasses1DataContext dc = new DbLayer.DataClasses1DataContext(); 
        
        // The data source is split on the backslash that separates server from instance, e.g.
        // ".\SQLEXPRESS" gives "." and "SQLEXPRESS". A name with no instance part yields one
        // element, the server name itself.
        string[] temstr = dc.Connection.DataSource.ToString().Split((char)'\\');
            if (temstr.Length >= 1)
            {
                // A local alias is swapped for the real host name, so ".\SQLEXPRESS" shows Myhost
                // instead of ".".
                if(temstr[0] == "." || temstr[0].ToLower()=="localhost")
                {
                    Myserver=Myhost;
                }
                else
                {
                    Myserver = temstr[0];
                }
            }

        // Both panels get the same upper-cased, bolded database name and server.
        dbNameB.Text = "<b>" + dc.Connection.Database.ToUpper() + "</b>";
        dbNameR.Text = "<b>" + dc.Connection.Database.ToUpper() + "</b>";
        ServerB.Text = "<b>" + Myserver + "</b>";
        ServerR.Text = "<b>" + Myserver + "</b>";
        
        // The comparison is case-sensitive, so "restore" or a missing Type goes to the redirect
        // below.
        if (Request.QueryString["Type"] == "Restore")
        {
            trBackup.Visible = false;
            trRestore.Visible = true;
            ltTitle.Text = "Database Restore";
        }
        else if (Request.QueryString["Type"] == "Backup")
        {
            trBackup.Visible = true;
            trRestore.Visible = false;
            ltTitle.Text = "Database Backup";
        }
        else
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Insert");
    }
    
    /// <summary>
    /// A new instance is made with each page object, so one is made per request.
    /// </summary>
    private BackupRestore BkRst = new BackupRestore();
   
    
    protected void btnBackupRestore_Click(object sender, System.EventArgs e) {
        string ReturnMessage = BkRst.Backup();
        ltMessage.Text = ReturnMessage;
        trMessage.Visible = true;
    }
    
    protected void btnRestore_Click(object sender, System.EventArgs e) {
        // HasFile is false both when no file is chosen and when the chosen file is empty.
        if (fuBackupFile.HasFile)
        {
            ltMessage.Text = BkRst.Restore(fuBackupFile);
            trMessage.Visible = true;
            // Success is judged by matching Restore's message text, ignoring case. If that wording
            // changes, the success script stops running.
            if (ltMessage.Text.ToLower() == "Backup restored successfully !".ToLower())
            {
                // Registered through ScriptManager so that showMsg() also runs after a partial
                // (UpdatePanel) postback.
                ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "test", "showMsg();", true);

            }
        }
        else
        {
            ltMessage.Text = "Please select the backup file !";
            trMessage.Visible = true;
        }
    }
}
