/*
 * Backs up and restores the SQL Server database behind the data context, keeping its files in the
 * site's attachments folder. Restore saves an uploaded .zip or .bak, unzips a zip into a randomly
 * numbered subfolder and takes its first file, and restores only when that file is a .bak. For the
 * restore it sets the database to single-user, kills the other sessions on it, runs RESTORE with
 * REPLACE from master, and sets it back to multi-user. Backup writes a timestamped .bak, zips it,
 * passes the zip to objMain and deletes the .bak. Both methods report their outcome as a returned
 * string instead of throwing.
 */
using System;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
public class BackupRestore
{
    /// <summary>
    /// Every statement targets this context's current Database name, and a CommandTimeout set on it
    /// stays set for later calls.
    /// </summary>
    DbLayer.DataClasses1DataContext DCDC = new DbLayer.DataClasses1DataContext();
    clsDBOperation objMain = new clsDBOperation();
    public string Restore(FileUpload fuBackupFile)
    {
        try
        {
            string qry = "";
            string BackupLocation = System.Web.HttpContext.Current.Server.MapPath("~/attachments/" + fuBackupFile.FileName);
            string ext = System.IO.Path.GetExtension(BackupLocation).ToString().ToLower();
            // A file name with no extension is treated as a zip, so it takes the unzip path.
            if (ext == "")
            { ext = ".zip"; }
            string ZipLocation = "";
            Random MyRandom = new Random();
            // Next(99999999) gives a value from 0 to 99999998, which names the extraction folder.
            string randomdirectoryname = MyRandom.Next(99999999).ToString();
            string loc = "";
            if (ext == ".zip" || ext == ".bak")
            {
                if (ext == ".zip")
                {
                    fuBackupFile.SaveAs(BackupLocation);
                    //Unzip folder
                    try
                    {
                        ClsZip MyZip = new ClsZip();
                        MyZip.UnzipFile(BackupLocation, System.Web.HttpContext.Current.Server.MapPath("~/attachments/" + randomdirectoryname + "/"), false);
                        // Only the first extracted file is used; an empty folder throws here, and
                        // the catch below reports it as an invalid zip.
                        ZipLocation = System.IO.Directory.GetFiles(System.Web.HttpContext.Current.Server.MapPath("~/attachments/" + randomdirectoryname + "/"))[0];
                        loc = ZipLocation;
                    }
                    catch
                    {
                        return "Invalid Zip File!";
                    }
                }
                else
                {
                    fuBackupFile.SaveAs(BackupLocation);
                    ZipLocation = System.Web.HttpContext.Current.Server.MapPath("~/attachments//" + fuBackupFile.FileName);
                    loc = ZipLocation;
                }
                //code to restore file
                System.IO.FileInfo MyFileInfo = new System.IO.FileInfo(ZipLocation);
                string MyExt = MyFileInfo.Extension.ToString().ToLower();
                // A zip whose first extracted file is not a .bak is rejected here, after it has
                // been extracted.
                if (MyExt == ".bak")
                {
                    // Running from master with an immediate rollback ends other sessions'
                    // transactions, so RESTORE can get exclusive use of the database.
                    qry = "USE MASTER   Alter DATABASE " + QuoteName(DCDC.Connection.Database) + " Set Single_User With RollBack Immediate";
                    DCDC.ExecuteCommand(qry);
                    try
                    {
                        KillProcesses(DCDC.Connection.Database);
                        qry = "USE MASTER   RESTORE DATABASE " + QuoteName(DCDC.Connection.Database) + " FROM DISK={0} WITH  FILE = 1,  NOUNLOAD,  REPLACE,  STATS = 10";
                        // A value of 0 removes the time limit, so a long restore is not cut off.
                        DCDC.CommandTimeout = 0;
                        DCDC.ExecuteCommand(qry, loc);
                    }
                    finally
                    {
                        // The finally block returns the database to multi-user even when the kill
                        // or the restore throws; that exception still reaches the outer catch.
                        qry = "USE MASTER   Alter DATABASE " + QuoteName(DCDC.Connection.Database) + " Set Multi_User with RollBack Immediate";
                        DCDC.ExecuteCommand(qry);
                    }
                    // Only the uploaded file is deleted; the extraction folder stays.
                    System.IO.File.Delete(BackupLocation);
                }
                else
                {
                    return "Invalid file Backup File !";
                }
            }
            else
            {
                return "Invalid file Extension!";
            }
            return "Backup restored successfully !";
        }
        catch (Exception errMg)
        {
            return errMg.Message;
        }
    }
    void KillProcesses(string dbname)
    {
        // The cursor walks every session whose dbid matches the given name, skips this session's
        // own spid, and issues KILL for each one.
        string qry = @"USE MASTER 
                            DECLARE @SPId INT
                            DECLARE @SQL VARCHAR(100)
                            DECLARE MyCur CURSOR FOR SELECT spid FROM master..SysProcesses WHERE dbid=DB_ID({0}) AND spid <> @@SPID" +
                  @"
                            OPEN MyCur
                            FETCH NEXT FROM MyCur INTO @SPId
                            WHILE @@FETCH_STATUS=0
                            BEGIN
    	                        SET @SQL='KILL '+CONVERT(VARCHAR,@SPId)
    	                        EXECUTE(@SQL)
    	                        FETCH NEXT FROM MyCur INTO @SPId
                            END
                            CLOSE MyCur
                            DEALLOCATE MyCur";
        DCDC.ExecuteCommand(qry, dbname);
    }

