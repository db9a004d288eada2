/*
 * Declares the WCF contract of the document-attachment bulk upload service and the data contracts
 * that it exchanges. A caller reads the settings and lookup lists first. It then gets a
 * DocAttachConfig for a business component and hands that same object back to EndUploadFile. An
 * upload is tied together by the id that BeginUploadFile answers: UploadChunk sends each piece,
 * then EndUploadFile finishes it, and SaveDocAttach takes the attachment's details separately.
 * Every operation is request-reply, so each call blocks until the service answers, and a service
 * fault reaches the caller as an exception.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy
{
    /// <summary>
    /// The document-attachment bulk upload service, in the form that FrmBulkUploader calls it.
    /// </summary>
    [ServiceContract(ConfigurationName = "AvnDocAttachServiceProxy.IBulkUploadService")]
    public interface IBulkUploadService
    {
        /// <summary>
        /// Each operation's name and SOAP action come from its method name and the contract's
        /// namespace, and parameter names become message element names. Renaming a method or a
        /// parameter here therefore breaks the match with the service, unless OperationContract's
        /// Name and Action are set.
        /// </summary>
        [OperationContract]
        BulkUploadConfig GetBulkUploadConfig();

        [OperationContract]
        BusinessComp[] GetBCNames(string user, int ouId, int languageId);

        [OperationContract]
        RefDocType[] GetRefDocTypes(string user, int ouId, int languageId);

        [OperationContract]
        FileExistsAction[] GetActionIfFileExistsData(string user, int ouId, int languageId);

        [OperationContract]
        DocAttachConfig GetDocAttachCofig(string bpcCode, string user, int ouId, int languageId);

        [OperationContract]
        string GetFileTransferMode();

        /// <summary>
        /// Starts a chunked upload: answers the upload's id and the chunk size in KB.
        /// </summary>
        [OperationContract]
        string BeginUploadFile(out int chunkSizeKb, string filePath);

        [OperationContract]
        void UploadChunk(string filePath, string id, byte[] buffer, long position);

        /// <summary>
        /// Moves the uploaded file into the component's destination folder.
        /// </summary>
        [OperationContract]
        bool EndUploadFile(DocAttachConfig docAttachConfig, string filePath, string id);

        [OperationContract]
        void SaveDocAttach(string user, int ouId, int languageId, DocAttachSaveDetails docAttachSaveDetails);
    }

    /// <summary>
    /// DataContractSerializer writes only the DataMember properties, under their own names and an
    /// XML namespace taken from the CLR namespace. Renaming a member or moving these classes to
    /// another namespace changes the wire format.
    /// </summary>
    [DataContract]
    public class BulkUploadConfig
    {
        [DataMember] public string User { get; set; }
        /// <summary>
        /// OUId and LanguageId arrive as strings, while the other operations take ouId and
        /// languageId as int.
        /// </summary>
        [DataMember] public string OUId { get; set; }
        [DataMember] public string LanguageId { get; set; }
        [DataMember] public string FTPServr { get; set; }
        [DataMember] public string FTPUserName { get; set; }
        [DataMember] public string FTPPassword { get; set; }
        /// <summary>
        /// Extensions with their dot, separated by ';', or "*" for every file.
        /// </summary>
        [DataMember] public string UploadExtn { get; set; }
        [DataMember] public string DBServerName { get; set; }
    }

    [DataContract]
    public class BusinessComp
    {
        [DataMember] public string sBCName { get; set; }
        [DataMember] public string sBCCode { get; set; }
    }

    [DataContract]
    public class RefDocType
    {
        [DataMember] public string sRDTNo { get; set; }
        [DataMember] public string sRDTCode { get; set; }
    }

    [DataContract]
    public class FileExistsAction
    {
        [DataMember] public string sFAEAction { get; set; }
        [DataMember] public string sFAEActionCode { get; set; }
    }

    [DataContract]
    public class DocAttachConfig
    {
        [DataMember] public string sFinalDestPath { get; set; }
        /// <summary>
        /// The maximum upload file size in KB.
        /// </summary>
        [DataMember] public string sMsxFileSize { get; set; }
    }

    [DataContract]
    public class DocAttachSaveDetails
    {
        [DataMember] public string User { get; set; }
        [DataMember] public string BpcCode { get; set; }
        [DataMember] public string RefDocTypeCode { get; set; }
        [DataMember] public string RefDocNo { get; set; }
        [DataMember] public string KeyCode { get; set; }
        [DataMember] public string ActionFileExists { get; set; }
        [DataMember] public string SourcePath { get; set; }
        [DataMember] public string DestinFilePath { get; set; }
        [DataMember] public string FileName { get; set; }
        /// <summary>
        /// FileSize and MaxUploadSize are doubles, whereas DocAttachConfig carries the maximum size
        /// as text.
        /// </summary>
        [DataMember] public double FileSize { get; set; }
        [DataMember] public double MaxUploadSize { get; set; }
        /// <summary>
        /// DataContractSerializer keeps each DateTime's Kind and writes local times with the
        /// client's UTC offset.
        /// </summary>
        [DataMember] public DateTime CreatedTime { get; set; }
        [DataMember] public DateTime ModifiedTime { get; set; }
    }
}
