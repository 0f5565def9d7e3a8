// Stand-in for the image service, a web service over a blob store that can't be had here: the blobs
// are files in a folder given at start. Hosted with ServiceHost and basicHttpBinding at the address
// in ServiceReferences.ClientConfig.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;

namespace SlSvc
{
    [ServiceContract(Name = "ISlSvc", Namespace = "http://tempuri.org/")]
    public interface ISlSvc
    {
        [OperationContract, XmlSerializerFormat]
        string BlobContainerUri();

        [OperationContract, XmlSerializerFormat]
        List<string> BlobsInContainer();

        [OperationContract, XmlSerializerFormat]
        void SaveEditing(string blobId, string xmlEditing);

        [OperationContract, XmlSerializerFormat]
        string LoadEditing(string blobId);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Service : ISlSvc
    {
        readonly string folder;

        public Service(string folder) { this.folder = Path.GetFullPath(folder); }

        public string BlobContainerUri() { return new Uri(folder).AbsoluteUri; }

        // The Deep Zoom descriptors NAME.xml, without ".xml"; the markup blobs NAME.info.xml are left out.
        public List<string> BlobsInContainer()
        {
            return Directory.GetFiles(folder, "*.xml").Select(Path.GetFileName)
                .Where(name => !name.EndsWith(".info.xml")).Select(Path.GetFileNameWithoutExtension).OrderBy(name => name).ToList();
        }

        public void SaveEditing(string blobId, string xmlEditing) { File.WriteAllText(BlobPath(blobId), xmlEditing); }

        // Empty where nothing is saved.
        public string LoadEditing(string blobId)
        {
            string path = BlobPath(blobId);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        // blobId is the blob's URI in the container; its last segment names the file.
        string BlobPath(string blobId) { return Path.Combine(folder, Path.GetFileName(blobId)); }

        public static ServiceHost Start(string folder)
        {
            ClientSection client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            ServiceHost host = new ServiceHost(new Service(folder));
            host.AddServiceEndpoint(typeof(ISlSvc), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, client.Endpoints[0].Address);
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            using (ServiceHost host = Start(args[0]))
            {
                Console.WriteLine("SlSvc: serving {0} at {1}", Path.GetFullPath(args[0]), host.Description.Endpoints[0].Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
