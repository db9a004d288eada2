/*
 * Each extension method looks up a display name in a service-proxy list of reference document
 * types, business components or file-exists actions, and returns that entry's code. The method
 * walks its list in order and compares names after ToUpperInvariant, so the match ignores case.
 */
using AvnDocAttachBulkServiceProxy;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BulkUploader
{
    public static class ExtensionClass
    {
        public static string GetRefDocCode(this List<AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy.RefDocType> lstRefDocTypes, string sRefDocName)
        {
            // This stays empty when the list is empty or no name matches, so callers get
            // string.Empty rather than null.
            string sRefDocCode = string.Empty;

            foreach (var oItem in lstRefDocTypes)
            {
                // The first match wins and break ends the scan, so later duplicates are ignored;
                // sRefDocName must be non-null whenever the list has items.
                if (oItem.sRDTNo.ToUpperInvariant() == sRefDocName.ToUpperInvariant())
                {
                    sRefDocCode = oItem.sRDTCode;
                    break;
                }
            }

            return sRefDocCode;
        }

        public static string GetBpcCode(this List<AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy.BusinessComp> lstBpcComponents, string sBpcName)
        {
            string sBpcCode = string.Empty;

            foreach (var oItem in lstBpcComponents)
            {
                if (oItem.sBCName.ToUpperInvariant() == sBpcName.ToUpperInvariant())
                {
                    sBpcCode = oItem.sBCCode;
                    break;
                }
            }

            return sBpcCode;
        }

        public static string GetActionCode(this List<AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy.FileExistsAction> lstActionFileExists, string sActionName)
        {
            string sActionCode = string.Empty;

            foreach (var oItem in lstActionFileExists)
            {
                if (oItem.sFAEAction.ToUpperInvariant() == sActionName.ToUpperInvariant())
                {
                    sActionCode = oItem.sFAEActionCode;
                    break;
                }
            }

            return sActionCode;
        }
    }
}
