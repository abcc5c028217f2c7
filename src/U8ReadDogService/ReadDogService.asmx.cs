/*
 * Exposes a SOAP web method that reads a hardware dongle's information string through a native
 * DLL. GetDogInfo fills a 512-character buffer through ReadDogInfo, splits the text on semicolons,
 * and rewrites the first three fields as labelled key=value pairs.
 */
using System;
using System.Text;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Services;
using System.Security.Cryptography;

namespace U8ReadDogService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ReadDogService : System.Web.Services.WebService
    {
        /// <summary>
        /// The native function writes an ANSI string into the caller's buffer, and GetDogInfo
        /// ignores its int return value.
        /// </summary>
        [DllImport("SGV80.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "ReadDogInfo")]
        private static extern int ReadDogInfo([MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuffer);

        [WebMethod]
        public string GetDogInfo()
        {
            StringBuilder strBuilder = new StringBuilder(512);
            ReadDogInfo(strBuilder);
            string retVal = "";
            string outInfo = strBuilder.ToString();
            string[] arrayInfo = outInfo.Split(';');
            for (int i = 0; i < arrayInfo.Length; i++)
            {
                // Blank fields are skipped, but their positions still count, so an empty first
                // field leaves out BARCODE without shifting the later labels.
                if (arrayInfo[i].Trim().Length == 0) continue;
                if (i == 0)//条码
                {
                    retVal += string.Format("BARCODE={0};", arrayInfo[i]);
                }
                if (i == 1)//客户==服务器ID
                {
                    // For example, "ACME==S1" yields CUSTOMER=ACME;SERVERID=S1;, while text
                    // without "==" yields CUSTOMER alone.
                    string[] arrayC = arrayInfo[i].Split(new string[] { "==" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrayC.Length >= 1)
                    {
                        retVal += string.Format("CUSTOMER={0};", arrayC[0]);
                        if (arrayC.Length > 1)
                            retVal += string.Format("SERVERID={0};", arrayC[1]);
                    }
                }
                if (i == 2)//加密锁编号
                {
                    retVal += string.Format("DOGID={0};", arrayInfo[i]);
                }

            }
            // Any field after the third is dropped.
            return retVal;

        }
        
    }
}
