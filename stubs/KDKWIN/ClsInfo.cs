// Stand-in for the KDKWIN library: the licence component. ClsInfo is a COM-style interface whose
// coclass is ClsInfoClass, so both `new ClsInfo()` and `new ClsInfoClass()` give one.
// This stand-in accepts no key at all: CheckKey always answers "FALSE|Invalid key", whatever the
// key, system id, product, settings or date; the site therefore runs unregistered.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace KDKWIN
{
    [ComImport, Guid("6F1D0C3A-2B7E-4C55-9A41-3E8D2F7B9C10"), CoClass(typeof(ClsInfoClass))]
    public interface ClsInfo
    {
        string GetSystemID();
        string CheckKey(string key, string systemId, ref string product);
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class ClsInfoClass : ClsInfo
    {
        /// <summary>An id of this machine: a hash of its name, as four groups of four hex digits.</summary>
        public virtual string GetSystemID()
        {
            byte[] hash;
            using (var sha = SHA1.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()));
            string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
        }

        /// <summary>Always refuses: the first '|' field of the reply is never "TRUE".</summary>
        public virtual string CheckKey(string key, string systemId, ref string product)
        {
            return "FALSE|Invalid key";
        }
    }
}
