/*
 * Describes one attached document by numeric id, name, path, file type and Guid.
 */
using System;

namespace DuoStationSupport.Models
{
    public class DocumentViewModel
    {
        public int Id { get; set; }
        public string DocumentName { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentFileType { get; set; }
        public Guid DocumentId { get; set; }
    }
}
