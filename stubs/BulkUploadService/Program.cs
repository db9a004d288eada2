// Stand-in for the document-attachment bulk upload web service and its database, which can't be
// had: it serves the program's service contract over SOAP 1.1 from the lists and folders named in
// appsettings.json, stores uploaded files under its Root folder and records each saved attachment
// there, printing what it does.
using System.ServiceModel;
using System.Xml;
using AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy;
using SoapCore;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.Services.AddSoapCore();
builder.Services.AddSingleton(builder.Configuration.Get<ServiceSettings>());
builder.Services.AddSingleton<IBulkUploadService, BulkUploadService>();
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<IBulkUploadService>("/BulkUploadService.svc",
    new SoapEncoderOptions { ReaderQuotas = XmlDictionaryReaderQuotas.Max }, SoapSerializer.DataContractSerializer);
app.Run();

/// <summary>
/// appsettings.json; any value can be set on the command line, e.g. --TransferMode FTP.
/// </summary>
public class ServiceSettings
{
    /// <summary>HTTP or FTP.</summary>
    public string TransferMode { get; set; }
    public int ChunkSizeKb { get; set; }
    /// <summary>The folder under which the destination folders, upload parts and records lie.</summary>
    public string Root { get; set; }
    public BulkUploadConfig Config { get; set; }
    public List<Component> BusinessComponents { get; set; } = new();
    public List<RefDocType> RefDocTypes { get; set; } = new();
    public List<FileExistsAction> FileExistsActions { get; set; } = new();
}

public class Component
{
    public string Name { get; set; }
    public string Code { get; set; }
    /// <summary>The destination folder, relative to Root (or to the FTP server's folder).</summary>
    public string Folder { get; set; }
    public int MaxSizeKb { get; set; }
}

public class BulkUploadService : IBulkUploadService
{
    private const string Select = "--Select--";
    private static readonly object RecordsLock = new();
    private readonly ServiceSettings settings;

    public BulkUploadService(ServiceSettings settings)
    {
        this.settings = settings;
    }

    public BulkUploadConfig GetBulkUploadConfig()
    {
        return settings.Config;
    }

    public BusinessComp[] GetBCNames(string user, int ouId, int languageId)
    {
        return settings.BusinessComponents.Select(c => new BusinessComp { sBCName = c.Name, sBCCode = c.Code })
            .Prepend(new BusinessComp { sBCName = Select, sBCCode = "" }).ToArray();
    }

    public RefDocType[] GetRefDocTypes(string user, int ouId, int languageId)
    {
        return settings.RefDocTypes.Prepend(new RefDocType { sRDTNo = Select, sRDTCode = "" }).ToArray();
    }

    public FileExistsAction[] GetActionIfFileExistsData(string user, int ouId, int languageId)
    {
        return settings.FileExistsActions.Prepend(new FileExistsAction { sFAEAction = Select, sFAEActionCode = "" }).ToArray();
    }

    public DocAttachConfig GetDocAttachCofig(string bpcCode, string user, int ouId, int languageId)
    {
        Component component = settings.BusinessComponents.FirstOrDefault(c => string.Equals(c.Code, bpcCode, StringComparison.OrdinalIgnoreCase))
            ?? throw new FaultException($"No business component has the code '{bpcCode}'.");
        return new DocAttachConfig { sFinalDestPath = component.Folder, sMsxFileSize = component.MaxSizeKb.ToString() };
    }

    public string GetFileTransferMode()
    {
        return settings.TransferMode;
    }

    public string BeginUploadFile(out int chunkSizeKb, string filePath)
    {
        string id = Guid.NewGuid().ToString("N");
        Directory.CreateDirectory(Path.GetDirectoryName(PartPath(id)));
        File.Create(PartPath(id)).Dispose();
        chunkSizeKb = settings.ChunkSizeKb;
        Console.WriteLine($"Upload {id} begun: {filePath}");
        return id;
    }

    public void UploadChunk(string filePath, string id, byte[] buffer, long position)
    {
        using FileStream part = new(PartPath(id), FileMode.Open, FileAccess.Write);
        part.Position = position;
        part.Write(buffer ?? []);
    }

    public bool EndUploadFile(DocAttachConfig docAttachConfig, string filePath, string id)
    {
        string folder = Path.Combine(settings.Root, docAttachConfig.sFinalDestPath);
        string destination = Path.Combine(folder, filePath.Split('\\', '/').Last());
        Directory.CreateDirectory(folder);
        File.Move(PartPath(id), destination, true);
        Console.WriteLine($"Upload {id} stored: {destination}");
        return true;
    }

    public void SaveDocAttach(string user, int ouId, int languageId, DocAttachSaveDetails d)
    {
        string record = string.Join("\t", user, ouId, languageId, d.BpcCode, d.RefDocTypeCode, d.RefDocNo, d.KeyCode,
            d.ActionFileExists, d.FileName, d.FileSize, d.MaxUploadSize, d.DestinFilePath, d.SourcePath, d.CreatedTime, d.ModifiedTime);
        lock (RecordsLock)
        {
            Directory.CreateDirectory(settings.Root);
            File.AppendAllText(Path.Combine(settings.Root, "DocAttach.txt"), record + Environment.NewLine);
        }
        Console.WriteLine($"Attachment saved: {record}");
    }

    private string PartPath(string id)
    {
        return Path.Combine(settings.Root, "parts", id + ".part");
    }
}
