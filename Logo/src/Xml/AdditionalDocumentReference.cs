/*
 * Plain holder of six string properties that describe a referenced document, with no validation;
 * IssueDate is text, not a date.
 */
namespace Logo.Xml {

    
    public class AdditionalDocumentReference {
        public string Id { get; set; }

        public string IssueDate { get; set; }

        public string DocumentType { get; set; }
        
        public string FileName { get; set; }

        public string MimeCode { get; set; }

        public string DataBase64 { get; set; }
    }
}
