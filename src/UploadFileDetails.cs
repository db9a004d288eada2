/*
 * UploadFileDetails is a settable data record for one source file: its path, name, size and
 * timestamps, the names to be looked up, destination paths, a message, and flags for selection,
 * FTP upload and save success.
 */
using System;

namespace BulkUploader
{
    public class UploadFileDetails
    {
        public int SrlNo { get; set; }
        public double FileSize { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime ModifiedTime { get; set; }

        public bool IsSelected { get; set; }
        public bool IsFTPUploadSuccess { get; set; }
        public bool IsSaveSuccess { get; set; }

        public string SourcePath { get; set; }
        public string SourceFileName { get; set; }
        /// <summary>
        /// BCName, RefDocType and ActionFileExists are plain strings, which GetBpcCode,
        /// GetRefDocCode and GetActionCode can map to codes.
        /// </summary>
        public string BCName { get; set; }
        public string RefDocType { get; set; }
        public string RefDocNo { get; set; }
        public string ActionFileExists { get; set; }
        public string KeyCode { get; set; }
        public string FinalDestPath { get; set; }
        public string FinalDestPath_SaveFormat { get; set; }
        public string MessageCenter { get; set; }
    }
}
