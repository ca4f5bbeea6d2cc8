// Stand-in for the Google Drive v3 API client (DriveService and its Files resource): the Drive is
// the folder that the setting GOOGLE_DRIVE_FOLDER names (or DriveService.Folder), "root" its top. A
// Drive folder is a sub-folder named by its id; a file is stored in its parent folder as "<id>-<name>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Google.Apis.Services;
using Google.Apis.Upload;

namespace Google.Apis.Drive.v3
{
    public partial class DriveService : BaseClientService
    {
        /// <summary>The Drive's folder; by default the setting GOOGLE_DRIVE_FOLDER.</summary>
        public string Folder { get; set; } = Environment.GetEnvironmentVariable("GOOGLE_DRIVE_FOLDER");

        public DriveService(Initializer initializer) : base(initializer)
        {
            Files = new FilesResource(this);
        }

        public override string Name => "drive";
        public override string BaseUri => "https://www.googleapis.com/drive/v3/";
        public override string BasePath => "drive/v3/";
        public override IList<string> Features => new string[0];

        public virtual FilesResource Files { get; }
    }

    public partial class FilesResource
    {
        readonly DriveService _service;

        public FilesResource(DriveService service) { _service = service; }

        public virtual CreateMediaUpload Create(Data.File body, Stream stream, string contentType) { return new CreateMediaUpload(_service, body, stream); }

        public virtual ListRequest List() { return new ListRequest(_service); }

        public class CreateMediaUpload
        {
            readonly DriveService _service;
            readonly Data.File _body;
            readonly Stream _stream;

            public CreateMediaUpload(DriveService service, Data.File body, Stream stream) { _service = service; _body = body; _stream = stream; }

            public virtual string Fields { get; set; }

            /// <summary>The new file, once the upload has completed.</summary>
            public Data.File ResponseBody { get; private set; }

            /// <summary>Stores the stream's bytes under a new id in the parent folder (else at the top);
            /// an unknown parent fails the upload with Drive's 404, and nothing is stored.</summary>
            public async Task<IUploadProgress> UploadAsync()
            {
                try
                {
                    string parent = _body.Parents != null && _body.Parents.Count > 0 ? _body.Parents[0] : "root", folder = _service.Folder;
                    if (parent != "root")
                    {
                        // Folder ids are unique over the Drive, at any depth.
                        folder = Directory.Exists(folder) ? Directory.EnumerateDirectories(folder, "*", SearchOption.AllDirectories).FirstOrDefault(d => Path.GetFileName(d) == parent) : null;
                        if (folder == null)
                            throw new GoogleApiException(_service.Name, "File not found: " + parent + ".") { HttpStatusCode = HttpStatusCode.NotFound };
                    }
                    Directory.CreateDirectory(folder);
                    string id = Guid.NewGuid().ToString("N");
                    long bytes;
                    using (var file = new FileStream(Path.Combine(folder, id + "-" + _body.Name), FileMode.CreateNew))
                    {
                        await _stream.CopyToAsync(file);
                        bytes = file.Length;
                    }
                    ResponseBody = new Data.File { Id = id, Name = _body.Name, Parents = new List<string> { parent } };
                    return new Progress(UploadStatus.Completed, bytes, null);
                }
                catch (Exception e)
                {
                    return new Progress(UploadStatus.Failed, 0, e);
                }
            }
        }

        class Progress : IUploadProgress
        {
            public Progress(UploadStatus status, long bytesSent, Exception exception) { Status = status; BytesSent = bytesSent; Exception = exception; }

            public UploadStatus Status { get; }
            public long BytesSent { get; }
            public Exception Exception { get; }
        }

        public partial class ListRequest
        {
            readonly DriveService _service;

            public ListRequest(DriveService service) { _service = service; }

            public virtual int? PageSize { get; set; }
            public virtual string Fields { get; set; }
            public virtual string PageToken { get; set; }

            /// <summary>One page of the Drive's folders and files (by path), with their ids and names;
            /// the next page token is the offset of the next page.</summary>
            public virtual Data.FileList Execute()
            {
                string top = _service.Folder;
                List<Data.File> all = !Directory.Exists(top) ? new List<Data.File>() : Directory.EnumerateFileSystemEntries(top, "*", SearchOption.AllDirectories)
                    .OrderBy(p => p, StringComparer.Ordinal).Select(p => Entry(Path.GetFileName(p), Directory.Exists(p))).ToList();
                int start = string.IsNullOrEmpty(PageToken) ? 0 : int.Parse(PageToken, CultureInfo.InvariantCulture);
                int size = Math.Min(Math.Max(PageSize ?? 100, 1), 1000);
                return new Data.FileList
                {
                    Files = all.Skip(start).Take(size).ToList(),
                    NextPageToken = start + size < all.Count ? (start + size).ToString(CultureInfo.InvariantCulture) : null,
                };
            }

            static Data.File Entry(string stored, bool isFolder)
            {
                int dash = stored.IndexOf('-');
                if (isFolder || dash < 0)
                {
                    return new Data.File { Id = stored, Name = stored };
                }
                return new Data.File { Id = stored.Substring(0, dash), Name = stored.Substring(dash + 1) };
            }
        }
    }
}

namespace Google.Apis.Drive.v3.Data
{
    public partial class File
    {
        public virtual string Id { get; set; }
        public virtual string Name { get; set; }
        public virtual IList<string> Parents { get; set; }
    }

    public partial class FileList
    {
        public virtual IList<File> Files { get; set; }
        public virtual string NextPageToken { get; set; }
    }
}
