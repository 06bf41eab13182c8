using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Zip archives (SharpZipLib): packs files of a folder into one archive and unpacks an archive
/// into a folder.
/// </summary>
public class ClsZip
{
    /// <summary>Packs the file sFileName of the folder sInputFolder into sOutputZip; a password
    /// other than "" encrypts it.</summary>
    public void ZipFiles(string sInputFolder, string sOutputZip, string sPassword, string sFileName)
    {
        using (ZipFile zip = ZipFile.Create(sOutputZip))
        {
            if (sPassword != "")
            {
                zip.Password = sPassword;
            }
            zip.BeginUpdate();
            zip.Add(Path.Combine(sInputFolder, sFileName), sFileName);
            zip.CommitUpdate();
        }
    }

    /// <summary>Packs the files of sInputFolder that match sFileFilter (with its subfolders when
    /// bRecurse), keeping their paths in the folder, and then sDocumentFile as the Word document
    /// part "word/document.xml".</summary>
    public void ZipFiles(string sInputFolder, string sOutputZip, string sPassword, string sFileFilter, bool bRecurse, string sDocumentFile)
    {
        FastZip fastZip = new FastZip();
        if (sPassword != "")
        {
            fastZip.Password = sPassword;
        }
        fastZip.CreateZip(sOutputZip, sInputFolder, bRecurse, sFileFilter == "*.*" ? null : sFileFilter);
        using (ZipFile zip = new ZipFile(sOutputZip))
        {
            zip.BeginUpdate();
            zip.Add(sDocumentFile, "word/document.xml");
            zip.CommitUpdate();
        }
    }

    /// <summary>Unpacks sZipFile into the folder sOutputFolder (made when missing); with
    /// bDeleteZip the archive is deleted afterwards.</summary>
    public void UnzipFile(string sZipFile, string sOutputFolder, bool bDeleteZip)
    {
        new FastZip().ExtractZip(sZipFile, sOutputFolder, null);
        if (bDeleteZip)
        {
            File.Delete(sZipFile);
        }
    }
}
