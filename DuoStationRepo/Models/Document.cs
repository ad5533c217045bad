/*
 * A document row keyed by the DocumentId Guid that DocLink rows point to.
 */
namespace DuoStationRepo.Models;

public class Document
{
    public Guid DocumentId { get; set; }
    public string? DocumentName { get; set; }
    public string? DocumentPath { get; set; }
}
