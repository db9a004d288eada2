/*
 * Forwards each IBulkUploadService operation to ClientBase's channel through Call. Call clears the
 * thread's SynchronizationContext while the request runs and restores it afterwards. Calls are
 * synchronous, so the calling thread waits for every reply. One client's channel is opened on its
 * first call and shared by all later calls.
 */
using System;
using System.ServiceModel;
using System.Threading;

namespace AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy
{
    /// <summary>
    /// WCF client of the bulk upload service; the endpoint is read from the program's .config.
    /// </summary>
    public class BulkUploadServiceClient : ClientBase<IBulkUploadService>, IBulkUploadService
    {
        /// <summary>
        /// The parameterless ClientBase constructor takes the one client endpoint configured for
        /// the contract name AvnDocAttachServiceProxy.IBulkUploadService, and throws if none or
        /// several are configured.
        /// </summary>
        public BulkUploadServiceClient()
        {
        }

        public BulkUploadConfig GetBulkUploadConfig()
        {
            return Call(() => Channel.GetBulkUploadConfig());
        }

        public BusinessComp[] GetBCNames(string user, int ouId, int languageId)
        {
            return Call(() => Channel.GetBCNames(user, ouId, languageId));
        }

        public RefDocType[] GetRefDocTypes(string user, int ouId, int languageId)
        {
            return Call(() => Channel.GetRefDocTypes(user, ouId, languageId));
        }

        public FileExistsAction[] GetActionIfFileExistsData(string user, int ouId, int languageId)
        {
            return Call(() => Channel.GetActionIfFileExistsData(user, ouId, languageId));
        }

        public DocAttachConfig GetDocAttachCofig(string bpcCode, string user, int ouId, int languageId)
        {
            return Call(() => Channel.GetDocAttachCofig(bpcCode, user, ouId, languageId));
        }

        public string GetFileTransferMode()
        {
            return Call(() => Channel.GetFileTransferMode());
        }

        public string BeginUploadFile(out int chunkSizeKb, string filePath)
        {
            // An out parameter can't be used inside a lambda, so the chunk size is caught in a
            // local and copied out after the call returns.
            int chunkSize = 0;
            string id = Call(() => Channel.BeginUploadFile(out chunkSize, filePath));
            chunkSizeKb = chunkSize;
            return id;
        }

        public void UploadChunk(string filePath, string id, byte[] buffer, long position)
        {
            // Call needs a result type, so void operations return a dummy true, which is dropped.
            Call(() =>
            {
                Channel.UploadChunk(filePath, id, buffer, position);
                return true;
            });
        }

        public bool EndUploadFile(DocAttachConfig docAttachConfig, string filePath, string id)
        {
            return Call(() => Channel.EndUploadFile(docAttachConfig, filePath, id));
        }

        public void SaveDocAttach(string user, int ouId, int languageId, DocAttachSaveDetails docAttachSaveDetails)
        {
            Call(() =>
            {
                Channel.SaveDocAttach(user, ouId, languageId, docAttachSaveDetails);
                return true;
            });
        }

        /// <summary>
        /// Makes the call without the form's SynchronizationContext: Mono's HTTP stack posts its
        /// completions to that context, which the form's thread, blocked in the call, never runs.
        /// </summary>
        private static T Call<T>(Func<T> call)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            // Only the current thread's context is cleared. The finally block puts it back even
            // when the call throws, so code that runs on this thread afterwards sees the form's
            // context again.
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
