/*
 * Ties a document Guid to a linked row's Guid; for cases, DocLinkLinkId is the CaseUniqueId.
 */
namespace DuoStationRepo.Models;

public class DocLink
{
    public int DocLinkId { get; set; }
    public Guid DocLinkDocumentId { get; set; }
    public Guid DocLinkLinkId { get; set; }
}
