namespace VALBENO.FileUpdator.FileManagementServiceRef {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://fileservice.example/", ConfigurationName="FileManagementServiceRef.FileManagementServiceSoap")]
    public interface FileManagementServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetFileVersionTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.FileVersionTable GetFileVersionTable();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/DownloadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.DownloadFileResponse DownloadFile(VALBENO.FileUpdator.FileManagementServiceRef.DownloadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/DownloadFileZip", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.DownloadFileZipResponse DownloadFileZip(VALBENO.FileUpdator.FileManagementServiceRef.DownloadFileZipRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/DownloadFilesZip", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.DownloadFilesZipResponse DownloadFilesZip(VALBENO.FileUpdator.FileManagementServiceRef.DownloadFilesZipRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPublicFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.FileContent GetPublicFile(string filePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPublicFiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetPublicFiles(string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPublicFileContents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.FileContent[] GetPublicFileContents(string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPublicFolders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetPublicFolders(string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPrivateFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.FileContent GetPrivateFile(System.Guid sessionId, string filePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPrivateFiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetPrivateFiles(System.Guid sessionId, string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPrivateFileContents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.FileContent[] GetPrivateFileContents(System.Guid sessionId, string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetPrivateFolders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetPrivateFolders(System.Guid sessionId, string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/GetReportFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.FileContent GetReportFile(System.Guid sessionId, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/SaveReportFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveReportFile(System.Guid sessionId, VALBENO.FileUpdator.FileManagementServiceRef.FileContent fileContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.UploadFileResponse UploadFile(VALBENO.FileUpdator.FileManagementServiceRef.UploadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/DeleteFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteFile(System.Guid sessionId, string filePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/IsDataUploaded", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.FileManagementServiceRef.IsDataUploadedResponse IsDataUploaded(VALBENO.FileUpdator.FileManagementServiceRef.IsDataUploadedRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fileservice.example/")]
    public partial class FileVersionTable {
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public string[] FilePathList { get; set; }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public System.DateTime[] TimeVersionList { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadFilesZip", WrapperNamespace="http://fileservice.example/", IsWrapped=true)]
    public partial class DownloadFilesZipRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fileservice.example/", Order=0)]
        public string[] filePaths;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadFilesZipResponse", WrapperNamespace="http://fileservice.example/", IsWrapped=true)]
    public partial class DownloadFilesZipResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fileservice.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadFilesZipResult;
    }
    
    public partial class DownloadFileRequest { }
    public partial class DownloadFileResponse { }
    public partial class DownloadFileZipRequest { }
    public partial class DownloadFileZipResponse { }
    public partial class UploadFileRequest { }
    public partial class UploadFileResponse { }
    public partial class IsDataUploadedRequest { }
    public partial class IsDataUploadedResponse { }
    public partial class FileContent { }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FileManagementServiceSoapClient : System.ServiceModel.ClientBase<VALBENO.FileUpdator.FileManagementServiceRef.FileManagementServiceSoap> {
        
        public FileManagementServiceSoapClient() {
        }
        
        public VALBENO.FileUpdator.FileManagementServiceRef.FileVersionTable GetFileVersionTable() {
            return base.Channel.GetFileVersionTable();
        }
        
        public byte[] DownloadFilesZip(string[] filePaths) {
            VALBENO.FileUpdator.FileManagementServiceRef.DownloadFilesZipRequest inValue = new VALBENO.FileUpdator.FileManagementServiceRef.DownloadFilesZipRequest();
            inValue.filePaths = filePaths;
            return base.Channel.DownloadFilesZip(inValue).DownloadFilesZipResult;
        }
    }
}

namespace VALBENO.FileUpdator.ValbenoBaseSvcRef {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://fileservice.example/", ConfigurationName="ValbenoBaseSvcRef.ValbenoBaseServiceSoap")]
    public interface ValbenoBaseServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/Time", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime Time();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/ClientExceptionReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void ClientExceptionReport(System.Guid sessionId, string exception);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/Select", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBENO.FileUpdator.ValbenoBaseSvcRef.StringTable Select(System.Guid sessionId, string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/BatchImportInFields", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool BatchImportInFields(System.Guid sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fileservice.example/FitProductStepRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool FitProductStepRecord(System.Guid sessionId);
    }
    
    public partial class StringTable { }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ValbenoBaseServiceSoapClient : System.ServiceModel.ClientBase<VALBENO.FileUpdator.ValbenoBaseSvcRef.ValbenoBaseServiceSoap> {
        
        public ValbenoBaseServiceSoapClient() {
        }
        
        public void ClientExceptionReport(System.Guid sessionId, string exception) {
            base.Channel.ClientExceptionReport(sessionId, exception);
        }
    }
}