    static string QuoteName(string name)
    {
        // Brackets a name and doubles any closing bracket, so "a]b" becomes "[a]]b]" and null
        // becomes "[]".
        return "[" + (name ?? "").Replace("]", "]]") + "]";
    }

    public string Backup()
    {
        string ApplicationPath = System.Web.HttpContext.Current.Server.MapPath("~/attachments");
        if (!System.IO.Directory.Exists(ApplicationPath))
        {
            System.IO.Directory.CreateDirectory(ApplicationPath);
        }
        string filepart = "eXBace-Backup-";
        // Colons and slashes in the culture-formatted timestamp are replaced with dashes, so a
        // time such as 10:05:00 becomes 10-05-00 and the file name stays valid.
        string newfilename = filepart + System.DateTime.Now.ToString().Replace(":", "-").Replace("/", "-") + ".bak";
        string qry = "BACKUP DATABASE " + QuoteName(DCDC.Connection.Database) + " TO DISK={0}";

        try
        {
            DCDC.CommandTimeout = 0;
            // The SQL Server process writes this file, so the existence check below confirms the
            // web application can also see it.
            DCDC.ExecuteCommand(qry, ApplicationPath + "\\" + newfilename);
            if (System.IO.File.Exists(System.Web.HttpContext.Current.Server.MapPath("~/attachments/") + newfilename))
            {
                ClsZip ZipClass = new ClsZip();
                ZipClass.ZipFiles(System.Web.HttpContext.Current.Server.MapPath("~/attachments/"), System.Web.HttpContext.Current.Server.MapPath("~/attachments/" + newfilename.Replace(".bak", ".zip")), "", newfilename);
                try
                {
                    // Failures in tracking or deleting are ignored, so the backup still reports
                    // success.
                    objMain.DownloadableProduct_Tracking(System.Web.HttpContext.Current.Server.MapPath("~/attachments/"), newfilename.Replace(".bak", ".zip"));
                    System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath("~/attachments/") + newfilename);
                }
                catch
                {
                }
            }
            else
            {
                return "Backup file missing on server!";
            }
        }
        catch (Exception ErrorMessage)
        {
            // Unlike Restore, this returns the full exception text, not just its message.
            return ErrorMessage.ToString();
        }
        // The status text and the file name are joined by "|" for the caller to split.
        return "Backup taken successfully ! |" + newfilename;
    }
}
